/*
 * Lists report templates and builds reports from image files with whichever reporter is installed,
 * checking Reporter 8 before the older one. For Reporter 8, templates are *.dot files in a folder
 * named in the registry, and a report is made by writing a data file and starting the creator
 * program on it. For the older reporter, a COM manager lists the templates and builds the report
 * itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using ValvobexBSWObjects;


namespace VALVOBEX.QuickReport
{
	class ThermaCAMReporter
	{
		// Constants
		private const string templateExtension	= "*.dot";
		private const string tildeCharacter		= "~";


		public static List<string> GetThermaCAMTemplates()
		{
			if (RegistryData.IsOfficeReporter8Installed()==true)
				return GetR8Templates();
			else if (RegistryData.IsOfficeReporterInstalled()==true)
				return GetR7Templates();

			// Returns null when neither reporter is installed, while the listing helpers return an
			// empty list on failure, so callers meet both cases.
			return null;
		}

		public static void CreateReport(List<string> fileNames, string template)
		{

			// Nothing happens when neither reporter is installed.
			if (RegistryData.IsOfficeReporter8Installed()==true)
				CreateR8Report(fileNames,template);
			else if (RegistryData.IsOfficeReporterInstalled())
				CreateR7Report(fileNames,template);
		}
		private static void CreateR7Report(List<string> fileNames, string template)
		{
			try
			{
				MTXQUICKREPORTLib.QuickReportMgrClass qrm = new MTXQUICKREPORTLib.QuickReportMgrClass();

				foreach (string fileName in fileNames)
				{
					qrm.AddImage(fileName);
				}

				qrm.CreateReport(template);
			}
			catch(Exception exc)
			{
				// Errors from the COM manager are shown to the user, as on the Reporter 8 path.
				MessageBoxEx.Show(exc.Message);
			}

		}
		private static void CreateR8Report(List<string> fileNames, string template)
		{
			try
			{
				// A missing template skips the report without any message.
				if (File.Exists(template) == true)
				{
					// Create data file
					string filename = CreateFile(fileNames, template, 0);

					// Launch ReportCreator with the data file
					string reportCreatorPath = GetCreateReporterPath();

					// The creator path is empty when the registry lookup failed; the data file is
					// already written, but no program starts.
					if (File.Exists(reportCreatorPath) == false)
						return;


					ProcessStartInfo psi = new ProcessStartInfo();
					Process p = new Process();
					// The quotes keep a path with spaces as one argument.
					psi.Arguments = "\"" + filename + "\"";
					psi.WindowStyle = ProcessWindowStyle.Normal;
					psi.FileName = reportCreatorPath;

					p.StartInfo = psi;
					p.Start();
					// This releases only the Process object; the started program keeps running.
					p.Dispose();
				}
			}
			catch(Exception exc)
			{
				MessageBoxEx.Show(exc.Message);
			}

		}
		/// <summary>
		/// Overwrites rapid.dat with the template on line one, the page on line two, then one image
		/// path per line, so two images give four lines.
		/// </summary>
		private static string CreateFile(List<string> fileNames, string template, int page)
		{
			string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\VALVOBEX Systems";
			if (Directory.Exists(appFolder) == false)
				Directory.CreateDirectory(appFolder);

			string filename = appFolder + "\\rapid.dat";

			// The writer is closed even when a write fails.
			using (StreamWriter sw = new StreamWriter(filename))
			{
				// write the template path
				sw.WriteLine(template);
				sw.WriteLine(page.ToString());

				// write the image paths
				foreach (string file in fileNames)
				{
					sw.WriteLine(file);
				}
			}

			return filename;
		}
		private static string GetCreateReporterPath()
		{
		string path;

			try
			{

				// HKLM\SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8
				RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8");
				// A missing key or value makes a call below throw, which yields an empty path.
				path = key.GetValue("InstallDir") as string;
				key.Close();

				// C:\R8 and C:\R8\ both give C:\R8\Wizard\RapidReportCreator.exe.
				if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
					path += Path.DirectorySeparatorChar;


				path += @"Wizard\RapidReportCreator.exe";

			}
			catch
			{
				path = string.Empty;
			}

		return path;
		}

		private static List<string> GetR8Templates()
		{
			List<string> list = new List<string>();
		
			try
			{
				// HKCU\SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8
				RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\VALVOBEX Systems\\ThermaCAM Reporter 8");
				string path = key.GetValue("TemplateDir") as string;
				key.Close();
				
				if (Directory.Exists(path) == true)
				{
					string[] strs = Directory.GetFiles(path,templateExtension);

					foreach (string str in strs)
					{
						string file = Path.GetFileName(str);
						// Files whose names start with a tilde are left out.
						if (file.StartsWith(tildeCharacter) == false)
							list.Add(str);
					}
				}
			}
			catch
			{

			}


		return list;
		}

		private static List<string> GetR7Templates()
		{
			List<string> list = new List<string>();
			try
			{
				MTXQUICKREPORTLib.QuickReportMgrClass qrm = new MTXQUICKREPORTLib.QuickReportMgrClass();

				long n = qrm.CountTemplates();

				for (int i=0; i < n; i++)
				{
					list.Add(qrm.GetTemplate(i));
				}
			}
			catch
			{
			}
		
		// On any failure the templates gathered so far are returned, which may be none.
		return list;
		}
	}
}
