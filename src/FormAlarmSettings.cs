/*
 * Edits one camera alarm, either insulation or dew point, through an IAlarm interface and keeps
 * the last entered values in application settings. On load the text boxes are filled from
 * Settings, then overwritten from the first alarm the interface reports, and the tab that does not
 * match its type is removed. Apply and OK both run ApplyValues, which validates the active tab,
 * writes its values to the alarm by ID and raises RefreshControls. Closing without cancel
 * validates both tabs again and saves all five values to Settings, or else cancels the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvobexBSWObjects;
using IRSDKLib;
using VALVOBEX.QuickReport.Controls;
using VALVOBEX.QuickReport.Properties;


namespace VALVOBEX.QuickReport
{
    public partial class FormAlarmSettings : Form
    {
        /// <summary>
        /// A negative value means no alarm is selected: ApplyValues then validates but writes
        /// nothing. Load replaces it with the ID of the first alarm when the interface reports at
        /// least one.
        /// </summary>
        private int m_alarmID = -1;

        public FormAlarmSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Load reads Count from it without a null check, so it must be assigned before
        /// the form is shown.
        /// </summary>
        public IAlarm AlarmInterface
        {
            set { m_alarmInterface = value; }
        }

        public int AlarmID
        {
            get { return m_alarmID; }
            set { m_alarmID = value; }
        }

        #region Public variables input
        /// <summary>
        /// The getters return whatever the last parse of the matching box stored. That value is
        /// assigned before its range check, so it can be one that failed validation.
        /// </summary>
        public double OutdoorTemp
        {
            get { return m_outdoorTemp; }
            set { m_outdoorTemp = value; }
        }

        /// <summary>
        /// MinTemp and MaxTemp bound the indoor, outdoor and atmospheric checks inclusively. Both
        /// default to 0, so until they are set only 0 passes those checks.
        /// </summary>
        public double MinTemp
        {
            set { m_minTemp = value; }
        }
        public double MaxTemp
        {
            set { m_maxTemp = value; }
        }

        public double IndoorTemp
        {
            get { return m_indoorTemp; }
            set { m_indoorTemp = value; }
        }

        /// <summary>
        /// InsulationLevel and RelativeHumidity hold fractions from 0 to 1, while their text boxes
        /// show percent; for example, 0.65 is shown as 65.
        /// </summary>
        public double InsulationLevel
        {
            get { return m_insulationLevel; }
            set { m_insulationLevel = value; }
        }

        public double RelativeHumidity
        {
            get { return m_relativeHumidity; }
            set { m_relativeHumidity = value; }
        }

        public double AtmosphericTemp
        {
            get { return m_atmosphericTemp; }
            set { m_atmosphericTemp = value; }
        }
        #endregion

        #region Dirty events changes when value changed
        /// <summary>
        /// Shared by all five text boxes, so any edit enables Apply. Load disables Apply again
        /// after filling the boxes, because filling them also lands here.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            buttonApply.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Apply is disabled only when ApplyValues succeeds, so after a failed validation it stays
        /// enabled for another try.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            bool success = ApplyValues();
            if (success)
            {
                buttonApply.Enabled = !success;
            }
        }

        #region Aplly values

        private bool ApplyValues()
        {
            bool success = false;

            // This is the type read in Load. It picks which alarm setter is called, separately
            // from which tab is validated.
            AlarmType alarmType = m_alarmType;

            // Only the shown tab is checked. An m_activeTab other than 0 or 1 leaves success
            // false, so nothing is written.
            switch (m_activeTab)
            {
                case 0:
                    success = ValidateInsulationTab();
                    if (!success)
                    {
                        return success;
                    }
                    break;
                case 1:
                    success = ValidateDewPointTab();
                    if (!success)
                    {
                        return success;
                    }
                    break;
            }
            if (success && m_alarmID >= 0)
            {
                if (alarmType == IRSDKLib.AlarmType.ALMT_DEWPOINT)
                {
                    m_alarmInterface.SetDewPointAlarm(m_alarmID, m_atmosphericTemp, m_relativeHumidity);
                }
                else if (alarmType == IRSDKLib.AlarmType.ALMT_INSULATION)
                {
                    m_alarmInterface.SetInsulationAlarm(m_alarmID, m_indoorTemp, m_outdoorTemp, m_insulationLevel);
                }

                // RefreshControls is raised after either setter call, so subscribers can react to
                // the new values.
                if (RefreshControls != null)
                {
                    RefreshControls(this);
                }
            }

            return success;
        }

        #endregion


        #region Dialog events

        private void FormAlarmSettings_Load(object sender, System.EventArgs e)
        {
            LoadResourceStrings();

            string unit = "";
            // Tunit is compared with the enum's integer values. If it matches none of the three,
            // the unit labels are left empty.
            switch (Settings.Default.Tunit)
            {
                case (int)IRSDKLib.TemperatureDisplayUnits.TDU_CELSIUS:
                    unit = StringResources.DEGREE_CELCIUS_UNIT;
                    break;
                case (int)IRSDKLib.TemperatureDisplayUnits.TDU_FAHRENHEIT:
                    unit = StringResources.DEGREE_FAHRENHEIT_UNIT;
                    break;
                case (int)IRSDKLib.TemperatureDisplayUnits.TDU_KELVIN:
                    unit = StringResources.DEGREE_KELVIN_UNIT;
                    break;
            }
            labelAtmUnit.Text = unit;
            labelIndoorUnit.Text = unit;
            labelOutdoorUnit.Text = unit;

            // Settings values go in first as defaults, and the alarm read below overwrites those
            // of its own type. Fractions are multiplied by 100 for display, so a stored 0.8 shows
            // as 80.
            textBoxIndoorTemp.Text = Settings.Default.AlarmIndoorTemp.ToString("0.0");
            textBoxOutdoorTemp.Text = Settings.Default.AlarmOutdoorTemp.ToString("0.0");
            textBoxInsulationLevel.Text = (Settings.Default.AlarmInsulationLevel * 100).ToString("0");
            textBoxRelHum.Text = (Settings.Default.AlarmRelHum * 100).ToString("0");
            textBoxAtmTemp.Text = Settings.Default.AlarmAtmTemp.ToString("0.0");


            double relHum, atmTemp;
            double indoorTemp, outdoorTemp, insulationLevel;

            if (m_alarmInterface.Count > 0)
            {
                // Only the alarm at index 0 is edited. A type other than dew point or insulation
                // leaves both tabs in place with the Settings defaults.
                m_alarmInterface.GetIdFromIndex(0, ref m_alarmID);
                m_alarmInterface.GetAlarmType(m_alarmID, ref m_alarmType);
                if (m_alarmType == AlarmType.ALMT_DEWPOINT)
                {
                    relHum = 0;
                    atmTemp = 0;
                    // A return of 0 is treated as success. On any other result the boxes keep the
                    // Settings defaults and both tabs stay.
                    if (0 == m_alarmInterface.GetDewPointAlarm(m_alarmID, out atmTemp, out relHum))
                    {
                        relHum *= 100;
                        textBoxRelHum.Text = relHum.ToString("0");
                        textBoxAtmTemp.Text = atmTemp.ToString("0.0");

                        // The dew-point page is selected before the insulation page is removed,
                        // leaving a single tab. LoadResourceStrings ran earlier because it sets
                        // captions on both pages by index.
                        tabControlAlarmValues.SelectedIndex = 1;
                        tabControlAlarmValues.TabPages.Remove(tabPage1);
                    }
                }
                else if (m_alarmType == AlarmType.ALMT_INSULATION)
                {
                    indoorTemp = 0;
                    outdoorTemp = 0;
                    insulationLevel = 0;
                    if (0 == m_alarmInterface.GetInsulationAlarm(m_alarmID, out indoorTemp,
                                                                out outdoorTemp, out insulationLevel))
                    {
                        insulationLevel *= 100;
                        textBoxIndoorTemp.Text = indoorTemp.ToString("0.0");
                        textBoxOutdoorTemp.Text = outdoorTemp.ToString("0.0");
                        textBoxInsulationLevel.Text = insulationLevel.ToString("0");

                        tabControlAlarmValues.SelectedIndex = 0;
                        tabControlAlarmValues.TabPages.Remove(tabPage2);
                    }
                }
            }
            buttonApply.Enabled = false; //disable now that we've loaded alarm
        }

        /// <summary>
        /// Blocks leaving the current tab while its fields fail validation. The failing validator
        /// has already shown a warning and focused the bad box.
        /// </summary>
        private void tabControlAlarmValues_Selecting(object sender, TabControlCancelEventArgs e)
        {
            switch (m_activeTab)
            {
                case 0:
                    e.Cancel = !ValidateInsulationTab();
                    break;
                case 1:
                    e.Cancel = !ValidateDewPointTab();
                    break;
            }

        }
        #endregion

        #region Dewpoint alarm management
        private bool ValidateDewPointTab()
        {
            // Humidity is checked before temperature, and the second check runs only if the first
            // passes, so at most one warning appears.
            bool success = ValidateRelHum();
            if (success)
            {
                success = ValidateAtmTemp();
            }
            return success;
        }

        private bool ValidateAtmTemp()
        {
            bool success;
            try
            {
                // Double.Parse uses the current culture, and any parse failure is caught and
                // counts as invalid. With bounds -20 and 50, "21.5" passes, while "60" fails but
                // is still stored in the field.
                m_atmosphericTemp = Double.Parse(textBoxAtmTemp.Text);
                success = (m_atmosphericTemp >= m_minTemp && m_atmosphericTemp <= m_maxTemp);
            }
            catch
            {
                success = false;
            }
            if (!success)
            {
                // The bounds are shown with one decimal and passed as the two arguments of the
                // localized format string.
                string sMinTemp = m_minTemp.ToString("0.0");
                string sMaxTemp = m_maxTemp.ToString("0.0");
                string formatString = StringResources.GetResourceString("STRING_ATMOSPHERIC_TEMPERATURE_ERROR");
                string sText = String.Format(formatString, sMinTemp, sMaxTemp);

                MessageBoxEx.Show(sText, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxAtmTemp.Focus();
            }
            return success;
        }

        #endregion

        #region Insulation alarm management

        private bool ValidateInsulationTab()
        {
            // Fields are checked in on-screen order (outdoor, indoor, level), stopping at the
            // first failure so only that box gets the warning and focus.
            bool success = ValidateOutdoorTemp();
            if (success)
            {
                success = ValidateIndoorTemp();
            }
            if (success)
            {
                success = ValidateInsulationLevel();
            }
            return success;
        }

        private bool ValidateIndoorTemp()
        {
            bool success;
            try
            {
                // Same parse and inclusive range rule as the atmospheric temperature, against the
                // same MinTemp and MaxTemp bounds.
                m_indoorTemp = Double.Parse(textBoxIndoorTemp.Text);
                success = (m_indoorTemp >= m_minTemp && m_indoorTemp <= m_maxTemp);
            }
            catch
            {
                success = false;
            }
            if (!success)
            {
                string sMinTemp = m_minTemp.ToString("0.0");
                string sMaxTemp = m_maxTemp.ToString("0.0");
                string formatString = StringResources.GetResourceString("STRING_INDOOR_TEMP_ERROR");
                string sText = String.Format(formatString, sMinTemp, sMaxTemp);

                MessageBoxEx.Show(sText, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxIndoorTemp.Focus();
            }
            return success;
        }
        private bool ValidateOutdoorTemp()
        {
            bool success;
            try
            {
                m_outdoorTemp = Double.Parse(textBoxOutdoorTemp.Text);
                success = (m_outdoorTemp >= m_minTemp && m_outdoorTemp <= m_maxTemp);
            }
            catch
            {
                success = false;
            }
            if (!success)
            {
                string sMinTemp = m_minTemp.ToString("0.0");
                string sMaxTemp = m_maxTemp.ToString("0.0");
                string formatString = StringResources.GetResourceString("STRING_OUTDOOR_TEMP_ERROR");
                string sText = String.Format(formatString, sMinTemp, sMaxTemp);

                MessageBoxEx.Show(sText, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxOutdoorTemp.Focus();
            }
            return success;
        }
        #endregion


        private void tabControlAlarmValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            // By page, not index: Mono raises this when Load removes the first page, and the
            // dew-point page is then at index 0.
            m_activeTab = tabControlAlarmValues.SelectedTab == tabPage2 ? 1 : 0;
        }

        private bool ValidateRelHum()
        {
            bool success;
            try
            {
                // Percent text becomes a fraction before the inclusive 0 to 1 check: "65" becomes
                // 0.65 and passes, while "150" becomes 1.5 and fails.
                m_relativeHumidity = Double.Parse(textBoxRelHum.Text) / 100;
                success = (m_relativeHumidity >= 0.0 && m_relativeHumidity <= 1.0);
            }
            catch
            {
                success = false;
            }
            if (!success)
            {
                // These limits are fixed percent strings, not derived from MinTemp or MaxTemp.
                string sMinValue = "0";
                string sMaxValue = "100";
                string formatString = StringResources.GetResourceString("STRING_RELATIVE_HUMIDITY_ERROR");
                string sText = String.Format(formatString, sMinValue, sMaxValue);

                MessageBoxEx.Show(sText, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxRelHum.Focus();
            }
            return success;
        }
        private bool ValidateInsulationLevel()
        {
            bool success;
            try
            {
                // Same percent-to-fraction rule as relative humidity: "100" gives 1.0 and passes,
                // while "-5" gives -0.05 and fails.
                m_insulationLevel = Double.Parse(textBoxInsulationLevel.Text) / 100;
                success = (m_insulationLevel >= 0 && m_insulationLevel <= 1.0);
            }
            catch
            {
                success = false;
            }
            if (!success)
            {
                string sMinValue = "0";
                string sMaxValue = "100";
                string formatString = StringResources.GetResourceString("STRING_INSULATION_LEVEL_ERROR");
                string sText = String.Format(formatString, sMinValue, sMaxValue);

                MessageBoxEx.Show(sText, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxInsulationLevel.Focus();
            }
            return success;
        }

        /// <summary>
        /// buttonOK has no DialogResult of its own (under Mono a button's DialogResult closes the
        /// dialog before this handler runs): OK is set only when applying succeeds, so a failure
        /// keeps the dialog open. FormClosing still validates again afterwards.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool success = ApplyValues();
            if (!success)
            {
                //cancel dialog closing
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void FormAlarmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            //If the user cancels the operation, close without validating.
            if (DialogResult == DialogResult.Cancel)
            {
                return;
            }

            // Both tabs are validated even when Load removed one; the removed tab's boxes still
            // hold the Settings defaults. Any failure shows a warning and keeps the form open
            // through e.Cancel.
            bool success = ValidateInsulationTab();
            if (success)
            {
                success = ValidateDewPointTab();
            }

            if (success)
            {
                // These become the defaults the next Load writes into the boxes. Humidity and
                // insulation are stored as fractions, matching the multiply by 100 there.
                Settings.Default.AlarmAtmTemp = m_atmosphericTemp;
                Settings.Default.AlarmRelHum = m_relativeHumidity;
                Settings.Default.AlarmIndoorTemp = m_indoorTemp;
                Settings.Default.AlarmOutdoorTemp = m_outdoorTemp;
                Settings.Default.AlarmInsulationLevel = m_insulationLevel;

                Settings.Default.Save();
            }
            else
            {
                e.Cancel = true;
            }
        }



        #region Language management
        private void LoadResourceStrings()
        {
            // Tab captions are set by index, so this must run while both pages still exist, before
            // Load removes one.
            Text = StringResources.GetResourceString("DIALOG_ALARM_SETTINGS");
            buttonCancel.Text = StringResources.GetResourceString("BUTTON_CANCEL");
            buttonOK.Text = StringResources.GetResourceString("BUTTON_OK");
            buttonApply.Text = StringResources.GetResourceString("BUTTON_APPLY");
            tabControlAlarmValues.TabPages[0].Text = StringResources.GetResourceString("TAB_INSULATION_ALARM");
            tabControlAlarmValues.TabPages[1].Text = StringResources.GetResourceString("TAB_DEWPOINT_ALARM");
            labelOutdoorTemp.Text = StringResources.GetResourceString("LABEL_OUTDOOR_TEMP");
            labelIndoorTemp.Text = StringResources.GetResourceString("LABEL_INDOOR_TEMP");
            labelInsulationLevel.Text = StringResources.GetResourceString("LABEL_INSULATION_LEVEL");
            labelRelHum.Text = StringResources.GetResourceString("LABEL_RELATIVE_HUMIDITY");
            labelAtmTemp.Text = StringResources.GetResourceString("LABEL_ATMOSPHERIC_TEMP");
        }

        #endregion

        #region Private members
        private IContainer components;
        private Button buttonCancel;
        private Button buttonOK;
        private Label labelOutdoorTemp;
        private TextBox textBoxOutdoorTemp;
        private Label labelIndoorTemp;
        private TextBox textBoxIndoorTemp;
        private Label labelInsulationLevel;
        private TextBox textBoxInsulationLevel;
        private Button buttonApply;
        private TabControl tabControlAlarmValues;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label labelRelHum;
        private TextBox textBoxRelHum;
        private Label labelAtmTemp;
        private TextBox textBoxAtmTemp;
        private Label labelInsulationUnit;
        private Label labelIndoorUnit;
        private Label labelOutdoorUnit;
        private Label labelAtmUnit;
        private Label labelRelHumUnit;
        private double m_outdoorTemp;
        private double m_indoorTemp;
        private double m_insulationLevel;
        private double m_relativeHumidity;
        private double m_atmosphericTemp;

        private AlarmType m_alarmType;
        private IAlarm m_alarmInterface;
        /// <summary>
        /// Both bounds are set only through the MinTemp and MaxTemp setters.
        /// </summary>
        private double m_minTemp;           //Operational range of camera - minimum.
        private double m_maxTemp;           //Operational range of camera - maximum.
        #endregion

        public MeasurementPanel m_measurementPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// buttonOK has no DialogResult, while buttonCancel has Cancel; FormClosing relies on that
        /// value to skip validation. All five text boxes share the OnTextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelOutdoorTemp = new System.Windows.Forms.Label();
            this.textBoxOutdoorTemp = new System.Windows.Forms.TextBox();
            this.labelIndoorTemp = new System.Windows.Forms.Label();
            this.textBoxIndoorTemp = new System.Windows.Forms.TextBox();
            this.labelInsulationLevel = new System.Windows.Forms.Label();
            this.textBoxInsulationLevel = new System.Windows.Forms.TextBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.tabControlAlarmValues = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelInsulationUnit = new System.Windows.Forms.Label();
            this.labelIndoorUnit = new System.Windows.Forms.Label();
            this.labelOutdoorUnit = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labelAtmUnit = new System.Windows.Forms.Label();
            this.labelRelHumUnit = new System.Windows.Forms.Label();
            this.labelRelHum = new System.Windows.Forms.Label();
            this.textBoxRelHum = new System.Windows.Forms.TextBox();
            this.labelAtmTemp = new System.Windows.Forms.Label();
            this.textBoxAtmTemp = new System.Windows.Forms.TextBox();
            this.tabControlAlarmValues.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(127, 138);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(46, 138);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelOutdoorTemp
            // 
            this.labelOutdoorTemp.AutoSize = true;
            this.labelOutdoorTemp.Location = new System.Drawing.Point(6, 10);
            this.labelOutdoorTemp.Name = "labelOutdoorTemp";
            this.labelOutdoorTemp.Size = new System.Drawing.Size(107, 13);
            this.labelOutdoorTemp.TabIndex = 0;
            this.labelOutdoorTemp.Text = "Outdoor temperature:";
            // 
            // textBoxOutdoorTemp
            // 
            this.textBoxOutdoorTemp.Location = new System.Drawing.Point(163, 6);
            this.textBoxOutdoorTemp.Name = "textBoxOutdoorTemp";
            this.textBoxOutdoorTemp.Size = new System.Drawing.Size(43, 20);
            this.textBoxOutdoorTemp.TabIndex = 1;
            this.textBoxOutdoorTemp.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // labelIndoorTemp
            // 
            this.labelIndoorTemp.AutoSize = true;
            this.labelIndoorTemp.Location = new System.Drawing.Point(6, 36);
            this.labelIndoorTemp.Name = "labelIndoorTemp";
            this.labelIndoorTemp.Size = new System.Drawing.Size(99, 13);
            this.labelIndoorTemp.TabIndex = 2;
            this.labelIndoorTemp.Text = "Indoor temperature:";
            // 
            // textBoxIndoorTemp
            // 
            this.textBoxIndoorTemp.Location = new System.Drawing.Point(163, 32);
            this.textBoxIndoorTemp.Name = "textBoxIndoorTemp";
            this.textBoxIndoorTemp.Size = new System.Drawing.Size(43, 20);
            this.textBoxIndoorTemp.TabIndex = 3;
            this.textBoxIndoorTemp.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // labelInsulationLevel
            // 
            this.labelInsulationLevel.AutoSize = true;
            this.labelInsulationLevel.Location = new System.Drawing.Point(6, 62);
            this.labelInsulationLevel.Name = "labelInsulationLevel";
            this.labelInsulationLevel.Size = new System.Drawing.Size(80, 13);
            this.labelInsulationLevel.TabIndex = 4;
            this.labelInsulationLevel.Text = "Insulation level:";
            // 
            // textBoxInsulationLevel
            // 
            this.textBoxInsulationLevel.Location = new System.Drawing.Point(163, 58);
            this.textBoxInsulationLevel.Name = "textBoxInsulationLevel";
            this.textBoxInsulationLevel.Size = new System.Drawing.Size(43, 20);
            this.textBoxInsulationLevel.TabIndex = 5;
            this.textBoxInsulationLevel.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // buttonApply
            // 
            this.buttonApply.Enabled = false;
            this.buttonApply.Location = new System.Drawing.Point(208, 138);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 3;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // tabControlAlarmValues
            // 
            this.tabControlAlarmValues.Controls.Add(this.tabPage1);
            this.tabControlAlarmValues.Controls.Add(this.tabPage2);
            this.tabControlAlarmValues.Location = new System.Drawing.Point(12, 12);
            this.tabControlAlarmValues.Name = "tabControlAlarmValues";
            this.tabControlAlarmValues.SelectedIndex = 0;
            this.tabControlAlarmValues.Size = new System.Drawing.Size(274, 120);
            this.tabControlAlarmValues.TabIndex = 0;
            this.tabControlAlarmValues.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlAlarmValues_Selecting);
            this.tabControlAlarmValues.SelectedIndexChanged += new System.EventHandler(this.tabControlAlarmValues_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelInsulationUnit);
            this.tabPage1.Controls.Add(this.labelIndoorUnit);
            this.tabPage1.Controls.Add(this.labelOutdoorUnit);
            this.tabPage1.Controls.Add(this.labelOutdoorTemp);
            this.tabPage1.Controls.Add(this.textBoxOutdoorTemp);
            this.tabPage1.Controls.Add(this.textBoxInsulationLevel);
            this.tabPage1.Controls.Add(this.labelIndoorTemp);
            this.tabPage1.Controls.Add(this.labelInsulationLevel);
            this.tabPage1.Controls.Add(this.textBoxIndoorTemp);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(266, 94);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Insulation alarm";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelInsulationUnit
            // 
            this.labelInsulationUnit.AutoSize = true;
            this.labelInsulationUnit.Location = new System.Drawing.Point(212, 62);
            this.labelInsulationUnit.Name = "labelInsulationUnit";
            this.labelInsulationUnit.Size = new System.Drawing.Size(51, 13);
            this.labelInsulationUnit.TabIndex = 6;
            this.labelInsulationUnit.Text = "(0-100) %";
            // 
            // labelIndoorUnit
            // 
            this.labelIndoorUnit.AutoSize = true;
            this.labelIndoorUnit.Location = new System.Drawing.Point(212, 36);
            this.labelIndoorUnit.Name = "labelIndoorUnit";
            this.labelIndoorUnit.Size = new System.Drawing.Size(14, 13);
            this.labelIndoorUnit.TabIndex = 6;
            this.labelIndoorUnit.Text = "C";
            // 
            // labelOutdoorUnit
            // 
            this.labelOutdoorUnit.AutoSize = true;
            this.labelOutdoorUnit.Location = new System.Drawing.Point(212, 10);
            this.labelOutdoorUnit.Name = "labelOutdoorUnit";
            this.labelOutdoorUnit.Size = new System.Drawing.Size(14, 13);
            this.labelOutdoorUnit.TabIndex = 6;
            this.labelOutdoorUnit.Text = "C";
            //
            // tabPage2
            //
            this.tabPage2.Controls.Add(this.labelAtmUnit);
            this.tabPage2.Controls.Add(this.labelRelHumUnit);
            this.tabPage2.Controls.Add(this.labelRelHum);
            this.tabPage2.Controls.Add(this.textBoxRelHum);
            this.tabPage2.Controls.Add(this.labelAtmTemp);
            this.tabPage2.Controls.Add(this.textBoxAtmTemp);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(266, 94);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Dewpoint alarm";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // labelAtmUnit
            // 
            this.labelAtmUnit.AutoSize = true;
            this.labelAtmUnit.Location = new System.Drawing.Point(212, 36);
            this.labelAtmUnit.Name = "labelAtmUnit";
            this.labelAtmUnit.Size = new System.Drawing.Size(14, 13);
            this.labelAtmUnit.TabIndex = 4;
            this.labelAtmUnit.Text = "C";
            // 
            // labelRelHumUnit
            // 
            this.labelRelHumUnit.AutoSize = true;
            this.labelRelHumUnit.Location = new System.Drawing.Point(212, 10);
            this.labelRelHumUnit.Name = "labelRelHumUnit";
            this.labelRelHumUnit.Size = new System.Drawing.Size(51, 13);
            this.labelRelHumUnit.TabIndex = 4;
            this.labelRelHumUnit.Text = "(0-100) %";
            // 
            // labelRelHum
            // 
            this.labelRelHum.AutoSize = true;
            this.labelRelHum.Location = new System.Drawing.Point(6, 10);
            this.labelRelHum.Name = "labelRelHum";
            this.labelRelHum.Size = new System.Drawing.Size(90, 13);
            this.labelRelHum.TabIndex = 0;
            this.labelRelHum.Text = "Relative humidity:";
            // 
            // textBoxRelHum
            // 
            this.textBoxRelHum.Location = new System.Drawing.Point(163, 6);
            this.textBoxRelHum.Name = "textBoxRelHum";
            this.textBoxRelHum.Size = new System.Drawing.Size(43, 20);
            this.textBoxRelHum.TabIndex = 1;
            this.textBoxRelHum.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // labelAtmTemp
            // 
            this.labelAtmTemp.AutoSize = true;
            this.labelAtmTemp.Location = new System.Drawing.Point(6, 36);
            this.labelAtmTemp.Name = "labelAtmTemp";
            this.labelAtmTemp.Size = new System.Drawing.Size(127, 13);
            this.labelAtmTemp.TabIndex = 2;
            this.labelAtmTemp.Text = "Atmospheric temperature:";
            // 
            // textBoxAtmTemp
            // 
            this.textBoxAtmTemp.Location = new System.Drawing.Point(163, 32);
            this.textBoxAtmTemp.Name = "textBoxAtmTemp";
            this.textBoxAtmTemp.Size = new System.Drawing.Size(43, 20);
            this.textBoxAtmTemp.TabIndex = 3;
            this.textBoxAtmTemp.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // FormAlarmSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(299, 170);
            this.Controls.Add(this.tabControlAlarmValues);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAlarmSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarm Settings";
            this.Load += new System.EventHandler(this.FormAlarmSettings_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAlarmSettings_FormClosing);
            this.tabControlAlarmValues.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private variables
        /// <summary>
        /// Index of the shown page: 0 is insulation and 1 is dew point. It starts at 0 and is
        /// updated by SelectedIndexChanged.
        /// </summary>
        private int m_activeTab;
        #endregion
        /// <summary>
        /// Raised by ApplyValues, with the form as sender, after a setter has been called for a
        /// valid alarm ID.
        /// </summary>
        public event RefreshControlsEventHandler RefreshControls;
        //RefreshControls delegate.
        public delegate void RefreshControlsEventHandler(object sender);
    }
}
