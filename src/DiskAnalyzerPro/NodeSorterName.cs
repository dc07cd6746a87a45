namespace DiskAnalyzerPro
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// TreeView sorter by folder name, A to Z, ignoring case. It compares the display names of the
    /// nodes' FolderInfo, not the node text, which starts with the folder's size label.
    /// </summary>
    public class NodeSorterName : IComparer
    {
        public int Compare(object x, object y)
        {
            FolderInfo a = (FolderInfo)((TreeNode)x).Tag;
            FolderInfo b = (FolderInfo)((TreeNode)y).Tag;
            return string.Compare(a.displayName, b.displayName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
