/*
 * Tests two features of the main window: transferring images from a camera folder into a chosen
 * destination, and mailing the selected files. Camera builds a folder tree with images in two DCIM
 * sub-folders, a note and a hidden folder, and ConnectCamera writes the registry entry that marks
 * a camera as connected. Each test that writes that entry deletes the whole Map key in a finally
 * block, so later tests start with no camera. The transfer test also changes the process's current
 * directory and XDG_PICTURES_DIR, and it restores both before it returns.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LogicNP.FolderViewControl;
using Microsoft.Win32;
using VALVOBEX.QuickReport;
using VALVOBEX.QuickReport.Properties;
using MailItemClass = Microsoft.Office.Interop.Outlook.MailItemClass;
using Xunit;

namespace QuickReport.Tests
{
    public class CameraMailTests
    {
        /// <summary>
        /// Registry path under the current user. The tests create the sub-key "1" below it and
        /// afterwards delete the whole tree.
        /// </summary>
        private const string CameraMap = @"SOFTWARE\VALVOBEX Systems\ThermaCAM Connect\Map";

        /// <summary>
        /// The camera stand-in's folder in a new working folder: "Z:\" with images in two
        /// sub-folders, a note and a hidden folder. Under MONO_IOMAP Mono lists "Z:\" through
        /// "Z:", so that is a link to it.
        /// </summary>
        private static string Camera()
        {
            string folder = Ui.NewFolder();
            // mkdir -p also creates the DCIM folder between the two levels. .trash starts with a
            // dot, which makes it a hidden folder that the transfer must leave out.
            Ui.Sh(folder, "mkdir -p 'Z:\\/DCIM/100' 'Z:\\/DCIM/101' 'Z:\\/.trash' && ln -s 'Z:\\' 'Z:'");
            Images.IR(Path.Combine(folder, "Z:/DCIM/100"), "IR_0101.jpg", 60, 200, "range=0;100");
            // Three of these files must be copied along with IR_0101.jpg. notes.txt, which sits
            // directly in DCIM, and the file in .trash must not be copied. Each file holds its own
            // relative name as content.
            foreach (string name in new[] { "DCIM/101/DC_0102.jpg", "DCIM/101/SEQ_0103.seq", "DCIM/101/iron.pal", "DCIM/notes.txt", ".trash/IR_0001.jpg" })
            {
                File.WriteAllText(Path.Combine(folder, "Z:/" + name), name);
            }
            return folder;
        }

        /// <summary>The camera monitor's map entry of the camera stand-in.</summary>
        private static void ConnectCamera()
        {
            // Both the value name and its data are "Z:". After the test moves the current
            // directory into the camera folder, that relative name reaches the tree.
            Registry.CurrentUser.CreateSubKey(CameraMap + @"\1").SetValue("Z:", "Z:");
        }

        [Fact]
        public void TransferCopiesTheImagesWithTheirFoldersIntoTheDateFolderAndMoveEmptiesTheCamera()
        {
            string camera = Camera();
            // A folder under My Pictures: the tree opens the folders on the way to it.
            string destination = Path.Combine(Ui.NewFolder(), "Site");
            Directory.CreateDirectory(destination);
            string working = Environment.CurrentDirectory;
            Ui.WithForm(Ui.NewFolder(), (form, files) =>
            {
                // The list is cleared so that the assertion only sees the texts from this attempt,
                // which runs before any map entry exists.
                Ui.Answered.Clear();
                Ui.Answer("OK");
                Ui.Menu(form, "m_buttonTransferImages");
                Assert.Contains("No camera is connected.", string.Join("\n", Ui.Answered));

                ConnectCamera();
                // The path "Z:" is relative, so the current directory moves into the folder that
                // holds it. This setting applies to the whole process, which is why the finally
                // block restores it.
                Environment.CurrentDirectory = camera;
                // The pictures folder becomes the parent of destination, so destination lies
                // inside it.
                Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", Path.GetDirectoryName(destination));
                try
                {
                    bool stayedOpen = false;
                    // With the destination emptied, clicking OK must leave the dialog open. The
                    // lambda records whether it is still visible and then cancels. The message
                    // shown must mention the destination folder.
                    Ui.Answer((Action<Form>)(dialog =>
                    {
                        Ui.Field<TextBox>(dialog, "textBoxDestinationFolder").Text = string.Empty;
                        Ui.Click(dialog, "OK");
                        stayedOpen = dialog.Visible;
                        Ui.Click(dialog, "Cancel");
                    }), "OK");
                    Ui.Menu(form, "m_buttonTransferImages");
                    Assert.True(stayedOpen);
                    Assert.Contains("Destination folder: ", string.Join("\n", Ui.Answered));

                    // The first pass copies into a sub-folder named after the date and leaves the
                    // camera files in place. The second pass moves the files straight into
                    // destination and removes them from the camera.
                    foreach (bool move in new[] { false, true })
                    {
                        Ui.Answer((Action<Form>)(dialog =>
                        {
                            Ui.Field<TextBox>(dialog, "textBoxDestinationFolder").Text = destination;
                            Ui.Field<CheckBox>(dialog, "checkBoxCreateSubFolder").Checked = !move;
                            Ui.Field<RadioButton>(dialog, "radioButtonMove").Checked = move;
                            Ui.Click(dialog, "OK");
                        }));
                        Ui.Menu(form, "m_buttonTransferImages");
                        // The sub-folder box is checked only when copying. A copy therefore lands
                        // in destination plus today's date as yyyy-MM-dd, and a move lands in
                        // destination itself.
                        string target = move ? destination : Path.Combine(destination, DateTime.Today.ToString("yyyy-MM-dd"));
                        foreach (string name in new[] { "DCIM/100/IR_0101.jpg", "DCIM/101/DC_0102.jpg", "DCIM/101/SEQ_0103.seq", "DCIM/101/iron.pal" })
                        {
                            Assert.True(File.Exists(Path.Combine(target, name)), name);
                            // The camera file survives a copy and is gone after a move.
                            Assert.Equal(!move, File.Exists(Path.Combine(camera, "Z:/" + name)));
                        }
                        // The note directly under DCIM and the hidden folder are never carried
                        // over.
                        Assert.False(File.Exists(Path.Combine(target, "DCIM/notes.txt")));
                        Assert.False(Directory.Exists(Path.Combine(target, ".trash")));
                        // After each transfer the folder tree shows the target folder.
                        Assert.Equal(target, Ui.Field<FolderView>(form, "m_folderView").SelectedNode.Path);
                    }

                    // A file that can't be written is reported: it goes to a full device.
                    Images.IR(Path.Combine(camera, "Z:/DCIM/100"), "IR_0104.jpg", 60, 200, "range=0;100");
                    // destination/DCIM/100 already exists from the move pass. The new image's
                    // target name there becomes a link to /dev/full, where every write fails for
                    // lack of space, so this copy must report an error.
                    Ui.Sh(Path.Combine(destination, "DCIM/100"), "ln -s /dev/full IR_0104.jpg");
                    // Counts the earlier texts so that the assertion only searches the ones added
                    // by this transfer.
                    int answered = Ui.Answered.Count;
                    Ui.Answer((Action<Form>)(dialog =>
                    {
                        Ui.Field<TextBox>(dialog, "textBoxDestinationFolder").Text = destination;
                        Ui.Field<CheckBox>(dialog, "checkBoxCreateSubFolder").Checked = false;
                        Ui.Click(dialog, "OK");
                    }), "OK");
                    Ui.Menu(form, "m_buttonTransferImages");
                    Assert.Contains("No space left on device", string.Join("\n", Ui.Answered.GetRange(answered, Ui.Answered.Count - answered)));
                }
                finally
                {
                    // Restores the process-wide directory, the pictures variable and the registry,
                    // even when an assertion fails.
                    Environment.CurrentDirectory = working;
                    Environment.SetEnvironmentVariable("XDG_PICTURES_DIR", null);
                    Registry.CurrentUser.DeleteSubKeyTree(CameraMap);
                }
            });
        }

        /// <summary>
        /// Starts the form twice with the argument "Z:" while a camera is mapped. When
        /// ShowTransferDialog is on, the first window answered must be the transfer dialog. When it
        /// is off, that dialog must not appear.
        /// </summary>
        [Fact]
        public void StartedByTheCameraMonitorItOpensTheTransferDialogUnlessThatIsTurnedOff()
        {
            ConnectCamera();
            try
            {
                foreach (bool show in new[] { true, false })
                {
                    Ui.Run(() =>
                    {
                        // Settings.Default is shared by every test, so the finally block sets this
                        // value back to true.
                        Settings.Default.ShowTransferDialog = show;
                        Ui.Answered.Clear();
                        Ui.Answer("Cancel");
                        FormMain form = new FormMain();
                        form.SetProgArgument("Z:");
                        form.Show();
                        // The form waits 1000 before closing, so a dialog opened at startup gets
                        // time to appear.
                        Ui.Pump(1000);
                        form.Close();
                        Assert.Equal(show, string.Join("\n", Ui.Answered).StartsWith("Transfer images"));
                    });
                }
            }
            finally
            {
                Settings.Default.ShowTransferDialog = true;
                Registry.CurrentUser.DeleteSubKeyTree(CameraMap);
            }
        }

        [Fact]
        public void SendToMailAttachesEverySelectedFile()
        {
            string folder = Ui.NewFolder();
            foreach (string name in new[] { "IR_0001.jpg", "IR_0002.jpg", "IR_0003.jpg" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }
            Ui.WithForm(folder, (form, files) =>
            {
                // Items are numbered from 1 in name order. Items 1 and 3 are IR_0001.jpg and
                // IR_0003.jpg, and the mail must list exactly these two.
                files.GetListItem(1).Selected = true;
                files.GetListItem(3).Selected = true;
                Ui.Menu(form, "menuFileSendToMail");
                MailItemClass mail = null;
                // Scans the open forms for the mail window. The last match wins, and mail stays
                // null if no mail window is open.
                foreach (Form open in Application.OpenForms)
                {
                    mail = open as MailItemClass ?? mail;
                }
                // The predicate accepts any list box, so the first list box in the mail window is
                // taken as the attachment list.
                ListBox attachments = Ui.Find<ListBox>(mail, list => true);
                Assert.Equal(2, attachments.Items.Count);
                // StartsWith allows each entry to carry more text after the file name.
                Assert.StartsWith("IR_0001.jpg", (string)attachments.Items[0]);
                Assert.StartsWith("IR_0003.jpg", (string)attachments.Items[1]);
                mail.Close();
            });
        }
    }
}
