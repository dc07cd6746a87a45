namespace DiskAnalyzerPro
{
    /// <summary>
    /// Border drawn around a TSmartProgressBar.
    /// </summary>
    public enum TProgressBarBorderStyle
    {
        None,
        Single
    }
}
