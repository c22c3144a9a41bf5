/*
 * Checks how the main form finds an installed report program through the registry and hands it the
 * selected images. Each test writes the Reporter 8 and Reporter 7 keys pointing at folders made on
 * the spot, then runs the form or RegistryData. The keys are removed in a finally block, so later
 * tests start without them. The Create report menu lists one item per template found, and Menu and
 * Item read that menu.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using VALVOBEX.QuickReport;
using Xunit;

namespace QuickReport.Tests
{
    public class ReporterTests
    {
        private const string Reporter8 = @"SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8";
        private const string Reporter7 = @"Software\ThermaCAM";

        /// <summary>
        /// Makes a new folder holding one file per name, each file containing its own name.
        /// </summary>
        private static string Templates(params string[] names)
        {
            string folder = Ui.NewFolder();
            foreach (string name in names)
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }
            return folder;
        }

        /// <summary>The Create report menu; null when it is hidden.</summary>
        private static ToolStripMenuItem Menu(FormMain form)
        {
            ToolStripMenuItem menu = Ui.Field<ToolStripMenuItem>(form, "menuFileCreateThermaCAMReport");
            return menu.Available ? menu : null;
        }

        private static ToolStripItem Item(FormMain form, string text)
        {
            // Menu returns null when the menu is hidden, so Item must only be called while the
            // menu is shown.
            foreach (ToolStripItem item in Menu(form).DropDownItems)
            {
                if (item.Text == text)
                {
                    return item;
                }
            }
            return null;
        }

        [Fact]
        public void CreateReportHandsTheSelectedImagesToReporter8OrElse7AndIsHiddenWithoutOne()
        {
            string images = Ui.NewFolder();
            Images.IR(images, "IR_0001.jpg", 60, 200, "range=0;100");
            Images.Photo(images, "DC_0002.jpg");
            // The install folder gets the Reporter 8 program file and a Wizard folder. The
            // folder's RapidReportCreator.exe is a link to log-command, so starting it leaves a
            // line in Ui.StandInLog.
            string install = Templates("Reporter 8.exe");
            Directory.CreateDirectory(Path.Combine(install, "Wizard"));
            Ui.Sh(install, "ln -s $(command -v log-command) Wizard/RapidReportCreator.exe");
            // The file starting with ~$ is not listed, so the menu shows two templates named
            // without their extension.
            string templates8 = Templates("Inspection.dot", "Summary.dot", "~$Summary.dot");
            string templates7 = Templates("Building.dot");
            Registry.LocalMachine.CreateSubKey(Reporter8).SetValue("InstallDir", install);
            Registry.CurrentUser.CreateSubKey(Reporter8).SetValue("TemplateDir", templates8);
            Registry.LocalMachine.CreateSubKey(Reporter7 + @"\Reporter 7.5").SetValue("TemplateDir", templates7);
            string rapid = Path.Combine(Ui.Home, "config", "VALVOBEX Systems", "rapid.dat");
            try
            {
                Ui.WithForm(images, (form, files) =>
                {
                    Assert.Equal(2, Menu(form).DropDownItems.Count);
                    Assert.NotNull(Item(form, "Inspection"));
                    Ui.Answered.Clear();
                    // Clicking a template with nothing selected only shows a message, which is
                    // answered with OK.
                    Ui.Answer("OK");
                    Item(form, "Summary").PerformClick();
                    Ui.Pump();
                    Assert.Contains("Select the images first.", string.Join("\n", Ui.Answered));

                    files.GetListItem(1).Selected = true;
                    files.GetListItem(2).Selected = true;
                    Item(form, "Summary").PerformClick();
                    // With two files selected, rapid.dat holds the template path, the value 0, and
                    // the photo and IR image paths, in that order.
                    Assert.Equal(new[] { Path.Combine(templates8, "Summary.dot"), "0", Path.Combine(images, "DC_0002.jpg"), Path.Combine(images, "IR_0001.jpg") },
                        File.ReadAllLines(rapid));
                    // The command line names rapid.dat under the home config folder, joined with
                    // backslashes. The loop polls up to 50 times at 100 ms, about 5 seconds, for
                    // the started process to log it.
                    string started = "RapidReportCreator.exe " + Path.Combine(Ui.Home, "config") + "\\VALVOBEX Systems\\rapid.dat";
                    for (int wait = 0; wait < 50 && !(File.Exists(Ui.StandInLog) && File.ReadAllText(Ui.StandInLog).Contains(started)); wait++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Contains(started, File.ReadAllText(Ui.StandInLog));
                });

                // Without the Reporter 8 machine key, the menu falls back to the one Reporter 7
                // template. The request then goes into a file beside the template, named after it
                // plus ".report.txt", holding the template path and the selected image.
                Registry.LocalMachine.DeleteSubKeyTree(Reporter8);
                Ui.WithForm(images, (form, files) =>
                {
                    Assert.Equal(1, Menu(form).DropDownItems.Count);
                    files.GetListItem(2).Selected = true;
                    Item(form, "Building").PerformClick();
                    Assert.Equal(new[] { Path.Combine(templates7, "Building.dot"), Path.Combine(images, "IR_0001.jpg") },
                        File.ReadAllLines(Path.Combine(templates7, "Building.dot.report.txt")));
                });

                // With neither key present, the menu is hidden.
                Registry.LocalMachine.DeleteSubKeyTree(Reporter7);
                Ui.WithForm(images, (form, files) => Assert.Null(Menu(form)));
            }
            finally
            {
                // The false argument stops these calls from throwing when the test has already
                // removed the keys. The user key is never removed earlier.
                Registry.LocalMachine.DeleteSubKeyTree(Reporter8, false);
                Registry.LocalMachine.DeleteSubKeyTree(Reporter7, false);
                Registry.CurrentUser.DeleteSubKeyTree(Reporter8);
            }
        }

        [Fact]
        public void Reporter7CountsFromVersion7OnAndReporter8OnlyWithItsProgram()
        {
            // An install folder without the Reporter 8 program does not count as Reporter 8.
            // Subkeys 6.5, "x" and Viewer 9.0 do not count as Reporter 7 either, while Reporter
            // 7.0 does.
            Registry.LocalMachine.CreateSubKey(Reporter8).SetValue("InstallDir", Ui.NewFolder());
            Registry.LocalMachine.CreateSubKey(Reporter7 + @"\Reporter 6.5");
            Registry.LocalMachine.CreateSubKey(Reporter7 + @"\Reporter x");
            Registry.LocalMachine.CreateSubKey(Reporter7 + @"\Viewer 9.0");
            try
            {
                Assert.False(RegistryData.IsOfficeReporter8Installed());
                Assert.False(RegistryData.IsOfficeReporterInstalled());
                Registry.LocalMachine.CreateSubKey(Reporter7 + @"\Reporter 7.0");
                Assert.True(RegistryData.IsOfficeReporterInstalled());
                Assert.False(RegistryData.IsOfficeReporter8Installed());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(Reporter8, false);
                Registry.LocalMachine.DeleteSubKeyTree(Reporter7, false);
            }
        }
    }
}
