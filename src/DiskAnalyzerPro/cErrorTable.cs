/*
 * Each value equals its constant's name. A mistyped id in a caller therefore fails at compile time
 * instead of writing an unknown id, and a logged id can be searched for as written. Ids that share
 * a stem but end in A or AA are distinct strings.
 */
namespace DiskAnalyzerPro
{
    /// <summary>
    /// Error ids written to the log; each id is its own name.
    /// </summary>
    public static class cErrorTable
    {
        public const string BORER_ADJ_A = "BORER_ADJ_A";
        public const string CHECK_UPDATE_INSTALLATION_DETAILS = "CHECK_UPDATE_INSTALLATION_DETAILS";
        public const string CHECK_UPDATE_INSTALLATION_DETAILS_A = "CHECK_UPDATE_INSTALLATION_DETAILS_A";
        public const string CHECK_UPDATE_INSTALLATION_DETAILS_AA = "CHECK_UPDATE_INSTALLATION_DETAILS_AA";
        public const string DAP_FORM_CONSTRUCTOR = "DAP_FORM_CONSTRUCTOR";
        public const string INITIALIZE_DAP_COMPONENTS = "INITIALIZE_DAP_COMPONENTS";
        public const string JAPANESE_ADJUST_A = "JAPANESE_ADJUST_A";
        public const string NOW_LINK_INSTALLER = "NOW_LINK_INSTALLER";
    }
}
