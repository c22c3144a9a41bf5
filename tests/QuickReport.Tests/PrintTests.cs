/*
 * Tests printing from the main window by sending its print document through a
 * PreviewPrintController, which renders the pages as images instead of sending them to a printer.
 * Preview returns those page images. Inked scans an image for non-white pixels to find where
 * content landed, in hundredths of an inch, and whether any of it is coloured. The tests check the
 * page count and layout for each selection and orientation, the preview and print commands, and
 * that page setup is carried over through the settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using Xunit;

namespace QuickReport.Tests
{
    public class PrintTests
    {
        /// <summary>Prints the main window's print document into page pictures.</summary>
        private static PreviewPageInfo[] Preview(FormMain form)
        {
            PrintDocument document = Ui.Field<PrintDocument>(form, "m_printDoc");
            PreviewPrintController preview = new PreviewPrintController();
            // The controller must be set before Print. GetPreviewPageInfo then returns one entry
            // per page, or an empty array when nothing was printed.
            document.PrintController = preview;
            document.Print();
            return preview.GetPreviewPageInfo();
        }

        /// <summary>The box around the pixels of the page that are not white, in hundredths of an inch.</summary>
        private static RectangleF Inked(PreviewPageInfo page, out bool coloured)
        {
            Bitmap picture = (Bitmap)page.Image;
            // The box starts out inverted, so the first inked pixel sets all four edges. If no
            // pixel is inked, right stays -1 and the result has a negative size.
            int left = picture.Width, top = picture.Height, right = -1, bottom = -1;
            coloured = false;
            // Only every second pixel in each direction is read, a quarter of the page, so an edge
            // can be off by one sample. The tests' tolerances absorb that.
            for (int y = 0; y < picture.Height; y += 2)
            {
                for (int x = 0; x < picture.Width; x += 2)
                {
                    Color c = picture.GetPixel(x, y);
                    // A pixel counts as ink when it is not fully transparent and any channel is
                    // below 250. It counts as colour when its channels differ.
                    if (c.A > 0 && (c.R < 250 || c.G < 250 || c.B < 250))
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                        coloured |= c.R != c.G || c.G != c.B;
                    }
                }
            }
            // PhysicalSize is in hundredths of an inch, so this factor turns image pixels into
            // those units. A page 850 wide rendered 1700 pixels wide gives 0.5.
            float scale = page.PhysicalSize.Width / (float)picture.Width;
            return new RectangleF(left * scale, top * scale, (right - left) * scale, (bottom - top) * scale);
        }

        [Fact]
        public void EachSelectedImageFillsThePageWidthOrHeightOnItsOwnPage()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 60, 200, "range=0;100");
            Images.Photo(folder, "DC_0002.jpg");
            Ui.WithForm(folder, (form, files) =>
            {
                // With nothing selected, the document prints no pages.
                Assert.Empty(Preview(form));
                files.GetListItem(1).Selected = true;
                files.GetListItem(2).Selected = true;
                PrintDocument document = Ui.Field<PrintDocument>(form, "m_printDoc");
                Rectangle margins = Rectangle.Empty;
                // Keeps the margin bounds of the last page printed. Both pages share the same page
                // settings, so one value serves both.
                document.PrintPage += (sender, e) => margins = e.MarginBounds;
                // Room kept for the file name under the picture: the font height plus 4.
                int nameHeight = Ui.Field<Font>(form, "m_printFont").Height + 4;
                foreach (bool landscape in new[] { false, true })
                {
                    document.DefaultPageSettings.Landscape = landscape;
                    PreviewPageInfo[] pages = Preview(form);
                    Assert.Equal(2, pages.Length);
                    foreach (PreviewPageInfo page in pages)
                    {
                        bool coloured;
                        RectangleF ink = Inked(page, out coloured);
                        Assert.True(coloured);
                        // Content starts at the top margin, give or take 4.
                        Assert.InRange(ink.Top, margins.Top, margins.Top + 4);
                        // Both pictures are 4:3: as wide as the margins on a standing page, as high
                        // as they allow above the file name on a lying one, and centred.
                        float width = landscape ? (margins.Height - nameHeight) * 4f / 3 : margins.Width;
                        Assert.InRange(ink.Left, margins.Left + (margins.Width - width) / 2 - 3, margins.Left + (margins.Width - width) / 2 + 3);
                    }
                }
                document.DefaultPageSettings.Landscape = false;
            });
        }

        [Fact]
        public void TheAnalyzeTabPrintsTheIRImageOrThePhotoOnDisplayOnOnePage()
        {
            string folder = Ui.NewFolder();
            Images.Photo(folder, "DC_0001.jpg");
            Images.IR(folder, "IR_0002.jpg", 60, 200, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                // Item 2 is the IR image and item 1 is the photo. Each must print alone on one
                // page, more than 300 wide and in colour.
                foreach (int n in new[] { 2, 1 })
                {
                    // Returns to the browse tab and clears the selection before opening the next
                    // file, so only the file on display is printed.
                    Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 0;
                    ((ListView)files).SelectedItems.Clear();
                    AnalyzeTests.Open(form, files, n);
                    PreviewPageInfo[] pages = Preview(form);
                    Assert.Single(pages);
                    bool coloured;
                    Assert.True(Inked(pages[0], out coloured).Width > 300);
                    Assert.True(coloured);
                }
            });
        }

        [Fact]
        public void EachPreviewShowsThePagesAndPrintAfterItGoesToThePrinter()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 60, 200, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                files.GetListItem(1).Selected = true;
                Ui.Pump();
                foreach (int time in new[] { 1, 2 })
                {
                    int pages = 0;
                    // The lambda waits, counts the preview's pages and closes it. Both runs must
                    // show exactly one page, so a second preview must not add to the first.
                    Ui.Answer((Action<Form>)(preview =>
                    {
                        Ui.Pump(1000);
                        pages = Ui.Field<PreviewPageInfo[]>(Ui.Find<PrintPreviewControl>(preview, control => true), "page_infos").Length;
                        preview.Close();
                    }));
                    Ui.Menu(form, "menuFilePrintPreview");
                    Assert.Equal(1, pages);
                }
                // Jobs are counted before and after printing, so jobs already in the queue do not
                // matter.
                int jobs = PrinterJobs();
                Ui.Answer("OK");
                Ui.Menu(form, "menuFilePrint");
                Assert.Equal(jobs + 1, PrinterJobs());
            });
        }

        private static int PrinterJobs()
        {
            // lpstat -W all -o prints one line per job, finished jobs included, so a print adds
            // exactly one line.
            Process lpstat = Process.Start(new ProcessStartInfo("lpstat", "-W all -o") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = lpstat.StandardOutput.ReadToEnd();
            lpstat.WaitForExit();
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        [Fact]
        public void PageSetupKeepsMarginsOrientationAndPaperForNextTime()
        {
            Ui.WithForm(Ui.NewFolder(), (form, files) =>
            {
                PrintDocument document = Ui.Field<PrintDocument>(form, "m_printDoc");
                // The margins are zeroed first, which shows that OK writes the document's own
                // margins and paper back into the settings.
                Settings.Default.PageLeft = Settings.Default.PageTop = Settings.Default.PageRight = Settings.Default.PageBottom = 0;
                Ui.Answer("OK");
                Ui.Menu(form, "menuFilePageSetup");
                Assert.Equal(document.DefaultPageSettings.Margins.Left, Settings.Default.PageLeft);
                Assert.Equal(document.DefaultPageSettings.PaperSize.PaperName, Settings.Default.PaperSize.PaperName);

                Settings.Default.PageLeft = 50;
                Settings.Default.Landscape = true;
                // Even after Cancel the document carries the stored left margin of 50 and
                // landscape, so the stored settings are applied before the dialog opens.
                Ui.Answer("Cancel");
                Ui.Menu(form, "menuFilePageSetup");
                Assert.Equal(50, document.DefaultPageSettings.Margins.Left);
                Assert.True(document.DefaultPageSettings.Landscape);
                // Settings.Default is shared by the other tests, so both values are set back.
                Settings.Default.Landscape = false;
                Settings.Default.PageLeft = 0;
            });
        }
    }
}
