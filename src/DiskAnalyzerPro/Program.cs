using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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

            Setup();

            DAPForm mainForm = MainForm(path);
            Application.Run(mainForm);
            WinSingleInstance.Stop();
        }

        /// <summary>
        /// The main window for the start's argument: none; /Update (as the program hands its
        /// installer, cUpdator), the start after an update that shows the offers; or a folder to scan.
        /// </summary>
        private static DAPForm MainForm(string path)
        {
            return string.IsNullOrEmpty(path) ? new DAPForm() : path == "/Update" ? new DAPForm(true) : new DAPForm(path);
        }

        /// <summary>
        /// The state the main window needs before it is built: licence, languages, Utility Kit.
        /// </summary>
        public static void Setup()
        {
            LoadRegistrationDetails();
            LoadLanguageSettings();
            IsUtilityKitRequired = Convert.ToInt32(cGlobalSettings.GetUserAppDataRegistryValue(cRegistrySettings.REGSTR_UTILITIESKIT_ENABLED, 0)) == 1;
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
        /// The languages the program offers (English, German and Japanese, the ones its code
        /// handles) and the one chosen in the registry; English when none is chosen.
        /// </summary>
        public static void LoadLanguageSettings()
        {
            cScanSettings settings = cGlobalSettings.oScanSettings;
            settings.GetLanguageFromRegistry();
            Image flags = Properties.Resources.flags_strip;
            settings.LanguageDetails.Clear();
            settings.LanguageDetails.Add(new cLanguageSettings("en-US", "English", "en-US", "English", cGlobalSettings.AppFontNormalRegular.Name, 0, cClientEnum.LanguageIdentifier.Lang_English, cGlobalSettings.cropImage(flags, new Rectangle(0, 0, 14, 11)), string.Empty, 0));
            settings.LanguageDetails.Add(new cLanguageSettings(cGlobalSettings.LANG_CODE_GERMAN, "Deutsch", cGlobalSettings.LANG_CODE_GERMAN, "German", cGlobalSettings.AppFontNormalRegular.Name, 0, cClientEnum.LanguageIdentifier.Lang_German__Standard_, cGlobalSettings.cropImage(flags, new Rectangle(0, 0, 14, 11)), string.Empty, 0));
            settings.LanguageDetails.Add(new cLanguageSettings(cCoreConstants.LANG_JAPANESE, "Japanese", cCoreConstants.LANG_JAPANESE, "Japanese", cGlobalSettings.AppFontNormalRegular.Name, 0, cClientEnum.LanguageIdentifier.Lang_Japanese, cGlobalSettings.cropImage(flags, new Rectangle(98, 0, 14, 11)), string.Empty, 98));
            settings.CurrentLangSettings = settings.LanguageDetails.FirstOrDefault(l => string.Equals(l.NameAbbv, settings.LanguageCode, StringComparison.OrdinalIgnoreCase)) ?? settings.LanguageDetails[0];
            settings.LanguageCode = settings.CurrentLangSettings.NameAbbv;
            settings.LanguageID = (int)settings.CurrentLangSettings.LangIdentifier;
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
