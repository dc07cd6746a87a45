using System;
using Microsoft.Win32;
using DiskAnalyzerPro;
using DiskAnalyzerPro.AppCode;

namespace Activation
{
    /// <summary>
    /// The program's settings store: values under HKCU\ + cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive
    /// (on Mono the registry is kept on disk, under ~/.mono/registry). A getter for a value that
    /// was never written returns the default that frmSettings.resetToDefaultSettings writes.
    /// </summary>
    public static class RegistrySettings
    {
        // Value names that cRegistrySettings has no constant for.
        private const string REGSTR_FOLDER_TREE_UNIT = "FolderTreeUnit";
        private const string REGSTR_CSV_SEPARATOR = "CsvSeparator";
        private const string REGSTR_EXPORT_DEFAULT_PATH = "ExportDefaultPath";
        private const string REGSTR_SHOW_GETTING_STARTED_GUIDE = "ShowGettingStartedGuide";

        /// <summary>
        /// Returns the stored value, or null when the key or the value is missing.
        /// </summary>
        private static object ReadValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive))
            {
                if (key == null)
                {
                    return null;
                }
                return key.GetValue(name);
            }
        }

        /// <summary>
        /// Writes the value, creating the settings key when it does not exist yet.
        /// </summary>
        private static void WriteValue(string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive))
            {
                key.SetValue(name, value, kind);
            }
        }

        private static string ReadString(string name, Func<string> getDefault)
        {
            object value = ReadValue(name);
            return value == null ? getDefault() : value.ToString();
        }

        private static int ReadInt(string name, int defaultValue)
        {
            object value = ReadValue(name);
            return value == null ? defaultValue : Convert.ToInt32(value);
        }

        private static void WriteString(string name, string value)
        {
            WriteValue(name, value, RegistryValueKind.String);
        }

        private static void WriteInt(string name, int value)
        {
            WriteValue(name, value, RegistryValueKind.DWord);
        }

        #region Units and decimal places

        /// <summary>Unit of the sizes in the disk reports.</summary>
        public static string GetDiskReportUnit()
        {
            return ReadString(cRegistrySettings.REGSTR_DISK_REPORT_UNIT, () => cResourceManager.LoadString("strYesNo_Yes"));
        }

        public static void SetDiskReportUnit(string v)
        {
            WriteString(cRegistrySettings.REGSTR_DISK_REPORT_UNIT, v);
        }

        /// <summary>Unit of the sizes in the report footers.</summary>
        public static string GetDiskReportSummaryUnit()
        {
            return ReadString(cRegistrySettings.REGSTR_DISK_REPORT_SUMMARY_UNIT, () => cResourceManager.LoadString("strYesNo_Yes"));
        }

        public static void SetDiskReportSummaryUnit(string v)
        {
            WriteString(cRegistrySettings.REGSTR_DISK_REPORT_SUMMARY_UNIT, v);
        }

        /// <summary>Unit of the sizes in the folder tree labels.</summary>
        public static string GetFolderTreeUnit()
        {
            return ReadString(REGSTR_FOLDER_TREE_UNIT, () => cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
        }

        public static void SetFolderTreeUnit(string v)
        {
            WriteString(REGSTR_FOLDER_TREE_UNIT, v);
        }

        /// <summary>Number of digits after the decimal point in formatted sizes (default 2).</summary>
        public static int GetDecimalPlaces()
        {
            return ReadInt(cRegistrySettings.REGSTR_DECIMAL_PLACES, 2);
        }

        public static void SetDecimalPlaces(short v)
        {
            WriteInt(cRegistrySettings.REGSTR_DECIMAL_PLACES, v);
        }

        #endregion

        #region Exclusions and filters

        /// <summary>Excluded folders, joined with ';' (default none).</summary>
        public static string GetExcludedPaths()
        {
            return ReadString(cRegistrySettings.REGSTR_EXCLUDED_PATHS, () => "");
        }

        public static void SetExcludedPaths(string v)
        {
            WriteString(cRegistrySettings.REGSTR_EXCLUDED_PATHS, v);
        }

        /// <summary>Excluded files, joined with ';' (default none).</summary>
        public static string GetExcludedFiles()
        {
            return ReadString(cRegistrySettings.REGSTR_EXCLUDED_FILES, () => "");
        }

        public static void SetExcludedFiles(string v)
        {
            WriteString(cRegistrySettings.REGSTR_EXCLUDED_FILES, v);
        }

        /// <summary>Big-file filter: " size unit", split on spaces by its readers.</summary>
        public static string GetBigSizeFilesFilter()
        {
            return ReadString(cRegistrySettings.REGSTR_BIG_SIZE_FILES_FILTER, () => " 20 " + cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
        }

        public static void SetBigSizeFilesFilter(string v)
        {
            WriteString(cRegistrySettings.REGSTR_BIG_SIZE_FILES_FILTER, v);
        }

        /// <summary>
        /// Old-file filter: "mode age period", split on spaces by its readers. The default is what
        /// frmSettings shows before it loads the stored values (first mode, 6, months).
        /// </summary>
        public static string GetOldFilesFilter()
        {
            return ReadString(cRegistrySettings.REGSTR_OLD_FILES_FILTER, () => cResourceManager.LoadString("btnExactly") + " 6 " + cResourceManager.LoadString("strMonths"));
        }

        public static void SetOldFilesFilter(string v)
        {
            WriteString(cRegistrySettings.REGSTR_OLD_FILES_FILTER, v);
        }

        #endregion

        #region Visible columns

        // Each list holds one "1 " (shown) or "0 " (hidden) per grid column, by position.

        /// <summary>Visible columns of the file explorer grid.</summary>
        public static string GetFEVisibleColumns()
        {
            return ReadString(cRegistrySettings.REGSTR_FE_VISIBLE_COLUMNS, () => "1 1 1 1 1 1 1 1 1 ");
        }

        public static void SetFEVisibleColumns(string v)
        {
            WriteString(cRegistrySettings.REGSTR_FE_VISIBLE_COLUMNS, v);
        }

        /// <summary>Visible columns of the file viewer grid.</summary>
        public static string GetFVVisibleColumns()
        {
            return ReadString(cRegistrySettings.REGSTR_FV_VISIBLE_COLUMNS, () => "1 1 1 1 1 1 1 1 ");
        }

        public static void SetFVVisibleColumns(string v)
        {
            WriteString(cRegistrySettings.REGSTR_FV_VISIBLE_COLUMNS, v);
        }

        /// <summary>Visible columns of the folders and sub-folders grid.</summary>
        public static string GetFSFVisibleColumns()
        {
            return ReadString(cRegistrySettings.REGSTR_FSF_VISIBLE_COLUMNS, () => "1 1 1 1 1 1 0 ");
        }

        public static void SetFSFVisibleColumns(string v)
        {
            WriteString(cRegistrySettings.REGSTR_FSF_VISIBLE_COLUMNS, v);
        }

        #endregion

        #region Export, start screen and open forms

        /// <summary>Separator of exported CSV files (default a comma).</summary>
        public static string GetCsvSeparator()
        {
            return ReadString(REGSTR_CSV_SEPARATOR, () => ",");
        }

        public static void SetCsvSeparator(string v)
        {
            WriteString(REGSTR_CSV_SEPARATOR, v);
        }

        /// <summary>Folder the export dialogs open in (default the desktop).</summary>
        public static string GetExportDefaultPath()
        {
            return ReadString(REGSTR_EXPORT_DEFAULT_PATH, () => Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        public static void SetExportDefaultPath(string v)
        {
            WriteString(REGSTR_EXPORT_DEFAULT_PATH, v);
        }

        /// <summary>1 shows the getting-started guide at start, 0 does not (default 1).</summary>
        public static int GetShowGettingStartedGuide()
        {
            return ReadInt(REGSTR_SHOW_GETTING_STARTED_GUIDE, 1);
        }

        public static void SetShowGettingStartedGuide(int v)
        {
            WriteInt(REGSTR_SHOW_GETTING_STARTED_GUIDE, v);
        }

        /// <summary>
        /// 1 while one of the program's dialogs is open, 0 once it is closed.
        /// </summary>
        public static void SetOpenForms(int v)
        {
            WriteInt(cRegistrySettings.REGSTR_OPEN_FORMS, v);
        }

        #endregion
    }
}
