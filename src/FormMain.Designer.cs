namespace VALVOBEX.QuickReport
{
  public partial class FormMain : System.Windows.Forms.Form
  {
    /// <summary>
    /// Designer-generated layout; the tag strings and event wiring here are read by the handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.ToolStripSeparator menuSettingsSep1;
      System.Windows.Forms.ToolStripSeparator menuHelpSep1;
      System.Windows.Forms.ToolStripSeparator menuHelpSep2;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
      System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
      System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.m_buttonAutoAdjustSeq = new System.Windows.Forms.ToolStripButton();
      this.m_imageListReportPreview = new System.Windows.Forms.ImageList(this.components);
      this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.mainMenu = new System.Windows.Forms.MenuStrip();
      this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileNewFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileRename = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFilePageSetup = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFilePrintPreview = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSep1 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileSendToMail = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileCreateThermaCAMReport = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSep2 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileTransferImages = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSep3 = new System.Windows.Forms.ToolStripSeparator();
      this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditCopyToFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditMoveToFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.menuEditInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
      this.menuView = new System.Windows.Forms.ToolStripMenuItem();
      this.menuViewThumbnails = new System.Windows.Forms.ToolStripMenuItem();
      this.menuViewDetails = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSettingsOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSettingsSelectLanguage = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpManual = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpRegister = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
      this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
      this.tabControlMain = new System.Windows.Forms.TabControl();
      this.m_tabPage1 = new System.Windows.Forms.TabPage();
      this.m_splitContainerTab1 = new System.Windows.Forms.SplitContainer();
      this.m_folderView = new LogicNP.FolderViewControl.FolderView();
      this.m_fileView = new LogicNP.FileViewControl.FileView(this.components);
      this.m_toolStripTab1 = new System.Windows.Forms.ToolStrip();
      this.m_buttonTransferImages = new System.Windows.Forms.ToolStripButton();
      this.m_buttonPrintThumbnails = new System.Windows.Forms.ToolStripButton();
      this.m_dropdownThumbnailSize = new System.Windows.Forms.ToolStripDropDownButton();
      this.m_tabPage2 = new System.Windows.Forms.TabPage();
      this.m_splitContainerTab2 = new System.Windows.Forms.SplitContainer();
      this.m_tableLayoutPanelViewers = new System.Windows.Forms.TableLayoutPanel();
      this.m_toolStripSeq = new System.Windows.Forms.ToolStrip();
      this.m_buttonGotoStartOfSeq = new System.Windows.Forms.ToolStripButton();
      this.m_buttonGotoEndOfSeq = new System.Windows.Forms.ToolStripButton();
      this.m_buttonPlaySeqReversed = new System.Windows.Forms.ToolStripButton();
      this.m_buttonPlaySeqForward = new System.Windows.Forms.ToolStripButton();
      this.m_buttonPauseSeq = new System.Windows.Forms.ToolStripButton();
      this.m_buttonStopSeq = new System.Windows.Forms.ToolStripButton();
      this.m_buttonRepeatSeq = new System.Windows.Forms.ToolStripButton();
      this.m_SeqPosDropdown = new System.Windows.Forms.ToolStripDropDownButton();
      this.panelViewers = new System.Windows.Forms.Panel();
      this.m_photoViewer = new VALVOBEX.QuickReport.Controls.PhotoViewer();
      this.m_IRViewer = new AxIRViewerLib.AxIRViewer();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.m_labelLensValue = new System.Windows.Forms.TextBox();
      this.m_labelInfoCameraTypeValue = new System.Windows.Forms.TextBox();
      this.m_LabelInfoLens = new System.Windows.Forms.Label();
      this.m_labelInfoCreatedValue = new System.Windows.Forms.TextBox();
      this.m_labelInfoSizeValue = new System.Windows.Forms.TextBox();
      this.m_labelInfoCameraType = new System.Windows.Forms.Label();
      this.m_labelInfoCreated = new System.Windows.Forms.Label();
      this.m_labelInfoSize = new System.Windows.Forms.Label();
      this.m_labelInfoFileName = new System.Windows.Forms.Label();
      this.m_panelObjectParameters = new System.Windows.Forms.Panel();
      this.m_imageDescriptionPanel = new VALVOBEX.QuickReport.Controls.ImageDescriptionPanel();
      this.m_tabControlInfo = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.m_textCommentsPanel = new VALVOBEX.QuickReport.Controls.TextCommentsPanel();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.m_objectParametersPanel = new ObjectParametersPanel();
      this.m_measurementPanel = new VALVOBEX.QuickReport.Controls.MeasurementPanel();
      this.m_toolStripTab2 = new System.Windows.Forms.ToolStrip();
      this.m_buttonSaveImage = new System.Windows.Forms.ToolStripButton();
      this.m_buttonSelect = new System.Windows.Forms.ToolStripButton();
      this.m_buttonFlyingSpot = new System.Windows.Forms.ToolStripButton();
      this.m_buttonSpot = new System.Windows.Forms.ToolStripButton();
      this.m_buttonArea = new System.Windows.Forms.ToolStripButton();
      this.m_buttonLine = new System.Windows.Forms.ToolStripButton();
      this.m_dropdownIso = new System.Windows.Forms.ToolStripDropDownButton();
      this.menuIsoAbove = new System.Windows.Forms.ToolStripMenuItem();
      this.menuIsoInterval = new System.Windows.Forms.ToolStripMenuItem();
      this.menuIsoBelow = new System.Windows.Forms.ToolStripMenuItem();
      this.menuIsoDewpoint = new System.Windows.Forms.ToolStripMenuItem();
      this.menuIsoInsulation = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAlarmSettings = new System.Windows.Forms.ToolStripMenuItem();
      this.m_buttonDeleteSymbol = new System.Windows.Forms.ToolStripButton();
      this.m_dropdownPalette = new System.Windows.Forms.ToolStripDropDownButton();
      this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
      this.m_buttonAutoAdjust = new System.Windows.Forms.ToolStripButton();
      this.m_dropdownZoom = new System.Windows.Forms.ToolStripDropDownButton();
      this.menuZoom1x = new System.Windows.Forms.ToolStripMenuItem();
      this.menuZoom2x = new System.Windows.Forms.ToolStripMenuItem();
      this.menuZoom4x = new System.Windows.Forms.ToolStripMenuItem();
      this.menuZoom8x = new System.Windows.Forms.ToolStripMenuItem();
      this.menuZoomxx = new System.Windows.Forms.ToolStripMenuItem();
      this.m_buttonRotateLeft = new System.Windows.Forms.ToolStripButton();
      this.m_buttonRotateRight = new System.Windows.Forms.ToolStripButton();
      this.m_buttonFirst = new System.Windows.Forms.ToolStripButton();
      this.m_buttonPrevious = new System.Windows.Forms.ToolStripButton();
      this.m_labelImagePosition = new System.Windows.Forms.ToolStripDropDownButton();
      this.m_buttonNext = new System.Windows.Forms.ToolStripButton();
      this.m_buttonLast = new System.Windows.Forms.ToolStripButton();
      this.m_buttonVoice = new System.Windows.Forms.ToolStripButton();
      this.m_buttonExcelExport = new System.Windows.Forms.ToolStripButton();
      this.m_buttonImageFusion = new System.Windows.Forms.ToolStripButton();
      this.m_tabPage3 = new System.Windows.Forms.TabPage();
      this.m_splitContainerTab3 = new System.Windows.Forms.SplitContainer();
      this.m_dropLabel = new DropLabel();
      this.m_reportListView = new ReportListView();
      this.m_toolStripTemplate = new System.Windows.Forms.ToolStrip();
      this.m_labelReportTemplate = new System.Windows.Forms.ToolStripLabel();
      this.m_comboTemplates = new System.Windows.Forms.ToolStripComboBox();
      this.m_buttonReportInformation = new System.Windows.Forms.ToolStripButton();
      this.m_dropDownAddImages = new System.Windows.Forms.ToolStripDropDownButton();
      this.menuAddAllImages = new System.Windows.Forms.ToolStripMenuItem();
      this.menuAddSelectedImages = new System.Windows.Forms.ToolStripMenuItem();
      this.m_dropDownMovePage = new System.Windows.Forms.ToolStripDropDownButton();
      this.menuMovePageUp = new System.Windows.Forms.ToolStripMenuItem();
      this.menuMovePageDown = new System.Windows.Forms.ToolStripMenuItem();
      this.m_dropDownDeletePage = new System.Windows.Forms.ToolStripDropDownButton();
      this.menuDeleteAllPages = new System.Windows.Forms.ToolStripMenuItem();
      this.menuDeleteSelectedPages = new System.Windows.Forms.ToolStripMenuItem();
      this.m_buttonCreateReport = new System.Windows.Forms.ToolStripButton();
      this.mainMenuTab2 = new System.Windows.Forms.MenuStrip();
      this.menuFileTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSaveTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileSaveAsTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFilePageSetupTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFilePrintPreviewTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFilePrintTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuFileExitTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSettingsTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuSettingsOptionsTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.menuSettingsSelectLanguageTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpHelpTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuHelpManualTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
      this.menuHelpRegisterTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
      this.menuHelpAboutTab2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
      menuSettingsSep1 = new System.Windows.Forms.ToolStripSeparator();
      menuHelpSep1 = new System.Windows.Forms.ToolStripSeparator();
      menuHelpSep2 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
      toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
      toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
      this.mainMenu.SuspendLayout();
      this.tabControlMain.SuspendLayout();
      this.m_tabPage1.SuspendLayout();
      this.m_splitContainerTab1.Panel1.SuspendLayout();
      this.m_splitContainerTab1.Panel2.SuspendLayout();
      this.m_splitContainerTab1.SuspendLayout();
      this.m_toolStripTab1.SuspendLayout();
      this.m_tabPage2.SuspendLayout();
      this.m_splitContainerTab2.Panel1.SuspendLayout();
      this.m_splitContainerTab2.Panel2.SuspendLayout();
      this.m_splitContainerTab2.SuspendLayout();
      this.m_tableLayoutPanelViewers.SuspendLayout();
      this.m_toolStripSeq.SuspendLayout();
      this.panelViewers.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_photoViewer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_IRViewer)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.m_panelObjectParameters.SuspendLayout();
      this.m_tabControlInfo.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.m_toolStripTab2.SuspendLayout();
      this.m_tabPage3.SuspendLayout();
      this.m_splitContainerTab3.Panel2.SuspendLayout();
      this.m_splitContainerTab3.SuspendLayout();
      this.m_toolStripTemplate.SuspendLayout();
      this.mainMenuTab2.SuspendLayout();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuSettingsSep1
      // 
      menuSettingsSep1.Name = "menuSettingsSep1";
      menuSettingsSep1.Size = new System.Drawing.Size(162, 6);
      // 
      // menuHelpSep1
      // 
      menuHelpSep1.Name = "menuHelpSep1";
      menuHelpSep1.Size = new System.Drawing.Size(234, 6);
      // 
      // menuHelpSep2
      // 
      menuHelpSep2.Name = "menuHelpSep2";
      menuHelpSep2.Size = new System.Drawing.Size(234, 6);
      // 
      // toolStripSeparator8
      // 
      toolStripSeparator8.Name = "toolStripSeparator8";
      toolStripSeparator8.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripSeparator5
      // 
      toolStripSeparator5.Name = "toolStripSeparator5";
      toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator6
      // 
      toolStripSeparator6.Name = "toolStripSeparator6";
      toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator9
      // 
      toolStripSeparator9.Name = "toolStripSeparator9";
      toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator10
      // 
      toolStripSeparator10.Name = "toolStripSeparator10";
      toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator4
      // 
      toolStripSeparator4.Name = "toolStripSeparator4";
      toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator3
      // 
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator7
      // 
      toolStripSeparator7.Name = "toolStripSeparator7";
      toolStripSeparator7.Size = new System.Drawing.Size(6, 39);
      // 
      // toolStripSeparator12
      // 
      toolStripSeparator12.Name = "toolStripSeparator12";
      toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator13
      // 
      toolStripSeparator13.Name = "toolStripSeparator13";
      toolStripSeparator13.Size = new System.Drawing.Size(146, 6);
      // 
      // toolStripSeparator14
      // 
      toolStripSeparator14.Name = "toolStripSeparator14";
      toolStripSeparator14.Size = new System.Drawing.Size(146, 6);
      // 
      // toolStripSeparator15
      // 
      toolStripSeparator15.Name = "toolStripSeparator15";
      toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripSeparator20
      // 
      toolStripSeparator20.Name = "toolStripSeparator20";
      toolStripSeparator20.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripMenuItem8
      // 
      toolStripMenuItem8.Name = "toolStripMenuItem8";
      toolStripMenuItem8.Size = new System.Drawing.Size(152, 6);
      toolStripMenuItem8.Tag = "notused";
      // 
      // toolStripSeparator19
      // 
      toolStripSeparator19.Name = "toolStripSeparator19";
      toolStripSeparator19.Size = new System.Drawing.Size(6, 20);
      // 
      // toolStripSeparator16
      // 
      toolStripSeparator16.Name = "toolStripSeparator16";
      toolStripSeparator16.Size = new System.Drawing.Size(6, 20);
      // 
      // toolStripSeparator17
      // 
      toolStripSeparator17.Name = "toolStripSeparator17";
      toolStripSeparator17.Size = new System.Drawing.Size(6, 20);
      // 
      // toolStripSeparator18
      // 
      toolStripSeparator18.Name = "toolStripSeparator18";
      toolStripSeparator18.Size = new System.Drawing.Size(6, 20);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
      // 
      // m_buttonAutoAdjustSeq
      // 
      this.m_buttonAutoAdjustSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonAutoAdjustSeq.Image")));
      this.m_buttonAutoAdjustSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonAutoAdjustSeq.Name = "m_buttonAutoAdjustSeq";
      this.m_buttonAutoAdjustSeq.Size = new System.Drawing.Size(83, 17);
      this.m_buttonAutoAdjustSeq.Tag = "autoadjust";
      this.m_buttonAutoAdjustSeq.Text = "Auto adjust";
      this.m_buttonAutoAdjustSeq.ToolTipText = "Auto adjust image when playing sequence file";
      // 
      // m_imageListReportPreview
      // 
      this.m_imageListReportPreview.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.m_imageListReportPreview.ImageSize = new System.Drawing.Size(120, 194);
      this.m_imageListReportPreview.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // BottomToolStripPanel
      // 
      this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
      this.BottomToolStripPanel.Name = "BottomToolStripPanel";
      this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
      // 
      // TopToolStripPanel
      // 
      this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
      this.TopToolStripPanel.Name = "TopToolStripPanel";
      this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
      // 
      // mainMenu
      // 
      this.mainMenu.Dock = System.Windows.Forms.DockStyle.None;
      this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuView,
            this.menuSettings,
            this.menuHelp});
      this.mainMenu.Location = new System.Drawing.Point(0, 24);
      this.mainMenu.Name = "mainMenu";
      this.mainMenu.Size = new System.Drawing.Size(856, 24);
      this.mainMenu.TabIndex = 0;
      this.mainMenu.Text = "menuStrip1";
      // 
      // menuFile
      // 
      this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNewFolder,
            this.toolStripMenuItem3,
            this.menuFileRename,
            this.menuFileDelete,
            this.menuFileProperties,
            this.toolStripMenuItem1,
            this.menuFilePageSetup,
            this.menuFilePrintPreview,
            this.menuFilePrint,
            this.menuFileSep1,
            this.menuFileSendToMail,
            this.menuFileCreateThermaCAMReport,
            this.menuFileSep2,
            this.menuFileTransferImages,
            this.menuFileSep3,
            this.menuFileExit});
      this.menuFile.Name = "menuFile";
      this.menuFile.Size = new System.Drawing.Size(35, 20);
      this.menuFile.Text = "File";
      this.menuFile.DropDownOpening += new System.EventHandler(this.menuFile_DropDownOpening);
      // 
      // menuFileNewFolder
      // 
      this.menuFileNewFolder.Name = "menuFileNewFolder";
      this.menuFileNewFolder.Size = new System.Drawing.Size(294, 22);
      this.menuFileNewFolder.Text = "New Folder";
      this.menuFileNewFolder.Click += new System.EventHandler(this.menuFileNewFolder_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      this.toolStripMenuItem3.Size = new System.Drawing.Size(291, 6);
      // 
      // menuFileRename
      // 
      this.menuFileRename.Name = "menuFileRename";
      this.menuFileRename.ShortcutKeys = System.Windows.Forms.Keys.F2;
      this.menuFileRename.Size = new System.Drawing.Size(294, 22);
      this.menuFileRename.Text = "Rename";
      this.menuFileRename.Click += new System.EventHandler(this.menuFileRename_Click);
      // 
      // menuFileDelete
      // 
      this.menuFileDelete.Name = "menuFileDelete";
      this.menuFileDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.menuFileDelete.Size = new System.Drawing.Size(294, 22);
      this.menuFileDelete.Text = "Delete";
      this.menuFileDelete.Click += new System.EventHandler(this.menuFileDelete_Click);
      // 
      // menuFileProperties
      // 
      this.menuFileProperties.Name = "menuFileProperties";
      this.menuFileProperties.Size = new System.Drawing.Size(294, 22);
      this.menuFileProperties.Text = "Properties";
      this.menuFileProperties.Click += new System.EventHandler(this.menuFileProperties_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(291, 6);
      // 
      // menuFilePageSetup
      // 
      this.menuFilePageSetup.Name = "menuFilePageSetup";
      this.menuFilePageSetup.Size = new System.Drawing.Size(294, 22);
      this.menuFilePageSetup.Text = "Page Setup...";
      this.menuFilePageSetup.Click += new System.EventHandler(this.menuFilePageSetup_Click);
      // 
      // menuFilePrintPreview
      // 
      this.menuFilePrintPreview.Name = "menuFilePrintPreview";
      this.menuFilePrintPreview.Size = new System.Drawing.Size(294, 22);
      this.menuFilePrintPreview.Text = "Print Preview...";
      this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
      // 
      // menuFilePrint
      // 
      this.menuFilePrint.Name = "menuFilePrint";
      this.menuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
      this.menuFilePrint.Size = new System.Drawing.Size(294, 22);
      this.menuFilePrint.Text = "Print";
      this.menuFilePrint.Click += new System.EventHandler(this.menuFilePrint_Click);
      // 
      // menuFileSep1
      // 
      this.menuFileSep1.Name = "menuFileSep1";
      this.menuFileSep1.Size = new System.Drawing.Size(291, 6);
      // 
      // menuFileSendToMail
      // 
      this.menuFileSendToMail.Name = "menuFileSendToMail";
      this.menuFileSendToMail.Size = new System.Drawing.Size(294, 22);
      this.menuFileSendToMail.Text = "Send To Mail Recipient";
      this.menuFileSendToMail.Click += new System.EventHandler(this.menuFileSendToMail_Click);
      // 
      // menuFileCreateThermaCAMReport
      // 
      this.menuFileCreateThermaCAMReport.Name = "menuFileCreateThermaCAMReport";
      this.menuFileCreateThermaCAMReport.Size = new System.Drawing.Size(294, 22);
      this.menuFileCreateThermaCAMReport.Text = "Create ThermaCAM report using this template";
      this.menuFileCreateThermaCAMReport.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuFileCreateThermaCAMReport_DropDownItemClicked);
      // 
      // menuFileSep2
      // 
      this.menuFileSep2.Name = "menuFileSep2";
      this.menuFileSep2.Size = new System.Drawing.Size(291, 6);
      // 
      // menuFileTransferImages
      // 
      this.menuFileTransferImages.Name = "menuFileTransferImages";
      this.menuFileTransferImages.Size = new System.Drawing.Size(294, 22);
      this.menuFileTransferImages.Text = "Transfer Images...";
      this.menuFileTransferImages.Click += new System.EventHandler(this.m_buttonTransferImages_Click);
      // 
      // menuFileSep3
      // 
      this.menuFileSep3.Name = "menuFileSep3";
      this.menuFileSep3.Size = new System.Drawing.Size(291, 6);
      // 
      // menuFileExit
      // 
      this.menuFileExit.Name = "menuFileExit";
      this.menuFileExit.Size = new System.Drawing.Size(294, 22);
      this.menuFileExit.Text = "Exit";
      this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
      // 
      // menuEdit
      // 
      this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditCopyToFolder,
            this.menuEditMoveToFolder,
            this.toolStripMenuItem2,
            this.menuEditSelectAll,
            this.menuEditInvertSelection});
      this.menuEdit.Name = "menuEdit";
      this.menuEdit.Size = new System.Drawing.Size(37, 20);
      this.menuEdit.Text = "Edit";
      this.menuEdit.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
      // 
      // menuEditCopyToFolder
      // 
      this.menuEditCopyToFolder.Name = "menuEditCopyToFolder";
      this.menuEditCopyToFolder.Size = new System.Drawing.Size(160, 22);
      this.menuEditCopyToFolder.Text = "Copy To Folder...";
      this.menuEditCopyToFolder.Click += new System.EventHandler(this.menuEditCopyToFolder_Click);
      // 
      // menuEditMoveToFolder
      // 
      this.menuEditMoveToFolder.Name = "menuEditMoveToFolder";
      this.menuEditMoveToFolder.Size = new System.Drawing.Size(160, 22);
      this.menuEditMoveToFolder.Text = "Move To Folder...";
      this.menuEditMoveToFolder.Click += new System.EventHandler(this.menuEditMoveToFolder_Click);
      // 
      // menuEditSelectAll
      // 
      this.menuEditSelectAll.Name = "menuEditSelectAll";
      this.menuEditSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.menuEditSelectAll.Size = new System.Drawing.Size(160, 22);
      this.menuEditSelectAll.Text = "Select All";
      this.menuEditSelectAll.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
      // 
      // menuEditInvertSelection
      // 
      this.menuEditInvertSelection.Name = "menuEditInvertSelection";
      this.menuEditInvertSelection.Size = new System.Drawing.Size(160, 22);
      this.menuEditInvertSelection.Text = "Invert Selection";
      this.menuEditInvertSelection.Click += new System.EventHandler(this.invertSelectionToolStripMenuItem_Click);
      // 
      // menuView
      // 
      this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuViewThumbnails,
            this.menuViewDetails});
      this.menuView.Name = "menuView";
      this.menuView.Size = new System.Drawing.Size(41, 20);
      this.menuView.Text = "View";
      // 
      // menuViewThumbnails
      // 
      this.menuViewThumbnails.Name = "menuViewThumbnails";
      this.menuViewThumbnails.Size = new System.Drawing.Size(127, 22);
      this.menuViewThumbnails.Text = "Thumbnails";
      this.menuViewThumbnails.Click += new System.EventHandler(this.menuViewThumbnails_Click);
      // 
      // menuViewDetails
      // 
      this.menuViewDetails.Name = "menuViewDetails";
      this.menuViewDetails.Size = new System.Drawing.Size(127, 22);
      this.menuViewDetails.Text = "Details";
      this.menuViewDetails.Click += new System.EventHandler(this.menuViewDetails_Click);
      // 
      // menuSettings
      // 
      this.menuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsOptions,
            menuSettingsSep1,
            this.menuSettingsSelectLanguage});
      this.menuSettings.Name = "menuSettings";
      this.menuSettings.Size = new System.Drawing.Size(58, 20);
      this.menuSettings.Text = "Settings";
      // 
      // menuSettingsOptions
      // 
      this.menuSettingsOptions.Name = "menuSettingsOptions";
      this.menuSettingsOptions.Size = new System.Drawing.Size(165, 22);
      this.menuSettingsOptions.Text = "Options...";
      this.menuSettingsOptions.Click += new System.EventHandler(this.menuSettingsOptions_Click);
      // 
      // menuSettingsSelectLanguage
      // 
      this.menuSettingsSelectLanguage.Name = "menuSettingsSelectLanguage";
      this.menuSettingsSelectLanguage.Size = new System.Drawing.Size(165, 22);
      this.menuSettingsSelectLanguage.Text = "Select Language...";
      this.menuSettingsSelectLanguage.Click += new System.EventHandler(this.menuSettingsSelectLanguage_Click);
      // 
      // menuHelp
      // 
      this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpHelp,
            this.menuHelpManual,
            menuHelpSep1,
            this.menuHelpRegister,
            menuHelpSep2,
            this.menuHelpAbout});
      this.menuHelp.Name = "menuHelp";
      this.menuHelp.Size = new System.Drawing.Size(40, 20);
      this.menuHelp.Text = "Help";
      // 
      // menuHelpHelp
      // 
      this.menuHelpHelp.Name = "menuHelpHelp";
      this.menuHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.menuHelpHelp.Size = new System.Drawing.Size(237, 22);
      this.menuHelpHelp.Text = "ThermaCAM QuickReport Help";
      this.menuHelpHelp.Click += new System.EventHandler(this.menuHelpHelp_Click);
      // 
      // menuHelpManual
      // 
      this.menuHelpManual.Name = "menuHelpManual";
      this.menuHelpManual.Size = new System.Drawing.Size(237, 22);
      this.menuHelpManual.Text = "ThermaCAM QuickReport Manual";
      this.menuHelpManual.Click += new System.EventHandler(this.menuHelpManual_Click);
      // 
      // menuHelpRegister
      // 
      this.menuHelpRegister.Name = "menuHelpRegister";
      this.menuHelpRegister.Size = new System.Drawing.Size(237, 22);
      this.menuHelpRegister.Text = "Register your camera";
      this.menuHelpRegister.Click += new System.EventHandler(this.menuHelpRegister_Click);
      // 
      // menuHelpAbout
      // 
      this.menuHelpAbout.Name = "menuHelpAbout";
      this.menuHelpAbout.Size = new System.Drawing.Size(237, 22);
      this.menuHelpAbout.Text = "About ThermaCAM QuickReport";
      this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
      // 
      // RightToolStripPanel
      // 
      this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
      this.RightToolStripPanel.Name = "RightToolStripPanel";
      this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
      // 
      // LeftToolStripPanel
      // 
      this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
      this.LeftToolStripPanel.Name = "LeftToolStripPanel";
      this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
      // 
      // ContentPanel
      // 
      this.ContentPanel.AutoScroll = true;
      this.ContentPanel.Size = new System.Drawing.Size(895, 570);
      // 
      // tabControlMain
      // 
      this.tabControlMain.Controls.Add(this.m_tabPage1);
      this.tabControlMain.Controls.Add(this.m_tabPage2);
      this.tabControlMain.Controls.Add(this.m_tabPage3);
      this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControlMain.ItemSize = new System.Drawing.Size(80, 25);
      this.tabControlMain.Location = new System.Drawing.Point(0, 0);
      this.tabControlMain.Name = "tabControlMain";
      this.tabControlMain.SelectedIndex = 0;
      this.tabControlMain.Size = new System.Drawing.Size(856, 500);
      this.tabControlMain.TabIndex = 1;
      this.tabControlMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlMain_Selecting);
      // 
      // m_tabPage1
      // 
      this.m_tabPage1.Controls.Add(this.m_splitContainerTab1);
      this.m_tabPage1.Controls.Add(this.m_toolStripTab1);
      this.m_tabPage1.Location = new System.Drawing.Point(4, 29);
      this.m_tabPage1.Margin = new System.Windows.Forms.Padding(0);
      this.m_tabPage1.Name = "m_tabPage1";
      this.m_tabPage1.Size = new System.Drawing.Size(848, 467);
      this.m_tabPage1.TabIndex = 0;
      this.m_tabPage1.Text = "Organize";
      this.m_tabPage1.UseVisualStyleBackColor = true;
      this.m_tabPage1.Leave += new System.EventHandler(this.tabPage1_Leave);
      this.m_tabPage1.Enter += new System.EventHandler(this.tabPage1_Enter);
      // 
      // m_splitContainerTab1
      // 
      this.m_splitContainerTab1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_splitContainerTab1.Location = new System.Drawing.Point(0, 39);
      this.m_splitContainerTab1.Margin = new System.Windows.Forms.Padding(0);
      this.m_splitContainerTab1.Name = "m_splitContainerTab1";
      this.m_splitContainerTab1.Panel1.Controls.Add(this.m_folderView);
      this.m_splitContainerTab1.Panel2.Controls.Add(this.m_fileView);
      this.m_splitContainerTab1.Size = new System.Drawing.Size(848, 428);
      this.m_splitContainerTab1.SplitterDistance = 180;
      this.m_splitContainerTab1.TabIndex = 0;
      // 
      // m_folderView
      // 
      this.m_folderView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_folderView.FileView = this.m_fileView;
      this.m_folderView.Location = new System.Drawing.Point(0, 0);
      this.m_folderView.Name = "m_folderView";
      this.m_folderView.Size = new System.Drawing.Size(180, 428);
      this.m_folderView.TabIndex = 0;
      this.m_folderView.Text = "folderView1";
      this.m_folderView.NodeAdd += new LogicNP.FolderViewControl.NodeAddHandler(this.m_folderView_NodeAdd);
      // 
      // m_fileView
      // 
      this.m_fileView.AllowFileExecution = false;
      this.m_fileView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_fileView.Location = new System.Drawing.Point(0, 0);
      this.m_fileView.Name = "m_fileView";
      this.m_fileView.ShowContextMenus = false;
      this.m_fileView.ShowFolders = false;
      this.m_fileView.ShowGridLines = true;
      this.m_fileView.ShowHiddenItems = false;
      this.m_fileView.ShowSpecialFolders = false;
      this.m_fileView.Size = new System.Drawing.Size(664, 428);
      this.m_fileView.TabIndex = 0;
      this.m_fileView.Text = "fileView1";
      this.m_fileView.AfterSelectionChange += new LogicNP.FileViewControl.AfterSelectionChangeEventHandler(this.m_fileView_AfterSelectionChange);
      this.m_fileView.AfterItemAdd += new LogicNP.FileViewControl.AfterItemAddEventHandler(this.m_fileView_AfterItemAdd);
      this.m_fileView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fileView_DoubleClick);
      this.m_fileView.AfterFill += new LogicNP.FileViewControl.AfterFillEventHandler(this.m_fileView_AfterFill);
      // 
      // m_toolStripTab1
      // 
      this.m_toolStripTab1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.m_toolStripTab1.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.m_toolStripTab1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_buttonTransferImages,
            toolStripSeparator8,
            this.m_buttonPrintThumbnails,
            toolStripSeparator7,
            this.m_dropdownThumbnailSize});
      this.m_toolStripTab1.Location = new System.Drawing.Point(0, 0);
      this.m_toolStripTab1.Name = "m_toolStripTab1";
      this.m_toolStripTab1.Size = new System.Drawing.Size(848, 39);
      this.m_toolStripTab1.TabIndex = 2;
      this.m_toolStripTab1.Text = "toolStrip1";
      // 
      // m_buttonTransferImages
      // 
      this.m_buttonTransferImages.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonTransferImages.Image")));
      this.m_buttonTransferImages.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonTransferImages.Name = "m_buttonTransferImages";
      this.m_buttonTransferImages.Size = new System.Drawing.Size(120, 36);
      this.m_buttonTransferImages.Text = "Transfer images";
      this.m_buttonTransferImages.ToolTipText = "Transfer images from your camera";
      this.m_buttonTransferImages.Click += new System.EventHandler(this.m_buttonTransferImages_Click);
      // 
      // m_buttonPrintThumbnails
      // 
      this.m_buttonPrintThumbnails.Enabled = false;
      this.m_buttonPrintThumbnails.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonPrintThumbnails.Image")));
      this.m_buttonPrintThumbnails.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonPrintThumbnails.Name = "m_buttonPrintThumbnails";
      this.m_buttonPrintThumbnails.Size = new System.Drawing.Size(144, 36);
      this.m_buttonPrintThumbnails.Text = "Print selected images";
      this.m_buttonPrintThumbnails.Click += new System.EventHandler(this.menuFilePrint_Click);
      // 
      // m_dropdownThumbnailSize
      // 
      this.m_dropdownThumbnailSize.Image = ((System.Drawing.Image)(resources.GetObject("m_dropdownThumbnailSize.Image")));
      this.m_dropdownThumbnailSize.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropdownThumbnailSize.Name = "m_dropdownThumbnailSize";
      this.m_dropdownThumbnailSize.Size = new System.Drawing.Size(121, 36);
      this.m_dropdownThumbnailSize.Text = "Thumbnail size";
      this.m_dropdownThumbnailSize.ToolTipText = "Change thumbnail size";
      // 
      // m_tabPage2
      // 
      this.m_tabPage2.Controls.Add(this.m_splitContainerTab2);
      this.m_tabPage2.Controls.Add(this.m_toolStripTab2);
      this.m_tabPage2.Location = new System.Drawing.Point(4, 29);
      this.m_tabPage2.Name = "m_tabPage2";
      this.m_tabPage2.Size = new System.Drawing.Size(848, 467);
      this.m_tabPage2.TabIndex = 1;
      this.m_tabPage2.Text = "Analyze";
      this.m_tabPage2.UseVisualStyleBackColor = true;
      this.m_tabPage2.Validating += new System.ComponentModel.CancelEventHandler(this.m_tabPage2_Validating);
      this.m_tabPage2.Leave += new System.EventHandler(this.tabPage2_Leave);
      this.m_tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
      // 
      // m_splitContainerTab2
      // 
      this.m_splitContainerTab2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_splitContainerTab2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.m_splitContainerTab2.IsSplitterFixed = true;
      this.m_splitContainerTab2.Location = new System.Drawing.Point(0, 25);
      this.m_splitContainerTab2.Name = "m_splitContainerTab2";
      this.m_splitContainerTab2.Panel1.Controls.Add(this.m_tableLayoutPanelViewers);
      this.m_splitContainerTab2.Panel2.AutoScroll = true;
      this.m_splitContainerTab2.Panel2.BackColor = System.Drawing.Color.Gainsboro;
      this.m_splitContainerTab2.Panel2.Controls.Add(this.tableLayoutPanel1);
      this.m_splitContainerTab2.Size = new System.Drawing.Size(848, 442);
      this.m_splitContainerTab2.SplitterDistance = 517;
      this.m_splitContainerTab2.TabIndex = 4;
      // 
      // m_tableLayoutPanelViewers
      // 
      this.m_tableLayoutPanelViewers.ColumnCount = 1;
      this.m_tableLayoutPanelViewers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableLayoutPanelViewers.Controls.Add(this.m_toolStripSeq, 0, 0);
      this.m_tableLayoutPanelViewers.Controls.Add(this.panelViewers, 0, 1);
      this.m_tableLayoutPanelViewers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tableLayoutPanelViewers.Location = new System.Drawing.Point(0, 0);
      this.m_tableLayoutPanelViewers.Name = "m_tableLayoutPanelViewers";
      this.m_tableLayoutPanelViewers.RowCount = 2;
      this.m_tableLayoutPanelViewers.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tableLayoutPanelViewers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableLayoutPanelViewers.Size = new System.Drawing.Size(517, 442);
      this.m_tableLayoutPanelViewers.TabIndex = 4;
      // 
      // m_toolStripSeq
      // 
      this.m_toolStripSeq.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_toolStripSeq.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.m_toolStripSeq.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_buttonAutoAdjustSeq,
            toolStripSeparator19,
            this.m_buttonGotoStartOfSeq,
            this.m_buttonGotoEndOfSeq,
            toolStripSeparator16,
            this.m_buttonPlaySeqReversed,
            this.m_buttonPlaySeqForward,
            this.m_buttonPauseSeq,
            this.m_buttonStopSeq,
            toolStripSeparator17,
            this.m_buttonRepeatSeq,
            toolStripSeparator18,
            this.m_SeqPosDropdown});
      this.m_toolStripSeq.Location = new System.Drawing.Point(0, 0);
      this.m_toolStripSeq.Name = "m_toolStripSeq";
      this.m_toolStripSeq.Size = new System.Drawing.Size(625, 20);
      this.m_toolStripSeq.TabIndex = 3;
      this.m_toolStripSeq.Text = "toolStrip1";
      this.m_toolStripSeq.Visible = false;
      // 
      // m_buttonGotoStartOfSeq
      // 
      this.m_buttonGotoStartOfSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonGotoStartOfSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonGotoStartOfSeq.Image")));
      this.m_buttonGotoStartOfSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonGotoStartOfSeq.Name = "m_buttonGotoStartOfSeq";
      this.m_buttonGotoStartOfSeq.Size = new System.Drawing.Size(23, 17);
      this.m_buttonGotoStartOfSeq.Tag = "beg";
      this.m_buttonGotoStartOfSeq.ToolTipText = "Goto beginning of sequence file";
      // 
      // m_buttonGotoEndOfSeq
      // 
      this.m_buttonGotoEndOfSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonGotoEndOfSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonGotoEndOfSeq.Image")));
      this.m_buttonGotoEndOfSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonGotoEndOfSeq.Name = "m_buttonGotoEndOfSeq";
      this.m_buttonGotoEndOfSeq.Size = new System.Drawing.Size(23, 17);
      this.m_buttonGotoEndOfSeq.Tag = "end";
      this.m_buttonGotoEndOfSeq.ToolTipText = "Goto end of sequence file";
      // 
      // m_buttonPlaySeqReversed
      // 
      this.m_buttonPlaySeqReversed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonPlaySeqReversed.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonPlaySeqReversed.Image")));
      this.m_buttonPlaySeqReversed.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonPlaySeqReversed.Name = "m_buttonPlaySeqReversed";
      this.m_buttonPlaySeqReversed.Size = new System.Drawing.Size(23, 17);
      this.m_buttonPlaySeqReversed.Tag = "playrev";
      this.m_buttonPlaySeqReversed.ToolTipText = "Play sequence file reversed";
      // 
      // m_buttonPlaySeqForward
      // 
      this.m_buttonPlaySeqForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonPlaySeqForward.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonPlaySeqForward.Image")));
      this.m_buttonPlaySeqForward.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonPlaySeqForward.Name = "m_buttonPlaySeqForward";
      this.m_buttonPlaySeqForward.Size = new System.Drawing.Size(23, 17);
      this.m_buttonPlaySeqForward.Tag = "playfwd";
      this.m_buttonPlaySeqForward.ToolTipText = "Play sequence file forward";
      // 
      // m_buttonPauseSeq
      // 
      this.m_buttonPauseSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonPauseSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonPauseSeq.Image")));
      this.m_buttonPauseSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonPauseSeq.Name = "m_buttonPauseSeq";
      this.m_buttonPauseSeq.Size = new System.Drawing.Size(23, 17);
      this.m_buttonPauseSeq.Tag = "pause";
      this.m_buttonPauseSeq.ToolTipText = "Pause sequence file";
      // 
      // m_buttonStopSeq
      // 
      this.m_buttonStopSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonStopSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonStopSeq.Image")));
      this.m_buttonStopSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonStopSeq.Name = "m_buttonStopSeq";
      this.m_buttonStopSeq.Size = new System.Drawing.Size(23, 17);
      this.m_buttonStopSeq.Tag = "stop";
      this.m_buttonStopSeq.ToolTipText = "Stop sequence file";
      // 
      // m_buttonRepeatSeq
      // 
      this.m_buttonRepeatSeq.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonRepeatSeq.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonRepeatSeq.Image")));
      this.m_buttonRepeatSeq.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonRepeatSeq.Name = "m_buttonRepeatSeq";
      this.m_buttonRepeatSeq.Size = new System.Drawing.Size(23, 17);
      this.m_buttonRepeatSeq.Tag = "repeat";
      this.m_buttonRepeatSeq.ToolTipText = "Auto repeat sequence file";
      // 
      // m_SeqPosDropdown
      // 
      this.m_SeqPosDropdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_SeqPosDropdown.Image = ((System.Drawing.Image)(resources.GetObject("m_SeqPosDropdown.Image")));
      this.m_SeqPosDropdown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_SeqPosDropdown.Name = "m_SeqPosDropdown";
      this.m_SeqPosDropdown.Size = new System.Drawing.Size(81, 17);
      this.m_SeqPosDropdown.Tag = "nav";
      this.m_SeqPosDropdown.Text = "Image x of y";
      this.m_SeqPosDropdown.ToolTipText = " ";
      // 
      // panelViewers
      // 
      this.panelViewers.Controls.Add(this.m_photoViewer);
      this.panelViewers.Controls.Add(this.m_IRViewer);
      this.panelViewers.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelViewers.Location = new System.Drawing.Point(3, 3);
      this.panelViewers.Name = "panelViewers";
      this.panelViewers.Size = new System.Drawing.Size(511, 436);
      this.panelViewers.TabIndex = 4;
      // 
      // m_photoViewer
      // 
      this.m_photoViewer.BackColor = System.Drawing.Color.Transparent;
      this.m_photoViewer.ImageDescription = null;
      this.m_photoViewer.Location = new System.Drawing.Point(64, 36);
      this.m_photoViewer.Name = "m_photoViewer";
      this.m_photoViewer.Size = new System.Drawing.Size(100, 84);
      this.m_photoViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.m_photoViewer.TabIndex = 1;
      this.m_photoViewer.TabStop = false;
      this.m_photoViewer.VisibleChanged += new System.EventHandler(this.m_photoViewer_VisibleChanged);
      // 
      // m_IRViewer
      // 
      this.m_IRViewer.Enabled = true;
      this.m_IRViewer.Location = new System.Drawing.Point(221, 29);
      this.m_IRViewer.Name = "m_IRViewer";
      this.m_IRViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_IRViewer.OcxState")));
      this.m_IRViewer.Size = new System.Drawing.Size(399, 260);
      this.m_IRViewer.TabIndex = 2;
      this.m_IRViewer.MeasurementAdded += new AxIRViewerLib._IIRViewerEvents_MeasurementAddedEventHandler(this.m_IRViewer_MeasurementAdded);
      this.m_IRViewer.MeasurementUpdated += new AxIRViewerLib._IIRViewerEvents_MeasurementUpdatedEventHandler(this.m_IRViewer_MeasurementUpdated);
      this.m_IRViewer.VisibleChanged += new System.EventHandler(this.m_IRViewer_VisibleChanged);
      this.m_IRViewer.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.m_IRViewer_PreviewKeyDown);
      this.m_IRViewer.ImageUpdated += new System.EventHandler(this.m_IRViewer_ImageUpdated);
      this.m_IRViewer.LSUpdated += new System.EventHandler(this.m_IRViewer_LSUpdated);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.m_panelObjectParameters, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.m_tabControlInfo, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.m_measurementPanel, 0, 3);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 4;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 114F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 187F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(327, 442);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.m_labelLensValue);
      this.panel1.Controls.Add(this.m_labelInfoCameraTypeValue);
      this.panel1.Controls.Add(this.m_LabelInfoLens);
      this.panel1.Controls.Add(this.m_labelInfoCreatedValue);
      this.panel1.Controls.Add(this.m_labelInfoSizeValue);
      this.panel1.Controls.Add(this.m_labelInfoCameraType);
      this.panel1.Controls.Add(this.m_labelInfoCreated);
      this.panel1.Controls.Add(this.m_labelInfoSize);
      this.panel1.Controls.Add(this.m_labelInfoFileName);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(3, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(321, 108);
      this.panel1.TabIndex = 0;
      // 
      // m_labelLensValue
      // 
      this.m_labelLensValue.BackColor = System.Drawing.Color.Gainsboro;
      this.m_labelLensValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_labelLensValue.Location = new System.Drawing.Point(117, 83);
      this.m_labelLensValue.Margin = new System.Windows.Forms.Padding(2);
      this.m_labelLensValue.Name = "m_labelLensValue";
      this.m_labelLensValue.ReadOnly = true;
      this.m_labelLensValue.Size = new System.Drawing.Size(122, 13);
      this.m_labelLensValue.TabIndex = 7;
      // 
      // m_labelInfoCameraTypeValue
      // 
      this.m_labelInfoCameraTypeValue.BackColor = System.Drawing.Color.Gainsboro;
      this.m_labelInfoCameraTypeValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_labelInfoCameraTypeValue.Location = new System.Drawing.Point(117, 63);
      this.m_labelInfoCameraTypeValue.Margin = new System.Windows.Forms.Padding(2);
      this.m_labelInfoCameraTypeValue.Name = "m_labelInfoCameraTypeValue";
      this.m_labelInfoCameraTypeValue.ReadOnly = true;
      this.m_labelInfoCameraTypeValue.Size = new System.Drawing.Size(122, 13);
      this.m_labelInfoCameraTypeValue.TabIndex = 6;
      // 
      // m_LabelInfoLens
      // 
      this.m_LabelInfoLens.Location = new System.Drawing.Point(6, 81);
      this.m_LabelInfoLens.Name = "m_LabelInfoLens";
      this.m_LabelInfoLens.Size = new System.Drawing.Size(104, 18);
      this.m_LabelInfoLens.TabIndex = 5;
      this.m_LabelInfoLens.Text = "Lens";
      this.m_LabelInfoLens.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_labelInfoCreatedValue
      // 
      this.m_labelInfoCreatedValue.BackColor = System.Drawing.Color.Gainsboro;
      this.m_labelInfoCreatedValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_labelInfoCreatedValue.Location = new System.Drawing.Point(117, 44);
      this.m_labelInfoCreatedValue.Margin = new System.Windows.Forms.Padding(2);
      this.m_labelInfoCreatedValue.Name = "m_labelInfoCreatedValue";
      this.m_labelInfoCreatedValue.ReadOnly = true;
      this.m_labelInfoCreatedValue.Size = new System.Drawing.Size(122, 13);
      this.m_labelInfoCreatedValue.TabIndex = 9;
      // 
      // m_labelInfoSizeValue
      // 
      this.m_labelInfoSizeValue.BackColor = System.Drawing.Color.Gainsboro;
      this.m_labelInfoSizeValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_labelInfoSizeValue.Location = new System.Drawing.Point(117, 24);
      this.m_labelInfoSizeValue.Margin = new System.Windows.Forms.Padding(2);
      this.m_labelInfoSizeValue.Name = "m_labelInfoSizeValue";
      this.m_labelInfoSizeValue.ReadOnly = true;
      this.m_labelInfoSizeValue.Size = new System.Drawing.Size(122, 13);
      this.m_labelInfoSizeValue.TabIndex = 8;
      // 
      // m_labelInfoCameraType
      // 
      this.m_labelInfoCameraType.Location = new System.Drawing.Point(6, 62);
      this.m_labelInfoCameraType.Name = "m_labelInfoCameraType";
      this.m_labelInfoCameraType.Size = new System.Drawing.Size(104, 18);
      this.m_labelInfoCameraType.TabIndex = 1;
      this.m_labelInfoCameraType.Text = "Camera";
      this.m_labelInfoCameraType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_labelInfoCreated
      // 
      this.m_labelInfoCreated.Location = new System.Drawing.Point(6, 42);
      this.m_labelInfoCreated.Name = "m_labelInfoCreated";
      this.m_labelInfoCreated.Size = new System.Drawing.Size(104, 18);
      this.m_labelInfoCreated.TabIndex = 1;
      this.m_labelInfoCreated.Text = "Created";
      this.m_labelInfoCreated.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_labelInfoSize
      // 
      this.m_labelInfoSize.Location = new System.Drawing.Point(6, 22);
      this.m_labelInfoSize.Name = "m_labelInfoSize";
      this.m_labelInfoSize.Size = new System.Drawing.Size(104, 18);
      this.m_labelInfoSize.TabIndex = 0;
      this.m_labelInfoSize.Text = "Size";
      this.m_labelInfoSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_labelInfoFileName
      // 
      this.m_labelInfoFileName.AutoSize = true;
      this.m_labelInfoFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.m_labelInfoFileName.Location = new System.Drawing.Point(6, 4);
      this.m_labelInfoFileName.Name = "m_labelInfoFileName";
      this.m_labelInfoFileName.Size = new System.Drawing.Size(0, 15);
      this.m_labelInfoFileName.TabIndex = 0;
      // 
      // m_panelObjectParameters
      // 
      this.m_panelObjectParameters.Controls.Add(this.m_imageDescriptionPanel);
      this.m_panelObjectParameters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_panelObjectParameters.Location = new System.Drawing.Point(3, 117);
      this.m_panelObjectParameters.Name = "m_panelObjectParameters";
      this.m_panelObjectParameters.Size = new System.Drawing.Size(321, 70);
      this.m_panelObjectParameters.TabIndex = 1;
      // 
      // m_imageDescriptionPanel
      // 
      this.m_imageDescriptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_imageDescriptionPanel.Location = new System.Drawing.Point(0, 0);
      this.m_imageDescriptionPanel.Margin = new System.Windows.Forms.Padding(4);
      this.m_imageDescriptionPanel.Name = "m_imageDescriptionPanel";
      this.m_imageDescriptionPanel.Size = new System.Drawing.Size(321, 70);
      this.m_imageDescriptionPanel.TabIndex = 0;
      this.m_imageDescriptionPanel.ImageDescriptionChanged += new VALVOBEX.QuickReport.Controls.ImageDescriptionPanel.ImageDescriptionChangedEventHandler(this.m_imageDescriptionPanel_ImageDescriptionChanged);
      // 
      // m_tabControlInfo
      // 
      this.m_tabControlInfo.Controls.Add(this.tabPage1);
      this.m_tabControlInfo.Controls.Add(this.tabPage2);
      this.m_tabControlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tabControlInfo.Location = new System.Drawing.Point(2, 192);
      this.m_tabControlInfo.Margin = new System.Windows.Forms.Padding(2);
      this.m_tabControlInfo.Name = "m_tabControlInfo";
      this.m_tabControlInfo.SelectedIndex = 0;
      this.m_tabControlInfo.Size = new System.Drawing.Size(323, 183);
      this.m_tabControlInfo.TabIndex = 3;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.tableLayoutPanel2);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Margin = new System.Windows.Forms.Padding(2);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(2);
      this.tabPage1.Size = new System.Drawing.Size(315, 157);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Text comments";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel2.Controls.Add(this.m_textCommentsPanel, 0, 0);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 2);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 1;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(311, 153);
      this.tableLayoutPanel2.TabIndex = 1;
      // 
      // m_textCommentsPanel
      // 
      this.m_textCommentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_textCommentsPanel.Location = new System.Drawing.Point(3, 3);
      this.m_textCommentsPanel.Name = "m_textCommentsPanel";
      this.m_textCommentsPanel.Size = new System.Drawing.Size(305, 147);
      this.m_textCommentsPanel.TabIndex = 0;
      this.m_textCommentsPanel.ApplyTextComments += new VALVOBEX.QuickReport.Controls.TextCommentsPanel.ApplyTextCommentsEventHandler(this.m_textCommentsPanel_ApplyTextComments);
      this.m_textCommentsPanel.TextCommentChanged += new VALVOBEX.QuickReport.Controls.TextCommentsPanel.TextCommentChangedEventHandler(this.m_textCommentsPanel_TextCommentChanged);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.m_objectParametersPanel);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Margin = new System.Windows.Forms.Padding(2);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(2);
      this.tabPage2.Size = new System.Drawing.Size(315, 157);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Object parameters";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // m_objectParametersPanel
      // 
      this.m_objectParametersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_objectParametersPanel.Location = new System.Drawing.Point(2, 2);
      this.m_objectParametersPanel.Margin = new System.Windows.Forms.Padding(4);
      this.m_objectParametersPanel.Name = "m_objectParametersPanel";
      this.m_objectParametersPanel.Size = new System.Drawing.Size(311, 153);
      this.m_objectParametersPanel.TabIndex = 0;
      this.m_objectParametersPanel.ApplyObjectParameters += new ObjectParametersPanel.ApplyObjectParametersEventHandler(this.m_objectParametersPanel_ApplyObjectParameters);
      this.m_objectParametersPanel.ObjectParametersChanged += new ObjectParametersPanel.ObjectParametersChangedEventHandler(this.m_objectParametersPanel_ObjectParametersChanged);
      // 
      // m_measurementPanel
      // 
      this.m_measurementPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_measurementPanel.Location = new System.Drawing.Point(4, 381);
      this.m_measurementPanel.Margin = new System.Windows.Forms.Padding(4);
      this.m_measurementPanel.Name = "m_measurementPanel";
      this.m_measurementPanel.Size = new System.Drawing.Size(319, 57);
      this.m_measurementPanel.TabIndex = 2;
      // 
      // m_toolStripTab2
      // 
      this.m_toolStripTab2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.m_toolStripTab2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_buttonSaveImage,
            toolStripSeparator12,
            this.m_buttonSelect,
            this.m_buttonFlyingSpot,
            this.m_buttonSpot,
            this.m_buttonArea,
            this.m_buttonLine,
            this.m_dropdownIso,
            this.m_buttonDeleteSymbol,
            toolStripSeparator5,
            this.m_dropdownPalette,
            this.toolStripSeparator11,
            this.m_buttonAutoAdjust,
            toolStripSeparator6,
            this.m_dropdownZoom,
            toolStripSeparator9,
            this.m_buttonRotateLeft,
            this.m_buttonRotateRight,
            toolStripSeparator10,
            this.m_buttonFirst,
            this.m_buttonPrevious,
            this.m_labelImagePosition,
            this.m_buttonNext,
            this.m_buttonLast,
            toolStripSeparator15,
            this.m_buttonVoice,
            toolStripSeparator20,
            this.m_buttonExcelExport,
            this.m_buttonImageFusion});
      this.m_toolStripTab2.Location = new System.Drawing.Point(0, 0);
      this.m_toolStripTab2.Name = "m_toolStripTab2";
      this.m_toolStripTab2.Size = new System.Drawing.Size(848, 25);
      this.m_toolStripTab2.TabIndex = 2;
      this.m_toolStripTab2.Text = "toolStrip1";
      this.m_toolStripTab2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_buttonVoice_MouseMove);
      // 
      // m_buttonSaveImage
      // 
      this.m_buttonSaveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonSaveImage.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonSaveImage.Image")));
      this.m_buttonSaveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonSaveImage.Name = "m_buttonSaveImage";
      this.m_buttonSaveImage.Size = new System.Drawing.Size(23, 22);
      this.m_buttonSaveImage.Text = "toolStripButton1";
      this.m_buttonSaveImage.ToolTipText = "Save changes made to this image";
      this.m_buttonSaveImage.Click += new System.EventHandler(this.m_buttonSaveImage_Click);
      // 
      // m_buttonSelect
      // 
      this.m_buttonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonSelect.Image")));
      this.m_buttonSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonSelect.Name = "m_buttonSelect";
      this.m_buttonSelect.Size = new System.Drawing.Size(23, 22);
      this.m_buttonSelect.ToolTipText = "Select tool";
      this.m_buttonSelect.Click += new System.EventHandler(this.m_buttonSelect_Click);
      // 
      // m_buttonFlyingSpot
      // 
      this.m_buttonFlyingSpot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonFlyingSpot.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonFlyingSpot.Image")));
      this.m_buttonFlyingSpot.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonFlyingSpot.Name = "m_buttonFlyingSpot";
      this.m_buttonFlyingSpot.Size = new System.Drawing.Size(23, 22);
      this.m_buttonFlyingSpot.ToolTipText = "Flying spotmeter tool";
      this.m_buttonFlyingSpot.Click += new System.EventHandler(this.m_buttonFlyingSpot_Click);
      // 
      // m_buttonSpot
      // 
      this.m_buttonSpot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonSpot.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonSpot.Image")));
      this.m_buttonSpot.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonSpot.Name = "m_buttonSpot";
      this.m_buttonSpot.Size = new System.Drawing.Size(23, 22);
      this.m_buttonSpot.ToolTipText = "Spotmeter tool";
      this.m_buttonSpot.Click += new System.EventHandler(this.m_buttonSpot_Click);
      // 
      // m_buttonArea
      // 
      this.m_buttonArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonArea.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonArea.Image")));
      this.m_buttonArea.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonArea.Name = "m_buttonArea";
      this.m_buttonArea.Size = new System.Drawing.Size(23, 22);
      this.m_buttonArea.ToolTipText = "Area tool";
      this.m_buttonArea.Click += new System.EventHandler(this.m_buttonArea_Click);
      // 
      // m_buttonLine
      // 
      this.m_buttonLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonLine.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonLine.Image")));
      this.m_buttonLine.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonLine.Name = "m_buttonLine";
      this.m_buttonLine.Size = new System.Drawing.Size(23, 22);
      this.m_buttonLine.ToolTipText = "Line tool";
      this.m_buttonLine.Click += new System.EventHandler(this.m_buttonLine_Click);
      // 
      // m_dropdownIso
      // 
      this.m_dropdownIso.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_dropdownIso.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuIsoAbove,
            this.menuIsoInterval,
            this.menuIsoBelow,
            this.menuIsoDewpoint,
            this.menuIsoInsulation,
            toolStripMenuItem8,
            this.menuAlarmSettings});
      this.m_dropdownIso.Image = ((System.Drawing.Image)(resources.GetObject("m_dropdownIso.Image")));
      this.m_dropdownIso.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropdownIso.Name = "m_dropdownIso";
      this.m_dropdownIso.Size = new System.Drawing.Size(29, 22);
      this.m_dropdownIso.ToolTipText = "Isotherm and alarm tools";
      this.m_dropdownIso.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_dropdownIso_DropDownItemClicked);
      this.m_dropdownIso.DropDownOpening += new System.EventHandler(this.m_dropdownIso_DropDownOpening);
      // 
      // menuIsoAbove
      // 
      this.menuIsoAbove.Image = ((System.Drawing.Image)(resources.GetObject("menuIsoAbove.Image")));
      this.menuIsoAbove.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuIsoAbove.Name = "menuIsoAbove";
      this.menuIsoAbove.Size = new System.Drawing.Size(155, 22);
      this.menuIsoAbove.Tag = "above";
      this.menuIsoAbove.Text = "Above";
      // 
      // menuIsoInterval
      // 
      this.menuIsoInterval.Image = ((System.Drawing.Image)(resources.GetObject("menuIsoInterval.Image")));
      this.menuIsoInterval.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuIsoInterval.Name = "menuIsoInterval";
      this.menuIsoInterval.Size = new System.Drawing.Size(155, 22);
      this.menuIsoInterval.Tag = "interval";
      this.menuIsoInterval.Text = "Interval";
      // 
      // menuIsoBelow
      // 
      this.menuIsoBelow.Image = ((System.Drawing.Image)(resources.GetObject("menuIsoBelow.Image")));
      this.menuIsoBelow.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuIsoBelow.Name = "menuIsoBelow";
      this.menuIsoBelow.Size = new System.Drawing.Size(155, 22);
      this.menuIsoBelow.Tag = "below";
      this.menuIsoBelow.Text = "Below";
      // 
      // menuIsoDewpoint
      // 
      this.menuIsoDewpoint.Image = ((System.Drawing.Image)(resources.GetObject("menuIsoDewpoint.Image")));
      this.menuIsoDewpoint.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuIsoDewpoint.Name = "menuIsoDewpoint";
      this.menuIsoDewpoint.Size = new System.Drawing.Size(155, 22);
      this.menuIsoDewpoint.Tag = "dewpoint";
      this.menuIsoDewpoint.Text = "Dewpoint Alarm";
      // 
      // menuIsoInsulation
      // 
      this.menuIsoInsulation.Image = ((System.Drawing.Image)(resources.GetObject("menuIsoInsulation.Image")));
      this.menuIsoInsulation.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuIsoInsulation.Name = "menuIsoInsulation";
      this.menuIsoInsulation.Size = new System.Drawing.Size(155, 22);
      this.menuIsoInsulation.Tag = "insulation";
      this.menuIsoInsulation.Text = "Insulation Alarm";
      // 
      // menuAlarmSettings
      // 
      this.menuAlarmSettings.Name = "menuAlarmSettings";
      this.menuAlarmSettings.Size = new System.Drawing.Size(155, 22);
      this.menuAlarmSettings.Tag = "alarmsettings";
      this.menuAlarmSettings.Text = "Alarm Settings...";
      // 
      // m_buttonDeleteSymbol
      // 
      this.m_buttonDeleteSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonDeleteSymbol.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonDeleteSymbol.Image")));
      this.m_buttonDeleteSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonDeleteSymbol.Name = "m_buttonDeleteSymbol";
      this.m_buttonDeleteSymbol.Size = new System.Drawing.Size(23, 22);
      this.m_buttonDeleteSymbol.ToolTipText = "Delete selected measurement";
      this.m_buttonDeleteSymbol.Click += new System.EventHandler(this.m_buttonDeleteSymbol_Click);
      // 
      // m_dropdownPalette
      // 
      this.m_dropdownPalette.Image = ((System.Drawing.Image)(resources.GetObject("m_dropdownPalette.Image")));
      this.m_dropdownPalette.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropdownPalette.Name = "m_dropdownPalette";
      this.m_dropdownPalette.Size = new System.Drawing.Size(70, 22);
      this.m_dropdownPalette.Text = "Palette";
      this.m_dropdownPalette.ToolTipText = "Select palette for image";
      this.m_dropdownPalette.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_dropdownPalette_DropDownItemClicked);
      // 
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
      // 
      // m_buttonAutoAdjust
      // 
      this.m_buttonAutoAdjust.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonAutoAdjust.Image")));
      this.m_buttonAutoAdjust.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonAutoAdjust.Name = "m_buttonAutoAdjust";
      this.m_buttonAutoAdjust.Size = new System.Drawing.Size(83, 22);
      this.m_buttonAutoAdjust.Text = "Auto adjust";
      this.m_buttonAutoAdjust.ToolTipText = "Auto adjust the image";
      this.m_buttonAutoAdjust.Click += new System.EventHandler(this.m_buttonAutoAdjust_Click);
      // 
      // m_dropdownZoom
      // 
      this.m_dropdownZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZoom1x,
            this.menuZoom2x,
            this.menuZoom4x,
            this.menuZoom8x,
            this.menuZoomxx});
      this.m_dropdownZoom.Image = ((System.Drawing.Image)(resources.GetObject("m_dropdownZoom.Image")));
      this.m_dropdownZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropdownZoom.Name = "m_dropdownZoom";
      this.m_dropdownZoom.Size = new System.Drawing.Size(62, 22);
      this.m_dropdownZoom.Text = "Zoom";
      this.m_dropdownZoom.ToolTipText = "Change image zoom factor";
      this.m_dropdownZoom.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_dropdownZoom_DropDownItemClicked);
      this.m_dropdownZoom.DropDownOpening += new System.EventHandler(this.m_dropdownZoom_DropDownOpening);
      // 
      // menuZoom1x
      // 
      this.menuZoom1x.Name = "menuZoom1x";
      this.menuZoom1x.Size = new System.Drawing.Size(86, 22);
      this.menuZoom1x.Tag = "1";
      this.menuZoom1x.Text = "1x";
      // 
      // menuZoom2x
      // 
      this.menuZoom2x.Name = "menuZoom2x";
      this.menuZoom2x.Size = new System.Drawing.Size(86, 22);
      this.menuZoom2x.Tag = "2";
      this.menuZoom2x.Text = "2x";
      // 
      // menuZoom4x
      // 
      this.menuZoom4x.Name = "menuZoom4x";
      this.menuZoom4x.Size = new System.Drawing.Size(86, 22);
      this.menuZoom4x.Tag = "4";
      this.menuZoom4x.Text = "4x";
      // 
      // menuZoom8x
      // 
      this.menuZoom8x.Name = "menuZoom8x";
      this.menuZoom8x.Size = new System.Drawing.Size(86, 22);
      this.menuZoom8x.Tag = "8";
      this.menuZoom8x.Text = "8x";
      // 
      // menuZoomxx
      // 
      this.menuZoomxx.Name = "menuZoomxx";
      this.menuZoomxx.Size = new System.Drawing.Size(86, 22);
      this.menuZoomxx.Tag = "xx";
      this.menuZoomxx.Text = "xx";
      // 
      // m_buttonRotateLeft
      // 
      this.m_buttonRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonRotateLeft.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonRotateLeft.Image")));
      this.m_buttonRotateLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonRotateLeft.Name = "m_buttonRotateLeft";
      this.m_buttonRotateLeft.Size = new System.Drawing.Size(23, 22);
      this.m_buttonRotateLeft.ToolTipText = "Rotate image left";
      this.m_buttonRotateLeft.Click += new System.EventHandler(this.m_buttonRotateLeft_Click);
      // 
      // m_buttonRotateRight
      // 
      this.m_buttonRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonRotateRight.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonRotateRight.Image")));
      this.m_buttonRotateRight.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonRotateRight.Name = "m_buttonRotateRight";
      this.m_buttonRotateRight.Size = new System.Drawing.Size(23, 22);
      this.m_buttonRotateRight.ToolTipText = "Rotate image right";
      this.m_buttonRotateRight.Click += new System.EventHandler(this.m_buttonRotateRight_Click);
      // 
      // m_buttonFirst
      // 
      this.m_buttonFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonFirst.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonFirst.Image")));
      this.m_buttonFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonFirst.Name = "m_buttonFirst";
      this.m_buttonFirst.Size = new System.Drawing.Size(23, 22);
      this.m_buttonFirst.ToolTipText = "View first image";
      this.m_buttonFirst.Click += new System.EventHandler(this.m_buttonFirst_Click);
      // 
      // m_buttonPrevious
      // 
      this.m_buttonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonPrevious.Image")));
      this.m_buttonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonPrevious.Name = "m_buttonPrevious";
      this.m_buttonPrevious.Size = new System.Drawing.Size(23, 22);
      this.m_buttonPrevious.ToolTipText = "View previous image";
      this.m_buttonPrevious.Click += new System.EventHandler(this.m_buttonPrevious_Click);
      // 
      // m_labelImagePosition
      // 
      this.m_labelImagePosition.Name = "m_labelImagePosition";
      this.m_labelImagePosition.Size = new System.Drawing.Size(81, 22);
      this.m_labelImagePosition.Text = "Image x of y";
      this.m_labelImagePosition.DropDownOpening += new System.EventHandler(this.m_labelImagePosition_DropDownOpening);
      this.m_labelImagePosition.DropDownClosed += new System.EventHandler(this.m_labelImagePosition_DropDownClosed);
      // 
      // m_buttonNext
      // 
      this.m_buttonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonNext.Image")));
      this.m_buttonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonNext.Name = "m_buttonNext";
      this.m_buttonNext.Size = new System.Drawing.Size(23, 22);
      this.m_buttonNext.ToolTipText = "View next image";
      this.m_buttonNext.Click += new System.EventHandler(this.m_buttonNext_Click);
      // 
      // m_buttonLast
      // 
      this.m_buttonLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonLast.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonLast.Image")));
      this.m_buttonLast.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonLast.Name = "m_buttonLast";
      this.m_buttonLast.Size = new System.Drawing.Size(23, 22);
      this.m_buttonLast.ToolTipText = "View last image";
      this.m_buttonLast.Click += new System.EventHandler(this.m_buttonLast_Click);
      // 
      // m_buttonVoice
      // 
      this.m_buttonVoice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonVoice.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonVoice.Image")));
      this.m_buttonVoice.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonVoice.Name = "m_buttonVoice";
      this.m_buttonVoice.Size = new System.Drawing.Size(23, 22);
      this.m_buttonVoice.ToolTipText = "Play voice comment";
      this.m_buttonVoice.Click += new System.EventHandler(this.m_buttonVoice_Click);
      // 
      // m_buttonExcelExport
      // 
      this.m_buttonExcelExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonExcelExport.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonExcelExport.Image")));
      this.m_buttonExcelExport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonExcelExport.Name = "m_buttonExcelExport";
      this.m_buttonExcelExport.Size = new System.Drawing.Size(23, 22);
      this.m_buttonExcelExport.ToolTipText = "Export to Excel";
      this.m_buttonExcelExport.Click += new System.EventHandler(this.m_buttonExcelExport_Click);
      // 
      // m_buttonImageFusion
      // 
      this.m_buttonImageFusion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_buttonImageFusion.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonImageFusion.Image")));
      this.m_buttonImageFusion.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonImageFusion.Name = "m_buttonImageFusion";
      this.m_buttonImageFusion.Size = new System.Drawing.Size(23, 22);
      this.m_buttonImageFusion.Text = "toolStripButton1";
      this.m_buttonImageFusion.ToolTipText = "Image Fusion";
      this.m_buttonImageFusion.Click += new System.EventHandler(this.m_buttonImageFusion_Click);
      // 
      // m_tabPage3
      // 
      this.m_tabPage3.Controls.Add(this.m_splitContainerTab3);
      this.m_tabPage3.Controls.Add(this.m_toolStripTemplate);
      this.m_tabPage3.Location = new System.Drawing.Point(4, 29);
      this.m_tabPage3.Margin = new System.Windows.Forms.Padding(0);
      this.m_tabPage3.Name = "m_tabPage3";
      this.m_tabPage3.Size = new System.Drawing.Size(848, 467);
      this.m_tabPage3.TabIndex = 2;
      this.m_tabPage3.Text = "Report";
      this.m_tabPage3.UseVisualStyleBackColor = true;
      this.m_tabPage3.Leave += new System.EventHandler(this.tabPage3_Leave);
      this.m_tabPage3.Enter += new System.EventHandler(this.tabPage3_Enter);
      // 
      // m_splitContainerTab3
      // 
      this.m_splitContainerTab3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_splitContainerTab3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.m_splitContainerTab3.Location = new System.Drawing.Point(0, 25);
      this.m_splitContainerTab3.Name = "m_splitContainerTab3";
      this.m_splitContainerTab3.Panel2.Controls.Add(this.m_dropLabel);
      this.m_splitContainerTab3.Panel2.Controls.Add(this.m_reportListView);
      this.m_splitContainerTab3.Size = new System.Drawing.Size(848, 442);
      this.m_splitContainerTab3.SplitterDistance = 592;
      this.m_splitContainerTab3.TabIndex = 3;
      // 
      // m_dropLabel
      // 
      this.m_dropLabel.AllowDrop = true;
      this.m_dropLabel.BackColor = System.Drawing.SystemColors.Window;
      this.m_dropLabel.Location = new System.Drawing.Point(477, 159);
      this.m_dropLabel.Name = "m_dropLabel";
      this.m_dropLabel.Size = new System.Drawing.Size(90, 90);
      this.m_dropLabel.TabIndex = 1;
      this.m_dropLabel.Text = "Drop images here to include in report or use Add button";
      this.m_dropLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // m_reportListView
      // 
      this.m_reportListView.AllowDrop = true;
      this.m_reportListView.LargeImageList = this.m_imageListReportPreview;
      this.m_reportListView.Location = new System.Drawing.Point(489, 84);
      this.m_reportListView.Name = "m_reportListView";
      this.m_reportListView.OwnerDraw = true;
      this.m_reportListView.Size = new System.Drawing.Size(91, 37);
      this.m_reportListView.TabIndex = 0;
      this.m_reportListView.UseCompatibleStateImageBehavior = false;
      this.m_reportListView.Visible = false;
      // 
      // m_toolStripTemplate
      // 
      this.m_toolStripTemplate.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.m_toolStripTemplate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_labelReportTemplate,
            this.m_comboTemplates,
            toolStripSeparator1,
            this.m_buttonReportInformation,
            toolStripSeparator4,
            this.m_dropDownAddImages,
            toolStripSeparator2,
            this.m_dropDownMovePage,
            this.m_dropDownDeletePage,
            toolStripSeparator3,
            this.m_buttonCreateReport});
      this.m_toolStripTemplate.Location = new System.Drawing.Point(0, 0);
      this.m_toolStripTemplate.Name = "m_toolStripTemplate";
      this.m_toolStripTemplate.Size = new System.Drawing.Size(848, 25);
      this.m_toolStripTemplate.TabIndex = 2;
      this.m_toolStripTemplate.Text = "toolStrip1";
      // 
      // m_labelReportTemplate
      // 
      this.m_labelReportTemplate.Name = "m_labelReportTemplate";
      this.m_labelReportTemplate.Size = new System.Drawing.Size(89, 22);
      this.m_labelReportTemplate.Text = "Report template:";
      // 
      // m_comboTemplates
      // 
      this.m_comboTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboTemplates.Name = "m_comboTemplates";
      this.m_comboTemplates.Size = new System.Drawing.Size(121, 25);
      this.m_comboTemplates.ToolTipText = "Template your report will be based on";
      this.m_comboTemplates.SelectedIndexChanged += new System.EventHandler(this.m_comboTemplates_SelectedIndexChanged);
      // 
      // m_buttonReportInformation
      // 
      this.m_buttonReportInformation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_buttonReportInformation.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonReportInformation.Image")));
      this.m_buttonReportInformation.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonReportInformation.Name = "m_buttonReportInformation";
      this.m_buttonReportInformation.Size = new System.Drawing.Size(113, 22);
      this.m_buttonReportInformation.Text = "Report information...";
      this.m_buttonReportInformation.ToolTipText = "Enter report information";
      this.m_buttonReportInformation.Click += new System.EventHandler(this.m_buttonReportInformation_Click);
      // 
      // m_dropDownAddImages
      // 
      this.m_dropDownAddImages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddAllImages,
            this.menuAddSelectedImages});
      this.m_dropDownAddImages.Image = ((System.Drawing.Image)(resources.GetObject("m_dropDownAddImages.Image")));
      this.m_dropDownAddImages.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropDownAddImages.Name = "m_dropDownAddImages";
      this.m_dropDownAddImages.Size = new System.Drawing.Size(137, 22);
      this.m_dropDownAddImages.Text = "Add images to report";
      this.m_dropDownAddImages.DropDownOpening += new System.EventHandler(this.m_dropDownAddImages_DropDownOpening);
      // 
      // menuAddAllImages
      // 
      this.menuAddAllImages.Image = ((System.Drawing.Image)(resources.GetObject("menuAddAllImages.Image")));
      this.menuAddAllImages.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuAddAllImages.Name = "menuAddAllImages";
      this.menuAddAllImages.Size = new System.Drawing.Size(172, 22);
      this.menuAddAllImages.Text = "Add all images";
      this.menuAddAllImages.Click += new System.EventHandler(this.menuAddAllImages_Click);
      // 
      // menuAddSelectedImages
      // 
      this.menuAddSelectedImages.Image = ((System.Drawing.Image)(resources.GetObject("menuAddSelectedImages.Image")));
      this.menuAddSelectedImages.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuAddSelectedImages.Name = "menuAddSelectedImages";
      this.menuAddSelectedImages.Size = new System.Drawing.Size(172, 22);
      this.menuAddSelectedImages.Text = "Add selected images";
      this.menuAddSelectedImages.Click += new System.EventHandler(this.menuAddSelectedImages_Click);
      // 
      // m_dropDownMovePage
      // 
      this.m_dropDownMovePage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMovePageUp,
            this.menuMovePageDown});
      this.m_dropDownMovePage.Image = ((System.Drawing.Image)(resources.GetObject("m_dropDownMovePage.Image")));
      this.m_dropDownMovePage.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropDownMovePage.Name = "m_dropDownMovePage";
      this.m_dropDownMovePage.Size = new System.Drawing.Size(122, 22);
      this.m_dropDownMovePage.Text = "Move report page";
      this.m_dropDownMovePage.DropDownOpening += new System.EventHandler(this.m_dropDownMovePage_DropDownOpening);
      // 
      // menuMovePageUp
      // 
      this.menuMovePageUp.Image = ((System.Drawing.Image)(resources.GetObject("menuMovePageUp.Image")));
      this.menuMovePageUp.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuMovePageUp.Name = "menuMovePageUp";
      this.menuMovePageUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
      this.menuMovePageUp.Size = new System.Drawing.Size(140, 22);
      this.menuMovePageUp.Text = "Up";
      this.menuMovePageUp.Click += new System.EventHandler(this.menuMovePageUp_Click);
      // 
      // menuMovePageDown
      // 
      this.menuMovePageDown.Image = ((System.Drawing.Image)(resources.GetObject("menuMovePageDown.Image")));
      this.menuMovePageDown.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.menuMovePageDown.Name = "menuMovePageDown";
      this.menuMovePageDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
      this.menuMovePageDown.Size = new System.Drawing.Size(140, 22);
      this.menuMovePageDown.Text = "Down";
      this.menuMovePageDown.Click += new System.EventHandler(this.menuMovePageDown_Click);
      // 
      // m_dropDownDeletePage
      // 
      this.m_dropDownDeletePage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDeleteAllPages,
            this.menuDeleteSelectedPages});
      this.m_dropDownDeletePage.Image = ((System.Drawing.Image)(resources.GetObject("m_dropDownDeletePage.Image")));
      this.m_dropDownDeletePage.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_dropDownDeletePage.Name = "m_dropDownDeletePage";
      this.m_dropDownDeletePage.Size = new System.Drawing.Size(127, 22);
      this.m_dropDownDeletePage.Text = "Delete report page";
      this.m_dropDownDeletePage.DropDownOpening += new System.EventHandler(this.m_dropDownDeletePage_DropDownOpening);
      // 
      // menuDeleteAllPages
      // 
      this.menuDeleteAllPages.Name = "menuDeleteAllPages";
      this.menuDeleteAllPages.Size = new System.Drawing.Size(180, 22);
      this.menuDeleteAllPages.Text = "Delete all pages";
      this.menuDeleteAllPages.Click += new System.EventHandler(this.menuDeleteAllPages_Click);
      // 
      // menuDeleteSelectedPages
      // 
      this.menuDeleteSelectedPages.Name = "menuDeleteSelectedPages";
      this.menuDeleteSelectedPages.Size = new System.Drawing.Size(180, 22);
      this.menuDeleteSelectedPages.Text = "Delete selected pages";
      this.menuDeleteSelectedPages.Click += new System.EventHandler(this.menuDeleteSelectedPages_Click);
      // 
      // m_buttonCreateReport
      // 
      this.m_buttonCreateReport.Image = ((System.Drawing.Image)(resources.GetObject("m_buttonCreateReport.Image")));
      this.m_buttonCreateReport.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_buttonCreateReport.Name = "m_buttonCreateReport";
      this.m_buttonCreateReport.Size = new System.Drawing.Size(93, 22);
      this.m_buttonCreateReport.Text = "Create report";
      this.m_buttonCreateReport.Click += new System.EventHandler(this.m_buttonCreateReport_Click);
      // 
      // mainMenuTab2
      // 
      this.mainMenuTab2.Dock = System.Windows.Forms.DockStyle.None;
      this.mainMenuTab2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileTab2,
            this.menuSettingsTab2,
            this.menuHelpTab2});
      this.mainMenuTab2.Location = new System.Drawing.Point(0, 0);
      this.mainMenuTab2.Name = "mainMenuTab2";
      this.mainMenuTab2.Size = new System.Drawing.Size(856, 24);
      this.mainMenuTab2.TabIndex = 1;
      // 
      // menuFileTab2
      // 
      this.menuFileTab2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileSaveTab2,
            this.menuFileSaveAsTab2,
            toolStripSeparator13,
            this.menuFilePageSetupTab2,
            this.menuFilePrintPreviewTab2,
            this.menuFilePrintTab2,
            toolStripSeparator14,
            this.menuFileExitTab2});
      this.menuFileTab2.Name = "menuFileTab2";
      this.menuFileTab2.Size = new System.Drawing.Size(35, 20);
      this.menuFileTab2.Text = "File";
      // 
      // menuFileSaveTab2
      // 
      this.menuFileSaveTab2.Name = "menuFileSaveTab2";
      this.menuFileSaveTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFileSaveTab2.Text = "Save";
      this.menuFileSaveTab2.Click += new System.EventHandler(this.m_buttonSaveImage_Click);
      // 
      // menuFileSaveAsTab2
      // 
      this.menuFileSaveAsTab2.Name = "menuFileSaveAsTab2";
      this.menuFileSaveAsTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFileSaveAsTab2.Text = "Save as...";
      this.menuFileSaveAsTab2.Click += new System.EventHandler(this.menuFileSaveAsTab2_Click);
      // 
      // menuFilePageSetupTab2
      // 
      this.menuFilePageSetupTab2.Name = "menuFilePageSetupTab2";
      this.menuFilePageSetupTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFilePageSetupTab2.Text = "Page Setup...";
      this.menuFilePageSetupTab2.Click += new System.EventHandler(this.menuFilePageSetup_Click);
      // 
      // menuFilePrintPreviewTab2
      // 
      this.menuFilePrintPreviewTab2.Name = "menuFilePrintPreviewTab2";
      this.menuFilePrintPreviewTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFilePrintPreviewTab2.Text = "Print Preview...";
      this.menuFilePrintPreviewTab2.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
      // 
      // menuFilePrintTab2
      // 
      this.menuFilePrintTab2.Name = "menuFilePrintTab2";
      this.menuFilePrintTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFilePrintTab2.Text = "Print";
      this.menuFilePrintTab2.Click += new System.EventHandler(this.menuFilePrint_Click);
      // 
      // menuFileExitTab2
      // 
      this.menuFileExitTab2.Name = "menuFileExitTab2";
      this.menuFileExitTab2.Size = new System.Drawing.Size(149, 22);
      this.menuFileExitTab2.Text = "Exit";
      this.menuFileExitTab2.Click += new System.EventHandler(this.menuFileExit_Click);
      // 
      // menuSettingsTab2
      // 
      this.menuSettingsTab2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingsOptionsTab2,
            this.toolStripMenuItem4,
            this.menuSettingsSelectLanguageTab2});
      this.menuSettingsTab2.Name = "menuSettingsTab2";
      this.menuSettingsTab2.Size = new System.Drawing.Size(58, 20);
      this.menuSettingsTab2.Text = "Settings";
      // 
      // menuSettingsOptionsTab2
      // 
      this.menuSettingsOptionsTab2.Name = "menuSettingsOptionsTab2";
      this.menuSettingsOptionsTab2.Size = new System.Drawing.Size(165, 22);
      this.menuSettingsOptionsTab2.Text = "Options...";
      this.menuSettingsOptionsTab2.Click += new System.EventHandler(this.menuSettingsOptions_Click);
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      this.toolStripMenuItem4.Size = new System.Drawing.Size(162, 6);
      // 
      // menuSettingsSelectLanguageTab2
      // 
      this.menuSettingsSelectLanguageTab2.Name = "menuSettingsSelectLanguageTab2";
      this.menuSettingsSelectLanguageTab2.Size = new System.Drawing.Size(165, 22);
      this.menuSettingsSelectLanguageTab2.Text = "Select Language...";
      this.menuSettingsSelectLanguageTab2.Click += new System.EventHandler(this.menuSettingsSelectLanguage_Click);
      // 
      // menuHelpTab2
      // 
      this.menuHelpTab2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpHelpTab2,
            this.menuHelpManualTab2,
            this.toolStripMenuItem5,
            this.menuHelpRegisterTab2,
            this.toolStripMenuItem6,
            this.menuHelpAboutTab2});
      this.menuHelpTab2.Name = "menuHelpTab2";
      this.menuHelpTab2.Size = new System.Drawing.Size(40, 20);
      this.menuHelpTab2.Text = "Help";
      // 
      // menuHelpHelpTab2
      // 
      this.menuHelpHelpTab2.Name = "menuHelpHelpTab2";
      this.menuHelpHelpTab2.Size = new System.Drawing.Size(231, 22);
      this.menuHelpHelpTab2.Text = "ThermaCAM QuickReport Help";
      this.menuHelpHelpTab2.Click += new System.EventHandler(this.menuHelpHelp_Click);
      // 
      // menuHelpManualTab2
      // 
      this.menuHelpManualTab2.Name = "menuHelpManualTab2";
      this.menuHelpManualTab2.Size = new System.Drawing.Size(231, 22);
      this.menuHelpManualTab2.Text = "ThermaCAM QuickReport Manual";
      this.menuHelpManualTab2.Click += new System.EventHandler(this.menuHelpManual_Click);
      // 
      // toolStripMenuItem5
      // 
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      this.toolStripMenuItem5.Size = new System.Drawing.Size(228, 6);
      // 
      // menuHelpRegisterTab2
      // 
      this.menuHelpRegisterTab2.Name = "menuHelpRegisterTab2";
      this.menuHelpRegisterTab2.Size = new System.Drawing.Size(231, 22);
      this.menuHelpRegisterTab2.Text = "Register your camera";
      this.menuHelpRegisterTab2.Click += new System.EventHandler(this.menuHelpRegister_Click);
      // 
      // toolStripMenuItem6
      // 
      this.toolStripMenuItem6.Name = "toolStripMenuItem6";
      this.toolStripMenuItem6.Size = new System.Drawing.Size(228, 6);
      // 
      // menuHelpAboutTab2
      // 
      this.menuHelpAboutTab2.Name = "menuHelpAboutTab2";
      this.menuHelpAboutTab2.Size = new System.Drawing.Size(231, 22);
      this.menuHelpAboutTab2.Text = "About ThermaCAM QuickReport";
      this.menuHelpAboutTab2.Click += new System.EventHandler(this.menuHelpAbout_Click);
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.BottomToolStripPanelVisible = false;
      this.toolStripContainer1.ContentPanel.AutoScroll = true;
      this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControlMain);
      this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(856, 500);
      this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.toolStripContainer1.LeftToolStripPanelVisible = false;
      this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.RightToolStripPanelVisible = false;
      this.toolStripContainer1.Size = new System.Drawing.Size(856, 548);
      this.toolStripContainer1.TabIndex = 2;
      this.toolStripContainer1.Text = "toolStripContainer1";
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainMenuTab2);
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainMenu);
      // 
      // FormMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.ClientSize = new System.Drawing.Size(856, 548);
      this.Controls.Add(this.toolStripContainer1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.mainMenu;
      this.MinimumSize = new System.Drawing.Size(640, 575);
      this.Name = "FormMain";
      this.Text = "ThermaCAM QuickReport 1.0";
      this.Load += new System.EventHandler(this.FormMain_Load);
      this.Shown += new System.EventHandler(this.FormMain_Shown);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
      this.mainMenu.ResumeLayout(false);
      this.mainMenu.PerformLayout();
      this.tabControlMain.ResumeLayout(false);
      this.m_tabPage1.ResumeLayout(false);
      this.m_tabPage1.PerformLayout();
      this.m_splitContainerTab1.Panel1.ResumeLayout(false);
      this.m_splitContainerTab1.Panel2.ResumeLayout(false);
      this.m_splitContainerTab1.ResumeLayout(false);
      this.m_toolStripTab1.ResumeLayout(false);
      this.m_toolStripTab1.PerformLayout();
      this.m_tabPage2.ResumeLayout(false);
      this.m_tabPage2.PerformLayout();
      this.m_splitContainerTab2.Panel1.ResumeLayout(false);
      this.m_splitContainerTab2.Panel2.ResumeLayout(false);
      this.m_splitContainerTab2.ResumeLayout(false);
      this.m_tableLayoutPanelViewers.ResumeLayout(false);
      this.m_tableLayoutPanelViewers.PerformLayout();
      this.m_toolStripSeq.ResumeLayout(false);
      this.m_toolStripSeq.PerformLayout();
      this.panelViewers.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_photoViewer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_IRViewer)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.m_panelObjectParameters.ResumeLayout(false);
      this.m_tabControlInfo.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.m_toolStripTab2.ResumeLayout(false);
      this.m_toolStripTab2.PerformLayout();
      this.m_tabPage3.ResumeLayout(false);
      this.m_tabPage3.PerformLayout();
      this.m_splitContainerTab3.Panel2.ResumeLayout(false);
      this.m_splitContainerTab3.ResumeLayout(false);
      this.m_toolStripTemplate.ResumeLayout(false);
      this.m_toolStripTemplate.PerformLayout();
      this.mainMenuTab2.ResumeLayout(false);
      this.mainMenuTab2.PerformLayout();
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
