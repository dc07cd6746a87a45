using Microsoft.Win32;
using System;
using System.Windows.Forms;
using StringTable;
namespace DiskAnalyzerPro.AppCode
{
    /// <summary>
    /// Provides proerites and methods to manage data in application specific regitry.
    /// </summary>
    public class cRegistrySettings
    {
        /// <summary>
        /// Value of 'Key'
        /// </summary>
        public const string REGSTR_KEY = "Key";

        /// <summary>
        /// Value of 'Expired'
        /// </summary>
        public const string REGSTR_EXPIRED = "Expired";

        /// <summary>
        /// Value of 'REGVER'
        /// </summary>
        public const string REGSTR_REGVER = "REGVER";

        /// <summary>
        /// Value of 'REGVER-UNINSTALL'
        /// </summary>
        public const string REGSTR_REGVER_UINS = "REGVER-UNINSTALL";

        /// <summary>
        /// Value of 'MaxFixLimit'
        /// </summary>
        public const string REGSTR_MAXFIXLIMIT = "MaxFixLimit";

        /// <summary>
        /// Value of 'InstalledPath'
        /// </summary>
        public const string REGSTR_INSTALLEDPATH = "InstalledPath";

        /// <summary>
        /// Value of 'TELNO'
        /// </summary>
        public const string REGSTR_PHONENO = "TELNO";        

        /// <summary>
        /// Value of 'DiskReportUnit'
        /// </summary>
        public const string REGSTR_DISK_REPORT_UNIT = "DiskReportUnit";

        /// <summary>
        /// Value of 'DiskReportSummaryUnit'
        /// </summary>
        public const string REGSTR_DISK_REPORT_SUMMARY_UNIT = "DiskReportSummaryUnit";

        /// <summary>
        /// Value of 'DecimalPlaces'
        /// </summary>
        public const string REGSTR_DECIMAL_PLACES = "DecimalPlaces";

        /// <summary>
        /// Value of 'ExcludedPaths'
        /// </summary>
        public const string REGSTR_EXCLUDED_PATHS = "ExcludedPaths";

        /// <summary>
        /// Value of 'ExcludedFiles'
        /// </summary>
        public const string REGSTR_EXCLUDED_FILES = "ExcludedFiles";

        /// <summary>
        /// Value of 'BigSizeFilesFilter'
        /// </summary>
        public const string REGSTR_BIG_SIZE_FILES_FILTER = "BigSizeFilesFilter";

        /// <summary>
        /// Value of 'OldFilesFilter'
        /// </summary>
        public const string REGSTR_OLD_FILES_FILTER = "OldFilesFilter";

        /// <summary>
        /// Value of 'FEVisibleColumns'
        /// </summary>
        public const string REGSTR_FE_VISIBLE_COLUMNS = "FEVisibleColumns";

        /// <summary>
        /// Value of 'FVVisibleColumns'
        /// </summary>
        public const string REGSTR_FV_VISIBLE_COLUMNS = "FVVisibleColumns";

        /// <summary>
        /// Value of 'FSFVisibleColumns'
        /// </summary>
        public const string REGSTR_FSF_VISIBLE_COLUMNS = "FSFVisibleColumns";

        /// <summary>
        /// Value of 'OpenForms'
        /// </summary>
        public const string REGSTR_OPEN_FORMS = "OpenForms";

        /// <summary>
        /// Value of 'showutk'
        /// </summary>
        public const string REGSTR_UTILITIESKIT_ENABLED = "showutk";

        /// <summary>
        /// Value of 'CommonURL'
        /// </summary>
        public const string REGSTR_COMMON_URL = "CommonURL";

        /// <summary>
        /// Value of 'utm_source'
        /// </summary>
        public const string REGSTR_APP_UTM_SRC = "utm_source";

        /// <summary>
        /// Value of 'utm_campaign'
        /// </summary>
        public const string REGSTR_APP_UTM_CAMPAIGN = "utm_campaign";

        /// <summary>
        /// Value of 'utm_medium'
        /// </summary>
        public const string REGSTR_APP_UTM_MEDIUM = "utm_medium";

        /// <summary>
        /// Value of 'affiliateid'
        /// </summary>
        public const string REGSTR_APP_UTM_AFFILIATEID = "affiliateid";

        /// <summary>
        /// Value of 'x-at'
        /// </summary>
        public const string REGSTR_APP_X_AT = "x-at";

        /// <summary>
        /// Sets all common registry values.
        /// </summary>
        public void SetRegistartionSettings()
        {
            // Writes run in order inside one try, so a failure stops the rest, and values already
            // written stay in place.
            try
            {

                // Registry value names come from the string table by id, not from the REGSTR
                // constants above.
                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(164060),
                    cGlobalSettings.cRegDetails.Key, RegistryValueKind.String);

                // A bool converts to 1 for true and 0 for false, so it is stored as a DWord of 0
                // or 1.
                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(167488),
                    Convert.ToInt32(cGlobalSettings.cRegDetails.IsExpired), RegistryValueKind.DWord);

                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(167506),
                    Convert.ToInt32(cGlobalSettings.cRegDetails.IsRegistered), RegistryValueKind.DWord);

                // The registered flag is written a second time under another string-table name, so
                // both names always hold the same value after a full run.
                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(167522),
                    Convert.ToInt32(cGlobalSettings.cRegDetails.IsRegistered), RegistryValueKind.DWord);

                // Stored as a DWord, so the trial count is kept as a 32-bit registry value.
                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(167558),
                    cGlobalSettings.cRegDetails.TrialCleanItemCount, RegistryValueKind.DWord);

                // Records the folder of the running executable, without the file name, so the
                // stored install folder follows wherever the tool was started from.
                cGlobalSettings.SetUserAppDataRegistryValue(StringLookup.GetString(167584),
                    Application.StartupPath, RegistryValueKind.String);

            }
            catch (Exception exc)
            {
                // Failures are only logged and not rethrown, so callers cannot tell whether the
                // settings were saved.
                cGlobalSettings.oLogger.WriteLog(string.Format(StringLookup.GetString(167614), this, exc.Message), false);
            }
        }
    }
}
