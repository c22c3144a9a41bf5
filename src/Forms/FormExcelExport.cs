/*
 * Lets the user choose the entire image or one of the measurements that the IR SDK object reports,
 * plus two include flags. The caller reads the choice through the properties once the dialog
 * returns OK. The OK and Cancel buttons close the dialog through their DialogResult values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VALVOBEX.QuickReport.Forms
{
	/// <summary>
	/// Chooses what to export to Excel: the entire image or one measurement, with or without
	/// object parameters and text comments.
	/// </summary>
	public class FormExcelExport : Form
	{
		private Label labelExport;
		private ComboBox comboBoxExport;
		private CheckBox checkBoxObjectParameters;
		private CheckBox checkBoxTextComments;
		private Button buttonOk;
		private Button buttonCancel;
		// Measurement ids in the order of the combo box, after the entire image.
		private List<int> m_measurementIDs = new List<int>();

		public FormExcelExport(IRSDKLib.IRSDK irsdk)
		{
			InitializeComponent();
			LoadResourceStrings();
			comboBoxExport.Items.Add(StringResources.GetResourceString("STRING_ENTIRE_IMAGE"));
			// Reaches the measurements through the SDK object's IMeasurement interface. The cast
			// throws InvalidCastException if the object does not implement it.
			IRSDKLib.IMeasurement measurements = (IRSDKLib.IMeasurement)irsdk;
			int id = 0;
			// GetFirstID and GetNextID write the next id into id, and 0 ends the walk. With no
			// measurements, only the entire-image item remains.
			for (measurements.GetFirstID(ref id); id != 0; measurements.GetNextID(ref id))
			{
				int kind = 0;
				string label = string.Empty;
				double min = 0, max = 0, average = 0;
				// Only the label is used. The kind and the min, max and average values are read
				// and then dropped.
				measurements.GetInfo(id, ref kind, ref label, ref min, ref max, ref average);
				m_measurementIDs.Add(id);
				comboBoxExport.Items.Add(label);
			}
			comboBoxExport.SelectedIndex = 0;
			checkBoxObjectParameters.Checked = true;
			checkBoxTextComments.Checked = true;
		}

		public bool ExportObjectParameters { get { return checkBoxObjectParameters.Checked; } }

		public bool ExportTextComments { get { return checkBoxTextComments.Checked; } }

		/// <summary>
		/// A SelectedIndex of -1 (nothing selected) also counts as the entire image.
		/// </summary>
		public bool ExportImage { get { return comboBoxExport.SelectedIndex <= 0; } }

		public int ExportMeasurementID
		{
			// With measurements 7 and 12, item 2 gives m_measurementIDs[1], which is 12. The
			// entire image gives 0, the same value that ends the id walk.
			get { return ExportImage ? 0 : m_measurementIDs[comboBoxExport.SelectedIndex - 1]; }
		}

		private void InitializeComponent()
		{
			this.labelExport = new Label();
			this.comboBoxExport = new ComboBox();
			this.checkBoxObjectParameters = new CheckBox();
			this.checkBoxTextComments = new CheckBox();
			this.buttonOk = new Button();
			this.buttonCancel = new Button();

			this.labelExport.Location = new Point(12, 15);
			this.labelExport.Size = new Size(80, 20);
			this.comboBoxExport.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxExport.Location = new Point(100, 12);
			this.comboBoxExport.Size = new Size(200, 21);
			this.comboBoxExport.Name = "comboBoxExport";
			this.checkBoxObjectParameters.Location = new Point(12, 44);
			this.checkBoxObjectParameters.Size = new Size(290, 20);
			this.checkBoxObjectParameters.Name = "checkBoxObjectParameters";
			this.checkBoxTextComments.Location = new Point(12, 68);
			this.checkBoxTextComments.Size = new Size(290, 20);
			this.checkBoxTextComments.Name = "checkBoxTextComments";
			this.buttonOk.DialogResult = DialogResult.OK;
			this.buttonOk.Location = new Point(134, 100);
			this.buttonOk.Size = new Size(80, 26);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(220, 100);
			this.buttonCancel.Size = new Size(80, 26);

			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(312, 138);
			this.Controls.AddRange(new Control[] { this.labelExport, this.comboBoxExport, this.checkBoxObjectParameters,
				this.checkBoxTextComments, this.buttonOk, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private void LoadResourceStrings()
		{
			this.Text = StringResources.GetResourceString("DIALOG_EXCEL_EXPORT");
			this.labelExport.Text = StringResources.GetResourceString("LABEL_EXPORT");
			this.checkBoxObjectParameters.Text = StringResources.GetResourceString("CHECKBOX_EXPORT_OBJ_PARAM");
			this.checkBoxTextComments.Text = StringResources.GetResourceString("CHECKBOX_EXPORT_TEXT_CMT");
			this.buttonOk.Text = StringResources.GetResourceString("BUTTON_OK");
			this.buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
		}
	}
}
