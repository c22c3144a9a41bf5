/*
 * Handles file-system and display chores for the main form: copying or moving a folder tree of
 * image and measurement files, producing thumbnails from whichever viewer is showing, tracking
 * where the open image sits in the file list, and filling every menu, button and tab with
 * localized text. Copy collects the tree breadth-first, mirrors its folders under the destination,
 * then passes paired source and destination paths to a single shell file operation. State shared
 * with other handlers includes m_currentSingleImage, m_imagePath, m_cameraIconIndex, bClose and
 * IRChanged, which these methods read or set. Errors are mostly swallowed or shown to the user
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using NSpring.Logging;

using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;

using VALVOBEX.QuickReport.Controls;

namespace VALVOBEX.QuickReport {
    public partial class FormMain : System.Windows.Forms.Form {

        #region IDisposable Members

        /// <summary>
        /// Dispose;
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // components is only non-null when the designer created container-managed components,
            // and it is only released on an explicit dispose, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region File Handling

        /// <summary>
        /// Copy all image files from one directory to another. Copies any existing sub-directories as well.
        /// </summary>
        /// <param name="diSource">Source directory.</param>
        /// <param name="diDestination">Destination directory.</param>
        /// <param name="moveFiles">If true, files are moved otherwise they are copied.</param>
        public void Copy(DirectoryInfo diSource, DirectoryInfo diDestination, bool moveFiles) {
            // iDirCount is a cursor into directories, which serves as a growing queue: each pass
            // reads one directory and may append its children, giving a breadth-first walk without
            // recursion.
            int iDirCount = 0;
            List<DirectoryInfo> directories = new List<DirectoryInfo>();
            List<FileInfo> fileList = new List<FileInfo>();
            string allFilesPattern = "*";
            string jpgFilePattern = "*.jpg";

            try {
                // The argument and existence checks throw inside the try, so they end in the error
                // message box below rather than reaching the caller.
                if (diSource == null) {
                    throw new ArgumentException("Source Directory: NULL");
                }
                if (diDestination == null) {
                    throw new ArgumentException("Destination Directory: NULL");
                }
                if (!diSource.Exists) { // Nothing to do.
                    throw new IOException("Source Directory: Does Not Exist");
                }

                directories.Add(diSource);  // Start copying files in the source directory...
                // The source prefix cut from each listed path, without its trailing separator: with
                // MONO_IOMAP, Mono reports "Z:\" as ".../Z:\/" but lists its entries under ".../Z:/".
                int sourceLength = diSource.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length;

                // Build up a list of all directories including sub-directories...
                while (iDirCount < directories.Count) {
                    // Recursively build up a list of directories...
                    foreach (DirectoryInfo di in directories[iDirCount].GetDirectories(allFilesPattern)) {
                        // A hidden directory is never added, so nothing below it is visited
                        // either; files themselves are not filtered by attribute.
                        FileAttributes fileAtt = di.Attributes;
                        if ((fileAtt & FileAttributes.Hidden) == 0) {    // Not a hidden directory
                            directories.Add(di);    // Add non-hidden directories to the list...
                        }
                    }

                    // jpg:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles(jpgFilePattern)) {
                        // Matches are appended per directory, grouped by extension in the order of
                        // these loops; since each loop uses a different extension, one file is
                        // listed only once.
                        fileList.Add(fi); // Add regular files...
                    }

                    // fff:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.fff")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // SEQ:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.seq")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // MOV:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.mov")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // MP4:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.mp4")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // BMP:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.bmp")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // RSCs:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.rsc")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // TCFs:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.tcf")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // ETFs:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.etf")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // PALs:
                    foreach (FileInfo fi in directories[iDirCount].GetFiles("*.pal")) {
                        fileList.Add(fi); // Add regular files...
                    }

                    // The loop stops once the cursor passes the last appended directory. For
                    // source A with subfolders B and C, and D inside B: [A] becomes [A,B,C] after
                    // A, [A,B,C,D] after B, then C and D add nothing, ending with four
                    // directories.
                    iDirCount++;    // Next directory in list...
                }

                // Create destination directories...
                foreach (DirectoryInfo di in directories) {
                    // The list starts with the source itself, whose relative part is empty, so the
                    // destination root is also created when missing. A directory that disappeared
                    // after listing is skipped.
                    if (di.Exists) {
                        string diFullName = diDestination.FullName;
                        if (!diFullName.EndsWith("" + Path.DirectorySeparatorChar)) {
                            diFullName += Path.DirectorySeparatorChar;
                        }
                        // The relative part keeps its leading separator; e.g. source C:\A or C:\A\,
                        // sub C:\A\B gives \B, appended to D:\X\ to make D:\X\\B, which Windows
                        // paths tolerate.
                        string diName = diFullName + di.FullName.Remove(0, sourceLength);
                        // Directory.CreateDirectory also creates any missing parent folders, so
                        // the breadth-first order is not required for creation to succeed.
                        if (!Directory.Exists(diName)) {
                            Directory.CreateDirectory(diName);
                        }
                    }
                }

                // Adding a trailing separator keeps the concatenation below from merging the
                // destination folder name with the relative file path.
                string diDestinationFullName = diDestination.FullName;
                if (!diDestinationFullName.EndsWith("" + Path.DirectorySeparatorChar)) {
                    diDestinationFullName += Path.DirectorySeparatorChar;
                }

                // Copy/move all the files in the source directory and sub-directories...
                ShellFileOperation SHFileOp = new ShellFileOperation();

                // Both arrays are sized from fileList and filled at the same index, so
                // sourceFiles[i] and destinationFiles[i] always describe the same file.
                string[] sourceFiles = new string[fileList.Count];
                string[] destinationFiles = new string[fileList.Count];
                int iFileCount = 0;
                foreach (FileInfo srcFileInfo in fileList) {
                    sourceFiles[iFileCount] = srcFileInfo.FullName;
                    // Destination paths mirror the source tree by stripping the source prefix, so
                    // every file lands in the matching folder created above; this relies on every
                    // listed path starting with the source path.
                    destinationFiles[iFileCount] = diDestinationFullName + srcFileInfo.FullName.Remove(0, sourceLength);

                    iFileCount++; // Next file in list...
                }

                // moveFiles picks between move and copy; the form's window handle is given as
                // owner so the shell operation is tied to this window.
                SHFileOp.Operation = (moveFiles) ? ShellFileOperation.FileOperations.FO_MOVE : ShellFileOperation.FileOperations.FO_COPY;
                SHFileOp.OwnerWindow = this.Handle;
                SHFileOp.SourceFiles = sourceFiles;
                SHFileOp.DestFiles = destinationFiles;
                SHFileOp.DoOperation();

            } catch (Exception ex) {
                // Error: the user is told, as the file operation tells of its own.
                ValvobexBSWObjects.MessageBoxEx.Show(ex.Message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Finished...
        }

        #endregion

        #region Thumbnail

        /// <summary>
        /// Get image thumbnail from opened image of size (width, (height))
        /// </summary>
        public Bitmap GetThumbnailFromOpenImage(int width, int height, bool IncludeScale) {
            // Stays null when neither viewer is visible or the IR bitmap handle comes back as
            // zero, so callers must handle a null result.
            Bitmap originalBitmap = null;

            // For ordinary pictures the requested width and height are used directly; the abort
            // callback always returns false, so thumbnail creation is never cut short.
            if (m_photoViewer.Visible) {
                Image.GetThumbnailImageAbort ca = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                Image myThumbnail = m_photoViewer.Image.GetThumbnailImage(width, height, ca, System.IntPtr.Zero);
                // The thumbnail is copied into a new Bitmap so the intermediate Image can be
                // disposed at once while the caller still gets an independent bitmap.
                originalBitmap = new Bitmap(myThumbnail);
                myThumbnail.Dispose();
            } else if (m_IRViewer.Visible) {
                // Setup...
                IRSDKLib.IDib dib = (IRSDKLib.IDib)m_IRViewer.IRSDK;
                long hBitmap;
                IRSDKLib.IImage2 image = (IRSDKLib.IImage2)m_IRViewer.IRSDK;
                // In the IR branch the caller's width and height are replaced by the image's own
                // size, so the arguments only affect the photo-viewer path.
                width = image.Width;
                height = image.Height;

                if (IncludeScale) {
                    IRSDKLib.IRSDK_SIZE size;
                    // Starts from the measurement overlays (functions, spots, lines and areas)
                    // that are drawn into the bitmap.
                    long flags = (long)(IRSDKLib.BitmapOverlay.BMPOVL_MEASFUNCS | IRSDKLib.BitmapOverlay.BMPOVL_SPOTS | IRSDKLib.BitmapOverlay.BMPOVL_LINES | IRSDKLib.BitmapOverlay.BMPOVL_AREAS);

                    // Clear BMPOVL_IMAGE bit!
                    flags = flags | (long)IRSDKLib.BitmapOverlay.BMPOVL_IMAGE; // Includes started...
                    // OR then XOR clears the bit whatever its earlier state: if already set, OR
                    // keeps it and XOR clears it; if not set, OR sets it and XOR clears it. A lone
                    // XOR would instead turn it on when it was off.
                    flags = flags ^(long)IRSDKLib.BitmapOverlay.BMPOVL_IMAGE; // Exclude image...

                    IRSDKLib.IImage zoomImage = (IRSDKLib.IImage)m_IRViewer.IRSDK;
                    // At zoom factor 1 the output canvas is fixed by orientation: square gives
                    // 600x600, wider gives 800x600, taller gives 600x800; a 320x240 image, for
                    // example, yields an 800x600 bitmap.
                    if (zoomImage.ZoomFactor == 1) {
                        // Setup destination thumbnail size...
                        if (width == height) {
                            size.cx = 600;
                            size.cy = 600;
                        } else if (width > height) {
                            size.cx = 800;
                            size.cy = 600;
                        } else {
                            size.cx = 600;
                            size.cy = 800;
                        }
                    } else {
                        // Clear BMPOVL_TEXTCOMMENTS bit!  
                        flags = flags | (long)IRSDKLib.BitmapOverlay.BMPOVL_TEXTCOMMENTS; // Includes text comments...
                        // When zoomed, text comments are left out as well, and the bitmap keeps
                        // the image's native width and height.
                        flags = flags ^(long)IRSDKLib.BitmapOverlay.BMPOVL_TEXTCOMMENTS; // Exclude text comments...

                        size.cx = width;
                        size.cy = height;
                    }

                    // Setup flags
                    hBitmap = dib.GetBitmap((IRSDKLib.BitmapOverlay)flags, size);
                } else {
                    // Without scale overlays a plain thumbnail is requested at the image's own
                    // dimensions, narrowed to short for the call.
                    hBitmap = dib.GetThumbNail((short)width, (short)height);
                }

                // A zero handle means no bitmap was produced. FromHbitmap builds a separate GDI+
                // bitmap, so the native GDI handle is deleted right after to avoid leaking it.
                if (hBitmap != 0) {
                    originalBitmap = System.Drawing.Image.FromHbitmap(new System.IntPtr(hBitmap));
                    Valvobex.ThermaDrawing.DllImports.DeleteObjectApi(new System.IntPtr(hBitmap));
                }
            }

            return originalBitmap;
        }

        /// <summary>
        /// GetThumbnailImage requires an abort delegate; returning false tells it never to stop
        /// early.
        /// </summary>
        private bool ThumbnailCallback() {
            return false;
        }

        /// <summary>
        /// On each item added to the file view, searches the whole list for the currently open
        /// image path, compared case-insensitively, and on a match updates the position and the
        /// navigator range. If the path is not found, nothing changes; any exception is silently
        /// ignored.
        /// </summary>
        private void m_fileView_AfterItemAdd(object sender, LogicNP.FileViewControl.FileViewEventArgs e) {
            try {
                bool imageFound = false;
                // The index is 1-based to match the navigator range and the "X of Y" label,
                // as GetListItem is.
                int ind = 1;
                for (; ind <= m_fileView.ItemCount; ind++) {
                    if (String.Compare(m_imagePath, m_fileView.GetListItem(ind).Path, true) == 0) {
                        imageFound = true;
                        break;
                    }
                }

                if (imageFound) {
                    // After the break, ind still holds the matching 1-based index, which becomes
                    // the current image position.
                    m_currentSingleImage = ind;

                    UpdatePositionLabel();

                    // The navigator range spans every item in the view, so its value can address
                    // any listed file by the same 1-based index.
                    m_imageNavigator.Minimum = 1;
                    m_imageNavigator.Maximum = m_fileView.ItemCount;
                }
            } catch {
            }
        }

        /// <summary>
        /// Loads the camera icon for CAMERA treenodes.
        /// </summary>
        /// <returns></returns>
        private int LoadCameraIcon() {
            // Returns -1 when the embedded resource is missing or any step fails, and otherwise
            // the icon index the folder view assigns to the added image.
            int index = -1;

            try {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream stream = assembly.GetManifestResourceStream("VALVOBEX.QuickReport.Images.treecamera.png");
                if (stream != null) {
                    Image img = Image.FromStream(stream);
                    // The image is copied into a new Bitmap before the stream is disposed, because
                    // an Image created from a stream needs that stream kept open for its lifetime.
                    Bitmap bmp = new Bitmap(img);
                    img.Dispose();
                    stream.Dispose();

                    index = m_folderView.AddCustomIcon(bmp);
                }
            } catch {
            }

            return index;
        }

        /// <summary>
        /// Event for checking if new fodler nodes are cameras (and thus should be updated with Camera Icon).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_folderView_NodeAdd(object sender, FolderViewEventArgs e) {
            // Checking if camera icon should be used...
            try {
                // Only the topmost node on the camera drive gets the icon: its path starts with
                // the drive letter but its parent's does not; deeper nodes, whose parents also
                // start with it, keep their usual icons. A null parent or camera throws and is
                // ignored.
                if (e.Node.Path.StartsWith(m_camera.DriveLetter) && !(e.Node.Parent.Path.StartsWith(m_camera.DriveLetter))) {
                    e.Node.IconIndex = m_cameraIconIndex;
                }
            } catch {
            }
        }

        #endregion

        #region Prepare Strings and Info

        /// <summary>
        /// Assigns localized text to every menu, toolbar item, tab and label by resource key, then
        /// reloads templates for the current culture and refreshes the position label and title.
        /// The Tab2 menus repeat the first tab's entries and reuse the same keys, so both menu sets
        /// always show identical wording.
        /// </summary>
        private void LoadResourceStrings() {
            // File:
            this.menuFile.Text = StringResources.GetResourceString("MENU_FILE");
            this.menuFileNewFolder.Text = StringResources.GetResourceString("MENU_FILE_NEW_FOLDER");
            this.menuFileRename.Text = StringResources.GetResourceString("MENU_FILE_RENAME");
            this.menuFileDelete.Text = StringResources.GetResourceString("MENU_FILE_DELETE");
            this.menuFileProperties.Text = StringResources.GetResourceString("MENU_FILE_PROPERTIES");
            this.menuFilePageSetup.Text = StringResources.GetResourceString("MENU_FILE_PAGE_SETUP");
            this.menuFilePrint.Text = StringResources.GetResourceString("MENU_FILE_PRINT");
            this.menuFilePrintPreview.Text = StringResources.GetResourceString("MENU_FILE_PRINT_PREVIEW");
            this.menuFileSendToMail.Text = StringResources.GetResourceString("MENU_FILE_SEND_TO_MAIL");
            this.menuFileCreateThermaCAMReport.Text = StringResources.GetResourceString("MENU_FILE_CREATE_THERMACAM_REPORT");
            this.menuFileTransferImages.Text = StringResources.GetResourceString("MENU_FILE_TRANSFER_IMAGES");
            this.menuFileExit.Text = StringResources.GetResourceString("MENU_FILE_EXIT");

            // Commen:
            this.menuFileTab2.Text = StringResources.GetResourceString("MENU_FILE");
            this.menuFileSaveTab2.Text = StringResources.GetResourceString("MENU_FILE_SAVE");
            this.menuFileSaveAsTab2.Text = StringResources.GetResourceString("MENU_FILE_SAVE_AS");
            this.menuFilePageSetupTab2.Text = StringResources.GetResourceString("MENU_FILE_PAGE_SETUP");
            this.menuFilePrintTab2.Text = StringResources.GetResourceString("MENU_FILE_PRINT");
            this.menuFilePrintPreviewTab2.Text = StringResources.GetResourceString("MENU_FILE_PRINT_PREVIEW");
            this.menuFileExitTab2.Text = StringResources.GetResourceString("MENU_FILE_EXIT");

            // Edit:
            this.menuEdit.Text = StringResources.GetResourceString("MENU_EDIT");
            this.menuEditCopyToFolder.Text = StringResources.GetResourceString("MENU_EDIT_COPY_TO_FOLDER");
            this.menuEditMoveToFolder.Text = StringResources.GetResourceString("MENU_EDIT_MOVE_TO_FOLDER");
            this.menuEditSelectAll.Text = StringResources.GetResourceString("MENU_EDIT_SELECT_ALL");
            this.menuEditInvertSelection.Text = StringResources.GetResourceString("MENU_EDIT_INVERT_SELECTION");

            // View:
            this.menuView.Text = StringResources.GetResourceString("MENU_VIEW");
            this.menuViewDetails.Text = StringResources.GetResourceString("MENU_VIEW_DETAILS");
            this.menuViewThumbnails.Text = StringResources.GetResourceString("MENU_VIEW_THUMBNAILS");

            // Settings:
            this.menuSettings.Text = StringResources.GetResourceString("MENU_SETTINGS");
            this.menuSettingsOptions.Text = StringResources.GetResourceString("MENU_SETTINGS_OPTIONS");
            this.menuSettingsSelectLanguage.Text = StringResources.GetResourceString("MENU_SETTINGS_SELECT_LANGUAGE");

            // Common:
            this.menuSettingsTab2.Text = StringResources.GetResourceString("MENU_SETTINGS");
            this.menuSettingsOptionsTab2.Text = StringResources.GetResourceString("MENU_SETTINGS_OPTIONS");
            this.menuSettingsSelectLanguageTab2.Text = StringResources.GetResourceString("MENU_SETTINGS_SELECT_LANGUAGE");

            // Help:
            this.menuHelp.Text = StringResources.GetResourceString("MENU_HELP");
            this.menuHelpHelp.Text = StringResources.GetResourceString("MENU_HELP_HELP");
            this.menuHelpManual.Text = StringResources.GetResourceString("MENU_HELP_MANUAL");
            this.menuHelpRegister.Text = StringResources.GetResourceString("MENU_HELP_REGISTER");
            this.menuHelpAbout.Text = StringResources.GetResourceString("MENU_HELP_ABOUT");

            // Common:
            this.menuHelpTab2.Text = StringResources.GetResourceString("MENU_HELP");
            this.menuHelpHelpTab2.Text = StringResources.GetResourceString("MENU_HELP_HELP");
            this.menuHelpManualTab2.Text = StringResources.GetResourceString("MENU_HELP_MANUAL");
            this.menuHelpRegisterTab2.Text = StringResources.GetResourceString("MENU_HELP_REGISTER");
            this.menuHelpAboutTab2.Text = StringResources.GetResourceString("MENU_HELP_ABOUT");

            // Tab Pages:
            this.tabControlMain.TabPages[0].Text = StringResources.GetResourceString("TAB_ORGANIZE");
            // TabPages is indexed directly, so the main tab control must hold at least three pages
            // or an exception is thrown here.
            this.tabControlMain.TabPages[1].Text = StringResources.GetResourceString("TAB_ANALYZE");
            this.tabControlMain.TabPages[2].Text = StringResources.GetResourceString("TAB_REPORT");

            // Tab 1:
            this.m_buttonTransferImages.Text = StringResources.GetResourceString("BUTTON_TRANSFER_IMAGES");
            this.m_buttonTransferImages.ToolTipText = StringResources.GetResourceString("BUTTON_TRANSFER_IMAGES_TOOLTIP");
            this.m_buttonPrintThumbnails.Text = StringResources.GetResourceString("BUTTON_PRINT_THUMBNAILS");
            this.m_buttonPrintThumbnails.ToolTipText = StringResources.GetResourceString("BUTTON_PRINT_THUMBNAILS_TOOLTIP");

            this.m_dropdownThumbnailSize.Text = StringResources.GetResourceString("DROPDOWN_THUMBNAIL_SIZE");
            this.m_dropdownThumbnailSize.ToolTipText = StringResources.GetResourceString("DROPDOWN_THUMBNAIL_SIZE_TOOLTIP");

            // Tab 2:
            this.m_buttonSaveImage.ToolTipText = StringResources.GetResourceString("BUTTON_SAVE_IMAGE_TOOLTIP");

            this.m_buttonSelect.ToolTipText = StringResources.GetResourceString("BUTTON_SELECT_TOOL_TOOLTIP");
            this.m_buttonFlyingSpot.ToolTipText = StringResources.GetResourceString("BUTTON_FLYING_SPOT_TOOL_TOOLTIP");
            this.m_buttonSpot.ToolTipText = StringResources.GetResourceString("BUTTON_SPOT_TOOL_TOOLTIP");
            this.m_buttonArea.ToolTipText = StringResources.GetResourceString("BUTTON_AREA_TOOL_TOOLTIP");
            this.m_buttonLine.ToolTipText = StringResources.GetResourceString("BUTTON_LINE_TOOL_TOOLTIP");

            this.m_dropdownIso.ToolTipText = StringResources.GetResourceString("DROPDOWN_ISO_TOOLTIP");
            this.menuIsoAbove.Text = StringResources.GetResourceString("MENU_ISO_ABOVE");
            this.menuIsoInterval.Text = StringResources.GetResourceString("MENU_ISO_INTERVAL");
            this.menuIsoBelow.Text = StringResources.GetResourceString("MENU_ISO_BELOW");
            this.menuIsoDewpoint.Text = StringResources.GetResourceString("MENU_DEWPOINT_ALARM");
            this.menuIsoInsulation.Text = StringResources.GetResourceString("MENU_INSULATION_ALARM");
            this.menuAlarmSettings.Text = StringResources.GetResourceString("MENU_ALARM_SETTINGS");

            this.m_buttonDeleteSymbol.ToolTipText = StringResources.GetResourceString("BUTTON_DELETE_TOOL_TOOLTIP");

            m_dropdownPalette.Text = StringResources.GetResourceString("DROPDOWN_PALETTE");
            m_dropdownPalette.ToolTipText = StringResources.GetResourceString("DROPDOWN_PALETTE_TOOLTIP");

            this.m_buttonAutoAdjust.ToolTipText = StringResources.GetResourceString("BUTTON_AUTO_ADJUST_TOOLTIP");
            this.m_buttonAutoAdjust.Text = StringResources.GetResourceString("BUTTON_AUTO_ADJUST");

            this.m_dropdownZoom.Text = StringResources.GetResourceString("DROPDOWN_ZOOM");
            this.m_dropdownZoom.ToolTipText = StringResources.GetResourceString("DROPDOWN_ZOOM_TOOLTIP");

            this.m_buttonRotateLeft.ToolTipText = StringResources.GetResourceString("BUTTON_ROTATE_LEFT_TOOLTIP");
            this.m_buttonRotateRight.ToolTipText = StringResources.GetResourceString("BUTTON_ROTATE_RIGHT_TOOLTIP");

            this.m_buttonFirst.ToolTipText = StringResources.GetResourceString("BUTTON_FIRST_IMAGE_TOOLTIP");
            this.m_buttonPrevious.ToolTipText = StringResources.GetResourceString("BUTTON_PREVIOUS_IMAGE_TOOLTIP");
            this.m_buttonNext.ToolTipText = StringResources.GetResourceString("BUTTON_NEXT_IMAGE_TOOLTIP");
            this.m_buttonLast.ToolTipText = StringResources.GetResourceString("BUTTON_LAST_IMAGE_TOOLTIP");

            this.m_buttonRotateRight.ToolTipText = StringResources.GetResourceString("BUTTON_ROTATE_RIGHT_TOOLTIP");
            this.m_buttonRotateLeft.ToolTipText = StringResources.GetResourceString("BUTTON_ROTATE_LEFT_TOOLTIP");

            this.m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PLAY_VOICE_TOOLTIP");
            this.m_buttonExcelExport.ToolTipText = StringResources.GetResourceString("BUTTON_EXCEL_EXPORT_TOOLTIP");
            this.m_buttonImageFusion.ToolTipText = StringResources.GetResourceString("BUTTON_IMAGE_FUSION_TOOLTIP");

            this.m_buttonAutoAdjustSeq.Text = StringResources.GetResourceString("BUTTON_AUTO_ADJUST_SEQ");
            this.m_buttonAutoAdjustSeq.ToolTipText = StringResources.GetResourceString("BUTTON_AUTO_ADJUST_SEQ_TOOLTIP");

            this.m_buttonGotoStartOfSeq.ToolTipText = StringResources.GetResourceString("BUTTON_START_OF_SEQ_TOOLTIP");
            this.m_buttonGotoEndOfSeq.ToolTipText = StringResources.GetResourceString("BUTTON_END_OF_SEQ_TOOLTIP");
            this.m_buttonPlaySeqForward.ToolTipText = StringResources.GetResourceString("BUTTON_PLAY_SEQ_TOOLTIP");
            this.m_buttonPlaySeqReversed.ToolTipText = StringResources.GetResourceString("BUTTON_PLAY_SEQ_REVERSED_TOOLTIP");
            this.m_buttonPauseSeq.ToolTipText = StringResources.GetResourceString("BUTTON_PAUSE_SEQ_TOOLTIP");
            this.m_buttonStopSeq.ToolTipText = StringResources.GetResourceString("BUTTON_STOP_SEQ_TOOLTIP");
            this.m_buttonRepeatSeq.ToolTipText = StringResources.GetResourceString("BUTTON_REPEAT_SEQ_TOOLTIP");

            // Tab 3:
            this.m_labelReportTemplate.Text = StringResources.GetResourceString("LABEL_REPORT_TEMPLATE");
            this.m_comboTemplates.ToolTipText = StringResources.GetResourceString("DROPDOWN_REPORT_TEMPLATES_TOOLTIP");

            this.m_buttonReportInformation.Text = StringResources.GetResourceString("BUTTON_REPORT_INFORMATION");
            this.m_buttonReportInformation.ToolTipText = StringResources.GetResourceString("BUTTON_REPORT_INFORMATION_TOOLTIP");

            this.m_buttonCreateReport.Text = StringResources.GetResourceString("BUTTON_CREATE_REPORT");
            this.m_buttonCreateReport.ToolTipText = StringResources.GetResourceString("BUTTON_CREATE_REPORT_TOOLTIP");

            this.m_dropDownAddImages.Text = StringResources.GetResourceString("DROPDOWN_ADD_IMAGES");
            this.m_dropDownMovePage.Text = StringResources.GetResourceString("DROPDOWN_MOVE_PAGE");
            this.m_dropDownDeletePage.Text = StringResources.GetResourceString("DROPDOWN_DELETE_PAGE");

            this.menuAddAllImages.Text = StringResources.GetResourceString("MENU_ADD_ALL_IMAGES");
            this.menuAddAllImages.ToolTipText = StringResources.GetResourceString("MENU_ADD_ALL_IMAGES_TOOLTIP");
            this.menuAddSelectedImages.Text = StringResources.GetResourceString("MENU_ADD_SELECTED_IMAGES");
            this.menuAddSelectedImages.ToolTipText = StringResources.GetResourceString("MENU_ADD_SELECTED_IMAGES_TOOLTIP");

            this.menuMovePageDown.Text = StringResources.GetResourceString("MENU_MOVE_PAGE_DOWN");
            this.menuMovePageDown.ToolTipText = StringResources.GetResourceString("MENU_MOVE_PAGE_DOWN_TOOLTIP");
            this.menuMovePageUp.Text = StringResources.GetResourceString("MENU_MOVE_PAGE_UP");
            this.menuMovePageUp.ToolTipText = StringResources.GetResourceString("MENU_MOVE_PAGE_UP_TOOLTIP");

            this.menuDeleteAllPages.Text = StringResources.GetResourceString("MENU_DELETE_ALL_PAGES");
            this.menuDeleteAllPages.ToolTipText = StringResources.GetResourceString("MENU_DELETE_ALL_PAGES_TOOLTIP");
            this.menuDeleteSelectedPages.Text = StringResources.GetResourceString("MENU_DELETE_SELECTED_PAGES");
            this.menuDeleteSelectedPages.ToolTipText = StringResources.GetResourceString("MENU_DELETE_SELECTED_TOOLTIP");

            // Organize Image(s):
            this.m_dropLabel.Text = StringResources.GetResourceString("LABEL_DROP_TEXT");

            this.m_labelInfoSize.Text = StringResources.GetResourceString("LABEL_SIZE");
            this.m_labelInfoCameraType.Text = StringResources.GetResourceString("LABEL_CAMERA_TYPE");
            this.m_labelInfoCreated.Text = StringResources.GetResourceString("LABEL_CREATED");
            this.m_LabelInfoLens.Text = StringResources.GetResourceString("LABEL_LENS");

            // Info:
            this.m_tabControlInfo.TabPages[0].Text = StringResources.GetResourceString("TAB_TEXT_COMMENTS");
            this.m_tabControlInfo.TabPages[1].Text = StringResources.GetResourceString("TAB_OBJECT_PARAMETERS");

            // The log entry records the culture just before the template configurator is rebuilt
            // for it, so template loading follows the newly chosen language.
            Log.LogEvent(Level.Info, "new Configurator(" + Properties.Settings.Default.Culture + ")");
            m_templates = new Valvobex.Reports.Configurator(Properties.Settings.Default.Culture);

            // Runs after the configurator is replaced, so the template check sees the templates of
            // the current culture.
            CheckForTemplates();

            // Update positon label:
            string strPosition = m_currentSingleImage.ToString();
            string strCount = this.m_fileView.ItemCount.ToString();
            m_labelImagePosition.Text = string.Format(StringResources.GetResourceString("STRING_IMAGE_X_OF_Y"), strPosition, strCount);

            // Set title text:
            this.Text = StringResources.GetAppName();
        }

        private void m_fileView_AfterFill(object sender, System.EventArgs e) {
        }

        #endregion

        private void m_buttonImageFusion_Click(object sender, EventArgs e) {
            m_IRViewer.OpenImageFusionDlg();
        }

        private void m_textCommentsPanel_ApplyTextComments(object sender) {
            // The viewer's IR object is cast to its text-comment interface so the panel writes the
            // edited comments into the open IR image.
            m_textCommentsPanel.SaveTextComments((IRSDKLib.ITextComment)m_IRViewer.IRSDK);
        }

        private void tabControlMain_Selecting(object sender, TabControlCancelEventArgs e) {
            // A tab change goes ahead only when SaveCurrentImage returns true; otherwise the
            // switch is cancelled and bClose records the failed save for later handlers.
            bool save = SaveCurrentImage();
            bClose = !save;
            if(!save) {
                e.Cancel = true;
            }
        }

        private void m_IRViewer_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (m_IRViewer.Visible) {
                IRSDKLib.IImage image = (IRSDKLib.IImage)m_IRViewer.IRSDK;
                // Space only counts when the IR viewer is visible and zoomed in beyond factor 1;
                // it then marks the IR image as changed, which other code relies on when deciding
                // whether to save.
                if (image.ZoomFactor > 1 && e.KeyCode == Keys.Space) {
                    IRChanged = true;
                }
            }
        }

    }
}
