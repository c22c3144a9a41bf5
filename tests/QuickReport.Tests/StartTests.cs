/*
 * Runs the main form twice on a folder holding one JPEG-named file. The first run checks the tab
 * names, picks the folder and the Details view, and closes. The second run reloads
 * Settings.Default and checks that the folder, the view and the single listed file come back. The
 * log written during start-up is checked between the two runs.
 */
using System.IO;
using System.Windows.Forms;
using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;
using VALVOBEX.QuickReport;
using Xunit;

namespace QuickReport.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheTabsAndCloseKeepsFolderViewAndLog()
        {
            string folder = Ui.NewFolder();
            // A four-byte file with a JPEG name, so the file list counts exactly one item.
            File.WriteAllBytes(Path.Combine(folder, "IR_0001.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Ui.Run(() =>
            {
                FormMain form = new FormMain();
                form.Show();
                Ui.Pump();
                TabControl tabs = Ui.Field<TabControl>(form, "tabControlMain");
                Assert.Equal("Organize", tabs.TabPages[0].Text);
                Assert.Equal("Analyze", tabs.TabPages[1].Text);
                Assert.Equal("Report", tabs.TabPages[2].Text);
                Ui.Field<FolderView>(form, "m_folderView").SelectNode(folder, null, true);
                Ui.Field<ToolStripMenuItem>(form, "menuViewDetails").PerformClick();
                form.Close();
            });
            // Once the form has closed, the log in the app data folder must hold the constructor's
            // marker.
            Assert.Contains("<-- FormMain ctor", File.ReadAllText(Path.Combine(Ui.AppData, "quickreport.log")));

            Ui.Run(() =>
            {
                VALVOBEX.QuickReport.Properties.Settings.Default.Reload();
                FormMain form = new FormMain();
                form.Show();
                Ui.Pump();
                Assert.Equal(folder, Ui.Field<FolderView>(form, "m_folderView").SelectedNode.Path);
                FileView files = Ui.Field<FileView>(form, "m_fileView");
                Assert.Equal(View.Details, files.View);
                Assert.Equal(1, files.ItemCount);
                form.Close();
            });
        }
    }
}
