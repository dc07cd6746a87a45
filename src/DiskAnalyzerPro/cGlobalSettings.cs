using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// State and helpers that every window shares: the log, the licence state, the scan and
    /// language settings, the fonts, the screen scale, the product's names, registry root,
    /// folders and web addresses, and the flags that pass between windows and threads.
    /// All members are static. The class is not static because DAPLibrary.cGlobalSettings
    /// derives from it.
    /// </summary>
    public class cGlobalSettings
    {
        #region Product information (assembly attributes)

        private static readonly Assembly oAppAssembly = typeof(cGlobalSettings).Assembly;

        private static readonly string sProductName = ReadAssemblyAttribute<AssemblyProductAttribute>(a => a.Product, oAppAssembly.GetName().Name);

        private static readonly string sCompanyName = ReadAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company, oAppAssembly.GetName().Name);

        private static readonly string sCopyright = ReadAssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright, string.Empty);

        private static string ReadAssemblyAttribute<T>(Func<T, string> read, string def) where T : Attribute
        {
            T attribute = oAppAssembly.GetCustomAttribute<T>();
            string value = attribute == null ? null : read(attribute);
            return string.IsNullOrEmpty(value) ? def : value;
        }

        /// <summary>
        /// The product's name as the program shows it (window and message-box titles).
        /// </summary>
        public static string GetProductNameFromDesc()
        {
            return sProductName;
        }

        /// <summary>
        /// The product's name whatever the edition: it names the program's folders and keys.
        /// </summary>
        public static string GetProductNameFromDesc_AlwaysPro()
        {
            return sProductName;
        }

        public static string GetCompanyName()
        {
            return sCompanyName;
        }

        /// <summary>
        /// The assembly version, e.g. "1.0.0.0"; the update check compares it with the version
        /// the update INI offers.
        /// </summary>
        public static string GetApplicationVersion()
        {
            return oAppAssembly.GetName().Version.ToString();
        }

        public static string GetApplicationCopyrightInfo()
        {
            return sCopyright;
        }

        #endregion

        #region Log and licence state

        public static cLogger oLogger = new cLogger(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sCompanyName, sProductName, sProductName + ".log"));

        public static cRegDetailsInfo cRegDetails = new cRegDetailsInfo();

        /// <summary>
        /// An offline licence is a registered, unexpired key that was installed without the
        /// licence server (it still waits for online activation). Such a copy checks for no
        /// updates and ignores the folder a second start hands over. An unregistered copy has
        /// none.
        /// </summary>
        public static bool bIsOfflineLic()
        {
            return cRegDetails.IsRegistered && !cRegDetails.IsExpired
                && cRegDetails.App_Activation_Status == cEnums.ACTIVATION_STATUS.ONLINE_ACTIVATION_NEEDED;
        }

        #endregion

        #region Settings and lists

        public static cScanSettings oScanSettings = new cScanSettings();

        public static Dictionary<short, cUtilitiesDetails> ProductSuiteList = new Dictionary<short, cUtilitiesDetails>();

        /// <summary>
        /// The folders a second start of the program handed to this one.
        /// </summary>
        public static List<string> lstLaunchParams = new List<string>();

        public static string LANG_CODE_GERMAN = "de-DE";

        #endregion

        #region Flags shared between windows and threads

        public static bool bScanComplete;

        /// <summary>
        /// True while a scan runs (set by DAPForm.ScanSelectedFolder).
        /// </summary>
        public static bool globalUserInControl;

        public static bool bBlockResults;

        public static bool ALLOW_APPLICATION_TO_CLOSE;

        /// <summary>
        /// True while a Utility Kit card downloads and runs its product (ucProducts sets
        /// UtilitiesKitDownloadEnabled); the kit window refuses to close meanwhile
        /// (DAPForm.OnUtilityKitCloseClick reads bUKScanningComplete).
        /// </summary>
        public static bool bUKScanningComplete { get { return UtilitiesKitDownloadEnabled; } set { UtilitiesKitDownloadEnabled = value; } }

        public static bool UtilitiesKitDownloadEnabled;

        public static bool bDuUPDATE_SERVICE;

        public static bool UpdateFromOnlineDAPDlg;

        public static bool DAPScheduleDlgUpdate;

        public static bool ShowAutoInstallScheduleResultDlg;

        /// <summary>
        /// The offers shown after an update (DAPForm.Show_OfferOnUpdate) accept under these names;
        /// DAPForm.DownloadAndRunUpdate downloads by the three flags above: the first offer (AIP)
        /// the update installer, the second (ASP) the scheduled-update one, the third (PR) the
        /// upgrade one.
        /// </summary>
        public static bool bDownloadOffer { get { return UpdateFromOnlineDAPDlg; } set { UpdateFromOnlineDAPDlg = value; } }

        public static bool IsDownloadOfferAccepted { get { return DAPScheduleDlgUpdate; } set { DAPScheduleDlgUpdate = value; } }

        public static bool UpdateOfferAccepted { get { return ShowAutoInstallScheduleResultDlg; } set { ShowAutoInstallScheduleResultDlg = value; } }

        /// <summary>
        /// Whether the dimming overlay (frmShowTransDialog) is shown again when the main window
        /// comes back from the tray; it stays hidden unless set.
        /// </summary>
        public static bool ShowOverlayOnRestore;

        public static bool IsScanInProgress()
        {
            return globalUserInControl;
        }

        /// <summary>
        /// Ends the restore from the tray (DAPForm.LaunchAndRefresh): once every window is back,
        /// the main window takes the focus.
        /// </summary>
        public static void ActivateMainWindowAfterRestore()
        {
            if (Program.oMainReference != null && !Program.oMainReference.IsDisposed)
            {
                Program.oMainReference.Activate();
            }
        }

        #endregion

        #region Update and download numbers

        /// <summary>
        /// Milliseconds between two background licence checks (30 minutes).
        /// </summary>
        public static int UpdateTimerInterval = 30 * 60 * 1000;

        /// <summary>
        /// Minutes a downloaded update INI is reused before it is fetched again.
        /// </summary>
        public static int LAST_CHECK_UPDATE_STATUS_CACHE_IN_MINUTES = 30;

        public static int MAX_NO_OF_INI_RETRY_DOWNLOAD = 3;

        /// <summary>
        /// Milliseconds to wait between two download attempts.
        /// </summary>
        public static int SLEEP_TIME_INBETWEEN_INI_RETRY = 2000;

        public static int MAX_RETRY_KIT_FILE_DOWNLOADS = 3;

        public static int DOWNLOAD_SITE_RETRY_WITH_SAME_SERVER = 2;

        public static int DOWNLOAD_FOLDER_MIN_DISK_SPACE_IN_MB = 100;

        /// <summary>
        /// INI sections (and keys) of the update INI that carry the support phone numbers. The
        /// INI is read after it was lower-cased.
        /// </summary>
        public static string sSECTION_PRIMARY_PHONE_NO = "primaryphoneno";

        public static string sSECTION_ALTERNATE_PHONE_NO = "alternatephoneno";

        /// <summary>
        /// Registry value (HKCU and HKLM) holding the support phone number last taken from the
        /// update INI.
        /// </summary>
        public static string GV_APP_UPDATE_TELEPHONE = "UpdateTelephone";

        /// <summary>
        /// HKLM registry value: 1 when the utility-kit products update themselves.
        /// </summary>
        public static string GV_GL_DYNAMIC_PRODUCTUPDATE = "DynamicProductUpdate";

        /// <summary>
        /// File name, in the user's application-data folder, of the downloaded utility-kit INI.
        /// </summary>
        public static string UTILITY_KIT_TEMP_INI_FILE = "utilkit.tmp";

        /// <summary>
        /// Sub-folder of the common application-data folder that downloads go to.
        /// </summary>
        public static string csUpdimages = "Updates";

        #endregion

        #region Usage tracking labels

        /// <summary>
        /// Format of the label sent for a click in the folder tree: {0} is the control group,
        /// {1} the action.
        /// </summary>
        public static string keyUI_Tracking_Event = "UI_{0}_{1}";

        /// <summary>
        /// Format of the label sent for a menu button: {0} is the control group, {1} the action.
        /// </summary>
        public static string BTT_ACTION = "BTN_{0}_{1}";

        /// <summary>
        /// Names the program in the utility-kit tracking labels.
        /// </summary>
        public static string ThumbPrintConstant = "dapwinapp";

        #endregion

        #region Grid column indexes

        /// <summary>
        /// Column of the name in the explorer grid's table (DiskDriveDetails.PopulateFileExplorerTab).
        /// </summary>
        public static int FileName_Index_DataTable = 0;

        /// <summary>
        /// Column of the creation time in the same table.
        /// </summary>
        public static int FileCreationTime_Index_DataTable = 9;

        #endregion

        #region Registry

        /// <summary>
        /// Key under HKEY_CURRENT_USER (and HKEY_LOCAL_MACHINE) that holds the program's settings,
        /// without the hive name.
        /// </summary>
        public static string VersionIndependentCommonRootRegKeyNoHive = @"Software\" + sCompanyName + @"\" + sProductName;

        /// <summary>
        /// The same key with its hive name.
        /// </summary>
        public static string VersionIndependentRegKey = @"HKEY_CURRENT_USER\" + VersionIndependentCommonRootRegKeyNoHive;

        /// <summary>
        /// Reads a value under HKCU\VersionIndependentCommonRootRegKeyNoHive; gives def when the
        /// key or value is missing or cannot be read.
        /// </summary>
        public static object GetUserAppDataRegistryValue(string name, object def)
        {
            return ReadValue(Registry.CurrentUser, name, def);
        }

        public static void SetUserAppDataRegistryValue(string name, object value, RegistryValueKind kind)
        {
            WriteValue(Registry.CurrentUser, name, value, kind);
        }

        /// <summary>
        /// Reads a value under HKLM\VersionIndependentCommonRootRegKeyNoHive; gives def when the
        /// key or value is missing or cannot be read.
        /// </summary>
        public static object GetRegistryValue(string name, object def)
        {
            return ReadValue(Registry.LocalMachine, name, def);
        }

        public static void SetRegistryValue(string name, object value, RegistryValueKind kind)
        {
            WriteValue(Registry.LocalMachine, name, value, kind);
        }

        private static object ReadValue(RegistryKey hive, string name, object def)
        {
            try
            {
                using (RegistryKey key = hive.OpenSubKey(VersionIndependentCommonRootRegKeyNoHive, false))
                {
                    return key == null ? def : key.GetValue(name, def);
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLogException("cGlobalSettings.ReadValue " + hive.Name + " " + name, ex);
                return def;
            }
        }

        /// <summary>
        /// Creates the key when missing. A value that cannot be written is logged.
        /// </summary>
        private static void WriteValue(RegistryKey hive, string name, object value, RegistryValueKind kind)
        {
            try
            {
                using (RegistryKey key = hive.CreateSubKey(VersionIndependentCommonRootRegKeyNoHive))
                {
                    key.SetValue(name, value, kind);
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLogException("cGlobalSettings.WriteValue " + hive.Name + " " + name, ex);
            }
        }

        #endregion

        #region Folders and files

        /// <summary>
        /// The folder common to all users (CommonApplicationData\company\product), created when
        /// missing. It holds downloaded installers and the licence engine's data.
        /// </summary>
        public static string getCommonAppDataApplicationPath()
        {
            string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), sCompanyName, sProductName);
            try
            {
                Directory.CreateDirectory(sPath);
            }
            catch (Exception ex)
            {
                oLogger.WriteLogException("cGlobalSettings.getCommonAppDataApplicationPath", ex);
            }
            return sPath;
        }

        /// <summary>
        /// The program-data folder of the product: the common application-data folder above.
        /// </summary>
        public static string getProgramdataDataApplicationPath()
        {
            return getCommonAppDataApplicationPath();
        }

        /// <summary>
        /// The help file beside the program.
        /// </summary>
        public static string GetHelpChmFileName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sProductName + ".chm");
        }

        #endregion

        #region Web addresses (App.config appSettings)

        public static string BuyNowURL = ConfigurationManager.AppSettings["BuyNowURL"];

        public static string sEMAILLink = ConfigurationManager.AppSettings["EMailLink"];

        public static string sEULALink = ConfigurationManager.AppSettings["EULALink"];

        public static string sPPLink = ConfigurationManager.AppSettings["PrivacyPolicyLink"];

        public static string sUninstallInstructionsLink = ConfigurationManager.AppSettings["UninstallInstructionsLink"];

        public static string GetCompanyWebSite()
        {
            return ConfigurationManager.AppSettings["CompanyWebSite"];
        }

        /// <summary>
        /// The product's web page (About dialog, "Website" button).
        /// </summary>
        public static string GetProductWebSite()
        {
            return ConfigurationManager.AppSettings["ProductWebSite"];
        }

        /// <summary>
        /// The primary location of the update INI (the first update server).
        /// </summary>
        public static string GetUpdateUrl()
        {
            return ConfigurationManager.AppSettings["ServerLocation1"];
        }

        #endregion

        #region Screen scale and fonts

        /// <summary>
        /// Whole-number scale of the screen against 96 DPI (1 or 2): the windows multiply their
        /// designed sizes by it.
        /// </summary>
        public static int dpiX = ReadScreenScale();

        private static int ReadScreenScale()
        {
            try
            {
                using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return Math.Max(1, Math.Min(2, (int)g.DpiX / 96));
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLogException("cGlobalSettings.ReadScreenScale", ex);
                return 1;
            }
        }

        public static Font AppFontVerySmallRegular;
        public static Font AppFontMoreSmallRegular;
        public static Font AppFontSmallRegular;
        public static Font AppFontSmallBold;
        public static Font AppFontNormalRegular;
        public static Font AppFontNormalBold;
        public static Font AppFontRegular;
        public static Font AppFontBold;
        public static Font AppFontBigRegular;
        public static Font AppFontBigBold;
        public static Font AppFontMoreBigRegular;
        public static Font AppFontMoreBigBold;
        public static Font AppFontMoreBiggerRegular;
        public static Font AppFontMoreBiggerBold;
        public static Font AppFontMainBorderTitleBold;
        public static Font AppFontDAPTitleBold;
        public static Font gfntSegoeUI11;

        static cGlobalSettings()
        {
            // Dialogs may be built before the main window calls InitFonts.
            InitFonts();
        }

        /// <summary>
        /// Creates the program's fonts in a plain sans-serif family, sized in points.
        /// </summary>
        public static void InitFonts()
        {
            try
            {
                FontFamily family = FontFamily.GenericSansSerif;
                AppFontVerySmallRegular = new Font(family, 7f, FontStyle.Regular);
                AppFontMoreSmallRegular = new Font(family, 7.5f, FontStyle.Regular);
                AppFontSmallRegular = new Font(family, 8f, FontStyle.Regular);
                AppFontSmallBold = new Font(family, 8f, FontStyle.Bold);
                AppFontNormalRegular = new Font(family, 9f, FontStyle.Regular);
                AppFontNormalBold = new Font(family, 9f, FontStyle.Bold);
                AppFontRegular = new Font(family, 9f, FontStyle.Regular);
                AppFontBold = new Font(family, 9f, FontStyle.Bold);
                AppFontBigRegular = new Font(family, 10f, FontStyle.Regular);
                AppFontBigBold = new Font(family, 10f, FontStyle.Bold);
                AppFontMoreBigRegular = new Font(family, 12f, FontStyle.Regular);
                AppFontMoreBigBold = new Font(family, 12f, FontStyle.Bold);
                AppFontMoreBiggerRegular = new Font(family, 14f, FontStyle.Regular);
                AppFontMoreBiggerBold = new Font(family, 14f, FontStyle.Bold);
                AppFontMainBorderTitleBold = new Font(family, 10f, FontStyle.Bold);
                AppFontDAPTitleBold = new Font(family, 11f, FontStyle.Bold);
                gfntSegoeUI11 = new Font(family, 11f, FontStyle.Regular);
            }
            catch (Exception ex)
            {
                oLogger.WriteLogException("cGlobalSettings.InitFonts", ex);
            }
        }

        /// <summary>
        /// Copies the part r of img into a new bitmap (e.g. one flag out of a strip of flags).
        /// </summary>
        public static Image cropImage(Image img, Rectangle r)
        {
            Bitmap bmp = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawImage(img, new Rectangle(0, 0, r.Width, r.Height), r, GraphicsUnit.Pixel);
            }
            return bmp;
        }

        #endregion
    }
}
