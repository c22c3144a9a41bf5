/*
 * Handles the main window's menu and toolbar commands: isotherms and alarms, drawing tools, zoom,
 * help, file operations in the file and folder views, mail, voice playback and CSV export. Most
 * image commands cast the viewer's IRSDK object to the interface they need (image, isotherm,
 * alarm, measurement, sound). Edits set IRChanged or PhotoChanged, and FormMain_FormClosing reads
 * these flags to decide whether to call SaveCurrentImage. Selected files are gathered by reading
 * the file view's first selected item, then next selected items until null. Two voice flags,
 * playing and paused, decide what the voice button does next, and the last browsed folder is
 * written to a per-user file with binary serialization.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LogicNP.FolderViewControl;
using LogicNP.FileViewControl;
using System.IO;
using AxIRViewerLib;
using IRViewerLib;
using IRSDKLib;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ValvobexBSWObjects;
using VALVOBEX.QuickReport.Forms;
using VALVOBEX.QuickReport.Properties;
using VALVOBEX.QuickReport.Controls;
using VALVOBEX.QuickReport;
using System.Diagnostics;
using System.Collections.Generic;

namespace VALVOBEX.QuickReport
{
	public partial class FormMain : Form
	{
		private void m_dropdownIso_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) 
		{
			// Every item except alarm settings first clears the existing isotherms. Clicking an
			// item that is already checked therefore only unchecks it and leaves no isotherm
			// behind.
			if(e.ClickedItem.Tag.ToString() != "alarmsettings")
				DeleteIso();
			
			switch(e.ClickedItem.Tag.ToString()) 
			{
				case "above":
					if(menuIsoAbove.Checked) 
					{
						menuIsoAbove.Checked = false;
					}
					else 
					{
						// After the isotherm tool is set, the select button's click switches the
						// viewer back to the select tool through m_buttonSelect_Click.
						SetDrawTool(DrawTools.DrawToolIsothermAbove, ToolbarItems.ID_DRAW_ISOABOVE);
						IRChanged = true;
						m_buttonSelect.PerformClick();
					}
					break;
				case "below":
					if(menuIsoBelow.Checked) 
					{
						menuIsoBelow.Checked = false;
					}
					else 
					{
						IRChanged = true;
						SetDrawTool(DrawTools.DrawToolIsothermBelow, ToolbarItems.ID_DRAW_ISOBELOW);
						m_buttonSelect.PerformClick();
					}
					break;
				case "interval":
					if(menuIsoInterval.Checked) 
					{
						menuIsoInterval.Checked = false;
					}
					else 
					{
						IRChanged = true;
						SetDrawTool(DrawTools.DrawToolIsothermInterval, ToolbarItems.ID_DRAW_ISOINTERVAL);
						m_buttonSelect.PerformClick();
					}
					break;
				case "dewpoint":
					if(menuIsoDewpoint.Checked) 
					{
						menuIsoDewpoint.Checked = false;
						// The alarm settings menu text goes back to its default resource string
						// only when neither the dewpoint item nor the insulation item is still
						// checked.
						if(!menuIsoDewpoint.Checked && !menuIsoInsulation.Checked)
						{
							menuAlarmSettings.Text = StringResources.GetResourceString("MENU_ALARM_SETTINGS");
						}
					}
					else {
						// Adds a dewpoint alarm using the stored atmospheric temperature and
						// relative humidity. The SDK returns the new id through alarmID, but the
						// value is not kept.
						IAlarm iAlarm = (IAlarm)m_IRViewer.IRSDK;
						int alarmID = 0;
						iAlarm.AddDewPointAlarm(ref alarmID, Settings.Default.AlarmAtmTemp, Settings.Default.AlarmRelHum);

					}
					break;
				case "insulation":
					if(menuIsoInsulation.Checked) 
					{
						menuIsoInsulation.Checked = false;
						if(!menuIsoDewpoint.Checked && !menuIsoInsulation.Checked)
						{
							menuAlarmSettings.Text = StringResources.GetResourceString("MENU_ALARM_SETTINGS");
						}
					}
					else {
						IAlarm iAlarm = (IAlarm)m_IRViewer.IRSDK;
						int alarmID = 0;
						// The insulation alarm takes three stored values: indoor temperature,
						// outdoor temperature and insulation level.
						iAlarm.AddInsulationAlarm(ref alarmID, Settings.Default.AlarmIndoorTemp, Settings.Default.AlarmOutdoorTemp, Settings.Default.AlarmInsulationLevel);
					}
					break;
				case "alarmsettings":
					// The dialog's temperature range comes from the SDK's atmospheric limits.
					// While the dialog is open, its RefreshControls event reinitializes the
					// measurement panel and repaints the viewer.
					FormAlarmSettings formAlarmSettings = new FormAlarmSettings();
					IObjectParameter iop = (IObjectParameter)m_IRViewer.IRSDK;
					formAlarmSettings.MinTemp = iop.MinAtmosphericTemperature;
					formAlarmSettings.MaxTemp = iop.MaxAtmosphericTemperature;
					formAlarmSettings.AlarmInterface = (IAlarm)m_IRViewer.IRSDK;
					formAlarmSettings.RefreshControls += new FormAlarmSettings.RefreshControlsEventHandler(formAlarmSettings_RefreshControls);
					if(formAlarmSettings.ShowDialog() == DialogResult.OK)			
					{
						m_measurementPanel.InitializePanel((IRSDK)m_IRViewer.IRSDK);
						m_IRViewer.Refresh();
					}
					// A new delegate unsubscribes the handler because delegates compare equal when
					// their target and method match.
					formAlarmSettings.RefreshControls -= new FormAlarmSettings.RefreshControlsEventHandler(formAlarmSettings_RefreshControls);
					break;
			}
		}

		private void formAlarmSettings_RefreshControls(object sender)
		{
			m_measurementPanel.InitializePanel((IRSDK)m_IRViewer.IRSDK);
			m_IRViewer.Refresh();
		}

		/// <summary>
		/// Walks the isotherm indices from 0 to the count taken at entry, looks up each id by index
		/// and deletes it. When the count is zero, the method returns without doing anything.
		/// </summary>
		private void DeleteIso()
		{
			IIsotherm iisotherm = (IIsotherm)m_IRViewer.IRSDK;
			int numberIso = iisotherm.Count;
			if(numberIso == 0) 
			{
				return;
			}
			int i, isotID = 0;
			for(i = 0; i < numberIso; i++) 
			{
				iisotherm.GetIdFromIndex(i, ref isotID);
				iisotherm.Delete(isotID);
			}
		}

		private void m_buttonLine_Click(object sender, EventArgs e)
		{
			SetDrawTool(DrawTools.DrawToolLine, ToolbarItems.ID_DRAW_LINE);
		}

		private void m_buttonArea_Click(object sender, EventArgs e)
		{
			SetDrawTool(DrawTools.DrawToolArea, ToolbarItems.ID_DRAW_BOXAREA);
		}

		private void m_buttonSpot_Click(object sender, EventArgs e)
		{
			SetDrawTool(DrawTools.DrawToolSpot, ToolbarItems.ID_DRAW_SPOT);
		}

		private void m_buttonFlyingSpot_Click(object sender, EventArgs e)
		{
			SetDrawTool(DrawTools.DrawToolFSpot, ToolbarItems.ID_DRAW_FLYINGSPOT);
		}

		private void m_buttonSelect_Click(object sender, EventArgs e)
		{
			SetDrawTool(DrawTools.DrawToolSelect, ToolbarItems.ID_DRAW_SELECT);
		}

		/// <summary>
		/// Stores the tool in m_currentDrawTool before calling the viewer. Any exception is
		/// swallowed, so if the viewer call throws, m_currentDrawTool already holds the new tool
		/// and UpdateDrawTools does not run.
		/// </summary>
		private void SetDrawTool(DrawTools drawTools, ToolbarItems toolbarItem)
		{
			try 
			{
				m_currentDrawTool = drawTools;
				m_IRViewer.SetDrawTool(toolbarItem);
				UpdateDrawTools();
			}
			catch
			{}
		}

		/// <summary>
		/// Each dropdown item's Tag holds the full template path that CheckForThermaCAMReporter set
		/// on it.
		/// </summary>
		private void menuFileCreateThermaCAMReport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			List<string> images = new List<string>();
			ListItem item = m_fileView.FirstSelectedItem;

			if(item != null)
				images.Add(item.Path);
			
			// The do-while loop asks for the next selected item until it gets null, appending each
			// path after the first one.
			do
			{
				item = m_fileView.NextSelectedItem;
				if(item != null)
					images.Add(item.Path);
			}
			while(item != null);
			
			if(images.Count == 0)
			{
				string message = StringResources.GetResourceString("STRING_SELECT_IMAGES");
				MessageBoxEx.Show(message, StringResources.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			ThermaCAMReporter.CreateReport(images, e.ClickedItem.Tag as string);
		}

		/// <summary>
		/// Hides the report menu when the reporter is not installed or no templates are found.
		/// Otherwise it adds one item per template, showing the file name without its extension and
		/// keeping the full path in Tag; for example, a template at C:\T\Inspection.dot shows as
		/// "Inspection".
		/// </summary>
		private void CheckForThermaCAMReporter() 
		{
			bool installed = RegistryData.IsOfficeReporterInstalled();
			if(!installed) 
			{
				menuFileCreateThermaCAMReport.Visible = false;
				return;
			}

			List<string> templates = ThermaCAMReporter.GetThermaCAMTemplates();

			if(templates == null || templates.Count == 0) 
			{
				menuFileCreateThermaCAMReport.Visible = false;
				return;
			}

			foreach(string template in templates) 
			{
				ToolStripItem item = menuFileCreateThermaCAMReport.DropDownItems.Add(Path.GetFileNameWithoutExtension(template));
				item.Tag = template;
			}
		}

		private void menuHelpHelp_Click(object sender, EventArgs e)
		{
			LoadHelpFile(".chm");
		}

		private void menuHelpManual_Click(object sender, EventArgs e)
		{
			LoadHelpFile(".pdf");
		}

		private void menuHelpRegister_Click(object sender, EventArgs e)
		{
			try
			{
				// Drops the first character of the default-browser string before starting it with
				// the registration page; any failure is ignored.
				Process.Start(Browser.getDefaultBrowser().Remove(0, 1), "http://registration.example/app/account/register");
			}
			catch
			{
			}
		}

		private void menuHelpAbout_Click(object sender, EventArgs e)
		{
			FormAbout formAbout = new FormAbout();
			formAbout.ShowDialog();
		}

		/// <summary>
		/// An empty Culture setting falls back to "en". Only ".pdf" and ".chm" map to a path, so
		/// any other extension leaves helpFile empty. File.Exists then returns false and nothing
		/// opens, which is also what happens when the resolved file is missing.
		/// </summary>
		private void LoadHelpFile(string extension)
		{
			try
			{
				string cultureString = Settings.Default.Culture;
				if(cultureString.Length == 0)
					cultureString = "en";

				string helpFile = "";
				if (String.Equals(extension, ".pdf"))
				{
					helpFile = RegistryData.GetManualFilePath(cultureString);
				}
				else if (String.Equals(extension, ".chm"))
				{
					helpFile = RegistryData.GetHelpFilePath(cultureString);
				}

				ShellExecute ex = new ShellExecute();
				if(File.Exists(helpFile))
				{
					ex.Path = helpFile;
					ex.Execute();
				}
			}
			catch(Exception exception)
			{
				MessageBoxEx.Show(exception.Message);
			}
		}

		private void menuFileExit_Click(object sender, EventArgs e)
		{
			try 
			{
				Close();
			}
			catch
			{}
		}
        #region Misc

        /// <summary>
        /// Writes the PIDL to lastfolder.dat under the per-user application data folder, creating
        /// the folder if needed. FileMode.Create overwrites any earlier file. Errors while creating
        /// the folder or writing the file are ignored.
        /// </summary>
        private void SavePIDL(PIDL pidl)
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

			folder += "\\VALVOBEX Systems\\QuickReport";
			if(!Directory.Exists(folder))
			{
				try
				{
					Directory.CreateDirectory(folder);
				}
				catch
				{
				}
			}

			string file = folder + "\\lastfolder.dat";
			try
			{
				BinaryFormatter binFormat = new BinaryFormatter();
				Stream fStream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None);
				binFormat.Serialize(fStream, pidl);
				fStream.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Reads the same file that SavePIDL writes. It returns null when the file is missing,
		/// unreadable or rejected by PIDLBinder.
		/// </summary>
		private PIDL ReadPIDL()
		{
			string folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string file = folder + "\\VALVOBEX Systems\\QuickReport\\lastfolder.dat";
			PIDL pidl = null;

			try
			{
				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Binder = new PIDLBinder();
				using (Stream fStream = File.OpenRead(file))
					pidl = (PIDL)binFormat.Deserialize(fStream);
			}
			catch
			{
			}
			return pidl;
		}

		/// <summary>
		/// Lets the formatter resolve only types from PIDL's assembly, primitive types or string,
		/// and arrays of these; arrays are checked by their element type. Any other type name, or
		/// one that cannot be loaded, throws SerializationException, so Deserialize fails.
		/// </summary>
		private sealed class PIDLBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if(type != null)
				{
					Type checkedType = type.IsArray ? type.GetElementType() : type;
					if(checkedType.Assembly == typeof(PIDL).Assembly || checkedType.IsPrimitive || checkedType == typeof(string))
						return type;
				}
				throw new SerializationException(typeName);
			}
		}
        #endregion

        /// <summary>
        /// Focus decides the target. A focused report list deletes the selected pages, and a
        /// focused folder view deletes the selected node. A focused file view deletes the selected
        /// files. When both views or neither view contain focus, nothing is deleted.
        /// </summary>
        private void menuFileDelete_Click(object sender, EventArgs e)
		{
			if(m_reportListView.Focused)
			{
				menuDeleteSelectedPages.PerformClick();
				return;
			}
			if(m_folderView.ContainsFocus && !m_fileView.ContainsFocus)
			{
				m_folderView.SelectedNode.ExecuteShellCommand(LogicNP.FolderViewControl.ShellCommands.Delete);
			}
			if(!m_folderView.ContainsFocus && m_fileView.ContainsFocus)
			{
				ExecuteShellCommand(LogicNP.FileViewControl.ShellCommands.Delete);
			}

		}

		/// <summary>
		/// Rename and Properties use the same focus rule as Delete but have no report-list case.
		/// </summary>
		private void menuFileRename_Click(object sender, EventArgs e)
		{
			if(m_folderView.ContainsFocus && !m_fileView.ContainsFocus)
			{
				m_folderView.SelectedNode.ExecuteShellCommand(LogicNP.FolderViewControl.ShellCommands.Rename);
			}
			if(!m_folderView.ContainsFocus && m_fileView.ContainsFocus)
			{
				ExecuteShellCommand(LogicNP.FileViewControl.ShellCommands.Rename);
			}
		}

		private void menuFileProperties_Click(object sender, EventArgs e)
		{

			if(m_folderView.ContainsFocus && !m_fileView.ContainsFocus)
			{
				m_folderView.SelectedNode.ExecuteShellCommand(LogicNP.FolderViewControl.ShellCommands.PropertiesDialog);
			}
			if(!m_folderView.ContainsFocus && m_fileView.ContainsFocus)
			{
				ExecuteShellCommand(LogicNP.FileViewControl.ShellCommands.PropertiesDialog);
			}
		}

		private void ExecuteShellCommand(LogicNP.FileViewControl.ShellCommands shellCommand)
		{
			m_fileView.ExecuteCmdForAllSelected(shellCommand);
		}

		private void menuEditCopyToFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = StringResources.GetResourceString("STRING_COPY_TO_FOLDER_DESC");
			dialog.ShowNewFolderButton = true;
			dialog.SelectedPath = Settings.Default.ImageFolder;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// Both arrays are sized by SelectedCount before
				// GetSourceAndDestinationFilesForFileOp fills them. The shell operation pairs each
				// source with the destination at the same index.
				string[] sourceFiles = new string[m_fileView.SelectedCount];
				string[] destFiles = new string[m_fileView.SelectedCount];
				GetSourceAndDestinationFilesForFileOp(ref sourceFiles,ref  destFiles, dialog.SelectedPath);
				ShellFileOperation operation = new ShellFileOperation();
				operation.Operation = ShellFileOperation.FileOperations.FO_COPY;
				operation.SourceFiles = sourceFiles;
				operation.DestFiles = destFiles;
				operation.DoOperation();
			}
		}

		private void menuEditMoveToFolder_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = StringResources.GetResourceString("STRING_MOVE_TO_FOLDER_DESC");
			dialog.ShowNewFolderButton = true;
			dialog.SelectedPath = Settings.Default.ImageFolder;
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				string[] sourceFiles = new string[m_fileView.SelectedCount];
				string[] destFiles = new string[m_fileView.SelectedCount];
				GetSourceAndDestinationFilesForFileOp(ref sourceFiles, ref destFiles, dialog.SelectedPath);
				ShellFileOperation operation = new ShellFileOperation();
				operation.Operation = ShellFileOperation.FileOperations.FO_MOVE;
				operation.SourceFiles = sourceFiles;
				operation.DestFiles = destFiles;
				operation.DoOperation();
			}
		}

		/// <summary>
		/// Appends a separator when destFolder does not already end in a backslash; for example,
		/// D:\Images becomes D:\Images\ while D:\ stays as it is. Index i advances once per
		/// selected item even when FileInfo.Exists is false, which includes selected directories,
		/// so those slots stay null in both arrays.
		/// </summary>
		private void GetSourceAndDestinationFilesForFileOp(ref string[] sourceFiles, ref string[] destFiles, string destFolder)
		{
			int index = destFolder.LastIndexOf("\\");
			if(index != destFolder.Length-1)
				destFolder = destFolder + Path.DirectorySeparatorChar;
			int i = 0;
			ListItem item = m_fileView.FirstSelectedItem;
			if(item != null)
			{
				FileInfo fileInfo = new FileInfo(item.Path);
				if(fileInfo.Exists)
				{
					sourceFiles[i] = item.Path;
					destFiles[i] = destFolder + fileInfo.Name;
				}
			}
			i++;
			do
			{
				item = m_fileView.NextSelectedItem;
				if(item != null)
				{
					FileInfo fileInfo = new FileInfo(item.Path);
					if(fileInfo.Exists)
					{
						sourceFiles[i] = item.Path;
						destFiles[i] = destFolder + fileInfo.Name;
					}
				}
				i++;
			}
			while(item != null);
		}

		/// <summary>
		/// Copy, Move and toolStripMenuItem2 are enabled and shown only when files are selected,
		/// the tab at index 1 is not active, and the file view contains focus.
		/// </summary>
		private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			menuEditCopyToFolder.Enabled = ((m_fileView.SelectedCount > 0) && (tabControlMain.SelectedIndex != 1) && m_fileView.ContainsFocus);
			menuEditMoveToFolder.Enabled = ((m_fileView.SelectedCount > 0) && (tabControlMain.SelectedIndex != 1) && m_fileView.ContainsFocus);
			menuEditCopyToFolder.Visible = ((m_fileView.SelectedCount > 0) && (tabControlMain.SelectedIndex != 1) && m_fileView.ContainsFocus);
			menuEditMoveToFolder.Visible = ((m_fileView.SelectedCount > 0) && (tabControlMain.SelectedIndex != 1) && m_fileView.ContainsFocus);
			toolStripMenuItem2.Visible = ((m_fileView.SelectedCount > 0) && (tabControlMain.SelectedIndex != 1) && m_fileView.ContainsFocus);
		}

		private void m_dropdownZoom_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			switch(e.ClickedItem.Tag as string)
			{
				case "1":
					ZoomImage(1);
					CheckZoomfactorMenuItem(1);
					break;
				case "2":
					ZoomImage(2);
					CheckZoomfactorMenuItem(2);
					break;
				case "4":
					ZoomImage(4);
					CheckZoomfactorMenuItem(4);
					break;
				case "8":
					ZoomImage(8);
					CheckZoomfactorMenuItem(8);
					break;
				// Custom zoom items read their factor from the item text with "x" removed; for
				// example, "1.5x" becomes 1.5 when the current culture uses "." as its decimal
				// separator. Parse errors are swallowed, but m_IRChanged is still set after the
				// switch.
				case "xx":
					try
					{
						string text = e.ClickedItem.Text;
						text = text.Replace("x", "");
						float zoom = (float)Convert.ToDecimal(text);
						ZoomImage(zoom);
						CheckZoomfactorMenuItem(zoom);
					}
					catch
					{}
					break;
			}

			m_IRChanged = true;
		}

		/// <summary>
		/// Zooms only while the IR viewer is visible, so the call does nothing when the photo view
		/// is showing.
		/// </summary>
		private void ZoomImage(float zoomFactor)
		{
			if(m_IRViewer.Visible)
			{
				IImage image = (IImage)m_IRViewer.IRSDK;
				image.Zoom(zoomFactor, 0, 0);
				IRChanged = true;
			}
		}

		private void menuFileNewFolder_Click(object sender, EventArgs e)
		{
			m_folderView.CreateNewFolder(true);
		}

		/// <summary>
		/// bClose first cancels the close. If the visible viewer has unsaved changes,
		/// SaveCurrentImage decides the outcome: false keeps the form open, while true clears
		/// Cancel and lets the form close even when bClose is set.
		/// </summary>
		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(bClose)
				e.Cancel = true;

			if((m_IRViewer.Visible && IRChanged) || (m_photoViewer.Visible && PhotoChanged))  
			{
				bool saved = SaveCurrentImage();
				if(!saved)
				{
					e.Cancel = true;
					return;
				}
				e.Cancel = false;
			}

		}

		/// <summary>
		/// Starts the mail client, creates a message and attaches every selected file path. A
		/// failed start or failed message creation shows its own error, and any exception shows the
		/// start error.
		/// </summary>
		private void menuFileSendToMail_Click(object sender, EventArgs e)
		{
			if(m_fileView.SelectedCount == 0)
				return;
			try
			{
				Emailer mailer = new Emailer();
				if(mailer.StartOutlook())
				{
					if(mailer.CreateMail())
					{
						ListItem item = m_fileView.FirstSelectedItem;
						if(item != null)
						{
							mailer.AddAttachment(item.Path);
						}
						do
						{
							item = m_fileView.NextSelectedItem;
							if(item != null)
							{
								mailer.AddAttachment(item.Path);
							}
						}
						while(item != null);
					}
					else
					{
						MessageBoxEx.Show(StringResources.GetResourceString("STRING_CANNOT_CREATE_MAIL"),
							StringResources.GetAppName(),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBoxEx.Show(StringResources.GetResourceString("STRING_CANNOT_START_OUTLOOK"),
						StringResources.GetAppName(),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			catch
			{
				MessageBoxEx.Show(StringResources.GetResourceString("STRING_CANNOT_START_OUTLOOK"),
					StringResources.GetAppName(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The navigator's ValueChanged handler is attached only while the dropdown is open and
		/// detached when it closes, so value changes made outside the dropdown are not handled
		/// here.
		/// </summary>
		private void m_labelImagePosition_DropDownOpening(object sender, EventArgs e)
		{
			m_imageNavigator.ValueChanged += new EventHandler(m_imageNavigator_ValueChanged);
		}

		private void m_labelImagePosition_DropDownClosed(object sender, EventArgs e)
		{
			m_imageNavigator.ValueChanged -= new EventHandler(m_imageNavigator_ValueChanged);
		}

		/// <summary>
		/// Marks whichever viewer is visible as changed, and the IR viewer wins when both are
		/// visible. The text comment and object parameter handlers below mark only the IR image.
		/// </summary>
		private void m_imageDescriptionPanel_ImageDescriptionChanged(object sender)
		{
			if(m_IRViewer.Visible)
				IRChanged = true;
			else if(m_photoViewer.Visible)
				PhotoChanged = true;
		}

		private void m_textCommentsPanel_TextCommentChanged(object sender)
		{
			if(m_IRViewer.Visible)
				IRChanged = true;
		}

		private void m_objectParametersPanel_ObjectParametersChanged(object sender)
		{
			if(m_IRViewer.Visible)
				IRChanged = true;
		}

		private void m_IRViewer_ImageUpdated(object sender, EventArgs e)
		{
			m_measurementPanel.InitializePanel((IRSDK)m_IRViewer.IRSDK);
		}

		/// <summary>
		/// The rotate buttons are enabled only when the fusion enable flag is zero; for example, a
		/// flag of 1 converts to true, is negated, and disables them.
		/// </summary>
		private void m_IRViewer_LSUpdated(object sender, EventArgs e)
		{
			// Image modified
			IRChanged = true;
			int visibleFlag = 0;
			IImageFusion imageFusionInterface = (IImageFusion)m_IRViewer.IRSDK;
			imageFusionInterface.GetEnable(ref visibleFlag);
			EnableDisableRotateButtons(!Convert.ToBoolean(visibleFlag));
		}

		/// <summary>
		/// Unless the flying spot button is checked, adding a measurement switches the viewer back
		/// to the select tool.
		/// </summary>
		private void m_IRViewer_MeasurementAdded(object sender, _IIRViewerEvents_MeasurementAddedEvent e)
		{
			if(!m_buttonFlyingSpot.Checked)
			{
				m_buttonSelect.PerformClick();
			}
			m_measurementPanel.InitializePanel((IRSDK)m_IRViewer.IRSDK);
			IRChanged = true;
		}

		private void m_IRViewer_MeasurementUpdated(object sender, _IIRViewerEvents_MeasurementUpdatedEvent e)
		{
			m_measurementPanel.InitializePanel((IRSDK)m_IRViewer.IRSDK);
			IRChanged = true;
		}

		private void m_buttonSaveImage_Click(object sender, EventArgs e)
		{
			SaveImage();		
		}

		private void menuImageHistogramEqualization_Click(object sender, EventArgs e)
		{
		}

		private void SetColorDistribution(int colorDistribution)
		{
			try 
			{
				IImage image = (IImage)m_IRViewer.IRSDK;
				// Narrows the int to the SDK's short color distribution field. Errors, such as an
				// invalid value or a failed cast, are swallowed.
				image.ColorDistr = (short)colorDistribution;
			}
			catch
			{}
		}

		private void menuFileSaveAsTab2_Click(object sender, EventArgs e)
		{
			SaveImageAs();
		}

		private void m_buttonDeleteSymbol_Click(object sender, EventArgs e)
		{
			try 
			{
				// Posts the Delete key to the viewer as a key press, so the viewer's own key handling
				// deletes the selected symbol.
				Win32.PostMessage(m_IRViewer.Handle, (uint)WindowMessages.WM_KEYDOWN, (IntPtr)Keys.Delete, IntPtr.Zero);
			}
			catch
			{}
		}

		/// <summary>
		/// Three states choose the action. Playing pauses, paused resumes, and otherwise
		/// PlayVoiceComment starts playback; the button is checked only if that call reports
		/// success.
		/// </summary>
		private void m_buttonVoice_Click(object sender, EventArgs e)
		{
			if(m_isVoicePlaying)
			{
				PauseVoiceComment();
				m_buttonVoice.Checked = false;
				m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_RESUME_VOICE_TOOLTIP");
			}
			else if(m_isVoicePaused)
			{
				ResumeVoiceComment();
				m_buttonVoice.Checked = true;
				m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PAUSE_VOICE_TOOLTIP");
			}	
			else
			{
				if(PlayVoiceComment())
				{
					m_buttonVoice.Checked = true;
					m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PAUSE_VOICE_TOOLTIP");
				}
			}
		}

		private void m_buttonVoice_MouseMove(object sender, MouseEventArgs e)
		{
			if(m_isVoicePlaying)	
				m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PAUSE_VOICE_TOOLTIP");
			else if(m_isVoicePaused)
				m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_RESUME_VOICE_TOOLTIP");
			else
				m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PLAY_VOICE_TOOLTIP");
		}

		/// <summary>
		/// Stores the sound interface in m_sound for later pause, resume and stop calls. If Play
		/// throws, the flags keep their earlier values and the return value reflects them.
		/// </summary>
		public bool PlayVoiceComment()
		{
			try
			{
				m_sound = (ISound)m_IRViewer.IRSDK;
				m_sound.OwnerHwnd = this.Handle.ToInt32();
				m_sound.Play();
				m_isVoicePlaying = true;
				m_isVoicePaused = false;
			}
			catch
			{
			}
			return m_isVoicePlaying;
		}

		/// <summary>
		/// Resume, Pause and Stop rely on m_sound having been set by PlayVoiceComment. If it was
		/// not, the call throws, the exception is swallowed, and the flags stay as they were.
		/// </summary>
		public bool ResumeVoiceComment()
		{
			try
			{
				m_sound.Resume();
				m_isVoicePlaying = true;
				m_isVoicePaused = false;
			}
			catch
			{
			}
			return m_isVoicePlaying;
		}

		public void PauseVoiceComment()
		{
			try
			{
				m_sound.Pause();
				m_isVoicePlaying = false;
				m_isVoicePaused = true;
			}
			catch
			{
			}
		}

		public void StopVoiceComment()
		{
			try
			{
				m_sound.Stop();
				m_isVoicePlaying = false;
				m_isVoicePaused = false;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Resets both flags and the button so that the next click starts playback again.
		/// </summary>
		public void VoiceFinishedPlaying()
		{
			m_isVoicePlaying = false;
			m_isVoicePaused = false;
			m_buttonVoice.Checked = false;
			m_buttonVoice.ToolTipText = StringResources.GetResourceString("BUTTON_PLAY_VOICE_TOOLTIP");
		}

		private void m_buttonExcelExport_Click(object sender, EventArgs e)
		{
			FormExcelExport form = new FormExcelExport((IRSDK)m_IRViewer.IRSDK);
			if(form.ShowDialog() == DialogResult.OK)
			{
				// The SDK export calls take these options as 1 or 0 integers.
				int exportObjectParameters = form.ExportObjectParameters? 1: 0;
				int exportTextComments = form.ExportTextComments? 1: 0;

				try
				{
					string tmpFile;
					try
					{
						// Only the ".tmp" part of the path is replaced; for example,
						// C:\Temp\tmp1A2.tmp becomes C:\Temp\tmp1A2.csv, a different file from the
						// one GetTempFileName created.
						tmpFile = System.IO.Path.GetTempFileName();
						tmpFile = tmpFile.Replace(".tmp", ".csv");
					}
					catch
					{
						tmpFile = "c:\\test.csv";
					}
					// The current culture's list separator keeps columns aligned with what the
					// spreadsheet expects for that culture; for example, en-US uses "," while many
					// European cultures use ";".
					string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

					// The dialog exports either the whole image or the single measurement chosen
					// by ExportMeasurementID.
					if(form.ExportImage)
					{
						IImage image = (IImage)m_IRViewer.IRSDK;
						image.SaveAsCSV(separator, 1, exportObjectParameters, exportTextComments, tmpFile);
					}
					else
					{
						int measurementID = form.ExportMeasurementID;
						IMeasurement measurement = (IMeasurement)m_IRViewer.IRSDK;
						measurement.SaveAsCSV(measurementID, separator, 1, exportObjectParameters, exportTextComments, tmpFile);
					}

					// Replaces the fixed English labels in the exported text with localized
					// resource strings, then rewrites the file as UTF-8 before opening it.
					string text = File.ReadAllText(tmpFile);
					string replaceStr = StringResources.GetResourceString("LABEL_EMISSIVITY");
					text = text.Replace("Emissivity", replaceStr);
					replaceStr= StringResources.GetResourceString("LABEL_REFLECTED_TEMPERATURE");
					text = text.Replace("Reflected temperature", replaceStr);
					replaceStr= StringResources.GetResourceString("LABEL_ATMOSPHERIC_TEMP");
					text = text.Replace("Atmospheric temperature", replaceStr);
					replaceStr= StringResources.GetResourceString("LABEL_RELATIVE_HUMIDITY");
					text = text.Replace("Relative humidity", replaceStr);
					replaceStr= StringResources.GetResourceString("LABEL_DISTANCE");
					text = text.Replace("Distance", replaceStr);

					File.WriteAllText(tmpFile, text, System.Text.Encoding.UTF8);

					ShellExecute ex = new ShellExecute();
					ex.Path = "excel";
					// The path is quoted so that spaces in the temp folder path survive as one
					// argument.
					ex.Parameters = "\"" + tmpFile + "\"";
					ex.Execute();
				}
				catch(Exception ex)
				{
					MessageBoxEx.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// Marks the menu item that matches the image's current zoom factor each time the dropdown
		/// opens.
		/// </summary>
		private void m_dropdownZoom_DropDownOpening(object sender, EventArgs e)
		{
			IImage image = (IImage)m_IRViewer.IRSDK;
			CheckZoomfactorMenuItem(image.ZoomFactor);
		}

		private void m_objectParametersPanel_ApplyObjectParameters(object sender)
		{
			// Copies the panel's edited object parameters into the SDK through its object
			// parameter interface.
			m_objectParametersPanel.SaveObjectParameters((IObjectParameter)m_IRViewer.IRSDK);
		}
	}
}
