using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Opens one image file and tells whether it is an IR image (through the IR SDK), a photo
	/// or a fusion image (an IR image that names a visual photo), and renders thumbnails of it.
	/// </summary>
	public class ImageHelper
	{
		private string m_fileName;
		private bool m_isIR;
		private bool m_isPhoto;
		private bool m_isFusion;
		private Rectangle m_imageArea;
		private IRSDKLib.IRSDKClass m_sdk;

		public Rectangle ImageArea
		{
			get { return m_imageArea; }
			set { m_imageArea = value; }
		}

		public bool IsIR { get { return m_isIR; } }

		public bool IsPhoto { get { return m_isPhoto; } }

		public bool IsFusionImage { get { return m_isFusion; } }

		// Extensions of the photos the program shows; the photo viewer finds out whether it can read one.
		private static readonly string[] PhotoExtensions = { ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".png", ".gif" };

		/// <summary>
		/// Returns false when the file is neither an IR image nor has the extension of a photo.
		/// </summary>
		public bool OpenImage(string fileName)
		{
			m_fileName = fileName;
			m_sdk = null;
			m_isIR = m_isPhoto = m_isFusion = false;
			try
			{
				string header = IRSDKLib.IRSDKClass.ReadHeader(fileName);
				if (header != null)
				{
					m_isIR = true;
					foreach (KeyValuePair<string, string> pair in IRSDKLib.IRSDKClass.ParseHeader(header))
					{
						m_isFusion |= pair.Key == "photo";
					}
					return true;
				}
				m_isPhoto = Array.IndexOf(PhotoExtensions, Path.GetExtension(fileName).ToLowerInvariant()) >= 0;
			}
			catch
			{
			}
			return m_isPhoto;
		}

		/// <summary>
		/// The image fitted into ImageArea, keeping its proportions.
		/// </summary>
		public Bitmap Thumbnail
		{
			get
			{
				Size size = m_isIR ? IRSize() : PhotoSize();
				float scale = Math.Min((float)m_imageArea.Width / size.Width, (float)m_imageArea.Height / size.Height);
				return GetThumbnail(Math.Max(1, (int)(size.Width * scale)), Math.Max(1, (int)(size.Height * scale)), false);
			}
		}

		/// <summary>
		/// The image at the given size; with includeScale an IR image carries its measurement symbols.
		/// </summary>
		public Bitmap GetThumbnail(int width, int height, bool includeScale)
		{
			if (!m_isIR)
			{
				using (Image image = Image.FromFile(m_fileName))
				{
					return new Bitmap(image, width, height);
				}
			}
			IRSDKLib.IRSDKClass sdk = Sdk;
			long hBitmap;
			if (includeScale)
			{
				IRSDKLib.IRSDK_SIZE size;
				size.cx = width;
				size.cy = height;
				hBitmap = sdk.GetBitmap(IRSDKLib.BitmapOverlay.BMPOVL_MEASFUNCS | IRSDKLib.BitmapOverlay.BMPOVL_SPOTS |
					IRSDKLib.BitmapOverlay.BMPOVL_LINES | IRSDKLib.BitmapOverlay.BMPOVL_AREAS, size);
			}
			else
			{
				hBitmap = sdk.GetThumbNail((short)width, (short)height);
			}
			Bitmap bitmap = Image.FromHbitmap(new IntPtr(hBitmap));
			Valvobex.ThermaDrawing.DllImports.DeleteObjectApi(new IntPtr(hBitmap));
			return bitmap;
		}

		private Size IRSize()
		{
			return new Size(Sdk.Width, Sdk.Height);
		}

		/// <summary>
		/// The IR image opened through the SDK, once for the size and the thumbnail together.
		/// </summary>
		private IRSDKLib.IRSDKClass Sdk
		{
			get
			{
				if (m_sdk == null)
				{
					m_sdk = new IRSDKLib.IRSDKClass();
					m_sdk.Open(m_fileName);
				}
				return m_sdk;
			}
		}

		private Size PhotoSize()
		{
			using (Image image = Image.FromFile(m_fileName))
			{
				return image.Size;
			}
		}
	}
}
