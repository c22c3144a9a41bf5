/*
 * Lets the user enter report details (inspection date, customer and thermographer text, top and
 * bottom margins, logo) and exposes them to the caller through read-only properties, with
 * ReportDate the only writable one. On Load, localized captions replace the designer text, the
 * logo is chosen through Logo, and the fields are filled from Settings.Default. OK checks both
 * margins before setting DialogResult.OK, so callers should read TopMargin and BottomMargin only
 * after an OK result. Closing the form disposes whatever image the picture box holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALVOBEX.QuickReport.Properties;
using Valvobex.Reports;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
	public partial class FormReportInformation : Form
	{
		public FormReportInformation()
		{
			InitializeComponent();
		}

		#region Properties

		public DateTime ReportDate
		{
			get { return dateTimePicker1.Value; }
			set { dateTimePicker1.Value = value; }
		}

		public string CustomerAdress
		{
			get { return textBoxCustomerAdress.Text; }
		}

		public string CustomerContactPerson
		{
			get { return textBoxCustomerContactPerson.Text; }
		}

		public string CustomerName
		{
			get { return textBoxCustomerName.Text; }
		}

		public string Thermographer
		{
			get { return textBoxThermographer.Text; }
		}

		public string ThermographerAdress
		{
			get { return textBoxThermographerAdress.Text; }
		}

		public string ThermographerCompany
		{
			get { return textBoxThermographerCompany.Text; }
		}

		/// <summary>
		/// Parses with Convert.ToDecimal under the current culture, so text that is empty or not a
		/// number throws here. After a passing ValidateMargins call, text such as "0.5" gives 0.5f.
		/// </summary>
		public float TopMargin
		{
			get { return (float) Convert.ToDecimal(textBoxTop.Text); }
		}

		public float BottomMargin
		{
			get { return (float) Convert.ToDecimal(textBoxBottom.Text); }
		}

		#endregion

		/// <summary>
		/// Captions are set first and user settings last, so the settings text is what the fields
		/// show. The margins are written with the current culture's ToString, which is the same
		/// format the margin properties parse back.
		/// </summary>
		private void FormReportInformation_Load(object sender, EventArgs e)
		{
			LoadResourceStrings();

			// The custom logo is read from disk into a new Bitmap, so neither the file nor its
			// stream stays open. The default logo comes from Logo.GetDefaultLogo instead.
			if (Logo.UseCustomLogo())
			{
				pictureBoxLogo.Image = Logo.LoadBitmapCopy(Logo.GetCustomLogoPath());
			}
			else
			{
				pictureBoxLogo.Image = Logo.GetDefaultLogo();
			}

			#region Load user settings

			textBoxCustomerAdress.Text = Settings.Default.CustomerAdress;
			textBoxCustomerContactPerson.Text = Settings.Default.CustomerContactPerson;
			textBoxCustomerName.Text = Settings.Default.CustomerName;
			textBoxThermographer.Text = Settings.Default.Thermographer;
			textBoxThermographerAdress.Text = Settings.Default.ThermographerAdress;
			textBoxThermographerCompany.Text = Settings.Default.ThermographerCompany;
			fontTextBox.Text = Settings.Default.PrintFont;
			textBoxTop.Text = Settings.Default.TopMargin.ToString();
			textBoxBottom.Text = Settings.Default.BottomMargin.ToString();

			#endregion
		}

		private void buttonBrowseForLogo_Click(object sender, EventArgs e)
		{
			Logo.BrowseForCustomLogo(pictureBoxLogo);
		}

		private void FormReportInformation_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The picture box image is disposed when the form closes, whether it was loaded here
			// or set by the Logo calls. The box lets go of it first: under Mono it can still paint.
			Image logo = pictureBoxLogo.Image;
			pictureBoxLogo.Image = null;
			logo.Dispose();
		}


		/// <summary>
		/// Keys are looked up one at a time. Labels in both information groups reuse the same keys,
		/// such as LABEL_ADRESS.
		/// </summary>
		private void LoadResourceStrings()
		{
			Text = StringResources.GetResourceString("DIALOG_REPORT_INFORMATION");

			#region Report form settings dialog strings

			buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
			buttonOK.Text = StringResources.GetResourceString("BUTTON_OK");
			buttonBrowseForLogo.Text = StringResources.GetResourceString("BUTTON_BROWSE");
			groupBoxReportLogo.Text = StringResources.GetResourceString("GROUPBOX_REPORT_LOGO");
			groupBoxThermographerInformation.Text = StringResources.GetResourceString("GROUPBOX_THERMOGRAPHER_INFO");
			groupBoxCustomerInformation.Text = StringResources.GetResourceString("GROUPBOX_CUSTOMER_INFO");
			labelInspectionDate.Text = StringResources.GetResourceString("LABEL_INSPECTION_DATE");
			labelThermographerCompany.Text = StringResources.GetResourceString("LABEL_COMPANY");
			labelThermographerAdress.Text = StringResources.GetResourceString("LABEL_ADRESS");
			labelThermographer.Text = StringResources.GetResourceString("LABEL_THERMOGRAPHER");
			labelCustomerName.Text = StringResources.GetResourceString("LABEL_COMPANY");
			labelCustomerAdress.Text = StringResources.GetResourceString("LABEL_ADRESS");
			labelCustomerContactPerson.Text = StringResources.GetResourceString("LABEL_CONTACT_PERSON");
			labelBottom.Text = StringResources.GetResourceString("LABEL_BOTTOM");
			labelTop.Text = StringResources.GetResourceString("LABEL_TOP");
			labelFont.Text = StringResources.GetResourceString("LABEL_FONT");
			groupBox1.Text = StringResources.GetResourceString("LABEL_MARGIN");

			#endregion
		}

		private void VALVOBEXLogo_Click(object sender, EventArgs e)
		{
			Logo.UseValvobexLogo(pictureBoxLogo);
		}

		private void fontTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true; //Text is not allowed to change
		}

		/// <summary>
		/// fontTextBox swallows every key press, so this button is the only way its text changes.
		/// The text takes the name from Configurator.normalFont after GetFont runs.
		/// </summary>
		private void fontButton_Click(object sender, EventArgs e)
		{
			Configurator.GetFont();
			fontTextBox.Text = Configurator.normalFont.Name;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The top margin is checked first. If it fails, focus goes to it and the bottom margin
			// is not checked, so the user sees one message at a time.
			if (!ValidateMargins(textBoxTop))
			{
				textBoxTop.Focus();
				// buttonOK has no DialogResult of its own (under Mono a button's DialogResult closes
				// the dialog before this handler runs), so the result is set here; None keeps the
				// dialog open while the user corrects the margin.
				DialogResult = DialogResult.None;
				return;
			}

			if (!ValidateMargins(textBoxBottom))
			{
				textBoxBottom.Focus();
				DialogResult = DialogResult.None;
				return;
			}
			DialogResult = DialogResult.OK;
		}

		private bool ValidateMargins(TextBox margin)
		{
			try
			{
				if (Convert.ToDouble(margin.Text) >= 0 && Convert.ToDouble(margin.Text) <= 2)
				{
					return true;
				}

				MessageBoxEx.Show(StringResources.GetResourceString("MSG_MARGINRANGE"), StringResources.GetAppName(),
				                  MessageBoxButtons.OK);
				return false;
			}
			catch (Exception)
			{
				MessageBoxEx.Show(StringResources.GetResourceString("MSG_MARGININVALID_VALUE"), StringResources.GetAppName(), MessageBoxButtons.OK);
				return false;
			}
		}

	}
}
