/*
 * Asks whether the camera's images are to be copied or moved, and to which folder. The caller
 * reads the answers from the properties after the dialog returns OK. The folder starts at the
 * saved default image folder. OK first creates the destination, including the date sub-folder, and
 * keeps the dialog open with a warning if that fails. Only the transfer-dialog flag is written to
 * the settings, and it is not saved here.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VALVOBEX.QuickReport.Properties;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Copy or move the camera's images into a destination folder, optionally into a
	/// sub-folder named by today's date.
	/// </summary>
	public class FormTransferImages : Form
	{
		private Label labelCameraConnected;
		private RadioButton radioButtonCopy;
		private RadioButton radioButtonMove;
		private Label labelDestinationFolder;
		private TextBox textBoxDestinationFolder;
		private Button buttonBrowse;
		private CheckBox checkBoxCreateSubFolder;
		private CheckBox checkBoxShowTransferImages;
		private Button buttonOk;
		private Button buttonCancel;

		/// <summary>
		/// The folder in the text box, without the date sub-folder.
		/// </summary>
		public string ImageFolder;

		public FormTransferImages()
		{
			InitializeComponent();
			LoadResourceStrings();
			// Copy is the default. Both radio buttons sit directly on the form, so checking one
			// unchecks the other and exactly one answer is set.
			radioButtonCopy.Checked = true;
			textBoxDestinationFolder.Text = Settings.Default.ImageFolder;
			checkBoxShowTransferImages.Checked = Settings.Default.ShowTransferDialog;
		}

		public bool CopyCameraFiles { get { return radioButtonCopy.Checked; } }

		public bool MoveCameraFiles { get { return radioButtonMove.Checked; } }

		/// <summary>
		/// Where the images go: the chosen folder, or its sub-folder of today's date.
		/// </summary>
		public string DestinationFolder
		{
			get
			{
				if (checkBoxCreateSubFolder.Checked)
				{
					// Recomputed on every read: a folder named Images becomes Images\yyyy-MM-dd
					// for today's date. An empty text box gives only the date folder, relative to
					// the current directory.
					return Path.Combine(textBoxDestinationFolder.Text, DateTime.Today.ToString("yyyy-MM-dd"));
				}
				return textBoxDestinationFolder.Text;
			}
		}

		private void InitializeComponent()
		{
			this.labelCameraConnected = new Label();
			this.radioButtonCopy = new RadioButton();
			this.radioButtonMove = new RadioButton();
			this.labelDestinationFolder = new Label();
			this.textBoxDestinationFolder = new TextBox();
			this.buttonBrowse = new Button();
			this.checkBoxCreateSubFolder = new CheckBox();
			this.checkBoxShowTransferImages = new CheckBox();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();

			this.labelCameraConnected.Location = new Point(12, 12);
			this.labelCameraConnected.Size = new Size(360, 20);
			this.radioButtonCopy.Location = new Point(12, 38);
			this.radioButtonCopy.Size = new Size(360, 20);
			this.radioButtonCopy.Name = "radioButtonCopy";
			this.radioButtonMove.Location = new Point(12, 60);
			this.radioButtonMove.Size = new Size(360, 20);
			this.radioButtonMove.Name = "radioButtonMove";
			this.labelDestinationFolder.Location = new Point(12, 90);
			this.labelDestinationFolder.Size = new Size(360, 18);
			this.textBoxDestinationFolder.Location = new Point(12, 110);
			this.textBoxDestinationFolder.Size = new Size(270, 20);
			this.textBoxDestinationFolder.Name = "textBoxDestinationFolder";
			this.buttonBrowse.Location = new Point(290, 108);
			this.buttonBrowse.Size = new Size(82, 24);
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			this.checkBoxCreateSubFolder.Location = new Point(12, 138);
			this.checkBoxCreateSubFolder.Size = new Size(360, 20);
			this.checkBoxCreateSubFolder.Name = "checkBoxCreateSubFolder";
			this.checkBoxShowTransferImages.Location = new Point(12, 162);
			this.checkBoxShowTransferImages.Size = new Size(360, 20);
			this.checkBoxShowTransferImages.Name = "checkBoxShowTransferImages";
			this.buttonOk.Location = new Point(206, 194);
			this.buttonOk.Size = new Size(80, 26);
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(292, 194);
			this.buttonCancel.Size = new Size(80, 26);

			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(384, 232);
			this.Controls.AddRange(new Control[] { this.labelCameraConnected, this.radioButtonCopy, this.radioButtonMove,
				this.labelDestinationFolder, this.textBoxDestinationFolder, this.buttonBrowse, this.checkBoxCreateSubFolder,
				this.checkBoxShowTransferImages, this.buttonOk, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private void LoadResourceStrings()
		{
			this.Text = StringResources.GetResourceString("DIALOG_TRANSFER_IMAGES");
			this.labelCameraConnected.Text = StringResources.GetResourceString("LABEL_CAMERA_CONNECTED");
			this.radioButtonCopy.Text = StringResources.GetResourceString("RADIOBUTTON_COPY_ALL_IMAGES_FROM_CAMERA");
			this.radioButtonMove.Text = StringResources.GetResourceString("RADIOBUTTON_MOVE_ALL_IMAGES_FROM_CAMERA");
			this.labelDestinationFolder.Text = StringResources.GetResourceString("LABEL_DESTINATION_FOLDER");
			this.buttonBrowse.Text = StringResources.GetResourceString("BUTTON_BROWSE");
			this.checkBoxCreateSubFolder.Text = StringResources.GetResourceString("CHECKBOX_CREATE_NEW_SUB_FOLDER_FROM_DATE");
			this.checkBoxShowTransferImages.Text = StringResources.GetResourceString("CHECKBOX_SHOW_TRANSFER_IMAGES");
			this.buttonOk.Text = StringResources.GetResourceString("BUTTON_OK");
			this.buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = StringResources.GetResourceString("LABEL_DESTINATION_FOLDER");
			dialog.SelectedPath = textBoxDestinationFolder.Text;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				textBoxDestinationFolder.Text = dialog.SelectedPath;
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// Set before the folder is created, so it holds the typed folder even when creation
			// fails and the dialog stays open.
			ImageFolder = textBoxDestinationFolder.Text;
			try
			{
				// CreateDirectory makes every missing level and does nothing if the folder already
				// exists, so this both checks and prepares the destination. An empty destination
				// (empty box, sub-folder unticked) throws ArgumentException, which the catch
				// reports.
				Directory.CreateDirectory(DestinationFolder);
			}
			catch (Exception error)
			{
				// No folder can be made there: the dialog stays open and says why.
				MessageBoxEx.Show(StringResources.GetResourceString("LABEL_DESTINATION_FOLDER") + ": " + error.Message,
					StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning before DialogResult is set keeps the form open. Because buttonOk has
				// no DialogResult of its own, neither a click nor Enter closes the dialog by
				// itself.
				return;
			}
			// Changed in memory only; no Save call follows in this form.
			Settings.Default.ShowTransferDialog = checkBoxShowTransferImages.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
