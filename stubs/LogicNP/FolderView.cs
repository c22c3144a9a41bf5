// Stand-in for LogicNP's FolderView shell tree control (LogicNP.FolderViewControl): a small
// working replacement holding only the members QuickReport calls. It shows the real folders of
// this machine and fills the linked FileView with the folder that is selected.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FolderViewControl
{
    public enum ShellCommands
    {
        Delete,
        Rename,
        PropertiesDialog
    }

    /// <summary>A folder, kept by its path so that it can be stored and found again.</summary>
    [Serializable]
    public class PIDL
    {
        private readonly string m_path;

        public PIDL(string path)
        {
            m_path = path;
        }

        public string Path
        {
            get { return m_path; }
        }
    }

    public class FolderViewEventArgs : EventArgs
    {
        public FolderViewEventArgs(FOVTreeNode node)
        {
            Node = node;
        }

        public FOVTreeNode Node { get; private set; }
    }

    public delegate void NodeAddHandler(object sender, FolderViewEventArgs e);

    public class FOVTreeNode : TreeNode
    {
        private const string Placeholder = "\0";

        internal FOVTreeNode(string path, string text)
            : base(text)
        {
            Path = path;
            try
            {
                if (Directory.GetDirectories(path).Length > 0)
                {
                    Nodes.Add(Placeholder);
                }
            }
            catch (Exception)
            {
            }
        }

        public string Path { get; private set; }

        public PIDL Pidl
        {
            get { return new PIDL(Path); }
        }

        public bool Expanded
        {
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }

        public bool Selected
        {
            set
            {
                if (value && TreeView != null)
                {
                    TreeView.SelectedNode = this;
                }
            }
        }

        public new FOVTreeNode Parent
        {
            get { return base.Parent as FOVTreeNode; }
        }

        public int IconIndex
        {
            set { ImageIndex = SelectedImageIndex = value; }
        }

        /// <summary>Reads the sub-folders the first time the node opens.</summary>
        internal void Fill(FolderView view)
        {
            if (Nodes.Count != 1 || Nodes[0].Text != Placeholder)
            {
                return;
            }
            Nodes.Clear();
            string[] folders;
            try
            {
                folders = Directory.GetDirectories(Path);
            }
            catch (Exception)
            {
                return;
            }
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string folder in folders)
            {
                string name = System.IO.Path.GetFileName(folder);
                if (!name.StartsWith("."))
                {
                    view.AddNode(Nodes, new FOVTreeNode(folder, name));
                }
            }
        }

        public void ExecuteShellCommand(ShellCommands command)
        {
            switch (command)
            {
                case ShellCommands.Delete:
                    if (MessageBox.Show("Delete the folder '" + Path + "' and all its contents?", "Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Deletes the folder at once and for good with Directory.Delete, not
                        // through the shell, so nothing goes to the Recycle Bin.
                        Directory.Delete(Path, true);
                        Remove();
                    }
                    break;
                case ShellCommands.Rename:
                    TreeView.LabelEdit = true;
                    BeginEdit();
                    break;
                case ShellCommands.PropertiesDialog:
                    // Shows only the path and two times in a message box, not the shell's
                    // Properties dialog.
                    DirectoryInfo info = new DirectoryInfo(Path);
                    MessageBox.Show(Path + Environment.NewLine + "Created: " + info.CreationTime +
                        Environment.NewLine + "Modified: " + info.LastWriteTime, "Properties");
                    break;
            }
        }

        internal void Rename(string name)
        {
            string newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), name);
            Directory.Move(Path, newPath);
            Path = newPath;
        }
    }

    public class FolderView : TreeView
    {
        private FOVTreeNode m_walkNode;

        public FolderView()
        {
            ImageList = new ImageList();
            ImageList.ColorDepth = ColorDepth.Depth32Bit;
            // Index 0 is the plain folder icon; custom icons follow it.
            ImageList.Images.Add(new Bitmap(16, 16));
            HideSelection = false;
            // Only the Personal folder and "/" become roots; the shell namespace, such as the
            // Desktop, is not shown.
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            AddNode(Nodes, new FOVTreeNode(home, Path.GetFileName(home)));
            AddNode(Nodes, new FOVTreeNode("/", "/"));
        }

        public event NodeAddHandler NodeAdd;

        public LogicNP.FileViewControl.FileView FileView { get; set; }

        public new FOVTreeNode SelectedNode
        {
            get { return base.SelectedNode as FOVTreeNode; }
        }

        internal void AddNode(TreeNodeCollection nodes, FOVTreeNode node)
        {
            nodes.Add(node);
            if (NodeAdd != null)
            {
                NodeAdd(this, new FolderViewEventArgs(node));
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            ((FOVTreeNode)e.Node).Fill(this);
            base.OnBeforeExpand(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (FileView != null)
            {
                FileView.Folder = ((FOVTreeNode)e.Node).Path;
            }
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            LabelEdit = false;
            if (string.IsNullOrEmpty(e.Label))
            {
                return;
            }
            try
            {
                ((FOVTreeNode)e.Node).Rename(e.Label);
                if (e.Node == base.SelectedNode && FileView != null)
                {
                    FileView.Folder = ((FOVTreeNode)e.Node).Path;
                }
            }
            catch (Exception ex)
            {
                e.CancelEdit = true;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>Selects the folder at path, or else the folder of pidl, opening its parents.</summary>
        public void SelectNode(string path, PIDL pidl, bool expand)
        {
            if (string.IsNullOrEmpty(path) && pidl != null)
            {
                path = pidl.Path;
            }
            FOVTreeNode node = FindNode(path);
            if (node != null)
            {
                base.SelectedNode = node;
                if (expand)
                {
                    node.Expand();
                }
            }
        }

        private FOVTreeNode FindNode(string path)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                return null;
            }
            path = Path.GetFullPath(path).TrimEnd('/');
            // The home folder is shown first; a folder under it is looked for there.
            foreach (FOVTreeNode root in Nodes)
            {
                string rootPath = root.Path.TrimEnd('/');
                if (path == rootPath)
                {
                    return root;
                }
                if (!path.StartsWith(rootPath + "/"))
                {
                    continue;
                }
                FOVTreeNode node = root;
                foreach (string name in path.Substring(rootPath.Length + 1).Split('/'))
                {
                    node.Fill(this);
                    node.Expand();
                    FOVTreeNode child = null;
                    foreach (FOVTreeNode candidate in node.Nodes)
                    {
                        if (Path.GetFileName(candidate.Path) == name)
                        {
                            child = candidate;
                        }
                    }
                    if (child == null)
                    {
                        return null;
                    }
                    node = child;
                }
                return node;
            }
            return null;
        }

        /// <summary>Starts a walk over the visible nodes, top to bottom.</summary>
        public FOVTreeNode GetFirstNode()
        {
            m_walkNode = Nodes.Count > 0 ? (FOVTreeNode)Nodes[0] : null;
            return m_walkNode;
        }

        /// <summary>The node after the last one returned; the children of an expanded node come first.</summary>
        public FOVTreeNode GetNextNode()
        {
            if (m_walkNode == null)
            {
                return null;
            }
            TreeNode next = null;
            if (m_walkNode.IsExpanded && m_walkNode.Nodes.Count > 0)
            {
                next = m_walkNode.Nodes[0];
            }
            for (TreeNode node = m_walkNode; next == null && node != null; node = node.Parent)
            {
                next = node.NextNode;
            }
            m_walkNode = next as FOVTreeNode;
            return m_walkNode;
        }

        public void RefreshView()
        {
            string path = SelectedNode != null ? SelectedNode.Path : null;
            foreach (FOVTreeNode root in Nodes)
            {
                // Mono collapses only a node with children.
                root.Nodes.Clear();
                root.Nodes.Add("\0");
                root.Collapse();
            }
            SelectNode(path, null, true);
        }

        /// <summary>Creates a new folder under the selected one and, if edit is set, lets its name be edited.</summary>
        public void CreateNewFolder(bool edit)
        {
            FOVTreeNode parent = SelectedNode;
            if (parent == null)
            {
                return;
            }
            string path = Path.Combine(parent.Path, "New Folder");
            for (int i = 2; Directory.Exists(path); i++)
            {
                path = Path.Combine(parent.Path, "New Folder (" + i + ")");
            }
            // The sub-folders are read before the new one is made, which is added once below.
            parent.Fill(this);
            Directory.CreateDirectory(path);
            FOVTreeNode node = new FOVTreeNode(path, Path.GetFileName(path));
            AddNode(parent.Nodes, node);
            parent.Expand();
            base.SelectedNode = node;
            if (edit)
            {
                LabelEdit = true;
                node.BeginEdit();
            }
        }

        public int AddCustomIcon(Bitmap bitmap)
        {
            ImageList.Images.Add(bitmap);
            return ImageList.Images.Count - 1;
        }
    }
}
