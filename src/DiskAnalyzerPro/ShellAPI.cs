namespace DiskAnalyzerPro
{
    public static class ShellAPI
    {
        /// <summary>SW_* values of ShowWindow / SHELLEXECUTEINFO.nShow.</summary>
        public enum ShowWindowStyles
        {
            SW_SHOW = 5
        }
    }
}
