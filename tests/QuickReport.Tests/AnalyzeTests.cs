/*
 * Each test makes a folder of IR images or photos and opens FormMain on it through Ui.WithForm. It
 * selects a file with Open and drives the toolbars, panels and dialogs by their field names,
 * answering dialogs with entries queued by Ui.Answer ahead of the action that shows them. Results
 * are checked through the viewer's SDK interfaces, the info and comment panels, or by reopening
 * the written files. Together the tests cover display, navigation with unsaved changes, palettes
 * and rotation, object parameters, text comments and saving. Open, Sdk and PixelOfThumbnail are
 * also used by the tests in AnalyzeMoreTests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxIRViewerLib;
using IRSDKLib;
using LogicNP.FileViewControl;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Controls;
using Xunit;

namespace QuickReport.Tests
{
    public class AnalyzeTests
    {
        /// <summary>Selects the n-th file (from 1) and shows it in the Analyze tab.</summary>
        internal static void Open(FormMain form, FileView files, int n)
        {
            // This only selects the item and never clears earlier selections, which is why a test
            // deselects item 1 before opening item 2.
            files.GetListItem(n).Selected = true;
            Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 1;
            // The pump lets the selection and tab-change handlers run before the caller reads the
            // form.
            Ui.Pump();
        }

        private static object Sdk(FormMain form)
        {
            // The SDK object comes back untyped, and each caller casts it to the interface it
            // needs, such as IDib, IImage or ITextComment.
            return Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK;
        }

        private static Color PixelOfThumbnail(FormMain form, int x, int y)
        {
            // At 32x24, the thumbnail size matches the test images, so a thumbnail pixel
            // corresponds to an image pixel.
            long handle = ((IDib)Sdk(form)).GetThumbNail(32, 24);
            using (Bitmap picture = Image.FromHbitmap(new IntPtr(handle)))
            {
                return picture.GetPixel(x, y);
            }
        }

        [Fact]
        public void ShowsAnIRImageWithItsInformationCommentsDescriptionAndTemperatures()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "camera=ThermoCam T1", "lens=FOV 25",
                "comment=Room|Kitchen", "usercomment=North%20wall");
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                Assert.True(Ui.Field<AxIRViewer>(form, "m_IRViewer").Visible);
                Assert.Equal("IR_0001.jpg", Ui.Field<Label>(form, "m_labelInfoFileName").Text);
                Assert.Equal("ThermoCam T1", Ui.Field<TextBox>(form, "m_labelInfoCameraTypeValue").Text);
                Assert.Equal("FOV 25", Ui.Field<TextBox>(form, "m_labelLensValue").Text);
                ListView comments = Ui.Field<ListView>(Ui.Field<TextCommentsPanel>(form, "m_textCommentsPanel"), "inlineListView");
                Assert.Equal("Room", comments.Items[0].Text);
                Assert.Equal("Kitchen", comments.Items[0].SubItems[1].Text);
                // The %20 in usercomment= is expected to show as a space.
                Assert.Equal("North wall", Ui.Field<TextBox>(Ui.Field<ImageDescriptionPanel>(form, "m_imageDescriptionPanel"), "textBoxImagedescription").Text);
                // With pixels 0..255 set against range=0;100, the coldest and warmest readings are
                // 0.0 and 100.0 °C.
                Assert.Equal("Image|0.0 °C|100.0 °C|\n", Ui.Measurements(form));
            });
        }

        [Fact]
        public void ShowsAPhotoWithItsExifDataAndRefusesAFileThatIsNeither()
        {
            string folder = Ui.NewFolder();
            // A text file with a .jpg name is neither an IR image nor a photo and is expected to
            // be refused.
            File.WriteAllText(Path.Combine(folder, "bad.jpg"), "not a picture");
            Images.Photo(folder, "DC_0001.jpg");
            // A camera whose clock was never set: the dates are zeros.
            string unset = Images.Photo(folder, "DC_0002.jpg");
            // Code page 28591 maps each byte to one character and back, so the binary file
            // survives the text Replace unchanged except for the date.
            File.WriteAllBytes(unset, System.Text.Encoding.GetEncoding(28591).GetBytes(System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(unset)).Replace("2026:11:05 09:15:00", "0000:00:00 00:00:00")));
            Ui.WithForm(folder, (form, files) =>
            {
                // This answer is queued for the "not supported" message that opening bad.jpg
                // brings up.
                Ui.Answer("OK");
                Open(form, files, 1);
                Assert.Contains("not supported", Ui.Answered[Ui.Answered.Count - 1]);
                Assert.False(Ui.Field<PhotoViewer>(form, "m_photoViewer").Visible);

                Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 0;
                Ui.Pump();
                files.GetListItem(1).Selected = false;
                Open(form, files, 2);
                Assert.True(Ui.Field<PhotoViewer>(form, "m_photoViewer").Visible);
                Assert.Equal("PhotoCam 7", Ui.Field<TextBox>(form, "m_labelInfoCameraTypeValue").Text);
                Assert.Equal("Front door", Ui.Field<TextBox>(Ui.Field<ImageDescriptionPanel>(form, "m_imageDescriptionPanel"), "textBoxImagedescription").Text);
                PhotoViewer viewer = Ui.Field<PhotoViewer>(form, "m_photoViewer");
                // The date comes from the EXIF data that Images.Photo writes.
                Assert.Equal(new DateTime(2026, 11, 5).ToShortDateString(), viewer.CreateDate);
                viewer.ImageDescription = "Back door";
                Assert.Equal("Back door", viewer.ImageDescription);

                // The viewer works on a copy of the photo, whose path is kept in m_tempFilename.
                string firstCopy = Ui.Field<string>(viewer, "m_tempFilename");
                Ui.Menu(form, "m_buttonNext");
                Assert.True(viewer.Visible);
                // With the EXIF dates zeroed, CreateDate falls back to the file's creation time.
                Assert.Equal(File.GetCreationTime(unset).ToShortDateString(), viewer.CreateDate);
                // Moving to another file is expected to delete the earlier copy.
                Assert.False(File.Exists(firstCopy));

                // A file that can't be read leaves no disposed photo in the viewer.
                Ui.Answer("OK");
                // Going to the first file brings back bad.jpg, whose message is answered by the OK
                // queued above.
                Ui.Menu(form, "m_buttonFirst");
                Assert.False(viewer.Visible);
                Assert.Null(viewer.Image);
            });
        }

        [Fact]
        public void NavigationMovesThroughTheFolderAndAsksBeforeLeavingAChangedImage()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            Images.IR(folder, "IR_0002.jpg", 0, 255, "range=0;100");
            Images.IR(folder, "IR_0003.jpg", 0, 255, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                Label name = Ui.Field<Label>(form, "m_labelInfoFileName");
                Ui.Menu(form, "m_buttonNext");
                Assert.Equal("IR_0002.jpg", name.Text);
                Ui.Menu(form, "m_buttonLast");
                Assert.Equal("IR_0003.jpg", name.Text);
                Ui.Menu(form, "m_buttonPrevious");
                Assert.Equal("IR_0002.jpg", name.Text);
                Ui.Menu(form, "m_buttonFirst");
                Assert.Equal("IR_0001.jpg", name.Text);

                // Rotating marks the image as changed, so leaving it asks first.
                Ui.Menu(form, "m_buttonRotateLeft");
                // A click into the page keeps the change (Mono enters the page again).
                Ui.Field<AxIRViewer>(form, "m_IRViewer").Select();
                // Cancel keeps the current image. Discard on the next try moves on without saving.
                Ui.Answer("Cancel");
                Ui.Menu(form, "m_buttonNext");
                Assert.Equal("IR_0001.jpg", name.Text);
                Ui.Answer("Discard");
                Ui.Menu(form, "m_buttonNext");
                Assert.Equal("IR_0002.jpg", name.Text);
                // IR_0002 was never rotated, so it keeps its width of 32.
                Assert.Equal(32, ((IImage2)Sdk(form)).Width);

                Ui.Menu(form, "m_buttonRotateLeft");
                Ui.Answer("Save");
                Ui.Menu(form, "m_buttonFirst");
                Assert.Equal("IR_0001.jpg", name.Text);
                IRSDKClass saved = new IRSDKClass();
                saved.Open(Path.Combine(folder, "IR_0002.jpg"));
                // Reopened from disk, the saved IR_0002 is 24 wide, the rotated form of a 32x24
                // image.
                Assert.Equal(24, saved.Width);

                // An image that can't be written stays, with its changes, and the user is told.
                Ui.Menu(form, "m_buttonRotateLeft");
                File.Delete(Path.Combine(folder, "IR_0001.jpg"));
                // A folder now has the file's name, so writing IR_0001.jpg has to fail.
                Directory.CreateDirectory(Path.Combine(folder, "IR_0001.jpg"));
                Ui.Pump();
                // Save answers the question on leaving, and OK answers the error that follows.
                Ui.Answer("Save", "OK");
                Ui.Menu(form, "m_buttonNext");
                Assert.Equal("IR_0001.jpg", name.Text);
                Assert.Contains("The image could not be saved.", Ui.Answered[Ui.Answered.Count - 1]);
                // Save stays enabled because the changes were kept.
                Assert.True(Ui.Field<ToolStripItem>(form, "m_buttonSaveImage").Enabled);
                // Discard answers the question raised when the form closes.
                Ui.Answer("Discard");
            });
        }

        [Fact]
        public void PaletteAutoAdjustZoomAndRotateChangeTheImage()
        {
            string folder = Ui.NewFolder();
            // The display scale is set to 0..200 while the image itself spans 0..100.
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "scale=0;200");
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                ToolStripDropDownButton palettes = Ui.Field<ToolStripDropDownButton>(form, "m_dropdownPalette");
                Assert.Equal(3, palettes.DropDownItems.Count);
                foreach (ToolStripItem item in palettes.DropDownItems)
                {
                    if (item.Text == "grey")
                    {
                        item.PerformClick();
                    }
                }
                // 100 °C is the middle of the scale 0..200: middle grey.
                Assert.InRange(PixelOfThumbnail(form, 30, 10).R, 120, 135);
                Ui.Menu(form, "m_buttonAutoAdjust");
                // Auto adjust sets the scale to the image's own span of 0..100, so 100 °C becomes
                // full white.
                Assert.Equal(255, PixelOfThumbnail(form, 30, 10).R);

                Ui.Menu(form, "menuZoom2x");
                Assert.Equal(2f, ((IImage)Sdk(form)).ZoomFactor);
                Ui.Menu(form, "m_buttonRotateRight");
                // Rotating right swaps 32x24 to 24x32.
                Assert.Equal(24, ((IImage2)Sdk(form)).Width);
                Assert.Equal(32, ((IImage2)Sdk(form)).Height);
            });
        }

        [Fact]
        public void ObjectParametersAreValidatedAndChangeTheTemperatures()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "emissivity=1", "refltemp=20");
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                Ui.Field<TabControl>(form, "m_tabControlInfo").SelectedIndex = 1;
                ObjectParametersPanel panel = Ui.Field<ObjectParametersPanel>(form, "m_objectParametersPanel");
                TextBox emissivity = Ui.Field<TextBox>(panel, "textBoxEmis");
                // 1.5 is outside 0.01..1, so Apply shows a message and the SDK keeps emissivity 1.
                emissivity.Text = "1.5";
                Ui.Answer("OK");
                Ui.Click(panel, "Apply");
                Ui.Pump();
                Assert.Contains("between 0.01 and 1", Ui.Answered[Ui.Answered.Count - 1]);
                Assert.Equal(1f, ((IObjectParameter)Sdk(form)).Emissivity);

                emissivity.Text = "0.5";
                Ui.Click(panel, "Apply");
                Ui.Pump();
                Assert.Equal(0.5f, ((IObjectParameter)Sdk(form)).Emissivity);
                // ((373.15^4 - 0.5 * 293.15^4) / 0.5)^0.25 - 273.15
                Assert.Contains("147.8 °C", Ui.Measurements(form));

                // The program reads the table beside itself; the test host starts elsewhere.
                Assert.True(panel.LoadContent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "emiss_en-US.etf")));
                // LoadMenu is private, so reflection is used to build the materials menu from the
                // loaded table without opening it.
                typeof(ObjectParametersPanel).GetMethod("LoadMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(panel, null);
                string materials = string.Empty;
                // Each item is followed by "|", so "Building materials|" only matches an item
                // whose text ends there.
                foreach (MenuItem item in Ui.Field<ContextMenu>(panel, "mnuContextMenu").MenuItems)
                {
                    materials += item.Text + "|";
                }
                Assert.Contains("Black body", materials);
                Assert.Contains("Building materials|", materials);

                // A group named again takes the entries that follow, and the group after it keeps its own.
                string table = Path.Combine(folder, "repeated.etf");
                File.WriteAllText(table, "<Metals>\nZinc=0.25\n<Woods>\nOak=0.9\n<Metals>\nTin=0.07\n<Stones>\nSlate=0.85\n");
                ObjectParametersPanel presets = new ObjectParametersPanel();
                Assert.True(presets.LoadContent(table));
                // Titles are kept once each, in the order first seen, and the repeated Metals is
                // not added again.
                Assert.Equal(new object[] { "Metals", "Woods", "Stones" }, Ui.Field<System.Collections.ArrayList>(presets, "tagTitle").ToArray());
                // Each group's entries are joined, each ending in "\r". Tin joins Zinc under the
                // first Metals, while Stones keeps only Slate.
                Assert.Equal(new object[] { "Zinc=0.25\rTin=0.07\r", "Oak=0.9\r", "Slate=0.85\r" }, Ui.Field<System.Collections.ArrayList>(presets, "tagValues").ToArray());
            });
        }
    
        [Fact]
        public void TextCommentsAreAddedRefusedTwiceDeletedAndApplied()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "comment=Room|Kitchen");
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                TextCommentsPanel panel = Ui.Field<TextCommentsPanel>(form, "m_textCommentsPanel");
                ListView comments = Ui.Field<ListView>(panel, "inlineListView");
                // The fill helper queues an answer that types a label and value and clicks OK. If
                // the dialog refuses them and stays open (DialogResult None), it clicks Cancel.
                Action<string, string> fill = (newLabel, newValue) => Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<TextBox>(dialog, "txtLabel").Text = newLabel;
                    Ui.Field<TextBox>(dialog, "txtValue").Text = newValue;
                    Ui.Click(dialog, "OK");
                    if (dialog.DialogResult == DialogResult.None)
                    {
                        Ui.Click(dialog, "Cancel");
                    }
                }));
                fill("Wall", "North");
                Ui.Field<ToolStripButton>(panel, "toolStripButtonAddTxtCmt").PerformClick();
                Ui.Pump();
                bool keptOpen = false;
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<TextBox>(dialog, "txtLabel").Text = "Room";
                    Ui.Click(dialog, "OK");
                    // Looked at after the dialog's own loop has handled a few messages.
                    Timer later = new Timer { Interval = 500 };
                    later.Tick += delegate
                    {
                        later.Stop();
                        keptOpen = dialog.Visible && Ui.Field<TextBox>(dialog, "txtLabel").Text == "Room";
                        Ui.Click(dialog, "Cancel");
                    };
                    later.Start();
                }), "OK");
                Ui.Field<ToolStripButton>(panel, "toolStripButtonAddTxtCmt").PerformClick();
                Ui.Pump();
                Assert.True(keptOpen);
                Assert.Contains("Room  This label already exists.", Ui.Answered[Ui.Answered.Count - 1]);
                // The two rows are the original Room and the added Wall. The second Room was
                // refused.
                Assert.Equal(2, comments.Items.Count);

                Ui.Click(panel, "Apply");
                ITextComment saved = (ITextComment)Sdk(form);
                string label = null, value = null;
                // Index 1 is the second comment, Wall, which comes after Room.
                saved.GetAt(1, ref label, ref value);
                Assert.Equal("Wall=North", label + "=" + value);

                comments.Items[1].Selected = true;
                // EnableButtons updates the delete button for the new selection, since setting
                // Selected from code is not a click.
                panel.EnableButtons();
                Ui.Field<ToolStripButton>(panel, "toolStripButtonDeleteTxtCmt").PerformClick();
                Ui.Click(panel, "Apply");
                Assert.Equal(1, saved.Count);

                // A row with a label only takes the value typed into its empty cell.
                InlineListView list = (InlineListView)comments;
                ListViewItem door = list.Items.Add("Door");
                list.StartEditing(door, 1);
                Ui.Field<TextBox>(list, "editingControl").Text = "Oak";
                // EndEditing(true) commits the typed text into the cell.
                list.EndEditing(true);
                Assert.Equal("Oak", door.SubItems[1].Text);

                // Discard answers the question about the unapplied edit when the form closes.
                Ui.Answer("Discard");
            });
        }

        [Fact]
        public void SaveWritesTheDescriptionIntoTheImageAndTurnedPhotosInTheFormatOfTheirName()
        {
            string folder = Ui.NewFolder();
            string path = Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            string jpeg = Images.Photo(folder, "PH_0002.jpg");
            string bitmap = Path.Combine(folder, "PH_0003.bmp");
            using (Bitmap picture = new Bitmap(8, 4))
            {
                picture.Save(bitmap, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            Ui.WithForm(folder, (form, files) =>
            {
                Open(form, files, 1);
                Ui.Field<TextBox>(Ui.Field<ImageDescriptionPanel>(form, "m_imageDescriptionPanel"), "textBoxImagedescription").Text = "Roof";
                Ui.Menu(form, "m_buttonSaveImage");
                IRSDKClass saved = new IRSDKClass();
                saved.Open(path);
                Assert.Equal("Roof", ((ITextComment)saved).UserComment);

                foreach (string photo in new[] { jpeg, bitmap })
                {
                    Ui.Menu(form, "m_buttonNext");
                    // One left turn and two right turns give a net single right turn, which swaps
                    // width and height.
                    Ui.Menu(form, "m_buttonRotateLeft");
                    Ui.Menu(form, "m_buttonRotateRight");
                    Ui.Menu(form, "m_buttonRotateRight");
                    Ui.Menu(form, "m_buttonSaveImage");
                    // Reading through a MemoryStream leaves no open handle on the file.
                    using (Image turned = Image.FromStream(new MemoryStream(File.ReadAllBytes(photo))))
                    {
                        Assert.Equal(photo == jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Bmp, turned.RawFormat);
                        // After the turn, the width equals the original height: 4 for the 8x4
                        // bitmap and 48 for the JPEG from Images.Photo.
                        Assert.Equal(photo == jpeg ? 48 : 4, turned.Width);
                    }
                }

            });
        }
    }
}
