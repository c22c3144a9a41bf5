/*
 * Each test builds a folder of sample files and opens FormMain on it through Ui.WithForm, then
 * selects a file with AnalyzeTests.Open and clicks toolbar items by their field names. Dialogs are
 * answered by entries queued with Ui.Answer before the click that brings them up. Results are read
 * from the viewer's IR SDK interfaces, from toolbar state, or from files the program writes. These
 * tests cover the voice comment, Excel export, image fusion and sequence playback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxIRViewerLib;
using IRSDKLib;
using VALVOBEX.QuickReport;
using Xunit;

namespace QuickReport.Tests
{
    public class AnalyzeMoreTests
    {
        /// <summary>A PCM .wav of silence that plays for the given seconds (8000 bytes a second).</summary>
        private static void Wave(string path, double seconds)
        {
            // Mono 8-bit PCM at 8000 samples a second is one byte a sample, so size is the data
            // length: 0.6 s gives 4800 bytes. The RIFF length written next is then 36 + 4800 =
            // 4836, which counts the header bytes after that field plus the data.
            int size = (int)(8000 * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + size); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // The fmt chunk is 16 bytes long: format 1 (PCM), one channel, 8000 samples a
                // second, 8000 bytes a second, 1-byte blocks and 8 bits a sample. These values
                // must agree with size, or the player would time the sound differently from the
                // summary.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(size); w.Write(new byte[size]);
            }
        }

        [Fact]
        public void VoiceCommentPlaysPausesResumesAndTellsWhenItHasEnded()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            // The sound takes the image's base name, and the test expects the program to offer it
            // as that image's voice comment. IR_0002 has no sound and is there to navigate to.
            Wave(Path.Combine(folder, "IR_0001.wav"), 0.6);
            Images.IR(folder, "IR_0002.jpg", 0, 255, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                ToolStripButton voice = Ui.Field<ToolStripButton>(form, "m_buttonVoice");
                Assert.True(voice.Enabled);
                // The first click plays the sound. The second pauses it, which unchecks the button
                // and changes its tooltip to Resume. The third resumes it.
                voice.PerformClick();
                Assert.True(voice.Checked);
                voice.PerformClick();
                Assert.False(voice.Checked);
                Assert.Equal("Resume the voice comment", voice.ToolTipText);
                voice.PerformClick();
                Assert.Equal("Pause the voice comment", voice.ToolTipText);
                // 1500 ms is well past the 0.6 s sound, so the button must have come up on its own
                // and gone back to the Play tooltip.
                Ui.Pump(1500);
                Assert.False(voice.Checked);
                Assert.Equal("Play the voice comment", voice.ToolTipText);

                // Another image, or another tab, stops the sound, and the button comes up.
                voice.PerformClick();
                Ui.Menu(form, "m_buttonNext");
                Assert.False(voice.Checked);
                // Going back to IR_0001 makes the voice button usable again for the tab check.
                Ui.Menu(form, "m_buttonPrevious");
                voice.PerformClick();
                // Tab 0 is the tab that Open switches away from to reach Analyze.
                Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex = 0;
                Ui.Pump();
                Assert.False(voice.Checked);
            });
        }

        [Fact]
        public void ExcelExportWritesTheImageOrOneMeasurementAndStartsExcel()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "emissivity=0.9", "comment=Room|Kitchen", "measurement=0|Sp1|20|10|20|10");
            // Clearing the log means only launches from this test are counted.
            File.Delete(Ui.StandInLog);
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                // The first export dialog is cancelled, so it must add no line to the log.
                Ui.Answer("Cancel");
                Ui.Menu(form, "m_buttonExcelExport");
                Ui.Answer((Action<Form>)(dialog =>
                {
                    // The export choice is left at its default, which the assertions below expect
                    // to be the whole image. With text comments off, Kitchen must not appear.
                    Ui.Field<CheckBox>(dialog, "checkBoxTextComments").Checked = false;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonExcelExport");
                Ui.Answer((Action<Form>)(dialog =>
                {
                    // Index 1 exports a single measurement, the Sp1 spot given by measurement=.
                    // Object parameters are off, so Emissivity must be missing.
                    Ui.Field<ComboBox>(dialog, "comboBoxExport").SelectedIndex = 1;
                    Ui.Field<CheckBox>(dialog, "checkBoxObjectParameters").Checked = false;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonExcelExport");
            });
            // The launched processes write the log on their own, so the test waits after the form
            // has closed.
            Thread.Sleep(1000);
            string[] started = File.ReadAllLines(Ui.StandInLog);
            Assert.Equal(2, started.Length);
            // Each log line is "excel " followed by the path of the exported file.
            string image = File.ReadAllText(started[0].Substring("excel ".Length));
            Assert.StartsWith("Emissivity", image);
            Assert.DoesNotContain("Kitchen", image);
            // Splitting on newline gives 24 elements for the 24 pixel rows of the test image plus
            // seven more from the rest of the export.
            Assert.Equal(24 + 7, image.Split('\n').Length);
            string spot = File.ReadAllText(started[1].Substring("excel ".Length));
            Assert.StartsWith("Room", spot);
            Assert.DoesNotContain("Emissivity", spot);
        }

        [Fact]
        public void FusionDialogBlendsThePhotoAndTurnsRotationOff()
        {
            string folder = Ui.NewFolder();
            // A pixel span of 255..255 makes the IR picture uniformly white. photo= names the
            // visual photo written just below.
            Images.IR(folder, "IR_0001.jpg", 255, 255, "range=0;100", "photo=visual.jpg");
            using (Bitmap photo = new Bitmap(32, 24))
            using (Graphics g = Graphics.FromImage(photo))
            {
                g.Clear(Color.Red);
                photo.Save(Path.Combine(folder, "visual.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                Assert.True(Ui.Field<ToolStripButton>(form, "m_buttonImageFusion").Enabled);
                // Rotation is expected to be off for an image that has a photo, both before fusion
                // and after it.
                Assert.False(Ui.Field<ToolStripButton>(form, "m_buttonRotateLeft").Enabled);
                Ui.Answer((Action<Form>)(dialog =>
                {
                    // The predicate accepts any TrackBar, so this is the dialog's first one, set
                    // to 70.
                    Ui.Find<TrackBar>(dialog, t => true).Value = 70;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonImageFusion");
                int enabled = 0;
                ((IImageFusion)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).GetEnable(ref enabled);
                Assert.Equal(1, enabled);
                long handle = ((IDib)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).GetThumbNail(32, 24);
                using (Bitmap shown = Image.FromHbitmap(new IntPtr(handle)))
                {
                    // 70 % red over the white IR picture.
                    Color pixel = shown.GetPixel(16, 12);
                    // At 70 % red over white, R = 0.7 × 255 + 0.3 × 255 = 255, and G = B = 0.3 ×
                    // 255 ≈ 76. The 66..86 band allows for JPEG loss.
                    Assert.True(pixel.R > 245 && pixel.G > 66 && pixel.G < 86 && pixel.B > 66 && pixel.B < 86, pixel.ToString());
                }
                Assert.False(Ui.Field<ToolStripButton>(form, "m_buttonRotateLeft").Enabled);
                // Discard answers the question about the changed image when the form is closed.
                Ui.Answer("Discard");
            });
        }

        [Fact]
        public void SequencePlaysAtItsFrameRatePausesStopsRepeatsAndAdjustsEveryFrame()
        {
            // Ten frames of 16x16 at 10 a second: frame f is 10 f degrees on the left, 10 f + 100 on the right.
            string folder = Ui.NewFolder();
            string path = Path.Combine(folder, "IR_0001.jpg");
            // The ten 16x16 frames are stacked top to bottom, so frame f occupies rows 16 f to 16
            // f + 15.
            using (Bitmap frames = new Bitmap(16, 160))
            {
                for (int y = 0; y < 160; y++)
                {
                    for (int x = 0; x < 16; x++)
                    {
                        // For example, y = 37 lies in frame 2, and x = 10 lies in the right half,
                        // giving 20 + 100 = 120.
                        int g = y / 16 * 10 + (x < 8 ? 0 : 100);
                        frames.SetPixel(x, y, Color.FromArgb(g, g, g));
                    }
                }
                // The header asks for 10 frames at 10 a second. With range 0..255, a grey level
                // reads as the same number of degrees.
                IRSDKClass.WriteIRImage(path, frames, IRSDKClass.Magic + "\nrange=0;255\nframes=10\nframerate=10\n");
            }
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                IImage sdk = (IImage)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK;
                ToolStripItem label = Ui.Field<ToolStripItem>(form, "m_SeqPosDropdown");
                // Each call renders the current frame at 16x16, so one thumbnail pixel stands for
                // one frame pixel.
                Func<int, int, Color> pixel = (x, y) =>
                {
                    using (Bitmap shown = Image.FromHbitmap(new IntPtr(((IDib)sdk).GetThumbNail(16, 16))))
                    {
                        return shown.GetPixel(x, y);
                    }
                };
                Assert.True(Ui.Field<ToolStrip>(form, "m_toolStripSeq").Visible);
                Assert.Equal(24, Ui.Field<ToolStrip>(form, "m_toolStripSeq").Height);
                Assert.Equal(10, sdk.ImageCount);
                Ui.Menu(form, "m_buttonGotoEndOfSeq");
                Assert.Equal(9, sdk.GetCurImgSeqPos());
                // Frame 9 spans 90 to 190, so its coldest reading is 90.0 °C.
                Assert.Contains("Image|90.0 °C|", Ui.Measurements(form));
                Ui.Menu(form, "m_buttonPlaySeqReversed");
                // Reverse play has already left frame 9 when the menu returns. Nine frames at 10 a
                // second take about 0.9 s, which Pump(2500) covers.
                Assert.NotEqual(0, sdk.GetCurImgSeqPos());
                Ui.Pump(2500);
                Assert.Equal(0, sdk.GetCurImgSeqPos());
                Assert.Contains("Image|0.0 °C|", Ui.Measurements(form));

                // Pause holds the frame the label names, Play goes on from it, Stop shows the first.
                Ui.Menu(form, "m_buttonPlaySeqForward");
                Ui.Menu(form, "m_buttonPauseSeq");
                int paused = sdk.GetCurImgSeqPos();
                Ui.Pump();
                Assert.Equal(paused, sdk.GetCurImgSeqPos());
                // The label counts frames from 1, while GetCurImgSeqPos counts from 0.
                Assert.Equal("Image " + (paused + 1) + " of 10", label.Text);
                Ui.Menu(form, "m_buttonPlaySeqForward");
                Ui.Menu(form, "m_buttonStopSeq");
                Ui.Pump();
                Assert.Equal(0, sdk.GetCurImgSeqPos());
                Assert.Equal("Image 1 of 10", label.Text);
                // Backwards right after a Pause starts once the player has stopped, and plays to the first.
                Ui.Field<ToolStripItem>(form, "m_buttonPlaySeqForward").PerformClick();
                Ui.Field<ToolStripItem>(form, "m_buttonPauseSeq").PerformClick();
                Ui.Field<ToolStripItem>(form, "m_buttonPlaySeqReversed").PerformClick();
                Ui.Pump(1500);
                Assert.Equal(0, sdk.GetCurImgSeqPos());

                // Repeat plays again from the start until Pause.
                Ui.Menu(form, "m_buttonRepeatSeq");
                Ui.Menu(form, "m_buttonPlaySeqForward");
                // 1300 ms is longer than one pass (10 frames at 10 a second), so a single play
                // would have ended by now. A disabled Reverse button shows that repeat started the
                // play again.
                Ui.Pump(1300);
                // Playing again, backwards can't be started on top of it.
                Assert.False(Ui.Field<ToolStripItem>(form, "m_buttonPlaySeqReversed").Enabled);
                Ui.Menu(form, "m_buttonPauseSeq");
                paused = sdk.GetCurImgSeqPos();
                Ui.Pump(500);
                Assert.Equal(paused, sdk.GetCurImgSeqPos());
                Assert.Equal("Image " + (paused + 1) + " of 10", label.Text);
                // This turns repeat off again so the later plays run once.
                Ui.Menu(form, "m_buttonRepeatSeq");

                // Beginning during a play, and End during a backwards play, wait for the player.
                Ui.Menu(form, "m_buttonGotoStartOfSeq");
                Ui.Menu(form, "m_buttonPlaySeqForward");
                // Start is pressed while the forward play is still running.
                Ui.Menu(form, "m_buttonGotoStartOfSeq");
                Assert.Equal(0, sdk.GetCurImgSeqPos());
                Assert.Equal("Image 1 of 10", label.Text);
                Ui.Menu(form, "m_buttonPlaySeqReversed");
                Ui.Menu(form, "m_buttonGotoEndOfSeq");
                Assert.Equal(9, sdk.GetCurImgSeqPos());
                Assert.Equal("Image 10 of 10", label.Text);

                // Auto adjust every frame: each frame's coldest pixel is black, its warmest white.
                Ui.Menu(form, "m_buttonGotoStartOfSeq");
                // Auto adjust is turned on at frame 0 and keeps working through the jump to frame
                // 9.
                Ui.Menu(form, "m_buttonAutoAdjustSeq");
                Ui.Menu(form, "m_buttonGotoEndOfSeq");
                // Frame 9 spans 90..190. Scaled to itself, the left half at 90 goes black (R < 30)
                // and the right half at 190 goes white (B > 220).
                Assert.True(pixel(4, 8).R < 30 && pixel(12, 8).B > 220, pixel(4, 8) + " " + pixel(12, 8));
                // Turned off, the scale of frame 9 stays: frame 0's warmest is then dark.
                Ui.Menu(form, "m_buttonAutoAdjustSeq");
                Ui.Menu(form, "m_buttonGotoStartOfSeq");
                // Frame 0 keeps the scale of frame 9, 90..190. Its warmest pixel, 100, then sits
                // only 10 % up that scale and shows dark.
                Assert.True(pixel(12, 8).R < 120, pixel(12, 8).ToString());
            });
        }
    }
}
