/*
 * A dialog that lists the subfolders of the install directory's Languages folder by their native
 * language names and returns the chosen folder name through Culture. The constructor stores the
 * incoming culture before scanning, so the matching row is preselected. The cultures list holds
 * the folder names in the same order as the list box rows.
 */
using System;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace VALVOBEX.QuickReport
{
	public class FormSelectLanguage : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox listBoxLanguages;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private string currentCulture;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listBoxLanguages = new System.Windows.Forms.ListBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listBoxLanguages
			// 
			this.listBoxLanguages.FormattingEnabled = true;
			this.listBoxLanguages.ItemHeight = 16;
			this.listBoxLanguages.Location = new System.Drawing.Point(13, 13);
			this.listBoxLanguages.Margin = new System.Windows.Forms.Padding(4);
			this.listBoxLanguages.Name = "listBoxLanguages";
			this.listBoxLanguages.Size = new System.Drawing.Size(250, 212);
			this.listBoxLanguages.TabIndex = 1;
			this.listBoxLanguages.DoubleClick += new System.EventHandler(this.listBoxLanguages_DoubleClick);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(55, 233);
			this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(100, 28);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(163, 233);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(100, 28);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// FormSelectLanguage
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(277, 273);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.listBoxLanguages);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectLanguage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Language";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Parallel to listBoxLanguages.Items: index i in both names the same folder, which holds
		/// while the list box isn't sorted.
		/// </summary>
		ArrayList cultures = new ArrayList();

		public FormSelectLanguage(string culture) : base()
		{
			this.InitializeComponent();
			LoadResourceStrings();
			this.currentCulture = culture;
			FindResourceFiles();
		}

		public string Culture { get { return currentCulture; } set { this.currentCulture = value; } }

		private void buttonOk_Click(object sender, EventArgs e)
		{
			int index = listBoxLanguages.SelectedIndex;
			// With no row selected, the culture passed in is kept, and OK still closes the dialog.
			if (index >= 0 && index < cultures.Count)
			{
				currentCulture = cultures[index] as string;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void listBoxLanguages_DoubleClick(object sender, EventArgs e)
		{
			buttonOk.PerformClick();
		}

		private void FindResourceFiles()
		{
			string strLanguageDir = RegistryData.GetInstallDir() + @"Languages\";
			if (Directory.Exists(strLanguageDir))
			{
				DirectoryInfo di = new DirectoryInfo(strLanguageDir);
				DirectoryInfo[] languages = di.GetDirectories();
				foreach (DirectoryInfo language in languages)
				{
					AddLanguage(language.Name);
				}
			}
		}

		private void AddLanguage(string culture)
		{
			cultures.Add(culture);
			bool current = false;
			// Case-insensitive, so a current culture of "de-de" preselects the folder "de-DE".
			if (string.Compare(currentCulture, culture, true) == 0)
			{
				current = true;
			}

			// Get the localized string
			CultureInfo info = new CultureInfo(culture);
			string lang = info.NativeName;
			// Keeps the name before any parenthesis, then sets the first letter upper case and the
			// rest lower case; for example, "français (France)" becomes "Français " with its
			// trailing space.
			int index = lang.IndexOf("(");
			if (index > 0)
			{
				lang = lang.Substring(0, index);
			}

			index = listBoxLanguages.Items.Add(string.Format("{0}{1}", lang.Substring(0, 1).ToUpper(), lang.Substring(1, lang.Length - 1).ToLower()));

			if (current)
			{
				listBoxLanguages.SelectedIndex = index;
			}
		}

		private void LoadResourceStrings()
		{
			this.Text = StringResources.GetResourceString("DIALOG_SELECT_LANGUAGE");
			this.buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
			this.buttonOk.Text = StringResources.GetResourceString("BUTTON_OK");
		}
	}
}
