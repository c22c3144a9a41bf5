// Stand-in for the report library Valvobex.Reports: a small working replacement holding only the
// members QuickReport calls. Templates are read from the text files of its Templates folder
// (description=, irimages=, photos=); ReportViewerForm lays the report out page by page on a
// worker thread (IR images through the IR stand-in) and shows it in a print preview.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Valvobex.Reports
{
    /// <summary>One report template: its name and how many IR images and photos a page holds.</summary>
    public class ReportDescripton
    {
        public ReportDescripton(string description, int numberOfIRImages, int numberOfPhotos)
        {
            Description = description;
            NumberOfIRImages = numberOfIRImages;
            NumberOfPhotos = numberOfPhotos;
        }

        public string Description { get; private set; }
        public int NumberOfIRImages { get; private set; }
        public int NumberOfPhotos { get; private set; }
    }

    public class Configurator
    {
        public static Font normalFont = new Font("Arial", 10);
        public static float fontSize = 10;

        private readonly List<ReportDescripton> m_reports = new List<ReportDescripton>();

        /// <summary>Reads the templates of Templates/&lt;culture&gt;, or of Templates where that folder is missing.</summary>
        public Configurator(string culture)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");
            if (!string.IsNullOrEmpty(culture) && Directory.Exists(Path.Combine(folder, culture)))
            {
                folder = Path.Combine(folder, culture);
            }
            if (!Directory.Exists(folder))
            {
                return;
            }
            string[] files = Directory.GetFiles(folder, "*.txt");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
                m_reports.Add(new ReportDescripton(values["description"], int.Parse(values["irimages"]), int.Parse(values["photos"])));
            }
        }

        public List<ReportDescripton> ReportList()
        {
            return m_reports;
        }

        public static void SetFont(Font font)
        {
            normalFont = font;
            fontSize = font.Size;
        }

        /// <summary>Lets the user choose the report font.</summary>
        public static void GetFont()
        {
            using (FontDialog dialog = new FontDialog())
            {
                dialog.Font = normalFont;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SetFont(dialog.Font);
                }
            }
        }
    }

    public class ReportInformation
    {
        public struct ImagePair
        {
            public string irImage;
            public string photoImage;
        }

        public class ReportPage
        {
            public List<ImagePair> imagePairs;
        }

        public string Adress, Company, Thermographer, CustomerAdress, CustomerContact, CustomerName;
        public DateTime InspectionDate;
        public int DistanceUnit, TemperatureUnit;
        public float TopMargin, BottomMargin;
        public string tmpFilename;
        public Stream Stream;
        public Image Logo;
        public List<ReportPage> Reportpages = new List<ReportPage>();
    }

    /// <summary>Shows the report: one page for each report page, in a print preview.</summary>
    public class ReportViewerForm : Form
    {
        public delegate void ThreadCompletedEventHandler();

        private readonly ReportInformation m_info;
        private readonly ReportDescripton m_template;
        private readonly List<Bitmap> m_pages = new List<Bitmap>();
        private readonly PrintPreviewControl m_preview = new PrintPreviewControl();
        private readonly PrintDocument m_document = new PrintDocument();
        private int m_printed;

        public ReportViewerForm(ReportInformation info, ReportDescripton template)
        {
            m_info = info;
            m_template = template;
            Text = template.Description;
            Size = new Size(700, 850);
            m_preview.Dock = DockStyle.Fill;
            m_preview.AutoZoom = true;
            Controls.Add(m_preview);
            m_document.DocumentName = template.Description;
            m_document.PrintPage += PrintPage;
        }

        public event ThreadCompletedEventHandler ThreadCompleted;

        /// <summary>The laid out pages, once the worker has finished.</summary>
        public List<Bitmap> Pages { get { return m_pages; } }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate
            {
                for (int i = 0; i < m_info.Reportpages.Count; i++)
                {
                    m_pages.Add(LayOut(m_info.Reportpages[i], i + 1));
                }
            };
            worker.RunWorkerCompleted += delegate
            {
                m_printed = 0;
                m_preview.Document = m_document;
                m_preview.InvalidatePreview();
                if (ThreadCompleted != null)
                {
                    ThreadCompleted();
                }
            };
            worker.RunWorkerAsync();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (m_info.Stream != null)
            {
                m_info.Stream.Close();
                File.Delete(m_info.tmpFilename);
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            if (m_printed < m_pages.Count)
            {
                e.Graphics.DrawImage(m_pages[m_printed], e.PageBounds);
            }
            m_printed++;
            e.HasMorePages = m_printed < m_pages.Count;
            if (!e.HasMorePages)
            {
                m_printed = 0;
            }
        }

        /// <summary>An A4 page at 100 dpi: logo, details and date at the top, then the page's images with their file names.</summary>
        private Bitmap LayOut(ReportInformation.ReportPage page, int number)
        {
            Bitmap bitmap = new Bitmap(827, 1169);
            int top = (int)(m_info.TopMargin * 100) + 40, bottom = bitmap.Height - (int)(m_info.BottomMargin * 100) - 40;
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(Configurator.normalFont.FontFamily, Configurator.fontSize))
            using (Font bold = new Font(font, FontStyle.Bold))
            {
                g.Clear(Color.White);
                if (m_info.Logo != null)
                {
                    lock (m_info)
                    {
                        g.DrawImage(m_info.Logo, Fit(m_info.Logo.Size, new Rectangle(600, top, 180, 80)));
                    }
                }
                float y = top;
                g.DrawString(m_template.Description, bold, Brushes.Black, 50, y);
                y += bold.Height * 1.5f;
                string[] lines =
                {
                    m_info.Thermographer + ", " + m_info.Company + ", " + m_info.Adress,
                    m_info.CustomerName + ", " + m_info.CustomerContact + ", " + m_info.CustomerAdress,
                    m_info.InspectionDate.ToShortDateString()
                };
                foreach (string line in lines)
                {
                    g.DrawString(line, font, Brushes.Black, 50, y);
                    y += font.Height;
                }
                top = Math.Max((int)y, top + 90) + 20;
                List<string> images = new List<string>();
                foreach (ReportInformation.ImagePair pair in page.imagePairs)
                {
                    images.Add(pair.irImage);
                    images.Add(pair.photoImage);
                }
                images.RemoveAll(string.IsNullOrEmpty);
                int rows = (images.Count + 1) / 2;
                int cellHeight = rows == 0 ? 0 : (bottom - top - font.Height) / rows;
                for (int i = 0; i < images.Count; i++)
                {
                    Rectangle cell = new Rectangle(50 + (i % 2) * 370, top + (i / 2) * cellHeight, 350, cellHeight - font.Height - 10);
                    try
                    {
                        using (Image image = Load(images[i], cell.Width))
                        {
                            g.DrawImage(image, Fit(image.Size, cell));
                        }
                    }
                    catch (Exception)
                    {
                        g.DrawRectangle(Pens.Gray, cell);
                    }
                    g.DrawString(Path.GetFileName(images[i]), font, Brushes.Black, cell.X, cell.Bottom + 2);
                }
                g.DrawString(number.ToString(), font, Brushes.Black, bitmap.Width / 2, bitmap.Height - 40);
            }
            return bitmap;
        }

        /// <summary>A photo as it is; an IR image in its palette colours, through the IR stand-in.</summary>
        private static Image Load(string fileName, int width)
        {
            if (IRSDKLib.IRSDKClass.ReadHeader(fileName) == null)
            {
                return Image.FromFile(fileName);
            }
            IRSDKLib.IRSDKClass sdk = new IRSDKLib.IRSDKClass();
            sdk.Open(fileName);
            IntPtr hBitmap = new IntPtr(sdk.GetThumbNail((short)width, (short)(width * sdk.Height / sdk.Width)));
            Image image = Image.FromHbitmap(hBitmap);
            Valvobex.ThermaDrawing.DllImports.DeleteObjectApi(hBitmap);
            return image;
        }

        private static Rectangle Fit(Size size, Rectangle box)
        {
            float scale = Math.Min((float)box.Width / size.Width, (float)box.Height / size.Height);
            int w = (int)(size.Width * scale), h = (int)(size.Height * scale);
            return new Rectangle(box.X + (box.Width - w) / 2, box.Y + (box.Height - h) / 2, w, h);
        }
    }
}
