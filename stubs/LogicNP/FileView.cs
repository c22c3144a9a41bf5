// Stand-in for LogicNP's FileView shell list control (LogicNP.FileViewControl): a small working
// replacement holding only the members QuickReport calls. It lists the files of one real folder
// that match FilePattern, as details or as thumbnails, and drags the selected files out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LogicNP.FileViewControl
{
    public enum ViewStyles
    {
        Details = 0,
        Thumbnails = 1
    }

    public enum ShellCommands
    {
        Delete,
        Rename,
        PropertiesDialog
    }

    public class FileViewEventArgs : EventArgs
    {
        public FileViewEventArgs(ListItem item)
        {
            Item = item;
        }

        public ListItem Item { get; private set; }
    }

    public delegate void AfterSelectionChangeEventHandler(object sender, FileViewEventArgs e);
    public delegate void AfterItemAddEventHandler(object sender, FileViewEventArgs e);
    public delegate void AfterFillEventHandler(object sender, EventArgs e);

    public class ListItem : ListViewItem
    {
        internal ListItem(FileInfo file)
            : base(file.Name)
        {
            Path = file.FullName;
            FileSize = file.Length;
            SubItems.Add(((file.Length + 1023) / 1024) + " KB");
            SubItems.Add(file.Extension.TrimStart('.').ToUpperInvariant() + " File");
            SubItems.Add(file.LastWriteTime.ToString("g"));
        }

        public string Path { get; internal set; }

        public long FileSize { get; private set; }
    }

    public class FileView : ListView
    {
        private Regex m_pattern = new Regex(".*");
        private string m_folder;
        private Size m_thumbnailSize = new Size(96, 96);
        private int m_walkIndex;
        private readonly FileSystemWatcher m_watcher = new FileSystemWatcher();
        private bool m_refreshPending;

        public FileView(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            Columns.Add("Name", 200);
            Columns.Add("Size", 80, HorizontalAlignment.Right);
            Columns.Add("Type", 100);
            Columns.Add("Date Modified", 140);
            LargeImageList = new ImageList();
            LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            LargeImageList.ImageSize = m_thumbnailSize;
            View = View.LargeIcon;
            HideSelection = false;
            // The list follows the files added to, removed from or renamed in its folder.
            m_watcher.Created += FolderChanged;
            m_watcher.Deleted += FolderChanged;
            m_watcher.Renamed += FolderChanged;
        }

        public event AfterSelectionChangeEventHandler AfterSelectionChange;
        public event AfterItemAddEventHandler AfterItemAdd;
        public event AfterFillEventHandler AfterFill;

        /// <summary>
        /// The stub stores AllowFileExecution, ShowContextMenus, ShowFolders and ShowSpecialFolders
        /// but never reads them, so it opens no file, shows no context menu and lists no folders
        /// whatever they are set to, unlike LogicNP's shell list control, which acts on these
        /// settings.
        /// </summary>
        public bool AllowFileExecution { get; set; }
        public bool ShowContextMenus { get; set; }
        public bool ShowFolders { get; set; }
        public bool ShowHiddenItems { get; set; }
        public bool ShowSpecialFolders { get; set; }

        public bool ShowGridLines
        {
            set { GridLines = value; }
        }

        /// <summary>Patterns separated by ';'; '*' stands for any text and '?' for at most one character.</summary>
        public string FilePattern
        {
            set
            {
                List<string> parts = new List<string>();
                foreach (string pattern in value.Split(';'))
                {
                    parts.Add(Regex.Escape(pattern.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".?"));
                }
                m_pattern = new Regex("^(" + string.Join("|", parts.ToArray()) + ")$", RegexOptions.IgnoreCase);
                RefreshView();
            }
        }

        /// <summary>The folder whose files are listed; set by the linked FolderView.</summary>
        public string Folder
        {
            get { return m_folder; }
            set
            {
                m_folder = value;
                m_watcher.EnableRaisingEvents = false;
                try
                {
                    m_watcher.Path = value;
                    m_watcher.EnableRaisingEvents = true;
                }
                catch (Exception)
                {
                }
                RefreshView();
            }
        }

        public ViewStyles ViewStyle
        {
            set { View = value == ViewStyles.Details ? View.Details : View.LargeIcon; }
        }

        public Size ThumbnailSize
        {
            get { return m_thumbnailSize; }
            set
            {
                m_thumbnailSize = value;
                RefreshView();
            }
        }

        public int ItemCount
        {
            get { return Items.Count; }
        }

        public int SelectedCount
        {
            get { return SelectedIndices.Count; }
        }

        /// <summary>The item at index, counted from 1.</summary>
        public ListItem GetListItem(int index)
        {
            return (ListItem)Items[index - 1];
        }

        /// <summary>Starts a walk over the selected items; null when nothing is selected.</summary>
        public ListItem FirstSelectedItem
        {
            get
            {
                m_walkIndex = 0;
                return NextSelectedItem;
            }
        }

        /// <summary>Each read gives the next selected item of the walk, then null after the last.</summary>
        public ListItem NextSelectedItem
        {
            get
            {
                while (m_walkIndex < Items.Count)
                {
                    ListViewItem item = Items[m_walkIndex++];
                    if (item.Selected)
                    {
                        return (ListItem)item;
                    }
                }
                return null;
            }
        }

        public new IEnumerable SelectedItems
        {
            get
            {
                List<ListItem> selected = new List<ListItem>();
                foreach (ListItem item in Items)
                {
                    if (item.Selected)
                    {
                        selected.Add(item);
                    }
                }
                return selected;
            }
        }

        /// <summary>Lists the matching files of the folder again, with new thumbnails.</summary>
        public void RefreshView()
        {
            BeginUpdate();
            Items.Clear();
            LargeImageList.Images.Clear();
            LargeImageList.ImageSize = m_thumbnailSize;
            FileInfo[] files = new FileInfo[0];
            try
            {
                if (m_folder != null)
                {
                    files = new DirectoryInfo(m_folder).GetFiles();
                }
            }
            catch (Exception)
            {
            }
            Array.Sort(files, delegate(FileInfo a, FileInfo b) { return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase); });
            foreach (FileInfo file in files)
            {
                // ShowHiddenItems here only hides names that start with a dot, while the shell
                // control hides files by their Windows hidden attribute.
                if (!m_pattern.IsMatch(file.Name) || (!ShowHiddenItems && file.Name.StartsWith(".")))
                {
                    continue;
                }
                ListItem item = new ListItem(file);
                LargeImageList.Images.Add(MakeThumbnail(file.FullName));
                item.ImageIndex = LargeImageList.Images.Count - 1;
                Items.Add(item);
                if (AfterItemAdd != null)
                {
                    AfterItemAdd(this, new FileViewEventArgs(item));
                }
            }
            EndUpdate();
            if (AfterFill != null)
            {
                AfterFill(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_watcher.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// On the watcher's thread: one refresh on the list's thread for a burst of changes; the
        /// files that were selected and are still there stay selected.
        /// </summary>
        private void FolderChanged(object sender, FileSystemEventArgs e)
        {
            if (m_refreshPending || !IsHandleCreated)
            {
                return;
            }
            m_refreshPending = true;
            BeginInvoke((MethodInvoker)delegate
            {
                m_refreshPending = false;
                List<string> selected = new List<string>();
                foreach (ListItem item in SelectedItems)
                {
                    selected.Add(item.Path);
                }
                RefreshView();
                foreach (ListItem item in Items)
                {
                    item.Selected = selected.Contains(item.Path);
                }
                OnSelectedIndexChanged(EventArgs.Empty);
            });
        }

        private Bitmap MakeThumbnail(string fileName)
        {
            Bitmap thumbnail = new Bitmap(m_thumbnailSize.Width, m_thumbnailSize.Height);
            try
            {
                using (Image image = Image.FromFile(fileName))
                using (Graphics g = Graphics.FromImage(thumbnail))
                {
                    float scale = Math.Min((float)thumbnail.Width / image.Width, (float)thumbnail.Height / image.Height);
                    int width = (int)(image.Width * scale);
                    int height = (int)(image.Height * scale);
                    g.DrawImage(image, (thumbnail.Width - width) / 2, (thumbnail.Height - height) / 2, width, height);
                }
            }
            catch (Exception)
            {
                // Not a picture this machine can read: the thumbnail stays blank.
            }
            return thumbnail;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (AfterSelectionChange != null)
            {
                AfterSelectionChange(this, new FileViewEventArgs(null));
            }
        }

        /// <summary>Drags the selected files out as a file list, as a shell list does.</summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            List<string> paths = new List<string>();
            foreach (ListItem item in SelectedItems)
            {
                paths.Add(item.Path);
            }
            DoDragDrop(new DataObject(DataFormats.FileDrop, paths.ToArray()), DragDropEffects.Copy);
        }

        public void ExecuteCmdForAllSelected(ShellCommands command)
        {
            List<ListItem> selected = new List<ListItem>();
            foreach (ListItem item in SelectedItems)
            {
                selected.Add(item);
            }
            if (selected.Count == 0)
            {
                return;
            }
            switch (command)
            {
                case ShellCommands.Delete:
                    if (MessageBox.Show("Delete " + selected.Count + " file(s)?", "Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        foreach (ListItem item in selected)
                        {
                            File.Delete(item.Path);
                        }
                        RefreshView();
                    }
                    break;
                case ShellCommands.Rename:
                    // After the menu that asked for it has closed and given the focus back.
                    BeginInvoke((MethodInvoker)delegate { BeginRename(selected[0]); });
                    break;
                case ShellCommands.PropertiesDialog:
                    // The stub shows one message box per selected file with its path, size and
                    // dates, where the shell properties command opens the Windows file properties
                    // dialog.
                    foreach (ListItem item in selected)
                    {
                        FileInfo info = new FileInfo(item.Path);
                        MessageBox.Show(info.FullName + Environment.NewLine + "Size: " + info.Length + " bytes" +
                            Environment.NewLine + "Created: " + info.CreationTime + Environment.NewLine +
                            "Modified: " + info.LastWriteTime, "Properties");
                    }
                    break;
            }
        }

        /// <summary>Edits the name in place: Enter or leaving the box renames the file, Escape keeps it.</summary>
        private void BeginRename(ListItem item)
        {
            TextBox box = new TextBox();
            box.Text = item.Text;
            box.Bounds = item.GetBounds(ItemBoundsPortion.Label);
            bool done = false;
            MethodInvoker end = delegate
            {
                if (done)
                {
                    return;
                }
                done = true;
                Controls.Remove(box);
                if (box.Text.Length > 0 && box.Text != item.Text)
                {
                    try
                    {
                        string newPath = Path.Combine(Path.GetDirectoryName(item.Path), box.Text);
                        File.Move(item.Path, newPath);
                        item.Path = newPath;
                        item.Text = box.Text;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                Focus();
            };
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    box.Text = item.Text;
                }
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    end();
                }
            };
            box.LostFocus += delegate { end(); };
            Controls.Add(box);
            box.SelectAll();
            box.Focus();
        }
    }
}
