/*
 * Lets the user browse and pick a folder on a remote host through an ISLFolderManager. The tree
 * loads one level at a time. Each item starts with a "*" placeholder child, and expanding it asks
 * the manager for the real subfolders. The constructor builds the top level and then walks the
 * initial folder path, expanding and selecting the deepest match. OK copies the selected item's
 * full path into Folder, and Create Folder asks for a name, creates the folder remotely and
 * reloads that item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace SLRemoteFolderDialog
{
    /// <summary>
    /// RemoteFolderDialog.xaml 的交互逻辑
    /// </summary>
    public partial class RemoteFolderDialog : Window
    {
        public string Folder
        {
            get { return _folder; }
            set
            {
                _folder = value;
            }
        }
        /// <summary>
        /// The manager and host are set once by the constructor, and every remote query and create
        /// call uses them.
        /// </summary>
        private SLMessageQueue2Lib.ISLFolderManager _folderMgr = null;
        private string _host = string.Empty;
        private string _folder = string.Empty;

        public RemoteFolderDialog(SLMessageQueue2Lib.ISLFolderManager folderMgr, string host, string folder)
        {
            InitializeComponent();
            _folderMgr = folderMgr;
            _host = host;
            _folder = folder;
            InitFolderTree();
        }

        private void InitFolderTree()
        {
            // With no manager or host, the tree stays empty and Folder keeps the value passed in.
            if (null == _folderMgr || string.IsNullOrEmpty(_host))
            {
                return;
            }
            string folders = string.Empty;
            _folderMgr.GetFoldersList(_host, "", out folders);
            if (string.IsNullOrEmpty(folders))
            {
                return;
            }

            // The manager returns the names as one string split on '|'. Each top-level entry's Tag
            // is its own name and serves as the base path for its children.
            string[] folderArray = folders.Split('|');
            foreach (string folder in folderArray)
            {
                TreeViewItem item = new TreeViewItem();
                item.Tag = folder;
                item.Header = folder;
                // The placeholder makes the expander arrow show before any children are loaded.
                item.Items.Add("*");
                folderTree.Items.Add(item);
            }

            // Each path segment is matched in turn against the current level. For "C:\Data\Logs",
            // "C:" matches a top item named "C:\" or "C:", then "Data" is searched under it. A
            // segment with no match leaves the level unchanged, and the last matched item is
            // selected.
            string[] paths = _folder.Split(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            ItemsControl node = folderTree;
            TreeViewItem matchNode = null;
            foreach (string path in paths)
            {
                string matchStr = string.Format("{0}{1}", path,System.IO.Path.DirectorySeparatorChar);
                foreach (ItemsControl childNode in node.Items)
                { 
                    TreeViewItem child= childNode as TreeViewItem;
                    // The "*" placeholder is a string, not a TreeViewItem, so it is skipped here.
                    if (null == child) continue;
                    if (string.Compare(child.Header.ToString(), matchStr, true) == 0 || string.Compare(child.Header.ToString(),path,true) == 0)
                    {
                        // Expanding raises Expanded, which lets item_Expanded fill in real
                        // children so the next segment can be searched among them.
                        child.IsExpanded = true;
                        node = childNode;
                        matchNode = child;
                        break;
                    }
                }
            }
            if (null != matchNode)
            {
                matchNode.IsSelected = true;
            }
        }

        private void item_Expanded(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the item actually expanded. Clearing removes the placeholder and
            // any old children, so every expand reloads from the host.
            TreeViewItem item = (TreeViewItem)e.OriginalSource ;
            item.Items.Clear();
            string dir = item.Tag.ToString();
            string subDirs = string.Empty;
            _folderMgr.GetFoldersList(_host, dir, out subDirs);

            // An empty reply leaves the item with no children.
            if (string.IsNullOrEmpty(subDirs))
            {
                return;
            }

            string[] SubDirArray = subDirs.Split('|');
            try
            {
                    foreach (string subDir in SubDirArray)
                    {
                        TreeViewItem subItem = new TreeViewItem();
                        // Tag holds the full path for later calls, for example "C:\" combined with
                        // "Data" gives "C:\Data", while Header shows only the name.
                        subItem.Tag = System.IO.Path.Combine(item.Tag.ToString(), subDir);
                        subItem.Header = subDir;
                        subItem.Items.Add("*");
                        item.Items.Add(subItem);
                    }
            }
            catch
            {
            }
        }

        private void folderTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // With no selection, Folder keeps its earlier value, yet the dialog still returns
            // true.
            if (null != folderTree.SelectedItem)
            {
                TreeViewItem item= folderTree.SelectedItem as TreeViewItem;
                if (null != item)
                {
                    _folder = item.Tag.ToString();
                }
            }
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void btnCreateFolder_Click(object sender, RoutedEventArgs e)
        {
            if (null != _folderMgr && null!= folderTree.SelectedItem)
            {
                TreeViewItem item = folderTree.SelectedItem as TreeViewItem;
                if (null != item)
                {
                    string folder = item.Tag.ToString();
                    FolderNameDialog dlg = new FolderNameDialog();
                    // ShowDialog returns a nullable bool, so only an explicit true counts as
                    // confirmation.
                    if (true == dlg.ShowDialog())
                    {
                        _folderMgr.CreateFolder(_host, System.IO.Path.Combine(folder, dlg.FolderName));
                        // Collapsing and then expanding forces the subfolder list to be fetched
                        // again, so the new folder appears.
                        item.IsExpanded = false;
                        item.IsExpanded = true;
                    }
                }
            }
        }
    }
}
