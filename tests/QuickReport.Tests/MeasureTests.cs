/*
 * Tests the Analyze tab's measuring tools on a 32x24 image whose left half reads 0 °C and right
 * half 100 °C, which makes every expected reading easy to work out. WithImage creates the image,
 * sets the temperature unit to 0 in both the settings and the viewer, opens the image and runs the
 * test body. At turns an image pixel into a point on the viewer. Mouse and Drag raise the viewer's
 * mouse handlers directly. The assertions compare the measurement text, where each row is a label
 * followed by readings separated by "|".
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxIRViewerLib;
using LogicNP.FileViewControl;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using Xunit;

namespace QuickReport.Tests
{
    public class MeasureTests
    {
        /// <summary>Opens a 32x24 IR image, 0 °C on the left half and 100 °C on the right, in the Analyze tab.</summary>
        private static void WithImage(Action<FormMain, AxIRViewer> test)
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                // The unit is set in the settings and in the viewer alike, so that every reading
                // comes out in °C.
                Settings.Default.Tunit = 0;
                ((IRSDKLib.IImage)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).TempUnit = 0;
                AnalyzeTests.Open(form, files, 1);
                test(form, Ui.Field<AxIRViewer>(form, "m_IRViewer"));
                Ui.Answer("Discard");
            });
        }

        /// <summary>The point of the viewer that shows pixel (x, y) of the 32x24 image.</summary>
        private static Point At(AxIRViewer viewer, int x, int y)
        {
            // The image is scaled by the smaller of the two ratios, which keeps its 4:3 shape, and
            // it is centred. Example: a 400x240 client gives fit = min(12.5, 10) = 10 and a
            // picture 320 wide starting at x 40. Pixel (24, 12) then maps to (40 + 24.5*10, 0 +
            // 12.5*10) = (285, 125), the centre of that pixel.
            float fit = Math.Min(viewer.ClientSize.Width / 32f, viewer.ClientSize.Height / 24f);
            return new Point((int)((viewer.ClientSize.Width - 32 * fit) / 2 + (x + 0.5f) * fit),
                (int)((viewer.ClientSize.Height - 24 * fit) / 2 + (y + 0.5f) * fit));
        }

        private static void Mouse(AxIRViewer viewer, string what, Point at, MouseButtons buttons)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected members of Control, so
            // reflection raises them without a real pointer. Each event has a click count of 1 and
            // a wheel delta of 0.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(viewer, new object[] { new MouseEventArgs(buttons, 1, at.X, at.Y, 0) });
        }

        /// <summary>
        /// Down at from, a single move to to, then up at to. Equal points act as a click.
        /// </summary>
        private static void Drag(AxIRViewer viewer, Point from, Point to)
        {
            Mouse(viewer, "Down", from, MouseButtons.Left);
            Mouse(viewer, "Move", to, MouseButtons.Left);
            Mouse(viewer, "Up", to, MouseButtons.Left);
            Ui.Pump();
        }

        [Fact]
        public void SpotBoxLineAndFlyingSpotAreMeasuredListedByLabelAndDeleted()
        {
            WithImage((form, viewer) =>
            {
                Ui.Menu(form, "m_buttonSpot");
                // A drag of zero length at (24, 12), in the hot half, places a spot. Afterwards
                // the tool returns to select.
                Drag(viewer, At(viewer, 24, 12), At(viewer, 24, 12));
                Assert.True(Ui.Field<ToolStripButton>(form, "m_buttonSelect").Checked);
                Ui.Menu(form, "m_buttonArea");
                // The area covers columns 4 to 27: twelve at 0 °C and twelve from column 16 on at
                // 100 °C, so its mean is exactly 50.0.
                Drag(viewer, At(viewer, 4, 4), At(viewer, 27, 19));
                Ui.Menu(form, "m_buttonLine");
                // The vertical line at column 8 lies wholly in the cold half, so all three of its
                // readings are 0.0.
                Drag(viewer, At(viewer, 8, 2), At(viewer, 8, 20));
                // The image row comes first, and the symbols follow in label order: area, line,
                // then spot.
                Assert.Equal("Image|0.0 °C|100.0 °C|\nAr1|0.0 °C|100.0 °C|50.0 °C|\nLi1|0.0 °C|0.0 °C|0.0 °C|\nSp1|100.0 °C|\n", Ui.Measurements(form));

                Ui.Menu(form, "m_buttonFlyingSpot");
                // A move with no button held at (2, 2) drives the flying spot, which reads 0 °C
                // there.
                Mouse(viewer, "Move", At(viewer, 2, 2), MouseButtons.None);
                Ui.Pump();
                Assert.Contains("FSp|0.0 °C|", Ui.Measurements(form));
                Assert.True(Ui.Field<ToolStripButton>(form, "m_buttonFlyingSpot").Checked);

                Ui.Menu(form, "m_buttonSelect");
                // Going back to select removes the flying spot's row.
                Assert.DoesNotContain("FSp", Ui.Measurements(form));
                // A click on the spot selects it, so the delete command removes Sp1.
                Drag(viewer, At(viewer, 24, 12), At(viewer, 24, 12));
                Ui.Menu(form, "m_buttonDeleteSymbol");
                Ui.Pump();
                Assert.DoesNotContain("Sp1", Ui.Measurements(form));
            });
        }

        [Fact]
        public void IsothermsReplaceEachOtherAndAlarmsUseTheirSettings()
        {
            WithImage((form, viewer) =>
            {
                ToolStripDropDownButton iso = Ui.Field<ToolStripDropDownButton>(form, "m_dropdownIso");
                // The handler for the drop-down's opening is private, so it is invoked by
                // reflection. It must check the menu item of the isotherm that is active.
                MethodInfo opening = typeof(FormMain).GetMethod("m_dropdownIso_DropDownOpening", BindingFlags.Instance | BindingFlags.NonPublic);
                Ui.Menu(form, "menuIsoAbove");
                Assert.Contains("Isotherm|50.0 °C|100.0 °C|", Ui.Measurements(form));
                Ui.Menu(form, "menuIsoInterval");
                // Choosing interval replaces the "above" isotherm, so the 50–100 row must be gone.
                Assert.Contains("Isotherm|45.0 °C|55.0 °C|", Ui.Measurements(form));
                Assert.DoesNotContain("50.0 °C|100.0 °C", Ui.Measurements(form));
                opening.Invoke(form, new object[] { iso, EventArgs.Empty });
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "menuIsoInterval").Checked);
                // Choosing the checked interval item again turns the isotherm off completely.
                Ui.Menu(form, "menuIsoInterval");
                Assert.DoesNotContain("Isotherm", Ui.Measurements(form));

                // Relative humidity is stored as a fraction, so 0.6 means 60 %.
                Settings.Default.AlarmAtmTemp = 20;
                Settings.Default.AlarmRelHum = 0.6;
                Ui.Menu(form, "menuIsoDewpoint");
                // Dew point of air at 20 °C and 60 %: 12.0 °C.
                Assert.Contains("Dew point|0.0 °C|12.0 °C|", Ui.Measurements(form));
                opening.Invoke(form, new object[] { iso, EventArgs.Empty });
                Assert.True(Ui.Field<ToolStripMenuItem>(form, "menuIsoDewpoint").Checked);

                Settings.Default.AlarmIndoorTemp = 20;
                Settings.Default.AlarmOutdoorTemp = 0;
                Settings.Default.AlarmInsulationLevel = 0.7;
                Ui.Menu(form, "menuIsoInsulation");
                // Indoor 20, outdoor 0 and level 0.7 give 14.0 °C, which is 0.7 of the way from 0
                // up to 20. The insulation alarm also replaces the dew point alarm.
                Assert.Contains("Insulation|0.0 °C|14.0 °C|", Ui.Measurements(form));
                Assert.DoesNotContain("Dew point", Ui.Measurements(form));
            });
        }

        [Fact]
        public void AlarmSettingsAreValidatedAndWrittenToTheAlarm()
        {
            WithImage((form, viewer) =>
            {
                Settings.Default.AlarmAtmTemp = 20;
                Settings.Default.AlarmRelHum = 0.6;
                Ui.Menu(form, "menuIsoDewpoint");
                string refused = null;
                Ui.Answered.Clear();
                Ui.Answer((Action<Form>)(dialog =>
                {
                    // 150 is outside 0 to 100, so OK must be refused. The measurement text is
                    // captured before valid values are typed, which shows that the refused input
                    // changed nothing.
                    Ui.Field<TextBox>(dialog, "textBoxRelHum").Text = "150";
                    Ui.Click(dialog, "OK");
                    refused = Ui.Measurements(form);
                    Ui.Field<TextBox>(dialog, "textBoxRelHum").Text = "80";
                    Ui.Field<TextBox>(dialog, "textBoxAtmTemp").Text = "25";
                    Ui.Click(dialog, "OK");
                }), "OK");
                Ui.Menu(form, "menuAlarmSettings");
                // One message, and the refused humidity reaches no alarm: 20 °C and 60 % give 12.0 °C.
                Assert.Single(Ui.Answered.FindAll(text => text.Contains("between 0 and 100")));
                Assert.Contains("Dew point|0.0 °C|12.0 °C|", refused);
                // Dew point of air at 25 °C and 80 %: 21.3 °C.
                Assert.Contains("Dew point|0.0 °C|21.3 °C|", Ui.Measurements(form));
                // The humidity entered as 80 percent is stored as the fraction 0.8, compared to
                // three decimals.
                Assert.Equal(0.8, Settings.Default.AlarmRelHum, 3);
            });
        }
    }
}
