namespace DiskAnalyzerPro
{
    /// <summary>
    /// Log ids; each id is its own name.
    /// </summary>
    public static class cLogIDStrings
    {
        public const string ucDriveDetails1000 = "ucDriveDetails1000";
        public const string ucDriveDetails99999 = "ucDriveDetails99999";
    }
}
