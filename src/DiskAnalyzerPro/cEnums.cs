namespace DiskAnalyzerPro
{
    /// <summary>
    /// Container of the program's enums. A class rather than a static class so that
    /// cWin32APIs and DAPLibrary.cEnums can derive from it and share its nested types.
    /// </summary>
    public class cEnums
    {
        /// <summary>
        /// Tab order of FileTypesTabControl; the values are compared with its SelectedIndex.
        /// </summary>
        public enum eFileTypesTab_Index
        {
            OVER_VIEW = 0,
            NONE = 1,
            DOC_EXT = 2,
            FILE_ATTR = 3,
            FILE_SIZE = 4,
            FILE_DATE = 5,
            FILE_TIME = 6,
            FILE_OWNERSHIP = 7,
            CUSTOM_FILE_TYPES_SUMMARY = 8,
            FOLDER_SUBFOLDER = 9
        }

        public enum eFileSizeFormat
        {
            AUTO = 0
        }

        /// <summary>
        /// Stored as an int in the custom-types summary table (column "ColumnId") and cast back.
        /// </summary>
        public enum eCustomFileType
        {
            OldestFiles = 0,
            BiggestFiles,
            VideoFiles,
            CompressedFiles,
            AudioFiles,
            ImageFiles,
            ExeFiles,
            DocFiles,
            IsoFiles,
            SrcCodeFiles,
            TxtFiles,
            DBFiles,
            JunkFiles,
            FontFiles,
            NoExtensionFiles,
            CadFiles,
            ZeroSizeFiles,
            TemporaryFiles,
            InternetTemporaryFiles,
            AdobeFlashFiles,
            OtherFiles
        }

        /// <summary>
        /// Button families reported by the usage tracking (sent by name).
        /// </summary>
        public enum eUTM_BTN_TYPE
        {
            StartScan,
            Menu_Home,
            Menu_View,
            Menu_Tools,
            Menu_UtilityKit,
            DAP_Manual,
            Tree_ContextMenu,
            Explorer_ContextMenu,
            Explorer_DeleteCopyMoveZip,
            FileViewer_ContextMenu,
            FileViewer_ApplyFilter
        }

        /// <summary>
        /// cUpdator.CheckForUpdate sets the short names (NewUpdateAvailable, UpdateMandatory,
        /// UpdateBrowser, UpdateBrowserMandatory); the forms read the NewApp* names. Each pair
        /// means the same, so each pair has the same value.
        /// </summary>
        public enum eUpdateStatus
        {
            UptoDate = 0,
            NewUpdateAvailable = 1,
            UpdateMandatory = 2,
            UpdateBrowser = 3,
            UpdateBrowserMandatory = 4,
            ConnectionError = 5,
            NewAppUpdateAvailable = NewUpdateAvailable,
            NewAppUpdateAvailableMandatory = UpdateMandatory,
            NewAppUpDateOpenBrowser = UpdateBrowser,
            NewAppUpDateOpenBrowserMandatory = UpdateBrowserMandatory
        }

        public enum eUpdateType
        {
            eApplication,
            eDirectory
        }

        public enum eDownloadStatus
        {
            DownloadSucessFull,
            PartialDownload,
            DownloadAborted,
            DownloadError,
            DownloadFailed_LowDiskSpace,
            InstallError
        }

        public enum eCheckForUpdateType
        {
            Check_All_Servers,
            Check_Primary_Server,
            Check_Alternate_Server_1,
            Check_Alternate_Server_2
        }

        public enum PBInstalledState
        {
            NotInstalled,
            Installed
        }

        /// <summary>
        /// Win32 CSIDL numbers, passed on to SHGetFolderPath.
        /// </summary>
        public enum CSIDL
        {
            CSIDL_PROGRAM_FILES = 0x26,
            CSIDL_PROGRAM_FILESX86 = 0x2A
        }

        public enum Platform
        {
            X86,
            X64
        }

        public enum ePopUpMessageType
        {
            Info
        }

        public enum eShowButtons
        {
            OKCancel
        }

        public enum eResourceString
        {
            IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND,
            IDS_MSG_VIEWER_FILTERS_LOCATION_DOESNT_EXIST
        }

        public enum eVerificationTime
        {
            AppLaunch,
            Register
        }

        /// <summary>
        /// Registration state sent to the licence server as an int.
        /// </summary>
        public enum eREG_STATUS
        {
            TRIAL_VERSION = 0,
            REGISTERED = 1,
            EXPIRED = 2
        }

        public enum ACTIVATION_STATUS
        {
            ONLINE_ACTIVATION_NEEDED = 1
        }

        /// <summary>
        /// Key status / action reported by the licence server as an int (Enum.Parse of the number).
        /// </summary>
        public enum eKeyActionToTake
        {
            KEY_RESERVED = 0,
            KEY_EVERYTHING_OK = 1,
            KEY_GOOD_CONTINUE = 2,
            KEY_BAD_DO_NOTHING = 3,
            KEY_BAD_ONLY_SHOW_MSG = 4,
            KEY_BAD_ONLY_OPEN_BROWSER = 5,
            KEY_BAD_DOWNLOAD_EXE_AND_EXEC_SILENT = 6,
            INSTALL_A_NEW_KEY = 7,
            SET_DEFAULT_KEY = 8,
            GET_AND_INSTALL_A_NEW_KEY_ONBASEOF_CURRENT_KEY = 9,
            EXTEND_KEY_EXPIRY_DAYS = 10,
            KEY_BAD_EXPIRE_IT = 11,
            KEY_BAD_EXPIRE_IT_SHOW_MSG = 12,
            KEY_BAD_EXPIRE_IT_SHOW_MSG_OPEN_BROWSER = 13,
            KEY_BAD_EXPIRE_IT_OPEN_BROWSER = 14,
            KEY_BAD_EXPIRE_IT_DOWNLOAD_EXE_AND_EXEC_SILENT = 15,
            KEY_GOOD_BUT_DO_NOT_ALLOW_REGISTRATION = 16
        }

        /// <summary>
        /// Message for a key status; ActivateLicenseKey converts a key status to this enum by its
        /// number, so the first three agree with eKeyActionToTake.
        /// </summary>
        public enum ACTIVATION_MESSAGES
        {
            MSG_KEY_RESERVED = 0,
            MSG_KEY_EVERYTHING_OK = 1,
            MSG_KEY_GOOD_CONTINUE = 2,
            MSG_KEY_PIRATED = 3,
            MSG_KEY_FALSE = 4,
            MSG_KEY_BLOCKED = 5,
            MSG_KEY_REFUND = 6,
            MSG_KEY_EXPIRED = 7,
            MSG_KEY_LIMIT_EXCEEDED = 8,
            MSG_KEY_ALREADY_NOT_IN_DB = 9,
            MSG_KEY_FOUND_FOR_OTHER_PRODUCT = 10,
            MSG_AUTO_EXPIRE_AFTER_TIME = 11,
            MSG_REFUND = 12,
            MSG_CHARGEBACK = 13,
            MSG_EXCEED_DOWNLOAD = 14,
            MSG_MISUSED = 15
        }
    }
}
