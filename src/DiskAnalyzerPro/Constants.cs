namespace DiskAnalyzerPro
{
    /// <summary>
    /// Markup and key strings of the report export (DAPForm.HtmlCsvExport.cs), the folder-tree text
    /// (DAPForm.TreeNodeLabels.cs), the duplicate-file kinds (DiskDriveDetails.DuplicatesAndBrowse.cs) and the tracking pixel
    /// (DAPForm.TabSwitching.cs).
    /// </summary>
    public static class Constants
    {
        // Duplicate-file kinds passed to DiskDriveDetails.GetDuplicateFiles: the strings its
        // callers pass (DAPForm.FileCategoryLinks.cs "fileName" / "fileSize", DAPForm.ExplorerContextMenu.cs "DuplicateFiles");
        // the tree menu's three sets (DAPForm.TreeContextMenu.cs) pass the constants.
        public const string DuplicateContent = "fileName";
        public const string DuplicateSizeNName = "fileSize";
        public const string DuplicateSizeNDate = "DuplicateFiles";

        // Export: columns left out of the HTML/CSV report.
        public const string cManifestSchemaNS = "urn:schemas-microsoft-com:asm.v1";
        public const string cDataPropertyName = "DataPropertyName";
        public const string cWindowStyleProperty = "WindowStyle";
        public const string cForeColorProperty = "ForeColor";
        public const string cBackColorProperty = "BackColor";

        // Export: columns of the folders table (DiskDriveDetails.PopulateAllFoldersAndSubFoldersListTab)
        // whose totals row shows the drive summary.
        public const string cSIZE_REQUIRED = "FSL";
        public const string cSIZE_ON_DISK = "FSOD";
        public const string cNO_OF_FILES = "NOF";
        public const string cNO_OF_FOLDERS = "NOFD";

        // Export: HTML markup.
        public const string cNEW_LINE = "\r\n";
        public const string cLINE_BREAK = "<br/>";
        public const string cTABLE_LEFT_LARGE = "<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\" width=\"100%\">";
        public const string cTABLE_RIGHT_INDENT_LEFT = "\r\n";
        public const string cCXTABLE = "\t";
        public const string cTABLE_RIGHT_INDENT_RIGHT = "</table>\r\n";
        public const string cTRS = "<tr>";
        public const string cTR_RIGHT = "</tr>";
        public const string cTH_LEFT = "<th align=\"left\">";
        public const string cTH_LEFT_PADDING = "<th align=\"left\" style=\"padding:4px\">";
        public const string cTH_RIGHT = "</th>";
        public const string cTD_LEFT = "<td align=\"left\">";
        public const string cTD_LEFT_BORDER = "<td align=\"left\" style=\"border:1px solid #C0C0C0\">";
        public const string cTD_RIGHT = "</td>";

        // Export: CSV separator used when none is set.
        public const string cCOMMA = ",";

        public const string vbTab = "\t";

        // Tracking pixel: URL template and the placeholders DAPForm.ReturnFormattedPixelURL fills.
        public const string eventClientID = "[CID]";
        public const string eventCategory = "[EC]";
        public const string eventAction = "[EA]";
        public const string eventLabel = "[EL]";
        public const string eventValue = "[EV]";
        public const string trackingPixelData = "http://127.0.0.1:8765/collect?cid=[CID]&ec=[EC]&ea=[EA]&el=[EL]&ev=[EV]";
    }
}
