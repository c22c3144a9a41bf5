// Stand-in for Microsoft Outlook's interop library (Microsoft.Office.Interop.Outlook), a host
// program: a plain stand-in holding only the members QuickReport calls. A mail item's Display
// opens a small message window that lists the attachments added to it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderInbox = 6 }
    public enum OlItemType { olMailItem = 0 }
    public enum OlAttachmentType { olByValue = 1 }

    public interface Explorer { void Display(); }
    public interface MAPIFolder { Explorer GetExplorer(object displayMode); }
    public interface NameSpace { MAPIFolder GetDefaultFolder(OlDefaultFolders folderType); }
    public interface Attachment { string DisplayName { get; } }
    public interface Attachments { Attachment Add(object source, object type, object position, object displayName); }

    public interface MailItem
    {
        Attachments Attachments { get; }
        void Display(object modal);
    }

    public interface Application
    {
        NameSpace GetNamespace(string type);
        object CreateItem(OlItemType itemType);
    }

    public class ApplicationClass : Application, NameSpace, MAPIFolder, Explorer
    {
        public NameSpace GetNamespace(string type) { return this; }
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) { return this; }
        public Explorer GetExplorer(object displayMode) { return this; }

        public void Display()
        {
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItemClass();
        }
    }

    /// <summary>A new message: a window with its attachment list.</summary>
    public class MailItemClass : Form, MailItem, Attachments, Attachment
    {
        private readonly ListBox m_list = new ListBox();
        private string m_displayName;

        public MailItemClass()
        {
            Text = "New message";
            Size = new Size(400, 250);
            Controls.Add(new Label { Text = "Attachments:", Dock = DockStyle.Top });
            m_list.Dock = DockStyle.Fill;
            Controls.Add(m_list);
            m_list.BringToFront();
        }

        public Attachments Attachments { get { return this; } }

        public string DisplayName { get { return m_displayName; } }

        /// <summary>
        /// Ignores modal and always opens a modeless window, whereas Outlook shows the item modally
        /// when modal is true.
        /// </summary>
        public void Display(object modal)
        {
            Show();
        }

        /// <summary>
        /// Returns the mail item itself, so DisplayName holds the last name added, whereas Outlook
        /// returns a new Attachment each time.
        /// </summary>
        public Attachment Add(object source, object type, object position, object displayName)
        {
            m_displayName = (string)displayName;
            m_list.Items.Add(displayName + "  (" + source + ")");
            return this;
        }
    }
}
