using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DAPLibrary;
using DiskAnalyzerPro.AppCode;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Start of the program and the state that every window shares.
    /// </summary>
    public static class Program
    {
        public static DAPForm oMainReference;

        public static bool scaleToHighDPI;

        public static bool customSearch;

        public static Form startSearchBrowserDlg;

        public static bool IsUtilityKitRequired;

        public static DiskDriveDetails.SHFILEINFO shinfo;

        public static Dictionary<string, List<FileInfo>> otherFInfosDict = new Dictionary<string, List<FileInfo>>();

        public static List<OverviewTabInfo> OverviewDtList = new List<OverviewTabInfo>();

        public static List<OverviewTabInfoLower> OverviewLowerDtList = new List<OverviewTabInfoLower>();

        public static List<FileTypesInfo> FileTypesDtList = new List<FileTypesInfo>();

        public static List<FileAttributesInfo> FileAttributesDtList = new List<FileAttributesInfo>();

        public static List<FileSizeInfo> FileSizeDtList = new List<FileSizeInfo>();

        public static List<FileDateInfo> FileDateDtList = new List<FileDateInfo>();

        public static List<FileTimeInfo> FileTimeDtList = new List<FileTimeInfo>();

        public static List<FileOwnershipInfo> FileOnwershipDtList = new List<FileOwnershipInfo>();

        public static List<CustomTypesSummaryInfo> FileCustomSummaryDtList = new List<CustomTypesSummaryInfo>();

        public static List<FoldersSubFoldersInfo> FoldersSubFoldersDtList = new List<FoldersSubFoldersInfo>();

        public static StringBuilder sbForSize = new StringBuilder(16);

        public static List<Thread> allRunningThreads = new List<Thread>();

        public static object groupedFilesWithOwnerNames;

        [STAThread]
        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : null;
            // A second start hands its folder to the running copy and ends.
            if (!WinSingleInstance.Start())
            {
                WinSingleInstance.ShowFirstInstance(path);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoadRegistrationDetails();
            IsUtilityKitRequired = Convert.ToInt32(cGlobalSettings.GetUserAppDataRegistryValue(cRegistrySettings.REGSTR_UTILITIESKIT_ENABLED, 0)) == 1;

            DAPForm mainForm = string.IsNullOrEmpty(path) ? new DAPForm() : new DAPForm(path);
            Application.Run(mainForm);
            WinSingleInstance.Stop();
        }

        /// <summary>
        /// Reads the licence state from the licence engine into cGlobalSettings.cRegDetails.
        /// </summary>
        public static void LoadRegistrationDetails()
        {
            cArmadilloHelper helper = new cArmadilloHelper();
            cGlobalSettings.cRegDetails.IsRegistered = helper.IsRegistered();
            cGlobalSettings.cRegDetails.IsExpired = helper.Expired();
            cGlobalSettings.cRegDetails.DaysLeft = (int)helper.DaysLeft();
            cGlobalSettings.cRegDetails.Key = helper.UserKey();
        }

        /// <summary>
        /// Closes the progress window over the main window, once a dialog that used it is done.
        /// </summary>
        public static void CloseProgress()
        {
            if (oMainReference != null && oMainReference.progressForm != null)
            {
                oMainReference.Progress_Close(oMainReference.progressForm);
            }
        }

        /// <summary>
        /// The licence check expired the key: the program goes on as an unregistered copy.
        /// </summary>
        public static void OnKeyExpired()
        {
            LoadRegistrationDetails();
            cGlobalSettings.cRegDetails.IsExpired = true;
            if (oMainReference != null)
            {
                oMainReference.UIThread(oMainReference.UpdateRegistrationUi);
            }
        }
    }
}
