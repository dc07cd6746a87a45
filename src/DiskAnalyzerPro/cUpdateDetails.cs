/*
 * Carries one update entry: name, source URL, local download path, sizes, ordering, type, SHA-1
 * string, version and mandatory flag, all as unchecked get/set properties. OpenInBrowser and
 * IsMandatoryUpdate are ints rather than bools, so their meaning rests on the values callers
 * store.
 */
namespace DiskAnalyzerPro {
    public class cUpdateDetails {
        private string m_UpdateName;
        private string m_UpdateUrl;
        private string m_LocalDownloadPath;
        /// <summary>
        /// Total and downloaded sizes are int, so neither can hold a value above 2,147,483,647.
        /// </summary>
        private int m_TotalSize;
        private int m_DownloadedSize;
        /// <summary>
        /// Kept under this spelling, and callers use the Secquence property name.
        /// </summary>
        private int m_Secquence;
        private int m_UpdateType;      
        private int m_OpenInBrowser;
        /// <summary>
        /// Stored as the given string; nothing here checks its format or compares it with a
        /// downloaded file.
        /// </summary>
        private string m_UpdateSha1;
        private int m_UpdateVersion;
        private int m_IsMandatoryUpdate;
        public string UpdateName {
            get => m_UpdateName;
            set => m_UpdateName = value;
        }
        public string UpdateUrl {
            get => m_UpdateUrl;
            set => m_UpdateUrl = value;
        }
        public string LocalDownloadPath {
            get => m_LocalDownloadPath;
            set => m_LocalDownloadPath = value;
        }
        public int TotalSize {
            get => m_TotalSize;
            set => m_TotalSize = value;
        }
        public int DownloadedSize {
            get => m_DownloadedSize;
            set => m_DownloadedSize = value;
        }
        public int Secquence {
            get => m_Secquence;
            set => m_Secquence = value;
        }
        public int UpdateType {
            get => m_UpdateType;
            set => m_UpdateType = value;
        }       
        public int OpenInBrowser {
            get => m_OpenInBrowser;
            set => m_OpenInBrowser = value;
        }
        public string UpdateSha1 {
            get => m_UpdateSha1;
            set => m_UpdateSha1 = value;
        }
        public int UpdateVersion {
            get => m_UpdateVersion;
            set => m_UpdateVersion = value;
        }
        public int IsMandatoryUpdate {
            get => m_IsMandatoryUpdate;
            set => m_IsMandatoryUpdate = value;
        }
    }
}
