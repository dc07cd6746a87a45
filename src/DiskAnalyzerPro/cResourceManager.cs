/*
 * Turns each request for an interface text into a string key and looks that key up in the embedded
 * strings resource, in the language chosen in the scan settings. The named properties, the
 * table-and-id form, the enum form and GetResourceString all build a key and pass through
 * LoadString(string) to loadString, which asks the shared manager for the text in the culture that
 * Culture() picks. The manager is created on first use and then reused. The culture is worked out
 * again on each lookup, so a change of language applies from the next string fetched.
 */
using System;
using System.Globalization;
using System.Resources;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Serves the program's interface texts from the strings resource that ships inside the
    /// program (DiskAnalyzerPro/Strings.resx, embedded as DiskAnalyzerPro.Strings.resources).
    /// A key the resource does not hold comes back as the key itself.
    /// </summary>
    public static class cResourceManager
    {
        /// <summary>
        /// Each constant's value is its own name, so passing one to LoadString looks up the
        /// resource entry of that name; the same holds for every constant down to DAP_FORM_VERSION.
        /// </summary>
        public const string DAP_FORM_APPEXIT = "DAP_FORM_APPEXIT";
        public const string DAP_FORM_APPLICATION_PARTNUMBER = "DAP_FORM_APPLICATION_PARTNUMBER";
        public const string DAP_FORM_AT_HOME = "DAP_FORM_AT_HOME";
        public const string DAP_FORM_CACHE = "DAP_FORM_CACHE";
        public const string DAP_FORM_CHNGMARGIN = "DAP_FORM_CHNGMARGIN";
        public const string DAP_FORM_CLEAR_DRIVE_CACHE = "DAP_FORM_CLEAR_DRIVE_CACHE";
        public const string DAP_FORM_CPYTOFILDER = "DAP_FORM_CPYTOFILDER";
        public const string DAP_FORM_CUSTOMFILEDIALOG_CLICK = "DAP_FORM_CUSTOMFILEDIALOG_CLICK";
        public const string DAP_FORM_CUSTOMSEARCH_BTN = "DAP_FORM_CUSTOMSEARCH_BTN";
        public const string DAP_FORM_DESERIALIZE = "DAP_FORM_DESERIALIZE";
        public const string DAP_FORM_DOWNLOAD_PARTNER_NAME = "DAP_FORM_DOWNLOAD_PARTNER_NAME";
        public const string DAP_FORM_END_APPLICATION_PARTNUMBER = "DAP_FORM_END_APPLICATION_PARTNUMBER";
        public const string DAP_FORM_END_DOWNLOAD_PARTNER_NAME = "DAP_FORM_END_DOWNLOAD_PARTNER_NAME";
        public const string DAP_FORM_END_LAST_APPMODE = "DAP_FORM_END_LAST_APPMODE";
        public const string DAP_FORM_END_MACHINE_NAME = "DAP_FORM_END_MACHINE_NAME";
        public const string DAP_FORM_END_NEW_USER = "DAP_FORM_END_NEW_USER";
        public const string DAP_FORM_END_ORIGINALLOCATION = "DAP_FORM_END_ORIGINALLOCATION";
        public const string DAP_FORM_END_TIMEZONE = "DAP_FORM_END_TIMEZONE";
        public const string DAP_FORM_END_USER_HOME = "DAP_FORM_END_USER_HOME";
        public const string DAP_FORM_END_USER_INFO = "DAP_FORM_END_USER_INFO";
        public const string DAP_FORM_END_USER_PRO = "DAP_FORM_END_USER_PRO";
        public const string DAP_FORM_END_USER_TYPE = "DAP_FORM_END_USER_TYPE";
        public const string DAP_FORM_END_USER_TYPE_INFORMATION = "DAP_FORM_END_USER_TYPE_INFORMATION";
        public const string DAP_FORM_FOR_PROFESSIONAL = "DAP_FORM_FOR_PROFESSIONAL";
        public const string DAP_FORM_FREE_VERSION_LABEL = "DAP_FORM_FREE_VERSION_LABEL";
        public const string DAP_FORM_LAST_APPMODE = "DAP_FORM_LAST_APPMODE";
        public const string DAP_FORM_MACHINE_NAME = "DAP_FORM_MACHINE_NAME";
        public const string DAP_FORM_MARKET_FORM = "DAP_FORM_MARKET_FORM";
        public const string DAP_FORM_MAXIMIZE = "DAP_FORM_MAXIMIZE";
        public const string DAP_FORM_MENUHOME = "DAP_FORM_MENUHOME";
        public const string DAP_FORM_MINIMIZE = "DAP_FORM_MINIMIZE";
        public const string DAP_FORM_NEW_USER = "DAP_FORM_NEW_USER";
        public const string DAP_FORM_NOTIFY = "DAP_FORM_NOTIFY";
        public const string DAP_FORM_ORIGINAL_LAST_LOCATION = "DAP_FORM_ORIGINAL_LAST_LOCATION";
        public const string DAP_FORM_PHONE_SERIAL = "DAP_FORM_PHONE_SERIAL";
        public const string DAP_FORM_SAVED_ANALYSIS_AT_PATH = "DAP_FORM_SAVED_ANALYSIS_AT_PATH";
        public const string DAP_FORM_SAVEFILEDLG_FILTER = "DAP_FORM_SAVEFILEDLG_FILTER";
        public const string DAP_FORM_SAVEFILE_BUTCLICK = "DAP_FORM_SAVEFILE_BUTCLICK";
        public const string DAP_FORM_SERIALIZE = "DAP_FORM_SERIALIZE";
        public const string DAP_FORM_TIMEZONE = "DAP_FORM_TIMEZONE";
        public const string DAP_FORM_TREEVIEWCONTEXT = "DAP_FORM_TREEVIEWCONTEXT";
        public const string DAP_FORM_TREEVIEW_OPEN = "DAP_FORM_TREEVIEW_OPEN";
        public const string DAP_FORM_TREEVIEW_SELECT = "DAP_FORM_TREEVIEW_SELECT";
        public const string DAP_FORM_USER_INFORMATION = "DAP_FORM_USER_INFORMATION";
        public const string DAP_FORM_USER_PHONE = "DAP_FORM_USER_PHONE";
        public const string DAP_FORM_USER_TYPE = "DAP_FORM_USER_TYPE";
        public const string DAP_FORM_USER_TYPE_INFORMATION = "DAP_FORM_USER_TYPE_INFORMATION";
        public const string DAP_FORM_UUID = "DAP_FORM_UUID";
        public const string DAP_FORM_VERSION = "DAP_FORM_VERSION";

        /// <summary>
        /// Null until CoreResourceMgr is first read; after that it holds the one manager that every
        /// lookup shares.
        /// </summary>
        private static ResourceManager coreResourceMgr;

        /// <summary>The manager over the program's strings resource.</summary>
        public static ResourceManager CoreResourceMgr
        {
            get
            {
                // Creating the manager does not load any texts; the resource is read only when
                // GetString first asks for a key.
                if (coreResourceMgr == null)
                    coreResourceMgr = new ResourceManager("DiskAnalyzerPro.Strings", typeof(cResourceManager).Assembly);
                return coreResourceMgr;
            }
        }

        public static string PleaseWait
        {
            // Looked up again on each read rather than stored, so the text follows the language
            // that is chosen at that moment.
            get { return LoadString("PleaseWait"); }
        }

        public static string Start
        {
            get { return LoadString("Start"); }
        }

        public static string LoadString(string key)
        {
            return loadString(key, CoreResourceMgr);
        }

        /// <summary>Entry <paramref name="id"/> of string table <paramref name="table"/>, stored under the key "table_id".</summary>
        public static string LoadString(string table, int id)
        {
            // The key is the table name, an underscore and the number, so table "Errors" with id
            // 12 gives the key "Errors_12".
            return LoadString(table + "_" + id);
        }

        public static string LoadString(cEnums.eResourceString id)
        {
            // The key is the enum member's name; a number with no defined member gives its digits
            // as the key.
            return LoadString(id.ToString());
        }

        public static string GetResourceString(string key)
        {
            // Same result as LoadString(string).
            return LoadString(key);
        }

        /// <summary>The text of <paramref name="key"/> in <paramref name="mgr"/> for the chosen language, or the key itself when there is none.</summary>
        public static string loadString(string key, ResourceManager mgr)
        {
            // GetString falls back from the given culture to its parent cultures and then to the
            // neutral texts, and returns null only when none of them holds the key.
            string text = mgr.GetString(key, Culture());
            // A missing key shows up on screen as its own name rather than as an empty text or an
            // exception.
            return text ?? key;
        }

        // The culture of the language picked in the scan settings; the neutral texts when none is picked or the code names no culture.
        private static CultureInfo Culture()
        {
            // Read on every lookup, so nothing here has to be reset when the language setting
            // changes.
            string code = cGlobalSettings.oScanSettings.LanguageCode;
            if (string.IsNullOrEmpty(code))
                return CultureInfo.InvariantCulture;
            try
            {
                // An unrecognised name throws CultureNotFoundException, which the catch below
                // turns into the neutral texts instead of letting the lookup fail.
                return CultureInfo.GetCultureInfo(code);
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
    }
}
