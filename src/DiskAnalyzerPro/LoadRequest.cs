namespace DiskAnalyzerPro
{
    using System.Windows.Forms;

    /// <summary>
    /// What FolderTreeLoader loads: the saved analysis file and the tree its folders go into.
    /// </summary>
    public class LoadRequest
    {
        public TreeView TargetTree;
        public string FilePath;
    }
}
