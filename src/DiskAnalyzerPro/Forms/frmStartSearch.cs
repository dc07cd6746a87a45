namespace DiskAnalyzerPro.Forms
{
    /// <summary>
    /// The start dialog held in Program.startSearchBrowserDlg: startSearchBrowser, which picks the
    /// folder or drive, keeps the recent paths and hands the path to the main form.
    /// </summary>
    public class frmStartSearch : startSearchBrowser
    {
    }
}
