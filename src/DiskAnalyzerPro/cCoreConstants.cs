namespace DiskAnalyzerPro
{
    public static class cCoreConstants
    {
        // Culture codes cScanSettings.LanguageCode is compared with.
        public const string LANG_JAPANESE = "ja-JP";
    }
}
