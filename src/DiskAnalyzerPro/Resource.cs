namespace DiskAnalyzerPro
{
    /// <summary>
    /// String keys of the export messages (cXceedZip.cs); each key is its own name.
    /// </summary>
    public static class Resource
    {
        public const string sExportNoNodesSelected = "sExportNoNodesSelected";
        public const string sExportDeleteFolderFailed = "sExportDeleteFolderFailed";
        public const string sExportComppressionFailed = "sExportComppressionFailed";
    }
}
