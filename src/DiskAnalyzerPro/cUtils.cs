/*
 * Gathers helper routines: a default proxy, per-user and shared data folders, a file hash, update
 * server URLs from appSettings, installed-product detection through the registry and Program
 * Files, the local MAC address and an OS version test. Most methods catch exceptions and return a
 * fallback value, usually after logging through cGlobalSettings.oLogger. getAppDataApplicationPath
 * and GetUpdatePath let failures reach the caller. GetUrlServerType depends on
 * GetUpdateUrlCollection, and MacAddress caches what getMACAddress returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Configuration;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    public class cUtils
    {
        public cUtils()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebProxy LoadProxySettings()
        {
            // Stays null if reading the default proxy throws; the exception is logged, not
            // rethrown.
            WebProxy proxy = null;
            try
            {
                proxy = WebProxy.GetDefaultProxy();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Unknown", ex, false);
            }
            return proxy;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getAppDataApplicationPath()
        {
            string m_sPath = string.Empty;
            try
            {
                // Joins the roaming ApplicationData folder with the company and product names, as
                // ApplicationData\company\product, and creates it on first use.
                m_sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine(cGlobalSettings.GetCompanyName(), cGlobalSettings.GetProductNameFromDesc_AlwaysPro()));
                if (!Directory.Exists(m_sPath))
                {
                    Directory.CreateDirectory(m_sPath);
                }
            }
            catch (TypeInitializationException ex)
            {
                // A type's failed static initialization surfaces as this exception, so its inner
                // exception is traced before rethrowing; other exceptions are not caught here.
                Trace.WriteLine(ex.InnerException);
                throw;
            }
            return m_sPath;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSha128(string sFilepath)
        {
            try
            {
                // FileShare.ReadWrite lets the file be hashed while another process holds it open
                // for writing.
                FileStream oFileStream = new FileStream(sFilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                SHA1 mySHA1 = new SHA1CryptoServiceProvider();
                byte[] m_sha = mySHA1.ComputeHash(oFileStream);
                oFileStream.Close();

                StringBuilder oStringHAsh = new StringBuilder(33);
                for (int i = 0; i < m_sha.Length; i++)
                {
                    // Each byte of the 20-byte SHA-1 digest becomes two lowercase hex digits, so
                    // 0x0A gives "0a", not "a", and the result is 40 characters.
                    oStringHAsh.Append(Convert.ToString(m_sha[i], 16).PadLeft(2, '0'));
                }
                return oStringHAsh.ToString();
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Unknown", ex, false);
                // On failure the exception text is returned in place of a hash.
                return ex.ToString(); 
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public cEnums.eCheckForUpdateType GetUrlServerType(string sUrl)
        {
            // Primary is the default, and it is also returned if reading the list throws.
            cEnums.eCheckForUpdateType m_eReturn = cEnums.eCheckForUpdateType.Check_Primary_Server;
            try
            {
                List<string> m_PBList = GetUpdateUrlCollection(cEnums.eCheckForUpdateType.Check_All_Servers);
                // Configured URLs are lowercased before comparing but sUrl is not, so a match
                // needs sUrl already lowercase; no match gives -1.
                int m_iItemIndex = m_PBList.FindIndex(x => x.ToLower() == sUrl);
                // Only index 0 maps to primary; every other result, including -1, maps to the
                // first alternate. Example: with three servers, a match at index 2 returns
                // Check_Alternate_Server_1.
                if (m_iItemIndex == 0)
                {
                    m_eReturn = cEnums.eCheckForUpdateType.Check_Primary_Server;
                }
                else
                {
                    m_eReturn = cEnums.eCheckForUpdateType.Check_Alternate_Server_1;
                }
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Unknown", ex, false);
            }
            return m_eReturn;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetUpdateUrlCollection(cEnums.eCheckForUpdateType oCheckForUpdateType)
        {
            List<string> m_UrlList = new List<string>();
            try
            {
                switch (oCheckForUpdateType)
                {
                    case cEnums.eCheckForUpdateType.Check_All_Servers:
                        // A missing ServerCount converts to 0 and leaves the list empty. Keys
                        // count from 1, so a count of 3 reads ServerLocation1 to ServerLocation3
                        // in order; any enum value without a case also returns an empty list.
                        int m_Servercnt = Convert.ToInt32(ConfigurationManager.AppSettings["ServerCount"]);
                        for (int i = 1; i <= m_Servercnt; i++)
                        {
                            m_UrlList.Add(Convert.ToString(ConfigurationManager.AppSettings["ServerLocation" + i]));
                        }
                        break;
                    case cEnums.eCheckForUpdateType.Check_Primary_Server:
                        // Primary is ServerLocation1 and the first alternate ServerLocation2,
                        // matching positions 0 and 1 of the full list.
                        m_UrlList.Add(Convert.ToString(ConfigurationManager.AppSettings["ServerLocation" + 1]));
                        break;
                    case cEnums.eCheckForUpdateType.Check_Alternate_Server_1:
                        m_UrlList.Add(Convert.ToString(ConfigurationManager.AppSettings["ServerLocation" + 2]));
                        break;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Unknown", ex, false);
            }
            return m_UrlList;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUpdatePath()
        {
            // Joins the shared program-data folder with the csUpdimages subfolder and creates it
            // if missing; with no try block, I/O errors reach the caller.
            string m_sUpdatePath = Path.Combine(cGlobalSettings.getProgramdataDataApplicationPath(), cGlobalSettings.csUpdimages);
            if (!Directory.Exists(m_sUpdatePath))
            {
                Directory.CreateDirectory(m_sUpdatePath);
            }
            return m_sUpdatePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetProductDetails(out cEnums.PBInstalledState InstalledState, out int ErrorFound, string sKey, string sProductFolderName, string sExename, string sKeyValueInstallPath, out string sCompletePath)
        {
            // All out parameters are set before the try block so they hold defined values even
            // after a caught exception; ErrorFound stays 0 on every path.
            sCompletePath = string.Empty;
            InstalledState = cEnums.PBInstalledState.NotInstalled;
            ErrorFound = 0;
            try
            {
                // On 64-bit Windows the default location is the 32-bit Program Files folder;
                // sCompletePath keeps this default unless the registry points to an existing exe.
                if (cWin32APIs.GetPlatform() == cEnums.Platform.X64)
                {
                    sCompletePath = System.IO.Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\\" + sProductFolderName, sExename);
                }
                else
                {
                    sCompletePath = System.IO.Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILES) + @"\\" + sProductFolderName, sExename);
                }
                string sReturnedKeyValue = string.Empty;
                // Without this HKCU key the state stays NotInstalled, while sCompletePath still
                // holds the default path.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sKey) != null)
                {
                    InstalledState = cEnums.PBInstalledState.NotInstalled;
                    //Need to check the existence of the file on the pre-decided default path also GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILES) with the given exe name
                    if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sKey) != null)
                    {
                        // A missing value reads as empty and leaves the state NotInstalled.
                        sReturnedKeyValue = Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sKey).GetValue(sKeyValueInstallPath, string.Empty));
                        if (!string.IsNullOrEmpty(sReturnedKeyValue))
                        {
                            // The registry folder wins: if the exe exists there, that path is
                            // returned; otherwise the default path is checked and kept either way.
                            if (System.IO.File.Exists(System.IO.Path.Combine(sReturnedKeyValue, sExename)))
                            {
                                // The card's Run starts the exe where it was found.
                                sCompletePath = System.IO.Path.Combine(sReturnedKeyValue, sExename);
                                InstalledState = cEnums.PBInstalledState.Installed;
                            }
                            else if (System.IO.File.Exists(sCompletePath))
                            {
                                InstalledState = cEnums.PBInstalledState.Installed;
                            }
                            else
                            {
                                InstalledState = cEnums.PBInstalledState.NotInstalled;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Unknown", ex, false);
                InstalledState = cEnums.PBInstalledState.NotInstalled;
            }
        }

        private static string MacAddress_;
        public static string MacAddress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An empty result counts as not cached, so a failed lookup is retried on the next
                // read.
                if (string.IsNullOrEmpty(MacAddress_))
                {
                    MacAddress_ = getMACAddress(System.Environment.MachineName);
                }
                return MacAddress_;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string getMACAddress(string nodeName)
        {
            try
            {
                //Retrieve the IP address of the host name as an IPHostEntry instance. 
                // The host name is set with a string. 
                // Get the IP address as an IPAddress instance (the first index).
                // Get the MAC address of the IP address pointing to the host
                IPHostEntry remoteHost;
                try
                {
                    // Resolves the machine's own name; failure returns an empty string at once.
                    remoteHost = Dns.GetHostByName(nodeName);
                }
                catch (Exception)
                {
                    return string.Empty;
                }

                IPAddress[] ipAddress = remoteHost.AddressList;

                byte[] macAddr = new byte[6];
                int macAddrLen = macAddr.Length;
                // Asks ARP for the hardware address of the first resolved address as an IPv4 int,
                // filling the 6-byte buffer; an empty list or an IPv6 first address throws and
                // ends in the outer catch with an empty result.
                cWin32APIs.SendARP((int)ipAddress[0].Address, 0, macAddr, ref macAddrLen);
                // Convert the hexadecimal MAC address into a readable string 
                string MacAddress = BitConverter.ToString(macAddr, 0, 6);

                // BitConverter gives six uppercase hex pairs joined by dashes, such as
                // 0A-1B-2C-3D-4E-5F.
                return MacAddress;   // This method returns the MAC address as a string 
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsWindowsXP()
        {
            // Major 5 with minor 1 or higher counts, so 5.1 and 5.2 return true while 5.0 and 6.x
            // or later return false.
            if ((System.Environment.OSVersion.Version.Major == 5) && (System.Environment.OSVersion.Version.Minor >= 1))
            {
                return true;
            }
            return false;
        }
    }

}
