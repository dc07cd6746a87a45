namespace DiskAnalyzerPro
{
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// TreeView sorter by the size held in each node's FolderInfo, largest first, the order a scan
    /// builds the tree in.
    /// </summary>
    public class NodeSorterSize : IComparer
    {
        public int Compare(object x, object y)
        {
            FolderInfo a = (FolderInfo)((TreeNode)x).Tag;
            FolderInfo b = (FolderInfo)((TreeNode)y).Tag;
            return b.sizeInBytes.CompareTo(a.sizeInBytes);
        }
    }
}
