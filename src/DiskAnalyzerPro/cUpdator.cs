/*
 * Checks a set of update servers for a newer build, downloads and verifies the installer, and then
 * starts it; it also reads support phone numbers and a product list from server INI files.
 * CheckForUpdate gets the INI text, either from a short-lived cached copy in
 * LsLastUpdateCheckedStatus or from the servers, writes it lowercased to a temp file, compares its
 * ClientInfo version with the running one and fills UpdateCollection. StartDownloadUpdates must
 * run after it, because it works only from that collection: it drives DownloadUpdateFiles with
 * nested retries, switches servers through GetDownloadServer and re-runs CheckForUpdate, and
 * InstallDownloadedUpdates then launches the installer. The download loops poll the Stop and Pause
 * flags between chunks, and every progress event reuses the one shared oUpdateProgressClass
 * object.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration;
using System.Net.NetworkInformation;
using System.Threading;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.XPath;

namespace DiskAnalyzerPro
{
    public class cUpdator
    {
        private string sUrl;
        /// <summary>
        /// Query text appended directly to each server URL in CheckForUpdate. No separator is
        /// added, so any '?' or '&amp;' must be part of this value itself.
        /// </summary>
        private string sCheckUpdateArgs;
        private uint nCurrentVersion=0;
        private string sProductName;
        private string sAppId;
        private string sMachineID;
        private int nDaysLeft;
        private string sAdvUpdateParams;
        /// <summary>
        /// Set through Stop. DownloadUpdateFiles checks it before and between items, and the
        /// download loops check it after each 16 KB read; either way the result is DownloadAborted.
        /// Nothing in this class sets it back to false after the constructor, so a caller that
        /// stops a run must clear it before starting another.
        /// </summary>
        private bool bStop;
        /// <summary>
        /// Set through Pause. While it is true, the download loops sleep in 200 ms steps between
        /// chunks, keeping the connection and file open, and they carry on with the next read once
        /// it is cleared.
        /// </summary>
        private bool bPause;
        private string LocalDownloadPath;
        private string sVersionDate;
        /// <summary>
        /// Zeroed together with nTotalSize at the start of each update item in DownloadUpdateFiles.
        /// </summary>
        private long nDownloadedSize;
        private long nTotalSize;
        private string InstallerFiles;
        private Thread thdProgressUpdate;
        private int numberofupdates;
        private int CurrentIndexForExtract;

        private static int m_DefaultPort;
        /// <summary>
        /// Work list shared by the check, download and install steps. CheckForUpdate clears it on
        /// every call and adds at most one application entry, DownloadUpdateFiles walks it in
        /// order, and InstallDownloadedUpdates runs the first application or directory entry. An
        /// empty list makes the download step report DownloadError.
        /// </summary>
        private List<DiskAnalyzerPro.cUpdateDetails> UpdateCollection = new List<DiskAnalyzerPro.cUpdateDetails>();
        private int installValue;
        public cUpdateInstall oUpdateInstall = new cUpdateInstall();
        public cUtils oUtils = new cUtils();

        #region Declarations

        /// <summary>
        /// Single progress object reused by every event raiser. Each call overwrites its message
        /// and counters before invoking the handler, so a handler that keeps the reference sees the
        /// values change later. StartDownloadUpdates also reads its CustomMessage as the text of
        /// the finished event.
        /// </summary>
        public cProgressArgs oUpdateProgressClass = null;

        private delegate void NoArgHandler();
	    private delegate void TextHandler(string text);
        private delegate void FilesReadHandler(int filesRead, int totalFiles);

        public event delUpdateInitalized oShowUpdateInitializedEvent;
        public event delUpdateProgress oShowUpdateProgress;
        public event delUpdateTotalInitialized oShowUpdateTotalInitializedEvent;
        public event delUpdateTotalProgress oShowUpdateTotalProgress;
        public event delUpdateFinished oShowUpdateFinishedEvent;
        public event delUpdateInstallStatus oShowUpdateInstallEvent;

        /// <summary>
        /// Gate for the progress, install and finished events raised outside CheckForUpdate. The
        /// parameterless CheckForUpdate sets it to true; the overloads that take a bool use their
        /// own parameter and leave this field as it was.
        /// </summary>
        public bool _RaiseEvents=true;
        // To check for all server with Ini first activity
        public List<cUpdateAvaiableDetails> LsLastUpdateCheckedStatus = new List<cUpdateAvaiableDetails>();
        /// <summary>
        /// Replaced each time CheckForUpdate parses a downloaded or cached INI. This happens before
        /// the version comparison, so it is set even when no update is found. Pass it to
        /// UpdateTelephoneNo to apply it.
        /// </summary>
        public cPhoneNoDetails PhoneDetails;

        #endregion

        #region Properties



        public string CurrentVersionDate
        {
            get { return sVersionDate; }
            set { sVersionDate = value; }
        }

        /// <summary>
        /// If there is no internet and already few updated version has been downloaded,
        /// then save path will be used to choose locally downloaded version - only latest will
        /// be considered
        /// </summary>
        public string LocalSavePath
        {
            get { return LocalDownloadPath; }
            set { LocalDownloadPath = value; }
        }

        public string UpdateUrl
        {
            get { return sUrl; }
            set { sUrl = value; }
        }

        public string UpdateParams
        {
            get { return sCheckUpdateArgs; }
            set { sCheckUpdateArgs = value; }
        }

        public uint CurrentUpdateVersion
        {
            get { return nCurrentVersion; }
            set { nCurrentVersion = value; }
        }

        public string ProductName
        {
            get { return sProductName; }
            set { sProductName = value; }
        }

        public string ApplicationId
        {
            get { return sAppId; }
            set { sAppId = value; }
        }

        public string MachineID
        {
            get { return sMachineID; }
            set { sMachineID = value; }
        }

        public int DaysLeft
        {
            get { return nDaysLeft; }
            set { nDaysLeft = value; }
        }

        public string UpdateParamsAdvanced
        {
            get { return sAdvUpdateParams; }
            set { sAdvUpdateParams = value; }
        }

        /// <summary>
        /// Polled, not awaited: a new value takes effect at the next check in a download loop,
        /// after the current read completes.
        /// </summary>
        public bool Stop
        {
            get { return bStop; }
            set { bStop = value; }
        }

        public bool Pause
        {
            get { return bPause; }
            set { bPause = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Field initializers run before this body, so oUtils already exists when it supplies the
        /// local download folder. sAppId is loaded from the application version string and sUrl
        /// from global settings. The download folder is not created here; it is created on demand
        /// when an update entry is built.
        /// </summary>
        public cUpdator()
        {
            InstallerFiles = string.Empty;
            UpdateCollection = new List<cUpdateDetails>();

            sAppId = cGlobalSettings.GetApplicationVersion();
            sUrl = cGlobalSettings.GetUpdateUrl();

            LocalDownloadPath = oUtils.GetUpdatePath();

            bPause = false;
            bStop = false;
            LsLastUpdateCheckedStatus.Clear();
        }

        #endregion

        #region CheckForUpdate

        /// <summary>
        /// Check for available updates to download
        /// </summary>
        /// <returns></returns>
        public cEnums.eUpdateStatus CheckForUpdate()
        {
            // Turns the event gate on for the public no-argument entry point, so the progress and
            // finished events raised later in the same run also fire.
            _RaiseEvents = true;
            return CheckForUpdate(_RaiseEvents);
        }
        /// <summary>
        /// The parameter shadows the _RaiseEvents field. It only controls the events raised inside
        /// CheckForUpdate, and the field keeps whatever value it had. This overload always checks
        /// all servers.
        /// </summary>
        public cEnums.eUpdateStatus CheckForUpdate(bool _RaiseEvents)
        {
            return CheckForUpdate(_RaiseEvents, cEnums.eCheckForUpdateType.Check_All_Servers);
        }

        /// <summary>
        /// Check Lastmodified ini details using webclient request from last update checked status
        /// </summary>
        /// <param name="sIniDetails"></param>
        /// <returns></returns>
        public bool GetLastModifiedIniDetails(out string sIniDetails)
        {
            // Returns true with the cached INI text when the single cached entry is younger than
            // the configured number of minutes. For example, with a 10-minute limit an entry
            // checked 4 minutes ago is reused, while one checked 12 minutes ago is dropped and
            // false is returned with an empty string. An empty cache also gives false.
            sIniDetails = string.Empty;
            bool IsFromCache = false;

            try
            {
                // Reset cache once the cache time has elapsed
                if (LsLastUpdateCheckedStatus.Count > 0)
                {
                    // Only the first entry is consulted; this class never stores more than one.
                    if (DateTime.Now.Subtract(LsLastUpdateCheckedStatus[0].LastCheckTime).TotalMinutes < cGlobalSettings.LAST_CHECK_UPDATE_STATUS_CACHE_IN_MINUTES)
                    {
                        sIniDetails = LsLastUpdateCheckedStatus[0].IniDetails;
                        IsFromCache = true;
                    }
                    else
                    {
                        // Clearing stale data here means the next successful download in
                        // CheckForUpdate re-creates the entry with a fresh timestamp.
                        LsLastUpdateCheckedStatus.Clear();
                    }
                }
            }
            catch (Exception exe)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::GetLastModifiedIniDetails - Exception occured", exe);
            }
            return IsFromCache;
        }
        /// <summary>
        /// Sends a request that bypasses every cache layer and returns the open response, which the
        /// caller owns and must close. A WebException from GetResponse (timeout, name resolution
        /// failure, HTTP error status) is not caught here and reaches the caller.
        /// </summary>
        public WebResponse GetResponseNoCache(Uri uri, int nTimeOutInMilliSecond)
        {
            WebRequest request = WebRequest.Create(uri);
            
            // Load Proxy From Global Settings
            request.Proxy = oUtils.LoadProxySettings();

            // If a valid time out is received then use that timeout for the request
            if (nTimeOutInMilliSecond > 0)
            {
                // A value of zero or less keeps the request's default timeout, which is 100
                // seconds for HTTP requests. DownloadWebPage passes 0 and DownloadFile2 passes
                // 20000.
                request.Timeout = nTimeOutInMilliSecond;
            }
            // NoCacheNoStore sends the request to the server and keeps the reply out of the local
            // cache, so a repeated check sees the current INI rather than a stored copy.
            System.Net.Cache.HttpRequestCachePolicy noCachePolicy =
                                new System.Net.Cache.HttpRequestCachePolicy(
                                    System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
            request.CachePolicy = noCachePolicy;
            WebResponse httprequestresponse = request.GetResponse();

            // Reports on the console whether the reply came from a cache; with the policy above
            // this is expected to print false.
            Console.WriteLine("IsFromCache? {0}", httprequestresponse.IsFromCache);
            return httprequestresponse;

        }
        /// <summary>
        /// Main check: clears UpdateCollection, gets the INI text from the cache or the servers,
        /// saves it lowercased to updates.tmp, reads ClientInfo and decides the status. Any
        /// exception, such as a malformed version string or a non-numeric filesize, is logged and
        /// reported as ConnectionError, which is the same value used when no server answers.
        /// </summary>
        public cEnums.eUpdateStatus CheckForUpdate(bool bRaiseEvents, cEnums.eCheckForUpdateType eCheckUpdateType)
        {
            try
            {
                if (oShowUpdateInitializedEvent != null)
                {
                    if (bRaiseEvents)
                        oShowUpdateInitializedEvent(cResourceManager.LoadString("TEXT_CHECKING_NEW_VERSIONS"), true);
                }

                // Cleared first so that a failed or up-to-date check leaves no stale entry for
                // StartDownloadUpdates to download.
                UpdateCollection.Clear();

                string sIniData = string.Empty;
                // The server type selects which URLs are tried. StartDownloadUpdates passes one
                // specific server when it switches after failed downloads.
                List<string> objUrlCollection = oUtils.GetUpdateUrlCollection(eCheckUpdateType);

                // A fresh cached copy skips the network entirely, even when a different server
                // type was requested. This is why StartDownloadUpdates clears the cache before it
                // rechecks a specific server.
                bool bResult = GetLastModifiedIniDetails(out sIniData);

                if (!bResult)
                {
                    // Tries every URL in order, for up to MAX_NO_OF_INI_RETRY_DOWNLOAD rounds, and
                    // stops at the first success. For example, with 3 rounds and 2 URLs there are
                    // at most 6 requests, with a sleep after each failed round, the last one
                    // included.
                    for (int n = 0; n < cGlobalSettings.MAX_NO_OF_INI_RETRY_DOWNLOAD; n++)
                    {
                        foreach (string sUrlReceived in objUrlCollection)
                        {
                            // On failure DownloadWebPage puts the exception text in sIniData and
                            // returns false, so that text is neither cached nor parsed.
                            if (DownloadWebPage(sUrlReceived + sCheckUpdateArgs, out sIniData))
                            {
                                // Replaces any previous entry so the cache holds exactly one
                                // record: the URL that answered, its INI text and the time.
                                // StartDownloadUpdates later uses that URL to choose the same
                                // server for the download.
                                LsLastUpdateCheckedStatus.Clear();
                          
                                LsLastUpdateCheckedStatus.Add(new cUpdateAvaiableDetails() 
                                {
                                    isIniChecked = true,
                                    IniFoundFromURL = sUrlReceived,
                                    IniDetails = sIniData,
                                    LastCheckTime = DateTime.Now
                                });

                                bResult = true;
                                break;
                            }
                        }
                        if (bResult) break;
                        // The pause comes only after a whole round of URLs fails, not between
                        // individual URLs.
                        Thread.Sleep(cGlobalSettings.SLEEP_TIME_INBETWEEN_INI_RETRY);
                    }
                }


                if (!bResult)
                {
                    if (oShowUpdateFinishedEvent != null)
                    {
                        if (bRaiseEvents)
                            oShowUpdateFinishedEvent(cResourceManager.LoadString("TEXT_NO_SIGNAL"), true, false);
                    }
                    return cEnums.eUpdateStatus.ConnectionError;
                }

                string iniPath = Path.Combine(oUtils.getAppDataApplicationPath(), "updates.tmp");

                // The INI text is written lowercased before parsing, so every key and value read
                // below, url and sha1 included, is lowercase. The file is recreated on each check
                // and is also read by ReadPhoneSection.
                var tempFile = new FileStream(iniPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamWriter updFile = new StreamWriter(tempFile);
                // Update File
                updFile.Write(sIniData.ToLower());

                // Close the update file
                updFile.Close();
                tempFile.Close();

                // Client Information
                int nVersionDate = 0;
                int.TryParse(cWin32APIs.IniReadValue("ClientInfo", "date", iniPath), out nVersionDate);

                string sClientVer = string.Empty; //Option to latest updation based on configuration settings

                sClientVer = cWin32APIs.IniReadValue("ClientInfo", "version", iniPath);

                // A local version string that System.Version cannot parse throws here, and the
                // check ends as ConnectionError.
                Version updatedVersion = new Version(cGlobalSettings.GetApplicationVersion());
                Version latestVersion = new Version(string.IsNullOrEmpty(sClientVer) ? "0.0.0.0" : sClientVer);

                // Read the phone number details
                PhoneDetails = ReadPhoneSection(iniPath);

                if (latestVersion > updatedVersion)
                {
                    cUpdateDetails pUpdateDetail = new cUpdateDetails();

                    pUpdateDetail.UpdateUrl = cWin32APIs.IniReadValue("ClientInfo", "url", iniPath);
                    // Convert.ToInt32 throws FormatException for an empty or non-numeric filesize,
                    // and the outer catch turns that into ConnectionError. The same applies to
                    // openInBrowser below.
                    pUpdateDetail.TotalSize = Convert.ToInt32(cWin32APIs.IniReadValue("ClientInfo", "filesize", iniPath));
                    pUpdateDetail.UpdateSha1 = Convert.ToString(cWin32APIs.IniReadValue("ClientInfo", "sha1", iniPath));
                    pUpdateDetail.OpenInBrowser = Convert.ToInt32(cWin32APIs.IniReadValue("ClientInfo", "openInBrowser", iniPath));

                    int ismandatorycheckerupdation=0;

                    // A missing or non-numeric ismandatory value parses as 0, which means not
                    // mandatory.
                    int.TryParse(cWin32APIs.IniReadValue("ClientInfo", "ismandatory", iniPath), out ismandatorycheckerupdation);
                    pUpdateDetail.IsMandatoryUpdate = ismandatorycheckerupdation;

                    pUpdateDetail.UpdateType = (int)cEnums.eUpdateType.eApplication;
                    pUpdateDetail.Secquence = 1;

                    // The file name is the text after the last slash, so ".../kit/setup_2.exe"
                    // gives "setup_2.exe". A URL with no slash gives the whole string, because
                    // LastIndexOf returns -1 and Substring then starts at 0.
                    string sUpdateName = pUpdateDetail.UpdateUrl.Substring(pUpdateDetail.UpdateUrl.LastIndexOf("/") + 1);

                    // Created here because the entry's local path is built inside this folder and
                    // the download later writes to that path.
                    if (!Directory.Exists(LocalDownloadPath))
                        Directory.CreateDirectory(LocalDownloadPath);

                    pUpdateDetail.LocalDownloadPath = Path.Combine(LocalDownloadPath, sUpdateName);
                    pUpdateDetail.UpdateName = sUpdateName;

                    this.UpdateCollection.Add(pUpdateDetail);
                    pUpdateDetail = null;
                }
                else
                {
                    return cEnums.eUpdateStatus.UptoDate;
                }
                // Status table for the first entry. openInBrowser 1 with ismandatory 1 gives
                // UpdateBrowserMandatory; 1 with 0 gives UpdateBrowser; 0 with 1 gives
                // UpdateMandatory; 0 with 0 gives NewUpdateAvailable. Any value other than 1
                // counts as 0.
                if (UpdateCollection.Count > 0)
                {
                    if (UpdateCollection[0].UpdateType == (int)cEnums.eUpdateType.eApplication)
                    {
                        if (UpdateCollection[0].OpenInBrowser == 1)
                        {
                            if (UpdateCollection[0].IsMandatoryUpdate == 1)
                            {
                                return cEnums.eUpdateStatus.UpdateBrowserMandatory;
                            }
                            else
                            {
                                return cEnums.eUpdateStatus.UpdateBrowser;
                            }
                        }
                        else
                        {
                            if (UpdateCollection[0].IsMandatoryUpdate == 1)
                            {
                                return cEnums.eUpdateStatus.UpdateMandatory;
                            }
                            else
                            {
                                return cEnums.eUpdateStatus.NewUpdateAvailable;
                            }
                        }
                    }
                    return cEnums.eUpdateStatus.NewUpdateAvailable;
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::Exception occured", exx);
                return cEnums.eUpdateStatus.ConnectionError;
            }

            return cEnums.eUpdateStatus.ConnectionError;
        }

        /// <summary>
        /// Reads the primary number and the alternate-number section from the temp INI through
        /// cIniFile. The result object is created before any parsing, so an exception part way
        /// through still returns a partly filled object (the error is logged) rather than null.
        /// Null is returned only if creating cPhoneNoDetails itself throws.
        /// </summary>
        public cPhoneNoDetails ReadPhoneSection(string TempPathForUpdate)
        {
            cPhoneNoDetails PhoneDetails = null;
            try
            {
                 PhoneDetails = new cPhoneNoDetails();

                cIniFile oIniReader = new cIniFile(TempPathForUpdate);

                // The same constant is used as both the section name and the key name.
                PhoneDetails.DefaultPhoneNo = Convert.ToString(oIniReader.IniReadValue(cGlobalSettings.sSECTION_PRIMARY_PHONE_NO, cGlobalSettings.sSECTION_PRIMARY_PHONE_NO));
                var valuesCollection = oIniReader.GetSectionValuesAsList(cGlobalSettings.sSECTION_ALTERNATE_PHONE_NO);

                // Only the values of the section are kept; the keys are discarded.
                List<string> phoneCollection = valuesCollection.Select(x => x.Value).ToList();

                if (phoneCollection.Count > 0)
                {
                    // Left null when the section has no values; UpdateTelephoneNo checks for that.
                    PhoneDetails.PhoneListForUpdate = new Dictionary<string, string>();
                    phoneCollection.ForEach(x =>
                    {
                        // Values are kept only if they contain '=', and are then split on ':'. The
                        // first piece becomes the lookup key and the second the number; any
                        // further pieces are ignored. A value with '=' but no ':' has no second
                        // piece, so phones[1] throws and the outer catch ends parsing with the
                        // entries added so far.
                        if (x.IndexOf("=") > -1)
                        {
                            string[] phones = x.Split(new Char[] { ':' });
                            // With duplicate keys the first entry wins; later ones are skipped
                            // instead of throwing.
                            if (!PhoneDetails.PhoneListForUpdate.ContainsKey(phones[0]))
                            {
                                PhoneDetails.PhoneListForUpdate.Add(phones[0], phones[1]);
                            }
                        }
                    
                    });
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::ReadPhoneSection - Exception Occured",exx);
            }
            return PhoneDetails;
        }

        /// <summary>
        /// Once downloading is completed and before Inititalization OR Runtime - 
        /// Final telephonic update (On HTTP connect timeout, it will not downlaod too)
        /// </summary>
        /// <param name="m_PhoneDetails"></param>
        /// <returns></returns>
        public bool UpdateTelephoneNo(cPhoneNoDetails m_PhoneDetails)
        {
            // Picks a number using the key stored in the user registry. An empty stored value
            // gives the default number; otherwise the default is used unless the alternate list
            // has that key, for example stored "k2" with list {k2: x} selects x. If the choice is
            // non-empty and differs from the stored value, it is written to the registry and true
            // is returned. Null input, an empty choice or no change return false, and exceptions
            // are logged.
            bool bPhoneNoUpdated = false;
            try
            {
                if (m_PhoneDetails == null)
                    return false;
                string sCustomerNoToBeUpdated = string.Empty;

                // Read Phone Number from register
                string sRegUpdateNo = Convert.ToString(cGlobalSettings.GetUserAppDataRegistryValue(cGlobalSettings.GV_APP_UPDATE_TELEPHONE, string.Empty));

                if (string.IsNullOrEmpty(sRegUpdateNo))
                {
                    sCustomerNoToBeUpdated = m_PhoneDetails.DefaultPhoneNo;
                }
                else
                {
                    sCustomerNoToBeUpdated = m_PhoneDetails.DefaultPhoneNo;
                    if (m_PhoneDetails.PhoneListForUpdate != null && m_PhoneDetails.PhoneListForUpdate.Count > 0)
                    {
                        if (m_PhoneDetails.PhoneListForUpdate.ContainsKey(sRegUpdateNo))
                        {
                            sCustomerNoToBeUpdated = m_PhoneDetails.PhoneListForUpdate[sRegUpdateNo];
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sCustomerNoToBeUpdated))
                {
                    // Comparing with the stored value means no registry write happens, and false
                    // is returned, when the choice equals what is already stored.
                    if (sRegUpdateNo != sCustomerNoToBeUpdated)
                    {
                        bPhoneNoUpdated = true;
                        // Written to two registry locations; the lookup above reads only the user
                        // AppData one.
                        cGlobalSettings.SetRegistryValue(cGlobalSettings.GV_APP_UPDATE_TELEPHONE, sCustomerNoToBeUpdated, RegistryValueKind.String);
                        cGlobalSettings.SetUserAppDataRegistryValue(cGlobalSettings.GV_APP_UPDATE_TELEPHONE, sCustomerNoToBeUpdated,RegistryValueKind.String);
                    }
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::UpdateTelephoneNo - Exception occured while fetching Registry value", exx);
            }
            return bPhoneNoUpdated;
        }

    
        /// <summary>
        /// Builds one update entry from an INI section. When nIndex &gt; 0 the index is appended to
        /// every key, so nIndex 2 reads version2, url2, filesize2 and sha12, while 0 reads the
        /// plain keys. A parse failure is logged and the partly filled entry is still returned, so
        /// the return value alone does not show whether parsing finished.
        /// </summary>
        public cUpdateDetails GetDetailsFromINI(string section, string TempPathForUpdate, cEnums.eUpdateType nUpdateType, int nIndex,int sequence)
        {
            cUpdateDetails pUpdateDetails = new cUpdateDetails();

            try
            {
                // Convert.ToInt32 throws on an empty or non-numeric value, which leaves all the
                // remaining fields unset.
                pUpdateDetails.UpdateVersion = Convert.ToInt32(cWin32APIs.IniReadValue(section, "version" + (nIndex > 0 ? nIndex.ToString() : string.Empty), TempPathForUpdate));
                pUpdateDetails.UpdateUrl = cWin32APIs.IniReadValue(section, "url" + (nIndex > 0 ? nIndex.ToString() : string.Empty), TempPathForUpdate);
                pUpdateDetails.TotalSize = Convert.ToInt32(cWin32APIs.IniReadValue(section, "filesize" + (nIndex > 0 ? nIndex.ToString() : string.Empty), TempPathForUpdate));
                pUpdateDetails.UpdateType = (int)nUpdateType;
                pUpdateDetails.UpdateSha1 = Convert.ToString(cWin32APIs.IniReadValue(section, "sha1" + (nIndex > 0 ? nIndex.ToString() : string.Empty), TempPathForUpdate));
                pUpdateDetails.Secquence = sequence;

                string sUpdateName = string.Empty;
                sUpdateName = pUpdateDetails.UpdateUrl.Substring(pUpdateDetails.UpdateUrl.LastIndexOf("/") + 1);

                if (!Directory.Exists(LocalDownloadPath))
                    Directory.CreateDirectory(LocalDownloadPath);

                pUpdateDetails.LocalDownloadPath = Path.Combine(LocalDownloadPath, sUpdateName);
                pUpdateDetails.UpdateName = sUpdateName;
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::GetDetailsFromINI - Exception occured while parsing ini details", exx);
            }

            return pUpdateDetails;
        }


        /// <summary>
        /// Downloads and installs whatever CheckForUpdate put in UpdateCollection, or opens the
        /// browser for browser-type updates. Returns true only when the download and install
        /// succeeded or the browser was launched. An empty collection attempts nothing and returns
        /// false. The finished event is raised at the end when it has a subscriber and _RaiseEvents
        /// is set.
        /// </summary>
        public bool StartDownloadUpdates()
        {
            bool bSucessFull = false;

            cEnums.eDownloadStatus eNetStatus;

            try
            {
                // Created up front because the finished event below reads its CustomMessage even
                // when no download ran.
                if (oUpdateProgressClass == null)
                    oUpdateProgressClass = new cProgressArgs();

                // Use Initial server we connected to for download too -> to perform all tasks 
                cEnums.eCheckForUpdateType eDownloadServer = LsLastUpdateCheckedStatus == null || LsLastUpdateCheckedStatus.Count == 0 ? cEnums.eCheckForUpdateType.Check_Primary_Server:
                                                       oUtils.GetUrlServerType(LsLastUpdateCheckedStatus[0].IniFoundFromURL);

                // eDownloadServer above starts as the server type that answered the last check, or
                // the primary server when nothing is cached. GetDownloadServer starts from it when
                // switching servers.
                int TotalUpdates = UpdateCollection.Count;


                if (TotalUpdates > 0)
                {
                    // Browser-type updates are never downloaded by this class; their URL is handed
                    // to the shell instead.
                    if (UpdateCollection[0].OpenInBrowser == 1)
                    {
                        Uri browserUri;
                        // Only absolute http or https addresses are launched. An INI url that
                        // holds a local path or another scheme is logged and treated as a failure
                        // instead of being passed to Process.Start.
                        if (Uri.TryCreate(UpdateCollection[0].UpdateUrl, UriKind.Absolute, out browserUri) &&
                            (browserUri.Scheme == Uri.UriSchemeHttp || browserUri.Scheme == Uri.UriSchemeHttps))
                        {
                            // Process.Start with a web address opens it in the default browser
                            // through the shell. The URL is lowercase, because CheckForUpdate
                            // lowercased the whole INI.
                            System.Diagnostics.Process.Start(browserUri.AbsoluteUri);
                            bSucessFull = true;
                        }
                        else
                        {
                            cGlobalSettings.oLogger.WriteLog("cUpdator::StartDownloadUpdates, Update url is not a web address : " + UpdateCollection[0].UpdateUrl, false);
                            bSucessFull = false;
                        }
                    }
                    else
                    {
                        // Two-level retry. The inner loop repeats the download on the current
                        // server up to DOWNLOAD_SITE_RETRY_WITH_SAME_SERVER times, but only while
                        // the result is DownloadError or the list is empty; any other status ends
                        // both loops. When the inner loop gives up, the outer loop (up to
                        // MAX_RETRY_KIT_FILE_DOWNLOADS passes) switches server and re-runs the
                        // check. With 3 outer and 2 inner retries and a server that never answers,
                        // there are at most 6 download attempts.
                        bool bMandatoryUpdateFailed = false;

                        // Download with retires and change servers possibility
                        for (int nRetry = 1; nRetry <= cGlobalSettings.MAX_RETRY_KIT_FILE_DOWNLOADS; nRetry++) 
                        {
                            for (int nDownLoadRetry = 0; nDownLoadRetry < cGlobalSettings.DOWNLOAD_SITE_RETRY_WITH_SAME_SERVER; nDownLoadRetry++)
                            {
                                // The list is empty when the re-check after a server switch found
                                // no update or reached no server. This counts as a failure and
                                // moves straight on to the next server.
                                if (UpdateCollection.Count == 0)
                                {
                                    bSucessFull = false;
                                    bMandatoryUpdateFailed = true;
                                    break;
                                }

                                // Runs the whole per-item download, SHA check and install; its
                                // status decides whether to retry.
                                eNetStatus = DownloadUpdateFiles();

                                if (oUpdateProgressClass == null)
                                    oUpdateProgressClass = new cProgressArgs();

                                // Only DownloadError keeps bMandatoryUpdateFailed set and so
                                // causes another attempt. Partial, aborted, install-error and
                                // low-disk results stop retrying and report failure.
                                switch (eNetStatus)
                                {
                                    case cEnums.eDownloadStatus.DownloadSucessFull:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_DOWNLOAD_COMPLETED");

                                        bSucessFull = true;
                                        bMandatoryUpdateFailed = false;
                                        break;

                                    case cEnums.eDownloadStatus.DownloadError:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_NO_SIGNAL");

                                        bMandatoryUpdateFailed = true;
                                        bSucessFull = false;
                                        break;

                                    case cEnums.eDownloadStatus.PartialDownload:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_PARTIAL_FILE_DOWNLOADED");

                                        bMandatoryUpdateFailed = false;
                                        bSucessFull = false;
                                        break;

                                    case cEnums.eDownloadStatus.DownloadAborted:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_UPDATE_ABORTED_DOWNLOAD");

                                        bMandatoryUpdateFailed = false;
                                        bSucessFull = false;
                                        break;

                                    case cEnums.eDownloadStatus.InstallError:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_ERROR_INSTALLING_UPDATES");
                                        
                                        bMandatoryUpdateFailed = false;
                                        bSucessFull = false;
                                        break;

                                    // This case leaves bSucessFull unchanged. It is false here,
                                    // because a success would already have ended the loops.
                                    case cEnums.eDownloadStatus.DownloadFailed_LowDiskSpace:
                                        oUpdateProgressClass.CustomMessage = cResourceManager.LoadString("TEXT_UPDATES_DISKFULL");

                                        bMandatoryUpdateFailed = false;
                                        break;
                                }

                                // The finished event reads this flag together with the message set
                                // above.
                                oUpdateProgressClass.PrintOnNewLine = true;

                                // Waits between attempts on the same server, and only after a
                                // DownloadError.
                                if (bMandatoryUpdateFailed)
                                {
                                    cGlobalSettings.oLogger.WriteLog("cUpdator::StartDownloadUpdates, Mandatory object download failed for index : " + nDownLoadRetry, false);
                                    Thread.Sleep(cGlobalSettings.SLEEP_TIME_INBETWEEN_INI_RETRY);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Leaves the outer loop on success or on any result that is not
                            // retried.
                            if (!bMandatoryUpdateFailed || bSucessFull)
                            {
                                break;
                            }
                            // No server switch after the last pass, because no further attempt
                            // would use it.
                            if (nRetry < cGlobalSettings.MAX_RETRY_KIT_FILE_DOWNLOADS)
                            {
                                cGlobalSettings.oLogger.WriteLog("cUpdator::DownloadUpdates, Mandatory updates failed in all servers trying for Primary Server : " + (nRetry % 2 == 0 ? cEnums.eCheckForUpdateType.Check_Primary_Server.ToString() : cEnums.eCheckForUpdateType.Check_Alternate_Server_1.ToString()), false);

                                // Re write to force check for alternate url too (in loop of retry with 2 alternative url too)
                                try
                                {
                                    // Use last resolved server and try to resolve with alternative url
                                    eDownloadServer = GetDownloadServer(eDownloadServer);

                                    // GetDownloadServer has advanced one step, e.g.
                                    // Check_Primary_Server becomes Check_Alternate_Server_1. If
                                    // the cached entry is still fresh, the next server is computed
                                    // again from the URL that served the cache. The cache is then
                                    // cleared so that CheckForUpdate below downloads the INI from
                                    // the chosen server instead of reusing the cached text.
                                    if (LsLastUpdateCheckedStatus.Count > 0)
                                    {
                                        if (DateTime.Now.Subtract(LsLastUpdateCheckedStatus[0].LastCheckTime).TotalMinutes < cGlobalSettings.LAST_CHECK_UPDATE_STATUS_CACHE_IN_MINUTES)
                                        {
                                            eDownloadServer = GetDownloadServer(oUtils.GetUrlServerType(LsLastUpdateCheckedStatus[0].IniFoundFromURL));
                                        }

                                        // Remove all the possibilities
                                        LsLastUpdateCheckedStatus.Clear();
                                    }
                                }
                                
                                catch (Exception exeSrc)
                                { 
                                    cGlobalSettings.oLogger.WriteLogException("cUpdator::StartDowwnloadUpdates - Exception ocurred Downloading software kit",exeSrc);
                                }

                                // Re-runs the check against the chosen server without events; its
                                // status result is not used. It clears UpdateCollection and, on
                                // success, refills it from that server's INI. If it fails, the
                                // empty collection ends the next inner loop at once.
                                CheckForUpdate(false, eDownloadServer);
                            }
                        }
                    }
                }
                // Skipped if an exception was thrown earlier, because control then goes straight
                // to the catch.
                if (oShowUpdateFinishedEvent != null && _RaiseEvents)
                    oShowUpdateFinishedEvent(oUpdateProgressClass.CustomMessage, oUpdateProgressClass.PrintOnNewLine, bSucessFull);
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::StartDowwnloadUpdates - Exception ocurred Downloading software kit", exx);
            }

            return bSucessFull;
        
        }

        /// <summary>
        /// Function to expand the download server from primary to alternative url further on.
        /// Once 2 servers are checked it will search for again Primary server
        /// </summary>
        /// <param name="eCurrentServer"></param>
        /// <returns></returns>
        public cEnums.eCheckForUpdateType GetDownloadServer(cEnums.eCheckForUpdateType eCurrentServer)
        {
            // Rotates servers: All to Primary, Primary to Alternate 1, Alternate 1 to Alternate 2,
            // Alternate 2 back to Primary, and any other value to All. Repeated calls starting
            // from Primary therefore cycle through three servers.
            cEnums.eCheckForUpdateType eNextServer = cEnums.eCheckForUpdateType.Check_Alternate_Server_2;
            try
            {
                switch (eCurrentServer)
                {
                    case cEnums.eCheckForUpdateType.Check_All_Servers:
                        eNextServer = cEnums.eCheckForUpdateType.Check_Primary_Server;
                        break;

                    case cEnums.eCheckForUpdateType.Check_Primary_Server:
                        eNextServer = cEnums.eCheckForUpdateType.Check_Alternate_Server_1;
                        break;

                    case cEnums.eCheckForUpdateType.Check_Alternate_Server_1:
                        eNextServer = cEnums.eCheckForUpdateType.Check_Alternate_Server_2;
                        break;

                    case cEnums.eCheckForUpdateType.Check_Alternate_Server_2:
                        eNextServer = cEnums.eCheckForUpdateType.Check_Primary_Server;
                        break;

                    default:
                        eNextServer = cEnums.eCheckForUpdateType.Check_All_Servers;
                        break;

                }
            }
            catch (Exception) { }

            return eNextServer;
        }
        /// <summary>
        /// Downloading thread function
        /// </summary>
        /// <returns></returns>
        private cEnums.eDownloadStatus DownloadUpdateFiles()
        {
            // Overall state

            cEnums.eDownloadStatus eNetStatus = cEnums.eDownloadStatus.DownloadSucessFull;

            // Download pass over UpdateCollection. It exits early on stop (DownloadAborted), an
            // empty list (DownloadError) or low disk space. For each item it reuses a file whose
            // SHA already matches, or clears the folder and downloads, then checks the SHA again.
            // After all items it runs the installer. The status of the first failing item is
            // returned, and the items after it are not tried.
            try
            {
                // If user chooses to stop abruptly - Stop downloading further
                if (bStop)
                {
                    return cEnums.eDownloadStatus.DownloadAborted;
                }

                if (UpdateCollection.Count == 0)
                {
                    return cEnums.eDownloadStatus.DownloadError;
                }

                // Check for diskspace before proceeding to download stage
                if (!cWin32APIs.IsMinDiskAvalaible(Directory.GetDirectoryRoot(oUtils.getAppDataApplicationPath()), cGlobalSettings.DOWNLOAD_FOLDER_MIN_DISK_SPACE_IN_MB))
                {
                    // The threshold is DOWNLOAD_FOLDER_MIN_DISK_SPACE_IN_MB, measured on the root
                    // of the drive that holds the app data path.
                    return cEnums.eDownloadStatus.DownloadFailed_LowDiskSpace;
                }

                // Starts the total progress at package 1 of N on a 0-to-100 scale, before any item
                // is processed.
                OnDownloadProgressStart(string.Format(cResourceManager.LoadString("TEXT_UPDATE_PROGRESS_PACKAGES"), 1, UpdateCollection.Count), UpdateCollection[0].UpdateName, 100, 0, true);

                // One-based number of the item being processed, used for the "n of N" progress
                // text; with three items it reads 1, 2, 3.
                CurrentIndexForExtract = 0;

                // Downloading updates based on collection received
                for (int index = 0; index < UpdateCollection.Count; index++)
                {
                    // Check if the user has selected to stop downloads
                    if (bStop)
                    {
                        // Stopping part way through the list raises the finished event here, and
                        // StartDownloadUpdates then raises it again with its own result.
                        if (oShowUpdateFinishedEvent != null)
                            oShowUpdateFinishedEvent(oUpdateProgressClass.CustomMessage, true, true);
                        return cEnums.eDownloadStatus.DownloadAborted;
                    }

                    CurrentIndexForExtract += 1;

                    nDownloadedSize = nTotalSize = 0;
                    eNetStatus = cEnums.eDownloadStatus.DownloadError; // This is just defined to ensure it is not successfull on begining 

                    if ((UpdateCollection.Count > 1) && (index > 0))
                    {
                        eNetStatus = cEnums.eDownloadStatus.PartialDownload;
                    }

                    string sHttpPath = UpdateCollection[index].UpdateUrl;
                    int nSize = 0; // Default value, which shall be changed once the file is downloaded from the https http req

                    // An existing file whose SHA matches is reused without any network access.
                    if (!CheckDownloadedUpdate(UpdateCollection[index]))
                    {

                        // To delete existing files since it is not aware of SHA1 match or not - (or)
                        // To clear existing and start fresh
                        try
                        {
                            // Every file in the download folder is deleted, not only this item's
                            // file, so a partial file left by an earlier run is removed as well.
                            // The download below therefore normally starts from an empty file.
                            // Deletion errors are logged and the download still goes ahead.
                            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(UpdateCollection[index].LocalDownloadPath));
                            if (directoryInfo.Exists)
                            {
                                foreach (FileInfo file in directoryInfo.GetFiles())
                                {
                                    if (file.Exists)
                                    {
                                        file.Delete();
                                    }
                                }
                            }
                        }
                        catch (Exception exeDelete)
                        {
                            cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadUpdateFiles - Exception ocured while deleting all existing entries in the folder",exeDelete);
                        }

                        // nSize starts at 0 and comes back holding the number of bytes received in
                        // this call.
                        eNetStatus = DownloadFileWithShaCheckResume(sHttpPath, UpdateCollection[index].LocalDownloadPath, ref nSize, UpdateCollection[index].UpdateName, UpdateCollection[index]);
                    }
                    else // Mark download as success build : 
                    {
                        // A reused file counts as fully downloaded, at the size given in the INI.
                        nSize = UpdateCollection[index].TotalSize;
                        eNetStatus = cEnums.eDownloadStatus.DownloadSucessFull;
                    }

                    // Raised after each item whatever its outcome, so the total progress advances
                    // even when the item is about to fail.
                    RaiseTotalProgress(string.Format(cResourceManager.LoadString("TEXT_UPDATE_PROGRESS_PACKAGES"), CurrentIndexForExtract, UpdateCollection.Count), UpdateCollection[index].UpdateName, UpdateCollection.Count, CurrentIndexForExtract, true);

                    if (eNetStatus.Equals(cEnums.eDownloadStatus.DownloadSucessFull))
                    {
                        // Once downloading is completed the entry to be downloaded is considered to be completed
                        // In case of a Directory - the files should be downloaded and hence the same can be downloaded again
                        // Replacing the directory for the same case is already done before downloading this zip file

                        // If Update Type is directory - then the zipped file shall be download again and overwritten with new files recieved
                        // So setting 100% becomes a must for Zip File type download
                        
                        if (UpdateCollection[index].UpdateType != (int)cEnums.eUpdateType.eDirectory)
                        {
                            // Check again for SHA1 of downloaded package, since it is not already checked
                            if (CheckDownloadedUpdate(UpdateCollection[index]))
                            {
                                UpdateCollection[index].DownloadedSize = nSize;
                            }
                            else
                            {
                                // A content mismatch after download, for example a transfer the
                                // server ended early, is reported as PartialDownload.
                                // StartDownloadUpdates does not retry that status.
                                eNetStatus = cEnums.eDownloadStatus.PartialDownload;
                                return eNetStatus;
                            }
                        }
                        else
                        {
                            // Directory items skip the SHA re-check and are marked complete at
                            // their INI size.
                            UpdateCollection[index].DownloadedSize = UpdateCollection[index].TotalSize;
                        }
                    }
                    else
                    {
                        return eNetStatus;
                    }
                }
                
                // Reached only after every item has downloaded and passed its check. A false
                // result turns the overall status into InstallError. For an application update
                // this call also exits the application.
                if (!InstallDownloadedUpdates()) 
                {
                    eNetStatus = cEnums.eDownloadStatus.InstallError;
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadUpdateFiles - Exception ocurred while executing download thread", exx);
                return cEnums.eDownloadStatus.DownloadError;
            }
            return eNetStatus;
        }
        
        /// <summary>
        /// True only when the file exists and its getSha128 digest equals the INI sha1, compared
        /// case-insensitively. A missing file gives false, and so does an error while hashing,
        /// which is logged.
        /// </summary>
        public bool CheckDownloadedUpdate(cUpdateDetails oCurrentUpdateFile)
        {
            bool bCorrectFileDownloadedAlready = false;

            try
            {
                if (File.Exists(oCurrentUpdateFile.LocalDownloadPath) && oUtils.getSha128(oCurrentUpdateFile.LocalDownloadPath).ToLower() == oCurrentUpdateFile.UpdateSha1.ToLower())
                {
                    bCorrectFileDownloadedAlready = true;
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::CheckDownloadedUpdate - Exception ocurred while verifying downloaded update", exx);
            }
            return bCorrectFileDownloadedAlready;
        
        }

        // Deprecated since the resume download facility is available
        private cEnums.eDownloadStatus DownloadFile2(string sSourceURL, string sDestinationPath, ref int nSize, string strFileName, cUpdateDetails oCurrentUpdateFile)
        {

            // When Pause is pressed pause Downloading files
            while (Pause)
            {
                // Blocks the caller in 200 ms sleeps until Pause is cleared, before any connection
                // is opened.
                Thread.Sleep(200);
            }

            // If user chooses to stop abruptly - Stop downloading further
            if (bStop)
            {
                return cEnums.eDownloadStatus.DownloadAborted;
            }

            // This file stream is used to store the downloaded data
            Stream sLocalFile = null;
            // The srTeamFile is used to download the data from the online server
            Stream srTeamFile = null;

            // The remote length comes from a separate no-cache request with a 20 s timeout, and
            // the body is then streamed through a second request made by WebClient.OpenRead. The
            // server is therefore contacted twice for one file.
            HttpWebResponse myHttpWebResponse = null;

            using (WebClient client = new WebClient())
            {
                try
                {

                    myHttpWebResponse = (HttpWebResponse)this.GetResponseNoCache(new Uri(sSourceURL), 20000);


                    long iRemoteSize = myHttpWebResponse.ContentLength;


                    client.Proxy = oUtils.LoadProxySettings();

                    srTeamFile = client.OpenRead(sSourceURL);
                    // FileMode.Create truncates any existing file, so this method always starts
                    // from byte zero, unlike the resume variant.
                    sLocalFile = new FileStream(sDestinationPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, FileShare.None);


                    int bytesSize = 0;
                    double dDownloadedSize = 0;
                    double percentage = 0;

                    byte[] downBuffer = new byte[16384];
                    while ((bytesSize = srTeamFile.Read(downBuffer, 0, downBuffer.Length)) > 0)
                    {
                        // When Pause is pressed pause Downloading files
                        while (Pause)
                        {
                            Thread.Sleep(200);
                        }

                        // If user chooses to stop abruptly - Stop downloading further
                        if (bStop)
                        {
                            if (myHttpWebResponse != null)
                                myHttpWebResponse.Close();

                            if (srTeamFile != null)
                                srTeamFile.Close();

                            if (sLocalFile != null)
                                sLocalFile.Close();

                            return cEnums.eDownloadStatus.DownloadAborted;
                        }

                        // The percentage comes from nSize and the response length, e.g. nSize
                        // 8,192 of 16,384 bytes gives 50.0. The first chunk reports 0 because
                        // nothing has been counted yet. If the server sends no length,
                        // ContentLength is -1 and the figures are negative.
                        if (dDownloadedSize > 0)
                            percentage = (Math.Round((nSize) * (100.0 / (iRemoteSize)), 1));


                        // Progress is reported before the current chunk is written, so each report
                        // lags by one chunk. Sizes are bytes divided by 1024 and rounded to one
                        // decimal, e.g. 1,572,864 bytes shows as 1536.
                        if (oShowUpdateProgress != null)
                            OnDownloadProgressChanged(string.Format(cResourceManager.LoadString("TEXT_MB_DOWNLOAD_COMPLETED"), Math.Round(dDownloadedSize / 1024, 1), Math.Round(iRemoteSize / 1024.0, 1), percentage), sSourceURL, Convert.ToInt32(Math.Round(iRemoteSize / 1024.0, 1)), Convert.ToInt32(Math.Round(dDownloadedSize / 1024, 1)), false);

                        sLocalFile.Write(downBuffer, 0, bytesSize);

                        dDownloadedSize += bytesSize;
                        // The caller receives this running count through the ref parameter.
                        nSize = Convert.ToInt32(nSize + bytesSize);
                    }

                    if (oShowUpdateProgress != null)
                    {
                        percentage = (Math.Round((nSize) * (100.0 / (iRemoteSize)), 1));



                        OnDownloadProgressChanged(string.Format(cResourceManager.LoadString("TEXT_UPDATE_PROGRESS_VERIFY_DOWNLOAD"), Math.Round(dDownloadedSize / 1024, 1), Math.Round(iRemoteSize / 1024.0, 1), percentage), sSourceURL, Convert.ToInt32(Math.Round(iRemoteSize / 1024.0, 1)), Convert.ToInt32(Math.Round(dDownloadedSize / 1024, 1)), false);

                    }
                }
                catch (Exception except)
                {
                    cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadFile2 - Exception ocurred when download or writing to file", except);
                    return cEnums.eDownloadStatus.DownloadError;
                }
                finally
                {
                    // Close the files
                    if (myHttpWebResponse != null)
                        myHttpWebResponse.Close();

                    if (srTeamFile != null)
                        srTeamFile.Close();

                    if (sLocalFile != null)
                        sLocalFile.Close();
                }
                return cEnums.eDownloadStatus.DownloadSucessFull;
            }
        }

        /// <summary>
        /// Runs the installer for the first application or directory entry and then stops; entries
        /// of other types are skipped. An application installer is started on a separate thread
        /// without waiting, and Application.Exit is called. A directory installer runs on this
        /// thread and is waited for. Returns true once one entry has been handed off, and false
        /// when none qualifies or an exception occurs.
        /// </summary>
        internal bool InstallDownloadedUpdates()
        {
            bool bReturnVal = false;
            try
            {
                foreach (cUpdateDetails oCurrentUpdateFile in UpdateCollection)
                {

                    // The install event is raised once for every entry visited, including skipped
                    // entries before the first match.
                    if (oShowUpdateInstallEvent != null && _RaiseEvents)
                        oShowUpdateInstallEvent(cResourceManager.LoadString("TEXT_UPDATE_INSTALLING"), true);

                    if (oCurrentUpdateFile.UpdateType == (int)cEnums.eUpdateType.eApplication || oCurrentUpdateFile.UpdateType == (int)cEnums.eUpdateType.eDirectory)
                    {
                        if (oCurrentUpdateFile.UpdateType == (int)cEnums.eUpdateType.eApplication)
                        {
                            // Install Files
                            Thread thdInstallThread;

                            // ParameterizedThreadStart binds to the one-argument overload, which
                            // never waits for the installer.
                            thdInstallThread = new Thread(new ParameterizedThreadStart(InstallApplicationUpdate));

                            thdInstallThread.Start(oCurrentUpdateFile);

                            // Application.Exit asks the message loops to end and closes the forms;
                            // this method still carries on and returns true.
                            Application.Exit();
                        }
                        else
                            InstallApplicationUpdate(oCurrentUpdateFile, true);

                        bReturnVal = true;
                        break;
                    }
                }
            }
            catch (Exception except)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::InstallDownloadedUpdates - Exception occurred while Installing Update", except);
                bReturnVal = false;
            }
            finally
            {
                // Logged in 12-hour format on every exit path.
                Trace.WriteLine("Thread is finished at : " + DateTime.Now.ToString("hh:mm:ss tt"));
            }
            return bReturnVal;
        }

        
        /// <summary>
        /// Download File
        /// </summary>
        /// <param name="sSourceURL"></param>
        /// <param name="sDestinationPath"></param>
        /// <param name="nSize"></param>
        /// <param name="strFileName"></param>
        /// <param name="oCurrentUpdateFile"></param>
        /// <returns></returns>
        private cEnums.eDownloadStatus DownloadFileWithShaCheckResume(string sSourceURL, string sDestinationPath, ref int nSize, string strFileName, cUpdateDetails oCurrentUpdateFile)
        {
              // When Pause is pressed pause Downloading files
            bool bDeleteFile = false;

            // Waits in 200 ms sleeps while paused, before any file or connection is opened.
            while (Pause)
            {
                Thread.Sleep(200);
            }

            // If user chooses to stop abruptly - Stop downloading further
            if (bStop)
            {
                return cEnums.eDownloadStatus.DownloadAborted;
            }
          
            // This file stream is used to store the downloaded data
            Stream sLocalFile = null;
            // The srTeamFile is used to download the data from the online server
            Stream srTeamFile = null;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            try
            {
                // Create the local file
                long existLen = 0;
                // Open the local file
                if (System.IO.File.Exists(sDestinationPath))
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(sDestinationPath);
                    existLen = fileInfo.Length;
                }
                // A non-empty file at the destination is opened for appending, and the request
                // asks for the remaining bytes with a Range header that starts at its length. For
                // example, a 3,000,000-byte partial file requests bytes from offset 3000000 on. An
                // empty or missing file is recreated from scratch with no Range header.
                if (existLen > 0)
                {
                    sLocalFile = new System.IO.FileStream(sDestinationPath,
                                                  System.IO.FileMode.Append,
                                                  System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                }
                else
                {
                    sLocalFile = new System.IO.FileStream(sDestinationPath,
                                          System.IO.FileMode.Create,
                                          System.IO.FileAccess.Write, System.IO.FileShare.None);
                }
                // Created directly, without the proxy settings or cache policy that
                // GetResponseNoCache applies.
                httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(sSourceURL);
                // AddRange takes an int here, so the resume offset must fit in int range.
                if (existLen > 0)
                    httpWebRequest.AddRange((int)existLen);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                // Download the file from the URL
                srTeamFile = httpWebResponse.GetResponseStream();
                // For a ranged reply this is the length of the remaining part, not of the whole
                // file, so the percentage below is relative to the bytes fetched in this call.
                long iRemoteSize = httpWebResponse.ContentLength;

                int bytesSize = 0;
                double dDownloadedSize = 0;
                double percentage = 0;

                // Download the buffer size to the file
                byte[] downBuffer = new byte[16384];
                while ((bytesSize = srTeamFile.Read(downBuffer, 0, downBuffer.Length)) > 0)
                {
                    // When Pause is pressed pause Downloading files
                    while (Pause)
                    {
                        Thread.Sleep(200);
                    }

                    // If user chooses to stop abruptly - Stop downloading further
                    if (bStop)
                    {
                        // The finally block still runs after this return and closes these objects
                        // a second time.
                        if (httpWebResponse != null)
                            httpWebResponse.Close();

                        if (srTeamFile != null)
                            srTeamFile.Close();

                        if (sLocalFile != null)
                            sLocalFile.Close();

                        return cEnums.eDownloadStatus.DownloadAborted;
                    }

                    // nSize counts only the bytes received in this call, which matches the ranged
                    // length above; e.g. 500,000 of a remaining 1,000,000 gives 50.0.
                    if (dDownloadedSize > 0)
                        percentage = (Math.Round((nSize) * (100.0 / (iRemoteSize)), 1));


                    // Application packages use the download-completed text and other types use the
                    // verify text. In both cases the numbers are bytes divided by 1024, rounded to
                    // one decimal.
                    if (oShowUpdateProgress != null)
                        OnDownloadProgressChanged(string.Format(oCurrentUpdateFile.UpdateType == (int)cEnums.eUpdateType.eApplication ? cResourceManager.LoadString("TEXT_MB_DOWNLOAD_COMPLETED"):cResourceManager.LoadString("TEXT_UPDATE_PROGRESS_VERIFY_DOWNLOAD"), Math.Round(dDownloadedSize / 1024, 1), Math.Round(iRemoteSize / 1024.0, 1), percentage), sSourceURL, Convert.ToInt32(Math.Round(iRemoteSize / 1024.0, 1)), Convert.ToInt32(Math.Round(dDownloadedSize / 1024, 1)), false);

                    sLocalFile.Write(downBuffer, 0, bytesSize);

                    dDownloadedSize += bytesSize;

                    nSize = Convert.ToInt32(nSize + bytesSize);

                }

                

                if (oShowUpdateProgress != null)
                {
                    percentage = (Math.Round((nSize) * (100.0 / (iRemoteSize)), 1));

                    // in case of multi downloads, adhere the total progress
                    OnDownloadProgressChanged(string.Format(cResourceManager.LoadString("TEXT_UPDATE_PROGRESS_VERIFY_DOWNLOAD"), Math.Round(dDownloadedSize / 1024, 1), Math.Round(iRemoteSize / 1024.0, 1), percentage), sSourceURL, Convert.ToInt32(Math.Round(iRemoteSize / 1024.0, 1)), Convert.ToInt32(Math.Round(dDownloadedSize / 1024, 1)), false);

                }
            }
            catch (WebException webex)
            {
                // ProtocolError means the server answered with an HTTP error status, for example
                // 416 when the Range starts at or beyond the end of the file. The partial file is
                // then deleted in finally so the next attempt starts clean. Other failures, such
                // as timeouts or dropped connections, keep the file.
                if (webex.Status == WebExceptionStatus.ProtocolError)
                {
                    bDeleteFile = true;
                }
                cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadFile2 - Exception ocurred when download or writing to file", webex);
                return cEnums.eDownloadStatus.DownloadError;
            }
            catch (Exception except)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadFile2 - Exception ocurred when download or writing to file", except);
                return cEnums.eDownloadStatus.DownloadError;
            }
            finally
            {
                // Close the files
                if (httpWebResponse != null)
                    httpWebResponse.Close();

                if (srTeamFile != null)
                    srTeamFile.Close();

                if (sLocalFile != null)
                    sLocalFile.Close();

                // Runs after the streams are closed, because the open FileStream would otherwise
                // stop the delete.
                if (bDeleteFile)
                {
                    // CORNER case , if any protocol error please remove the file in case of error
                    if (File.Exists(sDestinationPath))
                    {
                        File.Delete(sDestinationPath);
                    }

                }
            }
            return cEnums.eDownloadStatus.DownloadSucessFull;
        }

        /// <summary>
        /// Download a file, appending to the part already present at the destination
        /// </summary>
        /// <param name="sSourceURL"></param>
        /// <param name="sDestinationPath"></param>
        public void DownloadFile(string sSourceURL, string sDestinationPath)
        {
            // Appends to an existing partial file and requests the rest with a Range header, using
            // a 1,024,000-byte buffer; with no existing file the range starts at 0. There is no
            // error handling, so any network or file exception reaches the caller, and there is no
            // progress, pause or stop support.
            int nBufferSize = 1024;
            nBufferSize *= 1000;

            long existLen = 0;
            FileStream sLocalFile;
            if (File.Exists(sDestinationPath))
            {
                FileInfo fileInfo = new FileInfo(sDestinationPath);
                existLen = fileInfo.Length;
            }
            if (existLen > 0)
            {
                sLocalFile = new FileStream(sDestinationPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            }
            else
            {
                sLocalFile = new FileStream(sDestinationPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            }

            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(sSourceURL);
            // Called even when existLen is 0, which asks for the whole file starting at byte 0.
            httpWebRequest.AddRange((int)existLen);
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            Stream srTeamFile = httpWebResponse.GetResponseStream();
            long iRemoteSize = httpWebResponse.ContentLength;

            int bytesSize;
            byte[] downBuffer = new byte[nBufferSize];
            while ((bytesSize = srTeamFile.Read(downBuffer, 0, downBuffer.Length)) > 0)
            {
                sLocalFile.Write(downBuffer, 0, bytesSize);
            }
            sLocalFile.Close();
            srTeamFile.Close();
            httpWebResponse.Close();
        }

        /// <summary>
        /// Get WebResponse for a server
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="PageContent"></param>
        /// <returns></returns>
        public bool DownloadWebPage(string Url, out string PageContent, bool isEncoded = false)
        {
            // Reads the whole response body as text with StreamReader's default encoding
            // detection, which is UTF-8 unless a byte order mark says otherwise. On failure it
            // returns false and PageContent holds the exception text, so callers must check the
            // return value before using the content.
            PageContent = string.Empty;
            try
            {
                // Timeout 0 keeps the default request timeout.
                WebResponse WebPageResponse = GetResponseNoCache(new Uri(Url), 0);

                Stream stream = WebPageResponse.GetResponseStream();
                StreamReader reader = null;

                reader = new StreamReader(stream);

                PageContent = reader.ReadToEnd();

                reader.Close();
                stream.Close();

                WebPageResponse.Close();
                return true;
            }
            catch (Exception exx)
            {
                PageContent = exx.ToString();
                cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadWebPage - Exception ocurred", exx);
                return false;
            }
        }

        /// <summary>
        /// Starts the downloaded file as a process with fixed arguments. When boWaitForExit is true
        /// it blocks until the process exits and then disposes the Process. Errors from starting
        /// it, including a declined elevation prompt, are logged rather than thrown.
        /// </summary>
        public void InstallApplicationUpdate(object oDetails, Boolean boWaitForExit)
        {
            try
            {
                cUpdateDetails oCleanUpdateDetails = (cUpdateDetails)oDetails;
                bool bInstall = false;
                bool bWaitForExit = boWaitForExit;
                string sPath = string.Empty;

                string sArg = string.Empty;
                sPath = oCleanUpdateDetails.LocalDownloadPath;
                sArg = "/VERYSILENT /Update /Full";

                bInstall = true;

                if (bInstall)
                {
                    Process p = new Process();

                    p.StartInfo.FileName = sPath;
                    p.StartInfo.Arguments = sArg;

                    // A Windows major version above 5 means Vista or later, where the runas verb
                    // asks the shell to start the process elevated.
                    if (System.Environment.OSVersion.Version.Major > 5)
                    {
                        p.StartInfo.Verb = "runas"; // this is what actually runs the process as administrator
                    }

                    p.Start();
                    if (bWaitForExit)
                    {
                        p.WaitForExit();
                        p.Dispose();
                    }
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::InstallApplicationUpdate - Exception occured when installing application update.", exx);
            }
        }

        /// <summary>
        /// Same start logic as the two-argument overload, but it never waits. Its single object
        /// parameter lets it serve as the ParameterizedThreadStart target in
        /// InstallDownloadedUpdates.
        /// </summary>
        public void InstallApplicationUpdate(object oDetails)
        {
            try
            {
                cUpdateDetails oCleanUpdateDetails = (cUpdateDetails)oDetails;
                bool bInstall = false;
                bool bWaitForExit = false;
                string sPath = string.Empty;

                string sArg = string.Empty;
                sPath = oCleanUpdateDetails.LocalDownloadPath;
                sArg = "/VERYSILENT /Update /Full";

                bInstall = true;

                if (bInstall)
                {
                    Process p = new Process();

                    p.StartInfo.FileName = sPath;
                    p.StartInfo.Arguments = sArg;

                    if (System.Environment.OSVersion.Version.Major > 5)
                    {
                        p.StartInfo.Verb = "runas"; // this is what actually runs the process as administrator
                    }

                    p.Start();
                    if (bWaitForExit)
                    {
                        p.WaitForExit();
                        p.Dispose();
                    }
                }
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::InstallApplicationUpdate - Exception occured when installing application update.", exx);
            }
         }

        #endregion

        #region Function Protype

        private void setControl(cProgressArgs c)
        { 
        }

        /// <summary>
        /// Returns the items in first-seen order with repeats dropped, using the dictionary as a
        /// set; e.g. [3, 1, 3, 2, 1] gives [3, 1, 2]. Equality follows the type's default comparer,
        /// and a null element makes ContainsKey throw ArgumentNullException.
        /// </summary>
        internal List<T> DistinctItems<T>(List<T> lst)
        {
            List<T> result = new List<T>(lst.Count);
            Dictionary<T, object> duplicates = new Dictionary<T, object>();
            foreach (T current in lst)
            {
                if (!duplicates.ContainsKey(current))
                {
                    result.Add(current);
                    duplicates.Add(current, null);
                }
            }
            return result;
        }
        
        /// <summary>
        /// This function raises the progress event with the given message
        /// </summary>
        /// <param name="text"></param>
        /// <param name="PrintInNewLine"></param>
        internal void ReportMessage(string text, bool PrintInNewLine)
        {
            // Sends a text-only update through the normal progress event, with both counts set to
            // zero.
            OnDownloadProgressChanged(text, string.Empty, 0, 0, PrintInNewLine);
        }

        /// <summary>
        /// Overall downloading - progress of all downloads 
        /// In the case of multiple downloads - This to be shown in total progress
        /// And the overall progress to be shown in file dowload progress
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sSourceFile"></param>
        /// <param name="nMaxCount"></param>
        /// <param name="nProgress"></param>
        /// <param name="PrintInNewLine"></param>
        internal void OnDownloadProgressChanged(string text, string sSourceFile, int nMaxCount, int nProgress, bool PrintInNewLine)
        {
            // Only print if event has been assigned to it
            if (oShowUpdateProgress != null && _RaiseEvents)
            {
                // New class
                if (oUpdateProgressClass == null)
                    oUpdateProgressClass = new cProgressArgs();

                // Overwrites the shared progress object in place and passes that same instance to
                // the handler. StartTime is stamped on every call, so it records the latest
                // report, not the start of the download.
                oUpdateProgressClass.CustomMessage = text;
                oUpdateProgressClass.PrintOnNewLine = PrintInNewLine;
                oUpdateProgressClass.MaxCount = nMaxCount;
                oUpdateProgressClass.Progress = nProgress;
                oUpdateProgressClass.StartTime = DateTime.Now;

                oShowUpdateProgress(oUpdateProgressClass);
            }
        }

        /// <summary>
        /// Invoked when downloading of all packages is progress
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sSourceFile"></param>
        /// <param name="nMaxCount"></param>
        /// <param name="nProgress"></param>
        /// <param name="PrintInNewLine"></param>
        internal void OnDownloadProgressStart(string text, string sSourceFile, int nMaxCount, int nProgress, bool PrintInNewLine)
        {
            // Only print if event has been assigned to it
            if (oShowUpdateTotalInitializedEvent != null && _RaiseEvents)
            {
                // New class
                if (oUpdateProgressClass == null)
                    oUpdateProgressClass = new cProgressArgs();

                // Feeds the total-initialized event; DownloadUpdateFiles calls it once per pass
                // with a maximum of 100 and progress 0.
                oUpdateProgressClass.CustomMessage = text;
                oUpdateProgressClass.PrintOnNewLine = PrintInNewLine;
                oUpdateProgressClass.MaxCount = nMaxCount;
                oUpdateProgressClass.Progress = nProgress;
                oUpdateProgressClass.StartTime = DateTime.Now;

                oShowUpdateTotalInitializedEvent(oUpdateProgressClass, PrintInNewLine);
            }
        }

        /// <summary>
        /// Invoked when a single file download is initialized
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sSourceFile"></param>
        /// <param name="nMaxCount"></param>
        /// <param name="nProgress"></param>
        /// <param name="PrintInNewLine"></param>
        internal void RaiseTotalProgress(string text, string sSourceFile, int nMaxCount, int nProgress, bool PrintInNewLine)
        {
            // Only print if event has been assigned to it
            if (oShowUpdateTotalProgress != null  && _RaiseEvents)
            {
                // New class
                if (oUpdateProgressClass == null)
                    oUpdateProgressClass = new cProgressArgs();

                // Feeds the total-progress event with the package count as the maximum and the
                // one-based item number as progress, e.g. 2 of 3 after the second item.
                oUpdateProgressClass.CustomMessage = text;
                oUpdateProgressClass.PrintOnNewLine = PrintInNewLine;
                oUpdateProgressClass.MaxCount = nMaxCount;
                oUpdateProgressClass.Progress = nProgress;
                oUpdateProgressClass.StartTime = DateTime.Now;

                oShowUpdateTotalProgress(oUpdateProgressClass);
            }
        }




        // Fetches the utility kit ini and builds the list of products to show
        public void Check_Utility_kit()
        {
            // Builds cGlobalSettings.ProductSuiteList from the INI at the utilkiturl app setting.
            // The page is saved to a temp file, Header/TotalProducts gives the count, and each
            // section Product_1 to Product_N supplies one entry keyed by its number. A failed
            // download or any exception sets bDuUPDATE_SERVICE to false; a failed download also
            // deletes the temp file.
            string sPage = string.Empty;

            try
            {
                // A new dictionary on every call, so entries from a previous run are gone even if
                // this run fails, and the keys 1..N cannot collide.
                cGlobalSettings.ProductSuiteList = new Dictionary<short, cUtilitiesDetails>();

                string uktestingurl = System.Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["utilkiturl"]);

                string utiltempPath = Path.Combine(oUtils.getAppDataApplicationPath(), cGlobalSettings.UTILITY_KIT_TEMP_INI_FILE);

                if (DownloadWebPage(uktestingurl, out sPage,true))
                {
                    // Unlike the update INI, this text is saved exactly as received, without
                    // lowercasing.
                    FileStream tempiniFile = new FileStream(utiltempPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, FileShare.ReadWrite);
                    StreamWriter utiliniFile = new StreamWriter(tempiniFile);

                    utiliniFile.Write(sPage);
                    utiliniFile.Close();

                    tempiniFile.Close();

                    short sProducts = 0;
                    // Convert.ToInt16 throws on an empty or non-numeric count, and the catch then
                    // sets bDuUPDATE_SERVICE to false. A count of 0 or less adds no products and
                    // leaves the flag unchanged.
                    sProducts = Convert.ToInt16(cWin32APIs.IniReadValue("Header", "TotalProducts", utiltempPath));

                    string sProductAlreadyInstalledTxt = cResourceManager.LoadString("TEXT_PRODUCT_INSTALLED");
                    string sProductNotInstalledTxt = cResourceManager.LoadString("TEXT_PRODUCT_NOT_INSTALLED");

                    if (sProducts > 0)
                    {
                        // The service flag is on only when the registry value is exactly 1.
                        cGlobalSettings.bDuUPDATE_SERVICE = (Convert.ToInt32(cGlobalSettings.GetRegistryValue(cGlobalSettings.GV_GL_DYNAMIC_PRODUCTUPDATE, 0)) == 1 ? true : false);
                        cEnums.PBInstalledState ePBInstallState = cEnums.PBInstalledState.NotInstalled;

                       
                        for (int i = 1; i <= sProducts; i++)
                        {
                            int nInstalledVersion = 0;
                            string sMessageStatus = string.Empty;
                            string sLanguageCode = cGlobalSettings.oScanSettings.LanguageCode;

                            cWin32APIs.IniReadValue("ClientInfo", "url", utiltempPath);

                            cUtilitiesDetails oplayProduct = new cUtilitiesDetails();

                            // Utility Details:
                            oplayProduct.ProductName = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "ProductName", utiltempPath);
                            oplayProduct.ImageURL = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "ImageUrl", utiltempPath);

                            // Each product image is downloaded synchronously inside the loop and
                            // stored as Base64; a failed download leaves an empty string.
                            oplayProduct.Base64String = DownloadBinaryData(oplayProduct.ImageURL);

                            string Productkey = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "Productkey", utiltempPath);

                            string ProductFolder = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "ProductFolder", utiltempPath);

                            string Productexe = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "Productexe", utiltempPath);

                            string ProductkeyVal = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                   , "ProductkeyVal", utiltempPath);

                            string scanparams = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                   , "scanparams", utiltempPath);

                            // The install state and path come from the product's registry key,
                            // folder and executable names; the message output becomes
                            // CompletePath.
                            oUtils.GetProductDetails(out ePBInstallState,out nInstalledVersion, Productkey, ProductFolder, Productexe, ProductkeyVal, out sMessageStatus);
                            oplayProduct.ButtonText = ePBInstallState == cEnums.PBInstalledState.Installed ? sProductAlreadyInstalledTxt : sProductNotInstalledTxt;

                            oplayProduct.IsInstalled = ePBInstallState == cEnums.PBInstalledState.Installed ? true : false;
                            oplayProduct.CompletePath = sMessageStatus;
                            oplayProduct.DownloadURL = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "DownloadURL", utiltempPath);
                            oplayProduct.EULA = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "EULA", utiltempPath);

                            oplayProduct.PrivacyPolicy = cWin32APIs.IniReadValue(string.Format("Product_{0}", i)
                                                        , "PrivacyPolicy", utiltempPath);

                            oplayProduct.Productkey = Productkey;
                            oplayProduct.ProductFolder = ProductFolder;
                            oplayProduct.Productexe = Productexe;
                            oplayProduct.ProductkeyVal = ProductkeyVal;
                            oplayProduct.Key = Convert.ToInt16(i);
                            oplayProduct.Scanparams = scanparams;

                            cReadINI oReadIni = new cReadINI();
                            oReadIni.FileName = utiltempPath;
                            // These hold the localized texts. Each is first read from the
                            // language-specific key, e.g. ProductTitle_de for language code "de",
                            // and if that comes back empty it is read again from the plain key.
                            string sValue = string.Empty;
                            string sValueKF1 = string.Empty;
                            string sValueKF2 = string.Empty;
                            string sValueKF3 = string.Empty;

                            // First Try for overriden TITLE
                            oReadIni.ReadFromIni(string.Format("Product_{0}", i), string.Format("ProductTitle_{0}", sLanguageCode), ref sValue);
                            oReadIni.ReadFromIni(string.Format("Product_{0}", i), string.Format("KeyFeaturestr1_{0}", sLanguageCode), ref sValueKF1);
                            oReadIni.ReadFromIni(string.Format("Product_{0}", i), string.Format("KeyFeaturestr2_{0}", sLanguageCode), ref sValueKF2);
                            oReadIni.ReadFromIni(string.Format("Product_{0}", i), string.Format("KeyFeaturestr3_{0}", sLanguageCode), ref sValueKF3);


                            // else try default TITLE
                            if (string.IsNullOrEmpty(sValue))
                            {
                                oReadIni.ReadFromIni(string.Format("Product_{0}", i), "ProductTitle", ref sValue);
                            }
                            if (string.IsNullOrEmpty(sValueKF1))
                            {
                                oReadIni.ReadFromIni(string.Format("Product_{0}", i), "KeyFeaturestr1", ref sValueKF1);
                            }
                            if (string.IsNullOrEmpty(sValueKF2))
                            {
                                oReadIni.ReadFromIni(string.Format("Product_{0}", i), "KeyFeaturestr2", ref sValueKF2);
                            }
                            if (string.IsNullOrEmpty(sValueKF3))
                            {
                                oReadIni.ReadFromIni(string.Format("Product_{0}", i), "KeyFeaturestr3", ref sValueKF3);
                            }

                            oplayProduct.ProductTitle = sValue;
                            oplayProduct.KeyFeaturestr1 = sValueKF1;
                            oplayProduct.KeyFeaturestr2 = sValueKF2;
                            oplayProduct.KeyFeaturestr3 = sValueKF3;

                            // Add would throw on a duplicate key, but i is unique within this loop
                            // and the dictionary is new.
                            cGlobalSettings.ProductSuiteList.Add(Convert.ToInt16(i), oplayProduct);
                            oplayProduct = null;
                            oReadIni = null;
                        }
                    }
                }
                else // IF the download is not successfull please leave the button to be shown 
                {
                    // When the kit INI cannot be fetched, the service flag is turned off and the
                    // old temp INI is removed, so no stale file stays behind.
                    cGlobalSettings.bDuUPDATE_SERVICE = false;

                    if (File.Exists(utiltempPath))
                    {
                        File.Delete(utiltempPath);
                    }
                }


            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::Check_Utility_kit - Exception occured when fetching Utilitykit INI and parsing for UI details", exx);
                cGlobalSettings.bDuUPDATE_SERVICE = false; // FAIL over
            }
        }

        /// <summary>
        /// Downloads the bytes at imageURL and returns them Base64-encoded. An empty, malformed or
        /// unreachable URL is logged and gives an empty string.
        /// </summary>
        private string DownloadBinaryData(string imageURL)
        {
            string sPictureBase64String = string.Empty;

            try
            {
                Uri WebSrc = new Uri(imageURL);

                WebClient wcDownloader = new WebClient();
                byte[] sData = wcDownloader.DownloadData(WebSrc);

                // Base64 output is 4 characters for every 3 bytes, so a 3,000-byte image becomes
                // 4,000 characters.
                sPictureBase64String = Convert.ToBase64String(sData);

                WebSrc = null;
                wcDownloader = null;
                sData = null;

            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("cUpdator::DownloadBinaryData - Exception occured while donwloading image for UtilityKit", exx);
            }

            return sPictureBase64String;
        }

        #endregion

        #region Nested type: delUpdateFinished
        /// <summary>
        /// Signature of the finished event: the message, a new-line hint, and whether the run
        /// succeeded.
        /// </summary>
        public delegate void delUpdateFinished(string sMessage, bool PrintInNewLine, bool bSuccess);

        #endregion

        #region Nested type: delUpdateInitalized
        public delegate void delUpdateInitalized(string sMessage, bool PrintInNewLine);

        #endregion

        #region Nested type: delUpdateInstallStatus
        public delegate void delUpdateInstallStatus(string sMessage, bool PrintInNewLine);

        #endregion

        #region Nested type: delUpdateProgress
        public delegate void delUpdateProgress(cProgressArgs oProgress);

        #endregion

        #region Nested type: delUpdateTotalInitialized
        public delegate void delUpdateTotalInitialized(cProgressArgs oProgress, bool PrintInNewLine);

        #endregion

        #region Nested type: delUpdateTotalProgress
        public delegate void delUpdateTotalProgress(cProgressArgs oProgress);

        #endregion

        #region Nested type: delUpdateUI
        public delegate void delUpdateUI(int nNumber, DiskAnalyzerPro.cEnums.eDownloadStatus enumStatus);

        #endregion

        /// <summary>
        /// Record of the last successful INI check. CheckForUpdate stores one of these,
        /// GetLastModifiedIniDetails reuses its text while LastCheckTime is within the cache
        /// window, and StartDownloadUpdates maps IniFoundFromURL to a server type.
        /// </summary>
        public class cUpdateAvaiableDetails
        {
            public bool isIniChecked { get; set; }
            public string IniFoundFromURL { get; set; }
            public string IniDetails { get; set; }
            public DateTime LastCheckTime { get; set; }
        }
    }

}
