/*
 * Builds a fixed About dialog entirely in the constructor. It shows the application name in bold,
 * and below it the product version and the version reported for the string resources. The single
 * button carries DialogResult OK and serves as both accept and cancel button, so Enter, Escape and
 * a click all close the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALVOBEX.QuickReport.Forms
{
	/// <summary>
	/// The program's name, its version and the version of its string resources.
	/// </summary>
	public class FormAbout : Form
	{
		private Label labelName;
		private Label labelVersion;
		private Button buttonClose;

		public FormAbout()
		{
			this.labelName = new Label();
			this.labelVersion = new Label();
			this.buttonClose = new Button();

			// Copies the form's current font with the bold style, so only this label is bold.
			this.labelName.Font = new Font(this.Font, FontStyle.Bold);
			this.labelName.Location = new Point(12, 14);
			this.labelName.Size = new Size(330, 20);
			this.labelName.Text = StringResources.GetAppName();
			this.labelVersion.Location = new Point(12, 40);
			this.labelVersion.Size = new Size(330, 40);
			this.labelVersion.Text = "Version " + Application.ProductVersion + Environment.NewLine +
				"Resources " + StringResources.GetResourceFileVersion();
			this.buttonClose.DialogResult = DialogResult.OK;
			this.buttonClose.Location = new Point(262, 88);
			this.buttonClose.Size = new Size(80, 26);
			this.buttonClose.Text = StringResources.GetResourceString("BUTTON_CLOSE");

			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(354, 126);
			this.Controls.AddRange(new Control[] { this.labelName, this.labelVersion, this.buttonClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = StringResources.GetResourceString("DIALOG_ABOUT");
		}
	}
}
