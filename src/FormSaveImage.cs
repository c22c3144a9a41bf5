/*
 * Asks the user whether to keep the edits made to an image. Each of the four buttons records a
 * SaveAction and closes the form, and the caller reads Action afterwards. When the form loads, the
 * designer's texts are replaced by localized strings from StringResources.
 */
using System;

namespace VALVOBEX.QuickReport
{
	public class FormSaveImage : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Button m_buttonSave;
		private System.Windows.Forms.Button m_buttonSaveAs;
		private System.Windows.Forms.Button m_buttonDiscard;
		private System.Windows.Forms.Button m_buttonCancel;
		/// <summary>
		/// Holds Save, the first SaveAction member, until a button click stores the user's choice.
		/// </summary>
		private SaveAction m_saveAction;

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.m_buttonSave = new System.Windows.Forms.Button();
            this.m_buttonSaveAs = new System.Windows.Forms.Button();
            this.m_buttonDiscard = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.AutoSize = true;
            this.labelQuestion.Location = new System.Drawing.Point(16, 17);
            this.labelQuestion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(394, 17);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "Do you want to save the changes you\'ve made to this image?";
            // 
            // m_buttonSave
            // 
            this.m_buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_buttonSave.Location = new System.Drawing.Point(20, 50);
            this.m_buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.m_buttonSave.Name = "m_buttonSave";
            this.m_buttonSave.Size = new System.Drawing.Size(150, 28);
            this.m_buttonSave.TabIndex = 1;
            this.m_buttonSave.Text = "Save";
            this.m_buttonSave.UseVisualStyleBackColor = true;
            this.m_buttonSave.Click += new System.EventHandler(this.m_buttonSave_Click);
            // 
            // m_buttonSaveAs
            // 
            this.m_buttonSaveAs.Location = new System.Drawing.Point(177, 50);
            this.m_buttonSaveAs.Margin = new System.Windows.Forms.Padding(4);
            this.m_buttonSaveAs.Name = "m_buttonSaveAs";
            this.m_buttonSaveAs.Size = new System.Drawing.Size(150, 28);
            this.m_buttonSaveAs.TabIndex = 2;
            this.m_buttonSaveAs.Text = "Save As...";
            this.m_buttonSaveAs.UseVisualStyleBackColor = true;
            this.m_buttonSaveAs.Click += new System.EventHandler(this.m_buttonSaveAs_Click);
            // 
            // m_buttonDiscard
            // 
            this.m_buttonDiscard.Location = new System.Drawing.Point(335, 50);
            this.m_buttonDiscard.Margin = new System.Windows.Forms.Padding(4);
            this.m_buttonDiscard.Name = "m_buttonDiscard";
            this.m_buttonDiscard.Size = new System.Drawing.Size(150, 28);
            this.m_buttonDiscard.TabIndex = 3;
            this.m_buttonDiscard.Text = "Discard";
            this.m_buttonDiscard.UseVisualStyleBackColor = true;
            this.m_buttonDiscard.Click += new System.EventHandler(this.m_buttonDiscard_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Location = new System.Drawing.Point(493, 50);
            this.m_buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new System.Drawing.Size(150, 28);
            this.m_buttonCancel.TabIndex = 4;
            this.m_buttonCancel.Text = "Cancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.m_buttonCancel_Click);
            // 
            // FormSaveImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(650, 91);
            this.ControlBox = false;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonDiscard);
            this.Controls.Add(this.m_buttonSaveAs);
            this.Controls.Add(this.m_buttonSave);
            this.Controls.Add(this.labelQuestion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSaveImage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Changes";
            this.Load += new System.EventHandler(this.FormSaveImage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public FormSaveImage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Read this after the dialog closes rather than its DialogResult, because only the Save
		/// and Cancel buttons carry a DialogResult.
		/// </summary>
		public SaveAction Action
		{
			get{ return m_saveAction;}
		}

		private void m_buttonSave_Click(object sender, EventArgs e)
		{
			m_saveAction = SaveAction.Save;
			Close();
		}

		private void m_buttonSaveAs_Click(object sender, EventArgs e)
		{
			m_saveAction = SaveAction.SaveAs;
			Close();
		}

		private void m_buttonDiscard_Click(object sender, EventArgs e)
		{
			m_saveAction = SaveAction.Discard;
			Close();
		}

		private void m_buttonCancel_Click(object sender, EventArgs e)
		{
			m_saveAction = SaveAction.Cancel;
			Close();
		}

		public enum SaveAction
		{
			Save,
			SaveAs,
			Discard,
			Cancel
		}

		private void FormSaveImage_Load(object sender, EventArgs e)
		{
			LoadResourceStrings();
		}

		/// <summary>
		/// Runs from Load, so these localized texts replace the ones set in InitializeComponent
		/// before the form is first shown.
		/// </summary>
		private void LoadResourceStrings()
		{
			this.Text			= StringResources.GetResourceString("DIALOG_SAVE_CHANGES");
			m_buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
			m_buttonDiscard.Text= StringResources.GetResourceString("BUTTON_DISCARD");
			m_buttonSave.Text	= StringResources.GetResourceString("BUTTON_SAVE");
			m_buttonSaveAs.Text = StringResources.GetResourceString("BUTTON_SAVEAS");
			labelQuestion.Text	= StringResources.GetResourceString("LABEL_SAVEIMAGE_QUESTION");
		}
	}

}
