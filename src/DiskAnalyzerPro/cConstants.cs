namespace DiskAnalyzerPro
{
    public static class cConstants
    {
        // Relative folders under Program Files where the offered AIP utility installs (AIP.exe).
        public const string AIP_X32_INSTALLED_PATH = "AIP";
        public const string AIP_X64_INSTALLED_PATH = @"AIP\x64";

        // Raw byte-size columns of the file-viewer tables (column 9 and 10; the names
        // DiskDriveDetails.GetDuplicateFiles and cFilePropertiesConstants use).
        public const string FileLogicalSizeColumnName = "Size In Bytes";
        public const string FilePhysicalSizeColumnName = "Size On Disk In Bytes";

        // Tracking: format for DAPForm.FireEventTrackingPixelInThread ({0} button type, {1} action).
        public const string UTM_BTN_LINK = "http://127.0.0.1:8765/track?btn={0}&action={1}";
        public const string UTM_Action_Under_Mouse = "UnderMouse";
        public const string UTM_Action_Button_Click = "ButtonClick";
    }
}
