/*
 * Drives the Report tab of the main form end to end. Each test builds a folder of generated IR
 * images and photos, opens the form on it, picks a page layout from the template combo, and then
 * acts through menu clicks, simulated drops and dialog answers. Report, Folder and Page are the
 * shared helpers: Report switches to the tab and hands over the page list and the combo, Folder
 * makes the standard three files, and Page turns one page into a line of file names to compare.
 * Settings.Default is shared across tests, so a saved choice is visible to the next form unless it
 * is reset.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LogicNP.FileViewControl;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using Xunit;

namespace QuickReport.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Index 2 is the Report tab. Pump lets the tab change be processed before the controls are
        /// handed to the test.
        /// </summary>
        private static void Report(string folder, Action<FormMain, ReportListView, ToolStripComboBox> test)
        {
            Ui.WithForm(folder, (form, files) =>
            {
                Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 2;
                Ui.Pump();
                test(form, Ui.Field<ReportListView>(form, "m_reportListView"), Ui.Field<ToolStripComboBox>(form, "m_comboTemplates"));
            });
        }

        /// <summary>
        /// Lists the page's IR images first and then its photos, each by file name followed by a
        /// space. A page pairing the first IR image with the photo reads "IR_0001.jpg DC_0002.jpg",
        /// and Trim drops the last space.
        /// </summary>
        private static string Page(ReportListView pages, int index)
        {
            ReportListViewItem page = (ReportListViewItem)pages.Items[index];
            string text = string.Empty;
            for (int n = 0; n < page.IRCount; n++)
            {
                text += Path.GetFileName(page.GetIrImage(n)) + " ";
            }
            for (int n = 0; n < page.PhotoCount; n++)
            {
                text += Path.GetFileName(page.GetPhoto(n)) + " ";
            }
            return text.Trim();
        }

        /// <summary>
        /// The photo sits between the two IR images in name order. The pairing layout therefore
        /// joins the first IR image with the photo after it and leaves the second IR image with no
        /// photo.
        /// </summary>
        private static string Folder()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            Images.Photo(folder, "DC_0002.jpg");
            Images.IR(folder, "IR_0003.jpg", 0, 255, "range=0;100");
            return folder;
        }

        [Fact]
        public void PagesPairAnIRImageWithTheNextPhotoAndMoveAndGo()
        {
            Report(Folder(), (form, pages, templates) =>
            {
                Assert.Equal(3, templates.Items.Count);
                templates.SelectedIndex = templates.Items.IndexOf("One IR image and one photo a page");
                Ui.Menu(form, "menuAddAllImages");
                // The three files give two pages. The second page has no photo after its IR image,
                // so only its start is checked.
                Assert.Equal(2, pages.Items.Count);
                Assert.Equal("IR_0001.jpg DC_0002.jpg", Page(pages, 0));
                Assert.StartsWith("IR_0003.jpg", Page(pages, 1));
                // On screen inside its panel: a window made before it had a parent stays outside under Mono.
                Assert.True(pages.Parent.RectangleToScreen(pages.Parent.ClientRectangle).Contains(pages.PointToScreen(Point.Empty)));

                // Moving the first page down swaps the two pages, and moving the new second page
                // back up restores the order.
                pages.Items[0].Selected = true;
                Ui.Menu(form, "menuMovePageDown");
                Assert.StartsWith("IR_0003.jpg", Page(pages, 0));
                // The selection is cleared before each new pick, so only one page is selected when
                // the menu runs.
                pages.SelectedItems.Clear();
                pages.Items[1].Selected = true;
                Ui.Menu(form, "menuMovePageUp");
                Assert.Equal("IR_0001.jpg DC_0002.jpg", Page(pages, 0));

                pages.SelectedItems.Clear();
                pages.Items[0].Selected = true;
                // Deleting the selected page leaves one page, and delete-all then empties the list
                // whatever is selected.
                Ui.Menu(form, "menuDeleteSelectedPages");
                Assert.Equal(1, pages.Items.Count);
                Ui.Menu(form, "menuDeleteAllPages");
                Assert.Equal(0, pages.Items.Count);
            });
        }

        [Fact]
        public void AnotherPageLayoutAsksBeforeItClearsThePages()
        {
            Report(Folder(), (form, pages, templates) =>
            {
                // pairs is kept to check that a refused change puts the combo back on this layout.
                int pairs = templates.Items.IndexOf("One IR image and one photo a page");
                templates.SelectedIndex = pairs;
                Ui.Menu(form, "menuAddAllImages");
                // The answer is given before the combo is changed, since the change is what raises
                // the question. Answering "No" must leave both the selection and the two pages as
                // they were.
                Ui.Answer("No");
                templates.SelectedIndex = templates.Items.IndexOf("Two IR images a page");
                Ui.Pump();
                Assert.Equal(pairs, templates.SelectedIndex);
                Assert.Equal(2, pages.Items.Count);
                // Answering "Yes" clears the pages. The two-IR layout then puts both IR images on
                // one page and leaves the photo out.
                Ui.Answer("Yes");
                templates.SelectedIndex = templates.Items.IndexOf("Two IR images a page");
                Ui.Pump();
                Assert.Equal(0, pages.Items.Count);
                Ui.Menu(form, "menuAddAllImages");
                Assert.Equal(1, pages.Items.Count);
                Assert.Contains("IR_0001.jpg", Page(pages, 0));
                Assert.Contains("IR_0003.jpg", Page(pages, 0));
                Assert.DoesNotContain("DC_0002.jpg", Page(pages, 0));
            });
            // The layout last used is chosen at the next start.
            Settings.Default.Reload();
            // Reload discards unsaved in-memory values, so the new form can only show the two-IR
            // layout if the choice was saved.
            Report(Folder(), (form, pages, templates) => Assert.Equal("Two IR images a page", templates.Text));
        }
    
        [Fact]
        public void DroppedFilesMakePagesAndOneImageDroppedOnASlotTakesIt()
        {
            string folder = Folder();
            // A third IR image that no page holds yet, used later to replace the one in the first
            // slot.
            Images.IR(folder, "IR_0005.jpg", 0, 255, "range=0;100");
            Report(folder, (form, pages, templates) =>
            {
                templates.SelectedIndex = templates.Items.IndexOf("One IR image and one photo a page");
                // Two files dropped on the drop label at its corner make one page, with the IR
                // image in its slot and the photo in the other.
                Drop(Ui.Field<DropLabel>(form, "m_dropLabel"), Point.Empty, Path.Combine(folder, "IR_0001.jpg"), Path.Combine(folder, "DC_0002.jpg"));
                Assert.Equal("IR_0001.jpg DC_0002.jpg", Page(pages, 0));
                Ui.Pump();
                // irImagesRect holds the item's IR slot rectangles, and dropping at the centre of
                // the first one targets that slot.
                Rectangle irSlot = Ui.Field<Rectangle[]>(pages.Items[0], "irImagesRect")[0];
                Point middle = new Point(irSlot.X + irSlot.Width / 2, irSlot.Y + irSlot.Height / 2);
                // A photo dropped on an IR slot changes nothing. An IR image dropped there
                // replaces the one in the slot without adding a page.
                Drop(pages, middle, Path.Combine(folder, "DC_0002.jpg"));
                Assert.Equal("IR_0001.jpg DC_0002.jpg", Page(pages, 0));
                Drop(pages, middle, Path.Combine(folder, "IR_0005.jpg"));
                Assert.Equal("IR_0005.jpg DC_0002.jpg", Page(pages, 0));
                Assert.Equal(1, pages.Items.Count);
            });
        }

        /// <summary>
        /// Calls the protected Control.OnDragDrop through reflection; because it is virtual, the
        /// call reaches the target's override. DragEventArgs carries screen coordinates, so the
        /// client point is converted first, and the data is a file-drop list of the given paths.
        /// </summary>
        private static void Drop(Control target, Point at, params string[] files)
        {
            Point screen = target.PointToScreen(at);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[]
            {
                new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy)
            });
        }

        [Fact]
        public void CreateReportLaysOutEveryPageAndEmptiesThePageList()
        {
            Report(Folder(), (form, pages, templates) =>
            {
                templates.SelectedIndex = templates.Items.IndexOf("One IR image and one photo a page");
                Ui.Menu(form, "menuAddAllImages");
                // Creating the report must lay out both pages in a viewer, empty the page list and
                // enable the report information button.
                Ui.Menu(form, "m_buttonCreateReport");
                Ui.Pump(3000);
                Valvobex.Reports.ReportViewerForm viewer = null;
                // Any open form that is not a viewer leaves the last match in place, so viewer
                // ends as the last viewer found.
                foreach (Form open in Application.OpenForms)
                {
                    viewer = open as Valvobex.Reports.ReportViewerForm ?? viewer;
                }
                Assert.Equal(2, viewer.Pages.Count);
                Assert.Equal(0, pages.Items.Count);
                Assert.True(Ui.Field<ToolStripButton>(form, "m_buttonReportInformation").Enabled);
                viewer.Close();
            });
        }

        [Fact]
        public void ReportInformationRefusesAMarginOfThreeAndSavesTheDetails()
        {
            Report(Folder(), (form, pages, templates) =>
            {
                // Answered is cleared so that the margin message checked below can only come from
                // this dialog.
                Ui.Answered.Clear();
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<TextBox>(dialog, "textBoxThermographer").Text = "Ann Berg";
                    Ui.Field<TextBox>(dialog, "textBoxCustomerName").Text = "Acme";
                    // A top margin of 3 is outside the 0 to 2 inch range, so OK shows the message
                    // and the dialog stays open. The value 1.5 is then accepted and saved together
                    // with the other fields.
                    Ui.Field<TextBox>(dialog, "textBoxTop").Text = "3";
                    Ui.Click(dialog, "OK");
                    Assert.True(dialog.Visible);
                    Ui.Field<TextBox>(dialog, "textBoxTop").Text = "1.5";
                    Ui.Click(dialog, "OK");
                }), "OK");
                Ui.Menu(form, "m_buttonReportInformation");
                Assert.Contains("A margin must be between 0 and 2 inches.", string.Join("\n", Ui.Answered));
                Assert.Equal("Ann Berg", Settings.Default.Thermographer);
                Assert.Equal("Acme", Settings.Default.CustomerName);
                Assert.Equal(1.5f, Settings.Default.TopMargin);
            });
        }

        [Fact]
        public void CancelledReportInformationPutsTheCustomLogoBack()
        {
            // A custom logo is written as logo.dat in the app data folder, and its bytes are kept
            // to compare after the dialog.
            Directory.CreateDirectory(Ui.AppData);
            string logo = Path.Combine(Ui.AppData, "logo.dat");
            using (Bitmap custom = new Bitmap(8, 4))
            {
                custom.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            }
            byte[] before = File.ReadAllBytes(logo);
            Report(Folder(), (form, pages, templates) =>
            {
                byte[] replaced = null;
                Ui.Answer((Action<Form>)(dialog =>
                {
                    // Clicking the logo button replaces the file while the dialog is still open,
                    // and the bytes are read at that moment to prove it changed.
                    Ui.Field<Button>(dialog, "VALVOBEXLogo").PerformClick();
                    replaced = File.ReadAllBytes(logo);
                    Ui.Click(dialog, "Cancel");
                }));
                Ui.Menu(form, "m_buttonReportInformation");
                Assert.NotEqual(before, replaced);
            });
            // After Cancel, the file holds the custom logo again, byte for byte.
            Assert.Equal(before, File.ReadAllBytes(logo));
            File.Delete(logo);
            // The default logo also goes into a preview that shows none.
            Ui.Run(() =>
            {
                // With logo.dat deleted, UseValvobexLogo still gives an empty PictureBox an image,
                // and logo.dat exists again afterwards.
                PictureBox empty = new PictureBox();
                Logo.UseValvobexLogo(empty);
                Assert.NotNull(empty.Image);
            });
            Assert.True(File.Exists(logo));
            File.Delete(logo);
        }

        [Fact]
        public void APageKeepsItsLayoutAfterAPageOfAnotherLayoutIsMade()
        {
            string image = Path.Combine(Folder(), "IR_0001.jpg");
            Ui.Run(() =>
            {
                // The page of eight is made first and a page of two after it. Making the second
                // page must not change the slot size the first page uses.
                ReportListViewItem eight = new ReportListViewItem(4, 4);
                new ReportListViewItem(1, 1);
                // 32x24 fitted into the 70x40 slot of a page of eight, not the 100x70 of a page of two.
                eight.InsertImage(image, 0);
                // Fitting 32x24 into 70x40 takes the smaller factor, 40/24 ≈ 1.67 against 70/32 ≈
                // 2.19, giving about 53x40.
                Assert.Equal(new Size(53, 40), Ui.Field<Bitmap[]>(eight, "irImages")[0].Size);
                using (Bitmap paper = new Bitmap(200, 300))
                using (Graphics graphics = Graphics.FromImage(paper))
                {
                    // Drawing the item on a 200x300 bitmap must complete without an exception.
                    eight.DrawItem(new DrawListViewItemEventArgs(graphics, eight, new Rectangle(0, 0, 200, 300), 0, 0), SystemFonts.DefaultFont);
                }
            });
        }
    }
}
