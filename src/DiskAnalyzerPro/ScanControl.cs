namespace DiskAnalyzerPro
{
    /// <summary>
    /// The one cancel flag of a running scan or search. The Cancel and Close buttons of the
    /// progress windows raise it, starting a new scan clears it, and the scan loops read it to
    /// stop early (empty result, no progress, no tree). IsEnabled and CloseRequested are two
    /// names for the same flag.
    /// </summary>
    public static class ScanControl
    {
        private static volatile bool cancelRequested;

        public static bool IsEnabled
        {
            get { return cancelRequested; }
            set { cancelRequested = value; }
        }

        public static bool CloseRequested
        {
            get { return cancelRequested; }
            set { cancelRequested = value; }
        }
    }
}
