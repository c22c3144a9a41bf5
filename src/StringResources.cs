/*
 * Maps the program's user-interface texts to lookup keys and switches the program language. Each
 * constant is the key string handed to GetResourceString, which reads it from file-based resources
 * in the install folder through the shared static manager rm, using the thread's current UI
 * culture. LoadLanguage() runs at startup. It seeds the culture from the installer language on
 * first run, pushes the culture to the registry, message boxes and the thread, saves settings and
 * rebuilds rm. LoadLanguage(string) switches the culture for the running session only, and
 * GetCulture reports the culture last applied.
 */
using Valvobex.Reports;
using VALVOBEX.QuickReport;
using ValvobexBSWObjects;
using NSpring.Logging;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using Level = NSpring.Logging.Level;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Holds string constants for storing languages in resource files
	/// and methods for setting the current language.
	/// </summary>
	public class StringResources
	{
		// Buttons
		public const string DialogAbout = "DIALOG_ABOUT";
		/// <summary>
		/// Dialog keys. Lookup uses this string value, not the field name, so the text must match
		/// the resource entry character for character.
		/// </summary>
		public const string DialogComponents = "DIALOG_COMPONENTS";
		public const string DialogSelectLanguage = "DIALOG_SELECT_LANGUAGE";
		public const string DialogOptions = "DIALOG_OPTIONS";
		public const string DialogExcelExport = "DIALOG_EXCEL_EXPORT";
		public const string DialogSaveChanges = "DIALOG_SAVE_CHANGES";
		public const string DialogReportInformation = "DIALOG_REPORT_INFORMATION";
		public const string DialogAlarmSettings = "DIALOG_ALARM_SETTINGS";
		public const string DialogTransferImages = "DIALOG_TRANSFER_IMAGES";
		public const string ButtonComponents = "BUTTON_COMPONENTS";
		public const string ButtonOK = "BUTTON_OK";
		public const string ButtonCancel = "BUTTON_CANCEL";
		public const string ButtonClose = "BUTTON_CLOSE";
		public const string ButtonSave = "BUTTON_SAVE";
		public const string ButtonSaveAs = "BUTTON_SAVEAS";
		public const string ButtonDiscard = "BUTTON_DISCARD";
		public const string ButtonBrowse = "BUTTON_BROWSE";
		public const string ButtonApply = "BUTTON_APPLY";
		public const string ButtonTransferImages = "BUTTON_TRANSFER_IMAGES";
		public const string ButtonPrintThumbnails = "BUTTON_PRINT_THUMBNAILS";
		public const string ButtonTransferImagesToolTip = "BUTTON_TRANSFER_IMAGES_TOOLTIP";
		public const string ButtonPrintThumbnailsToolTip = "BUTTON_PRINT_THUMBNAILS_TOOLTIP";
		public const string DropdownThumbnailSize = "DROPDOWN_THUMBNAIL_SIZE";
		public const string DropdownThumbnailSizeToolTip = "DROPDOWN_THUMBNAIL_SIZE_TOOLTIP";
		public const string ButtonSaveImageToolTip = "BUTTON_SAVE_IMAGE_TOOLTIP";
		public const string ButtonSelectToolTip = "BUTTON_SELECT_TOOL_TOOLTIP";
		public const string ButtonFlyingSpotToolTip = "BUTTON_FLYING_SPOT_TOOL_TOOLTIP";
		public const string ButtonSpotToolTip = "BUTTON_SPOT_TOOL_TOOLTIP";
		public const string ButtonAreaToolTip = "BUTTON_AREA_TOOL_TOOLTIP";
		public const string ButtonLineToolTip = "BUTTON_LINE_TOOL_TOOLTIP";
		public const string DropDownIsoToolTip = "DROPDOWN_ISO_TOOLTIP";
        /// <summary>
        /// Menu keys for the isotherm drop-down, grouped with the button keys.
        /// </summary>
        public const string MenuIsoAbove = "MENU_ISO_ABOVE";
        public const string MenuIsoInterval = "MENU_ISO_INTERVAL";
        public const string MenuIsoBelow = "MENU_ISO_BELOW";
		/// <summary>
		/// The key text differs from the field name; the resource file must contain the key text
		/// shown here.
		/// </summary>
		public const string MenuIsoDewpoint = "MENU_DEWPOINT_ALARM";
		public const string MenuIsoInsulation = "MENU_INSULATION_ALARM";
		public const string MenuAlarmSettings = "MENU_ALARM_SETTINGS";
		public const string ButtonDeleteToolTip = "BUTTON_DELETE_TOOL_TOOLTIP";
		public const string DropdownPalette = "DROPDOWN_PALETTE";
		public const string DropdownPaletteToolTip = "DROPDOWN_PALETTE_TOOLTIP";
		public const string ButtonAutoAdjust = "BUTTON_AUTO_ADJUST";
		public const string ButtonAutoAdjustToolTip = "BUTTON_AUTO_ADJUST_TOOLTIP";
		public const string DropdownZoom = "DROPDOWN_ZOOM";
		public const string DropdownZoomToolTip = "DROPDOWN_ZOOM_TOOLTIP";
		public const string ButtonFirstToolTip = "BUTTON_FIRST_IMAGE_TOOLTIP";
		public const string ButtonPreviousToolTip = "BUTTON_PREVIOUS_IMAGE_TOOLTIP";
		public const string ButtonNextToolTip = "BUTTON_NEXT_IMAGE_TOOLTIP";
		public const string ButtonLastToolTip = "BUTTON_LAST_IMAGE_TOOLTIP";
		public const string ButtonRotateRightToolTip = "BUTTON_ROTATE_RIGHT_TOOLTIP";
		public const string ButtonRotateLeftToolTip = "BUTTON_ROTATE_LEFT_TOOLTIP";
		public const string ButtonPlayVoiceToolTip = "BUTTON_PLAY_VOICE_TOOLTIP";
		public const string ButtonPauseVoiceToolTip = "BUTTON_PAUSE_VOICE_TOOLTIP";
		public const string ButtonResumeVoiceToolTip = "BUTTON_RESUME_VOICE_TOOLTIP";
		public const string ButtonExcelExportToolTip = "BUTTON_EXCEL_EXPORT_TOOLTIP";
		public const string ButtonImageFusionToolTip = "BUTTON_IMAGE_FUSION_TOOLTIP";
		public const string ButtonAutoAdjustSeq = "BUTTON_AUTO_ADJUST_SEQ";
		public const string ButtonAutoAdjustSeqToolTip = "BUTTON_AUTO_ADJUST_SEQ_TOOLTIP";
		public const string ButtonGotoStartOfSeqToolTip = "BUTTON_START_OF_SEQ_TOOLTIP";
		public const string ButtonGotoEndOfSeqToolTip = "BUTTON_END_OF_SEQ_TOOLTIP";
		public const string ButtonPlaySeqForwardToolTip = "BUTTON_PLAY_SEQ_TOOLTIP";
		public const string ButtonPlaySeqReversedToolTip = "BUTTON_PLAY_SEQ_REVERSED_TOOLTIP";
		public const string ButtonPauseSeqToolTip = "BUTTON_PAUSE_SEQ_TOOLTIP";
		public const string ButtonStopSeqToolTip = "BUTTON_STOP_SEQ_TOOLTIP";
		public const string ButtonRepeatSeqToolTip = "BUTTON_REPEAT_SEQ_TOOLTIP";
		public const string LabelReportTemplate = "LABEL_REPORT_TEMPLATE";
		public const string DropDownReportTemplatesToolTip = "DROPDOWN_REPORT_TEMPLATES_TOOLTIP";
		public const string ButtonReportInformation = "BUTTON_REPORT_INFORMATION";
		public const string ButtonReportInformationToolTip = "BUTTON_REPORT_INFORMATION_TOOLTIP";
		public const string ButtonCreateReport = "BUTTON_CREATE_REPORT";
		public const string ButtonCreateReportToolTip = "BUTTON_CREATE_REPORT_TOOLTIP";
		public const string DropdownAddImages = "DROPDOWN_ADD_IMAGES";
        /// <summary>
        /// Page-handling drop-down keys for the report page list; each has menu item and tooltip
        /// keys below.
        /// </summary>
        public const string DropdownMovePage    = "DROPDOWN_MOVE_PAGE"; 
        public const string DropdownDeletePage  = "DROPDOWN_DELETE_PAGE"; 
		public const string MenuAddAllImages = "MENU_ADD_ALL_IMAGES";
        public const string MenuAddAllImagesToolTip = "MENU_ADD_ALL_IMAGES_TOOLTIP";
        public const string MenuAddSelectedImages      = "MENU_ADD_SELECTED_IMAGES";
        public const string MenuAddSelectedImagesToolTip = "MENU_ADD_SELECTED_IMAGES_TOOLTIP";
        public const string MenuMovePageDown            = "MENU_MOVE_PAGE_DOWN"; 
        public const string MenuMovePageDownToolTip     = "MENU_MOVE_PAGE_DOWN_TOOLTIP"; 
        public const string MenuMovePageUp              = "MENU_MOVE_PAGE_UP"; 
        public const string MenuMovePageUpToolTip       = "MENU_MOVE_PAGE_UP_TOOLTIP";
        public const string MenuDeleteAllPages          = "MENU_DELETE_ALL_PAGES"; 
        public const string MenuDeleteAllPagesToolTip   = "MENU_DELETE_ALL_PAGES_TOOLTIP"; 
        public const string MenuDeleteSelectedPages     = "MENU_DELETE_SELECTED_PAGES"; 
        /// <summary>
        /// This key is shorter than the field name suggests, so the resource entry must use exactly
        /// this text.
        /// </summary>
        public const string MenuDeleteSelectedPagesToolTip = "MENU_DELETE_SELECTED_TOOLTIP";

		// Labels
		public const string LabelDropText = "LABEL_DROP_TEXT";
		/// <summary>
		/// Image information labels. As above, the key text rather than the field name is what gets
		/// looked up.
		/// </summary>
		public const string LabelInfoSize = "LABEL_SIZE";
		public const string LabelInfoCameraType = "LABEL_CAMERA_TYPE";
		public const string LabelInfoCreated = "LABEL_CREATED";
		public const string LabelInfoLens = "LABEL_LENS";
		public const string HeaderComponent = "HEADER_COMPONENT";
		public const string HeaderVersion = "HEADER_VERSION";
		public const string HeaderPath = "HEADER_PATH";
		public const string HeaderName = "HEADER_NAME";
		public const string HeaderSize = "HEADER_SIZE";
		public const string HeaderType = "HEADER_TYPE";
		public const string HeaderDate = "HEADER_DATE";
		public const string UnitKelvin = "UNIT_KELVIN";
		public const string UnitFahrenheit = "UNIT_FAHRENHEIT";
		public const string UnitMeter = "UNIT_METER";
		public const string UnitFeet = "UNIT_FEET";
		public const string UnitCelsius = "UNIT_CELSIUS";
		// Display units shown beside temperature values
		public const string DEGREE_CELCIUS_UNIT = "°C";
		/// <summary>
		/// These unit symbols are literal display text, not resource keys, so they look the same in
		/// every language.
		/// </summary>
		public const string DEGREE_FAHRENHEIT_UNIT = "°F";
		public const string DEGREE_KELVIN_UNIT = "K";
		public const string LabelDistance = "LABEL_DISTANCE";
		public const string LabelTemperature = "LABEL_TEMPERATURE";
		public const string LabelExport = "LABEL_EXPORT";
		public const string LabelSaveImageQuestion = "LABEL_SAVEIMAGE_QUESTION";
		public const string LabelInspectionDate = "LABEL_INSPECTION_DATE"; 
        public const string LabelCompany = "LABEL_COMPANY";               
        /// <summary>
        /// The resource file must carry this exact key spelling for the lookup to find the entry.
        /// </summary>
        public const string LabelAdress = "LABEL_ADRESS";                 
        public const string LabelThermographer = "LABEL_THERMOGRAPHER";   
        public const string LabelName = "LABEL_NAME";                     
        public const string LabelContactPerson = "LABEL_CONTACT_PERSON";  
        public const string LabelOutdoorTemp = "LABEL_OUTDOOR_TEMP";      
        public const string LabelIndoorTemp = "LABEL_INDOOR_TEMP";        
        public const string LabelInsulationLevel = "LABEL_INSULATION_LEVEL"; 
        public const string LabelRelHum = "LABEL_RELATIVE_HUMIDITY";         
        public const string LabelAtmTemp = "LABEL_ATMOSPHERIC_TEMP";         
        /// <summary>
        /// The field name and the key text differ here too; only the key text matters for lookup.
        /// </summary>
        public const string LabelCameraConnectedWhatNow = "LABEL_CAMERA_CONNECTED";
	    public const string LabelDestinationFolder = "LABEL_DESTINATION_FOLDER";
		public const string LabelImageDescription = "LABEL_IMAGE_DESCRIPTION";
		public const string LabelMeasurement = "LABEL_MEASUREMENT";
		public const string LabelLabel = "LABEL_LABEL";
		public const string LabelValue = "LABEL_VALUE";
		public const string LabelMin = "LABEL_MIN";
		public const string LabelMax = "LABEL_MAX";
		public const string LabelAverage = "LABEL_AVERAGE";
		public const string LabelEmissivity = "LABEL_EMISSIVITY";
		public const string LabelReflTemp = "LABEL_REFLECTED_TEMPERATURE";
		public const string GroupBoxDefaultImgFolder = "GROUPBOX_DEFAULT_IMAGE_FOLDER";
		public const string GroupBoxUnits = "GROUPBOX_UNITS";
		public const string GroupBoxReportLogo = "GROUPBOX_REPORT_LOGO";
		public const string GroupBoxThermographerInfo = "GROUPBOX_THERMOGRAPHER_INFO";
		public const string GroupBoxCustomerInfo = "GROUPBOX_CUSTOMER_INFO";

		// Checkboxes
		public const string CheckBoxCreateNewSubFolderFromDate = "CHECKBOX_CREATE_NEW_SUB_FOLDER_FROM_DATE";
		/// <summary>
		/// Option dialog checkbox keys.
		/// </summary>
		public const string CheckBoxStartQRAutomatically = "CHECKBOX_START_QR_AUTOMATICALLY";
		public const string CheckBoxShowTransferImages = "CHECKBOX_SHOW_TRANSFER_IMAGES";
		public const string CheckBoxExportObjParam = "CHECKBOX_EXPORT_OBJ_PARAM";
		public const string CheckBoxExportTextCmt = "CHECKBOX_EXPORT_TEXT_CMT";

		// Radiobuttons
		public const string RadioButtonCopyImagesFromCam = "RADIOBUTTON_COPY_ALL_IMAGES_FROM_CAMERA";
		/// <summary>
		/// Choice between copying and moving images when transferring from the camera.
		/// </summary>
		public const string RadioButtonMoveImagesFromCam = "RADIOBUTTON_MOVE_ALL_IMAGES_FROM_CAMERA";

		// Tabs
		public const string TabInsulationAlarm = "TAB_INSULATION_ALARM";
		/// <summary>
		/// Keys for tab page captions.
		/// </summary>
		public const string TabDewpointAlarm = "TAB_DEWPOINT_ALARM";
		public const string TabOrganize = "TAB_ORGANIZE";
		public const string TabAnalyze = "TAB_ANALYZE";
		public const string TabReport = "TAB_REPORT";
		public const string TabTextComments = "TAB_TEXT_COMMENTS";
		public const string TabObjectParameters = "TAB_OBJECT_PARAMETERS";

		// Strings
		public const string StringEntireImage = "STRING_ENTIRE_IMAGE";  

        // Menu headers
		public const string MenuFile = "MENU_FILE";
		/// <summary>
		/// Key for a File menu item; each menu block starts with its header key, followed by its
		/// item keys.
		/// </summary>
		public const string MenuFileNewFolder = "MENU_FILE_NEW_FOLDER";
		public const string MenuFileDelete = "MENU_FILE_DELETE";
		public const string MenuFileRename = "MENU_FILE_RENAME";
		public const string MenuFileProperties = "MENU_FILE_PROPERTIES";
		public const string MenuFilePageSetup = "MENU_FILE_PAGE_SETUP";
		public const string MenuFilePrint = "MENU_FILE_PRINT";
		public const string MenuFilePrintPreview = "MENU_FILE_PRINT_PREVIEW";
		public const string MenuFileSendToMail = "MENU_FILE_SEND_TO_MAIL";
		public const string MenuFileCreateThermaCAMReport = "MENU_FILE_CREATE_THERMACAM_REPORT";
		public const string MenuFileTransferImages = "MENU_FILE_TRANSFER_IMAGES";
		public const string MenuFileSave = "MENU_FILE_SAVE";
		public const string MenuFileSaveAs = "MENU_FILE_SAVE_AS";
		public const string MenuFileExit = "MENU_FILE_EXIT";
		// Menu Image
		public const string MenuImage = "MENU_IMAGE";
		/// <summary>
		/// Image menu with a single item key.
		/// </summary>
		public const string MenuImageHistogramEqualization = "MENU_IMAGE_HISTOGRAMEQUALIZATION";
		// Menu Edit
		public const string MenuEdit = "MENU_EDIT";
		/// <summary>
		/// Edit menu item keys.
		/// </summary>
		public const string MenuEditCopyToFolder = "MENU_EDIT_COPY_TO_FOLDER";
		public const string MenuEditMoveToFolder = "MENU_EDIT_MOVE_TO_FOLDER";
		public const string MenuEditSelectAll = "MENU_EDIT_SELECT_ALL";
		public const string MenuEditInvertSelection = "MENU_EDIT_INVERT_SELECTION";
		// Menu View
		public const string MenuView = "MENU_VIEW";
		/// <summary>
		/// View menu keys for the two browser layouts.
		/// </summary>
		public const string MenuViewThumbnails = "MENU_VIEW_THUMBNAILS";
		public const string MenuViewDetails = "MENU_VIEW_DETAILS";	  
		// Menu Settings
		public const string MenuSettings = "MENU_SETTINGS";
		/// <summary>
		/// Settings menu keys; the language item leads to the language dialog.
		/// </summary>
		public const string MenuSettingsOptions = "MENU_SETTINGS_OPTIONS";
		public const string MenuSettingsSelectLanguage = "MENU_SETTINGS_SELECT_LANGUAGE";
		// Menu Help
		public const string MenuHelp = "MENU_HELP";
		/// <summary>
		/// Help menu item keys.
		/// </summary>
		public const string MenuHelpHelp = "MENU_HELP_HELP";
		public const string MenuHelpManual = "MENU_HELP_MANUAL";
		public const string MenuHelpRegister = "MENU_HELP_REGISTER";
		public const string MenuHelpAbout = "MENU_HELP_ABOUT";
		// Strings
		public const string StringCopyToFolderDesc ="STRING_COPY_TO_FOLDER_DESC";
		public const string StringMoveToFolderDesc ="STRING_MOVE_TO_FOLDER_DESC";
		public const string StringSelectDefaultImgFolder = "STRING_SELECT_DEFAULT_FOLDER";
		public const string StringCannotCreateMail = "STRING_CANNOT_CREATE_MAIL";
		public const string StringCannotStartOutlook = "STRING_CANNOT_START_OUTLOOK";
		public const string StringBmpFilter = "STRING_BMP_FILTER";
		public const string StringBmpJpgFilter = "STRING_BMPJPG_FILTER";
		/// <summary>
		/// Key for the image position text shown while browsing.
		/// </summary>
		public const string StringImageXofY = "STRING_IMAGE_X_OF_Y";  

		/// <summary>
		/// Error messages for input checks on object and report parameters.
		/// </summary>
		public const string StringEmissivityError = "STRING_EMISSIVITY_ERROR";
		public const string StringReflTempError = "STRING_REFLECTED_TEMPERATURE_ERROR";
		public const string StringAtmTempError = "STRING_ATMOSPHERIC_TEMPERATURE_ERROR";
		public const string StringRelHumError = "STRING_RELATIVE_HUMIDITY_ERROR";
		public const string StringDistanceError = "STRING_DISTANCE_ERROR";
		public const string StringIndoorTempError = "STRING_INDOOR_TEMP_ERROR";
		/// <summary>
		/// The field name starts with a lowercase letter after "String"; references must use it
		/// exactly as spelled.
		/// </summary>
		public const string StringoutdoorTempError = "STRING_OUTDOOR_TEMP_ERROR";
		public const string StringInsulationLevelError = "STRING_INSULATION_LEVEL_ERROR";

		/// <summary>
		/// General error messages for printing, file access and camera state.
		/// </summary>
		public const string StringPreviewError = "STRING_PREVIEW_ERROR";
		public const string StringPrintError = "STRING_PRINT_ERROR";
		public const string StringUnsupportedImageFormat = "STRING_UNSUPPORTED_IMAGE_FORMAT";
		public const string StringCannotWriteReadOnlyFile = "STRING_CANNOT_WRITE_READONLY_FILE";
		public const string StringCannotSaveImage = "STRING_CANNOT_SAVE_IMAGE";
		public const string StringNoCameraConnected = "STRING_NO_CAMERA_CONNECTED";

		/// <summary>
		/// Report editing prompts and strings.
		/// </summary>
		public const string StringChangeTemplate = "STRING_CHANGE_TEMPLATE";
		public const string StringSelectImages = "STRING_SELECT_IMAGES";
		public const string StringcannotUseFile = "STRING_CANNOT_USE_FILE";
		public const string StringImage = "STRING_IMAGE";
		public const string StringPage = "STRING_PAGE";
		public const string StringNotFound = "STRING_NOT_FOUND";
        /// <summary>
        /// A label key placed among the strings.
        /// </summary>
        public const string LabelAlreadyExist = "LABEL_ALREADY_EXIST";

        // Page Setup
        public const string LabelMargin = "LABEL_MARGIN"; 
        /// <summary>
        /// Page setup labels and margin validation messages.
        /// </summary>
        public const string LabelTop = "LABEL_TOP";       
        public const string LabelBottom = "LABEL_BOTTOM"; 
        public const string MsgMarginRange = "MSG_MARGINRANGE";
        public const string MsgMarginInvalidValue = "MSG_MARGININVALID_VALUE";
        public const string LabelFont = "LABEL_FONT";
        /// <summary>
        /// Unlike everything else here, this is an instance field, so code must create a
        /// StringResources object to read it. The '?' in the last pattern matches any single
        /// character.
        /// </summary>
        public string[] ImageFilters = new string[] { "*.jpg", "*.bmp", "*.img", "*.tif", "*.t?w" };                                     

		/// <summary>
		/// Holds the culture name last applied by either LoadLanguage overload; GetCulture reads
		/// it.
		/// </summary>
		private static string currentCulture;
		/// <summary>
		/// A file-based manager with base name "QuickReport" reads QuickReport.resources and
		/// culture-specific files such as QuickReport.de-DE.resources from the folder built from
		/// the registry install directory. It is created when the class first initializes and
		/// replaced in both LoadLanguage overloads.
		/// </summary>
		private static ResourceManager rm = ResourceManager.CreateFileBasedResourceManager("QuickReport", RegistryData.GetInstallDir() + "Net\\QuickReport\\Resources", null);

		#region General Methods

		/// <summary>
		/// Returns a fixed name that is not taken from the resources, so it stays the same in every
		/// language.
		/// </summary>
		public static string GetAppName()
		{
			return "VALVOBEX QuickReport 1.2 SP1";
		}


		/// <summary>
		/// Reads the version entry from whichever language file the current UI culture selects, so
		/// the result can change after a language switch.
		/// </summary>
		public static string GetResourceFileVersion()
		{
			return GetResourceString("RESOURCE_VERSION");
		}

		
		/// <summary>
		/// Looks up the key in the current resources for the thread's UI culture, as set by
		/// LoadLanguage.
		/// </summary>
		public static string GetResourceString(string resourceStringConstant)
		{
			// Any exception from the lookup, for example when the resource files cannot be opened,
			// is swallowed here.
			try
			{
				return rm.GetString(resourceStringConstant);
			}
			catch
			{
				// The placeholder lets the interface show something visible instead of stopping on
				// a resource failure.
				return "???";
			}
		}


		/// <summary>
		/// Applies the saved language at startup. On first run it seeds the setting from the
		/// installer language, then applies and saves it. Example: the marker file is missing and
		/// the installer chose "de-DE", so Culture becomes "de-DE" and the marker is written. On
		/// the next start the marker exists, so a language the user picked later is kept.
		/// </summary>
		public static void LoadLanguage()
		{
			// A missing marker file means first run, so the installer language overrides whatever
			// the settings hold.
			if (!GetInstallLanguageUsed())
			{
				string installLanguage = RegistryData.GetInstallLanguage();
				Properties.Settings.Default.Culture = installLanguage;
				SetInstallLanguage();
			}

			// This covers an empty setting even after the first run. SetInstallLanguage only
			// writes when the marker is missing, so here it usually changes nothing.
			if (Properties.Settings.Default.Culture == string.Empty)
			{
				string installLanguage = RegistryData.GetInstallLanguage();
				Properties.Settings.Default.Culture = installLanguage;
				SetInstallLanguage();
			}

			// The setting is authoritative from here on; the registry and the static field both
			// follow it.
			currentCulture = Properties.Settings.Default.Culture;
			RegistryData.SetCurrentLanguage(currentCulture);

			// CultureInfo throws for an unknown culture name, and nothing here catches it, so a
			// bad setting stops LoadLanguage before the thread culture or rm change.
			CultureInfo newCulture = new System.Globalization.CultureInfo(currentCulture);
			// The message box strings load through rm as it stands before the rebuild at the end
			// of this method.
			MessageBoxEx.LoadResourceStrings(rm, newCulture);

			Log.LogEvent(Level.Info, "LoadLanguage() currentCulture = " + currentCulture);

			// Reached only if the culture is still empty after the seeding above; the installer
			// language is tried once more and written back to the setting.
			if (currentCulture.Length == 0)
			{
				currentCulture = RegistryData.GetInstallLanguage();
				Log.LogEvent(Level.Info, "LoadLanguage() installlanguage = " + currentCulture);
				Properties.Settings.Default.Culture = currentCulture;
			}

			// Saving here also saves the print font that SetInstallLanguage may have chosen, since
			// that method does not save it.
			Properties.Settings.Default.Save();
			// GetString uses this UI culture when no culture is passed, so this line decides which
			// language file every later lookup reads.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentCulture);
			// The fresh manager starts with an empty cache, so lookups after this read the
			// resource files again.
			rm = ResourceManager.CreateFileBasedResourceManager
				("QuickReport", RegistryData.GetInstallDir() + "Net\\QuickReport\\Resources", null);
		}


		/// <summary>
		/// Only the marker file's presence is checked; its contents are never read.
		/// </summary>
		public static bool GetInstallLanguageUsed()
		{
			string allUserPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string QRPath = allUserPath + @"\VALVOBEX Systems\VALVOBEX QuickReport";
			string settingsPath = QRPath + @"\Setting.QR";
			FileInfo fi = new FileInfo(settingsPath);
			if (fi.Exists == false)
			{
				return false;
			}

			return true;
		}


		/// <summary>
		/// Writes the first-run marker file and picks a print font for the current Culture setting,
		/// so Culture must be set first. The two branches do the same work; the first creates the
		/// folder before it. Nothing happens if the marker already exists.
		/// </summary>
		public static void SetInstallLanguage()
		{
			string allUserPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			string QRPath = allUserPath + "\\VALVOBEX Systems\\VALVOBEX QuickReport";
			string settingsPath = QRPath + @"\Setting.QR";
			DirectoryInfo directoryInfo = new DirectoryInfo(QRPath);
			if (directoryInfo.Exists == false)
			{
				// CreateDirectory also creates any missing parent folders of the path.
				directoryInfo = Directory.CreateDirectory(QRPath);
				if (directoryInfo.Exists)
				{
					FileInfo fi = new FileInfo(settingsPath);
					if (fi.Exists == false)
					{
						// The line written is informational only; GetInstallLanguageUsed checks
						// just that the file exists.
						FileStream fs = File.Create(settingsPath);
						StreamWriter sw = new StreamWriter(fs);
						sw.WriteLine("Install Language Used = 0");
						sw.Close();
						fs.Close();
						// Built from the setting just seeded by LoadLanguage; an unknown name
						// throws here, after the marker has been written.
						CultureInfo newCulture = new CultureInfo(Properties.Settings.Default.Culture);
						// Every Chinese culture, neutral or regional such as zh-TW (1028), counts.
						if (newCulture.LCID == 1041 || newCulture.LCID == 1042 || newCulture.TwoLetterISOLanguageName == "zh")
						{
							// Japanese, Korean, Simplified Chinese, and Traditional Chinese
							Properties.Settings.Default.PrintFont = "Arial Unicode MS";
						}
						else
						{
							// Every other language gets the standard font.
							Properties.Settings.Default.PrintFont = "Arial";
						}
						// The chosen font is applied for printing right away, at the size kept in
						// settings.
						Configurator.SetFont(new Font(Properties.Settings.Default.PrintFont,
							Properties.Settings.Default.PrintFontSize));
					}
				}
			}
			else
			{
				// The folder already exists; the marker may still be missing, for instance after
				// it was deleted.
				FileInfo fi = new FileInfo(settingsPath);
				if (fi.Exists == false)
				{
					FileStream fs = File.Create(settingsPath);
					StreamWriter sw = new StreamWriter(fs);
					sw.WriteLine("Install Language Used = 0");
					sw.Close();
					fs.Close();
					CultureInfo newCulture = new CultureInfo(Properties.Settings.Default.Culture);
					// The Japanese and Korean checks match those exact LCIDs only, while the
					// language test accepts any culture whose two-letter code is "zh".
					if (newCulture.LCID == 1041 || newCulture.LCID == 1042 || newCulture.TwoLetterISOLanguageName == "zh")
					{
						// Japanese, Korean, Simplified Chinese, and Traditional Chinese
						Properties.Settings.Default.PrintFont = "Arial Unicode MS";
					}
					else
					{
						// Same default font as the first branch.
						Properties.Settings.Default.PrintFont = "Arial";
					}
					// As above, the font name is not saved here; LoadLanguage saves it.
					Configurator.SetFont(new Font(Properties.Settings.Default.PrintFont,
						Properties.Settings.Default.PrintFontSize));
				}
			}
		}

		/// <summary>
		/// Switches the language for this session only. Unlike LoadLanguage(), it does not update
		/// the saved setting, the registry or the marker file, so the choice is lost on restart
		/// unless the caller saves it.
		/// </summary>
		public static void LoadLanguage(string culture)
		{
			Log.LogEvent(Level.Info, "LoadLanguage(" + culture + ") currentculture = " + currentCulture);

			// An invalid name throws here, before the thread culture or currentCulture change.
			CultureInfo newCulture = new System.Globalization.CultureInfo(culture);
			Thread.CurrentThread.CurrentUICulture = newCulture;
			currentCulture = culture;

			// Built from the same name as newCulture, so both objects describe the same culture.
			CultureInfo newcurrentCulture = new System.Globalization.CultureInfo(currentCulture);
			MessageBoxEx.LoadResourceStrings(rm, newcurrentCulture);

			// Rebuilt after the thread culture changes, so later lookups read the newly selected
			// language file.
			rm = ResourceManager.CreateFileBasedResourceManager
					("QuickReport", RegistryData.GetInstallDir() + "Net\\QuickReport\\Resources", null);
		}


		/// <summary>
		/// Returns the culture last applied, with an empty name reported as the default culture.
		/// </summary>
		public static string GetCulture()
		{
			if (currentCulture == String.Empty)
			{
                // Example: after an empty setting has been applied, callers get "en-US" rather
                // than an empty name.
                return "en-US";
			}
			else
			{
				return currentCulture;
			}
		}
		#endregion
	}
}
