using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;
using ValvobexBSWObjects;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Static helper for the logo. A logo.dat file under ApplicationData holds the custom logo, and
	/// its existence alone selects it.
	/// </summary>
	class Logo
	{
		private const string ImageFilter = "All Pictures (*.bmp;*.jpg;*.jpeg;*.gif;*.emf;*.wmf;*.png;*.tif) | " +
								  "*.bmp;*.jpg;*.jpeg;*.gif;*.emf;*.wmf;*.png;*.tif";
		
		private Logo()
		{
		}

		/// <summary>
		/// Also true after UseValvobexLogo, because that writes the default logo to the same file.
		/// </summary>
		public static bool UseCustomLogo()
		{
			string filename = GetLogoFilename();
		
			return File.Exists(filename) == true;

		}

		/// <summary>
		/// Returns null when the resource is missing or unreadable. The stream stays open, since an
		/// image made by Image.FromStream needs its stream while in use.
		/// </summary>
		public static Image GetDefaultLogo()
		{
		Image img = null;
		
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				Stream iconstr = assembly.GetManifestResourceStream("VALVOBEX.QuickReport.Images.logo.jpg");
				if(iconstr != null)
					img = Image.FromStream(iconstr);
			}
			catch
			{
			}

		return img;
		}

		public static string GetCustomLogoPath()
		{
			return (UseCustomLogo()==true) ? GetLogoFilename() : string.Empty;
		}

		/// <summary>
		/// Overwrites logo.dat with the embedded default and returns that image, or null on any
		/// failure.
		/// </summary>
		private static Image SaveValvobexLogoToFile()
		{
		Image img = null;

			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				Stream iconstr =  assembly.GetManifestResourceStream("VALVOBEX.QuickReport.Images.logo.jpg");
				if (iconstr != null)
				{
					img = Image.FromStream(iconstr);
					// Saved through a file stream: under Mono the picture library takes the
					// backslashes of the path literally.
					using (FileStream file = File.Create(GetLogoFilenameForSave()))
						img.Save(file, img.RawFormat);
				}

			}
			catch(Exception)
			{
			}
		
		return img;
		}
		
		public static void UseValvobexLogo(PictureBox pictureBoxPreview)
		{
			try
			{
				// An empty preview has nothing to dispose.
				pictureBoxPreview.Image?.Dispose();
				Image img = SaveValvobexLogoToFile();
				pictureBoxPreview.Image = img;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Returns the chosen path, or an empty string on cancel or when the file can't be used.
		/// </summary>
		public static string BrowseForCustomLogo(PictureBox pictureBoxPreview)
		{
		OpenFileDialog ofd = new OpenFileDialog();
		
			// set up the open file dialog
			ofd.Filter = ImageFilter;
			ofd.FilterIndex = 1;
			ofd.RestoreDirectory = true;


			if (ofd.ShowDialog() == DialogResult.OK)
			{
			string filename = ofd.FileName;
			

				try
				{
				// can we open the image?
				Stream stream;
				// This first load only tests that the file decodes, and the result is released
				// right away. It decodes from a copy in memory, so a file that fails holds no handle.
				stream = new MemoryStream(File.ReadAllBytes(filename));
				Image img = Image.FromStream(stream);
				stream.Dispose();
				img.Dispose();

				pictureBoxPreview.Image?.Dispose();

				string saveFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VALVOBEX Systems\QuickReport";
				if (Directory.Exists(saveFolder) == false)
					Directory.CreateDirectory(saveFolder);

				string saveFilename = saveFolder + @"\logo.dat";

				// The copy is always named logo.dat whatever the source format. The preview shows
				// a bitmap of that copy, which needs neither the stream nor the file.
				File.Copy(filename,saveFilename,true);
				pictureBoxPreview.Image = LoadBitmapCopy(saveFilename);
				}
				catch
				{
					string message = StringResources.GetResourceString("STRING_CANNOT_USE_FILE");

					MessageBoxEx.Show(message);

					filename = string.Empty;
				}

			return filename;

			}
			
		return string.Empty;

		}
		
		public static string SaveCustomLogo(PictureBox pictureBoxPreview)
		{
			try
			{
				// The preview image is saved first and disposed once the box shows the saved one.
				Image preImg = pictureBoxPreview.Image;

				string saveFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VALVOBEX Systems\QuickReport";
				if (Directory.Exists(saveFolder) == false)
					Directory.CreateDirectory(saveFolder);

				string saveFilename = saveFolder + @"\logo.dat";

				pictureBoxPreview.Image.Save(saveFilename);

				pictureBoxPreview.Image = LoadBitmapCopy(saveFilename);
				preImg.Dispose();
			}
			catch
			{
				string message = StringResources.GetResourceString("STRING_CANNOT_USE_FILE");

				MessageBoxEx.Show(message);

			}
			return string.Empty;
		}
		/// <summary>
		/// A bitmap copy of the picture in the file, which keeps neither the file nor a stream open.
		/// </summary>
		public static Image LoadBitmapCopy(string filename)
		{
			using (Stream stream = File.Open(filename, FileMode.Open))
			using (Image image = Image.FromStream(stream))
				return new Bitmap(image);
		}

		public static string GetLogoFilename()
		{
			string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VALVOBEX Systems\QuickReport";

			return appFolder + @"\logo.dat";
		}
		public static string GetLogoFilenameForSave()
		{
			string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VALVOBEX Systems\QuickReport";

			return appFolder + @"\logo.dat";
		}
		public static string GetTempLogoFilename()
		{
			string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\VALVOBEX Systems\QuickReport";

			return appFolder + @"\logoOld.dat";
		}
	}


}
