/*
 * Shows the stored unit codes, default image folder and transfer-dialog flag in controls, and
 * writes them back to Settings.Default only when OK is clicked. The constructor builds the
 * controls, then fills the combo boxes' items from the string resources, and only then selects
 * indices, because setting SelectedIndex on an empty combo box throws. Cancel closes the dialog
 * through its DialogResult and leaves the settings untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVOBEX.QuickReport.Properties;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Temperature and distance units, the default image folder and whether the transfer
	/// dialog opens for a camera. OK writes them to the settings.
	/// </summary>
	public class FormOptions : Form
	{
		private GroupBox groupBoxUnits;
		private Label labelTemperature;
		private ComboBox comboBoxTemperature;
		private Label labelDistance;
		private ComboBox comboBoxDistance;
		private GroupBox groupBoxImageFolder;
		private TextBox textBoxImageFolder;
		private Button buttonBrowse;
		private CheckBox checkBoxShowTransferImages;
		private Button buttonOk;
		private Button buttonCancel;

		public FormOptions()
		{
			InitializeComponent();
			LoadResourceStrings();
			// Clamps the stored code to the item range, so a stored 5 selects Kelvin (index 2) and
			// -1 selects Celsius (index 0) instead of throwing.
			comboBoxTemperature.SelectedIndex = Math.Max(0, Math.Min(2, Settings.Default.Tunit));
			// Same clamp for distance: any stored value above 1 selects feet, and any value below
			// 0 selects meter.
			comboBoxDistance.SelectedIndex = Math.Max(0, Math.Min(1, Settings.Default.Dunit));
			textBoxImageFolder.Text = Settings.Default.ImageFolder;
			checkBoxShowTransferImages.Checked = Settings.Default.ShowTransferDialog;
		}

		private void InitializeComponent()
		{
			this.groupBoxUnits = new GroupBox();
			this.labelTemperature = new Label();
			this.comboBoxTemperature = new ComboBox();
			this.labelDistance = new Label();
			this.comboBoxDistance = new ComboBox();
			this.groupBoxImageFolder = new GroupBox();
			this.textBoxImageFolder = new TextBox();
			this.buttonBrowse = new Button();
			this.checkBoxShowTransferImages = new CheckBox();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();

			this.labelTemperature.Location = new Point(10, 24);
			this.labelTemperature.Size = new Size(120, 20);
			this.comboBoxTemperature.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTemperature.Location = new Point(140, 21);
			this.comboBoxTemperature.Size = new Size(200, 21);
			this.comboBoxTemperature.Name = "comboBoxTemperature";
			this.labelDistance.Location = new Point(10, 54);
			this.labelDistance.Size = new Size(120, 20);
			this.comboBoxDistance.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxDistance.Location = new Point(140, 51);
			this.comboBoxDistance.Size = new Size(200, 21);
			this.comboBoxDistance.Name = "comboBoxDistance";
			this.groupBoxUnits.Location = new Point(12, 12);
			this.groupBoxUnits.Size = new Size(360, 85);
			this.groupBoxUnits.Controls.AddRange(new Control[] { this.labelTemperature, this.comboBoxTemperature, this.labelDistance, this.comboBoxDistance });

			this.textBoxImageFolder.Location = new Point(10, 22);
			this.textBoxImageFolder.Size = new Size(250, 20);
			this.textBoxImageFolder.Name = "textBoxImageFolder";
			this.buttonBrowse.Location = new Point(268, 20);
			this.buttonBrowse.Size = new Size(82, 24);
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			this.groupBoxImageFolder.Location = new Point(12, 105);
			this.groupBoxImageFolder.Size = new Size(360, 55);
			this.groupBoxImageFolder.Controls.AddRange(new Control[] { this.textBoxImageFolder, this.buttonBrowse });

			this.checkBoxShowTransferImages.Location = new Point(14, 168);
			this.checkBoxShowTransferImages.Size = new Size(358, 20);
			this.checkBoxShowTransferImages.Name = "checkBoxShowTransferImages";

			this.buttonOk.Location = new Point(206, 200);
			this.buttonOk.Size = new Size(80, 26);
			this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(292, 200);
			this.buttonCancel.Size = new Size(80, 26);

			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(384, 238);
			this.Controls.AddRange(new Control[] { this.groupBoxUnits, this.groupBoxImageFolder, this.checkBoxShowTransferImages, this.buttonOk, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private void LoadResourceStrings()
		{
			this.Text = StringResources.GetResourceString("DIALOG_OPTIONS");
			this.groupBoxUnits.Text = StringResources.GetResourceString("GROUPBOX_UNITS");
			this.labelTemperature.Text = StringResources.GetResourceString("LABEL_TEMPERATURE");
			this.labelDistance.Text = StringResources.GetResourceString("LABEL_DISTANCE");
			// Item order follows the unit codes: 0 Celsius, 1 Fahrenheit, 2 Kelvin; 0 meter, 1 feet.
			this.comboBoxTemperature.Items.AddRange(new object[] { StringResources.GetResourceString("UNIT_CELSIUS"),
				StringResources.GetResourceString("UNIT_FAHRENHEIT"), StringResources.GetResourceString("UNIT_KELVIN") });
			this.comboBoxDistance.Items.AddRange(new object[] { StringResources.GetResourceString("UNIT_METER"),
				StringResources.GetResourceString("UNIT_FEET") });
			this.groupBoxImageFolder.Text = StringResources.GetResourceString("GROUPBOX_DEFAULT_IMAGE_FOLDER");
			this.buttonBrowse.Text = StringResources.GetResourceString("BUTTON_BROWSE");
			this.checkBoxShowTransferImages.Text = StringResources.GetResourceString("CHECKBOX_SHOW_TRANSFER_IMAGES");
			this.buttonOk.Text = StringResources.GetResourceString("BUTTON_OK");
			this.buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
		}

		/// <summary>
		/// Starts the browser at the typed folder and replaces the text only when the user
		/// confirms, so Cancel keeps a hand-typed path.
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = StringResources.GetResourceString("STRING_SELECT_DEFAULT_FOLDER");
			dialog.SelectedPath = textBoxImageFolder.Text;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				textBoxImageFolder.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Stores the selected indices as the unit codes, so the item order in LoadResourceStrings
		/// must keep matching the codes. The folder is stored exactly as typed. Save persists all
		/// four values, and setting DialogResult then closes the modal dialog.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			Settings.Default.Tunit = comboBoxTemperature.SelectedIndex;
			Settings.Default.Dunit = comboBoxDistance.SelectedIndex;
			Settings.Default.ImageFolder = textBoxImageFolder.Text;
			Settings.Default.ShowTransferDialog = checkBoxShowTransferImages.Checked;
			Settings.Default.Save();
			this.DialogResult = DialogResult.OK;
		}
	}
}
