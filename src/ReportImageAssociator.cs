/*
 * Splits file names into IR images and photos, then pairs each IR image with the photo whose DC_
 * number is one above its IR_ number. The constructor runs AnalyzeFilenames before
 * FindAssociatedImages, which needs the split lists. Each pairing removes its photo from the
 * working list, so a photo joins at most one pair, and the photos left over become the single
 * photos. IR images without a match go to the single IR list.
 */
using System;
using System.Collections.Generic;
using ThermaDrawing = Valvobex.ThermaDrawing;

namespace VALVOBEX.QuickReport
{
	public class ReportImageAssociator
	{
		List<string> irImages = new List<string>();
		List<string> photoImages = new List<string>();

		List<AssociatedImages>			associatedImagesList	= new List<AssociatedImages>();
		List<string>					singleIrImages			= new List<string>();
		List<string>					singlePhotoImages			= new List<string>();

		public struct AssociatedImages
		{
			public string irImage;
			public string photoImage;
		}

		public ReportImageAssociator(string[] fileNames)
		{
			AnalyzeFilenames(fileNames);
			FindAssociatedImages();
		}

		public List<AssociatedImages> AssociatedImagesList { get { return associatedImagesList; } }
		public List<string> SingleIrImagesList { get { return singleIrImages; } }
		public List<string> SinglePhotoImagesList { get { return singlePhotoImages; } }

		private void AnalyzeFilenames(string[] fileNames)
		{
			irImages.Clear();
			photoImages.Clear();

			foreach (string file in fileNames)
			{
				// If the IR check throws, the file is still tested as a photo by its extension.
				try
				{
					if (ThermaDrawing.ThermaIRImage.IsIRImage(file))
					{
						irImages.Add(file);
					}
					else
					{
						string extension = System.IO.Path.GetExtension(file);
						extension = extension.ToLower();

						// The extension includes its dot and was lower-cased, so ".JPG" qualifies.
						if (extension.EndsWith("jpg") || extension.EndsWith("jpeg") || extension.EndsWith("bmp"))
						{
							photoImages.Add(file);
						}
					}
				}
				catch
				{
					string extension = System.IO.Path.GetExtension(file);
					extension = extension.ToLower();

					if (extension.EndsWith("jpg") || extension.EndsWith("jpeg") || extension.EndsWith("bmp"))
					{
						photoImages.Add(file);
					}
				}
			}
		}

		private void FindAssociatedImages()
		{
			foreach (string irImage in irImages)
			{
				string photoImage = FindAssociatedPhoto(System.IO.Path.GetFileNameWithoutExtension(irImage));
				if (photoImage.Length > 0)
				{
					AssociatedImages images = new AssociatedImages();
					images.irImage = irImage;
					images.photoImage = photoImage;
					associatedImagesList.Add(images);
				}
				else
				{
					singleIrImages.Add(irImage);
				}
			}

			foreach (string file in photoImages)
			{
				singlePhotoImages.Add(file);
			}
		}

		public string FindAssociatedPhoto(string irImage)
		{
			string associatedPhoto = string.Empty;
			if (irImage.StartsWith("IR_", StringComparison.OrdinalIgnoreCase))
			{
				try
				{
					// For example, "IR_0041" parses to 41 and matches a DC_ photo numbered 42;
					// leading zeros don't matter, since both sides go through int.Parse. A suffix
					// that isn't a number is caught and gives no match.
					string theIrImage = irImage.Substring(3, irImage.Length - 3);
					int number = int.Parse(theIrImage);
					associatedPhoto = FindPhoto(number + 1);
				}
				catch
				{
					// Invalid number in the file name
				}
			}

			if (associatedPhoto.Length > 0)
			{
				// Only the first equal entry is removed, so a photo listed twice stays once among
				// the single photos. Calls after construction change the working list but not
				// SinglePhotoImagesList.
				photoImages.Remove(associatedPhoto);
			}

			return associatedPhoto;
		}

		public string FindPhoto(int number)
		{
			string photo = string.Empty;
			foreach (string image in photoImages)
			{
				string theImage = System.IO.Path.GetFileNameWithoutExtension(image);
				if (theImage.StartsWith("DC_", StringComparison.OrdinalIgnoreCase))
				{
					try
					{
						string theNumber = theImage.Substring(3, theImage.Length - 3);
						if (int.Parse(theNumber) == number)
						{
							photo = image;
							break;
						}
					}
					catch
					{
						// bad number in the file name
					}
				}
			}

			return photo;
		}
	}
}
