/*
 * Holds the form's toolbar, menu and report-tab handlers, which all work on the same shared state.
 * The IR viewer's SDK object is cast to image, palette, alarm and isotherm interfaces as each task
 * needs. IRChanged and PhotoChanged record unsaved edits. m_currentSingleImage is the 1-based
 * position of the shown file in the file view. m_currentTemplate indexes both
 * m_templates.ReportList() and the template combo box. Saving, navigation and report creation read
 * these values and rebuild the enabled state of buttons and menus after each change, so the
 * visible controls follow the current image type, selection and focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;
using Microsoft.Win32;

using IRSDKLib;
using ValvobexBSWObjects;
using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;
using Valvobex.ThermaDrawing;
using Microsoft.Office.Interop.Outlook;
using VALVOBEX.QuickReport.Properties;
using Valvobex.Reports;
using MTXQUICKREPORTLib;

namespace VALVOBEX.QuickReport
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Saves the image shown in the single-image view and returns true only after a successful
        /// write. The IR branch is used when the IR viewer is visible, and the photo branch
        /// otherwise. A cancelled dialog, a failed parameter save or any exception returns false.
        /// </summary>
        private bool SaveImageAs()
        {
            try
            {
                // The current file supplies both the dialog's default name, without its extension,
                // and the extension offered in the IR filter.
                string existingPath = m_imagePath;

                // Show save dialog
                if (m_IRViewer.Visible) // IR
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.InitialDirectory = m_folderView.SelectedNode.Path;
                    string ext = Path.GetExtension(existingPath);
                    // The current file's extension is put into both placeholders of the resource
                    // filter. Filter entry 1 is later treated as the native IR format, and any
                    // other entry as BMP.
                    string filter = String.Format(StringResources.GetResourceString("STRING_BMP_FILTER"), ext, ext);
                    saveDialog.Filter = filter;
                    saveDialog.ValidateNames = true;
                    saveDialog.FilterIndex = 1;
                    saveDialog.AddExtension = true;
                    saveDialog.FileName = Path.GetFileNameWithoutExtension(existingPath);
                    saveDialog.RestoreDirectory = true;
                    // A cancelled dialog returns false before anything is written, so the image
                    // stays marked as changed.
                    if (saveDialog.ShowDialog() != DialogResult.OK) return false;
                    string strPath = saveDialog.FileName;
                    // Adds the expected extension when the typed name does not already end with
                    // it, ignoring case. For example, "roof" becomes "roof" plus the lower-cased
                    // extension, while "roof.BMP" in the BMP case stays as typed.
                    if (saveDialog.FilterIndex == 1)
                    {
                        if (!strPath.Substring(strPath.Length - ext.Length, ext.Length).ToLower().Contains(ext.ToLower()))
                        {
                            strPath += ext.ToLower();
                        }
                    }
                    else
                    {
                        ext = ".bmp";
                        if (!strPath.Substring(strPath.Length - ext.Length, ext.Length).ToLower().Contains(ext.ToLower()))
                        {
                            strPath += ext.ToLower();
                        }
                    }
                    // ok is cleared only by the catch below, so the refresh calls after the try
                    // still run when saving fails.
                    bool ok = true;
                    try
                    {
                        Valvobex.ThermaDrawing.ThermaImage.ImageFormat format;

                        // The file format follows the filter chosen in the dialog, not the
                        // extension the user typed.
                        if (saveDialog.FilterIndex == 1)
                        {
                            format = Valvobex.ThermaDrawing.ThermaImage.ImageFormat.IrFormat;
                        }
                        else
                        {
                            format = Valvobex.ThermaDrawing.ThermaImage.ImageFormat.BmpFormat;
                        }


                        // Edits still held in the side panels are written into the SDK object
                        // before the file is saved, so they end up in the file. If the object
                        // parameters fail to save, the method returns before writing and skips the
                        // refresh below.
                        if (m_objectParametersPanel.IsDirty)
                        {
                            if (!m_objectParametersPanel.SaveObjectParameters((IObjectParameter)m_IRViewer.IRSDK))
                            {
                                return false;
                            }
                        }

                        if (m_imageDescriptionPanel.Modified)
                        {
                            m_imageDescriptionPanel.SaveImageDescription((ITextComment)m_IRViewer.IRSDK);
                        }

                        if (m_textCommentsPanel.Modified)
                        {
                            m_textCommentsPanel.SaveTextComments((ITextComment)m_IRViewer.IRSDK);
                        }

                        ((IImage)m_IRViewer.IRSDK).Save(strPath, (short)format);
                        // This is reached only if Save did not throw, so the changed flag is
                        // cleared only for an image that was actually written.
                        IRChanged = false;
                        m_fileView.Refresh();

                    }
                    catch (System.Exception ex)
                    {
                        // The save error is shown with the exception text appended, and the method
                        // then returns false through ok.
                        string txt = StringResources.GetResourceString("STRING_CANNOT_SAVE_IMAGE");
                        MessageBoxEx.Show(txt + ". " + ex.Message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ok = false;
                    }

                    // The file list and navigation buttons are rebuilt after both success and
                    // failure, so a new file shows up in the list.
                    m_fileView.RefreshView();
                    EnableNavigateButtons();
                    return ok;
                }
                else // Photo
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.InitialDirectory = m_folderView.SelectedNode.Path;
                    saveDialog.Filter = StringResources.GetResourceString("STRING_BMPJPG_FILTER");
                    // The dialog opens on the filter that matches the current extension, ignoring
                    // case: .jpg selects entry 2, and .bmp or anything else selects entry 1.
                    if (String.Compare(Path.GetExtension(existingPath), ".bmp", true) == 0)
                    {
                        saveDialog.FilterIndex = 1;
                    }
                    else if (String.Compare(Path.GetExtension(existingPath), ".jpg", true) == 0)
                    {
                        saveDialog.FilterIndex = 2;
                    }
                    else
                    {
                        saveDialog.FilterIndex = 1;
                    }
                    saveDialog.FileName = Path.GetFileNameWithoutExtension(existingPath);
                    saveDialog.RestoreDirectory = true;
                    if (saveDialog.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    string strPath = saveDialog.FileName;
                    // Filter 2 means JPEG and anything else means BMP. The extension is added when
                    // missing, as in the IR branch.
                    if (saveDialog.FilterIndex == 2)
                    {
                        string ext = ".jpg";
                        if (!strPath.Substring(strPath.Length - ext.Length, ext.Length).ToLower().Contains(ext.ToLower()))
                        {
                            strPath += ext.ToLower();
                        }
                    }
                    else
                    {
                        string ext = ".bmp";
                        if (!strPath.Substring(strPath.Length - ext.Length, ext.Length).ToLower().Contains(ext.ToLower()))
                        {
                            strPath += ext.ToLower();
                        }
                    }
                    // The description is copied into the photo viewer before Save so that it is
                    // written with the photo.
                    m_photoViewer.ImageDescription = m_imageDescriptionPanel.ImageDescription;
                    m_photoViewer.Save(strPath);
                    PhotoChanged = false;
                    m_fileView.Refresh();
                    m_fileView.RefreshView();
                    EnableNavigateButtons();
                    return true;
                }
            }
            catch
            {
                // Any exception that escapes either branch, including errors while setting up the
                // dialogs, makes the method return false without a message.
                return false;
            }
        }

        #region PageTransfer
        private void m_fileView_AfterSelectionChange(object sender,
            LogicNP.FileViewControl.FileViewEventArgs e)
        {
            // Thumbnail printing needs at least one selected file.
            m_buttonPrintThumbnails.Enabled = (m_fileView.SelectedCount > 0);
        }

        //------------------------------------------------------------------------
        // Transfer images
        //------------------------------------------------------------------------
        private void m_buttonTransferImages_Click(object sender, EventArgs e)
        {
            // The wait cursor covers only the camera check and is reset on both the failure path
            // and the success path.
            this.Cursor = Cursors.WaitCursor;
            this.BringToFront();
            this.Activate();
            if (!m_camera.CheckIfCameraConnected())
            {
                this.Cursor = Cursors.Default;
                string txt = StringResources.GetResourceString("STRING_NO_CAMERA_CONNECTED");
                MessageBoxEx.Show(txt, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.Cursor = Cursors.Default;
            FormTransferImages f = new FormTransferImages();
            if (f.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The same Copy routine serves both options: the third argument is false for
                    // copying and true for moving. If neither option is set, nothing is
                    // transferred, but the views are still refreshed.
                    if (m_camera != null)
                    {
                        if (f.CopyCameraFiles)
                        {
                            Copy(new DirectoryInfo(m_camera.DriveLetter), new DirectoryInfo(f.DestinationFolder), false);
                        }
                        else if (f.MoveCameraFiles)
                        {
                            Copy(new DirectoryInfo(m_camera.DriveLetter), new DirectoryInfo(f.DestinationFolder), true);
                        }
                    }


                    // The file view is hidden while the folder tree refreshes, then shown again
                    // before the destination folder is selected.
                    m_fileView.Visible = false;
                    m_folderView.RefreshView();
                    m_fileView.Visible = true;

                    // Selects the destination folder in the tree so that the transferred files are
                    // shown.
                    SelectDestinationFolder(f.DestinationFolder);


                    // Saves the folder the dialog reported, so the next transfer starts there. Any
                    // error in the transfer block is shown to the user.
                    Settings.Default.ImageFolder = f.ImageFolder;
                }
                catch (System.Exception ex)
                {
                    MessageBoxEx.Show(ex.Message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        //----------------------------------------------------------------------------
        // This requires a bit more work since not all nodes are expanded.
        // We need to do that in order to check if the destination folder is found
        // in the Pictures folder.
        //----------------------------------------------------------------------------
        private void SelectDestinationFolder(string folder)
        {

            // Only destinations under the Pictures folder take the manual tree walk. Other folders
            // go straight to SelectNode.
            string picFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            string myDocFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);


            // The prefix test ignores case and the current culture's casing rules, because the
            // culture argument is null.
            if (folder.StartsWith(picFolder, true, null))
            {
                FOVTreeNode node = m_folderView.GetFirstNode();
                bool found = false;

                // GetNextNode only reaches children of expanded nodes. The walk therefore expands
                // the Documents node, the Pictures node and every node whose path is a prefix of
                // the target, so the target's ancestors open before the walk reaches their
                // children. For example, for "...\Pictures\Trip\Day1" it opens Pictures, then
                // Trip, then stops at Day1.
                while (node != null)
                {
                    if (String.Compare(myDocFolder, node.Path, true) == 0) node.Expanded = true;
                    if (String.Compare(picFolder, node.Path, true) == 0) node.Expanded = true;

                    if (String.Compare(folder, node.Path, true) == 0)
                    {
                        found = true;
                        break;
                    }

                    // Expands the folders on the way to the target path. The walk stops once
                    // the exact path is found, so if no node matches, nothing is selected.
                    if (folder.StartsWith(node.Path, true, null)) node.Expanded = true;

                    node = m_folderView.GetNextNode();
                }

                // node is non-null here only because the loop broke on a match. If nothing
                // matched, node is null and the selection is left unchanged.
                if (found)
                {
                    node.Selected = true;
                    node.Expanded = true;
                }
            }
            else
            {
                m_folderView.SelectNode(folder, null, true);
            }
        }
        #endregion
        #region Menus
        //-----------------------------------------------------------------------------
        // Menu File
        //-----------------------------------------------------------------------------
        private void menuFile_DropDownOpening(object sender, EventArgs e)
        {
            // Tab index 1 is the Analysis tab. There, printing depends on a visible viewer, and
            // file operations are always off.
            if (tabControlMain.SelectedIndex == 1) // Analysis
            {
                menuFilePrint.Enabled = (m_photoViewer.Visible || m_IRViewer.Visible);
                menuFilePrintPreview.Enabled = menuFilePrint.Enabled;
                menuFileDelete.Enabled = false;
                menuFileProperties.Enabled = false;
                menuFileRename.Enabled = false;
                return;
            }
            menuFilePrint.Enabled = m_fileView.SelectedCount > 0;
            menuFilePrintPreview.Enabled = menuFilePrint.Enabled;
            // Delete, Properties and Rename act on whichever pane has focus. With the file list
            // focused they need a selection; with the folder tree focused they are always allowed;
            // if neither or both have focus they are disabled.
            if (!m_folderView.ContainsFocus && m_fileView.ContainsFocus)
            {
                menuFileDelete.Enabled = m_fileView.SelectedCount > 0;
                menuFileProperties.Enabled = m_fileView.SelectedCount > 0;
                menuFileRename.Enabled = m_fileView.SelectedCount > 0;
            }
            else if (m_folderView.ContainsFocus && !m_fileView.ContainsFocus)
            {
                menuFileDelete.Enabled = true;
                menuFileProperties.Enabled = true;
                menuFileRename.Enabled = true;
            }
            else
            {
                menuFileDelete.Enabled = false;
                menuFileProperties.Enabled = false;
                menuFileRename.Enabled = false;
            }

        }


        //-----------------------------------------------------------------------------
        // Menu Adjust -> Palette
        //-----------------------------------------------------------------------------
        private void m_dropdownPalette_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Palettes are matched by the clicked item's text. Every palette with that name is
            // loaded in turn, so with duplicate names the last one in m_palettes is the one left
            // applied.
            foreach (Palette p in m_palettes)
            {
                if (p.PaletteName == e.ClickedItem.Text)
                {
                    IPalette palette = (IPalette)m_IRViewer.IRSDK;
                    palette.LoadFromFile(p.PaletteFile);
                    // Marks the IR image as changed so the new palette counts as an unsaved edit.
                    IRChanged = true;
                }
            }
        }

        private void m_IRViewer_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // When the IR viewer appears, the IR tools are enabled. Sequence controls are
                // attached and shown only when IsSeqFile reports a positive value; for a single
                // image they are left as they were. Any exception here is swallowed.
                if (m_IRViewer.Visible)
                {
                    EnableIRTools();
                    IImage image = (IImage)m_IRViewer.IRSDK;
                    if (image.IsSeqFile() > 0)
                    {
                        m_sequenceControl.SetImageInterface((IImage)m_IRViewer.IRSDK);
                        m_sequenceControl.ShowControls();
                    }
                }
                else
                {
                    // When the IR viewer is hidden, the sequence controls are always hidden.
                    m_sequenceControl.HideControls();
                }
            }
            catch { }
        }

        private void m_photoViewer_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the viewer becoming visible is handled. Hiding the photo viewer changes no
                // tools.
                if (m_photoViewer.Visible)
                {
                    DisableIRTools();
                    m_sequenceControl.HideControls();
                }
            }
            catch { }
        }

        //-----------------------------------------------------------------------------
        // Rotate
        //-----------------------------------------------------------------------------
        private void EnableDisableRotateButtons(bool enable)
        {
            m_buttonRotateRight.Enabled = enable;
            m_buttonRotateLeft.Enabled = enable;
        }

        //-----------------------------------------------------------------------------
        // Enable/Disable IR tool buttons
        //-----------------------------------------------------------------------------
        private void DisableIRTools()
        {
            m_buttonSelect.Enabled = false;
            m_buttonFlyingSpot.Enabled = false;
            m_buttonSpot.Enabled = false;
            m_buttonArea.Enabled = false;
            m_buttonLine.Enabled = false;
            m_dropdownIso.Enabled = false;
            m_dropdownPalette.Enabled = false;
            m_dropdownZoom.Enabled = false;
            m_buttonVoice.Enabled = false;
            m_buttonExcelExport.Enabled = false;
            m_buttonDeleteSymbol.Enabled = false;
            m_buttonAutoAdjust.Enabled = false;

            // Leaving IR mode also stops any running voice comment.
            StopVoiceComment();
        }
        /// <summary>
        /// The reverse of DisableIRTools, except that m_buttonVoice is left unchanged. A disable
        /// followed by an enable therefore keeps the voice button off.
        /// </summary>
        private void EnableIRTools()
        {
            m_buttonSelect.Enabled = true;
            m_buttonFlyingSpot.Enabled = true;
            m_buttonSpot.Enabled = true;
            m_buttonArea.Enabled = true;
            m_buttonLine.Enabled = true;
            m_dropdownIso.Enabled = true;
            m_dropdownPalette.Enabled = true;
            m_buttonAutoAdjust.Enabled = true;
            m_dropdownZoom.Enabled = true;
            m_buttonExcelExport.Enabled = true;
            m_buttonDeleteSymbol.Enabled = true;
        }
        #endregion

        #region Report view
        private void CheckForTemplates()
        {
            // Rebuilds the combo box from the template list. Each entry is read inside its own
            // try, so an entry that throws is skipped and the rest are still added.
            m_comboTemplates.Items.Clear();
            int count = m_templates.ReportList().Count;
            for (int index = 0; index < count; index++)
            {
                try
                {
                    ReportDescripton descr = m_templates.ReportList()[index];
                    m_comboTemplates.Items.Add(descr.Description);
                    // The last template whose description equals the saved LastTemplate becomes
                    // current. If none matches, m_currentTemplate keeps its earlier value.
                    if (descr.Description == Settings.Default.LastTemplate)
                    {
                        m_currentTemplate = index;
                    }
                }
                catch
                {
                }
            }

            // With no templates, nothing is selected and the list view gets no template counts.
            if (m_comboTemplates.Items.Count == 0) return;
            // -1 means no template is chosen yet, and it falls back to the first one.
            if (m_currentTemplate == -1) m_currentTemplate = 0;
            // Setting SelectedIndex can raise SelectedIndexChanged, which reads m_currentTemplate,
            // so m_currentTemplate must be set before this line.
            m_comboTemplates.SelectedIndex = m_currentTemplate;

            int numberOfIRImages = m_templates.ReportList()[m_currentTemplate].NumberOfIRImages;
            int numberOfPhotos = m_templates.ReportList()[m_currentTemplate].NumberOfPhotos;
            m_reportListView.SetTemplateInformation(numberOfIRImages, numberOfPhotos);
        }

        private void m_comboTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no pages, the new template is adopted at once. The old and new counts below are
            // then equal, so no question is asked.
            if (m_reportListView.Items.Count == 0)
            {
                m_currentTemplate = m_comboTemplates.SelectedIndex;
                int numberOfIRImages = m_templates.ReportList()[m_currentTemplate].NumberOfIRImages;
                int numberOfPhotos = m_templates.ReportList()[m_currentTemplate].NumberOfPhotos;
                m_reportListView.SetTemplateInformation(numberOfIRImages, numberOfPhotos);
            }
            int oldIR = m_templates.ReportList()[m_currentTemplate].NumberOfIRImages;
            int oldPhotos = m_templates.ReportList()[m_currentTemplate].NumberOfPhotos;
            int newIR = m_templates.ReportList()[m_comboTemplates.SelectedIndex].NumberOfIRImages;
            int newPhotos = m_templates.ReportList()[m_comboTemplates.SelectedIndex].NumberOfPhotos;

            // Pages built for one template are kept only if the new template has the same number
            // of IR images and photos per page. For example, going from 1 IR and 1 photo to 2 IR
            // and 0 photos asks the user; Yes clears the pages.
            if (oldIR != newIR || oldPhotos != newPhotos)
            {
                string txt = StringResources.GetResourceString("STRING_CHANGE_TEMPLATE");
                DialogResult res = MessageBoxEx.Show(txt, StringResources.GetAppName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    m_reportListView.Items.Clear();
                    m_currentTemplate = m_comboTemplates.SelectedIndex;
                    m_reportListView.SetTemplateInformation(newIR, newPhotos);
                    m_reportListView.Visible = (m_reportListView.Items.Count > 0);
                    m_dropLabel.Visible = (m_reportListView.Items.Count == 0);
                    EnableCreateReportButton();
                }
                else
                {
                    // Declining puts the old selection back. This raises the handler again, but
                    // old and new counts are then equal, so it does not ask again.
                    m_comboTemplates.SelectedIndex = m_currentTemplate;
                }
            }
            // LastTemplate is stored from m_currentTemplate, not from the combo selection, so a
            // declined change keeps the old name.
            Settings.Default.LastTemplate = m_templates.ReportList()[m_currentTemplate].Description;
        }

        private void m_dropDownAddImages_DropDownOpening(object sender, EventArgs e)
        {
            // Adding images needs both files to add and a chosen template that defines the page
            // layout.
            menuAddAllImages.Enabled = m_fileView.ItemCount > 0 && m_comboTemplates.SelectedIndex >= 0;
            menuAddSelectedImages.Enabled = m_fileView.SelectedCount > 0 && m_comboTemplates.SelectedIndex >= 0;
        }

        private void m_dropDownMovePage_DropDownOpening(object sender, EventArgs e)
        {
            int selectedIndex;
            if (m_reportListView.SelectedItems.Count == 0)
            {
                selectedIndex = -1;
            }
            else
            {
                selectedIndex = m_reportListView.SelectedItems[0].Index;
            }
            // Down needs a selected page that is not the last one, and Up needs one that is not
            // the first. For example, with 3 pages and index 2 selected, only Up is enabled.
            menuMovePageDown.Enabled = selectedIndex >= 0 && selectedIndex < (m_reportListView.Items.Count - 1);
            menuMovePageUp.Enabled = selectedIndex >= 1;
        }

        private void m_dropDownDeletePage_DropDownOpening(object sender, EventArgs e)
        {
            int selectedIndex;
            if (m_reportListView.SelectedItems.Count == 0)
            {
                selectedIndex = -1;
            }
            else
            {
                selectedIndex = m_reportListView.SelectedItems[0].Index;
            }
            // Opening this menu also resyncs the list view and the drop label with the page count.
            menuDeleteAllPages.Enabled = m_reportListView.Items.Count > 0;
            menuDeleteSelectedPages.Enabled = selectedIndex >= 0;
            m_reportListView.Visible = m_reportListView.Items.Count > 0;
            m_dropLabel.Visible = (m_reportListView.Items.Count == 0);
        }


        private void menuMovePageUp_Click(object sender, EventArgs e)
        {
            m_reportListView.MoveUp();
        }

        private void menuMovePageDown_Click(object sender, EventArgs e)
        {
            m_reportListView.MoveDown();
        }

        private void menuDeleteAllPages_Click(object sender, EventArgs e)
        {
            m_reportListView.Items.Clear();
            m_reportListView.Visible = (m_reportListView.Items.Count > 0);
            m_dropLabel.Visible = (m_reportListView.Items.Count == 0);
            EnableCreateReportButton();
        }

        private void menuDeleteSelectedPages_Click(object sender, EventArgs e)
        {
            int numberOfSelections = m_reportListView.SelectedItems.Count;
            if (numberOfSelections == 0) return;
            // Remembers the first selected position so the selection can be placed near it after
            // the removal.
            int index = m_reportListView.SelectedItems[0].Index;
            // Removes from the last selection to the first, so each removal only shifts rows after
            // the selections still to be removed. For example, with rows 1 and 3 selected, row 3
            // goes first, and row 1 still has the same index.
            for (int i = numberOfSelections - 1; i >= 0; i--)
            {
                int selectedIndex = m_reportListView.SelectedItems[i].Index;
                if (selectedIndex >= 0)
                {
                    m_reportListView.Items.RemoveAt(selectedIndex);
                }
            }
            if (m_reportListView.Items.Count > 0)
            {
                // Selects the row now at the first removed position, moved back to the last row if
                // needed. For example, removing rows 1 and 3 of 5 leaves 3 rows, and row min(1, 2)
                // = 1 is selected.
                int newIndex = Math.Min(index, m_reportListView.Items.Count - 1);
                m_reportListView.Items[newIndex].Selected = true;
            }
            // Reuses the dropdown handler to update the delete menu items and the visibility of
            // the list and the label.
            m_dropDownDeletePage_DropDownOpening(sender, e);
            EnableCreateReportButton();
        }

        private void m_buttonCreateReport_Click(object sender, EventArgs e)
        {

            ReportInformation reportInfo = new ReportInformation();

            // The report header comes from saved settings plus the date chosen in the report
            // information dialog.
            reportInfo.Adress = Settings.Default.ThermographerAdress;
            reportInfo.Company = Settings.Default.ThermographerCompany;
            reportInfo.Thermographer = Settings.Default.Thermographer;
            reportInfo.CustomerAdress = Settings.Default.CustomerAdress;
            reportInfo.CustomerContact = Settings.Default.CustomerContactPerson;
            reportInfo.CustomerName = Settings.Default.CustomerName;
            reportInfo.InspectionDate = m_reportDate;
            reportInfo.DistanceUnit = Settings.Default.Dunit;
            reportInfo.TemperatureUnit = Settings.Default.Tunit;
            reportInfo.TopMargin = Settings.Default.TopMargin;
            reportInfo.BottomMargin = Settings.Default.BottomMargin;


            if (Logo.UseCustomLogo())
            {
                lock (reportInfo)
                {
                    string logoFilename = Logo.GetCustomLogoPath();
                    // The custom logo is copied to a temporary file, and the image is read from a
                    // stream on that copy, so the logo file itself is not held open.
                    string tmpFilename = Path.GetTempFileName();

                    File.Copy(logoFilename, tmpFilename, true);

                    reportInfo.tmpFilename = tmpFilename;
                    // The stream is stored in reportInfo and kept open because GDI+ needs the
                    // source stream of Image.FromStream for the image's whole lifetime.
                    reportInfo.Stream = File.Open(reportInfo.tmpFilename, FileMode.Open);

                    Image logo = Image.FromStream(reportInfo.Stream);
                    reportInfo.Logo = logo;
                }
            }
            else
            {
                reportInfo.Logo = Logo.GetDefaultLogo();
            }

            foreach (ReportListViewItem reportItem in m_reportListView.Items)
            {
                ReportInformation.ReportPage page = new ReportInformation.ReportPage();


                page.imagePairs = new List<ReportInformation.ImagePair>();

                // Each page pairs IR images and photos by position, and the page gets as many
                // pairs as its larger count. For example, 2 IR and 1 photo give (ir0, photo0) and
                // (ir1, empty).
                for (int n = 0; n < Math.Max(reportItem.IRCount, reportItem.PhotoCount); n++)
                {
                    ReportInformation.ImagePair pair = new ReportInformation.ImagePair();

                    if (n < reportItem.IRCount)
                    {
                        pair.irImage = reportItem.GetIrImage(n);
                    }
                    else
                    {
                        pair.irImage = String.Empty;
                    }

                    if (n < reportItem.PhotoCount)
                    {
                        pair.photoImage = reportItem.GetPhoto(n);
                    }
                    else
                    {
                        pair.photoImage = String.Empty;
                    }

                    page.imagePairs.Add(pair);

                }

                reportInfo.Reportpages.Add(page);
            }

            // The viewer is shown without blocking and works from this snapshot. The page list
            // below can therefore be cleared at once.
            ReportViewerForm rvf = new ReportViewerForm(reportInfo, m_templates.ReportList()[m_currentTemplate]);
            rvf.ThreadCompleted += new ReportViewerForm.ThreadCompletedEventHandler(reportViewerForm_ThreadCompleted);
            rvf.Show();
            // Both buttons are disabled while the report is produced. ThreadCompleted turns on
            // only the information button.
            m_buttonCreateReport.Enabled = false;
            m_buttonReportInformation.Enabled = false;

            // The page list is emptied after handing it over, and the drop label takes its place.
            m_reportListView.Items.Clear();
            m_reportListView.Visible = (m_reportListView.Items.Count > 0);
            m_dropLabel.Visible = (m_reportListView.Items.Count == 0);
        }

        void reportViewerForm_ThreadCompleted()
        {
            // Called when the report viewer raises ThreadCompleted.
            m_buttonReportInformation.Enabled = true;
        }

        private void menuAddAllImages_Click(object sender, EventArgs e)
        {
            if (m_fileView.ItemCount == 0 || m_comboTemplates.SelectedIndex == -1) return;
            this.Cursor = Cursors.WaitCursor;

            // GetListItem is 1-based, so list positions 1..ItemCount fill array slots
            // 0..ItemCount-1.
            string[] files = new string[m_fileView.ItemCount];

            for (int i = 0; i < m_fileView.ItemCount; i++)
            {
                files[i] = m_fileView.GetListItem(i + 1).Path;
            }

            m_reportListView.AddImages(files);
            this.Cursor = Cursors.Default;
        }

        private void menuAddSelectedImages_Click(object sender, EventArgs e)
        {
            if (m_fileView.SelectedCount == 0 || m_comboTemplates.SelectedIndex == -1) return;
            this.Cursor = Cursors.WaitCursor;

            // The array is sized to SelectedCount. The first slot comes from FirstSelectedItem,
            // and the loop takes NextSelectedItem until it returns null.
            string[] files = new string[m_fileView.SelectedCount];
            int n = 0;
            files[n] = m_fileView.FirstSelectedItem.Path;
            n++;
            ListItem nextItem;
            do
            {
                nextItem = m_fileView.NextSelectedItem;
                if (nextItem != null)
                {
                    files[n] = nextItem.Path;
                }
                n++;
            } while (nextItem != null);

            m_reportListView.AddImages(files);
            this.Cursor = Cursors.Default;
        }

        private void m_buttonReportInformation_Click(object sender, EventArgs e)
        {
            try
            {
                // Before the dialog opens, the custom logo is backed up to a temporary file so it
                // can be put back if the dialog is cancelled. Copy errors are ignored.
                if (Logo.UseCustomLogo())
                {
                    File.Copy(Logo.GetCustomLogoPath(), Logo.GetTempLogoFilename(), true);
                }
            }
            catch { }

            FormReportInformation f = new FormReportInformation();
            f.ReportDate = m_reportDate;
            // Only OK stores the entered values in the settings. The print font is taken from
            // Configurator, not from the dialog.
            if (f.ShowDialog() == DialogResult.OK)
            {
                Settings.Default.CustomerAdress = f.CustomerAdress;
                Settings.Default.CustomerContactPerson = f.CustomerContactPerson;
                Settings.Default.CustomerName = f.CustomerName;
                Settings.Default.Thermographer = f.Thermographer;
                Settings.Default.ThermographerAdress = f.ThermographerAdress;
                Settings.Default.ThermographerCompany = f.ThermographerCompany;
                Settings.Default.PrintFont = Configurator.normalFont.Name;
                Settings.Default.PrintFontSize = Configurator.fontSize;
                Settings.Default.TopMargin = f.TopMargin;
                Settings.Default.BottomMargin = f.BottomMargin;
                m_reportDate = f.ReportDate;

            }
            else
            {
                // On cancel, the backup is copied over the custom logo path, which undoes any logo
                // change made in the dialog.
                try
                {
                    if (Logo.UseCustomLogo())
                    {
                        File.Copy(Logo.GetTempLogoFilename(), Logo.GetCustomLogoPath(), true);
                    }
                }
                catch { }
            }
        }

        #endregion

        #region ImageTools




        /// <summary>
        /// Sets the First/Previous/Next/Last buttons from the 1-based position
        /// m_currentSingleImage. With an empty file list, no button is changed.
        /// </summary>
        private void EnableNavigateButtons()
        {
            if (m_fileView.ItemCount > 0)
            {
                if (m_currentSingleImage == 1)
                {
                    m_buttonFirst.Enabled = false;
                    m_buttonPrevious.Enabled = false;
                    m_buttonNext.Enabled = true;
                    m_buttonLast.Enabled = true;
                }
                if (m_currentSingleImage == m_fileView.ItemCount)
                {
                    m_buttonLast.Enabled = false;
                    m_buttonNext.Enabled = false;
                    m_buttonFirst.Enabled = true;
                    m_buttonPrevious.Enabled = true;
                }
                if (m_currentSingleImage > 1 && m_currentSingleImage < m_fileView.ItemCount)
                {
                    m_buttonFirst.Enabled = true;
                    m_buttonPrevious.Enabled = true;
                    m_buttonNext.Enabled = true;
                    m_buttonLast.Enabled = true;
                }
                // Runs last so that it overrides the earlier checks for a single file. For
                // example, with 1 file at position 1, the first check enables Next and Last and
                // the second turns them off again; this check then disables all four.
                if (m_currentSingleImage == 1 && m_currentSingleImage == m_fileView.ItemCount)
                {
                    m_buttonNext.Enabled = false;
                    m_buttonLast.Enabled = false;
                    m_buttonFirst.Enabled = false;
                    m_buttonPrevious.Enabled = false;
                }
            }
        }

        private void m_buttonFirst_Click(object sender, EventArgs e)
        {
            // Each move happens only if SaveCurrentImage returns true, so a failed or cancelled
            // save keeps the current image. The position is updated before the image, label and
            // navigator are refreshed.
            if (m_fileView.ItemCount > 0 && m_currentSingleImage > 1 && SaveCurrentImage())
            {
                m_currentSingleImage = 1;
                ShowSingleImage();
                UpdatePositionLabel();
                SetImageNavigatorValue(m_currentSingleImage);
            }
            EnableNavigateButtons();
        }

        private void m_buttonPrevious_Click(object sender, EventArgs e)
        {
            if (m_currentSingleImage > 1 && SaveCurrentImage())
            {
                m_currentSingleImage--;
                ShowSingleImage();
                UpdatePositionLabel();
                SetImageNavigatorValue(m_currentSingleImage);
            }
            EnableNavigateButtons();
        }

        /// <summary>
        /// Any exception from setting the navigator's Value is ignored, so navigation still works
        /// if the value is outside the navigator's range.
        /// </summary>
        private void SetImageNavigatorValue(int value)
        {
            try
            {
                m_imageNavigator.Value = value;
            }
            catch { }
        }

        private void m_buttonNext_Click(object sender, EventArgs e)
        {
            if (m_currentSingleImage < m_fileView.ItemCount && SaveCurrentImage())
            {
                m_currentSingleImage++;
                ShowSingleImage();
                UpdatePositionLabel();
                // Maximum is set before Value so that the new position is within range when it is
                // assigned.
                m_imageNavigator.Maximum = m_fileView.ItemCount;
                SetImageNavigatorValue(m_currentSingleImage);
            }
        }

        private void m_buttonLast_Click(object sender, EventArgs e)
        {
            if (m_fileView.ItemCount > 0 && m_currentSingleImage < m_fileView.ItemCount && SaveCurrentImage())
            {
                m_currentSingleImage = m_fileView.ItemCount;
                ShowSingleImage();
                UpdatePositionLabel();
                m_imageNavigator.Maximum = m_fileView.ItemCount;
                SetImageNavigatorValue(m_currentSingleImage);
            }

        }

        private void UpdatePositionLabel()
        {
            // For example, position 3 of 12 files puts "3" and "12" into the two placeholders of
            // the resource format.
            string currentPos = m_currentSingleImage.ToString();
            string noImages = m_fileView.ItemCount.ToString();
            m_labelImagePosition.Text = String.Format(StringResources.GetResourceString("STRING_IMAGE_X_OF_Y"), currentPos, noImages);
        }


        #region DrawTools
        private void UpdateDrawTools()
        {
            // Only the button for the current tool ends up checked. If the tool is none of these
            // five, all are unchecked.
            m_buttonSelect.Checked = m_currentDrawTool == DrawTools.DrawToolSelect;
            m_buttonFlyingSpot.Checked = m_currentDrawTool == DrawTools.DrawToolFSpot;
            m_buttonSpot.Checked = m_currentDrawTool == DrawTools.DrawToolSpot;
            m_buttonArea.Checked = m_currentDrawTool == DrawTools.DrawToolArea;
            m_buttonLine.Checked = m_currentDrawTool == DrawTools.DrawToolLine;
        }
        #endregion //DrawTools

        #region Adjust
        private void m_buttonRotateLeft_Click(object sender, EventArgs e)
        {
            // The IR viewer takes priority. The photo is rotated only when the IR viewer is hidden
            // and the photo viewer is visible. Either case sets its changed flag.
            if (m_IRViewer.Visible)
            {
                IImage image = (IImage)m_IRViewer.IRSDK;
                image.Rotate(RotateDirection.RotateLeft);
                IRChanged = true;
            }
            else if (m_photoViewer.Visible)
            {
                m_photoViewer.RotateCCW();
                PhotoChanged = true;
            }
        }

        private void m_buttonRotateRight_Click(object sender, EventArgs e)
        {
            if (m_IRViewer.Visible == true)
            {
                IImage image = (IImage)m_IRViewer.IRSDK;
                image.Rotate(RotateDirection.RotateRight);
                IRChanged = true;
            }
            else if (m_photoViewer.Visible == true)
            {
                m_photoViewer.RotateCW();
                PhotoChanged = true;
            }
        }

        private void m_buttonAutoAdjust_Click(object sender, EventArgs e)
        {
            // Assumes an IR image is loaded, since the button is enabled only through
            // EnableIRTools.
            IDib dib = (IDib)m_IRViewer.IRSDK;
            dib.AutoAdjust();
            IRChanged = true;
        }
        #endregion

        #region Analysis
       
        #region ISO
        private void m_dropdownIso_DropDownOpening(object sender, EventArgs e)
        {
            // All checks are cleared first, then the image's current alarm or isotherm state is
            // shown again.
            menuIsoDewpoint.Checked = false;
            menuIsoInsulation.Checked = false;
            menuIsoAbove.Checked = false;
            menuIsoBelow.Checked = false;
            menuIsoInterval.Checked = false;

            IAlarm alarm = (IAlarm)m_IRViewer.IRSDK;

            // Alarms take precedence over isotherms. Only the type of the alarm at index 0 is
            // shown, and only the dewpoint and insulation types have menu items.
            if (alarm.Count > 0)
            {
                int id = 0;
                AlarmType alarmType = AlarmType.AlarmNone;

                // The alarm interface works with IDs, so the index is turned into an ID before the
                // type is read.
                alarm.GetIdFromIndex(0, ref id);
                alarm.GetAlarmType(id, ref alarmType);

                if (alarmType == AlarmType.AlarmDewPoint)
                {
                    menuIsoDewpoint.Checked = true;
                }
                else if (alarmType == AlarmType.AlarmInsulation)
                {
                    menuIsoInsulation.Checked = true;
                }
            }
            else
            {
                IIsotherm isotherm = (IIsotherm)m_IRViewer.IRSDK;
                int noOfIsoTherms = isotherm.Count;

                IsothermTypes isothermType = IsothermTypes.IsothermTypeNone;
                string name = String.Empty;
                double level = 0.0;
                double interval = 0.0;

                int iso = 0, id = 0;
                for (iso = 0; iso < noOfIsoTherms; iso++)
                {
                    isotherm.GetIdFromIndex(iso, ref id);
                    isotherm.GetInfo(id, ref isothermType, ref name, ref level, ref interval);

                    // Each pass overwrites all three checks, so only the type of the last isotherm
                    // stays checked.
                    menuIsoAbove.Checked = isothermType == IsothermTypes.IsothermAbove;
                    menuIsoBelow.Checked = isothermType == IsothermTypes.IsothermBelow;
                    menuIsoInterval.Checked = isothermType == IsothermTypes.IsothermInterval;
                }
            }

            try
            {
                // The insulation, dewpoint and alarm-settings items are enabled only when the
                // current file's path ends with lower-case ".jpg". If the lookup throws, these
                // items keep their earlier state.
                bool enable = m_fileView.GetListItem(m_currentSingleImage).Path.EndsWith(".jpg");
                menuIsoInsulation.Enabled = enable;
                menuIsoDewpoint.Enabled = enable;
                menuAlarmSettings.Enabled = enable;
            }
            catch { }
        } 
        #endregion
        #endregion
        #endregion
    }
}
