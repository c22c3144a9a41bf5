/*
 * Tests the options and language dialogs, the alarm and image unit conversions they set off, and
 * the help menus. Settings.Default outlives each form, so tests set the values they rely on first
 * and reset or restore them afterwards. Dialogs are answered by actions given before the menu that
 * opens them. Several tests also write registry keys and check what a launched program logged.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxIRViewerLib;
using Microsoft.Win32;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using Xunit;

namespace QuickReport.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsChangeTheTemperatureUnitOfTheImageAndTheAlarmValuesAndCancelChangesNothing()
        {
            string folder = Ui.NewFolder();
            Images.IR(folder, "IR_0001.jpg", 0, 255, "range=0;100");
            Ui.WithForm(folder, (form, files) =>
            {
                // Celsius is set both in the settings and in the viewer's SDK so both start from
                // the same unit. After the switch, the 20 degree alarm becomes 68 °F and 0 becomes
                // 32 °F.
                Settings.Default.Tunit = 0;
                Settings.Default.AlarmAtmTemp = 20;
                Settings.Default.AlarmIndoorTemp = 20;
                Settings.Default.AlarmOutdoorTemp = 0;
                ((IRSDKLib.IImage)Ui.Field<AxIRViewer>(form, "m_IRViewer").IRSDK).TempUnit = 0;
                AnalyzeTests.Open(form, files, 1);
                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<ComboBox>(dialog, "comboBoxTemperature").SelectedIndex = 1;
                    Ui.Click(dialog, "Cancel");
                }));
                // Cancel must leave the stored unit and the measurement row unchanged.
                Ui.Menu(form, "menuSettingsOptionsTab2");
                Assert.Equal(0, Settings.Default.Tunit);
                Assert.Contains("Image|0.0 °C|100.0 °C|", Ui.Measurements(form));

                Ui.Answer((Action<Form>)(dialog =>
                {
                    Ui.Field<ComboBox>(dialog, "comboBoxTemperature").SelectedIndex = 1;
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "menuSettingsOptionsTab2");
                Assert.Equal(1, Settings.Default.Tunit);
                // After OK, the image's 0 to 100 °C range reads as 32 to 212 °F.
                Assert.Contains("Image|32.0 °F|212.0 °F|", Ui.Measurements(form));
                Assert.Equal(68.0, Settings.Default.AlarmAtmTemp, 3);
                Assert.Equal(32.0, Settings.Default.AlarmOutdoorTemp, 3);
                // Reset so that later tests start in Celsius.
                Settings.Default.Tunit = 0;
            });
        }

        [Fact]
        public void AlarmValuesFollowEachOfTheSixUnitChanges()
        {
            MethodInfo convert = typeof(FormMain).GetMethod("ConvertAlarmValues", BindingFlags.Instance | BindingFlags.NonPublic);
            // GetUninitializedObject makes a FormMain without running its constructor, so no
            // window or controls exist, and the private method is reached by reflection.
            FormMain form = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
            // Each pair is the old unit then the new unit: the new unit is stored first and the
            // old one passed in. Read as 0 Celsius, 1 Fahrenheit and 2 Kelvin, the value 20
            // becomes 68, then 293.15, then 20, with each step starting from the last result.
            int[][] changes = { new[] { 0, 1 }, new[] { 1, 2 }, new[] { 2, 0 }, new[] { 0, 2 }, new[] { 2, 1 }, new[] { 1, 0 } };
            double[] expected = { 68, 293.15, 20, 293.15, 68, 20 };
            Settings.Default.AlarmAtmTemp = 20;
            Settings.Default.Tunit = 0;
            for (int i = 0; i < changes.Length; i++)
            {
                Settings.Default.Tunit = changes[i][1];
                convert.Invoke(form, new object[] { changes[i][0] });
                // F to C uses 0.5556 for 5/9.
                Assert.Equal(expected[i], Settings.Default.AlarmAtmTemp, 2);
            }
        }

        [Fact]
        public void SelectLanguageListsTheInstalledLanguagesAndKeepsTheChoice()
        {
            string folder = Ui.NewFolder();
            Ui.WithForm(folder, (form, files) =>
            {
                Ui.Answer((Action<Form>)(dialog =>
                {
                    ListBox languages = Ui.Field<ListBox>(dialog, "listBoxLanguages");
                    // Records the item count and the selected item so the check can run after the
                    // dialog has closed.
                    Ui.Answered.Add(languages.Items.Count + " " + languages.SelectedItem);
                    Ui.Click(dialog, "OK");
                }));
                Ui.Menu(form, "menuSettingsSelectLanguage");
                Assert.Equal("1 English ", Ui.Answered[Ui.Answered.Count - 1]);
                // OK keeps English, so the culture is en-US and the first tab is titled Organize.
                Assert.Equal("en-US", Settings.Default.Culture);
                Assert.Equal("Organize", Ui.Field<TabControl>(form, "tabControlMain").TabPages[0].Text);
            });
            // The first language set up picks the print font: one with Chinese glyphs for a Chinese culture of a region too.
            string marker = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "VALVOBEX Systems", "VALVOBEX QuickReport", "Setting.QR");
            // Culture and PrintFont are saved first and restored in finally, since
            // SetInstallLanguage changes settings that later tests read.
            string culture = Settings.Default.Culture, font = Settings.Default.PrintFont;
            try
            {
                // The marker is deleted first, because the first set-up is what picks the font.
                File.Delete(marker);
                Settings.Default.Culture = "zh-TW";
                StringResources.SetInstallLanguage();
                Assert.Equal("Arial Unicode MS", Settings.Default.PrintFont);
            }
            finally
            {
                Settings.Default.Culture = culture;
                Settings.Default.PrintFont = font;
            }
        }

        [Fact]
        public void HelpManualAndRegisterOpenWhatTheInstallerRegisteredAndAboutShowsTheVersion()
        {
            // The en-US language key gives an existing help file and a manual path that does not
            // exist. The http open command makes links start a program called browser.
            RegistryKey english = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport\Languages\en-US");
            string help = Path.Combine(Ui.NewFolder(), "help.chm");
            File.WriteAllText(help, "help");
            english.SetValue("HelpFilePath", help);
            english.SetValue("ManualFilePath", help + ".missing.pdf");
            Registry.ClassesRoot.CreateSubKey(@"http\shell\open\command").SetValue("", "\"browser\" \"%1\"");
            // The log is deleted so it can only hold lines written by these menus.
            File.Delete(Ui.StandInLog);
            Ui.WithForm(Ui.NewFolder(), (form, files) =>
            {
                Ui.Menu(form, "menuHelpHelp");
                Ui.Menu(form, "menuHelpManual");
                Ui.Menu(form, "menuHelpRegister");
                Ui.Answer("Close");
                Ui.Menu(form, "menuHelpAbout");
                Assert.Contains("VALVOBEX QuickReport 1.2 SP1\nVersion 1.2.1\nResources 1.2.1", Ui.Answered[Ui.Answered.Count - 1]);
            });
            // The wait gives the launched programs time to log. Exactly two lines are expected:
            // help opened with xdg-open and registration opened in the browser, while the missing
            // manual starts nothing.
            Thread.Sleep(1000);
            Assert.Equal(new[] { "xdg-open " + help, "browser http://registration.example/app/account/register" }, File.ReadAllLines(Ui.StandInLog));
        }
    }
}
