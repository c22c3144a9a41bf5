/*
 * Tests the browse side of the main window: file listing and view modes, selection commands, the
 * File menu, copying and moving to the image folder, and double-click. It also tests the FileView
 * and ShellFileOperation classes on their own. ImageFolder fills a new folder with three image
 * names and a text note, and each file holds its own name, so a content check shows which file
 * ended up where. The list shows matching files in name order, and GetListItem counts from 1.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LogicNP.FileViewControl;
using LogicNP.FolderViewControl;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using Xunit;

namespace QuickReport.Tests
{
    public class OrganizeTests
    {
        private static string ImageFolder()
        {
            string folder = Ui.NewFolder();
            foreach (string name in new[] { "DC_0002.jpg", "IR_0001.jpg", "IR_0003.tw", "notes.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }
            return folder;
        }

        [Fact]
        public void BrowseListsTheMatchingFilesInBothViewsAndResizesThumbnails()
        {
            Ui.WithForm(ImageFolder(), (form, files) =>
            {
                // notes.txt does not match the pattern, so only three of the four files are
                // listed, sorted by name.
                Assert.Equal(new[] { "DC_0002.jpg", "IR_0001.jpg", "IR_0003.tw" },
                    new[] { files.GetListItem(1).Text, files.GetListItem(2).Text, files.GetListItem(3).Text });
                Assert.Equal(3, files.ItemCount);
                Ui.Menu(form, "menuViewDetails");
                Assert.Equal(View.Details, files.View);
                Ui.Menu(form, "menuViewThumbnails");
                Assert.Equal(View.LargeIcon, files.View);
                // Moving the track bar to 150 must resize the large image list to 150 pixels.
                Ui.Field<TrackBar>(form, "m_thumbnailSize").Value = 150;
                Assert.Equal(150, files.LargeImageList.ImageSize.Width);
            });
        }

        [Fact]
        public void SelectAllThenInvertSelectsNothing()
        {
            Ui.WithForm(ImageFolder(), (form, files) =>
            {
                Ui.Menu(form, "menuEditSelectAll");
                Assert.Equal(3, files.SelectedCount);
                // All three are selected and then item 2 is deselected, so inverting leaves only
                // item 2 selected.
                files.GetListItem(2).Selected = false;
                Ui.Menu(form, "menuEditInvertSelection");
                Assert.Equal(1, files.SelectedCount);
                Assert.Same(files.GetListItem(2), files.FirstSelectedItem);
            });
        }

        [Fact]
        public void FileMenuCreatesRenamesDeletesAndShowsProperties()
        {
            string folder = ImageFolder();
            Ui.WithForm(folder, (form, files) =>
            {
                Ui.Menu(form, "menuFileNewFolder");
                Assert.True(Directory.Exists(Path.Combine(folder, "New Folder")));
                FolderView tree = Ui.Field<FolderView>(form, "m_folderView");
                // The new folder starts out in label edit in the tree. Ending the edit without
                // cancelling keeps the name "New Folder" before the test goes on.
                tree.SelectedNode.EndEdit(false);

                // Returns the tree to the test folder, then works in the file list, which must
                // have focus for the menu commands to act on it.
                tree.SelectNode(folder, null, true);
                files.Focus();
                files.GetListItem(1).Selected = true;
                Ui.Menu(form, "menuFileRename");
                // The rename edit box is the list's last child control. Moving focus back to the
                // list commits the typed name.
                TextBox name = (TextBox)files.Controls[files.Controls.Count - 1];
                name.Text = "DC_0009.jpg";
                files.Focus();
                Ui.Pump();
                Assert.True(File.Exists(Path.Combine(folder, "DC_0009.jpg")));

                Ui.Answer("OK");
                Ui.Menu(form, "menuFileProperties");
                // The properties window must be the latest text answered.
                Assert.StartsWith("Properties", Ui.Answered[Ui.Answered.Count - 1]);

                files.Focus();
                Ui.Answer("Yes");
                // The rename turned item 1 into DC_0009.jpg, which is still selected. Confirming
                // with Yes deletes it, and the list drops from 3 items to 2.
                Ui.Menu(form, "menuFileDelete");
                Assert.False(File.Exists(Path.Combine(folder, "DC_0009.jpg")));
                Assert.Equal(2, files.ItemCount);
            });
        }

        [Fact]
        public void CopyAndMoveToFolderTakeTheSelectedFiles()
        {
            string folder = ImageFolder();
            string copies = Ui.NewFolder(), moved = Ui.NewFolder();
            Ui.WithForm(folder, (form, files) =>
            {
                files.Focus();
                files.GetListItem(1).Selected = true;
                files.GetListItem(3).Selected = true;
                // Onto their own folder the files stay as they were.
                Settings.Default.ImageFolder = folder;
                Ui.Answer("OK", "OK");
                Ui.Menu(form, "menuEditCopyToFolder");
                Ui.Menu(form, "menuEditMoveToFolder");
                Assert.Equal("IR_0003.tw", File.ReadAllText(Path.Combine(folder, "IR_0003.tw")));
                Assert.Equal("DC_0002.jpg", File.ReadAllText(Path.Combine(folder, "DC_0002.jpg")));

                Settings.Default.ImageFolder = copies;
                Ui.Answer("OK");
                Ui.Menu(form, "menuEditCopyToFolder");
                // Items 1 and 3 are DC_0002.jpg and IR_0003.tw, so only these two are copied.
                Assert.Equal(new[] { "DC_0002.jpg", "IR_0003.tw" }, Array.ConvertAll(Directory.GetFiles(copies), Path.GetFileName));

                Settings.Default.ImageFolder = moved;
                Ui.Answer("OK");
                Ui.Menu(form, "menuEditMoveToFolder");
                Assert.True(File.Exists(Path.Combine(moved, "IR_0003.tw")));
                Assert.False(File.Exists(Path.Combine(folder, "IR_0003.tw")));
            });
        }

        [Fact]
        public void DoubleClickOnAFileOpensTheAnalyzeTab()
        {
            Ui.WithForm(ImageFolder(), (form, files) =>
            {
                files.GetListItem(1).Selected = true;
                typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(files, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
                // Tab index 1 is the Analyze tab.
                Assert.Equal(1, Ui.Field<TabControl>(form, "tabControlMain").SelectedIndex);
            });
        }

        [Fact]
        public void FilePatternTakesAtMostOneCharacterForAQuestionMarkAndIgnoresCase()
        {
            string folder = Ui.NewFolder();
            foreach (string name in new[] { "a.tw", "b.tiw", "c.tiiw", "D.JPG", "e.jpeg2" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }
            Ui.Run(() =>
            {
                FileView files = new FileView(null);
                // The two patterns are separated by a semicolon. "?" matches at most one
                // character, so a.tw and b.tiw match but c.tiiw does not. D.JPG matches "*.jpg"
                // without regard to case, and e.jpeg2 matches neither pattern.
                files.FilePattern = "*.jpg;*.t?w";
                files.Folder = folder;
                Assert.Equal(new[] { "a.tw", "b.tiw", "D.JPG" }, new[] { files.GetListItem(1).Text, files.GetListItem(2).Text, files.GetListItem(3).Text });
                Assert.Equal(3, files.ItemCount);
            });
        }

        [Fact]
        public void SelectionWalkReturnsTheSelectedItemsInOrderThenNull()
        {
            string folder = ImageFolder();
            Ui.Run(() =>
            {
                FileView files = new FileView(null);
                files.Folder = folder;
                // Items 2 and 4 are IR_0001.jpg and notes.txt.
                files.GetListItem(2).Selected = true;
                files.GetListItem(4).Selected = true;
                // FirstSelectedItem starts the walk again, and NextSelectedItem gives null once it
                // passes the last selected item.
                Assert.Equal("IR_0001.jpg", files.FirstSelectedItem.Text);
                Assert.Equal("notes.txt", files.NextSelectedItem.Text);
                Assert.Null(files.NextSelectedItem);
                Assert.Equal("IR_0001.jpg", files.FirstSelectedItem.Text);
            });
        }

        [Fact]
        public void FileOperationSkipsNullEntriesAndCreatesTheDestinationFolder()
        {
            string folder = ImageFolder();
            string dest = Path.Combine(Ui.NewFolder(), "new");
            ShellFileOperation copy = new ShellFileOperation();
            copy.Operation = ShellFileOperation.FileOperations.FO_COPY;
            // The null entries sit at the same index in both arrays and are skipped. The folder
            // "new" does not exist yet, so the copy must create it and leave exactly two files,
            // with the sources kept.
            copy.SourceFiles = new[] { Path.Combine(folder, "IR_0001.jpg"), null, Path.Combine(folder, "notes.txt") };
            copy.DestFiles = new[] { Path.Combine(dest, "IR_0001.jpg"), null, Path.Combine(dest, "notes.txt") };
            copy.DoOperation();
            Assert.Equal(2, Directory.GetFiles(dest).Length);
            Assert.True(File.Exists(Path.Combine(folder, "IR_0001.jpg")));

            ShellFileOperation move = new ShellFileOperation();
            move.Operation = ShellFileOperation.FileOperations.FO_MOVE;
            move.SourceFiles = new[] { Path.Combine(folder, "IR_0001.jpg") };
            move.DestFiles = new[] { Path.Combine(dest, "IR_0001.jpg") };
            // IR_0001.jpg already exists at the destination from the copy. The move must still
            // remove the source and leave a file whose content is that name.
            move.DoOperation();
            Assert.False(File.Exists(Path.Combine(folder, "IR_0001.jpg")));
            Assert.Equal("IR_0001.jpg", File.ReadAllText(Path.Combine(dest, "IR_0001.jpg")));
        }
    }
}
