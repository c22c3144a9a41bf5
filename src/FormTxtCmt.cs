/*
 * Dialog for entering or editing a label and value pair that refuses any label already used by
 * another entry in the caller's list. The caller passes the current label and value, the existing
 * labels, and the index of the entry being edited (-1 for a new one), then reads the result
 * through GetLabel and GetValue. The OK button and Enter in either text box run the same duplicate
 * check, and Cancel closes through its designer-set DialogResult.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Valvobex.Reports;
using System.ComponentModel;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
    public class FormTxtCmt : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label LblLabel;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label LblValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Existing labels, only read here; isExist compares against them with Contains or with
        /// each entry's ToString.
        /// </summary>
        private ArrayList m_lst;
        /// <summary>
        /// Position in m_lst of the entry being edited, or -1 when the dialog creates a new entry.
        /// </summary>
        int nIndex;
        public FormTxtCmt(string strLabel, string strValue, ArrayList lst, int CurrentIndex)
        {
            InitializeComponent();
            // Empty arguments leave the text box as the designer created it.
            if (strLabel != "")
            {
                txtLabel.Text = strLabel;
            }
            if (strValue != "")
            {
                txtValue.Text = strValue;
            }
            m_lst = lst;
            nIndex = CurrentIndex;
        }

        public string GetLabel()
        {
            return txtLabel.Text;
        }

        public string GetValue()
        {
            return txtValue.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (isExist())
            {
                MessageBoxEx.Show(txtLabel.Text + "  " + StringResources.GetResourceString("LABEL_ALREADY_EXIST"));
                // btnOK has no DialogResult of its own (under Mono a button's DialogResult closes
                // the dialog before this handler runs), so the dialog stays open until the label
                // is unique.
                this.DialogResult = DialogResult.None;
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private bool isExist()
        {
            // A new entry must not match any label in the list.
            if (nIndex == -1)
            {
                if (m_lst.Contains(txtLabel.Text))
                    return true;
            }
            else
            {
                // An edited entry may keep its own label. Example: with list A, B and nIndex 1,
                // label B matches only at position 1, which is skipped, so it is accepted; label A
                // matches position 0 and is rejected.
                for (int n = 0; n < m_lst.Count; n++)
                {
                    if (m_lst[n].ToString() == txtLabel.Text && n != nIndex)
                        return true;
                }
            }
            return false;
        }

        private void txtLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter accepts the dialog only when the label is unique; on a duplicate, Validate
            // shows the message and the dialog stays open.
            if ((e.KeyChar == (char)Keys.Enter) && this.Validate())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == (char)Keys.Enter) && this.Validate())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Hides Form.Validate so the Enter handlers run the duplicate check instead; returns true
        /// when the label is unique.
        /// </summary>
        private new bool Validate()
        {
            if (isExist())
            {
                MessageBoxEx.Show(txtLabel.Text + "  " + StringResources.GetResourceString("LABEL_ALREADY_EXIST"));

                this.DialogResult = DialogResult.None;
                return false;
            }
            else
            {
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.LblLabel = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.LblValue = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblLabel
            // 
            this.LblLabel.AutoSize = true;
            this.LblLabel.Location = new System.Drawing.Point(8, 9);
            this.LblLabel.Name = "LblLabel";
            this.LblLabel.Size = new System.Drawing.Size(33, 13);
            this.LblLabel.TabIndex = 0;
            this.LblLabel.Text = "Label";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(11, 25);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(213, 20);
            this.txtLabel.TabIndex = 1;
            this.txtLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLabel_KeyPress);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(11, 70);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(213, 20);
            this.txtValue.TabIndex = 2;
            this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // LblValue
            // 
            this.LblValue.AutoSize = true;
            this.LblValue.Location = new System.Drawing.Point(8, 53);
            this.LblValue.Name = "LblValue";
            this.LblValue.Size = new System.Drawing.Size(34, 13);
            this.LblValue.TabIndex = 3;
            this.LblValue.Text = "Value";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(68, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(150, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormTxtCmt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(237, 145);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.LblValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.LblLabel);
            this.Name = "FormTxtCmt";
            this.Text = "FormTxtCmt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
