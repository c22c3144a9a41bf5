/*
 * Holds one report page in a list view: fixed numbers of IR and photo slots, each with a file
 * name, a thumbnail and the rectangle it was last drawn in. The constructor picks slot positions
 * and a thumbnail area from the total slot count and loads the shared placeholder bitmaps.
 * DrawItem paints the page, its thumbnails or placeholders and a page caption, and records each
 * slot's rectangle. DragOver and Drop hit-test those rectangles, so a slot only receives a file
 * after it has been drawn. All items share one static image reader, so methods set its ImageArea
 * before opening a file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace VALVOBEX.QuickReport
{
	/// <summary>
	/// Extends the standard ListViewItem class to offer functionality for paging with thumbnails
	/// </summary>
	public class ReportListViewItem : ListViewItem
	{

		#region Private Members
		private System.ComponentModel.IContainer components;
		private string[] irFilenames;
		private string[] photoFilenames;
		private Bitmap[] irImages;
		private Bitmap[] photoImages;
		/// <summary>
		/// Where DrawImages last drew each slot, in list view client coordinates; GetObjectType
		/// hit-tests them. They start as Rectangle.Empty, which contains no point.
		/// </summary>
		private Rectangle[] irImagesRect;
		private Rectangle[] photoImagesRect;
		private Rectangle placeholderArea;
		private int irCount;
		private int photoCount;
		/// <summary>
		/// Static, so all items share one reader and its ImageArea is whatever the last caller set.
		/// </summary>
		private static ImageHelper reportImage = new ImageHelper();// object for reading, rendering and converting the r2i into something usefull
		private static System.Drawing.Imaging.ImageAttributes imageAttr = new ImageAttributes();

		private static Pen selectedPen = new Pen(Brushes.DarkBlue, 3.0F);


		/// <summary>
		/// Static and loaded by the first item constructed; DrawImages draws them in slots that
		/// have no image.
		/// </summary>
		private static Bitmap irPlaceholder;
        private static Bitmap photoPlaceholder;
		/// <summary>
		/// Largest thumbnail size for this item; it shrinks as the total slot count grows.
		/// </summary>
		private Size imageArea;
		/// <summary>
		/// One slot per image, IR slots first and photos after them. X selects the column
		/// (0 left, 1 right) and Y is the pixel offset from the top of the page.
		/// </summary>
		private Point[] slotOffset;

		// easy reference to images at this point
		private enum ObjectType { IR, Photo, None }
		
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
		#region Constructors
		
		public ReportListViewItem(int irCount, int photoCount) 
		{
			// Both counts must be set before SetUpImageAreaAndPositions, which sizes slotOffset
			// and picks imageArea from their sum.
			this.irCount = irCount;
			this.photoCount = photoCount;
			SetUpImageAreaAndPositions();
			
			// Pixels whose colour is exactly 255,0,255 are drawn transparent wherever imageAttr is
			// used; the object is static, so every item shares the setting.
			imageAttr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255), ColorAdjustType.Default);
			// GetThumbnailRect reads this area, so it has to be set before placeholderArea is
			// computed.
			reportImage.ImageArea = new Rectangle(0, 0, imageArea.Width, imageArea.Height);

			
			// Init placeholder images
			LoadPlaceholders();
			// The placeholder size is derived from the IR placeholder bitmap, so it depends on
			// LoadPlaceholders having loaded it.
			placeholderArea = GetThumbnailRect(irPlaceholder.Width, irPlaceholder.Height);

			// init strings
			irFilenames = new string[irCount];
			photoFilenames = new string[photoCount];
			irImages = new Bitmap[irCount];
			photoImages = new Bitmap[photoCount];

			irImagesRect = new Rectangle[irCount];
			photoImagesRect = new Rectangle[photoCount];

			// loop filenames
			for (int i = 0; i < irCount; i++)
			{
				irFilenames[i] = string.Empty;
				irImagesRect[i] = Rectangle.Empty;
			}

			for (int i = 0; i < photoCount; i++)
			{
				photoFilenames[i] = string.Empty;
				photoImagesRect[i] = Rectangle.Empty;
			}
		}
		
		#endregion
		
		#region ImageAreaAndPositions
		/// <summary>
		/// IR slots come first, then photos: with 2 IR images and 3 photos the photos take slots 2
		/// to 4. Totals of 1 to 3 use one column; 4 to 8 use two, with the left column filled top
		/// to bottom first.
		/// </summary>
		private void SetUpImageAreaAndPositions()
		{
			slotOffset = new Point[irCount+photoCount];
			switch(irCount + photoCount)
			{
				case 1:
					slotOffset[0] = new Point(0, 8);
					imageArea = new Size(100, 100);
					break;
				case 2:
					slotOffset[0] = new Point(0, 8);
					slotOffset[1] = new Point(0, 88);
					imageArea = new Size(100, 70);
					break;
				case 3:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 67);
					slotOffset[2] = new Point(0, 130);
					imageArea = new Size(100, 58);
					break;
				case 4:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 65);
					slotOffset[2] = new Point(1, 4);
					slotOffset[3] = new Point(1, 65);
					imageArea = new Size(65, 60);
					break;
				case 5:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 65);
					slotOffset[2] = new Point(0, 130);
					slotOffset[3] = new Point(1, 4);
					slotOffset[4] = new Point(1, 65);
					imageArea = new Size(70, 60);
					break;
				case 6:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 65);
					slotOffset[2] = new Point(0, 130);
					slotOffset[3] = new Point(1, 4);
					slotOffset[4] = new Point(1, 65);
					slotOffset[5] = new Point(1, 130);
					imageArea = new Size(70, 60);
					break;
				case 7:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 48);
					slotOffset[2] = new Point(0, 92);
					slotOffset[3] = new Point(0, 136);
					slotOffset[4] = new Point(1, 4);
					slotOffset[5] = new Point(1, 48);
					slotOffset[6] = new Point(1, 92);
					imageArea = new Size(70, 40);
					break;
				case 8:
					slotOffset[0] = new Point(0, 4);
					slotOffset[1] = new Point(0, 48);
					slotOffset[2] = new Point(0, 92);
					slotOffset[3] = new Point(0, 136);
					slotOffset[4] = new Point(1, 4);
					slotOffset[5] = new Point(1, 48);
					slotOffset[6] = new Point(1, 92);
					slotOffset[7] = new Point(1, 136);
					imageArea = new Size(70, 40);
					break;
			}
		}
		#endregion
		#region Properties
		public int IRCount { get { return irCount; } }
		public int PhotoCount { get {return photoCount;} }

		
		#endregion

		#region Drawing
		public void DrawItem(DrawListViewItemEventArgs e, Font font)
		{
			// Draw filled rectangle
			Graphics graph = e.Graphics;
			Rectangle rcBound = e.Bounds;
			// Example: bounds of 200 x 260 become 180 x 256 after Inflate and 180 x 236 after the
			// next line, leaving a bottom strip for the caption.
			rcBound.Inflate(-10, -2);
			rcBound.Height = rcBound.Height - 20;
			graph.FillRectangle( Brushes.WhiteSmoke, rcBound);
			
			if(Selected)	
				graph.DrawRectangle(selectedPen, rcBound);
			else
				graph.DrawRectangle(Pens.DarkGray, rcBound);

			// Draw all thumbnails
			DrawImages(e, rcBound);
			

			// Draw caption
			int pageNo = e.ItemIndex+1;
			// The page number is the item index plus one, so the first row reads as page 1.
			string caption = StringResources.GetResourceString("STRING_PAGE");
			caption +=" ";
			caption +=pageNo.ToString();
			SizeF size = graph.MeasureString(caption, font);
			float xpos = e.Bounds.Left + (e.Bounds.Width - size.Width)/2;
			float ypos = e.Bounds.Bottom - size.Height - 4;

			// Selected items show light text on a dark blue box one pixel larger than the text on
			// each side.
			if(Selected) 
			{
				// Draw selectedrectangle for text
				graph.FillRectangle( Brushes.DarkBlue, xpos-1, ypos-1, size.Width+2, size.Height+2);
				graph.DrawString(caption, font, Brushes.WhiteSmoke, xpos, ypos);
			}
			else
			{
				graph.DrawString(caption, font, Brushes.Black, xpos, ypos);
			}
		}

		private void DrawImages(DrawListViewItemEventArgs e, Rectangle paperRect)
		{
			Graphics graph = e.Graphics;
			// next counts slots across both loops, so photos continue where IR images stop, and
			// both loops stop after slot 7. In two-column layouts each image is centred within its
			// half: with a paper width of 180, xMiddle is 90 and a 70-pixel thumbnail starts 10
			// pixels in, or 100 in the right column.
			int next = 0;
			bool dualColumns = (irCount + photoCount) > 3;
			int xMiddle = (int)Math.Round(paperRect.Width/2.0);

			for(int i = 0; (i < irCount) && (next <= 7); next++, i++)
			{
				if (irImages[i] != null)
				{
					// center image 
					int xPos;
					if (dualColumns)
					{
						xPos = paperRect.Left + (xMiddle - irImages[i].Width)/2;
						if(slotOffset[next].X == 1)
							xPos += xMiddle;
					}
					else
						xPos = paperRect.Left + (paperRect.Width - irImages[i].Width)/2;

					int yPos = (paperRect.Top + slotOffset[next].Y);
					// The rectangle is kept for hit-testing during drag and drop.
					irImagesRect[i] = new Rectangle(xPos, yPos, irImages[i].Width, irImages[i].Height);
					graph.DrawImage(irImages[i], irImagesRect[i], 0, 0, irImages[i].Width, irImages[i].Height, GraphicsUnit.Pixel, imageAttr);
				}
				else if (irPlaceholder != null)
				{
					// center image 
					int xPos;
					if (dualColumns)
					{
						xPos = paperRect.Left + (xMiddle - placeholderArea.Width)/2;
						if(slotOffset[next].X == 1)
							xPos += xMiddle;
					}
					else
						xPos = paperRect.Left + (paperRect.Width - placeholderArea.Width)/2;

					// calc pos
					int yPos = paperRect.Top + slotOffset[next].Y;
					irImagesRect[i] = new Rectangle(xPos, yPos, placeholderArea.Width, placeholderArea.Height);
					
					// The whole placeholder bitmap is scaled into placeholderArea, which can
					// differ from the bitmap's own size.
					graph.DrawImage(irPlaceholder, irImagesRect[i], 
						0, 0, irPlaceholder.Width, irPlaceholder.Height, 
						GraphicsUnit.Pixel, imageAttr);
				}
				
			}

			for (int i = 0; (i < photoCount) && (next <= 7); next++, i++)
			{
				if(photoImages[i] != null)
				{
					// center image 
					int xPos;
					if (dualColumns)
					{
						xPos = paperRect.Left + (xMiddle - photoImages[i].Width)/2;
						if(slotOffset[next].X == 1)
							xPos += xMiddle;
					}
					else
						xPos = paperRect.Left + (paperRect.Width - photoImages[i].Width)/2;

					int yPos = (paperRect.Top + slotOffset[next].Y);
					photoImagesRect[i] = new Rectangle(xPos, yPos, photoImages[i].Width, photoImages[i].Height);
					graph.DrawImage(photoImages[i], photoImagesRect[i], 0, 0, photoImages[i].Width, photoImages[i].Height, GraphicsUnit.Pixel, imageAttr);
				}
				else if (photoPlaceholder != null)
				{
					// center image 
					int xPos;
					if (dualColumns)
					{
						xPos = paperRect.Left + (xMiddle - placeholderArea.Width)/2;
						if(slotOffset[next].X == 1)
							xPos += xMiddle;
					}
					else
						xPos = paperRect.Left + (paperRect.Width - placeholderArea.Width)/2;

					// calc pos
					int yPos = paperRect.Top + slotOffset[next].Y;
					photoImagesRect[i] = new Rectangle(xPos, yPos, placeholderArea.Width, placeholderArea.Height);
					
					graph.DrawImage(photoPlaceholder, photoImagesRect[i], 0, 0, photoPlaceholder.Width, photoPlaceholder.Height, GraphicsUnit.Pixel, imageAttr);
				}
				
			}
		}
		#endregion
		#region Methods
		public void InsertImage(string fileName, int pos)
		{
			// Check if it is a valid IR or photo file; the shared reader fits thumbnails to this item's area
			reportImage.ImageArea = new Rectangle(0, 0, imageArea.Width, imageArea.Height);
			// The file is ignored when the reader can't open it, when pos is outside the slot
			// range or when it is neither IR nor photo. An IR file only fills IR slot pos, a photo
			// only photo slot pos.
			if (reportImage.OpenImage(fileName))
			{
				if (reportImage.IsIR)
				{
					if((pos >= 0) && (pos <= irFilenames.GetUpperBound(0)))
					{
						irFilenames[pos] = fileName;
						irImages[pos] = reportImage.Thumbnail; 
						
					}
				}
				else if (reportImage.IsPhoto)
				{
					if((pos >= 0) && (pos <= photoFilenames.GetUpperBound(0)))
					{
						photoFilenames[pos] = fileName;
						photoImages[pos] = reportImage.Thumbnail;
					}
				}
			}
			
		}

		public DragDropEffects DragOver(ReportListView parent, DragEventArgs drgevent, Rectangle rcBounds)
		{
			// Drag coordinates are in screen pixels; converting them to the list view's client
			// area matches the coordinates the slot rectangles were drawn in.
			Point pt = parent.PointToClient(new Point(drgevent.X, drgevent.Y));
			int pos;
			ObjectType objType = GetObjectType(pt, out pos);
			if(objType == ObjectType.None)
				return DragDropEffects.None;

			DragDropEffects ddeffect = DragDropEffects.None;
			
			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
			{

				// Only a single file is accepted: GetUpperBound(0) == 0 means the array has one
				// element. An IR slot accepts files the reader reports as IR; a photo slot accepts
				// an openable file whose lower-cased extension ends in jpg, jpeg or bmp, so .JPG
				// matches too.
				string[] fileNames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
				
				// we only allow for one file per drop
				if ((fileNames.GetUpperBound(0) == 0) && reportImage.OpenImage(fileNames[0]))
				{
					if (reportImage.IsIR && objType == ObjectType.IR)
					{
						ddeffect = DragDropEffects.Copy;
					}
					else if (objType == ObjectType.Photo)
					{
						string ext = Path.GetExtension(fileNames[0]);
						ext = ext.ToLower();
						if(ext.EndsWith("jpg") || ext.EndsWith("jpeg") || ext.EndsWith("bmp"))
							ddeffect = DragDropEffects.Copy;
					}
				}
			}
			return ddeffect;
		}

		public void Drop(ReportListView parent, DragEventArgs drgevent, Rectangle rcBounds)
		{
			Point pt = parent.PointToClient(new Point(drgevent.X, drgevent.Y));

			int pos;
			// pos is a valid slot index whenever objType isn't None, so the arrays below can be
			// indexed directly.
			ObjectType objType = GetObjectType(pt, out pos);
			if(objType == ObjectType.None)
				return;

			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop, false))
			{
				string[] fileNames = (string[])drgevent.Data.GetData(DataFormats.FileDrop);
				// Setting the area before OpenImage makes the thumbnail taken below fit this
				// item's image area.
				reportImage.ImageArea = new Rectangle(0, 0, imageArea.Width, imageArea.Height);
				// we only allow one file per file drop
				if ((fileNames.GetUpperBound(0) == 0) && reportImage.OpenImage(fileNames[0]))
				{
					if (reportImage.IsIR && objType == ObjectType.IR)
					{
						// SetIrImage stores only the name; the thumbnail is set on the next line.
						SetIrImage(fileNames[0], pos);
						irImages[pos] = reportImage.Thumbnail;
					}
					else if (objType == ObjectType.Photo)
					{
						string ext = Path.GetExtension(fileNames[0]);
						ext = ext.ToLower();
						if(ext.EndsWith("jpg") || ext.EndsWith("jpeg") || ext.EndsWith("bmp"))
						{
							SetPhoto(fileNames[0], pos);
							photoImages[pos] = reportImage.Thumbnail;
						}
					}
				}
			}
		}

		/// <summary>
		/// Out-of-range positions are ignored; only the name changes, not the thumbnail.
		/// </summary>
		public void SetIrImage(string fileName, int pos)
		{
			if((pos >= 0) && (pos <= irFilenames.GetUpperBound(0)))
				irFilenames[pos] = fileName;
		}

		public string GetIrImage(int pos)
		{
			// Returns string.Empty both for an out-of-range pos and for a slot without a file,
			// since the constructor fills every name with string.Empty.
			string fileName = string.Empty;
			if((pos >= 0) && (pos <= irFilenames.GetUpperBound(0)))			
				fileName = irFilenames[pos];

			return fileName;
		}

		public void SetPhoto(string fileName, int pos)
		{
			if((pos >= 0) && (pos <= photoFilenames.GetUpperBound(0)))
				photoFilenames[pos] = fileName;
		}
		
		public string GetPhoto(int pos)
		{
			string fileName = string.Empty;
			if((pos >= 0) && (pos <= photoFilenames.GetUpperBound(0)))			
				fileName = photoFilenames[pos];

			return fileName;
		}

		/// <summary>
		/// IR rectangles are tested first, so where an IR and a photo rectangle overlap the IR slot
		/// wins. Returns None with pos -1 when no rectangle contains the point, including slots
		/// never drawn.
		/// </summary>
		private ObjectType GetObjectType(Point pt, out int pos)
		{
			pos = -1;
			ObjectType objType = ObjectType.None;
			
			for(int i = 0; i < irCount; i++)
			{
				if(irImagesRect[i].Contains(pt))
				{
					objType = ObjectType.IR;
					pos = i;
					break;
				}
			}
			if(objType == ObjectType.None)
			{
				for (int i = 0; i < photoCount; i++)
				{
					if(photoImagesRect[i].Contains(pt))
					{
						objType = ObjectType.Photo;
						pos = i;
						break;
					}
				}
			}

			return objType;
		}

		private void LoadPlaceholders()
		{
			
			// Initialize IR placeholder image. This image is one pixel and
			// might need to be stretched to appropriate size. The reason
			// we don't create a 100x100 pixel image is that we don't know
			// how big the image area's is going to be. If raise image area
			// you don't want to do a new pixel by pixel scale at that time
			if(irPlaceholder == null)
			{
				Assembly thisAsm =Assembly.GetExecutingAssembly();
				System.IO.Stream s = thisAsm.GetManifestResourceStream("VALVOBEX.QuickReport.Images.IR.bmp");
				if(s !=null)
				{
					// Image.FromStream needs its stream for the image's lifetime, so the image is
					// copied into a new Bitmap before both are disposed.
					Image img = Image.FromStream(s);
					irPlaceholder = new Bitmap(img);
					img.Dispose();
					s.Dispose();
				}
			}
			if(photoPlaceholder == null)
			{
				Assembly thisAsm =Assembly.GetExecutingAssembly();
				System.IO.Stream s = thisAsm.GetManifestResourceStream("VALVOBEX.QuickReport.Images.Photo.bmp");
				if(s !=null)
				{
					Image img = Image.FromStream(s);
					photoPlaceholder = new Bitmap(img);
					img.Dispose();
					s.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Fits a size into the shared reader's ImageArea, keeping the aspect ratio and never going
		/// past the original size. Portrait or square sizes cap the height first; landscape sizes
		/// cap the width, then the height if still too tall. In a 70 x 60 area, 140 x 100 gives 70
		/// x 50, 50 x 200 gives 15 x 60, and 80 x 75 gives 70 x 66 and then 64 x 60. Both sides are
		/// at least 1.
		/// </summary>
		private Rectangle GetThumbnailRect(int originalWidth, int originalHeight)
		{
			Rectangle area = new Rectangle(0, 0, 0 ,0);
			float aspectRatio = ((float)originalWidth)/((float)originalHeight);

			if(originalHeight >= originalWidth)
			{
				// get the highest first
				area.Height = Math.Min(reportImage.ImageArea.Height, originalHeight);
				area.Width = (int)Math.Round(area.Height*aspectRatio);
			}
			else
			{
				area.Width = Math.Min(reportImage.ImageArea.Width, originalWidth);
				area.Height = (int)Math.Round(area.Width/aspectRatio);
				
				// Resize if insufficient height
				if (area.Height > reportImage.ImageArea.Height)
				{
					area.Height = reportImage.ImageArea.Height;
					area.Width = (int)Math.Round(area.Height*aspectRatio);
				}
			}

			area.Width = Math.Max(area.Width, 1);
			area.Height = Math.Max(area.Height, 1);
			return area;
		}
		#endregion
		
	}
}
