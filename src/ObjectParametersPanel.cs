/*
 * A WinForms user control for editing five measurement parameters: emissivity, reflected
 * temperature, atmospheric temperature, relative humidity and distance. InitializePanel copies the
 * current values and their min/max limits from an IRSDKLib object-parameter interface into an
 * ObjectParameters holder and shows them as formatted text. Typing marks the panel dirty and
 * raises ObjectParametersChanged. Apply, or Enter in a text box, validates the fields in order,
 * stores the parsed values and raises ApplyObjectParameters, and SaveObjectParameters copies
 * validated values back to an IObjectParameter. At construction a culture-specific .etf file is
 * parsed into titled groups of name=value lines, which become a context menu whose entries fill in
 * the emissivity box.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
	public class ObjectParametersPanel : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Working copy of the values, limits and unit strings; each validator stores its parsed
        /// value here before the range check, so it holds the last parsed value whether or not it
        /// was in range.
        /// </summary>
        Valvobex.ThermaDrawing.ObjectParameters						m_objectParameters = new Valvobex.ThermaDrawing.ObjectParameters();

        public delegate void ObjectParametersChangedEventHandler( object sender );
		public delegate void ApplyObjectParametersEventHandler( object sender );

		/// <summary>
		/// Raised from TextBoxValueChanged on every text change of the five boxes, including
		/// changes made in code by FillTextBoxes, ClearPanel and MenuClick.
		/// </summary>
		public event ObjectParametersChangedEventHandler			ObjectParametersChanged;
		/// <summary>
		/// Raised only from m_buttonApply_Click, and only after every field has passed
		/// ValidateValues.
		/// </summary>
		public event ApplyObjectParametersEventHandler				ApplyObjectParameters;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label m_labelEmissivity;
        private System.Windows.Forms.TextBox textBoxEmis;
        private System.Windows.Forms.Label m_labelReflTemp;
        private System.Windows.Forms.TextBox textBoxReflectedTemp;
        private System.Windows.Forms.Label m_labelAtmTemp;
        private System.Windows.Forms.TextBox textBoxAtmTemp;
        private System.Windows.Forms.Label m_labelRelHum;
        private System.Windows.Forms.TextBox textBoxRelHum;
        private System.Windows.Forms.Label m_labelDistance;
        private System.Windows.Forms.TextBox textBoxDistance;
        private System.Windows.Forms.Button m_buttonApply;
        private System.Windows.Forms.Label LblEmis;
        private System.Windows.Forms.Label LblRefl;
        private System.Windows.Forms.Label LblAtmo;
        private System.Windows.Forms.Label LblRela;
        private System.Windows.Forms.Label LblDist;
        private System.Windows.Forms.Button BtnEtfValues;
        /// <summary>
        /// Set by any text change; cleared only at the end of FillTextBoxes.
        /// </summary>
        private bool m_Dirty = false; //to indicate if the value has changed

		private bool				m_fusionImage = false;

		/// <summary>
		/// Parallel lists filled by LoadContent: tagTitle[i] is a group title (may be empty) and
		/// tagValues[i] is that group's accepted lines, each ended by '\r'.
		/// </summary>
		private ArrayList			tagTitle;
		private ArrayList			tagValues;
		/// <summary>
		/// Built by LoadMenu from tagTitle/tagValues and shown by BtnEtfValues_MouseClick.
		/// </summary>
		private ContextMenu			mnuContextMenu;
		
		/// <summary>
		/// Result of ValidValue: whether an .etf value parsed and lies within 0.001 to 1.0.
		/// </summary>
		private enum VALIDVALUE
		{
			CORRECT = 0,
			BADVALUE,
			TOOLOW,
			TOOHIGH
		}		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
				
			base.Dispose( disposing );
		}

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectParametersPanel));
            this.m_labelEmissivity = new System.Windows.Forms.Label();
            this.textBoxEmis = new System.Windows.Forms.TextBox();
            this.m_labelReflTemp = new System.Windows.Forms.Label();
            this.textBoxReflectedTemp = new System.Windows.Forms.TextBox();
            this.m_labelAtmTemp = new System.Windows.Forms.Label();
            this.textBoxAtmTemp = new System.Windows.Forms.TextBox();
            this.m_labelRelHum = new System.Windows.Forms.Label();
            this.textBoxRelHum = new System.Windows.Forms.TextBox();
            this.m_labelDistance = new System.Windows.Forms.Label();
            this.textBoxDistance = new System.Windows.Forms.TextBox();
            this.m_buttonApply = new System.Windows.Forms.Button();
            this.LblEmis = new System.Windows.Forms.Label();
            this.LblRefl = new System.Windows.Forms.Label();
            this.LblAtmo = new System.Windows.Forms.Label();
            this.LblRela = new System.Windows.Forms.Label();
            this.LblDist = new System.Windows.Forms.Label();
            this.BtnEtfValues = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_labelEmissivity
            // 
            this.m_labelEmissivity.AutoSize = true;
            this.m_labelEmissivity.Location = new System.Drawing.Point(4, 11);
            this.m_labelEmissivity.Name = "m_labelEmissivity";
            this.m_labelEmissivity.Size = new System.Drawing.Size(55, 13);
            this.m_labelEmissivity.TabIndex = 1;
            this.m_labelEmissivity.Text = "Emissivity:";
            // 
            // textBoxEmis
            // 
            this.textBoxEmis.Location = new System.Drawing.Point(170, 8);
            this.textBoxEmis.Name = "textBoxEmis";
            this.textBoxEmis.Size = new System.Drawing.Size(38, 20);
            this.textBoxEmis.TabIndex = 2;
            this.textBoxEmis.TextChanged += new System.EventHandler(this.TextBoxValueChanged);
            this.textBoxEmis.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxEmis_KeyUp);
            // 
            // m_labelReflTemp
            // 
            this.m_labelReflTemp.AutoSize = true;
            this.m_labelReflTemp.Location = new System.Drawing.Point(3, 32);
            this.m_labelReflTemp.Name = "m_labelReflTemp";
            this.m_labelReflTemp.Size = new System.Drawing.Size(160, 13);
            this.m_labelReflTemp.TabIndex = 3;
            this.m_labelReflTemp.Text = "Reflected apparent temperature:";
            // 
            // textBoxReflectedTemp
            // 
            this.textBoxReflectedTemp.Location = new System.Drawing.Point(170, 32);
            this.textBoxReflectedTemp.Name = "textBoxReflectedTemp";
            this.textBoxReflectedTemp.Size = new System.Drawing.Size(38, 20);
            this.textBoxReflectedTemp.TabIndex = 4;
            this.textBoxReflectedTemp.TextChanged += new System.EventHandler(this.TextBoxValueChanged);
            this.textBoxReflectedTemp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxReflectedTemp_KeyUp);
            // 
            // m_labelAtmTemp
            // 
            this.m_labelAtmTemp.AutoSize = true;
            this.m_labelAtmTemp.Location = new System.Drawing.Point(3, 58);
            this.m_labelAtmTemp.Name = "m_labelAtmTemp";
            this.m_labelAtmTemp.Size = new System.Drawing.Size(127, 13);
            this.m_labelAtmTemp.TabIndex = 5;
            this.m_labelAtmTemp.Text = "Atmospheric temperature:";
            // 
            // textBoxAtmTemp
            // 
            this.textBoxAtmTemp.Location = new System.Drawing.Point(170, 56);
            this.textBoxAtmTemp.Name = "textBoxAtmTemp";
            this.textBoxAtmTemp.Size = new System.Drawing.Size(38, 20);
            this.textBoxAtmTemp.TabIndex = 6;
            this.textBoxAtmTemp.TextChanged += new System.EventHandler(this.TextBoxValueChanged);
            this.textBoxAtmTemp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxAtmTemp_KeyUp);
            // 
            // m_labelRelHum
            // 
            this.m_labelRelHum.AutoSize = true;
            this.m_labelRelHum.Location = new System.Drawing.Point(3, 82);
            this.m_labelRelHum.Name = "m_labelRelHum";
            this.m_labelRelHum.Size = new System.Drawing.Size(90, 13);
            this.m_labelRelHum.TabIndex = 7;
            this.m_labelRelHum.Text = "Relative humidity:";
            // 
            // textBoxRelHum
            // 
            this.textBoxRelHum.Location = new System.Drawing.Point(170, 80);
            this.textBoxRelHum.Name = "textBoxRelHum";
            this.textBoxRelHum.Size = new System.Drawing.Size(38, 20);
            this.textBoxRelHum.TabIndex = 8;
            this.textBoxRelHum.TextChanged += new System.EventHandler(this.TextBoxValueChanged);
            this.textBoxRelHum.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxRelHum_KeyUp);
            // 
            // m_labelDistance
            // 
            this.m_labelDistance.AutoSize = true;
            this.m_labelDistance.Location = new System.Drawing.Point(3, 106);
            this.m_labelDistance.Name = "m_labelDistance";
            this.m_labelDistance.Size = new System.Drawing.Size(52, 13);
            this.m_labelDistance.TabIndex = 9;
            this.m_labelDistance.Text = "Distance:";
            // 
            // textBoxDistance
            // 
            this.textBoxDistance.Location = new System.Drawing.Point(170, 104);
            this.textBoxDistance.Name = "textBoxDistance";
            this.textBoxDistance.Size = new System.Drawing.Size(38, 20);
            this.textBoxDistance.TabIndex = 10;
            this.textBoxDistance.TextChanged += new System.EventHandler(this.TextBoxValueChanged);
            this.textBoxDistance.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxDistance_KeyUp);
            // 
            // m_buttonApply
            // 
            this.m_buttonApply.AutoSize = true;
            this.m_buttonApply.Location = new System.Drawing.Point(130, 128);
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.Size = new System.Drawing.Size(76, 23);
            this.m_buttonApply.TabIndex = 11;
            this.m_buttonApply.Text = "Apply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new System.EventHandler(this.m_buttonApply_Click);
            // 
            // LblEmis
            // 
            this.LblEmis.AutoSize = true;
            this.LblEmis.Location = new System.Drawing.Point(214, 11);
            this.LblEmis.Name = "LblEmis";
            this.LblEmis.Size = new System.Drawing.Size(0, 13);
            this.LblEmis.TabIndex = 12;
            // 
            // LblRefl
            // 
            this.LblRefl.AutoSize = true;
            this.LblRefl.Location = new System.Drawing.Point(214, 32);
            this.LblRefl.Name = "LblRefl";
            this.LblRefl.Size = new System.Drawing.Size(0, 13);
            this.LblRefl.TabIndex = 13;
            // 
            // LblAtmo
            // 
            this.LblAtmo.AutoSize = true;
            this.LblAtmo.Location = new System.Drawing.Point(214, 58);
            this.LblAtmo.Name = "LblAtmo";
            this.LblAtmo.Size = new System.Drawing.Size(0, 13);
            this.LblAtmo.TabIndex = 14;
            // 
            // LblRela
            // 
            this.LblRela.AutoSize = true;
            this.LblRela.Location = new System.Drawing.Point(214, 82);
            this.LblRela.Name = "LblRela";
            this.LblRela.Size = new System.Drawing.Size(0, 13);
            this.LblRela.TabIndex = 15;
            // 
            // LblDist
            // 
            this.LblDist.AutoSize = true;
            this.LblDist.Location = new System.Drawing.Point(214, 106);
            this.LblDist.Name = "LblDist";
            this.LblDist.Size = new System.Drawing.Size(0, 13);
            this.LblDist.TabIndex = 16;
            // 
            // BtnEtfValues
            // 
            this.BtnEtfValues.Image = ((System.Drawing.Image)(resources.GetObject("BtnEtfValues.Image")));
            this.BtnEtfValues.Location = new System.Drawing.Point(217, 8);
            this.BtnEtfValues.Name = "BtnEtfValues";
            this.BtnEtfValues.Size = new System.Drawing.Size(22, 20);
            this.BtnEtfValues.TabIndex = 17;
            this.BtnEtfValues.UseVisualStyleBackColor = true;
            this.BtnEtfValues.Click += new System.EventHandler(this.BtnEtfValues_Click);
            this.BtnEtfValues.MouseClick += new System.Windows.Forms.MouseEventHandler(this.BtnEtfValues_MouseClick);
            // 
            // ObjectParametersPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnEtfValues);
            this.Controls.Add(this.LblDist);
            this.Controls.Add(this.LblRela);
            this.Controls.Add(this.LblAtmo);
            this.Controls.Add(this.LblRefl);
            this.Controls.Add(this.LblEmis);
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.m_labelEmissivity);
            this.Controls.Add(this.textBoxDistance);
            this.Controls.Add(this.textBoxEmis);
            this.Controls.Add(this.textBoxAtmTemp);
            this.Controls.Add(this.m_labelDistance);
            this.Controls.Add(this.m_labelAtmTemp);
            this.Controls.Add(this.m_labelReflTemp);
            this.Controls.Add(this.m_labelRelHum);
            this.Controls.Add(this.textBoxRelHum);
            this.Controls.Add(this.textBoxReflectedTemp);
            this.Name = "ObjectParametersPanel";
            this.Size = new System.Drawing.Size(253, 186);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

		/// <summary>
		/// InitializeComponent must run first because LoadResourceStrings reads and moves the
		/// controls it creates.
		/// </summary>
		public ObjectParametersPanel()
		{
			InitializeComponent();

			LoadResourceStrings();
		}


		/// <summary>
		/// Localizes the captions, realigns the layout to fit the new label widths, and rebuilds
		/// the emissivity menu from the .etf file; calling it again re-reads the file into fresh
		/// lists.
		/// </summary>
		public void LoadResourceStrings()
		{
			m_labelEmissivity.Text = StringResources.GetResourceString( "LABEL_EMISSIVITY" );
			m_labelReflTemp.Text = StringResources.GetResourceString( "LABEL_REFLECTED_TEMPERATURE" );
			m_labelAtmTemp.Text = StringResources.GetResourceString( "LABEL_ATMOSPHERIC_TEMP" );
			m_labelRelHum.Text = StringResources.GetResourceString( "LABEL_RELATIVE_HUMIDITY" );
			m_labelDistance.Text = StringResources.GetResourceString( "LABEL_DISTANCE" );
			m_buttonApply.Text = StringResources.GetResourceString( "BUTTON_APPLY" );

			// Finds the right edge of the widest caption; with AutoSize labels this depends on the
			// localized text just assigned.
			int right = m_labelEmissivity.Right;
			if( m_labelReflTemp.Right > right )
				right = m_labelReflTemp.Right;
			if( m_labelAtmTemp.Right > right )
				right = m_labelAtmTemp.Right;
			if( m_labelRelHum.Right > right )
				right = m_labelRelHum.Right;
			if( m_labelDistance.Right > right )
				right = m_labelDistance.Right;

			// Text boxes start 5 pixels past the widest caption; e.g. a widest right edge of 163
			// puts them at 168 and the unit labels at 208.
			textBoxEmis.Left = right + 5;
			textBoxAtmTemp.Left = right + 5;
			textBoxRelHum.Left = right + 5;
			textBoxReflectedTemp.Left = right + 5;
			textBoxDistance.Left = right + 5;
            BtnEtfValues.Left = right + 45;
            LblRefl.Left = right + 45;
            LblAtmo.Left = right + 45;
            LblRela.Left = right + 45;
            LblDist.Left = right + 45;
            // Right-aligns Apply with the text boxes' right edge.
            m_buttonApply.Left = textBoxEmis.Right - m_buttonApply.Width;

			tagTitle = new ArrayList();
			tagValues = new ArrayList();

			// Looks for Resources\emiss_<culture>.etf beside the executable and falls back to
			// emiss_en-US.etf; LoadContent's result is not checked, so a missing file leaves empty
			// lists and an empty menu.
			string FileName = System.Windows.Forms.Application.StartupPath + "\\Resources\\emiss_" + StringResources.GetCulture() + ".etf";	
			FileInfo file = new FileInfo( FileName );
			if( file.Exists )
			{
				LoadContent( FileName );
				LoadMenu(); 
			}
			else
			{
				FileName = System.Windows.Forms.Application.StartupPath + "\\Resources\\emiss_en-US.etf";
				LoadContent( FileName );
				LoadMenu();
			}
		}

		public Valvobex.ThermaDrawing.ObjectParameters ObjectParameters
		{
			get
			{
				return m_objectParameters;
			}
		}

		public bool IsDirty
		{
			get
			{
				return m_Dirty;
			}
		}


		/// <summary>
		/// Throws ArgumentNullException for either null argument, then loads values, limits and
		/// units and refreshes the boxes.
		/// </summary>
		public void InitializePanel( IRSDKLib.IObjectParameter objParam, IRSDKLib.IImage info )
		{
			if( objParam == null )
				throw new ArgumentNullException( "IObjectParameter == null" );
			if( info == null )
				throw new ArgumentNullException( "IImage == null" );

			//added this code for fusion image
			IRSDKLib.IImageFusion fsn = ( IRSDKLib.IImageFusion ) info;
			int enable = 0;
			fsn.GetEnable( ref enable );

			m_objectParameters.AtmTemp = objParam.AtmosphericTemperature;
			m_objectParameters.Distance = objParam.ObjectDistance;
			m_objectParameters.Emis = objParam.Emissivity;
			m_objectParameters.ReflTemp = objParam.ReflectedTemperature;
			m_objectParameters.RelHum = objParam.RelativeHumidity;

			m_objectParameters.maxAtmTemp = objParam.MaxAtmosphericTemperature;
			m_objectParameters.maxDistance = objParam.MaxObjectDistance;
			m_objectParameters.maxEmis = objParam.MaxEmissivity;
			m_objectParameters.maxReflTemp = objParam.MaxReflectedTemperature;
			m_objectParameters.maxRelHum = objParam.MaxRelativeHumidity;

			m_objectParameters.minAtmTemp = objParam.MinAtmosphericTemperature;
			m_objectParameters.minDistance = objParam.MinObjectDistance;
			m_objectParameters.minEmis = objParam.MinEmissivity;
			m_objectParameters.minReflTemp = objParam.MinReflectedTemperature;
			m_objectParameters.minRelHum = objParam.MinRelativeHumidity;

			// Unit strings are shown by FillTextBoxes next to the temperature and distance boxes.
			m_objectParameters.TempUnit = info.TempUnitStr;
			m_objectParameters.DistUnit = info.DistUnitStr;

			FillTextBoxes();
			// Setting the text in FillTextBoxes fired TextChanged and enabled Apply, so it is
			// disabled again here.
			m_buttonApply.Enabled = false;
		}

		/// <summary>
		/// Returns false, after the failing validator has shown its warning, and leaves objParam
		/// untouched if any field is invalid; otherwise writes the five values narrowed to float.
		/// </summary>
		public bool SaveObjectParameters( IRSDKLib.IObjectParameter objParam )
		{
			bool bResult = ValidateValues();
			if( bResult )
			{
				objParam.AtmosphericTemperature = (float)m_objectParameters.AtmTemp;
				objParam.ObjectDistance = (float)m_objectParameters.Distance;
				objParam.Emissivity = (float)m_objectParameters.Emis;
				objParam.ReflectedTemperature = (float)m_objectParameters.ReflTemp;
				objParam.RelativeHumidity = (float)m_objectParameters.RelHum;
			}
			return bResult;
		}

		/// <summary>
		/// Formats with the current culture, the same culture double.Parse uses in the validators.
		/// Humidity is stored as a fraction and shown as a percent: 0.4567 becomes 45.67, shown as
		/// "45.7".
		/// </summary>
		private void FillTextBoxes()
		{
			textBoxEmis.Text = Math.Round( m_objectParameters.Emis, 2 ).ToString( "0.00" );
			textBoxReflectedTemp.Text = Math.Round( m_objectParameters.ReflTemp, 1 ).ToString( "0.0" );
			textBoxAtmTemp.Text = Math.Round( m_objectParameters.AtmTemp, 1 ).ToString( "0.0" );
			textBoxRelHum.Text = Math.Round( m_objectParameters.RelHum * 100, 2 ).ToString( "0.0" );
			textBoxDistance.Text = Math.Round( m_objectParameters.Distance, 1 ).ToString( "0.0" );

			LblRefl.Text = m_objectParameters.TempUnit;
			LblAtmo.Text = m_objectParameters.TempUnit;
			LblDist.Text = m_objectParameters.DistUnit;
			LblRela.Text = "%";
			LblEmis.Text = "";
            
			// The assignments above raised TextChanged and set the flag, so a freshly filled panel
			// is reset to clean here.
			m_Dirty = false;
		}

		/// <summary>
		/// Clearing fires TextChanged for each box, so the panel becomes dirty with Apply enabled,
		/// and empty fields will fail validation.
		/// </summary>
		public void ClearPanel()
		{
			textBoxEmis.Text		= "" ;
			textBoxReflectedTemp.Text	= "" ;
			textBoxAtmTemp.Text	= "" ;
			textBoxRelHum.Text	= "" ;
			textBoxDistance.Text	= "" ;
		}
 
		private void TextBoxValueChanged(object sender, EventArgs e)
		{
			m_Dirty = true;
			m_buttonApply.Enabled = true;
			if( ObjectParametersChanged != null )
				ObjectParametersChanged( this );
		}

		/// <summary>
		/// Checks stop at the first failure, so at most one warning is shown and the boxes after it
		/// are not parsed into the holder.
		/// </summary>
		public bool ValidateValues()
		{
			bool bResult = ValidateEmis();
			if( bResult )
				bResult = ValidateReflTemp();
			if( bResult )
				bResult = ValidateAtmTemp();
			if( bResult )
				bResult = ValidateRelHum();
			if( bResult )
				bResult = ValidateDistance();
			return bResult;
		}

		/// <summary>
		/// An empty or non-numeric entry makes double.Parse throw, which is caught as a failure. On
		/// failure the localized message is formatted with the min and max, to two decimals, as its
		/// two arguments, and focus moves to the box.
		/// </summary>
		private bool ValidateEmis()
		{
			bool bResult;
			try
			{
				m_objectParameters.Emis = double.Parse( textBoxEmis.Text );
				bResult = ( m_objectParameters.Emis >= m_objectParameters.minEmis ) && ( m_objectParameters.Emis <= m_objectParameters.maxEmis );
			}
			catch
			{
				bResult = false;
			}

			if( !bResult )
			{
				string Msg, MinString, MaxString;
				MinString = Math.Round( m_objectParameters.minEmis, 2 ).ToString( "0.00" );
				MaxString = Math.Round( m_objectParameters.maxEmis, 2 ).ToString( "0.00" );
				Msg = String.Format( StringResources.GetResourceString( "STRING_EMISSIVITY_ERROR" ), MinString, MaxString );
				MessageBoxEx.Show( Msg, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				textBoxEmis.Focus();
			}

			return bResult;
		}

		/// <summary>
		/// Same pattern as ValidateEmis, with limits shown to one decimal.
		/// </summary>
		private bool ValidateReflTemp()
		{
			bool bResult;
			try
			{
				m_objectParameters.ReflTemp = double.Parse( textBoxReflectedTemp.Text );
				bResult = ( m_objectParameters.ReflTemp >= m_objectParameters.minReflTemp ) && ( m_objectParameters.ReflTemp <= m_objectParameters.maxReflTemp );
			}
			catch
			{
				bResult = false;
			}

			if( !bResult )
			{
				string Msg, MinString, MaxString;
				MinString = Math.Round( m_objectParameters.minReflTemp, 1 ).ToString( "0.0" );
				MaxString = Math.Round( m_objectParameters.maxReflTemp, 1 ).ToString( "0.0" );
				Msg = String.Format( StringResources.GetResourceString( "STRING_REFLECTED_TEMPERATURE_ERROR" ), MinString, MaxString );
				MessageBoxEx.Show( Msg, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				textBoxReflectedTemp.Focus();
			}
			return bResult;
		}

		/// <summary>
		/// Same pattern as ValidateEmis for the atmospheric temperature, with limits shown to one
		/// decimal.
		/// </summary>
		private bool ValidateAtmTemp()
		{
			bool bResult;

			try
			{
				m_objectParameters.AtmTemp = double.Parse( textBoxAtmTemp.Text );
				bResult = ( m_objectParameters.AtmTemp >= m_objectParameters.minAtmTemp ) && ( m_objectParameters.AtmTemp <= m_objectParameters.maxAtmTemp );
			}
			catch
			{
				bResult = false;
			}

			if( !bResult )
			{
				string Msg, MinString, MaxString;
				MinString = Math.Round( m_objectParameters.minAtmTemp, 1 ).ToString( "0.0" );
				MaxString = Math.Round( m_objectParameters.maxAtmTemp, 1 ).ToString( "0.0" );
				Msg = String.Format( StringResources.GetResourceString( "STRING_ATMOSPHERIC_TEMPERATURE_ERROR" ), MinString, MaxString );
				MessageBoxEx.Show( Msg, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				textBoxAtmTemp.Focus();
			}
			return bResult;
		}

		/// <summary>
		/// The box holds a percent, while the stored value and limits are fractions: "45" becomes
		/// 0.45 before the range check.
		/// </summary>
		private bool ValidateRelHum()
		{
			bool bResult;

			try
			{
				m_objectParameters.RelHum = double.Parse(textBoxRelHum.Text)/100.0;

				bResult = (m_objectParameters.RelHum >= m_objectParameters.minRelHum) && (m_objectParameters.RelHum <= m_objectParameters.maxRelHum);
			}
			catch
			{
				bResult = false;
			}

			if( !bResult )
			{
				string Msg, MinString, MaxString;
				// Limits are turned back into percents for the message, e.g. a max of 1.0 shows as
				// "100.0".
				MinString = Math.Round( m_objectParameters.minRelHum * 100, 2 ).ToString( "0.0" );
				MaxString = Math.Round( m_objectParameters.maxRelHum * 100, 2 ).ToString( "0.0" );
				Msg = String.Format( StringResources.GetResourceString( "STRING_RELATIVE_HUMIDITY_ERROR" ), MinString, MaxString );
				MessageBoxEx.Show( Msg, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				textBoxRelHum.Focus();
			}
			return bResult;
		}

		/// <summary>
		/// Same pattern as ValidateEmis for the distance, with limits shown to one decimal.
		/// </summary>
		private bool ValidateDistance()
		{
			bool bResult;
			try
			{
				m_objectParameters.Distance = double.Parse( textBoxDistance.Text );
				bResult = ( m_objectParameters.Distance >= m_objectParameters.minDistance ) && ( m_objectParameters.Distance <= m_objectParameters.maxDistance );
			}
			catch
			{
				bResult = false;
			}

			if( !bResult )
			{
                string Msg, MinString,MaxString;
				MinString = Math.Round( m_objectParameters.minDistance, 1 ).ToString( "0.0" );
				MaxString = Math.Round(m_objectParameters.maxDistance, 1).ToString("0.0");

				Msg = String.Format( StringResources.GetResourceString( "STRING_DISTANCE_ERROR" ), MinString, MaxString );
				MessageBoxEx.Show( Msg, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Warning );
				textBoxDistance.Focus();
			}
			return bResult;
		}

		/// <summary>
		/// On failure the button stays enabled and focus is in the failing box; on success it is
		/// disabled until the next edit.
		/// </summary>
		private void m_buttonApply_Click(object sender, EventArgs e)
		{
			if( ValidateValues() )
			{
				if( ApplyObjectParameters!=null)
					ApplyObjectParameters( this );
				
				m_buttonApply.Enabled = false;
			}
		}

		private void BtnEtfValues_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// A group with a title becomes a top-level item with its lines as subitems. Lines of an
		/// untitled group become top-level items themselves, and the item created for that group is
		/// never added. The decimal point or comma in each value is swapped for the current
		/// culture's separator.
		/// </summary>
		private void LoadMenu()
		{
			mnuContextMenu = new ContextMenu();
			for( int i = 0; i < tagTitle.Count; i++ )
			{
				MenuItem mnuMainItem = new MenuItem();
				if( tagTitle[i].ToString() != "" )
				{
					mnuMainItem.Text = tagTitle[i].ToString();
					mnuContextMenu.MenuItems.Add( mnuMainItem );
				}
				// Recreated on every group; only the decimal separator is read from it.
				CultureInfo ci = CultureInfo.CurrentCulture;
				NumberFormatInfo nfi = (NumberFormatInfo) ci.NumberFormat.Clone();

				string TagValue = tagValues[i].ToString();
				string[] items = TagValue.Split( '\r' );
				foreach ( string s in items )
				{
					if( tagTitle[i].ToString() == "" )
					{
						if( s != string.Empty )
						{
							string[] words;
							words = s.Split( '=' );
							
							try
							{
								// A line with no '=' has no words[1], so the index exception lands
								// in the catch and the line is skipped.
								if ( words[1].Contains( "." ) )
									words[1] = words[1].Replace( ".", nfi.NumberDecimalSeparator );
								else if( words[1].Contains( "," ) )
									words[1] = words[1].Replace( ",", nfi.NumberDecimalSeparator );
							}									
							catch
							{
								continue;
							}
							// A new MenuItem for each entry of an untitled group.
							mnuMainItem = new MenuItem();
							// Builds "name = value" from the first two '=' pieces, e.g.
							// "Brick=0.93" becomes "Brick = 0.93" before separator conversion.
							mnuMainItem.Text = words[0] + " = " + words[1];
							mnuMainItem.Click += new EventHandler( MenuClick );
							mnuContextMenu.MenuItems.Add( mnuMainItem );
						}
					}
					else
					{
						if( s != string.Empty )
						{
							string[] words;
							words = s.Split( '=' );
							MenuItem mnuSubItem = new MenuItem();
							try
							{
								if ( words[1].Contains( "." ) )
									words[1] = words[1].Replace( ".", nfi.NumberDecimalSeparator );
								else if( words[1].Contains( "," ) ) 
									words[1] = words[1].Replace( ",", nfi.NumberDecimalSeparator );
							}									
							catch
							{
								continue;
							}
							mnuSubItem.Text = words[0] + " = " + words[1];
							mnuSubItem.Click += new EventHandler( MenuClick );
							mnuMainItem.MenuItems.Add( mnuSubItem );
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes the part after '=' from the clicked item's text, normalizes its separator and puts
		/// it, trimmed, into the emissivity box. That raises TextChanged, so the panel becomes
		/// dirty but nothing is applied until Apply or Enter.
		/// </summary>
		private void MenuClick( object sender, EventArgs e )
		{
			CultureInfo ci = CultureInfo.CurrentCulture;
			NumberFormatInfo nfi = ( NumberFormatInfo ) ci.NumberFormat.Clone();
			MenuItem EmisVal = ( MenuItem ) sender;
			string s = EmisVal.Text;
			string[] words;
			words = s.Split( '=' );
			try
			{	
				if( words[1] != string.Empty )
				{
					if ( words[1].Contains( "." ) )
						words[1] = words[1].Replace( ".", nfi.NumberDecimalSeparator );
					else if ( words[1].Contains( "," ) )
						words[1] = words[1].Replace( ",", nfi.NumberDecimalSeparator );
						
					textBoxEmis.Text = words[1].Trim();
				}
			}
			catch
			{
				return;
			}
			return;
		}

		private bool ValidLabel( int index, string strText )
		{
			return true;
		}

		/// <summary>
		/// Reads the text after the first '=' with an en-US format whose decimal separator becomes
		/// ',' if that text contains a comma. Examples: "Paint=0,93" gives 0.93 and CORRECT,
		/// "Steel=1.5" gives TOOHIGH, and "x=" or a line with no '=' gives BADVALUE.
		/// </summary>
		private VALIDVALUE ValidValue( int index ,string strText)
		{
			CultureInfo ci = new CultureInfo("en-US");			
			NumberFormatInfo nfi = (NumberFormatInfo) ci.NumberFormat.Clone();
			VALIDVALUE vv = VALIDVALUE.BADVALUE;
			if ( strText.Contains( "=" ) )
			{
				string temp = strText.Substring( strText.IndexOf( "=" ) + 1 );
				if(temp!="")
				{
					double OutValue = 0.0;					
					if( temp.Contains( "," ) )
						nfi.NumberDecimalSeparator = ",";
					else 
						nfi.NumberDecimalSeparator = ".";
					try
					{
						OutValue = double.Parse( temp, nfi );
						if ( OutValue >= 0.001 && OutValue <= 1.0)
							vv = VALIDVALUE.CORRECT;
						else if(OutValue<0.001)
							vv=VALIDVALUE.TOOLOW;
						else if(OutValue>1.0)
							vv=VALIDVALUE.TOOHIGH;
									
					}
					catch ( Exception )
					{
						vv = VALIDVALUE.BADVALUE;
					}
				}
				else
					vv = VALIDVALUE.BADVALUE;
			}
			else
				vv = VALIDVALUE.BADVALUE;
			return vv;
		}

		/// <summary>
		/// Parses the .etf text into tagTitle/tagValues, which must already exist. A trimmed line
		/// "&lt;Title&gt;" starts a group, and later lines are added to it if ValidValue accepts
		/// them and they are not already in its text. A repeated title reopens its earlier group.
		/// Returns false if a '&lt;' line lacks '&gt;' or reading throws; the lists keep whatever
		/// was parsed before the throw.
		/// </summary>
		public bool LoadContent(string FileName)
		{
			bool bResult = true;
			string tmpstr = "";
			bool isRepeated = false;
			bool isRepeat = false;
			string tmpTitle = "";
			bool valTitle = false;
			bool isFirstLineAfterParent = false;
			string firstLineText = "";

			try
			{
				using ( System.IO.StreamReader sr = new StreamReader( FileName, Encoding.Default ) )
				{
					ArrayList content = new ArrayList(); 
					for ( string lineOfFile = sr.ReadLine(); lineOfFile != null; lineOfFile = sr.ReadLine() )
					{
						lineOfFile = lineOfFile.Trim();
						if ( lineOfFile == "" ) continue;						
						// Only the first '#' line that has text after the '#' passes on to the
						// checks below; every later '#' line is skipped.
						if ( lineOfFile.Substring( 0, 1 ) == "#" )
						{
							if ( isFirstLineAfterParent ) continue;
							isFirstLineAfterParent = true;
							firstLineText = lineOfFile.Substring( 1 ).Trim();
							if ( firstLineText.Length <= 0 ) isFirstLineAfterParent = false;
						}
						if ( lineOfFile.Contains( "<" ) )
						{
							if ( lineOfFile[ 0 ].ToString() == "<" )
							{
								if ( lineOfFile.Contains( ">" ) )
								{
									// Stores the pending group's text before a new title: at the
									// reopened group's index if it was a repeat, otherwise at the
									// last index, which is the group just being filled.
									if ( tmpstr.Length > 0 )
									{
										// isRepeat, unlike isRepeated, stays set for the whole
										// repeated group.
										if ( isRepeat )
										{
											int index = tagTitle.IndexOf( tmpTitle );
											tagValues[ index ] = tmpstr;
											tmpstr = "";
										}
										else
										{
											tagValues[ tagTitle.Count - 1] = tmpstr;
											tmpstr = "";
										}
									}
									// Strips the brackets and unescapes \<, \> and \\, so "<>"
									// gives an empty title.
									lineOfFile = lineOfFile.Remove( 0, 1 );
									lineOfFile = lineOfFile.Remove( lineOfFile.Length - 1, 1 );
									lineOfFile = lineOfFile.Replace( "\\<", "<" );
									lineOfFile = lineOfFile.Replace( "\\>", ">" );
									lineOfFile = lineOfFile.Replace( "\\\\", "\\" );
							
									// A title seen before is not added again; tmpTitle records it
									// so lines go back into its existing entry.
									if ( tagTitle.Contains( lineOfFile ) )
									{
										isRepeated = true;
										isRepeat = true;
										tmpTitle = lineOfFile;
									}
									else
									{
										tagTitle.Add( lineOfFile );
										tagValues.Add( "" );
										isRepeated = false;
										isRepeat = false;
										tmpTitle = "";
									}
									valTitle = true;
								}
								else
								{
									// A '<' line with no '>' clears valTitle, so following lines
									// are ignored until the next valid title.
									bResult = false;
									valTitle=false;
								}
								content.Add( lineOfFile );
								continue;
							}
						}
						if ( valTitle )
						{
							// isRepeated holds for one line only: the first line after a repeated
							// title loads the group's stored text, so new lines are appended
							// instead of replacing it.
							if ( isRepeated )
							{
								int index = tagTitle.IndexOf( tmpTitle );
								isRepeated = false;
								tmpstr = tagValues[ index ].ToString();
							}
							// Skips a line whose text already appears anywhere in the group's
							// accumulated text.
							if ( !tmpstr.Contains( lineOfFile ) )
							{
								if ( ValidValue( -1,lineOfFile).Equals(VALIDVALUE.CORRECT))
								{
									// Each accepted line is ended with '\r', the separator
									// LoadMenu splits on.
									tmpstr = tmpstr.Insert( tmpstr.Length, lineOfFile );
									tmpstr = tmpstr.Insert( tmpstr.Length, "\r" );
								}
							}
						}
					
						content.Add( lineOfFile );
					}
					// Stores the last group's text, since no further title line triggers the
					// store.
					if ( tmpstr.Length > 0 )
					{
						if ( isRepeat )
						{
							int index = tagTitle.IndexOf( tmpTitle );
							tagValues[ index ] = tmpstr;
							tmpstr = "";
						}
						else
						{
							tagValues[ tagTitle.Count - 1] = tmpstr;
							tmpstr = "";
						}
					}
				}
			}
			catch
			{
				bResult = false;
			}
			return bResult;
		}

		/// <summary>
		/// Rebuilds "name = value" with commas in the value turned into dots, e.g. "Brick=0,93"
		/// becomes "Brick = 0.93"; input with no '=' comes back as given.
		/// </summary>
		private string ConvertCommatoDot( string str )
		{
			string[] words;
			string Word;
			try
			{
				words = str.Split( '=' );
				words[ 1] = words[ 1].Replace(',','.');
				Word = words[ 0 ] + " = " + words[ 1 ];

			}
			catch
			{
				Word = str;
				return Word;
			}
			return Word;
		}

		/// <summary>
		/// Shows the emissivity menu 10 pixels in from the button's top-left corner on a left
		/// click.
		/// </summary>
		private void BtnEtfValues_MouseClick(object sender, MouseEventArgs e)
		{
			if ( e.Button == MouseButtons.Left )
			{
				mnuContextMenu.Show( BtnEtfValues, new Point( 10, 10 ) );
			}
		}


        /// <summary>
        /// Enter in any of the five boxes runs the same validate-and-apply path as clicking Apply;
        /// the four handlers below do the same.
        /// </summary>
        private void textBoxEmis_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.m_buttonApply_Click(sender, e);
        }

        private void textBoxReflectedTemp_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.m_buttonApply_Click(sender, e);
        }

        private void textBoxAtmTemp_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.m_buttonApply_Click(sender, e);
        }

        private void textBoxRelHum_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.m_buttonApply_Click(sender, e);
        }

        private void textBoxDistance_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.m_buttonApply_Click(sender, e);
        }

	}
}
