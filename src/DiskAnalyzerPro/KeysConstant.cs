namespace DiskAnalyzerPro
{
    /// <summary>
    /// appSettings keys (App.config) of the download URLs; each key is its own name.
    /// </summary>
    public static class KeysConstant
    {
        public const string WINDOWS_UPDATE_URL = "WINDOWS_UPDATE_URL";
        public const string SCHEDULE_WINDOWS_UPDATE_URL = "SCHEDULE_WINDOWS_UPDATE_URL";
        public const string UPGRADE_WINDOWS_URL = "UPGRADE_WINDOWS_URL";
    }
}
