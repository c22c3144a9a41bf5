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
            int size = (int)(8000 * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + size); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(size); w.Write(new byte[size]);
            }
        }

        [Fact]
        public void VoiceCommentPlaysPausesResumesAndTellsWhenItHasEnded()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            Wave(Path.Combine(folder, "IR_0001.wav"), 0.6);
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                ToolStripButton voice = Ui.Field<ToolStripButton>(form, "m_buttonVoice");
                Assert.True(voice.Enabled);
                voice.PerformClick();
                Assert.True(voice.Checked);
                voice.PerformClick();
                Assert.False(voice.Checked);
                Assert.Equal("Pause the voice comment", voice.ToolTipText);
                voice.PerformClick();
                Assert.Equal("Resume the voice comment", voice.ToolTipText);
                Ui.Pump(1500);
                Assert.False(voice.Checked);
                Assert.Equal("Play the voice comment", voice.ToolTipText);
            });
        }

        [Fact]
        public void ExcelExportWritesTheImageOrOneMeasurementAndStartsExcel()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100", "emissivity=0.9", "comment=Room|Kitchen", "measurement=0|Sp1|20|10|20|10");
            File.Delete(Ui.StandInLog);
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                Ui.Answer("Cancel");
                Ui.Menu(form, "m_buttonExcelExport");
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<CheckBox>(dialog, "checkBoxTextComments").Checked = false;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonExcelExport");
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<ComboBox>(dialog, "comboBoxExport").SelectedIndex = 1;
                    Ui.Field<CheckBox>(dialog, "checkBoxObjectParameters").Checked = false;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonExcelExport");
            });
            Thread.Sleep(1000);
            string[] started = File.ReadAllLines(Ui.StandInLog);
            Assert.Equal(2, started.Length);
            string image = File.ReadAllText(started[0].Substring("excel ".Length));
            Assert.StartsWith("Emissivity", image);
            Assert.DoesNotContain("Kitchen", image);
            Assert.Equal(24 + 7, image.Split('\n').Length);
            string spot = File.ReadAllText(started[1].Substring("excel ".Length));
            Assert.StartsWith("Room", spot);
            Assert.DoesNotContain("Emissivity", spot);
        }

        [Fact]
        public void FusionDialogBlendsThePhotoAndTurnsRotationOff()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 0, "range=0;100", "photo=visual.jpg");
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
                Assert.False(Ui.Field<ToolStripButton>(form, "m_buttonRotateLeft").Enabled);
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Find<TrackBar>(dialog, t => true).Value = 100;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "m_buttonImageFusion");
                int enabled = 0;
                ((IImageFusion)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).GetEnable(ref enabled);
                Assert.Equal(1, enabled);
                long handle = ((IDib)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).GetThumbNail(32, 24);
                using (Bitmap shown = Image.FromHbitmap(new IntPtr(handle)))
                {
                    Assert.True(shown.GetPixel(16, 12).R > 200 && shown.GetPixel(16, 12).G < 60);
                }
                Assert.False(Ui.Field<ToolStripButton>(form, "m_buttonRotateLeft").Enabled);
                Ui.Answer("Discard");
            });
        }

        [Fact]
        public void SequencePlaysThroughItsFramesBothWays()
        {
            string folder = Ui.NewFolder();
            string path = Path.Combine(folder, "IR_0001.jpg");
            using (Bitmap frames = new Bitmap(16, 48))
            {
                for (int y = 0; y < 48; y++)
                {
                    for (int x = 0; x < 16; x++)
                    {
                        int g = y / 16 * 100;
                        frames.SetPixel(x, y, Color.FromArgb(g, g, g));
                    }
                }
                IRSDKClass.WriteIRImage(path, frames, IRSDKClass.Magic + "\nrange=0;255\nframes=3\n");
            }
            Ui.WithForm(folder, (form, files) =>
            {
                AnalyzeTests.Open(form, files, 1);
                IImage sdk = (IImage)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK;
                Assert.True(Ui.Field<ToolStrip>(form, "m_toolStripSeq").Visible);
                Assert.Equal(24, Ui.Field<ToolStrip>(form, "m_toolStripSeq").Height);
                Assert.Equal(3, sdk.ImageCount);
                Ui.Menu(form, "m_buttonGotoEndOfSeq");
                Assert.Equal(2, sdk.GetCurImgSeqPos());
                Assert.Contains("Image|200.0 °C|", Ui.Measurements(form));
                Ui.Menu(form, "m_buttonPlaySeqReversed");
                Ui.Pump(2500);
                Assert.Equal(0, sdk.GetCurImgSeqPos());
                Assert.Contains("Image|0.0 °C|", Ui.Measurements(form));
                Ui.Menu(form, "m_buttonPlaySeqForward");
                Ui.Pump(2500);
                Assert.Equal(2, sdk.GetCurImgSeqPos());
                Ui.Menu(form, "m_buttonGotoStartOfSeq");
                Assert.Equal(0, sdk.GetCurImgSeqPos());
            });
        }
    }
}
