/*
 * Handles FormMain's settings, edit, file and print menus and the single-image view of the file
 * list. The Options and language handlers write Properties.Settings, then push new units or
 * strings into the IR SDK object behind m_IRViewer and into the side panels. ShowSingleImage opens
 * the list item at m_currentSingleImage and shows either the IR viewer with its panels or the
 * photo viewer. It then fills the info panel, records m_imagePath and clears IRChanged and
 * PhotoChanged. SaveCurrentImage and SaveImage write back to m_imagePath and clear those flags
 * when they succeed. The print handlers drive m_printDoc, and PrintPage and PrintSingleImage fit
 * one image and its file name into a page's margin bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using IRViewerLib;
using VALVOBEX.QuickReport.Controls;
using System.Diagnostics;
using LogicNP.FileViewControl;
using NSpring.Logging;
using Microsoft.Win32;
using System.Threading;
using System.Drawing.Printing;
using System.Globalization;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
    public partial class FormMain : Form
    {
        #region Settings menu

        /// <summary>
        /// Applies the units chosen in the Options dialog. The old units are read before the dialog
        /// so they can be compared afterwards with what it leaves in Settings. On OK, only the
        /// parts that depend on a changed unit are updated, and the dirty flag is put back at the
        /// end.
        /// </summary>
        private void menuSettingsOptions_Click(object sender, EventArgs e) {
            FormOptions formOptions = new FormOptions();
            int oldTunit = Properties.Settings.Default.Tunit;
            int oldDunit = Properties.Settings.Default.Dunit;
            // Kept so the flag can be restored after the unit updates below, since those updates
            // are not edits to the image.
            bool changed = IRChanged;
            if (formOptions.ShowDialog() == DialogResult.OK) {
                IRSDKLib.IImage irImage = (IRSDKLib.IImage)m_IRViewer.IRSDK;
                // The image's units are set before the panels are re-initialized from the same
                // IRSDK object, so the panels read the new units.
                if (oldTunit != Properties.Settings.Default.Tunit) {
                    irImage.TempUnit = Properties.Settings.Default.Tunit;
                }
                if (oldDunit != Properties.Settings.Default.Dunit) {
                    irImage.DistUnit = Properties.Settings.Default.Dunit;
                }
                if (oldTunit != Properties.Settings.Default.Tunit) {
                    // The measurement panel depends only on the temperature unit; the object
                    // parameter panel is rebuilt when either unit changes.
                    m_measurementPanel.InitializePanel((IRSDKLib.IRSDK)m_IRViewer.IRSDK);
                }
                if (oldTunit != Properties.Settings.Default.Tunit || oldDunit != Properties.Settings.Default.Dunit) {
                    m_objectParametersPanel.InitializePanel((IRSDKLib.IObjectParameter)m_IRViewer.IRSDK, (IRSDKLib.IImage)m_IRViewer.IRSDK);
                }
                if (oldTunit != Properties.Settings.Default.Tunit) {
                    // Passes the unit that was in force before the dialog; the new one is read
                    // from Settings inside.
                    ConvertAlarmValues(oldTunit);
                }
            }
            // Whatever the steps above did to IRChanged, it ends as it was before the dialog; on
            // cancel nothing ran and the value is unchanged anyway.
            IRChanged = changed;
        }

        // Convert alarm values when new temperature scale has been selected
        void ConvertAlarmValues(int oldTunit) {
            // An unchanged unit or any other code leaves the alarm values untouched.
            if (oldTunit == TUNIT_F && Properties.Settings.Default.Tunit == TUNIT_C) {  // Tunit F->C
                // Fahrenheit to Celsius uses 0.5556 as the factor, so 68 becomes 0.5556 × 36 =
                // 20.0016. All three alarm temperatures are converted together, while relative
                // humidity and insulation level are left alone.
                Properties.Settings.Default.AlarmAtmTemp = (0.5556 * (Properties.Settings.Default.AlarmAtmTemp - 32));
                Properties.Settings.Default.AlarmIndoorTemp = (0.5556 * (Properties.Settings.Default.AlarmIndoorTemp - 32));
                Properties.Settings.Default.AlarmOutdoorTemp = (0.5556 * (Properties.Settings.Default.AlarmOutdoorTemp - 32));
            }
            else if (oldTunit == TUNIT_F && Properties.Settings.Default.Tunit == TUNIT_K) { // Tunit F->K
                // Adds 459.67, then divides by 1.8, so 68 gives 527.67 / 1.8 = 293.15.
                Properties.Settings.Default.AlarmAtmTemp = ((Properties.Settings.Default.AlarmAtmTemp + 459.67) / 1.8);
                Properties.Settings.Default.AlarmIndoorTemp = ((Properties.Settings.Default.AlarmIndoorTemp + 459.67) / 1.8);
                Properties.Settings.Default.AlarmOutdoorTemp = ((Properties.Settings.Default.AlarmOutdoorTemp + 459.67) / 1.8);
            }
            else if (oldTunit == TUNIT_C && Properties.Settings.Default.Tunit == TUNIT_F) { // Tunit C->F
                // 20 becomes 1.8 × 20 + 32 = 68.
                Properties.Settings.Default.AlarmAtmTemp = ((1.8 * Properties.Settings.Default.AlarmAtmTemp) + 32);
                Properties.Settings.Default.AlarmIndoorTemp = ((1.8 * Properties.Settings.Default.AlarmIndoorTemp) + 32);
                Properties.Settings.Default.AlarmOutdoorTemp = ((1.8 * Properties.Settings.Default.AlarmOutdoorTemp) + 32);
            }
            else if (oldTunit == TUNIT_C && Properties.Settings.Default.Tunit == TUNIT_K) { // Tunit C->K
                // Celsius to Kelvin is a plain offset, so 20 becomes 293.15.
                Properties.Settings.Default.AlarmAtmTemp = (Properties.Settings.Default.AlarmAtmTemp + 273.15);
                Properties.Settings.Default.AlarmIndoorTemp = (Properties.Settings.Default.AlarmIndoorTemp + 273.15);
                Properties.Settings.Default.AlarmOutdoorTemp = (Properties.Settings.Default.AlarmOutdoorTemp + 273.15);
            }
            else if (oldTunit == TUNIT_K && Properties.Settings.Default.Tunit == TUNIT_C) { // Tunit K->C
                // 293.15 becomes 20.
                Properties.Settings.Default.AlarmAtmTemp = (Properties.Settings.Default.AlarmAtmTemp - 273.15);
                Properties.Settings.Default.AlarmIndoorTemp = (Properties.Settings.Default.AlarmIndoorTemp - 273.15);
                Properties.Settings.Default.AlarmOutdoorTemp = (Properties.Settings.Default.AlarmOutdoorTemp - 273.15);
            }
            else if (oldTunit == TUNIT_K && Properties.Settings.Default.Tunit == TUNIT_F) { // Tunit K->F
                // 293.15 gives 1.8 × 293.15 − 459.67 = 68.
                Properties.Settings.Default.AlarmAtmTemp = ((1.8 * Properties.Settings.Default.AlarmAtmTemp) - 459.67);
                Properties.Settings.Default.AlarmIndoorTemp = ((1.8 * Properties.Settings.Default.AlarmIndoorTemp) - 459.67);
                Properties.Settings.Default.AlarmOutdoorTemp = ((1.8 * Properties.Settings.Default.AlarmOutdoorTemp) - 459.67);
            }
        }

        /// <summary>
        /// Language selection GUI.
        /// </summary>
        private void menuSettingsSelectLanguage_Click(object sender, EventArgs e) {
            // The entry and exit log lines bracket the dialog, so both appear whether it is
            // accepted or cancelled.
            Log.LogEvent(Level.Info, "--> SelectLanguage");
            FormSelectLanguage languageDlg = new FormSelectLanguage(Properties.Settings.Default.Culture);
            if (languageDlg.ShowDialog() == DialogResult.OK) {
                // The culture is stored in Settings, saved at once and written to the registry
                // data before any strings are reloaded.
                Properties.Settings.Default.Culture = languageDlg.Culture;
                Properties.Settings.Default.Save();
                RegistryData.SetCurrentLanguage(languageDlg.Culture);

                // Load the new language setting at runtime
                StringResources.LoadLanguage(languageDlg.Culture);
                // The reloads must follow LoadLanguage so the form and each panel read their texts
                // from the newly loaded culture.
                LoadResourceStrings();
                // And the strings in other panels
                m_objectParametersPanel.LoadResourceStrings();
                m_measurementPanel.LoadResourceStrings();
                m_imageDescriptionPanel.LoadResourceStrings();
                m_textCommentsPanel.LoadResourceStrings();
            }
            Log.LogEvent(Level.Info, "<-- SelectLanguage");
        }

        #endregion

        #region Edit menu

        /// <summary>
        /// Selects all items in the view.
        /// <summary>
        private void selectAllToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // List items are numbered from 1 to ItemCount inclusive, so an empty view skips the
            // loop.
            for (int index = 1; index <= m_fileView.ItemCount; index++) {
                ListItem item = m_fileView.GetListItem(index);
                item.Selected = true;
            }
            // Moves the focus back to the file view after the menu is used.
            m_fileView.Focus();
        }

        /// <summary>
        /// Reverts the status of every item in the view.
        /// <summary>
        private void invertSelectionToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Flips each item, so running it twice restores the original selection.
            for (int index = 1; index <= m_fileView.ItemCount; index++) {
                ListItem item = m_fileView.GetListItem(index);
                item.Selected = !item.Selected;
            }
            m_fileView.Focus();
        }

        #endregion

        #region File menu

        /// <summary>
        /// This function initialize a pageSetup dialog box and get input from it.
        /// </summary>
        private void menuFilePageSetup_Click(object sender, EventArgs e) {
            // Any exception from the dialog or from storing the settings is shown as a message box
            // with its text.
            try {
                PageSetupDialog setupPageDlg = new PageSetupDialog();
                // EnableMetric lets the dialog show margins in millimetres in metric regions and
                // convert them to the document's hundredths of an inch.
                setupPageDlg.EnableMetric = true;
                setupPageDlg.Document = m_printDoc;

                // Read settings and save them in the PageSetup control
                if ((Properties.Settings.Default.PageLeft != 0) ||
                    (Properties.Settings.Default.PageTop != 0) ||
                    (Properties.Settings.Default.PageRight != 0) ||
                    (Properties.Settings.Default.PageBottom != 0)) {
                    // Stored settings are applied only when some margin is non-zero. With all four
                    // at zero, the document keeps its current page settings, including orientation
                    // and paper size.
                    m_printDoc.DefaultPageSettings.Margins.Left = Properties.Settings.Default.PageLeft;
                    m_printDoc.DefaultPageSettings.Margins.Top = Properties.Settings.Default.PageTop;
                    m_printDoc.DefaultPageSettings.Margins.Right = Properties.Settings.Default.PageRight;
                    m_printDoc.DefaultPageSettings.Margins.Bottom = Properties.Settings.Default.PageBottom;
                    m_printDoc.DefaultPageSettings.Landscape = Properties.Settings.Default.Landscape;
                    m_printDoc.DefaultPageSettings.PaperSize = Properties.Settings.Default.PaperSize;
                }

                setupPageDlg.Document = m_printDoc;

                // Process user selection
                setupPageDlg.ShowDialog();

                // Save the new settings
                Properties.Settings.Default.PageLeft = m_printDoc.DefaultPageSettings.Margins.Left;
                Properties.Settings.Default.PageTop = m_printDoc.DefaultPageSettings.Margins.Top;
                Properties.Settings.Default.PageRight = m_printDoc.DefaultPageSettings.Margins.Right;
                Properties.Settings.Default.PageBottom = m_printDoc.DefaultPageSettings.Margins.Bottom;
                Properties.Settings.Default.Landscape = m_printDoc.DefaultPageSettings.Landscape;
                Properties.Settings.Default.PaperSize = m_printDoc.DefaultPageSettings.PaperSize;
                // Margins, orientation and paper size are written back and saved whether the
                // dialog was accepted or cancelled, since its result is not checked.
                Properties.Settings.Default.Save();
            } catch (Exception ex) {
                MessageBoxEx.Show(ex.Message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Print Preview which can be seen before printing.
        /// <summary>
        private void menuFilePrintPreview_Click(object sender, EventArgs e) {
            // Previews only when at least one file view item is selected.
            if (m_fileView.SelectedCount > 0) {
                PrintPreviewDialog printPrev = new PrintPreviewDialog();
                printPrev.MinimizeBox = false;
                printPrev.Document = m_printDoc;

                // While the preview runs, unhandled exceptions on the UI thread go to
                // Application_ThreadException, which shows the print error message.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

                try {
                    // Mono's preview keeps printing into the controller an earlier preview left on
                    // the document and doesn't give the printer's back, so it starts from the
                    // printer's controller and hands the default one back afterwards.
                    m_printDoc.PrintController = new StandardPrintController();
                    printPrev.ShowDialog();
                    m_printDoc.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
                    // Each preview adds and then removes exactly one handler, also when it fails.
                    Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                } catch {
                    // Removing with a new delegate works because delegates compare by target and
                    // method, so this detaches the handler added above.
                    Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                    // Any failure of the preview itself ends in the generic preview error message.
                    string messageString = StringResources.GetResourceString("STRING_PREVIEW_ERROR");
                    MessageBoxEx.Show(messageString, StringResources.GetAppName(), MessageBoxButtons.OK);
                }
            }
        }


        /// <summary>
        /// Handles exceptions during print job in PrintPreview
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e) {
            // Shows the print error text for any UI thread exception while attached; the exception
            // itself is neither displayed nor rethrown.
            string messageString = StringResources.GetResourceString("STRING_PRINT_ERROR");
            MessageBoxEx.Show(messageString, StringResources.GetAppName(), MessageBoxButtons.OK);
        }

        /// <summary>
        /// Raises the print job
        /// </summary>
        private void menuFilePrint_Click(object sender, EventArgs e) {
            // Does nothing without a selection. The PrintDialog works on m_printDoc, so the
            // printer chosen there is the one Print uses.
            if (m_fileView.SelectedCount > 0) {
                // Print dialog allow to select a printer
                try {
                    PrintDialog printDlg = new PrintDialog();
                    printDlg.Document = m_printDoc;
                    if (printDlg.ShowDialog() == DialogResult.OK) {
                        // The job starts only after OK; any exception from the dialog or the job
                        // ends in the generic print error message.
                        m_printDoc.Print();
                    }
                } catch {
                    string messageString = StringResources.GetResourceString("STRING_PRINT_ERROR");
                    MessageBoxEx.Show(messageString, StringResources.GetAppName(), MessageBoxButtons.OK);
                }
            }
        }

        #endregion

        #region File View

        /// <summary>
        /// Double clicking filename in the fileview opens viewer
        /// </summary>
        private void fileView_DoubleClick(object sender, MouseEventArgs e) {
            // Only the left button switches tabs, and only when the view has items; any exception
            // from the switch is swallowed.
            if (e.Button == MouseButtons.Left) {
                try {
                    if (m_fileView.ItemCount > 0) {
                        tabControlMain.SelectedIndex = 1;      // Select viewer
                    }
                } catch {
                }
            }
        }

        /// <summary>
        /// Print one page of thumbnails
        /// </summary>
        /// <param name="listItem">FileView list item</param>
        private void PrintPage(ListItem listItem, PrintPageEventArgs e) {
            // Any failure opening or drawing the image is swallowed, leaving the page as drawn so
            // far.
            try {
                // Calculate rectangle to keep the figure
                Rectangle imageRect = e.MarginBounds;
                Graphics gfx = e.Graphics;
                ImageHelper irImage = new ImageHelper();
                irImage.ImageArea = imageRect;
                irImage.OpenImage(listItem.Path);
                // Reserves a band of the font height plus 4 at the bottom for the file name.
                imageRect.Height -= (m_printFont.Height + 4);
                // Calculate aspect ratio
                float aspectSource = (float)irImage.Thumbnail.Width / (float)irImage.Thumbnail.Height;
                float aspectTarget = (float)imageRect.Width / (float)imageRect.Height;
                Rectangle resultRect = new Rectangle(0, 0, 0, 0);
                if (aspectSource >= aspectTarget) {
                    resultRect.Width = imageRect.Width;
                    resultRect.Height = (int)Math.Round(imageRect.Width / aspectSource);
                } else {
                    resultRect.Height = imageRect.Height;
                    resultRect.Width = (int)Math.Round(resultRect.Height * aspectSource);
                }
                // Centres the image horizontally and places it 2 units below the top margin.
                resultRect.X = imageRect.X + (imageRect.Width - resultRect.Width) / 2;
                resultRect.Y = imageRect.Y + 2;
                // Add the image to the rectangle and print
                Bitmap irView = irImage.GetThumbnail(resultRect.Width, resultRect.Height, true);
                gfx.DrawImage(irView, resultRect);

                // Draw filename
                SizeF textSize = gfx.MeasureString(Path.GetFileName(listItem.Path), m_printFont);
                // The name is centred under the image band. With a margin bottom of 1000 and a
                // font height of 16, the reduced rectangle ends at 980 and the text is drawn from
                // y 996.
                gfx.DrawString(Path.GetFileName(listItem.Path), m_printFont, Brushes.Black, imageRect.Left + (imageRect.Width - textSize.Width) / 2, imageRect.Bottom + m_printFont.Height);
            } catch {
            }
        }

        /// <summary>
        /// Print one page for single image printing with header and footer
        /// </summary>
        private void PrintSingleImage(PrintPageEventArgs e) {
            // Returns without drawing when neither viewer shows an image.
            if (m_IRViewer.Visible == false && m_photoViewer.Visible == false) {
                return;
            }

            try {
                // Calculate rectangle to keep the figure
                Rectangle imageRect = e.MarginBounds;
                Graphics gfx = e.Graphics;
                ImageHelper irImage = new ImageHelper();

                // Uses the same index, m_currentSingleImage, that ShowSingleImage reads.
                string imagePath = m_fileView.GetListItem(m_currentSingleImage).Path;

                irImage.ImageArea = imageRect;
                irImage.OpenImage(imagePath);

                imageRect.Height -= (m_printFont.Height + 4);
                // Calculate aspect ratio
                float aspectSource;
                // I changed size in the IR image so get size from IR interface
                if (m_IRViewer.Visible) {
                    // The aspect comes from the image on screen, using the IR SDK's dimensions or
                    // the photo viewer's image rather than the file, so the printout follows what
                    // is shown.
                    IRSDKLib.IImage irSDK = (IRSDKLib.IImage)m_IRViewer.IRSDK;
                    aspectSource = (float)irSDK.Width / (float)irSDK.Height;
                } else {
                    aspectSource = (float)m_photoViewer.Image.Width / (float)m_photoViewer.Image.Height;
                }

                float aspectTarget = (float)imageRect.Width / (float)imageRect.Height;
                Rectangle resultRect = new Rectangle(0, 0, 0, 0);
                // This is the same fit as in PrintPage. A 4:3 image in a 600×880 area becomes
                // 600×450; a 3:4 image in a 900×600 area is height-limited and becomes 450×600.
                if (aspectSource >= aspectTarget) {
                    resultRect.Width = imageRect.Width;
                    resultRect.Height = (int)Math.Round(imageRect.Width / aspectSource);
                } else {
                    resultRect.Height = imageRect.Height;
                    resultRect.Width = (int)Math.Round(resultRect.Height * aspectSource);
                }
                resultRect.X = imageRect.X + (imageRect.Width - resultRect.Width) / 2;
                resultRect.Y = imageRect.Y + 2;

                // Add the image to the rectangle and print
                Bitmap irView = GetThumbnailFromOpenImage(resultRect.Width, resultRect.Height, true);

                gfx.DrawImage(irView, resultRect);

                // Draw filename
                SizeF textSize = gfx.MeasureString(Path.GetFileName(imagePath), m_printFont);
                gfx.DrawString(Path.GetFileName(imagePath), m_printFont, Brushes.Black, imageRect.Left + (imageRect.Width - textSize.Width) / 2, imageRect.Bottom + m_printFont.Height);
            } catch {
            }
        }

        /// <summary>
        /// Called when double clicking an item in fileview
        /// </summary>
        private void ShowSingleImage() {
            // Tracks which viewer was shown, so FillImageInfo knows whether to read IR camera
            // data.
            bool isIRImage = false;
            // The custom zoom item is hidden first; CheckZoomfactorMenuItem shows it again only
            // for an IR image with a zoom other than 1, 2, 4 or 8.
            menuZoomxx.Visible = false;

            try {
                string imagePath = m_fileView.GetListItem(m_currentSingleImage).Path;
                // Image descriptions are for jpg images, whatever the case of their extension.
                string extension = Path.GetExtension(imagePath).ToLower();
                bool isJpg = extension == ".jpg" || extension == ".jpeg";

                // Immaterial what kind of image it is
                m_measurementPanel.ClearPanel();

                // Create the image helper object
                ImageHelper irImage = new ImageHelper();

                // If the file can't be opened, the method returns with m_imagePath and the dirty
                // flags untouched, though the measurement panel is already cleared.
                if (irImage.OpenImage(imagePath) == false) {
                    return;
                }

                // Rotation is offered only for non-fusion images, and the fusion button only for
                // fusion images.
                EnableDisableRotateButtons(!irImage.IsFusionImage);

                m_buttonImageFusion.Enabled = irImage.IsFusionImage;

                if (irImage.IsIR) {
                    m_buttonSelect.PerformClick();
                    isIRImage = true;
                    // Show the IRViewer and hide the othear viewer
                    m_IRViewer.Visible = true;
                    m_photoViewer.Visible = false;
                    // Show additional IR tabs
                    if (m_tabControlInfo.Visible == false) {
                        m_tabControlInfo.Visible = true;
                    }

                    //  Show the object parameter panel
                    if (!m_objectParametersPanel.Visible) {
                        m_objectParametersPanel.Visible = true;
                        m_objectParametersPanel.Refresh();
                    }

                    if (!m_textCommentsPanel.Visible) {
                        m_textCommentsPanel.Visible = true;
                        m_textCommentsPanel.Refresh();
                        m_textCommentsPanel.EnableButtons();
                    }

                    // Finally measurement panel
                    if (!m_measurementPanel.Visible) {
                        m_measurementPanel.Visible = true;
                        m_measurementPanel.Refresh();
                    }

                    // Image description only for jpg images
                    if (isJpg) {
                        m_imageDescriptionPanel.Visible = true;
                        m_imageDescriptionPanel.Refresh();
                    } else {
                        m_imageDescriptionPanel.Visible = false;
                    }
                    // Open the IR image
                    IRSDKLib.IPalette irPalette;
                    try {
                        // UsePalFromNewImg is set before OpenIRImage so it applies to the image
                        // about to be opened. A failed cast or call is ignored, and the image
                        // still opens.
                        irPalette = (IRSDKLib.IPalette)m_IRViewer.IRSDK;
                        irPalette.UsePalFromNewImg = 1;
                    } catch {
                    }
                    m_IRViewer.OpenIRImage(imagePath);

                    IRSDKLib.IImage irSDK = (IRSDKLib.IImage)m_IRViewer.IRSDK;
                    // Check zoomfactormenu
                    CheckZoomfactorMenuItem(irSDK.ZoomFactor);

                    // The voice button follows whether the IR image carries sound.
                    m_buttonVoice.Enabled = irSDK.HasSound() > 0;

                    // The saved colour distribution is passed again for each newly opened IR
                    // image.
                    SetColorDistribution(Properties.Settings.Default.ColorDistribution);

                    ShowObjectparameter();

                    // Cleared first so a non-jpg IR image doesn't keep the description of the
                    // previous file.
                    m_imageDescriptionPanel.ClearDescription();
                    if (isJpg) {
                        m_imageDescriptionPanel.InitializePanelFromIR((IRSDKLib.ITextComment)m_IRViewer.IRSDK);
                    }

                    m_textCommentsPanel.InitializePanel((IRSDKLib.ITextComment)m_IRViewer.IRSDK);

                    m_measurementPanel.InitializePanel((IRSDKLib.IRSDK)m_IRViewer.IRSDK);

                    // Navigator setup...
                    if (irSDK.IsSeqFile() > 0) {
                        // For sequence files, the image interface is handed to the sequence
                        // control before its controls are shown; single images hide them.
                        m_sequenceControl.SetImageInterface((IRSDKLib.IImage)m_IRViewer.IRSDK);
                        m_sequenceControl.ShowControls();
                    } else {
                        m_sequenceControl.HideControls();
                    }
                } else {
                    // Hide the IR viewer and show the other viewer
                    m_IRViewer.Visible = false;
                    m_photoViewer.Visible = true;
                    // Open the image
                    if (!m_photoViewer.OpenImage(imagePath)) {
                        // On an unsupported format both viewers end up hidden and the info panel
                        // is filled as a non-IR file. The method then returns before m_imagePath
                        // and the dirty flags change.
                        m_photoViewer.Visible = false;
                        // This is not an image format that we support
                        string messageString = StringResources.GetResourceString("STRING_UNSUPPORTED_IMAGE_FORMAT");
                        MessageBoxEx.Show(messageString, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        FillImageInfo(imagePath, m_IRViewer.Visible);
                        return;
                    }

                    // Hide non-ir panels
                    m_tabControlInfo.Visible = false;
                    // The IR-only panels are hidden for photos.
                    m_objectParametersPanel.Visible = false;
                    m_textCommentsPanel.Visible = false;
                    m_measurementPanel.Visible = false;

                    // ImageDescriptionPanel only for jpg images
                    if (isJpg) {
                        m_imageDescriptionPanel.Visible = true;
                        m_imageDescriptionPanel.Refresh();
                        // In the photo branch, the description comes from the photo viewer rather
                        // than from the IR SDK.
                        m_imageDescriptionPanel.InitializePanelFromPhoto(m_photoViewer.ImageDescription);
                    } else {
                        m_imageDescriptionPanel.Visible = false;
                    }
                }
                // Reached only after a successful open. From here the file counts as unmodified
                // and becomes the file SaveImage writes.
                FillImageInfo(imagePath, isIRImage);
                IRChanged = false;
                PhotoChanged = false;
                m_imagePath = imagePath;
                EnableNavigateButtons();
            } catch {
            }
        }

        /// <summary>
        /// Only for GUI. Get camera lens name from IR image, used in the info panel
        /// <summary>
        private string CameraLens(IRSDKLib.IRSDK irSDK) {
            // Returns an empty string for null; otherwise it casts the SDK object to IImageInfo
            // and reads the lens name.
            string lensType = "";
            if (irSDK != null) {
                IRSDKLib.IImageInfo imageInfo = (IRSDKLib.IImageInfo)irSDK;
                lensType = imageInfo.CameraLens;
            }
            return lensType;
        }

        /// <summary>
        /// Only for GUI. Get camera type from IR image, used in the info panel.
        /// <summary>
        private string CameraType(IRSDKLib.IRSDK irSDK) {
            // Uses the same null handling as CameraLens to read the camera type.
            string camType = "";
            if (irSDK != null) {
                IRSDKLib.IImageInfo imageInfo = (IRSDKLib.IImageInfo)irSDK;
                camType = imageInfo.CameraType;
            }
            return camType;
        }

        /// <summary>
        /// Only for GUI. Get creation date from IR image, used in the info panel.
        /// <summary>
        private string DateOfCreation(IRSDKLib.IRSDK irSDK) {
            // Uses the same pattern to return the creation date as the SDK formats it.
            string createDate = "";
            if (irSDK != null) {
                IRSDKLib.IImageInfo imageInfo = (IRSDKLib.IImageInfo)irSDK;
                createDate = imageInfo.DateCreated;
            }
            return createDate;
        }

        /// <summary>
        /// Only for GUI. This function returns the time of the  when the current thermogram has been created, used in the info panel.
        /// <summary>
        private string TimeOfCreation(IRSDKLib.IRSDK irSDK) {
            // Uses the same pattern for the creation time, which FillImageInfo joins to the date
            // with a space.
            string createTime = "";
            if (irSDK != null) {
                IRSDKLib.IImageInfo imageInfo = (IRSDKLib.IImageInfo)irSDK;
                createTime = imageInfo.TimeCreated;
            }

            return createTime;
        }

        /// <summary>
        /// Gives the object parameter panel two interfaces of the same IR SDK object, the
        /// parameters and the image, as the Options handler does after a unit change.
        /// </summary>
        void ShowObjectparameter() {
            IRSDKLib.IObjectParameter objectParam = (IRSDKLib.IObjectParameter)m_IRViewer.IRSDK;
            IRSDKLib.IImage irImage = (IRSDKLib.IImage)m_IRViewer.IRSDK;

            m_objectParametersPanel.InitializePanel(objectParam, irImage);
        }
        /// <summary>
        /// Check the menuitem of the zoom factor set in the IR image.
        /// <summary>
        private void CheckZoomfactorMenuItem(float zoomFactor) {
            // Uncheck
            menuZoom1x.Checked = false;
            // All five items are cleared so that exactly one ends up checked.
            menuZoom2x.Checked = false;
            menuZoom4x.Checked = false;
            menuZoom8x.Checked = false;
            menuZoomxx.Checked = false;
            // Check the one zooomfactor have
            if (zoomFactor == 1) {
                // Factors are compared exactly, so 2.0001 falls through to the custom item.
                menuZoom1x.Checked = true;
            } else if (zoomFactor == 2) {
                menuZoom2x.Checked = true;
            } else if (zoomFactor == 4) {
                menuZoom4x.Checked = true;
            } else if (zoomFactor == 8) {
                menuZoom8x.Checked = true;
            } else {
                // Other factors are rounded to one decimal through decimal, with midpoints going
                // to the even digit (2.25 becomes 2.2). They are printed in the current culture,
                // so 3.14 shows as 3.1x, or 3,1x where the comma is the decimal separator.
                zoomFactor = (float)Math.Round((decimal)zoomFactor, 1);
                menuZoomxx.Text = zoomFactor.ToString() + "x";
                menuZoomxx.Checked = true;
                menuZoomxx.Visible = true;
            }
        }

        /// <summary>
        /// Set the fileinfo in the info panel.
        /// <summary>
        private void FillImageInfo(string imagePath, bool isIRImage) {
            // Set filename
            try {
                // Any exception leaves the labels filled only as far as they got.
                m_labelInfoFileName.Text = Path.GetFileName(imagePath);

                // Set filesize
                long size = (((m_fileView.GetListItem(m_currentSingleImage).FileSize) / 1024) + 1);
                // The size is the byte count divided by 1024 with integer division, plus one, so 0
                // bytes and 1023 bytes both show 1 KB and 1024 bytes shows 2 KB.
                m_labelInfoSizeValue.Text = size.ToString() + " KB";

                // Set lens label
                if (isIRImage) {
                    // The camera type and lens rows start visible only for IR images; for a photo,
                    // the camera type row may be shown again below.
                    m_labelInfoCameraType.Visible = true;
                    m_labelInfoCameraTypeValue.Visible = true;
                    m_LabelInfoLens.Visible = true;
                    m_labelLensValue.Visible = true;
                } else {
                    m_labelInfoCameraType.Visible = false;
                    m_labelInfoCameraTypeValue.Visible = false;
                    m_LabelInfoLens.Visible = false;
                    m_labelLensValue.Visible = false;
                }

                // Set cameratype and lens
                if (isIRImage) {
                    m_labelInfoCameraTypeValue.Text = CameraType((IRSDKLib.IRSDK)m_IRViewer.IRSDK);
                    m_labelLensValue.Text = CameraLens((IRSDKLib.IRSDK)m_IRViewer.IRSDK);
                    m_labelInfoCreatedValue.Text = DateOfCreation((IRSDKLib.IRSDK)m_IRViewer.IRSDK) + " " + TimeOfCreation((IRSDKLib.IRSDK)m_IRViewer.IRSDK);
                } else {
                    // Photo dates come from the photo viewer. The lens row stays hidden, and the
                    // camera type row appears only when the type is non-empty.
                    m_labelInfoCreatedValue.Text = m_photoViewer.CreateDate + " " + m_photoViewer.CreateTime;
                    string cameraType = m_photoViewer.CameraType;
                    if ((cameraType != null) && (cameraType.Length > 0)) {
                        m_labelInfoCameraType.Visible = true;
                        m_labelInfoCameraTypeValue.Visible = true;
                        m_labelInfoCameraTypeValue.Text = cameraType;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Clear the fileinfo in the info panel.
        /// <summary>
        public void ClearImageInfo() {
            // Clears only the texts; the visibility of the camera and lens rows is left as it is.
            m_labelInfoFileName.Text = "";
            m_labelInfoSizeValue.Text = "";
            m_labelInfoCreatedValue.Text = "";
            m_labelInfoCameraTypeValue.Text = "";
            m_labelLensValue.Text = "";
        }

        /// <summary>
        /// Initiate units for temperature and distance depending on locale.
        /// <summary>
        void InitUnitsDependingOnLocale() {
            // US-citizens have a special way to express themselves...
            if (CultureInfo.CurrentCulture.Name == "en-US") {
                // en-US gets Fahrenheit and DUNIT_F, and every other culture gets Celsius and
                // metres. The alarm defaults match in either unit: 68 and 32 °F against 20 and 0
                // °C.
                Properties.Settings.Default.Tunit = TUNIT_F;
                Properties.Settings.Default.Dunit = DUNIT_F;
                Properties.Settings.Default.AlarmAtmTemp = 68;         // Typical room temp
                Properties.Settings.Default.AlarmIndoorTemp = 68;      // ~ 20 deg C
                Properties.Settings.Default.AlarmOutdoorTemp = 32;     // ~ 0 deg C      
             } else {
                Properties.Settings.Default.AlarmAtmTemp = 20;
                Properties.Settings.Default.AlarmIndoorTemp = 20;
                Properties.Settings.Default.AlarmOutdoorTemp = 0;
                Properties.Settings.Default.Tunit = TUNIT_C;
                Properties.Settings.Default.Dunit = DUNIT_M;
            }

            // Humidity and insulation level don't depend on the culture. The settings are changed
            // here but not saved.
            Properties.Settings.Default.AlarmRelHum = 0.6;
            Properties.Settings.Default.AlarmInsulationLevel = 0.5;
        }

        /// <summary>
        /// Set flag if the image has been changed and ask to save it
        /// <summary>
        private bool SaveCurrentImage() {
            // See if the current image has been changed
            bool askToSave = false;
            // A change counts only for the viewer that is currently visible.
            if (m_IRViewer.Visible && IRChanged == true) {
                askToSave = true;
            }
            if (m_photoViewer.Visible && PhotoChanged == true) {
                askToSave = true;
            }

            // Ask user to save current image
            bool retVal = true;              // True is OK
            // Returns true when there is nothing to save, on Discard, or when the chosen save
            // succeeds. It returns false on Cancel or a failed save, and an action outside the
            // four cases leaves it true.
            if (askToSave == true) {
                FormSaveImage saveIRDlg = new FormSaveImage();
                saveIRDlg.ShowDialog();    // This shows the dialog modally
                switch (saveIRDlg.Action) {
                    case FormSaveImage.SaveAction.Save:
                        retVal = SaveImage();
                        // The file view is refreshed even when the save failed.
                        m_fileView.RefreshView();
                        break;
                    case FormSaveImage.SaveAction.SaveAs:
                        retVal = SaveImageAs();
                        m_fileView.RefreshView();
                        break;
                    case FormSaveImage.SaveAction.Discard:
                        retVal = true;
                        break;
                    case FormSaveImage.SaveAction.Cancel:
                        retVal = false;
                        break;
                }
            }

            // Set dirty to false as we are about to change image
            if (m_IRViewer.Visible == true && IRChanged == true) {
                // The flags are cleared only when retVal is true, so after Cancel or a failed save
                // the image stays marked as changed.
                if (retVal == true) {
                    IRChanged = false;
                }
            }
            if (m_photoViewer.Visible == true && PhotoChanged == true) {
                if (retVal == true) {
                    PhotoChanged = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save current image
        /// <summary>
        private bool SaveImage() {
            try {
                // Writes back to m_imagePath, the file ShowSingleImage last opened successfully.
                string saveFile = m_imagePath;

                // Check if workfile is set readonly.
                string messageString;
                // A read-only file stops the save with a message and returns false. A missing file
                // makes GetAttributes throw, which ends in the catch below.
                if ((File.GetAttributes(saveFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                    messageString = StringResources.GetResourceString("STRING_CANNOT_WRITE_READONLY_FILE");
                    MessageBoxEx.Show(messageString, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (m_IRViewer.Visible) {
                    // Unapplied object parameter edits go through SaveObjectParameters first; if
                    // it returns false, nothing is written.
                    if (m_objectParametersPanel.IsDirty) {
                        // Ask user to discard non applied changed to object params
                        if (!m_objectParametersPanel.SaveObjectParameters((IRSDKLib.IObjectParameter)m_IRViewer.IRSDK)) {
                            return false;
                        }
                    }

                    // The description and comments are written into the SDK object before
                    // SaveIRImage, so they go into the saved file.
                    if (m_imageDescriptionPanel.Modified) {
                        m_imageDescriptionPanel.SaveImageDescription((IRSDKLib.ITextComment)m_IRViewer.IRSDK);
                    }

                    if (m_textCommentsPanel.Modified) {
                        m_textCommentsPanel.SaveTextComments((IRSDKLib.ITextComment)m_IRViewer.IRSDK);
                    }

                    m_IRViewer.SaveIRImage(saveFile);
                    IRChanged = false;
                } else {
                    // The photo gets the panel's description before Save, so the description is
                    // written with the image.
                    m_photoViewer.ImageDescription = m_imageDescriptionPanel.ImageDescription;
                    m_photoViewer.Save(saveFile);
                    PhotoChanged = false;
                }

                m_fileView.RefreshView();
                // Make sure the that all files that are selected remains so!
                int count = m_fileView.SelectedCount;
                if (count > 1) {
                    foreach (ListItem selected in m_fileView.SelectedItems) {
                        selected.Selected = false;
                        count--;
                        if (count == 0)
                            selected.Selected = true;
                    }
                }
            } catch (System.Exception ex) {
                // The changes stay marked, so the caller doesn't go on as if they were saved.
                string txt = StringResources.GetResourceString("STRING_CANNOT_SAVE_IMAGE");
                MessageBoxEx.Show(txt + " " + ex.Message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        #endregion
    }
}
