/*
 * Turns a scanned folder tree into DataTables for display, and finds duplicate files in a
 * flattened file list. PopulateAllFoldersAndSubFoldersListTab walks FolderInfo nodes depth first
 * through getSubFolders. It gives each folder a row with formatted and raw sizes and a percentage
 * of the top folder's size. BrowseFolder, getAllFiles and BrowseDrive fill the shared AllFilesInfo
 * list, and GetDuplicateFiles reads that list, so a browse call has to run before duplicates are
 * looked up. The size helpers round each file up to whole clusters to estimate space on disk, and
 * failures are written to cGlobalSettings.oLogger while the methods hand back whatever they had
 * built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro;
using Dimensions;
using DateTypes;
namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region Directory N File Size

        /// <summary>
        /// Flattens the children of info into one table, with one row per folder at any depth, then
        /// sorts it by Globals.FolderSortExpression. Each row's percentage is taken against
        /// info.sizeInBytes, because getSubFolders passes the same parentSize all the way down. On
        /// an exception, the rows added so far are returned unsorted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateAllFoldersAndSubFoldersListTab(FolderInfo info)
        {
            // getSubFolders fills columns 0 to 9 by index, so their order must not change; column
            // 10 is set only in this method.
            DataTable Result = new DataTable();
            Result.Columns.Add("FND", typeof(string)); //[0]-Folder Name
            Result.Columns.Add("FNI", typeof(string));  //[1]-FullName With Path And File Name
            Result.Columns.Add("%", typeof(string));  //[2]-Percent of Parent(%)
            Result.Columns.Add("FSL", typeof(string));  //[3] -File Size(Logical)
            Result.Columns.Add("FSOD", typeof(string)); //[4] -Files Size(On Disk)
            Result.Columns.Add("NOF", typeof(Int32));  //[5]-No of Files
            Result.Columns.Add("NOFD", typeof(Int32));  //[6]-No of Sub folders
            Result.Columns.Add("LM", typeof(DateTime)); //[7]-Last Modified
            Result.Columns.Add("FSLB", typeof(long));    //[8]--File Size(Logical) in Bytes
            Result.Columns.Add("FSODB", typeof(long));   //[9]-Files Size(On Disk) in Bytes
            Result.Columns.Add("FolderType", typeof(string)); //[10]-"First Level Directory" for the folders right under info, read by the folders tab's radios
            long parentSize = info.sizeInBytes;

            try
            {
                foreach (FolderInfo fInfo in info.foldersInfo)
                {
                    // The row count before the call is the index the child's own row will get,
                    // because getSubFolders adds a folder's row before the rows of its
                    // descendants.
                    int firstLevelRow = Result.Rows.Count;
                    Result = getSubFolders(fInfo, Result, parentSize);
                    // When the child's name is null, getSubFolders adds nothing, so the count
                    // check keeps some other folder's row from being tagged.
                    if (Result.Rows.Count > firstLevelRow) Result.Rows[firstLevelRow]["FolderType"] = "First Level Directory";
                }
                //12-06-2013 Added to sort table before bindin grid
                string sortExpression = Globals.FolderSortExpression;
                // Select with a null filter returns all rows as a detached array, ordered by the
                // sort expression.
                DataRow[] drSorted = Result.Select(null, sortExpression);
                // CopyToDataTable throws on an empty sequence, so an empty table is returned as
                // built, without sorting.
                if (drSorted.Any())
                {
                    // The copy is a new table with the same columns, and it replaces Result.
                    Result = drSorted.CopyToDataTable();
                }
            }
            catch (PathTooLongException plg)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::PopulateAllFoldersAndSubFoldersListTab::PathTooLongException()", plg); //11-06-2013
            }
            catch (UnauthorizedAccessException ue)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::PopulateAllFoldersAndSubFoldersListTab::UnauthorizedAccessException()", ue); //11-06-2013
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::PopulateAllFoldersAndSubFoldersListTab::Exception()", pl); //11-06-2013
            }

            return Result;
        }

        /// <summary>
        /// Adds a row for fInfo and then, recursively, a row for each folder below it in pre-order,
        /// and returns the same table it was given. A folder with a null name is skipped together
        /// with its whole subtree. An exception is caught at the level where it happens, so earlier
        /// rows stay and the caller's loop goes on with the next sibling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getSubFolders(FolderInfo fInfo, DataTable dt, long parentSize)
        {
            try
            {
                if (fInfo.name == null)
                    return dt;
                DataRow row = dt.NewRow();
                row[0] = fInfo.displayName;
                row[1] = fInfo.name;
                // parentSize is the top folder's size, not this folder's direct parent's size. For
                // example, 250 bytes under a 1000-byte top folder gives 25 at any depth, and the
                // double is stored in a string column.
                row[2] = CalculatePercentOfParent(fInfo.sizeInBytes, parentSize);
                row[3] = ToFileSize(fInfo.sizeInBytes);
                row[4] = ToFileSize(fInfo.sizeOnDiskInBytes);
                row[5] = fInfo.noOfFiles;
                row[6] = fInfo.noOfFolders;
                row[7] = fInfo.lastModified;
                // Raw byte counts sit next to the formatted strings so the grid can sort by them
                // as numbers.
                row[8] = fInfo.sizeInBytes;
                row[9] = fInfo.sizeOnDiskInBytes;

                dt.Rows.Add(row);

                // Recursion depth follows folder depth.
                foreach (FolderInfo fInfoSub in fInfo.foldersInfo)
                {
                    dt = getSubFolders(fInfoSub, dt, parentSize);
                }
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::getSubFolders()", pl); //11-06-2013
            }
            return dt;
        }

        #endregion

        #region  ScanDrive
        /// <summary>
        /// Adds one row per file in each duplicate group found in AllFilesInfo, so it reads
        /// whatever the last browse call left in that list. type picks the grouping key:
        /// GetFileName for DuplicateContent, a name-and-size pair for DuplicateSizeNName, and a
        /// name-and-creation pair for DuplicateSizeNDate. Any other value returns the empty table
        /// with only its columns. A group's files are added one after another, so duplicates sit
        /// together until the grid re-sorts them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetDuplicateFiles(string type)
        {
            DataTable Result = new DataTable();
            Result.Columns.Add("FNND", typeof(string)); //[0]-Folder Name
            Result.Columns.Add("FNI", typeof(string));  //[1]-FullName With Path And File Name
            Result.Columns.Add("Ext", typeof(string));  //[2]-Extension
            Result.Columns.Add("Size", typeof(string));  //[3]-Size
            Result.Columns.Add("Size on Disk", typeof(string)); //[4]-Size on Disk
            Result.Columns.Add("Last Modified", typeof(DateTime));  //[5]-Last Modified
            Result.Columns.Add("Attributes", typeof(string));  //[6]-Attributes
            Result.Columns.Add("Creation Time", typeof(DateTime));  //[7]-Creation Time
            Result.Columns.Add("Last Accessed", typeof(DateTime));  //[8]-Last Accessed
            Result.Columns.Add("Size In Bytes", typeof(long));    //[9]-Size in Bytes
            Result.Columns.Add("Size On Disk In Bytes", typeof(long));    //[10]-Size in Bytes

            // The cluster size is read once and used to round every file below. If it is 0, the
            // first rounding divides by zero and the catch returns the rows built so far.
            uint clusterSizeInBytes = CalculateClusterSize(); //11-1-20
            try
            {
                Cursor.Current = Cursors.WaitCursor;


                int fileCount = 0;
                // These locals are set in both arms of the Exists check before any row uses them.
                String fileAttributes = "";
                DateTime fileCreationTime;
                DateTime fileLastAccessTime;
                DateTime fileLastWriteTime;
                if (type == Constants.DuplicateContent)
                {
                    // The query is lazy, so filtering and grouping run when the foreach starts,
                    // over the list as it is at that moment. Only files passing IsExistingFile are
                    // grouped, and only groups passing HasDuplicateNames come through.
                    IEnumerable<IGrouping<String, FileInfo>> allGroupsInDictionaryContent = from file in AllFilesInfo
                                                                                            where IsExistingFile(file)
                                                                                            group file by GetFileName(file) // Group all the files with common names
                                                                                            into files
                                                                                            where HasDuplicateNames(files)
                                                                                            select files;
                    foreach (IGrouping<String, FileInfo> singleGroupContent in allGroupsInDictionaryContent)
                    {

                        fileCount = singleGroupContent.Count();
                        for (int i = 0; i < fileCount; i++)
                        {
                            DataRow row = Result.NewRow();
                            FileInfo curRunFileContent = singleGroupContent.ElementAt(i);

                            long fileSizeBytes = 0;

                            row[0] = curRunFileContent.Name;
                            

                            // Reads the path string that FileSystemInfo keeps in its non-public
                            // FullPath field, through reflection.
                            FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            String FullPath = fi.GetValue(curRunFileContent).ToString();
                            fi = null;
                            //22-03-2020 added file.Exist check
                            if (curRunFileContent.Exists)
                            {
                                fileSizeBytes = curRunFileContent.Length;
                                fileAttributes = curRunFileContent.Attributes.ToString();
                                fileCreationTime = curRunFileContent.CreationTime;
                                fileLastAccessTime = curRunFileContent.LastAccessTime;
                                fileLastWriteTime = curRunFileContent.LastWriteTime;
                            }
                            else
                            {
                                // When FileInfo does not see the file, its size, attributes and
                                // times come from the WIN32_FIND_DATA that GetFindFileSize fills
                                // for the same path.
                                WIN32_FIND_DATA FindDataDetail;
                                fileSizeBytes = GetFindFileSize(FullPath, out FindDataDetail);

                                // Here the attributes become the number as text, while the Exists
                                // branch stores the names of the FileAttributes flags.
                                fileAttributes = FindDataDetail.dwFileAttributes.ToString();
                                // A FILETIME holds two 32-bit halves. The high half is shifted up
                                // 32 bits and the low half is cast to uint so its sign bit does
                                // not spill into the high half before the OR. FromFileTime then
                                // turns the 100-nanosecond count into local time.
                                fileCreationTime = DateTime.FromFileTime(((long)FindDataDetail.ftCreationTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftCreationTime.dwLowDateTime);
                                fileLastAccessTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastAccessTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastAccessTime.dwLowDateTime);
                                fileLastWriteTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastWriteTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastWriteTime.dwLowDateTime);
                            }
                            // Cuts the path at the last occurrence of the file name, which leaves
                            // the folder with its trailing separator; for example, C:\docs\a.txt
                            // becomes C:\docs\.
                            FullPath = FullPath.Remove(FullPath.LastIndexOf(curRunFileContent.Name));

                            row[1] = FullPath;
                            // An extension of .txt becomes "TXT File", and a file without an
                            // extension gives " File".
                            row[2] = curRunFileContent.Extension.ToUpper().TrimStart('.') + " File";
                            row[3] = ToFileSize(fileSizeBytes);
                            // Size on disk is the size rounded up to whole clusters. With
                            // 4096-byte clusters, 5000 bytes gives (5000 + 4095) / 4096 = 2
                            // clusters, or 8192 bytes, and 0 bytes stays 0. The long file size
                            // widens the uint cluster size to long in this arithmetic.
                            row[4] = ToFileSize(((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes))));
                            row[5] = fileLastWriteTime;
                            row[6] = fileAttributes;
                            row[7] = fileCreationTime;
                            row[8] = fileLastAccessTime;
                            row[9] = fileSizeBytes;
                            row[10] = ((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes)));
                            Result.Rows.Add(row);
                        }
                    }
                }
                else if (type == Constants.DuplicateSizeNName)
                {
                    // The rows are built as in the branch above; only the filters differ, and the
                    // key is the NamedLength that ToNameSizePair makes from each file.
                    IEnumerable<IGrouping<NamedLength<String, long>, FileInfo>> allGroupsInDictionaryNSize
                        = (from file in AllFilesInfo
                           where HasExistingFile(file)
                           group file by ToNameSizePair(file) into output
                           where HasDuplicateNameSize(output)
                           select output);

                    foreach (IGrouping<NamedLength<String, long>, FileInfo> singleGroupSize in allGroupsInDictionaryNSize)
                    {
                        fileCount = singleGroupSize.Count();
                        for (int i = 0; i < fileCount; i++)
                        {
                            DataRow row = Result.NewRow();
                            FileInfo curRunFileSize = singleGroupSize.ElementAt(i);
                            long fileSizeBytes = 0;
                            row[0] = curRunFileSize.Name;
                           
                            FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            String FullPath = fi.GetValue(curRunFileSize).ToString();
                            fi = null;
                            if (curRunFileSize.Exists)
                            {
                                fileSizeBytes = curRunFileSize.Length;
                                fileAttributes = curRunFileSize.Attributes.ToString();
                                fileCreationTime = curRunFileSize.CreationTime;
                                fileLastAccessTime = curRunFileSize.LastAccessTime;
                                fileLastWriteTime = curRunFileSize.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA FindDataDetail;
                                fileSizeBytes = GetFindFileSize(FullPath, out FindDataDetail);
                                fileAttributes = FindDataDetail.dwFileAttributes.ToString();
                                fileCreationTime = DateTime.FromFileTime(((long)FindDataDetail.ftCreationTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftCreationTime.dwLowDateTime);
                                fileLastAccessTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastAccessTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastAccessTime.dwLowDateTime);
                                fileLastWriteTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastWriteTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastWriteTime.dwLowDateTime);
                            }
                            FullPath = FullPath.Remove(FullPath.LastIndexOf(curRunFileSize.Name));
                            row[1] = FullPath;
                            row[2] = curRunFileSize.Extension.ToUpper().TrimStart('.') + " File";
                            row[3] = ToFileSize(fileSizeBytes);
                            row[4] = ToFileSize(((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes))));
                            row[5] = fileLastWriteTime;
                            row[6] = fileAttributes;
                            row[7] = fileCreationTime;
                            row[8] = fileLastAccessTime;
                            row[9] = fileSizeBytes;
                            row[10] = ((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes)));
                            
                            Result.Rows.Add(row);
                        }
                    }
                }else if(type == Constants.DuplicateSizeNDate)
                {
                    // Groups by the NamedTimestamp from ToNameCreationPair, after the
                    // IsPresentFile filter, and builds rows the same way as the two branches
                    // above.
                    IEnumerable<IGrouping<NamedTimestamp<String, DateTime>, FileInfo>> allGroupsInDictionaryNDate =
                        (from file in AllFilesInfo
                         where IsPresentFile(file)
                         group file by ToNameCreationPair(file)
                             into output
                         where HasDuplicateNameCreated(output)
                         select output);

                    foreach (IGrouping<NamedTimestamp<String, DateTime>, FileInfo> singleGroupDate in allGroupsInDictionaryNDate)
                    {
                        fileCount = singleGroupDate.Count();
                        for (int i = 0; i < fileCount; i++)
                        {
                            DataRow row = Result.NewRow();
                            FileInfo curRunFileSize = singleGroupDate.ElementAt(i);
                            long fileSizeBytes = 0;
                            row[0] = curRunFileSize.Name;
                            
                            FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            String FullPath = fi.GetValue(curRunFileSize).ToString();
                            fi = null;
                            if (curRunFileSize.Exists)
                            {
                                fileSizeBytes = curRunFileSize.Length;
                                fileAttributes = curRunFileSize.Attributes.ToString();
                                fileCreationTime = curRunFileSize.CreationTime;
                                fileLastAccessTime = curRunFileSize.LastAccessTime;
                                fileLastWriteTime = curRunFileSize.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA FindDataDetail;
                                fileSizeBytes = GetFindFileSize(FullPath, out FindDataDetail);
                                fileAttributes = FindDataDetail.dwFileAttributes.ToString();
                                fileCreationTime = DateTime.FromFileTime(((long)FindDataDetail.ftCreationTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftCreationTime.dwLowDateTime);
                                fileLastAccessTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastAccessTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastAccessTime.dwLowDateTime);
                                fileLastWriteTime = DateTime.FromFileTime(((long)FindDataDetail.ftLastWriteTime.dwHighDateTime << 32) | (uint)FindDataDetail.ftLastWriteTime.dwLowDateTime);
                            }
                            FullPath = FullPath.Remove(FullPath.LastIndexOf(curRunFileSize.Name));
                            row[1] = FullPath;
                            row[2] = curRunFileSize.Extension.ToUpper().TrimStart('.') + " File";
                            row[3] = ToFileSize(fileSizeBytes);
                            row[4] = ToFileSize(((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes))));
                            row[5] = fileLastWriteTime;
                            row[6] = fileAttributes;
                            row[7] = fileCreationTime;
                            row[8] = fileLastAccessTime;
                            row[9] = fileSizeBytes;
                            row[10] = ((clusterSizeInBytes) * (((fileSizeBytes + clusterSizeInBytes - 1) / clusterSizeInBytes)));

                            Result.Rows.Add(row);
                            }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::GetDuplicateFiles()", pl); //11-06-2013
            }

            return Result;


        }


        /// <summary>
        /// Returns the used bytes of a drive root, or the summed logical length of allFilesInfo for
        /// any other label. A label counts as a drive when DirectoryInfo gives it no parent, as for
        /// C:\. For a drive that is not ready the result is 0 and the list is not read, because
        /// isDrive is already set. A null label goes straight to summing the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long CalculateFolderSize(string label, List<FileInfo> allFilesInfo)
        {
            long fileSizeBytes = 0;
            try
            {

                bool isDrive = false;
                if (label != null)
                {
                    var items = new DirectoryInfo(label);
                    if (items.Parent == null)
                    {
                        isDrive = true;
                        DriveInfo drive1 = new DriveInfo(label);
                        if (drive1.IsReady)
                        {
                            long totalSize = drive1.TotalSize;
                            long totalFreeSpace = drive1.TotalFreeSpace;
                            // Used space is total minus free, so 500 GB total with 200 GB free
                            // gives 300 GB, and files outside the scanned list count too.
                            long usedBytes = totalSize - totalFreeSpace;
                            fileSizeBytes = usedBytes;
                        }
                    }
                }
                if (!isDrive)
                {
                    if (allFilesInfo.Count > 0)
                    {
                        foreach (FileInfo curRunFile in allFilesInfo)
                        {
                            long curFileSizeInbytes = 0;
                            // Files that FileInfo no longer sees are measured through
                            // GetFindFileSize on the stored path, so they still add to the sum.
                            if (curRunFile.Exists)
                            { curFileSizeInbytes = curRunFile.Length; }
                            else
                            {
                                FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                                String FullPath = fi.GetValue(curRunFile).ToString();
                                WIN32_FIND_DATA FindDataDetail;
                                curFileSizeInbytes = GetFindFileSize(FullPath, out FindDataDetail);

                                fi = null;
                            }
                            fileSizeBytes = fileSizeBytes + curFileSizeInbytes;
                        }
                    }
                }
            }
            catch (Exception pl)
            {
                // An exception, such as a null allFilesInfo for a non-drive label, returns the sum
                // reached so far, or 0.
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::getFolderSize()", pl); //11-06-2013
            }
            return fileSizeBytes;
        }

        /// <summary>
        /// Sums each file's size rounded up to whole clusters. For example, with 4096-byte
        /// clusters, files of 1, 4096 and 4097 bytes give 4096 + 4096 + 8192 = 16384. A cluster
        /// size of 0 throws on the first file and returns the total so far, and files that FileInfo
        /// cannot see are measured through GetFindFileSize.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long CalculateClusteredSize(long clusterSizeInBytes, List<FileInfo>allFilesInfo)
        {
            long fileSizeOnDiskInBytes = 0;
            try
            {

                if (allFilesInfo.Count > 0)
                {
                    foreach (FileInfo curRunFile in allFilesInfo)
                    {
                        long curFileSizeInbytes = 0;
                        if (curRunFile.Exists)
                        { curFileSizeInbytes = curRunFile.Length; }
                        else
                        {
                            FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            String FullPath = fi.GetValue(curRunFile).ToString();
                            WIN32_FIND_DATA FindDataDetail;
                            curFileSizeInbytes = GetFindFileSize(FullPath, out FindDataDetail);
                            fi = null;
                        }
                        fileSizeOnDiskInBytes = fileSizeOnDiskInBytes + clusterSizeInBytes * ((curFileSizeInbytes + clusterSizeInBytes - 1) / clusterSizeInBytes);
                    }
                }
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::getOnDiskFolderSize()", pl); //11-06-2013
            }
            return fileSizeOnDiskInBytes;

        }

        /// <summary>
        /// Returns dirSize as a percentage of parentSize, rounded to DecimalPlaces digits when that
        /// is above 0 and to 2 digits otherwise. For example, 1 byte of 3 gives 33.33.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double CalculatePercentOfParent(long dirSize, long parentSize)
        {
            try
            {
                // With doubles, a zero divisor gives infinity or NaN instead of throwing, so a
                // zero parent is mapped to 0 here.
                if (parentSize != 0)
                {
                    int DigitsAfterDecimal = 2;

                    if (DecimalPlaces > 0)
                        DigitsAfterDecimal = DecimalPlaces;

                    double exactPercentage = ((double)dirSize) / ((double)parentSize);
                    double Percentage = exactPercentage * 100;
                    // Math.Round with no mode argument rounds a midpoint to the even digit.
                    Percentage = Math.Round(Percentage, DigitsAfterDecimal);

                    return Percentage;
                }
                else return 0;
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::CalculatePercentOfParent()", pl); //11-06-2013
                return 0;
            }

        }

        /// <summary>
        /// Replaces AllFilesInfo with a new list and fills it depth first with the files of the
        /// folders below info, then with info's own files, skipping nulls. It returns the same list
        /// object the field now holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<System.IO.FileInfo> BrowseFolder(string sPath, FolderInfo info)
        {
            try
            {


                // The new list is what drops the files of an earlier browse, because getAllFiles
                // only appends.
                AllFilesInfo = new List<System.IO.FileInfo>();
                foreach (FolderInfo fInfo in info.foldersInfo)
                {
                    getAllFiles(fInfo);
                }
                foreach (System.IO.FileInfo file in info.filesInfo)
                {
                    if (file != null)
                        AllFilesInfo.Add(file);
                }
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::BrowseFolder()", pl); //11-06-2013
            }
            return AllFilesInfo;

        }

        /// <summary>
        /// Appends info's non-null files to AllFilesInfo, then recurses into each subfolder;
        /// AllFilesInfo must already hold a list. An exception ends this folder's walk but keeps
        /// what was added, and the caller's loop continues with the next folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void getAllFiles(FolderInfo info)
        {
            try
            {
                foreach (System.IO.FileInfo file in info.filesInfo)
                {
                    if (file != null)
                        AllFilesInfo.Add(file);
                }

                foreach (FolderInfo fInfo in info.foldersInfo)
                {
                    getAllFiles(fInfo);
                }
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::getAllFiles()", pl); //11-06-2013
            }
        }

        /// <summary>
        /// Collects files on a separate foreground thread, blocks on Join until it ends, then
        /// returns AllFilesInfo. The loading form is created and shown on that thread. With
        /// Globals.USE_MFT_SCAN set, it walks the first-level folders of Globals.DriveScanInfo and
        /// appends to AllFilesInfo as it stands; otherwise it runs BrowseFolder over that same scan
        /// result. Only the non-MFT branch uses path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> BrowseDrive(string path)
        {
            Thread th;
#pragma warning disable 0219
            List<string> lstExcs = new List<string>();
#pragma warning restore 0219
            th = new Thread(() =>
            {
                try
                {
                    LoadingScreen fm = new LoadingScreen();
                    fm.Show();
                    if (Globals.USE_MFT_SCAN)
                    {
                        // The names of folders to leave out are separated by semicolons.
                        var fnve = Globals.FoldersNotTraversedIfUsingMFTExpl.Split(';').ToList();
                        foreach (FolderInfo fInfo in Globals.DriveScanInfo.foldersInfo)
                        {
                            if (fInfo.name != null)
                            {
                                var str = ShortPathIfNeeded(fInfo.name);
                                // Drops the last character. If the path stays C:\Windows\, this
                                // gives C:\Windows and then the leaf name Windows.
                                str = @str.Remove(str.Length - 1);
                                var fn = new DirectoryInfo(str).Name;
                                // A folder is skipped when the list holds its stored name, the
                                // trimmed path or just the leaf name.
                                if (fnve.Contains(fInfo.name) || fnve.Contains(str) || fnve.Contains(fn)) continue; //checkif it is something like system32 ignore the sam ein mft as we cannotchek the size correctly
                                getAllFiles(fInfo);
                            }
                        }
                    }
                    else
                    {
                        string hrdirPath = ShortPathIfNeeded(path);
                        // GetDirectoryRoot gives the drive root of the path, for example C:\ for
                        // C:\Users.
                        string hrd = Directory.GetDirectoryRoot(@hrdirPath);

                        // On a non-MFT scan the file list is rebuilt from the drive scan result.
                        Console.WriteLine(FileSizeCalculation.CalcSizeOfAllFilesInFolder(hrd));
                        BrowseFolder(path, Globals.DriveScanInfo);

                    }

                    fm.Close();
                }
                catch (Exception pl)
                {
                    // An error from resetting the cursor is swallowed so the scan error is still
                    // logged. The method then returns AllFilesInfo with whatever was added before
                    // the failure.
                    try
                    {
                        Cursor.Current = Cursors.Arrow;
                    }
                    catch (Exception) { }

                    cGlobalSettings.oLogger.WriteLogException("Dsk::BrowseDrive", pl);
                    return;
                }
            });
            th.Name = "BrowseDriveThread";
            // A foreground thread keeps the process alive until it ends, and the Join below waits
            // for it either way.
            th.IsBackground = false;
            th.Start();
            th.Join();

            return AllFilesInfo;

        }


        /// <summary>
        /// Runs MFTRoute.GetFiles for path on a separate thread, waits for it, and returns the
        /// dictionary it built. The lambda captures the result, so it stays null when GetFiles
        /// throws, and the error is logged under the same tag as BrowseDrive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BackupScanner.SerializableDictionary<string, List<BackupScanner.cFileItem>> BrowseDriveUsingMFTScan(string path)
        {
             
            Thread th;
            BackupScanner.SerializableDictionary<string, List<BackupScanner.cFileItem>> usrd = null;
            th = new Thread(() =>
            {
                try
                {
                    usrd = MFTRoute.GetFiles(path); 
                     
                }
                catch (Exception pl)
                {
                    try
                    {
                        Cursor.Current = Cursors.Arrow;
                    }
                    catch (Exception) { }

                    cGlobalSettings.oLogger.WriteLogException("Dsk::BrowseDrive", pl);
                    return;
                }
            });
            th.Name = "BrowseDriveThread";
            th.IsBackground = false;
            th.Start();
            th.Join();

            return usrd;

        }


        //https://stackoverflow.com/questions/34864562/how-to-get-the-value-for-clustersize-in-c-sharp-with-out-using-p-invoke
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint CalculateClusterSize()
        {
            // Returns the cluster size in bytes of the volume that holds the system directory,
            // whatever drive is being scanned, or 0 when an exception is thrown.
            try
            {


                uint SectorsPerCluster = 0, BytesPerSector = 0, numberOfFreeClusters = 0, totalNumberOfClusters = 0, clusterSizeInBytes = 0;

                System.IO.DriveInfo[] drivers = System.IO.DriveInfo.GetDrives();

                // Falls back to "/" when the system directory string is empty, then takes that
                // directory's root, such as C:\.
                var info = new DirectoryInfo(string.IsNullOrEmpty(Environment.SystemDirectory) ? "/" : Environment.SystemDirectory);
                string label = info.Root.ToString();



                GetDiskFreeSpace(label, out SectorsPerCluster, out BytesPerSector, out numberOfFreeClusters, out totalNumberOfClusters);

                // Cluster size is sectors per cluster times bytes per sector, for example 8 times
                // 512 = 4096.
                clusterSizeInBytes = SectorsPerCluster * BytesPerSector;

                info = null;

                return clusterSizeInBytes;
            }catch(Exception pl)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails::CalculateClusterSize()", pl); //11-06-2013
                return 0;
            }

        }

        public string ToShortPathName(string longName)
        {
            return string.Empty;

        }

        #endregion

    }
}
