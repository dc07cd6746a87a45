namespace DiskAnalyzerPro
{
    public static class DISPLAYITEMS
    {
        // Text of the placeholder child that gives a folder node its expand marker; the tree
        // (LazyFolderTree) replaces it with the real subfolders when the node expands.
        public const string GIF_NODE_ITEM = "#";
    }
}
