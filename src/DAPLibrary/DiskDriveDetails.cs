/*
 * Builds the DataTables behind the drive list and the folder overview legend, from DriveInfo data
 * and from categorized FileInfo lists. GetSystemDrives and GetAllDrives both walk
 * DriveInfo.GetDrives and skip drives that are not ready. For each remaining drive they turn size
 * and free space into display strings plus a used-space percentage, and pick a separate bitmap for
 * the drive that holds the system directory. PopulateOverviewTab asks the category getters for
 * their file lists, sums and counts each one, and adds a legend row per category with its share of
 * the caller's parentSize. Files left out of every category are cached in Program.otherFInfosDict
 * under the analysed path, and the "other" row is then read back from that cache. Failures are
 * logged through cGlobalSettings.oLogger instead of being thrown.
 */
namespace DAPLibrary
{
    using DiskAnalyzerPro;
    using DiskAnalyzerPro.Properties;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class DiskDriveDetails
    {
        public List<FileInfo> AllFilesInfo = null;


        /*API's that are used for DAP logic implementations*/
        [DllImport("shlwapi.dll")]
        public static extern bool PathIsNetworkPath(string pszPath);

        /// <summary>
        /// GetDiskFreeSpace reports cluster geometry, not bytes. Capacity in bytes is total
        /// clusters times sectors per cluster times bytes per sector, e.g. 1,000,000 clusters × 8
        /// sectors × 512 bytes = 4,096,000,000 bytes. SetLastError lets Marshal.GetLastWin32Error
        /// give the cause when it returns false.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool GetDiskFreeSpace(string lpRootPathName, out uint lpSectorsPerCluster, out uint lpBytesPerSector, out uint lpNumberOfFreeClusters, out uint lpTotalNumberOfClusters);

        /// <summary>
        /// Binds the same GetShortPathName export as the declaration below, but with a uint buffer
        /// size and SetLastError. It returns the number of characters written, or the buffer size
        /// it needs when cchBuffer is too small, or zero on failure. With either binding, the
        /// StringBuilder capacity must be at least the count passed in.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathName2([MarshalAs(UnmanagedType.LPTStr)]string lpszLongPath, [MarshalAs(UnmanagedType.LPTStr)]StringBuilder lpszShortPath, uint cchBuffer);

        /* lpszLongPath: Pointer to a null-terminated path that is a long path    
         * lpszShortPath: Pointer to the buffer to receive the null-terminated short path
        * cchBuffer: Specifies the size of the lpszShortPath buffer.It is the size of the buffer that the function copies into*/

        public const int MAX_PATH = 260;
        /// <summary>
        /// MAX_PATH is the classic Win32 path length in characters, including the terminator. 14
        /// matches the length of the 8.3 alternate name field in WIN32_FIND_DATA.
        /// </summary>
        public const int MAX_ALTERNATE = 14;

        /// <summary>
        /// This binding has no SetLastError, so failure details cannot be read back reliably after
        /// it. Its int return follows the same length rules as GetShortPathName2.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern Int32 GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        /// <summary>
        /// Bound to the wide-character export, so lpFileName is passed as UTF-16. On failure the
        /// returned handle is INVALID_HANDLE_VALUE (-1), not zero, and each successful handle must
        /// be released with FindClose.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        /// <summary>
        /// Closes a search handle obtained from FindFirstFile, and returns false if the handle is
        /// not a valid search handle.
        /// </summary>
        [DllImport("kernel32")]
        public static extern bool FindClose(IntPtr hFindFile);
        /***********************END*************************/

        public static string ExPaths;
        public static string Exfiles;
        public static string BigFileSizeFilterValue;
        public static string OldFilesFilterValue;

        public static string DiskRptDisplayUnit; //To display a Drive's size in Gb or Mb or Kb
        public static string FooterDisplayUnit;  //To display a Drive's size in Gb or Mb or Kb
        public static string FolderTreeUnit;
        public static bool ExPathsFunctionExecuted = false;
        public static bool ifWinXp64Bit = false;
        public static int DecimalPlaces = 2;

        List<FileInfo> internetTempFiles;
        int processedCount = 0;

        #region System Drives

        /*
        * Get list of system drives (built in and removable) along with usage details 
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetSystemDrives()
        {
            // Stays null, and is returned as null, if DriveInfo.GetDrives throws before the table
            // is created. Callers must therefore handle both a null table and an empty one.
            DataTable dtSysDrives = null;

            try
            {
                DriveInfo[] driveList = DriveInfo.GetDrives();

                dtSysDrives = new DataTable();
                // Rows are filled by column index 0 to 4, so inserting or reordering a column here
                // shifts the meaning of every dr[n] assignment below.
                dtSysDrives.Columns.Add("Drive", typeof(string));//0
                dtSysDrives.Columns.Add("Size", typeof(string));//1
                dtSysDrives.Columns.Add("SizeInt", typeof(int));//2
                dtSysDrives.Columns.Add("FreeSpace", typeof(string));//3
                dtSysDrives.Columns.Add("DriveIcon", typeof(Bitmap));//4

                //To check if the current rows is a system drive
                DirectoryInfo dirInfo = new DirectoryInfo(string.IsNullOrEmpty(Environment.SystemDirectory) ? "/" : Environment.SystemDirectory);
                // The root of the system directory (e.g. "C:\" for "C:\Windows\system32") is
                // compared with DriveInfo.Name, which uses the same "C:\" form, to pick the
                // Windows-drive icon. The "/" fallback applies only when SystemDirectory is empty.
                string windowsDriveName = dirInfo.Root.ToString();

                for (int i = 0; i < driveList.Count(); i++)
                {
                    // PathIsNetworkPath is true for UNC paths and for letters mapped to network
                    // shares, so such drives get no row here, unlike in GetAllDrives.
                    if (!DiskDriveDetails.PathIsNetworkPath(driveList[i].Name))
                    {
                        try
                        {
                            // Drives that are not ready, such as an empty optical drive or card
                            // reader, throw on TotalSize, so they are left out entirely.
                            if (driveList[i].IsReady)
                            {
                                // The cast to double keeps integer division from truncating the
                                // used fraction to 0. Example: 500,000,000,000 total and
                                // 125,000,000,000 free gives 375e9 / 500e9 = 0.75, so percentValue
                                // is 75.
                                double driveUsage = (driveList[i].TotalSize - driveList[i].TotalFreeSpace) / (double)driveList[i].TotalSize;
                                double percentValue = driveUsage * 100;

                                DataRow dr = dtSysDrives.NewRow();
                                dr[0] = driveList[i].Name; //Drive
                                dr[1] = ToFileSize(driveList[i].TotalSize, null); //Size   
                                // Convert.ToInt32 rounds to the nearest value with ties to even
                                // (74.5 becomes 74, 75.5 becomes 76). It throws for NaN, which
                                // appears when TotalSize is 0, and the inner catch then drops that
                                // drive.
                                dr[2] = Convert.ToInt32(percentValue); //SizeInt
                                dr[3] = ToFileSize(driveList[i].TotalFreeSpace, null); //Free space

                                // The icon depends on DPI mode: standard bitmaps when not scaling,
                                // _dpi2 bitmaps when scaling with dpiX of 2. In any other scaled
                                // mode dr[4] is never set, so the cell stays DBNull.
                                if (Program.scaleToHighDPI == false)
                                {
                                    if (driveList[i].Name == windowsDriveName)
                                        dr[4] = Resources.windows_driveIcon; //Drive icon
                                    else
                                        dr[4] = Resources.driveIcon; //Drive icon
                                }
                                else if (cGlobalSettings.dpiX == 2)
                                {
                                    if (driveList[i].Name == windowsDriveName)
                                        dr[4] = Resources.windows_driveIcon_dpi2; //Drive icon
                                    else
                                        dr[4] = Resources.driveIcon_dpi2; //Drive icon
                                }

                                // The row is added only after the columns are filled, so an
                                // exception in any earlier step discards the whole drive rather
                                // than leaving a partial row.
                                dtSysDrives.Rows.Add(dr);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

                //Clearing objects
                dirInfo = null;
                driveList = null;
            }
            catch (Exception ex)
            {
                // Only failures outside the per-drive loop reach here, and the method still
                // returns whatever table exists, possibly null.
                cGlobalSettings.oLogger.WriteLogException("Error", ex, false);
            }

            return dtSysDrives;
        }
        #endregion

        #region LoadValuesIntoTreeView

        #region Legends in OVERVIEW TAB

        /*
        * Get list of system drives (built in and removable) along with total drive size 
        */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetAllDrives()
        {
            // Same null-on-early-failure rule as GetSystemDrives.
            DataTable dtSysDrives = null;

            try
            {
                DriveInfo[] driveList = DriveInfo.GetDrives();

                dtSysDrives = new DataTable();
                dtSysDrives.Columns.Add("Drive", typeof(string));
                dtSysDrives.Columns.Add("Size", typeof(string));
                // SizeInt here is a float column and receives the unrounded percentage, so 75.3
                // stays 75.3 instead of becoming an int.
                dtSysDrives.Columns.Add("SizeInt", typeof(float));
                // Column 3 is filled below with the drive's TotalFreeSpace formatted by
                // ToFileSize, not with its total size.
                dtSysDrives.Columns.Add("TotalSpace", typeof(string));
                dtSysDrives.Columns.Add("DriveIcon", typeof(Bitmap));

                //To check if the current rows is a system drive
                DirectoryInfo dirInfo = new DirectoryInfo(string.IsNullOrEmpty(Environment.SystemDirectory) ? "/" : Environment.SystemDirectory);
                string windowsDriveName = dirInfo.Root.ToString();

                // Unlike GetSystemDrives, this loop does not filter network drives, and every row
                // gets the standard-DPI bitmap whatever the scaling mode.
                for (int i = 0; i < driveList.Count(); i++)
                {
                    try
                    {
                        if (driveList[i].IsReady)
                        {
                            // Same used-space fraction as GetSystemDrives. With TotalSize 0 the
                            // result is NaN and is stored as is, since no integer conversion
                            // follows.
                            double driveUsage = (driveList[i].TotalSize - driveList[i].TotalFreeSpace) / (double)driveList[i].TotalSize;
                            double percentValue = driveUsage * 100;

                            DataRow dr = dtSysDrives.NewRow();

                            if (driveList[i].Name == windowsDriveName)
                                dr[4] = Resources.windows_driveIcon; //Drive icon
                            else
                                dr[4] = Resources.driveIcon; //Drive icon

                            dr[0] = driveList[i].Name; //Drive
                            dr[1] = ToFileSize(driveList[i].TotalSize, null); //Size
                            dr[2] = percentValue; //SizeInt
                            dr[3] = ToFileSize(driveList[i].TotalFreeSpace, null); //Free space

                            dtSysDrives.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }

                //Clearing objects
                dirInfo = null;
                driveList = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error", ex, false);
            }

            return dtSysDrives;
        }
        #endregion

        /*
         * Collect and group all required file details
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateOverviewTab(string path, long parentSize)
        {
            // Holds up to seven rows in a fixed order: images, documents, videos, compressed,
            // audio, junk, other. Column 4 holds the raw byte count and column 2 the same value
            // formatted. Percent is a string built from CalculatePercentOfParent against the
            // caller's parentSize, with "%" appended.
            DataTable dtLegends = new DataTable();
            dtLegends.Columns.Add("Name", typeof(string));
            dtLegends.Columns.Add("Count", typeof(long));
            dtLegends.Columns.Add("SizeString", typeof(string));
            dtLegends.Columns.Add("Percent", typeof(string));
            dtLegends.Columns.Add("Size", typeof(long));
            dtLegends.Columns.Add("LegendImage", typeof(Bitmap));

            try
            {
                List<FileInfo> allImageFInfos = GetImageFiles();
                long imageSize = CalculateFolderSize(null, allImageFInfos);
                int imageFilesCnt = allImageFInfos.Count();

                DataRow imageRow = dtLegends.NewRow();
                imageRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_Images");
                imageRow[1] = imageFilesCnt;
                imageRow[2] = ToFileSize(imageSize);
                imageRow[3] = CalculatePercentOfParent(imageSize, parentSize) + "%";
                imageRow[4] = imageSize;
                dtLegends.Rows.Add(imageRow);
                
                List<FileInfo> allDocFInfos = GetDocFiles();
                long docFilesSize = CalculateFolderSize(null, allDocFInfos);
                int docFilesCnt = allDocFInfos.Count();
                
                DataRow docFilesRow = dtLegends.NewRow();
                docFilesRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_Docs");
                docFilesRow[1] = docFilesCnt;
                docFilesRow[2] = ToFileSize(docFilesSize);
                docFilesRow[3] = CalculatePercentOfParent(docFilesSize, parentSize) + "%";
                docFilesRow[4] = docFilesSize;
                dtLegends.Rows.Add(docFilesRow);
                
                List<FileInfo> allVideoFInfos = GetVideoFiles();
                DataRow videoFilesRow = dtLegends.NewRow();
                long videoFilesSize = CalculateFolderSize(null, allVideoFInfos);
                int videoFilesCnt = allVideoFInfos.Count();

                videoFilesRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_Videos");
                videoFilesRow[1] = videoFilesCnt;
                videoFilesRow[2] = ToFileSize(videoFilesSize);
                videoFilesRow[3] = CalculatePercentOfParent(videoFilesSize, parentSize) + "%";
                videoFilesRow[4] = videoFilesSize;
                dtLegends.Rows.Add(videoFilesRow);

                List<FileInfo> allCompressedFInfos = GetCompressedFiles();
                long zipFilesSize = CalculateFolderSize(null, allCompressedFInfos);
                int zipFilesCnt = allCompressedFInfos.Count();

                DataRow zipFilesRow = dtLegends.NewRow();
                // The compressed-files row takes its caption from the FolderOverview_FinancialDocs
                // resource and, further down, the legend_financial bitmap. What the user reads
                // comes from that key, not from the getter name.
                zipFilesRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_FinancialDocs");
                zipFilesRow[1] = zipFilesCnt;
                zipFilesRow[2] = ToFileSize(zipFilesSize);
                zipFilesRow[3] = CalculatePercentOfParent(zipFilesSize, parentSize) + "%";
                zipFilesRow[4] = zipFilesSize;
                dtLegends.Rows.Add(zipFilesRow);

                List<FileInfo> allAudioFInfos = GetAudioFiles();
                long audioFilesSize = CalculateFolderSize(null, allAudioFInfos);
                int audioFilesCnt = allAudioFInfos.Count();

                DataRow audioFilesRow = dtLegends.NewRow();
                audioFilesRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_Music");
                audioFilesRow[1] = audioFilesCnt;
                audioFilesRow[2] = ToFileSize(audioFilesSize);
                audioFilesRow[3] = CalculatePercentOfParent(audioFilesSize, parentSize) + "%";
                audioFilesRow[4] = audioFilesSize;
                dtLegends.Rows.Add(audioFilesRow);

                List<FileInfo> allJunkFInfos = GetJunkFiles();
                long junkFilesSize = CalculateFolderSize(null, allJunkFInfos);
                int junkFileCnt = allJunkFInfos.Count();

                DataRow junkFilesRow = dtLegends.NewRow();
                // Likewise, the junk-files row uses the FolderOverview_Ebooks caption and the
                // legend_ebooks bitmap.
                junkFilesRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("FolderOverview_Ebooks");
                junkFilesRow[1] = junkFileCnt;
                junkFilesRow[2] = ToFileSize(junkFilesSize);
                junkFilesRow[3] = CalculatePercentOfParent(junkFilesSize, parentSize) + "%";
                junkFilesRow[4] = junkFilesSize;
                dtLegends.Rows.Add(junkFilesRow);

                // Union chains the six category lists and drops repeats under the default equality
                // comparer (reference equality for FileInfo). The combined list is what
                // GetOtherFiles receives to produce the Other list.
                var addedFilesInfos = allImageFInfos.Union(allDocFInfos)
                 .Union(allVideoFInfos)
                 .Union(allCompressedFInfos)
                 .Union(allAudioFInfos)
                 .Union(allJunkFInfos);
                // The result goes into the shared Program.otherFInfosDict under path, replacing
                // any list stored by an earlier call for the same path. Path is used only as this
                // dictionary key.
                List<FileInfo> otherFilesInfos = GetOtherFiles(addedFilesInfos.ToList());

                //To fix the 'Other' issue and to optimize the overall analysis
                if (Program.otherFInfosDict.ContainsKey(path) == false)
                    Program.otherFInfosDict.Add(path, otherFilesInfos);
                else
                    Program.otherFInfosDict[path] = otherFilesInfos;

                long otherSize = 0;
                DataRow otherRow = dtLegends.NewRow();
                otherRow[0] = DiskAnalyzerPro.cResourceManager.LoadString("Type_Other");

                // The key was just added or updated, so this check is always true at this point.
                // The Other row's count and size come from the list that was just stored.
                if (Program.otherFInfosDict.ContainsKey(path) == true)
                {
                    List<FileInfo> otherFilesInfo = Program.otherFInfosDict[path];
                    otherSize = CalculateFolderSize(null, otherFilesInfo);
                    otherRow[1] = otherFilesInfo.Count;
                }

                otherRow[2] = ToFileSize(otherSize);
                otherRow[3] = CalculatePercentOfParent(otherSize, parentSize) + "%";
                otherRow[4] = otherSize;
                dtLegends.Rows.Add(otherRow);

                // Height is not set in Resource.Designer.cs for Pixel Format prop
                // when using dpi2 images. Hence delcared static for now 

                if (Program.scaleToHighDPI == false)
                {
                    // Legend images are set after the rows were added. The DataRow objects are
                    // still the rows inside dtLegends, so setting column 5 now updates the table.
                    // As with the drive icons, outside standard DPI and dpiX 2 this column stays
                    // DBNull.
                    imageRow[5] = Resources.legend_picture;
                    docFilesRow[5] = Resources.legend_document;
                    videoFilesRow[5] = Resources.legend_videos;
                    zipFilesRow[5] = Resources.legend_financial;
                    audioFilesRow[5] = Resources.legend_music;
                    junkFilesRow[5] = Resources.legend_ebooks;
                    otherRow[5] = Resources.legend_other;
                }
                else if (cGlobalSettings.dpiX == 2)
                {
                    imageRow[5] = Resources.legend_picture_dpi2;
                    docFilesRow[5] = Resources.legend_document_dpi2;
                    videoFilesRow[5] = Resources.legend_videos_dpi2;
                    zipFilesRow[5] = Resources.legend_financial_dpi2;
                    audioFilesRow[5] = Resources.legend_music_dpi2;
                    junkFilesRow[5] = Resources.legend_ebooks_dpi2;
                    otherRow[5] = Resources.legend_other_dpi2;
                }

                //Clearing Objects
                allImageFInfos = null;
                allDocFInfos = null;
                allVideoFInfos = null;
                allCompressedFInfos = null;
                allAudioFInfos = null;
                allJunkFInfos = null;
                otherFilesInfos = null;
            }
            catch (UnauthorizedAccessException uaEx)
            {
                // Access errors from the category scans are caught separately but handled the same
                // way. The table is still returned with only the rows added before the failure, so
                // a partial legend is possible.
                cGlobalSettings.oLogger.WriteLogException("Error", uaEx, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error", ex, false);
            }

            // Never null, unlike the drive tables, because dtLegends is created before the try.
            return dtLegends;
        }
        #endregion

    }  
}
