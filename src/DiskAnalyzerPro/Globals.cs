namespace DiskAnalyzerPro
{
    /// <summary>
    /// Scan-wide settings read by DiskDriveDetails.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Sort order of the folders and sub-folders table: largest logical size (column FSLB) first.
        /// </summary>
        public static string FolderSortExpression = "FSLB DESC";

        /// <summary>
        /// Whether a drive is read through its MFT instead of walking the folders; the MFT reader
        /// works on Windows only, so it is off.
        /// </summary>
        public static bool USE_MFT_SCAN = false;

        /// <summary>
        /// Result of the last drive scan, walked by the MFT branch of DiskDriveDetails.BrowseDrive.
        /// </summary>
        public static FolderInfo DriveScanInfo;

        /// <summary>
        /// ';'-separated folder names an MFT scan does not walk, because their size cannot be read
        /// correctly from the MFT.
        /// </summary>
        public static string FoldersNotTraversedIfUsingMFTExpl = "System32;SysWOW64;WinSxS";
    }
}
