namespace VALVOBEX.QuickReport
{
	partial class FormReportInformation
	{
		private System.ComponentModel.IContainer components = null;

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
			this.buttonBrowseForLogo = new System.Windows.Forms.Button();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.groupBoxReportLogo = new System.Windows.Forms.GroupBox();
			this.VALVOBEXLogo = new System.Windows.Forms.Button();
			this.labelInspectionDate = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.groupBoxCustomerInformation = new System.Windows.Forms.GroupBox();
			this.textBoxCustomerContactPerson = new System.Windows.Forms.TextBox();
			this.labelCustomerContactPerson = new System.Windows.Forms.Label();
			this.textBoxCustomerAdress = new System.Windows.Forms.TextBox();
			this.labelCustomerAdress = new System.Windows.Forms.Label();
			this.textBoxCustomerName = new System.Windows.Forms.TextBox();
			this.labelCustomerName = new System.Windows.Forms.Label();
			this.groupBoxThermographerInformation = new System.Windows.Forms.GroupBox();
			this.textBoxThermographer = new System.Windows.Forms.TextBox();
			this.labelThermographer = new System.Windows.Forms.Label();
			this.textBoxThermographerAdress = new System.Windows.Forms.TextBox();
			this.labelThermographerAdress = new System.Windows.Forms.Label();
			this.textBoxThermographerCompany = new System.Windows.Forms.TextBox();
			this.labelThermographerCompany = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.fontTextBox = new System.Windows.Forms.TextBox();
			this.fontButton = new System.Windows.Forms.Button();
			this.labelFont = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxBottom = new System.Windows.Forms.TextBox();
			this.labelBottom = new System.Windows.Forms.Label();
			this.textBoxTop = new System.Windows.Forms.TextBox();
			this.labelTop = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.groupBoxReportLogo.SuspendLayout();
			this.groupBoxCustomerInformation.SuspendLayout();
			this.groupBoxThermographerInformation.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonBrowseForLogo
			// 
			this.buttonBrowseForLogo.Location = new System.Drawing.Point(340, 91);
			this.buttonBrowseForLogo.Name = "buttonBrowseForLogo";
			this.buttonBrowseForLogo.Size = new System.Drawing.Size(86, 23);
			this.buttonBrowseForLogo.TabIndex = 0;
			this.buttonBrowseForLogo.Text = "Browse...";
			this.buttonBrowseForLogo.UseVisualStyleBackColor = true;
			this.buttonBrowseForLogo.Click += new System.EventHandler(this.buttonBrowseForLogo_Click);
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.Location = new System.Drawing.Point(9, 19);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(325, 95);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxLogo.TabIndex = 0;
			this.pictureBoxLogo.TabStop = false;
			// 
			// groupBoxReportLogo
			// 
			this.groupBoxReportLogo.Controls.Add(this.VALVOBEXLogo);
			this.groupBoxReportLogo.Controls.Add(this.buttonBrowseForLogo);
			this.groupBoxReportLogo.Controls.Add(this.pictureBoxLogo);
			this.groupBoxReportLogo.Location = new System.Drawing.Point(10, 11);
			this.groupBoxReportLogo.Name = "groupBoxReportLogo";
			this.groupBoxReportLogo.Size = new System.Drawing.Size(436, 120);
			this.groupBoxReportLogo.TabIndex = 6;
			this.groupBoxReportLogo.TabStop = false;
			this.groupBoxReportLogo.Text = "Report logo";
			// 
			// VALVOBEXLogo
			// 
			this.VALVOBEXLogo.Location = new System.Drawing.Point(340, 64);
			this.VALVOBEXLogo.Name = "VALVOBEXLogo";
			this.VALVOBEXLogo.Size = new System.Drawing.Size(86, 23);
			this.VALVOBEXLogo.TabIndex = 1;
			this.VALVOBEXLogo.Text = "VALVOBEX logo";
			this.VALVOBEXLogo.UseVisualStyleBackColor = true;
			this.VALVOBEXLogo.Click += new System.EventHandler(this.VALVOBEXLogo_Click);
			// 
			// labelInspectionDate
			// 
			this.labelInspectionDate.AutoSize = true;
			this.labelInspectionDate.Location = new System.Drawing.Point(9, 136);
			this.labelInspectionDate.Name = "labelInspectionDate";
			this.labelInspectionDate.Size = new System.Drawing.Size(83, 13);
			this.labelInspectionDate.TabIndex = 0;
			this.labelInspectionDate.Text = "Inspection date:";
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(12, 153);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(223, 20);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// groupBoxCustomerInformation
			// 
			this.groupBoxCustomerInformation.Controls.Add(this.textBoxCustomerContactPerson);
			this.groupBoxCustomerInformation.Controls.Add(this.labelCustomerContactPerson);
			this.groupBoxCustomerInformation.Controls.Add(this.textBoxCustomerAdress);
			this.groupBoxCustomerInformation.Controls.Add(this.labelCustomerAdress);
			this.groupBoxCustomerInformation.Controls.Add(this.textBoxCustomerName);
			this.groupBoxCustomerInformation.Controls.Add(this.labelCustomerName);
			this.groupBoxCustomerInformation.Location = new System.Drawing.Point(12, 321);
			this.groupBoxCustomerInformation.Name = "groupBoxCustomerInformation";
			this.groupBoxCustomerInformation.Size = new System.Drawing.Size(434, 136);
			this.groupBoxCustomerInformation.TabIndex = 3;
			this.groupBoxCustomerInformation.TabStop = false;
			this.groupBoxCustomerInformation.Text = "Customer information";
			// 
			// textBoxCustomerContactPerson
			// 
			this.textBoxCustomerContactPerson.Location = new System.Drawing.Point(6, 106);
			this.textBoxCustomerContactPerson.Name = "textBoxCustomerContactPerson";
			this.textBoxCustomerContactPerson.Size = new System.Drawing.Size(418, 20);
			this.textBoxCustomerContactPerson.TabIndex = 5;
			// 
			// labelCustomerContactPerson
			// 
			this.labelCustomerContactPerson.AutoSize = true;
			this.labelCustomerContactPerson.Location = new System.Drawing.Point(3, 91);
			this.labelCustomerContactPerson.Name = "labelCustomerContactPerson";
			this.labelCustomerContactPerson.Size = new System.Drawing.Size(82, 13);
			this.labelCustomerContactPerson.TabIndex = 4;
			this.labelCustomerContactPerson.Text = "Contact person:";
			// 
			// textBoxCustomerAdress
			// 
			this.textBoxCustomerAdress.Location = new System.Drawing.Point(6, 70);
			this.textBoxCustomerAdress.Name = "textBoxCustomerAdress";
			this.textBoxCustomerAdress.Size = new System.Drawing.Size(418, 20);
			this.textBoxCustomerAdress.TabIndex = 3;
			// 
			// labelCustomerAdress
			// 
			this.labelCustomerAdress.AutoSize = true;
			this.labelCustomerAdress.Location = new System.Drawing.Point(3, 54);
			this.labelCustomerAdress.Name = "labelCustomerAdress";
			this.labelCustomerAdress.Size = new System.Drawing.Size(42, 13);
			this.labelCustomerAdress.TabIndex = 2;
			this.labelCustomerAdress.Text = "Adress:";
			// 
			// textBoxCustomerName
			// 
			this.textBoxCustomerName.Location = new System.Drawing.Point(6, 33);
			this.textBoxCustomerName.Name = "textBoxCustomerName";
			this.textBoxCustomerName.Size = new System.Drawing.Size(418, 20);
			this.textBoxCustomerName.TabIndex = 1;
			// 
			// labelCustomerName
			// 
			this.labelCustomerName.AutoSize = true;
			this.labelCustomerName.Location = new System.Drawing.Point(3, 17);
			this.labelCustomerName.Name = "labelCustomerName";
			this.labelCustomerName.Size = new System.Drawing.Size(38, 13);
			this.labelCustomerName.TabIndex = 0;
			this.labelCustomerName.Text = "Name:";
			// 
			// groupBoxThermographerInformation
			// 
			this.groupBoxThermographerInformation.Controls.Add(this.textBoxThermographer);
			this.groupBoxThermographerInformation.Controls.Add(this.labelThermographer);
			this.groupBoxThermographerInformation.Controls.Add(this.textBoxThermographerAdress);
			this.groupBoxThermographerInformation.Controls.Add(this.labelThermographerAdress);
			this.groupBoxThermographerInformation.Controls.Add(this.textBoxThermographerCompany);
			this.groupBoxThermographerInformation.Controls.Add(this.labelThermographerCompany);
			this.groupBoxThermographerInformation.Location = new System.Drawing.Point(12, 180);
			this.groupBoxThermographerInformation.Name = "groupBoxThermographerInformation";
			this.groupBoxThermographerInformation.Size = new System.Drawing.Size(434, 134);
			this.groupBoxThermographerInformation.TabIndex = 2;
			this.groupBoxThermographerInformation.TabStop = false;
			this.groupBoxThermographerInformation.Text = "Thermographer information";
			// 
			// textBoxThermographer
			// 
			this.textBoxThermographer.Location = new System.Drawing.Point(6, 107);
			this.textBoxThermographer.Name = "textBoxThermographer";
			this.textBoxThermographer.Size = new System.Drawing.Size(418, 20);
			this.textBoxThermographer.TabIndex = 5;
			// 
			// labelThermographer
			// 
			this.labelThermographer.AutoSize = true;
			this.labelThermographer.Location = new System.Drawing.Point(3, 92);
			this.labelThermographer.Name = "labelThermographer";
			this.labelThermographer.Size = new System.Drawing.Size(82, 13);
			this.labelThermographer.TabIndex = 4;
			this.labelThermographer.Text = "Thermographer:";
			// 
			// textBoxThermographerAdress
			// 
			this.textBoxThermographerAdress.Location = new System.Drawing.Point(6, 70);
			this.textBoxThermographerAdress.Name = "textBoxThermographerAdress";
			this.textBoxThermographerAdress.Size = new System.Drawing.Size(418, 20);
			this.textBoxThermographerAdress.TabIndex = 3;
			// 
			// labelThermographerAdress
			// 
			this.labelThermographerAdress.AutoSize = true;
			this.labelThermographerAdress.Location = new System.Drawing.Point(3, 54);
			this.labelThermographerAdress.Name = "labelThermographerAdress";
			this.labelThermographerAdress.Size = new System.Drawing.Size(42, 13);
			this.labelThermographerAdress.TabIndex = 2;
			this.labelThermographerAdress.Text = "Adress:";
			// 
			// textBoxThermographerCompany
			// 
			this.textBoxThermographerCompany.Location = new System.Drawing.Point(6, 33);
			this.textBoxThermographerCompany.Name = "textBoxThermographerCompany";
			this.textBoxThermographerCompany.Size = new System.Drawing.Size(418, 20);
			this.textBoxThermographerCompany.TabIndex = 1;
			// 
			// labelThermographerCompany
			// 
			this.labelThermographerCompany.AutoSize = true;
			this.labelThermographerCompany.Location = new System.Drawing.Point(3, 17);
			this.labelThermographerCompany.Name = "labelThermographerCompany";
			this.labelThermographerCompany.Size = new System.Drawing.Size(54, 13);
			this.labelThermographerCompany.TabIndex = 0;
			this.labelThermographerCompany.Text = "Company:";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(370, 516);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(290, 516);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// fontTextBox
			// 
			this.fontTextBox.Enabled = false;
			this.fontTextBox.Location = new System.Drawing.Point(256, 153);
			this.fontTextBox.Name = "fontTextBox";
			this.fontTextBox.Size = new System.Drawing.Size(153, 20);
			this.fontTextBox.TabIndex = 7;
			this.fontTextBox.Visible = false;
			this.fontTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fontTextBox_KeyPress);
			// 
			// fontButton
			// 
			this.fontButton.Enabled = false;
			this.fontButton.Location = new System.Drawing.Point(415, 150);
			this.fontButton.Name = "fontButton";
			this.fontButton.Size = new System.Drawing.Size(21, 23);
			this.fontButton.TabIndex = 8;
			this.fontButton.Text = "...";
			this.fontButton.UseVisualStyleBackColor = true;
			this.fontButton.Visible = false;
			this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
			// 
			// labelFont
			// 
			this.labelFont.AutoSize = true;
			this.labelFont.Enabled = false;
			this.labelFont.Location = new System.Drawing.Point(254, 136);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new System.Drawing.Size(31, 13);
			this.labelFont.TabIndex = 0;
			this.labelFont.Text = "Font:";
			this.labelFont.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxBottom);
			this.groupBox1.Controls.Add(this.labelBottom);
			this.groupBox1.Controls.Add(this.textBoxTop);
			this.groupBox1.Controls.Add(this.labelTop);
			this.groupBox1.Location = new System.Drawing.Point(13, 462);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(433, 48);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Margins (inches) ";
			// 
			// textBoxBottom
			// 
			this.textBoxBottom.Location = new System.Drawing.Point(215, 17);
			this.textBoxBottom.Name = "textBoxBottom";
			this.textBoxBottom.Size = new System.Drawing.Size(97, 20);
			this.textBoxBottom.TabIndex = 1;
			// 
			// labelBottom
			// 
			this.labelBottom.AutoSize = true;
			this.labelBottom.Location = new System.Drawing.Point(160, 19);
			this.labelBottom.Name = "labelBottom";
			this.labelBottom.Size = new System.Drawing.Size(43, 13);
			this.labelBottom.TabIndex = 0;
			this.labelBottom.Text = "Bottom:";
			// 
			// textBoxTop
			// 
			this.textBoxTop.Location = new System.Drawing.Point(49, 17);
			this.textBoxTop.Name = "textBoxTop";
			this.textBoxTop.Size = new System.Drawing.Size(97, 20);
			this.textBoxTop.TabIndex = 1;
			// 
			// labelTop
			// 
			this.labelTop.AutoSize = true;
			this.labelTop.Location = new System.Drawing.Point(5, 19);
			this.labelTop.Name = "labelTop";
			this.labelTop.Size = new System.Drawing.Size(32, 13);
			this.labelTop.TabIndex = 0;
			this.labelTop.Text = "Top: ";
			// 
			// FormReportInformation
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(458, 548);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.fontTextBox);
			this.Controls.Add(this.fontButton);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxThermographerInformation);
			this.Controls.Add(this.groupBoxCustomerInformation);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.labelFont);
			this.Controls.Add(this.labelInspectionDate);
			this.Controls.Add(this.groupBoxReportLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormReportInformation";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Report Information";
			this.Load += new System.EventHandler(this.FormReportInformation_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReportInformation_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.groupBoxReportLogo.ResumeLayout(false);
			this.groupBoxCustomerInformation.ResumeLayout(false);
			this.groupBoxCustomerInformation.PerformLayout();
			this.groupBoxThermographerInformation.ResumeLayout(false);
			this.groupBoxThermographerInformation.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button buttonBrowseForLogo;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.GroupBox groupBoxReportLogo;
		private System.Windows.Forms.Label labelInspectionDate;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.GroupBox groupBoxCustomerInformation;
		private System.Windows.Forms.TextBox textBoxCustomerContactPerson;
		private System.Windows.Forms.Label labelCustomerContactPerson;
		private System.Windows.Forms.TextBox textBoxCustomerAdress;
		private System.Windows.Forms.Label labelCustomerAdress;
		private System.Windows.Forms.TextBox textBoxCustomerName;
		private System.Windows.Forms.Label labelCustomerName;
		private System.Windows.Forms.GroupBox groupBoxThermographerInformation;
		private System.Windows.Forms.TextBox textBoxThermographer;
		private System.Windows.Forms.Label labelThermographer;
		private System.Windows.Forms.TextBox textBoxThermographerAdress;
		private System.Windows.Forms.Label labelThermographerAdress;
		private System.Windows.Forms.TextBox textBoxThermographerCompany;
		private System.Windows.Forms.Label labelThermographerCompany;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button VALVOBEXLogo;
		private System.Windows.Forms.TextBox fontTextBox;
		private System.Windows.Forms.Button fontButton;
		private System.Windows.Forms.Label labelFont;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBoxBottom;
		private System.Windows.Forms.Label labelBottom;
		private System.Windows.Forms.TextBox textBoxTop;
		private System.Windows.Forms.Label labelTop;
	}
}
