using System;
using System.Drawing;
using System.IO;
using IRSDKLib;

namespace QuickReport.Tests
{
    /// <summary>Makes input images for the tests.</summary>
    public static class Images
    {
        /// <summary>
        /// An IR image of 32x24 pixels in the stand-in's format: the left half has grey level
        /// left, the right half right; the header lines follow "IRIMAGE 1".
        /// </summary>
        public static string IR(string folder, string name, int left, int right, params string[] header)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap picture = new Bitmap(32, 24))
            {
                for (int y = 0; y < 24; y++)
                {
                    for (int x = 0; x < 32; x++)
                    {
                        int g = x < 16 ? left : right;
                        picture.SetPixel(x, y, Color.FromArgb(g, g, g));
                    }
                }
                IRSDKClass.WriteIRImage(path, picture, IRSDKClass.Magic + "\n" + string.Join("\n", header) + "\n");
            }
            return path;
        }

        /// <summary>A photo with EXIF tags: model "PhotoCam 7", description "Front door", taken 2026-11-05 09:15.</summary>
        public static string Photo(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "photo.jpg"), path);
            return path;
        }
    }
}
