/*
 * Main window of the viewer. It starts logging and language resources, restores the saved folder,
 * view style and units, and wires printing, report list, camera and window-message events once the
 * form is shown. A single file view control is shared by the browse and report tabs: it is moved
 * into that tab's panel on entry and removed on leave. The analysis tab reads the same list to
 * pick a 1-based current image. Printing gives one page per selected file on the browse and report
 * tabs and one page on the analysis tab, while window messages drive voice cleanup, camera arrival
 * and the transfer dialog.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;

using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;

using LogicNP.FolderViewControl;
using LogicNP.FileViewControl;

using IRViewerLib;
using Valvobex.ThermaDrawing;
using Valvobex.Reports;
using System.Net.Mail;
using VALVOBEX.QuickReport.Controls;
using VALVOBEX.QuickReport.Properties;
using System.Threading;

using NSpring.Logging;

#endregion

namespace VALVOBEX.QuickReport
{
	public partial class FormMain : Form
	{
	    
        #region constants

		private const int ROTATE_CCW_90 = 3;							// Rotate counter clockwise 90 degrees


        private const int DUNIT_F = 1;
		private const int DUNIT_M = 0;
		private const int TUNIT_F = 1;
		private const int TUNIT_C = 0;
		private const int TUNIT_K = 2;

		private const int ROTATE_CW_90 = 1;								// rotate clockwise 90 degrees
        /// <summary>
        /// These are the bounds of the thumbnail trackbar. They are set before its Value, so the
        /// file view's starting thumbnail width has to fall inside them.
        /// </summary>
        private const int MinThumbnailSize = 30;                        // minimum size of thumbnails
        private const int MaxThumbnailSize = 170;                       // maximum size of thumbnails
        /// <summary>
        /// Semicolon-separated wildcard list given to the file view as its FilePattern on load. The
        /// ? in the last entry matches any one character in that position.
        /// </summary>
        private const string ImageExtensions = "*.jpg;*.jpeg;*.bmp;*.tif;*.img;*.t?w";

        private const int WM_VOICE_FINISHED = 953;                      // voice comment has finished playing
        /// <summary>
        /// Windows device-change notification and its arrival event code. WndProc passes a message
        /// matching both to the camera object.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        /// <summary>
        /// WParam value of the registered tool message that asks for the image transfer to start.
        /// </summary>
        private const int TOOL_IMPORT = 1;

        #endregion


        #region editorEnums

	    /// <summary>
	    /// Editing tools for the thermogram. The current tool is reset to DrawToolSelect each time
	    /// the form is shown.
	    /// </summary>
	    protected enum DrawTools
		{
			DrawToolSelect,
			DrawToolSpot,
			DrawToolFSpot,
			DrawToolArea,
			DrawToolLine,
			DrawToolIsothermAbove,
			DrawToolIsothermBelow,
			DrawToolIsothermInterval
		};

        #endregion

        #region Member vars

		private bool bClose=false;

        // Printing
		private DrawTools m_currentDrawTool;
		private Font m_printFont = null;
		private PrintDocument m_printDoc = null;
		/// <summary>
		/// Count of pages already printed in the current job. BeginPrint resets it to zero, and
		/// PrintPage uses zero to fetch the first selected file and any later value to fetch the
		/// next one.
		/// </summary>
		private int m_PrintPage = 0;
        /// <summary>
        /// The index is 1-based into the file view's items, matching GetListItem, and zero means no
        /// image has been picked yet.
        /// </summary>
        private int m_currentSingleImage = 0;   // used to control which image should be visualized in the viewer
        private bool m_analyzeShown = false;    // the Analyze tab shows its image until another tab is entered

        private bool m_IRChanged = false;
        private bool m_PhotoChanged = false;

        private DateTime m_reportDate = DateTime.Now;

        /// <summary>
        /// Stays null until the form is shown, when it is created and each palette name becomes a
        /// palette drop-down entry.
        /// </summary>
        private Palettes m_palettes = null;
        
        /// <summary>
        /// Created in OnShown from the saved culture, so it is null before the form is first shown.
        /// </summary>
        private Configurator m_templates = null;
        private int m_currentTemplate = 0;

        private IRSDKLib.ISound m_sound = null;
        private bool m_isVoicePlaying = false;
        private bool m_isVoicePaused = false;

        //Identifiers for message handling
        uint wmT3ToolMessage = 0;

        /// <summary>
        /// Set by SetProgArgument or, while still null, read from the process command line the
        /// first time StartedByT3Mon runs.
        /// </summary>
        string m_progArgument = null;

        /// <summary>
        /// These trackbars are hosted inside tool strip drop-downs once the form is shown. One sets
        /// the thumbnail edge length, and the other picks the current image on the analysis tab.
        /// </summary>
        private TrackBar m_thumbnailSize = new TrackBar();
        private TrackBar m_imageNavigator = new TrackBar();

        private ToolStripThumbnailSizeSelector m_thumbnailSizeDropDown = new ToolStripThumbnailSizeSelector();
        private ToolStripThumbnailSizeSelector m_imagePositionDropDown = new ToolStripThumbnailSizeSelector();

        /// <summary>
        /// Built over the sequence tool strip when the form is shown.
        /// </summary>
        private SequenceControl m_sequenceControl = null;

        string m_imagePath;

        /// <summary>
        /// Its MSDCameraConnected event is hooked when the form is shown, and WndProc forwards
        /// device-arrival messages to it.
        /// </summary>
        private Camera m_camera = new Camera();

        private int m_cameraIconIndex;

	    #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_imageListReportPreview;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFilePageSetup;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrint;
        private System.Windows.Forms.ToolStripSeparator menuFileSep1;
        private System.Windows.Forms.ToolStripMenuItem menuFileSendToMail;
        private System.Windows.Forms.ToolStripSeparator menuFileSep2;
        private System.Windows.Forms.ToolStripMenuItem menuFileTransferImages;
        private System.Windows.Forms.ToolStripSeparator menuFileSep3;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuEditSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuEditInvertSelection;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuViewThumbnails;
        private System.Windows.Forms.ToolStripMenuItem menuViewDetails;
        private System.Windows.Forms.ToolStripMenuItem menuSettings;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsOptions;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsSelectLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpHelp;
        private System.Windows.Forms.ToolStripMenuItem menuHelpManual;
        private System.Windows.Forms.ToolStripMenuItem menuHelpRegister;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAbout;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage m_tabPage1;
        private System.Windows.Forms.SplitContainer m_splitContainerTab1;
        private System.Windows.Forms.ToolStrip m_toolStripTab1;
        private System.Windows.Forms.ToolStripButton m_buttonTransferImages;
        private System.Windows.Forms.ToolStripButton m_buttonPrintThumbnails;
        private System.Windows.Forms.TabPage m_tabPage2;
        private VALVOBEX.QuickReport.Controls.PhotoViewer m_photoViewer;
        private System.Windows.Forms.TabPage m_tabPage3;
        private DropLabel m_dropLabel;
        private ReportListView m_reportListView;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip m_toolStripTab2;
        private System.Windows.Forms.ToolStripButton m_buttonSelect;
        private System.Windows.Forms.SplitContainer m_splitContainerTab2;
        private System.Windows.Forms.SplitContainer m_splitContainerTab3;
        private System.Windows.Forms.ToolStrip m_toolStripTemplate;
        private System.Windows.Forms.ToolStripLabel m_labelReportTemplate;
        private System.Windows.Forms.ToolStripComboBox m_comboTemplates;
        private System.Windows.Forms.ToolStripDropDownButton m_dropDownAddImages;
        private System.Windows.Forms.ToolStripDropDownButton m_dropDownMovePage;
        private System.Windows.Forms.ToolStripMenuItem menuMovePageUp;
        private System.Windows.Forms.ToolStripMenuItem menuMovePageDown;
        private System.Windows.Forms.ToolStripMenuItem menuAddAllImages;
        private System.Windows.Forms.ToolStripMenuItem menuAddSelectedImages;
        private System.Windows.Forms.ToolStripDropDownButton m_dropDownDeletePage;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteAllPages;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteSelectedPages;
        private System.Windows.Forms.ToolStripButton m_buttonCreateReport;
        private System.Windows.Forms.ToolStripButton m_buttonReportInformation;
        private System.Windows.Forms.ToolStripButton m_buttonFlyingSpot;
        private System.Windows.Forms.ToolStripButton m_buttonSpot;
        private System.Windows.Forms.ToolStripButton m_buttonArea;
        private System.Windows.Forms.ToolStripButton m_buttonLine;
        private System.Windows.Forms.ToolStripDropDownButton m_dropdownIso;
        private System.Windows.Forms.ToolStripMenuItem menuIsoAbove;
        private System.Windows.Forms.ToolStripMenuItem menuIsoInterval;
        private System.Windows.Forms.ToolStripMenuItem menuIsoBelow;
        private System.Windows.Forms.ToolStripDropDownButton m_dropdownPalette;
        private System.Windows.Forms.ToolStripButton m_buttonAutoAdjust;
        private System.Windows.Forms.ToolStripButton m_buttonRotateLeft;
        private System.Windows.Forms.ToolStripButton m_buttonRotateRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripButton m_buttonFirst;
        private System.Windows.Forms.ToolStripButton m_buttonPrevious;
        private System.Windows.Forms.ToolStripButton m_buttonNext;
        private System.Windows.Forms.ToolStripButton m_buttonLast;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_labelInfoFileName;
        private System.Windows.Forms.Label m_labelInfoSize;
        private System.Windows.Forms.Label m_labelInfoCreated;
        private System.Windows.Forms.Panel m_panelObjectParameters;
        private ObjectParametersPanel m_objectParametersPanel;
        private VALVOBEX.QuickReport.Controls.ImageDescriptionPanel m_imageDescriptionPanel;
        private VALVOBEX.QuickReport.Controls.MeasurementPanel m_measurementPanel;
        private System.Windows.Forms.ToolStripDropDownButton m_dropdownThumbnailSize;
        private System.Windows.Forms.ToolStripMenuItem menuFileCreateThermaCAMReport;
        private System.Windows.Forms.ToolStripMenuItem menuFileDelete;
        private System.Windows.Forms.ToolStripMenuItem menuFileRename;
        private System.Windows.Forms.ToolStripMenuItem menuFileProperties;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuEditCopyToFolder;
        private System.Windows.Forms.ToolStripMenuItem menuEditMoveToFolder;
        private System.Windows.Forms.ToolStripDropDownButton m_labelImagePosition;
        private System.Windows.Forms.ToolStripDropDownButton m_dropdownZoom;
        private System.Windows.Forms.ToolStripMenuItem menuZoom1x;
        private System.Windows.Forms.ToolStripMenuItem menuZoom2x;
        private System.Windows.Forms.ToolStripMenuItem menuZoom4x;
        private System.Windows.Forms.ToolStripMenuItem menuZoom8x;
        private System.Windows.Forms.ToolStripMenuItem menuFileNewFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripButton m_buttonSaveImage;
        private AxIRViewerLib.AxIRViewer m_IRViewer;
        private System.Windows.Forms.MenuStrip mainMenuTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFileTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFileExitTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAsTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFilePageSetupTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintPreviewTab2;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrintTab2;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsTab2;
        private System.Windows.Forms.ToolStripMenuItem menuHelpTab2;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsOptionsTab2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuSettingsSelectLanguageTab2;
        private System.Windows.Forms.ToolStripMenuItem menuHelpHelpTab2;
        private System.Windows.Forms.ToolStripMenuItem menuHelpManualTab2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuHelpRegisterTab2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuHelpAboutTab2;
        private System.Windows.Forms.ToolStripButton m_buttonDeleteSymbol;
        private System.Windows.Forms.ToolStripButton m_buttonVoice;
        private System.Windows.Forms.ToolStrip m_toolStripSeq;
        private System.Windows.Forms.ToolStripButton m_buttonGotoStartOfSeq;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelViewers;
        private System.Windows.Forms.Panel panelViewers;
        private System.Windows.Forms.ToolStripButton m_buttonGotoEndOfSeq;
        private System.Windows.Forms.ToolStripButton m_buttonPlaySeqReversed;
        private System.Windows.Forms.ToolStripButton m_buttonPlaySeqForward;
        private System.Windows.Forms.ToolStripButton m_buttonPauseSeq;
        private System.Windows.Forms.ToolStripButton m_buttonStopSeq;
        private System.Windows.Forms.ToolStripButton m_buttonRepeatSeq;
        private System.Windows.Forms.ToolStripDropDownButton m_SeqPosDropdown;
        private System.Windows.Forms.ToolStripButton m_buttonExcelExport;
        private System.Windows.Forms.Label m_LabelInfoLens;
        private System.Windows.Forms.ToolStripMenuItem menuIsoDewpoint;
        private System.Windows.Forms.ToolStripMenuItem menuIsoInsulation;
        private System.Windows.Forms.ToolStripMenuItem menuAlarmSettings;
        private System.Windows.Forms.TextBox m_labelInfoCameraTypeValue;
        private System.Windows.Forms.TextBox m_labelLensValue;
        private System.Windows.Forms.TextBox m_labelInfoSizeValue;
        private System.Windows.Forms.TextBox m_labelInfoCreatedValue;
        private System.Windows.Forms.TabControl m_tabControlInfo;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private VALVOBEX.QuickReport.Controls.TextCommentsPanel m_textCommentsPanel;
        private System.Windows.Forms.Label m_labelInfoCameraType;
        private System.Windows.Forms.ToolStripButton m_buttonAutoAdjustSeq;
        private LogicNP.FolderViewControl.FolderView m_folderView;
        private LogicNP.FileViewControl.FileView m_fileView;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripButton m_buttonImageFusion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ToolStripMenuItem menuZoomxx;

        #endregion

		#region Constructors

		// -------- constructors --------
		public FormMain()
		{
			// Logging starts before anything else so the rest of construction can be logged.
			// FormMain_FormClosed ends it.
			Log.StartLogging();
            Log.LogEvent(Level.Info, "--> FormMain ctor");
            // The default language is loaded before the designer controls are built. FormMain_Load
            // loads it again using the saved culture.
            StringResources.LoadLanguage();

			InitializeComponent();

		    // Any exception from the camera check is swallowed, so the window is still constructed
		    // when the check cannot complete.
		    try
		    {
		        m_camera.CheckIfCameraConnected();
		    }
		    catch
		    {
		    }

			// Size and dock the controls
            m_IRViewer.Dock = DockStyle.Fill;
			m_photoViewer.Dock = DockStyle.Fill;	
			m_dropLabel.Dock = DockStyle.Fill;
			m_reportListView.Dock = DockStyle.Fill;

		    m_cameraIconIndex = LoadCameraIcon();

			// The id of the first registered message is kept for WndProc; the result of the second
			// registration is not stored.
			wmT3ToolMessage = DllImports.RegisterWindowMessageApi("T3ToolMessage");
			DllImports.RegisterWindowMessageApi("QVLangMessage");

            Log.LogEvent(Level.Info, "<-- FormMain ctor");
        }

		// Set external command line argument. Called by Program
		public void SetProgArgument(string arg)
		{
			// A null argument leaves any earlier value in place, so StartedByT3Mon can fall back
			// to the process command line.
			if(arg != null)
			{
				m_progArgument = arg;
			}
		}
	
		// Check if ValvobexViewer is launched by T3 Monitor
		public bool StartedByT3Mon()
		{
			// The result is true only when the argument's last character is a colon.
			bool result = false;

			// Once read here, the command line stays in m_progArgument, so later calls reuse it.
			if(m_progArgument == null)
			{
				m_progArgument = DllImports.GetCommandLineApi();
			}
			// Example: an argument ending in ":" gives true, and an empty argument gives false.
			// The length check comes first because Substring would be called with a start of -1 on
			// an empty string.
			if((m_progArgument.Length > 0) && 
				(m_progArgument.Substring(m_progArgument.Length-1,1) == ":"))
			{
				result = true;
			}
	
			return result;
	
		}


		private bool IRChanged
		{
			get { return m_IRChanged; }
			set
			{
				m_IRChanged = value;
				// IRChanged and PhotoChanged write the same Save button and menu item, which stay
				// enabled while either image has changes.
				m_buttonSaveImage.Enabled = m_IRChanged || m_PhotoChanged;
				menuFileSaveTab2.Enabled = m_IRChanged || m_PhotoChanged;
			}

		}


		private bool PhotoChanged
		{
			get { return m_PhotoChanged; }
			set
			{
				m_PhotoChanged = value;
				m_buttonSaveImage.Enabled = m_IRChanged || m_PhotoChanged;
				menuFileSaveTab2.Enabled = m_IRChanged || m_PhotoChanged;
			}
		}

		#endregion

		#region Events

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			Log.LogEvent(Level.Info, "--> FormMainLoad");

			RestoreApplicationSettings();
            // The culture is read from Settings.Default here, so LoadResourceStrings uses the
            // saved language rather than the one loaded in the constructor.
            StringResources.LoadLanguage(Properties.Settings.Default.Culture);
            LoadResourceStrings();

		    // Index 0 is the text comments page of the info tabs.
		    m_tabControlInfo.SelectedIndex = 0;//make textcomments visible in startup

            // Only files matching ImageExtensions are listed by the shared file view.
            m_fileView.FilePattern = ImageExtensions;
           

            // Color distribution starts linear every time the form loads.
            SetColorDistribution((int)ColorDistribution.linear);

            Log.LogEvent(Level.Info, "<-- FormMainLoad");
        }



        protected override void OnShown(EventArgs e)
        {
            Log.LogEvent(Level.Info, "--> OnShown");
            // base.OnShown raises the Shown event, so its handlers have run before the templates
            // below are built.
            base.OnShown(e);

            StringResources.LoadLanguage(Properties.Settings.Default.Culture);

            Log.LogEvent(Level.Info, "new Configurator(" + Properties.Settings.Default.Culture + ")");

            // Templates are built for the saved culture and then checked by CheckForTemplates.
            m_templates = new Configurator(Properties.Settings.Default.Culture);

            CheckForTemplates();

            Log.LogEvent(Level.Info, "<-- OnShown");
        }

   
		private void FormMain_Shown(object sender, System.EventArgs e)
		{
			Log.LogEvent(Level.Info, "--> FormMainShown");

			// The print font and document are created here. The BeginPrint and PrintPage handlers
			// share m_PrintPage across one print job.
			m_printFont = new Font("Arial", 10);
			m_printDoc = new PrintDocument();
            m_printDoc.DocumentName = StringResources.GetAppName();
			m_printDoc.PrintPage += new PrintPageEventHandler(m_printDoc_PrintPage);
			m_printDoc.BeginPrint += new PrintEventHandler(m_printDoc_BeginPrint);
			// These handlers keep the report list and drop label in step: dropped files are added
			// to the list, and a change in its item count decides which of the two is visible.
			m_dropLabel.OnDropped += new DropLabel.DroppedEventHandler(m_dropLabel_OnDropped);
			m_reportListView.ItemCountChanged += new ReportListView.ItemCountChangedEventHandler(m_reportListView_ItemCountChanged);
			m_reportListView.KeyUp += new KeyEventHandler(m_reportListView_KeyUp);
			m_reportListView.SelectedIndexChanged += new EventHandler(m_reportListView_SelectedIndexChanged);

            m_camera.MSDCameraConnected += m_camera_MSDCameraConnected;

			m_currentDrawTool = DrawTools.DrawToolSelect;

            m_palettes = new Palettes();

            // Each palette's name becomes one drop-down entry, in the collection's order.
            foreach (Palette currentPalette in m_palettes)
            {
                m_dropdownPalette.DropDownItems.Add(currentPalette.PaletteName);
            }

            CheckForThermaCAMReporter();

            // Minimum and Maximum are set before Value because a TrackBar rejects a Value outside
            // its range. The file view's thumbnail width must therefore be between 30 and 170.
            m_thumbnailSize.Minimum = MinThumbnailSize;
            m_thumbnailSize.Maximum = MaxThumbnailSize;
            m_thumbnailSize.Value = m_fileView.ThumbnailSize.Width;

            m_thumbnailSizeDropDown.SetTrackbar(m_thumbnailSize);
            m_dropdownThumbnailSize.DropDown = m_thumbnailSizeDropDown;
            // The ValueChanged handler is attached after the initial Value, so that assignment
            // does not resize the thumbnails.
            m_thumbnailSize.ValueChanged += new EventHandler(m_thumbnailSize_ValueChanged);

            // The navigator's range is not set here; tabPage2_Enter sets it to run from 1 to the
            // file count.
            m_imagePositionDropDown.SetTrackbar(m_imageNavigator);
            m_labelImagePosition.DropDown = m_imagePositionDropDown;

            m_sequenceControl = new SequenceControl(m_toolStripSeq);

            
            // notify that application has started
            DllImports.SendNotifyMessageApi((IntPtr)0xFFFF, (IntPtr)DllImports.RegisterWindowMessageApi("VALVOBEXAppStartedMsg"), IntPtr.Zero, IntPtr.Zero);

            // When the argument ends with a colon and the transfer dialog setting is on, the
            // transfer button is clicked as if by the user. The broadcast above targets handle
            // 0xFFFF, the Windows broadcast handle, so all top-level windows receive the
            // registered start message.
            if (StartedByT3Mon() && Settings.Default.ShowTransferDialog)
            {
                m_buttonTransferImages.PerformClick();
            }

			Log.LogEvent(Level.Info, "<-- FormMainShown");

		}


        private void m_camera_MSDCameraConnected(object sender)
        {
            // Nothing happens on camera connection while the transfer dialog setting is off.
            if (Settings.Default.ShowTransferDialog == false)
            {
                return;
            }

            // A minimized window is restored and then repainted with Update before the transfer
            // button's click runs, so the dialog opens over a drawn window.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }

            Update();

            m_buttonTransferImages.PerformClick();
        }

	    protected override void WndProc(ref Message m)
        {
            // The base handler runs first for every message. The checks below only add behaviour
            // on top of it, and at most one of them acts on a given message.
            base.WndProc(ref m);

            if (m.Msg == WM_VOICE_FINISHED)
            {
                VoiceFinishedPlaying();
                return;
            }

            // Only device-arrival notifications go to the camera; other device-change events get
            // no extra handling here.
            if(m.Msg == WM_DEVICECHANGE && m.WParam == (IntPtr)DBT_DEVICEARRIVAL)
            {
                m_camera.DeviceArrival(m);
                return;
            }

            // is it a message to start transfer dialog?
            if (m.Msg == wmT3ToolMessage && m.WParam == (IntPtr)TOOL_IMPORT && Settings.Default.ShowTransferDialog)
            {
					m_buttonTransferImages.PerformClick();
            }
        }
        
		private void m_imageNavigator_ValueChanged(object sender, EventArgs e)
		{
			// When SaveCurrentImage returns false, the handler stops before the index changes, so
			// the current image stays shown.
			if(!SaveCurrentImage())
				return;
			m_currentSingleImage = m_imageNavigator.Value;
			UpdatePositionLabel();
			ShowSingleImage();

			// Only the visible viewer is refreshed. The tool strip is refreshed as well so that
			// the position drop-down repaints with the new position.
			if(m_IRViewer.Visible)
				m_IRViewer.Refresh();
			if(m_photoViewer.Visible)
				m_photoViewer.Refresh();

			m_labelImagePosition.Invalidate();
			m_toolStripTab2.Refresh();
		}


		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Voice playback is stopped before settings are saved, and logging ends last so the
			// earlier steps can still be logged.
			StopVoiceComment();
			// Store settings
            SaveApplicationSettings();

			Log.EndLogging();
		}
		#endregion

		#region TabHandlers

		/// <summary>
		/// The single file view control is moved into this tab's right panel on enter and taken out
		/// on leave. tabPage3 does the same with its own panel, so the control sits in one tab at a
		/// time.
		/// </summary>
		private void tabPage1_Enter(object sender, System.EventArgs e)
		{
			m_analyzeShown = false;
			// Each tab entry clears the Delete shortcut from the file menu.
			menuFileDelete.ShortcutKeys = Keys.None;
			m_splitContainerTab1.Panel2.Controls.Add(m_fileView);		// add the file view to the panel

			menuFileNewFolder.Enabled = true;	// enable add folder command
			m_fileView.Focus();

			toolStripContainer1.SuspendLayout();
			mainMenu.Visible = true;
			mainMenuTab2.Visible = false;
			// The visible menu takes the top row; Mono's tool strip panel keeps a row for a hidden strip.
			mainMenu.Location = Point.Empty;
			toolStripContainer1.ResumeLayout();

			StopVoiceComment();
		}


		private void tabPage1_Leave(object sender, System.EventArgs e)
		{
			m_splitContainerTab1.Panel2.Controls.Remove(m_fileView);	// remove the file view from the panel
		}

        /// <summary>
        /// One switch for the editing areas of the analysis tab. tabPage2_Enter enables them all,
        /// then disables them again when there are no files.
        /// </summary>
        private void EnableControls(bool bSelect)
        {
            m_toolStripTab2.Enabled = bSelect;
            m_tableLayoutPanelViewers.Enabled = bSelect;
            panel1.Enabled              = bSelect;
            m_imageDescriptionPanel.Enabled = bSelect;
            m_tabControlInfo.Enabled = bSelect;
            m_measurementPanel.Enabled = bSelect;
        }

		private void tabPage2_Enter(object sender, System.EventArgs e)
		{
			// Mono raises this Enter again on a click into the page, which must not reopen the image.
			if (m_analyzeShown)
				return;
			m_analyzeShown = true;
			menuFileDelete.ShortcutKeys = Keys.None;

			toolStripContainer1.SuspendLayout();
			mainMenu.Visible = false;
			mainMenuTab2.Visible = true;
			mainMenuTab2.Location = Point.Empty;
			toolStripContainer1.ResumeLayout();

			UpdateDrawTools();

            EnableControls(true);
            // With no files, both viewers are hidden and the info and measurement panels are
            // cleared before the controls are disabled.
            if (m_fileView.ItemCount == 0)
            {
                m_IRViewer.Visible = false;
                m_photoViewer.Visible = false;
                ClearImageInfo();
                m_textCommentsPanel.ClearPanel();
                m_objectParametersPanel.ClearPanel();
                m_imageDescriptionPanel.ClearDescription();
                m_measurementPanel.ClearPanel();
                EnableControls(false);
                return;
            }
			// Adjust current image to match selection or set

			m_currentSingleImage = 0;
			// Picks the first selected item by its 1-based position. Example: five files with the
			// third and fourth selected gives 3. With none selected, it falls back to 1 and
			// selects that file.
			for (int n = 1; n <= m_fileView.ItemCount; n++)
			{
				if (m_fileView.GetListItem(n).Selected)
				{
					m_currentSingleImage = n;
					break;
				}
			}
			if (m_currentSingleImage == 0)
			{
				m_currentSingleImage = 1;
				m_fileView.GetListItem(m_currentSingleImage).Selected = true;
			}

			// Adjust image navigator

			m_imageNavigator.Minimum = 1;
			// The navigator's range follows the file count, from 1 to ItemCount, and its value is
			// set through SetImageNavigatorValue.
			m_imageNavigator.Maximum = m_fileView.ItemCount;
			SetImageNavigatorValue(m_currentSingleImage);

			UpdatePositionLabel();

			ShowSingleImage();
		}


		private void tabPage2_Leave(object sender, System.EventArgs e)
		{
		}

		private void m_tabPage2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}


		/// <summary>
		/// Entering the report tab clears the analysis flag, so the next visit to the analysis tab
		/// reloads its image.
		/// </summary>
		private void tabPage3_Enter(object sender, System.EventArgs e)
		{
			m_analyzeShown = false;
		    StopVoiceComment();
			menuFileDelete.ShortcutKeys = Keys.None;

			toolStripContainer1.SuspendLayout();
			// New folder is disabled here and enabled again on the browse tab.
			menuFileNewFolder.Enabled = false;
			mainMenu.Visible = true;
			mainMenuTab2.Visible = false;
			// The visible menu takes the top row; Mono's tool strip panel keeps a row for a hidden strip.
			mainMenu.Location = Point.Empty;
			toolStripContainer1.ResumeLayout();

			// Here the file view goes into the left panel, unlike the browse tab, which uses its
			// right panel.
			m_splitContainerTab3.Panel1.Controls.Add(m_fileView);	// add the file view to the panel

			m_toolStripTemplate.Enabled = true;
			// An empty file list disables the template tool strip and deletes all report pages
			// through the same handler the menu uses, with a new object as the sender.
			if(m_fileView.ItemCount == 0)
			{
				m_toolStripTemplate.Enabled = false;
				menuDeleteAllPages_Click(new object(), new System.EventArgs());
			}

			EnableCreateReportButton();
		}

		/// <summary>
		/// Create Report is enabled only while the report list holds at least one page. This runs
		/// on report tab entry and whenever the list's item count changes.
		/// </summary>
		private void EnableCreateReportButton()
		{
			if(m_reportListView.Items.Count > 0)
				m_buttonCreateReport.Enabled = true;
			else
				m_buttonCreateReport.Enabled = false;
		}

		private void tabPage3_Leave(object sender, System.EventArgs e)
		{
			m_splitContainerTab3.Panel1.Controls.Remove(m_fileView);	// remove the file view from the panel
		}	
		#endregion

		#region Thumbnail size

		/// <summary>
		/// Thumbnails are kept square, with both sides taken from the trackbar value.
		/// </summary>
		private void m_thumbnailSize_ValueChanged(object sender, System.EventArgs e)
		{
			m_fileView.ThumbnailSize = new Size(m_thumbnailSize.Value, m_thumbnailSize.Value);
		}

		#endregion

		#region Printing

		/// <summary>
		/// Each print job starts from page zero. A job is cancelled when no file is selected,
		/// whatever tab is active.
		/// </summary>
		private void m_printDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			m_PrintPage = 0;
			if (m_fileView.SelectedCount == 0)
				e.Cancel = true;
		}


		private void m_printDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Tabs 0 and 2 print one selected file per page. Example: with three files selected,
			// pages 0, 1 and 2 take the first, next and next selected item; m_PrintPage is then 3,
			// so HasMorePages becomes false. On any other tab index, nothing is drawn.
			if ((tabControlMain.SelectedIndex == 0) || (tabControlMain.SelectedIndex == 2))	// File View or Report View
			{
				LogicNP.FileViewControl.ListItem item;
				if (m_PrintPage == 0)
					item = m_fileView.FirstSelectedItem;
				else
					item = m_fileView.NextSelectedItem;

				PrintPage(item, e);

				m_PrintPage++;
				e.HasMorePages = (m_PrintPage < m_fileView.SelectedCount);

			}
			else if (tabControlMain.SelectedIndex == 1)	// Thermogram Analyzer
			{
				// The analysis tab always prints a single page.
				PrintSingleImage(e);
				e.HasMorePages = false;
			}
		}

		#endregion

		#region ReportView

		private void m_reportListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}


		private void m_reportListView_ItemCountChanged(object sender)
		{
			// The list and the drop target swap places: the list shows only when it has items,
			// otherwise the drop label is shown.
			m_reportListView.Visible = (m_reportListView.Items.Count > 0);
			m_dropLabel.Visible = (m_reportListView.Items.Count == 0);
			EnableCreateReportButton();

			if (m_reportListView.Visible == true)
				m_reportListView.Focus();
		}

		private void m_reportListView_KeyUp(object sender, KeyEventArgs e)
		{
			// The Delete key removes the selected pages the same way the menu command does.
			if(e.KeyCode == Keys.Delete)
				menuDeleteSelectedPages_Click(sender, e);
		}

		private void m_dropLabel_OnDropped(object sender)
		{
			// The wait cursor covers the time taken to add the dropped files to the report list.
			Cursor = Cursors.WaitCursor;
			m_reportListView.AddImages(m_dropLabel.FileNames);
			Cursor = Cursors.Default;
		}
		#endregion

		#region View handlers

		/// <summary>
		/// The thumbnail size drop-down is usable only in thumbnail view.
		/// </summary>
		private void menuViewThumbnails_Click(object sender, System.EventArgs e)
		{
			SetView(ViewStyles.Thumbnails);
            m_dropdownThumbnailSize.Enabled = true;
		}


		private void menuViewDetails_Click(object sender, System.EventArgs e)
		{
			SetView(ViewStyles.Details);
            m_dropdownThumbnailSize.Enabled = false;
		}


		private void SetView(ViewStyles viewStyle)
		{
			// The chosen style is written to Settings.Default, so it is saved on close and
			// restored by RestoreApplicationSettings.
			m_fileView.ViewStyle = viewStyle;
			menuViewDetails.Checked = (viewStyle == LogicNP.FileViewControl.ViewStyles.Details);
			menuViewThumbnails.Checked = (viewStyle == LogicNP.FileViewControl.ViewStyles.Thumbnails);
			Settings.Default.ViewStyle = (int)viewStyle;
		    m_dropdownThumbnailSize.Enabled = menuViewThumbnails.Checked;
		}

		#endregion

		#region Application Settings

		private void RestoreApplicationSettings()
		{
			// Folder restore is wrapped so that any exception while reading or selecting the saved
			// folder does not stop start-up.
			try
			{
				// Restore the last user-selected folder
                PIDL pidl = ReadPIDL();
				if (pidl != null)
					m_folderView.SelectNode(string.Empty, pidl, true);
			}
			catch
			{
				// Checked exceptions not available in C#, so we must catch everything if we 
				//  want to prevent the application from failing on exit.
			}

			// Restore the last user-selected view style
			ViewStyles viewStyle = (ViewStyles)Settings.Default.ViewStyle;
			// A stored style other than Details or Thumbnails falls back to Thumbnails.
			switch (viewStyle)
			{
			case ViewStyles.Details:
			case ViewStyles.Thumbnails:
				break;

			default:
				viewStyle = ViewStyles.Thumbnails;
				break;
			}
			SetView(viewStyle);

			// Restore the focus
			m_folderView.Focus();

            // Init the unites based on the locale
            if (Settings.Default.Tunit == 666)
            {
                // InitUnitsDependingOnLocale runs only when the stored temperature unit equals
                // this exact value; any other stored value is used as it is.
                InitUnitsDependingOnLocale();
            }


			//--------
			// Setup the screen
			IRSDKLib.IImage irImage = (IRSDKLib.IImage)m_IRViewer.IRSDK;
			// The stored temperature and distance units are applied to the IR viewer's SDK image
			// object.
			irImage.TempUnit = Settings.Default.Tunit;
			irImage.DistUnit = Settings.Default.Dunit;
			// An empty folder setting is replaced with the user's My Pictures folder; a null
			// setting is left unchanged.
			if (Settings.Default.ImageFolder != null && (Settings.Default.ImageFolder).Length == 0)
			{
				Settings.Default.ImageFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			}
		}


		private void SaveApplicationSettings()
		{
			try
			{
				// Record the last user-selected folder
				PIDL pidl = m_folderView.SelectedNode.Pidl;
                SavePIDL(pidl);
			}
			catch
			{
				// Checked exceptions not available in C#, so we must catch everything if we 
				//  want to prevent the application from failing on exit.
			}
			// Settings are saved outside the try, so they are written even when storing the folder
			// fails.
			Settings.Default.Save();
		}



		#endregion

	}
}
