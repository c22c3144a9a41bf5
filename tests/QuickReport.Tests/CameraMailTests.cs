using System.IO;
using System.Windows.Forms;
using MailItemClass = Microsoft.Office.Interop.Outlook.MailItemClass;
using Xunit;

namespace QuickReport.Tests
{
    public class CameraMailTests
    {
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
                files.GetListItem(1).Selected = true;
                files.GetListItem(3).Selected = true;
                Ui.Menu(form, "menuFileSendToMail");
                MailItemClass mail = null;
                foreach (Form open in Application.OpenForms)
                {
                    mail = open as MailItemClass ?? mail;
                }
                ListBox attachments = Ui.Find<ListBox>(mail, list => true);
                Assert.Equal(2, attachments.Items.Count);
                Assert.StartsWith("IR_0001.jpg", (string)attachments.Items[0]);
                Assert.StartsWith("IR_0003.jpg", (string)attachments.Items[1]);
                mail.Close();
            });
        }
    }
}
