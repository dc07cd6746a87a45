/*
 * Builds the drive-analysis results from a scanned file list held in the instance's AllFilesInfo
 * and from settings held in static fields. A one-time exclusion pass narrows AllFilesInfo by
 * excluded folder prefixes and file patterns; the extension filters and the old-file report then
 * read that list. The old-file report and the MFT path use FileInfo when it reports the file as
 * existing and otherwise take size, attributes and times from the find data that GetFindFileSize
 * returns. The MFT path turns a folder-to-files map into flat FolderInfo records holding their own
 * files' totals, and the grouping methods link those records into a tree by matching parent paths
 * and add the counts and sizes up to the root. Most methods log exceptions instead of throwing
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Xceed.Compression;
using Xceed.FileSystem;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using BackupScanner;
using Xceed.Zip;
using DiskAnalyzerPro;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region Functions
        /// <summary>
        /// Description : Gets a table of Old Files by one of three criteria:
        /// 1. Files that are not accesed for last 2 years
        /// 2. Files that are not modified for last 2 years
        /// 3. Files that have been created 2 or more years ago.
        /// </summary>
        /// <param name="de">Date column to filter on</param>
        /// <returns>A DataTable of the matching files</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        DataTable BuildFileReportTable(string de)
        {
            // Makes one row for each file in AllFilesInfo whose created, accessed or modified
            // year, chosen by de, is at least two years back. Each of the three branches reads the
            // file the same way and differs only in which date it tests.
            DataTable table = new DataTable();
            // Rows are filled by position, so the order of these eleven columns must stay in step
            // with the row[0] to row[10] assignments below. Columns 9 and 10 hold the unformatted
            // byte counts behind the size strings in columns 3 and 4.
            table.Columns.Add(cResourceManager.GetResourceString("prpFileName"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("sFullName"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("Type"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("Size"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("sLiSizeOnDisk"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("timageWindowColumnModified"), typeof(DateTime));
            table.Columns.Add(cResourceManager.GetResourceString("timageWindowColumnAttributes"), typeof(string));
            table.Columns.Add(cResourceManager.GetResourceString("timageWindowColumnCreated"), typeof(DateTime));
            table.Columns.Add(cResourceManager.GetResourceString("timageWindowColumnAccessed"), typeof(DateTime));
            table.Columns.Add(cResourceManager.GetResourceString("prpSizeBytes"), typeof(long));
            table.Columns.Add(cResourceManager.GetResourceString("prpSizeOnDiskBytes"), typeof(long));

            try
            {
                // Size on disk below divides by this value. If it is 0, the first matching file
                // throws DivideByZeroException, the catch logs it, and the table comes back with
                // no rows.
                long ClusterSize = CalculateClusterSize();
                string _searchReason;
                DateTime CTime;
                DateTime AT;
                DateTime LW;
                // A null de, or a value that matches none of the three localized column titles,
                // returns the table with columns but no rows.
                if (de != null)
                {
                    // de is compared with the localized column header text, so the caller must
                    // pass the title of the Created, Accessed or Modified column in the current
                    // language.
                    if (de == cResourceManager.GetResourceString("timageWindowColumnCreated"))
                    {
                        foreach (FileInfo fi in this.AllFilesInfo)
                        {
                            // Reads the non-public FullPath field of FileSystemInfo through
                            // reflection, once for each file. If GetField finds no such field it
                            // returns null, the next line throws, and the whole report ends in the
                            // catch.
                            FieldInfo fieldInfo = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string longPath = fieldInfo.GetValue(fi).ToString();
                            fieldInfo = null;
                            long size = 0;
                            // When Exists is false, the size, attribute text and all three times
                            // come from the WIN32_FIND_DATA that GetFindFileSize fills for the
                            // same path.
                            if (fi.Exists == true)
                            {
                                size = fi.Length;
                                _searchReason = fi.Attributes.ToString();
                                CTime = fi.CreationTime;
                                AT = fi.LastAccessTime;
                                LW = fi.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA data;
                                size = GetFindFileSize(longPath, out data);
                                _searchReason = data.dwFileAttributes.ToString();
                                // A FILETIME is split into two 32-bit halves. The low half is cast
                                // to uint so that a value with its top bit set is not
                                // sign-extended, which would corrupt the high half once combined.
                                // The result is turned into local time, as the FileInfo branch
                                // above returns.
                                CTime = System.DateTime.FromFileTime((((long)data.ftCreationTime.dwHighDateTime) << 32) | (uint)data.ftCreationTime.dwLowDateTime);
                                AT = System.DateTime.FromFileTime((((long)data.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data.ftLastAccessTime.dwLowDateTime);
                                LW = System.DateTime.FromFileTime((((long)data.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data.ftLastWriteTime.dwLowDateTime);
                            }
                            // Only calendar years are compared, not full dates. With the current
                            // year Y, any file created in year Y-2 or earlier is listed, whatever
                            // the month. A file created late in Y-2 can therefore be barely over a
                            // year old.
                            if (CTime.Year <= System.DateTime.Now.AddYears(-2).Year)
                            {
                                DataRow row = table.NewRow();
                                row[0] = fi.Name;
                                // Cuts the path from the last occurrence of the file name onwards,
                                // leaving the folder with its trailing separator. For example,
                                // "C:\a\b.txt" with name "b.txt" gives "C:\a\". If the name is not
                                // found, LastIndexOf gives -1 and Remove throws, which ends the
                                // report in the catch.
                                longPath = longPath.Remove(longPath.LastIndexOf(fi.Name));
                                row[1] = longPath;
                                // The type text is the extension in upper case without its dot,
                                // followed by the localized suffix. For example, ".txt" gives
                                // "TXT" plus that suffix, and a file with no extension gets the
                                // suffix alone.
                                row[2] = fi.Extension.ToUpper().TrimStart('.') + cResourceManager.GetResourceString("cstrFile");
                                row[3] = ToFileSize(size);
                                // Rounds the size up to whole clusters. With a cluster size of
                                // 4096, 5000 bytes gives (5000+4095)/4096 = 2 clusters, so 8192
                                // bytes. 0 bytes stays 0, and 4096 bytes stays 4096.
                                row[4] = ToFileSize(ClusterSize * ((size + ClusterSize - 1L) / ClusterSize));
                                row[5] = LW;
                                row[6] = _searchReason;
                                row[7] = CTime;
                                row[8] = AT;
                                row[9] = size;
                                row[10] = ClusterSize * ((size + ClusterSize - 1L) / ClusterSize);
                                table.Rows.Add(row);
                            }
                        }
                    }
                    else if (de == cResourceManager.GetResourceString("timageWindowColumnAccessed"))
                    {
                        // Same reading of each file as the created branch; only the date tested
                        // differs.
                        foreach (FileInfo fi2 in this.AllFilesInfo)
                        {
                            FieldInfo fieldInfo2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string longPath2 = fieldInfo2.GetValue(fi2).ToString();
                            fieldInfo2 = null;
                            long size2 = 0;
                            WIN32_FIND_DATA data2;
                            if (fi2.Exists == true)
                            {
                                size2 = fi2.Length;
                                _searchReason = fi2.Attributes.ToString();
                                CTime = fi2.CreationTime;
                                AT = fi2.LastAccessTime;
                                LW = fi2.LastWriteTime;
                            }
                            else
                            {
                                size2 = GetFindFileSize(longPath2, out data2);
                                _searchReason = data2.dwFileAttributes.ToString();
                                CTime = System.DateTime.FromFileTime((((long)data2.ftCreationTime.dwHighDateTime) << 32) | (uint)data2.ftCreationTime.dwLowDateTime);
                                AT = System.DateTime.FromFileTime((((long)data2.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data2.ftLastAccessTime.dwLowDateTime);
                                LW = System.DateTime.FromFileTime((((long)data2.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data2.ftLastWriteTime.dwLowDateTime);
                            }
                            // Same year-only rule, applied to the last-access time.
                            if (AT.Year <= System.DateTime.Now.AddYears(-2).Year)
                            {
                                DataRow row2 = table.NewRow();
                                row2[0] = fi2.Name;
                                longPath2 = longPath2.Remove(longPath2.LastIndexOf(fi2.Name));
                                row2[1] = longPath2;
                                row2[2] = fi2.Extension.ToUpper().TrimStart('.') + cResourceManager.GetResourceString("cstrFile");
                                row2[3] = ToFileSize(size2);
                                row2[4] = ToFileSize(ClusterSize * ((size2 + ClusterSize - 1L) / ClusterSize));
                                row2[5] = LW;
                                row2[6] = _searchReason;
                                row2[7] = CTime;
                                row2[8] = AT;
                                row2[9] = size2;
                                row2[10] = ClusterSize * ((size2 + ClusterSize - 1L) / ClusterSize);
                                table.Rows.Add(row2);
                            }
                        }
                    }
                    else if (de == cResourceManager.GetResourceString("timageWindowColumnModified"))
                    {
                        // Same reading of each file as the other branches; rows are chosen by
                        // last-write time.
                        foreach (FileInfo fi3 in this.AllFilesInfo)
                        {
                            FieldInfo fieldInfo3 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string longPath3 = fieldInfo3.GetValue(fi3).ToString();
                            fieldInfo3 = null;
                            long size3 = 0;
                            WIN32_FIND_DATA data3;
                            if (fi3.Exists == true)
                            {
                                size3 = fi3.Length;
                                _searchReason = fi3.Attributes.ToString();
                                CTime = fi3.CreationTime;
                                AT = fi3.LastAccessTime;
                                LW = fi3.LastWriteTime;
                            }
                            else
                            {
                                size3 = GetFindFileSize(longPath3, out data3);
                                _searchReason = data3.dwFileAttributes.ToString();
                                CTime = System.DateTime.FromFileTime((((long)data3.ftCreationTime.dwHighDateTime) << 32) | (uint)data3.ftCreationTime.dwLowDateTime);
                                AT = System.DateTime.FromFileTime((((long)data3.ftLastAccessTime.dwHighDateTime) << 32) | (uint)data3.ftLastAccessTime.dwLowDateTime);
                                LW = System.DateTime.FromFileTime((((long)data3.ftLastWriteTime.dwHighDateTime) << 32) | (uint)data3.ftLastWriteTime.dwLowDateTime);
                            }
                            // Same year-only rule, applied to the last-write time.
                            if (LW.Year <= System.DateTime.Now.AddYears(-2).Year)
                            {
                                DataRow row3 = table.NewRow();
                                row3[0] = fi3.Name;
                                longPath3 = longPath3.Remove(longPath3.LastIndexOf(fi3.Name));
                                row3[1] = longPath3;
                                row3[2] = fi3.Extension.ToUpper().TrimStart('.') + cResourceManager.GetResourceString("cstrFile");
                                row3[3] = ToFileSize(size3);
                                row3[4] = ToFileSize(ClusterSize * ((size3 + ClusterSize - 1L) / ClusterSize));
                                row3[5] = LW;
                                row3[6] = _searchReason;
                                row3[7] = CTime;
                                row3[8] = AT;
                                row3[9] = size3;
                                row3[10] = ClusterSize * ((size3 + ClusterSize - 1L) / ClusterSize);
                                table.Rows.Add(row3);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The table keeps every row that was added before the exception.
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrErrGetSearchResultsTable"), ex, false);
            }
            return table;
        }

        /// <summary>
        /// Descreption: This function returns the temporary files found among all files, by the extensions set in the filters.
        /// </summary>
        /// <returns>List<FileInfo>: TempraryList</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetTemporaryFiles()
        {
            // The result holds only the files whose extension appears in the temporary-files
            // filter stored in the registry.
            List<FileInfo> temporaryList = new List<FileInfo>();
            try
            {
                // Falls back to the custom report's file list when no scan has filled
                // AllFilesInfo. If that list is also null, the foreach below throws, and an empty
                // list is returned after logging.
                if (this.AllFilesInfo == null)
                {
                    this.AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
                }
                List<string> list = new List<string>();
                // The Filters key is opened with write access, although only a value is read from
                // it. If the key is missing, the extension list stays empty and no file matches.
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + "Filters", true);
                if (registryKey != null)
                {
                    string str = Convert.ToString(registryKey.GetValue(cResourceManager.LoadString("prpTemporaryTemp"), ""));
                    // The filter string has the form "*.ext1*.ext2". The leading '*' is trimmed
                    // off, and the rest is split on "*" to give the extensions with their dot.
                    str = str.TrimStart(new char[] { '*' });
                    string txt = str.ToLower();
                    // For example, "*.tmp*.BAK" becomes ".tmp*.bak" after trimming and lowering,
                    // then splits into ".tmp" and ".bak". Because empty entries are removed, files
                    // with no extension never match.
                    list = txt.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                }
                foreach (FileInfo fileInfo in this.AllFilesInfo)
                {
                    // FileInfo.Extension includes the leading dot, as the split entries do.
                    if (list.Contains(fileInfo.Extension.ToLower()))
                    {
                        temporaryList.Add(fileInfo);
                    }
                }
                list = null;
                registryKey = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("prpCatchGetTemporaryFiles"), ex, false);
            }
            return temporaryList;
        }

        /// <summary>
        /// Descreption: This function returns the detials of internet-temporary path present in system.
        /// </summary>
        /// <param name="di">DirectoryInfo di</param>
        /// <returns>List<FileInfo>: Temporary list</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetInternetTemporaryFiles(DirectoryInfo di)
        {
            // Files are added to an instance field that is created only when null and is never
            // cleared here. Calling the method again on the same folder therefore adds the same
            // files a second time.
            if (this.internetTempFiles == null)
            {
                this.internetTempFiles = new List<FileInfo>();
            }
            // An exception from reading the starting folder itself goes back to the caller. Only
            // failures inside subfolders are swallowed below.
            FileInfo[] files = di.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                this.internetTempFiles.Add(fi);
            }
            DirectoryInfo[] directories = di.GetDirectories();
            for (int j = 0; j < directories.Length; j++)
            {
                DirectoryInfo dir = directories[j];
                // If a subfolder cannot be read, it is skipped silently together with everything
                // under it. Files already added from that subfolder stay in the list.
                try
                {
                    this.GetInternetTemporaryFiles(dir);
                }
                catch (Exception)
                {
                }
            }
            // Every level of the recursion returns the same shared list, so the caller receives
            // everything gathered so far.
            return this.internetTempFiles;
        }

        /// <summary>
        /// Descreption: This function returns the Adobe Flash Player files found among all files, by the extensions set in the filters.
        /// </summary>
        /// <returns>List<FileInfo>: Adobe Flash Player list</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetAdobeFlashFiles()
        {
            // Works like GetTemporaryFiles, but reads the extension list from the Adobe Flash
            // filter value in the same registry key.
            List<FileInfo> adobeflashList = new List<FileInfo>();
            try
            {
                if (this.AllFilesInfo == null)
                {
                    this.AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
                }
                List<string> list = new List<string>();
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + "Filters", true);
                if (registryKey != null)
                {
                    string str = Convert.ToString(registryKey.GetValue(cResourceManager.LoadString("prpTemporaryAdobeFlas"), ""));
                    str = str.TrimStart(new char[] { '*' });
                    string txt = str.ToLower();
                    list = txt.Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                }
                foreach (FileInfo fileInfo in this.AllFilesInfo)
                {
                    if (list.Contains(fileInfo.Extension.ToLower()))
                    {
                        adobeflashList.Add(fileInfo);
                    }
                }
                list = null;
                registryKey = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("prpTemporaryAdobeFlashPlayer"), ex, false);
            }
            return adobeflashList;
        }
        #endregion

        #region LoadProgramSettingsFromRegistry
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadProgramSettingsFromRegitry()
        {
            try
            {
                // The settings are read one after another into static fields. If one read throws,
                // the later ones keep their previous values and only the exception is logged.
                DiskDriveDetails.ExPaths = Activation.RegistrySettings.GetExcludedPaths();
                DiskDriveDetails.Exfiles = Activation.RegistrySettings.GetExcludedFiles();
                DiskDriveDetails.BigFileSizeFilterValue = Activation.RegistrySettings.GetBigSizeFilesFilter();
                DiskDriveDetails.OldFilesFilterValue = Activation.RegistrySettings.GetOldFilesFilter();
                DiskDriveDetails.DecimalPlaces = Activation.RegistrySettings.GetDecimalPlaces();
                DiskDriveDetails.DiskRptDisplayUnit = Activation.RegistrySettings.GetDiskReportUnit();
                DiskDriveDetails.FooterDisplayUnit = Activation.RegistrySettings.GetDiskReportSummaryUnit();
                DiskDriveDetails.FolderTreeUnit = Activation.RegistrySettings.GetFolderTreeUnit();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrErrLoadProgramSettingsFromRegitry"), ex, false);
            }
        }
        #endregion

        #region Convert File Size Units
        /// <summary>
        /// Converts size of file to Bytes from KB,MB & GB
        /// </summary>
        /// <param name="fileSize">string</param>
        /// <returns>long</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToBytes(string fileSize)
        {
            // Parses text of the form "<number> <unit>" into a byte count, using powers of 1024.
            // For example, "1.5 MB" gives 1.5 * 1048576 = 1572864.
            long bytes;
            try
            {
                string[] data = new string[]
                {
                    " "
                };
                // Splitting on spaces with empty entries removed means extra spaces between the
                // number and the unit do no harm. Text with no unit has only one entry, so reading
                // fileInfo[1] throws and the result is 0.
                string[] fileInfo = fileSize.Split(data, StringSplitOptions.RemoveEmptyEntries);
                // Unit names are matched case-sensitively, so "kb" or "Mb" are not recognised.
                // They fall through to the last branch, and the number is taken as plain bytes.
                if (fileInfo[1] != null && fileInfo[1] == "KB")
                {
                    bytes = (long)(Convert.ToDouble(fileInfo[0]) * 1024.0);
                }
                else
                {
                    if (fileInfo[1] != null && fileInfo[1] == "MB")
                    {
                        bytes = (long)(Convert.ToDouble(fileInfo[0]) * 1024.0 * 1024.0);
                    }
                    else
                    {
                        if (fileInfo[1] != null && fileInfo[1] == "GB")
                        {
                            bytes = (long)(Convert.ToDouble(fileInfo[0]) * 1024.0 * 1024.0 * 1024.0);
                        }
                        else
                        {
                            bytes = (long)Convert.ToDouble(fileInfo[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrErrToBites"), ex, false);
                // Null input, text that is not a number and text missing its unit all end here
                // with 0.
                bytes = 0L;
            }
            return bytes;
        }
        #endregion

        #region Filter Uneeded Files & Folders from Reports 
        /// <summary>
        /// Descreption: This function Filters Uneeded files from all report lists present in system.
        /// </summary>
        /// <returns>void</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExcludeFilesFoldersFromAllFiles()
        {
            try
            {
                // The static flag is set before any work is done. The exclusion therefore runs
                // once for all instances, and it is not retried even if the attempt throws.
                if (!DiskDriveDetails.ExPathsFunctionExecuted)
                {
                    DiskDriveDetails.ExPathsFunctionExecuted = true;
                    // Filtering is done when an excluded-path list or an excluded-file list is
                    // present. With no excluded paths the file patterns start from every file.
                    if (!string.IsNullOrEmpty(DiskDriveDetails.ExPaths) || !string.IsNullOrEmpty(DiskDriveDetails.Exfiles))
                    {
                        // With no excluded paths, filteredFiles is the AllFilesInfo list itself,
                        // so the file patterns start from every file. With excluded paths, the
                        // path loop below rebuilds the list from scratch.
                        List<FileInfo> filteredFiles = string.IsNullOrEmpty(DiskDriveDetails.ExPaths) ? this.AllFilesInfo : new List<FileInfo>();
                        if (!string.IsNullOrEmpty(DiskDriveDetails.ExPaths))
                        {
                            foreach (FileInfo file in this.AllFilesInfo)
                            {
                                // Files whose full name contains the index file name are left out
                                // of the rebuilt list. This happens only when excluded paths are
                                // set.
                                if (!file.FullName.Contains(cResourceManager.LoadString("prpIndexFileName")))
                                {
                                    bool exitloop = false;
                                    string folderdir = file.DirectoryName;
                                    // The semicolon-separated path list is split again for each
                                    // file, so its cost grows with the number of files times the
                                    // number of paths.
                                    string[] exPaths = DiskDriveDetails.ExPaths.Split(new char[]
                                    {
                                        ';'
                                    }, StringSplitOptions.RemoveEmptyEntries);
                                    for (int i = 0; i < exPaths.Count<string>(); i++)
                                    {
                                        // This is a plain prefix test, and it is case-sensitive.
                                        // An excluded "C:\Temp" also drops files in "C:\TempData",
                                        // but not files in "c:\temp".
                                        if (folderdir.StartsWith(exPaths[i]))
                                        {
                                            exitloop = true;
                                            break;
                                        }
                                    }
                                    if (exitloop == false)
                                    {
                                        filteredFiles.Add(file);
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(DiskDriveDetails.Exfiles))
                        {
                            string[] exFiles = DiskDriveDetails.Exfiles.Split(new char[]
                            {
                                ';'
                            }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < exFiles.Length; j++)
                            {
                                string file2 = exFiles[j];
                                // The result of FindFilesEmulator for each pattern becomes the
                                // input for the next pattern, so the patterns are applied one
                                // after another.
                                filteredFiles = this.FindFilesEmulator(file2, filteredFiles.ToArray()).ToList<FileInfo>();
                            }
                            exFiles = null;
                        }
                        // AllFilesInfo is replaced only after all filtering succeeds. An exception
                        // leaves it unchanged, while the run-once flag stays set.
                        this.AllFilesInfo = filteredFiles;
                        filteredFiles = null;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("prpCatchExcludeFilesFoldersFromAllFiles"), ex, false);
            }
        }
        #endregion

        #region Check if OS is WinXP 64 bit
        /// <summary>
        /// Determen if OS is WinXP 64 bit
        /// </summary>
        /// <returns>bool</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool checkIfOSIsWinXp64Bit()
        {
            try
            {
                // A major version below 6 means a Windows release older than Vista, so the flag is
                // raised only for 64-bit systems of that age.
                if ((Environment.OSVersion.Version.Major < 6) && ((cWin32APIs.GetPlatform()) == cWin32APIs.Platform.X64))
                {
                    // The static flag is only ever set to true here, never back to false. Once
                    // set, it stays true for all instances.
                    DiskDriveDetails.ifWinXp64Bit = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrErrCheckIfOSIsWinXp64Bit"), ex, false);
            }
            // After an exception, the method returns whatever value the static flag already held.
            return DiskDriveDetails.ifWinXp64Bit;
        }
        #endregion

        #region Get Folders Info from MFT Scan
        /// <summary>
        /// returns a list of FolderInfo objects of the directory size & its metadata information with filePaths as keys. (Used in MFT Scan)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DiskAnalyzerPro.FolderInfo> getDriveDetailsFromMFTScan(string path)
        {
            // Makes one FolderInfo for each folder key in the MFT scan that still exists on disk.
            // Each record holds only the folder's own files; nesting and subfolder totals are
            // added later by the grouping methods.
            List<DiskAnalyzerPro.FolderInfo> foList = new List<DiskAnalyzerPro.FolderInfo>();
            // Used for size on disk below. A value of 0 makes the first file throw outside the
            // inner try, so the exception reaches the caller.
            long ClusterSize = this.CalculateClusterSize();
            SerializableDictionary<string, List<BackupScanner.cFileItem>> srcitm = this.BrowseDriveUsingMFTScan(path);
            // This loop has no try of its own. Exceptions from the scan or from building a
            // DirectoryInfo reach the caller, and folders already made are lost.
            foreach (KeyValuePair<string, List<BackupScanner.cFileItem>> kvp in srcitm)
            {
                DiskAnalyzerPro.FolderInfo fo = new DiskAnalyzerPro.FolderInfo();
                DirectoryInfo dir = new DirectoryInfo(kvp.Key);
                // Keys whose folder no longer exists are skipped completely and produce no record.
                if (dir.Exists)
                {
                    fo.name = dir.FullName;
                    fo.displayName = dir.Name;
                    fo.createdDate = dir.CreationTime;
                    fo.lastModified = dir.LastWriteTime;
                    fo.lastAccessedDate = dir.LastAccessTime;
                    fo.attributes = dir.Attributes.ToString();
                    fo.sidName = null;
                    // parent is left unset for a drive root. The grouping methods later match
                    // records by comparing parent with another record's name.
                    if (dir.Parent != null)
                    {
                        fo.parent = dir.Parent.FullName;
                    }
                    this.processedCount++;
                    // Every 108th existing folder updates the main window title. The count shown
                    // is foList.Count, which does not yet include the current folder.
                    if (this.processedCount % 108 == 0)
                    {
                        Program.oMainReference.UIThread(delegate
                        {
                            Program.oMainReference.Text = string.Format("{0} {1} {2} {3}", new object[]
                            {
                                cResourceManager.GetResourceString("Total"),
                                foList.Count.ToString(),
                                cResourceManager.GetResourceString("cstr_foldersFound"),
                                dir.FullName
                            });
                        });
                    }
                    List<cFileItem> fitmlist = kvp.Value;
                    if (fitmlist != null)
                    {
                        foreach (cFileItem fitm in fitmlist)
                        {
                            // building the file path
                            FileInfo fi = new FileInfo(Path.Combine(dir.FullName, fitm.FileName));
                            long size = 0L;
                            string FileName = string.Empty;
                            try
                            {
                                if (fi.Exists)
                                {
                                    size = fi.Length;
                                }
                                else
                                {
                                    // When FileInfo reports the file as missing, the size is taken
                                    // from GetFindFileSize, using the path held in the non-public
                                    // FullPath field.
                                    FieldInfo fieldInfo = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                    FileName = fieldInfo.GetValue(fi).ToString();
                                    WIN32_FIND_DATA data;
                                    size = this.GetFindFileSize(FileName, out data);
                                }
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstr_ErrGetDriveDetailsFromMFTScan"), ex, false);
                                // A file whose size cannot be read is logged and skipped. It adds
                                // nothing to the folder's counts or sizes, and it is not added to
                                // filesInfo.
                                continue;
                            }
                            // Rounds up to whole clusters. With a cluster size of 4096, a 1-byte
                            // file counts as 4096 bytes on disk.
                            long sizeOnDisk = ClusterSize * ((size + ClusterSize - 1L) / ClusterSize);
                            fo.noOfFiles += 1L;
                            fo.filesInfo.Add(fi);
                            // sizeInBytes and sizeOfFiles start out equal. Grouping later adds
                            // subfolder sizes only to sizeInBytes, so sizeOfFiles keeps the
                            // folder's own files alone.
                            fo.sizeInBytes += size;
                            fo.sizeOnDiskInBytes += sizeOnDisk;
                            fo.sizeOfFiles += size;
                        }
                        // Both branches add the record, so every existing folder appears exactly
                        // once, even when it has no file list.
                        foList.Add(fo);
                    }
                    else
                    {
                        foList.Add(fo);
                    }
                }
            }
            return foList;
        }
        #endregion

        #region Group Folder Info
        /// <summary>
        /// Group all folder info into a single recursively
        /// </summary>
        /// <param name="foList"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DiskAnalyzerPro.FolderInfo groupFolderInfoObjects(List<DiskAnalyzerPro.FolderInfo> foList, string path)
        {
            // The root is the first record that IsRootFolder accepts. If none is found, foRoot is
            // null, the first comparison throws, and null is returned after logging.
            DiskAnalyzerPro.FolderInfo foRoot = foList.FirstOrDefault(IsRootFolder);
            try
            {
                foreach (DiskAnalyzerPro.FolderInfo fo in foList)
                {
                    // Direct children are found by exact, case-sensitive string equality between a
                    // record's parent and the root's name. The root's subtree is then built from
                    // the children's subtrees.
                    if (fo.parent == foRoot.name)
                    {
                        DiskAnalyzerPro.FolderInfo foRet = this.groupFolderInfoObjectsRecursively(fo, foList);
                        foRoot.foldersInfo.Add(foRet);
                        // noOfFolders gets 1 for each direct child plus that child's own
                        // noOfFolders, so it counts every folder below. For example, a root with
                        // child A, where A has child B: B has 0, A has 1+0 = 1, and the root has
                        // 1+1 = 2.
                        foRoot.noOfFolders += 1L;
                        // Totals are added to the values already in the records, which are changed
                        // in place. Grouping the same list twice adds the sums a second time.
                        foRoot.sizeInBytes += foRet.sizeInBytes;
                        foRoot.sizeOnDiskInBytes += foRet.sizeOnDiskInBytes;
                        foRoot.noOfFolders += foRet.noOfFolders;
                        foRoot.noOfFiles += foRet.noOfFiles;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrError_DirList"), ex, false);
            }
            return foRoot;
        }
        #endregion

        #region Group Folder Info Recursively
        /// <summary>
        /// Group all folder info into a single recursively
        /// </summary>
        /// <param name="foRoot"></param>
        /// <param name="foList"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DiskAnalyzerPro.FolderInfo groupFolderInfoObjectsRecursively(DiskAnalyzerPro.FolderInfo foRoot, List<DiskAnalyzerPro.FolderInfo> foList)
        {
            try
            {
                // Every call scans the whole list to find the children of foRoot, so the work
                // grows with the number of folders times the list length.
                foreach (DiskAnalyzerPro.FolderInfo fo in foList)
                {
                    if (fo.parent == foRoot.name)
                    {
                        // Children are finished before their totals are added here, so each
                        // child's sizes and counts already include everything beneath it.
                        DiskAnalyzerPro.FolderInfo foRet = this.groupFolderInfoObjectsRecursively(fo, foList);
                        foRoot.foldersInfo.Add(foRet);
                        foRoot.noOfFolders += 1L;
                        foRoot.sizeInBytes += foRet.sizeInBytes;
                        foRoot.sizeOnDiskInBytes += foRet.sizeOnDiskInBytes;
                        foRoot.noOfFolders += foRet.noOfFolders;
                        foRoot.noOfFiles += foRet.noOfFiles;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception inside a subtree is logged at that level. The partly filled foRoot
                // is still returned, and its parent adds whatever totals it had reached.
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.GetResourceString("cstrError_DirList"), ex, false);
            }
            return foRoot;
        }
        #endregion
    }
}
