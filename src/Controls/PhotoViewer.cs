using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ThermaDrawing = Valvobex.ThermaDrawing;

namespace VALVOBEX.QuickReport.Controls
{
	/// <summary>
	/// Shows one photo at a time. It displays a temporary copy of the file, so the source file is
	/// not held open by the loaded image.
	/// </summary>
	public class PhotoViewer : PictureBox
	{
		private System.ComponentModel.IContainer components;
		string m_fileName;
		string m_tempFilename;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The temporary copy of the photo shown goes with the control.
			if (disposing && m_tempFilename != null)
			{
				CloseImage();
				System.IO.File.Delete(m_tempFilename);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		ThermaDrawing.ExifExtractor m_exifData = new ThermaDrawing.ExifExtractor();
		bool m_dirty;
		string m_createDate;
		string m_createTime;
		string m_imageDescription;
		string m_camera;
		FileInfo m_fileInfo;

		public PhotoViewer()
			: base()
		{
			this.InitializeComponent();
		}

		public string CreateDate { get { return m_createDate; } }
		public string CreateTime { get { return m_createTime; } }
		public string CameraType { get { return m_camera; } }
		public string ImageDescription
		{
			get { return m_imageDescription; }
			set
			{
				try
				{
					if (this.Image != null)
					{
						// Reuses existing property items as templates, because PropertyItem has no
						// public constructor. An image with fewer than two items throws here, and
						// the catch below leaves the description unchanged.
						PropertyItem item = this.Image.PropertyItems[0];

						// Code page 1252, so characters outside that set are replaced before they
						// are written to the single-byte tag.
						Encoding ascii = System.Text.Encoding.GetEncoding(1252);
						byte[] title = ascii.GetBytes(value);
						item.Id = (int)ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagImageDescription;
						item.Len = title.Length;
						item.Value = title;
						item.Type = 2; // ascii array
						this.Image.SetPropertyItem(item);

						item = this.Image.PropertyItems[1];
						// The second tag stores UTF-16 bytes, so "AB" becomes 4 bytes.
						title = Encoding.Unicode.GetBytes(value);
						item.Id = (int)ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagXPComment; // Image description
						item.Len = title.Length;
						item.Value = title;
						item.Type = 1;    // unsigned char array
						this.Image.SetPropertyItem(item);

						// Re-reads the tags so the extractor's cached values include the new
						// description.
						m_exifData.ExtractExifData(this.Image);
						m_imageDescription = value;
						// If we get to this point, the description has been successfully written to the photo
						m_dirty = true;
					}
				}
				catch
				{
					// Ignore update errors
				}
			}
		}

		public void Save(string fileName)
		{
			// Does nothing when no image is loaded. The rotation and any edited tags are saved
			// with the image.
			if( this.Image != null )
			{
				this.Image.Save(fileName, fileName.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ? ImageFormat.Bmp : ImageFormat.Jpeg);
			}
		}

		public bool OpenImage(string fileName)
		{
			bool retVal = false;
			// The copy is made before the old image is disposed. If the copy throws, the exception
			// reaches the caller and the current image stays open. The copy of the old image is
			// deleted once its image is disposed.
			string oldTempFilename = m_tempFilename;
			m_tempFilename = System.IO.Path.GetTempFileName();
			m_fileName = fileName;
			System.IO.File.Copy(m_fileName, m_tempFilename, true);
			if (this.Image != null)
			{
				this.Image.Dispose();
				// The control lets go of the disposed image, in case the new one can't be read.
				this.Image = null;
			}
			if (oldTempFilename != null)
				System.IO.File.Delete(oldTempFilename);

			try
			{
				m_fileInfo = new FileInfo(fileName);
				// Image.FromFile keeps the temporary file locked until the image is disposed.
				this.Image = Image.FromFile(m_tempFilename);
				GetImageInformation();
				retVal = true;
			}
			catch
			{
				// Silent fail, bad file name most likely
			}

			return retVal;
		}

		public void CloseImage()
		{
			if (this.Image != null)
			{
				this.Image.Dispose();
				this.Image = null;
				m_fileName = string.Empty;
			}
		}

		public void RotateCCW()
		{
			if (this.Image != null)
			{
				TakeCopy();
				this.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
				// RotateFlip changes the image in place without invalidating the control, so the
				// repaint is forced here.
				this.Refresh();
			}
		}

		public void RotateCW()
		{
			if (this.Image != null)
			{
				TakeCopy();
				this.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
				this.Refresh();
			}
		}

		/// <summary>
		/// Shows a copy of the photo in its place: libgdiplus frees a decoded JPEG twice when it
		/// rotates it in place.
		/// </summary>
		private void TakeCopy()
		{
			Image photo = this.Image;
			this.Image = new Bitmap(photo);
			photo.Dispose();
		}

		private void GetImageInformation()
		{
			if( this.Image != null )
			{
				ThermaDrawing.ExifExtractor exifData = new ThermaDrawing.ExifExtractor();
				exifData.ExtractExifData(this.Image);

				string date = exifData.GetExifData(ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagExifDTOrig);
				// A camera whose clock was never set writes a date of zeros, which counts as none.
				if (date.Trim('0', ':', ' ').Length > 0)
				{
					// The date comes from the original-capture tag, but the time below comes from
					// the general DateTime tag. The two can refer to different moments.
					DateTime time = ExifDateToDateTime(date);
					m_createDate = time.ToShortDateString();
				}
				else
				{
					// With no date tag, the file's creation time is used instead. m_fileInfo must
					// already be set, which OpenImage does before calling this method.
					m_createDate = m_fileInfo.CreationTime.ToShortDateString();
				}

				date = exifData.GetExifData (ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagDateTime);
				if( date.Trim('0', ':', ' ').Length > 0 )
				{
					DateTime time = ExifDateToDateTime(date);
					m_createTime = time.ToShortTimeString();
				}
				else
				{
					m_createTime = m_fileInfo.CreationTime.ToShortTimeString();
				}

				date = exifData.GetExifData(ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagXPComment);
				// Precedence for the description is XP comment, then user comment, then
				// ImageDescription. The first non-empty value wins.
				if (date.Length == 0)
				{
					date = exifData.GetExifData(ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagExifUserCmt);
					if (date.Length == 0)
					{
						date = exifData.GetExifData(ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagImageDescription);
					}
				}

				m_imageDescription = date;

				m_camera = exifData.GetExifData(ThermaDrawing.ExifExtractor.PropertyTags.PropertyTagEquipModel);
			}
		}

		private DateTime ExifDateToDateTime( string exifDate )
		{
			// An empty input returns DateTime.MinValue.
			DateTime newDate = new DateTime();

			if( exifDate.Length > 0 )
			{
				// Should be formatted as : yyyy:MM:dd HH:mm:ss 
				int year = 0;
				int month = 0;
				int day = 0;
				int hour = 0;
				int minute = 0;
				int second = 0;
				int index;
				int start = 0;

				// Walks the separators in order. For "2010:03:05 14:07:09", year=2010, month=3,
				// day=5, hour=14 and minute=7.
				index = exifDate.IndexOf(":", 0);
				if (index != -1)
				{
					year = int.Parse(exifDate.Substring(0, index));
					start = index;
				}
				index = exifDate.IndexOf(":", start + 1);
				if (index != -1)
				{
					month = int.Parse(exifDate.Substring(start + 1, index - start - 1));
					start = index;
				}
				index = exifDate.IndexOf(" ", start + 1);
				if (index != -1)
				{
					day = int.Parse(exifDate.Substring(start + 1, index - start - 1));
					start = index;
				}
				index = exifDate.IndexOf(":", start + 1);
				if (index != -1)
				{
					hour = int.Parse(exifDate.Substring(start + 1, index - start - 1));
					start = index;
				}
				index = exifDate.IndexOf(":", start + 1);
				if (index != -1)
				{
					minute = int.Parse(exifDate.Substring(start + 1, index - start - 1));
				}
				// Seconds are taken as the two characters after the last colon, so "14:07:9"
				// throws on Substring.
				index = exifDate.LastIndexOf(":");
				if (index != -1)
				{
					second = int.Parse(exifDate.Substring(index + 1, 2));
				}

				// A missing part stays 0, and a month or day of 0 makes this constructor throw.
				newDate = new DateTime(year, month, day, hour, minute, second, System.Globalization.CultureInfo.CurrentCulture.Calendar);
			}

			return newDate;
		}

	}
}
