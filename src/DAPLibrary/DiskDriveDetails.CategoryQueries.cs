/*
 * Builds the DataTables that the grid views show from lists of scanned FileInfo objects. Three
 * routines do this: a category view picked by eCustomFileType, an overview of the 100 largest
 * files with shell icons and a share of a parent size, and a time-of-day filter on one chosen
 * timestamp. Each reads a file's stored path through reflection. It takes size, attributes and
 * times from FileInfo, or from a find-file lookup when FileInfo reports the file missing. Size on
 * disk is found by rounding the byte size up to whole clusters. They use shared state on Program
 * (the main form, Program.shinfo, otherFInfosDict) and log exceptions instead of throwing, so
 * callers may get a partial or empty table.
 */
#region Libraries
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DiskAnalyzerPro;
using System.Reflection;
using System.Linq;
using System.Drawing;
using static DiskAnalyzerPro.cEnums;
using DiskAnalyzerPro.Properties;
#endregion

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region Methods
        /// <summary>
        /// Gets the file list for the chosen category and turns each file into a row of eleven
        /// columns, then returns the table sorted by byte size, largest first. Columns 3 and 4 hold
        /// formatted size text, while columns 9 and 10 hold the same sizes as longs so the sort is
        /// numeric. Columns 5, 7 and 8 hold DateTime values. Any exception is logged and the table
        /// built so far is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFilesOfCustomType(eCustomFileType type)
        {
            DataTable dt = new DataTable();
            // Rows below are filled by index 0 to 10, so adding, removing or reordering a column
            // here must be matched in the row loop. GetFilesOfTimeRange builds the same layout.
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_Test_File", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Location", typeof(string));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_File_Type", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Size", typeof(string));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_SizeOnDisk", typeof(string));
            dt.Columns.Add("LastWriteTime", typeof(DateTime));
            dt.Columns.Add("JalraNo_FilePropertiesForm_Attributes", typeof(string));
            dt.Columns.Add("CreationTime", typeof(DateTime));
            dt.Columns.Add("LastAccessTime", typeof(DateTime));
            dt.Columns.Add("FileSize", typeof(long));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_SizeOnDisk_Sort", typeof(long));
            // Read once before the loop and used as the divisor for every row's size on disk, so
            // it must be positive.
            long clusterSize = CalculateClusterSize();
            List<FileInfo> filesList = new List<FileInfo>();
            try
            {
                DAPForm mMainReference = Program.oMainReference;
                // The tracking event is fired before any files are loaded, with the category name
                // placed in the status text.
                mMainReference.FireEventTrackingPixelInThread("File View", cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), string.Format("Status:  File View, FileType:  {0}", type));
                // Set back to Default after the sort at the end of the try block.
                Cursor.Current = Cursors.WaitCursor;

                //gets the file of a custom type depending on which custom type button was pressed
                switch (type)
                {
                    // Each case takes the whole list from one helper. A type with no case here
                    // leaves filesList as the empty list created above, so the result is an empty
                    // table that still has its columns.
                    case eCustomFileType.SrcCodeFiles:
                        filesList = this.GetSrcCodeFiles();
                        break;
                    case eCustomFileType.ImageFiles:
                        filesList = this.GetImageFiles();
                        break;
                    case eCustomFileType.ExeFiles:
                        filesList = this.GetExeFiles();
                        break;
                    case eCustomFileType.TxtFiles:
                        filesList = this.GetTxtFiles();
                        break;
                    case eCustomFileType.DocFiles:
                        filesList = this.GetDocFiles();
                        break;
                    case eCustomFileType.DBFiles:
                        filesList = this.GetDBFiles();
                        break;
                    case eCustomFileType.CompressedFiles:
                        filesList = this.GetCompressedFiles();
                        break;
                    case eCustomFileType.VideoFiles:
                        filesList = this.GetVideoFiles();
                        break;
                    case eCustomFileType.ZeroSizeFiles:
                        filesList = this.GetZeroSizeFiles();
                        break;
                    case eCustomFileType.BiggestFiles:
                        filesList = this.GetBiggestFiles();
                        break;
                    case eCustomFileType.AudioFiles:
                        filesList = this.GetAudioFiles();
                        break;
                    case eCustomFileType.OldestFiles:
                        filesList = this.GetOldestFiles();
                        break;
                    case eCustomFileType.IsoFiles:
                        filesList = this.GetIsoFiles();
                        break;
                    case eCustomFileType.NoExtensionFiles:
                        filesList = this.GetNoExtensionFiles();
                        break;
                    case eCustomFileType.JunkFiles:
                        filesList = this.GetJunkFiles();
                        break;
                    case eCustomFileType.FontFiles:
                        filesList = this.GetFontFiles();
                        break;
                    case eCustomFileType.CadFiles:
                        filesList = this.GetCadFiles();
                        break;
                    case eCustomFileType.TemporaryFiles:
                        filesList = this.GetTemporaryFiles();
                        break;
                    case eCustomFileType.InternetTemporaryFiles:
                        // The shared internetTempFiles field is set to null before the helper is
                        // called with the current user's InternetCache special folder.
                        internetTempFiles = null;
                        string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                        DirectoryInfo appDataDirectory = new DirectoryInfo(appDataFolder);
                        filesList = this.GetInternetTemporaryFiles(appDataDirectory);
                        appDataDirectory = null;
                        break;
                    case eCustomFileType.AdobeFlashFiles:
                        filesList = this.GetAdobeFlashFiles();
                        break;
                    case eCustomFileType.OtherFiles:
                        //for drive or folder path
                        if (Program.otherFInfosDict.ContainsKey(Program.oMainReference.selectedPath))
                        {
                            // filesList now refers to the dictionary's own list, not a copy. When
                            // selectedPath has no entry, the list stays empty. The null assignment
                            // in finally only drops the local reference, and the dictionary keeps
                            // its list.
                            filesList = Program.otherFInfosDict[Program.oMainReference.selectedPath];
                        }
                        break;
                }

                foreach (FileInfo file in filesList)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = file.Name;  //Name
                    // Reads the non-public FullPath instance field declared on FileSystemInfo,
                    // which gives the full path string stored in the object. The reflection lookup
                    // is repeated for every file.
                    FieldInfo credentialsField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance); //needed for lazy loaded files
                    string dirLocation = credentialsField.GetValue(file).ToString();
                    credentialsField = null;
                    long filesize = 0;
                    string attributes;
                    DateTime createDate;
                    DateTime lastAccessDate;
                    DateTime lastWriteDate;
                    // Exists decides the source of the metadata. When it is true, all five values
                    // come from the FileInfo properties. When it is false, they come from the
                    // find-file data for the same path.
                    if (file.Exists)
                    {
                        filesize = file.Length;
                        attributes = file.Attributes.ToString();
                        createDate = file.CreationTime;
                        lastAccessDate = file.LastAccessTime;
                        lastWriteDate = file.LastWriteTime;
                    }
                    else
                    {
                        // When FileInfo says the file does not exist, the size, attributes and
                        // times come from a find-file lookup on the stored path instead. Those
                        // times are turned into local time, as the FileInfo branch gives them.
                        filesize = GetFindFileSize(dirLocation, out WIN32_FIND_DATA new_ClusABC);
                        attributes = new_ClusABC.dwFileAttributes.ToString();
                        // Rebuilds a 64-bit FILETIME from its two 32-bit halves. The high part is
                        // shifted into the upper bits, and the low part is cast to uint first so
                        // that a negative int adds its bit pattern instead of sign-extending. For
                        // example, high 1 and low -1 give 0x1FFFFFFFF, which is 8589934591 ticks
                        // of 100 ns.
                        createDate = DateTime.FromFileTime(((long)new_ClusABC.ftCreationTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftCreationTime.dwLowDateTime));
                        lastAccessDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastAccessTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastAccessTime.dwLowDateTime));
                        lastWriteDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastWriteTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastWriteTime.dwLowDateTime));
                    }

                    // for displaying folder location in data grid view
                    dirLocation = dirLocation.Remove(dirLocation.LastIndexOf(file.Name));
                    // The path is cut at the last place the file name occurs. For "C:\Data\a.txt"
                    // with name "a.txt" this leaves "C:\Data\" with its trailing backslash. Using
                    // LastIndexOf means a path like "C:\a.txt\a.txt" is cut at the final
                    // occurrence.
                    dr[1] = dirLocation;
                    // Extension includes its dot, so this shows values such as ".JPG". It is empty
                    // for a file with no extension.
                    dr[2] = file.Extension.ToUpper();
                    dr[3] = ToFileSize(filesize);
                    // Rounds the size up to whole clusters. With a cluster size of 4096, a
                    // 5000-byte file gives (5000 + 4095) / 4096 = 2 by integer division, which is
                    // 8192 bytes. A 4096-byte file stays at 4096, and a 0-byte file gives 0.
                    dr[4] = ToFileSize(clusterSize * ((filesize + clusterSize - 1L) / clusterSize));
                    dr[5] = lastWriteDate;
                    dr[6] = attributes;
                    dr[7] = createDate;
                    dr[8] = lastAccessDate;
                    // Numeric copies of the two sizes, so grids can sort on bytes rather than on
                    // the formatted text.
                    dr[9] = filesize;  //bytes
                    dr[10] = clusterSize * ((filesize + clusterSize - 1L) / clusterSize);  //bytes
                    dt.Rows.Add(dr);
                }

                //This keeps the files sorted after changing tabs
                String sortString = "FileSize DESC";
                // With a null filter, Select returns every row ordered by the long FileSize
                // column. A 9 KB file therefore sorts below a 10 KB file, which a text sort of
                // column 3 would not guarantee.
                DataRow[] dataRows = dt.Select(null, sortString);
                // CopyToDataTable throws InvalidOperationException on an empty sequence. When no
                // rows exist, the original empty table with its columns is returned instead.
                if (dataRows.Any())
                {
                    // Replaces dt with a new table that has the same columns and holds the rows in
                    // sorted order.
                    dt = dataRows.CopyToDataTable();
                }
                dataRows = null;
                sortString = null;

                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method still returns dt.
                cGlobalSettings.oLogger.WriteLogException("JalraNo_Timeline_Method_Name_Get_Files_Of_Custom_Type", ex, false);
            }
            finally
            {
                filesList = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns up to 100 of the largest files from AllFilesInfo, leaving out .lnk files. Each
        /// row holds the file's icon, name, formatted size, share of parentSize, folder and byte
        /// size. It also sets the overview grid's context menu: the menu is removed when no files
        /// are found and attached when real rows exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFilesForOverviewTab(long parentSize)
        {
            // Upper limit on the number of rows in the overview table.
            int count = 100;

            DataTable dt = new DataTable();
            // Rows below are filled by index in this column order: 0 icon, 1 name, 2 size text, 3
            // percentage, 4 folder, 5 bytes.
            dt.Columns.Add("Icon", typeof(System.Drawing.Bitmap));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_Test_File", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Size", typeof(string));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_Folder_Percentage", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Location", typeof(string));
            dt.Columns.Add("FileSize", typeof(long));

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The next statement drops files whose extension ends with ".lnk". The check is
                // case-sensitive, so ".LNK" is kept. Where and OrderByDescending build a new list,
                // so the shared AllFilesInfo keeps its own order.
                List<FileInfo> fileInfoGet = AllFilesInfo;
                // Sorting uses the same size lookup as the rows below, so a file that FileInfo
                // does not find is sized through the find-file lookup instead of Length.
                fileInfoGet = fileInfoGet.Where(f => !f.Extension.EndsWith(".lnk")).OrderByDescending(f =>
                {
                    if (f.Exists)
                    {
                        return f.Length;
                    }
                    // OrderByDescending computes this key once per element. A missing file
                    // therefore costs one reflection read and one find-file lookup during sorting,
                    // and both are repeated again in the row loop.
                    string sortPath = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f).ToString();
                    return this.GetFindFileSize(sortPath, out WIN32_FIND_DATA sortFindData);
                }).ToList();
                // Taking after the full sort keeps the 100 largest files. With fewer files, all of
                // them are kept.
                fileInfoGet = fileInfoGet.Take(count).ToList();
                // An empty result becomes a single placeholder row instead of an empty grid.
                if (fileInfoGet.Count == 0)
                {
                    DataRow dr1 = dt.NewRow();
                    // The name cell shows text loaded by resource key. The size shows the
                    // formatted zero, the percentage cell gets 0 stored as text in its string
                    // column, the folder is empty and the byte column is 0.
                    dr1[1] = DiskAnalyzerPro.cResourceManager.LoadString("JalraNo_FonTcleaner_XXL_Provider_No_Files_Found");
                    dr1[2] = ToFileSize(0);
                    dr1[3] = 0;
                    dr1[4] = "";
                    dr1[5] = 0;
                    dr1[0] = Resources.file_icon_16x16;
                    dt.Rows.Add(dr1);
                    // Removes the context menu so no file actions are offered on the placeholder
                    // row. It is attached again after real rows are built.
                    Program.oMainReference.OverviewFilesGrid.ContextMenuStrip = null;
                    // Resets the cursor here because the return skips the reset at the end of the
                    // try block.
                    Cursor.Current = Cursors.Default;
                    return dt;
                }
                FieldInfo fieldInfo;
                string dirLocation;
                long filesize;
                foreach (FileInfo info in fileInfoGet)
                {
                    // Null entries in the list are skipped and produce no row.
                    if (info != null)
                    {
                        fieldInfo = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance); //needed for files for lazy loaded
                        dirLocation = fieldInfo.GetValue(info).ToString();
                        fieldInfo = null;
                        filesize = 0;
                        if (info.Exists)
                        {
                            filesize = info.Length;
                        }
                        else
                        {
                            filesize = this.GetFindFileSize(dirLocation, out WIN32_FIND_DATA new_ClusABC);
                        }

                        DataRow dr = dt.NewRow();
                        //icon handling
                        try
                        {
                            // extractAssociatedIcon leaves the shell icon handle in the shared
                            // Program.shinfo. That handle is destroyed only after the bitmap copy
                            // exists, so the bitmap is made from a live handle. If either call
                            // throws, the default 16x16 icon is used instead.
                            dr[0] = extractAssociatedIcon(dirLocation);
                            IconNative.DestroyIcon(Program.shinfo.hIcon);
                        }
                        catch (Exception)
                        {
                            dr[0] = Resources.file_icon_16x16;
                        }
                        dirLocation = dirLocation.Remove(dirLocation.LastIndexOf(info.Name));
                        string name = info.Name;
                        dr[1] = name;
                        dr[2] = ToFileSize(filesize);
                        // The percentage text comes from CalculatePercentOfParent, which is given
                        // the file's byte size and the caller's parentSize.
                        dr[3] = CalculatePercentOfParent(filesize, parentSize);
                        dr[4] = dirLocation;
                        dr[5] = filesize;
                        dt.Rows.Add(dr);
                    }
                }
                // Attaches the overview context menu again, now that the grid holds real files.
                Program.oMainReference.OverviewFilesGrid.ContextMenuStrip = Program.oMainReference.overViewGridcontextMenuStrip;
                fileInfoGet = null;
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("JalraNo_Timeline_Method_Name_Get_Files_For_OverviewTab", ex, false);
            }
            return dt;
        }

        /// <summary>
        /// Asks the Windows shell for the small icon of a path and returns it as a Bitmap. It
        /// returns the built-in 16x16 file icon when the shell gives no handle. The native handle
        /// stays in the shared Program.shinfo and is not freed here, so the caller must call
        /// DestroyIcon on it after use, as GetFilesForOverviewTab does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap extractAssociatedIcon(String fName)
        {
            Icon ico = null;
            try
            {
                // The struct size is passed by Marshal.SizeOf. The file-attributes argument of 0
                // is not used without the SHGFI_USEFILEATTRIBUTES flag, so the shell inspects the
                // real path.
                IconNative.SHGetFileInfo(fName, 0, ref Program.shinfo, (uint)Marshal.SizeOf(Program.shinfo), 0x100 | 0x1); //SHGFI_ICON | SHGFI_SMALLICON
                Icon icon;
                if (!(Program.shinfo.hIcon == IntPtr.Zero))
                {
                    // Icon.FromHandle wraps the handle without taking ownership, so disposing the
                    // Icon does not free it. This is why the caller destroys the handle.
                    icon = System.Drawing.Icon.FromHandle(Program.shinfo.hIcon);
                    ico = icon;
                }
                else
                {
                    return DiskAnalyzerPro.Properties.Resources.file_icon_16x16;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("JalraNo_Timeline_Method_Name_Extract_Associated_Icon", ex, false);
            }
            // ToBitmap makes a new Bitmap that does not depend on the native handle, so destroying
            // the handle afterwards does not affect the returned image.
            return ico.ToBitmap();
        }

        /// <summary>
        /// Returns the files from AllFilesInfo whose chosen timestamp falls within a time-of-day
        /// range, using the same eleven columns as GetFilesOfCustomType. property selects the
        /// timestamp and must be exactly "CreationTime", "LastAccessTime" or "LastWriteTime". Any
        /// other value gives an empty table. Rows keep the order of AllFilesInfo and are not
        /// sorted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFilesOfTimeRange(TimeSpan startTime, TimeSpan endTime, string property)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_Test_File", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Location", typeof(string));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_File_Type", typeof(string));
            dt.Columns.Add("JalraNo_DriveDetails_Size", typeof(string));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_SizeOnDisk", typeof(string));
            dt.Columns.Add("LastWriteTime", typeof(DateTime));
            dt.Columns.Add("JalraNo_FilePropertiesForm_Attributes", typeof(string));
            dt.Columns.Add("CreationTime", typeof(DateTime));
            dt.Columns.Add("LastAccessTime", typeof(DateTime));
            dt.Columns.Add("FileSize", typeof(long));
            dt.Columns.Add("JalraNo_FonTcleaner_XXL_Provider_SizeOnDisk_Sort", typeof(long));
            // Used for the same whole-cluster rounding as in GetFilesOfCustomType.
            long clusterSize = CalculateClusterSize();
            try
            {
                string attributes;
                DateTime createDate;
                DateTime lastAccessDate;
                DateTime lastWriteDate;
                // The comparison is an exact, case-sensitive string match. The three branches
                // repeat the same row building and differ mainly in which timestamp is tested.
                if (property == "CreationTime")
                {
                    foreach (FileInfo info in AllFilesInfo)
                    {
                        if (info != null)
                        {
                            FieldInfo credentialsField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance); //needed for lazy loaded files
                            string dirLocation = credentialsField.GetValue(info).ToString();
                            credentialsField = null;
                            long fileSize = 0;
                            // All metadata is loaded for every file before the time test, even for
                            // files that the filter then rejects.
                            if (info.Exists)
                            {
                                fileSize = info.Length;
                                attributes = info.Attributes.ToString();
                                createDate = info.CreationTime;
                                lastAccessDate = info.LastAccessTime;
                                lastWriteDate = info.LastWriteTime;
                            }
                            else
                            {
                                fileSize = this.GetFindFileSize(dirLocation, out WIN32_FIND_DATA new_ClusABC);
                                attributes = new_ClusABC.dwFileAttributes.ToString();
                                createDate = DateTime.FromFileTime(((long)new_ClusABC.ftCreationTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftCreationTime.dwLowDateTime));
                                lastAccessDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastAccessTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastAccessTime.dwLowDateTime));
                                lastWriteDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastWriteTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastWriteTime.dwLowDateTime));
                            }

                            // The test is half-open on TimeOfDay only, so the date is ignored. For
                            // 08:00 to 12:00, a file created at 11:59:59 on any day is included,
                            // while one created at 12:00:00 is not. When startTime is not below
                            // endTime, for example 22:00 to 02:00, no file can match.
                            if (createDate.TimeOfDay >= startTime && createDate.TimeOfDay < endTime)
                            {
                                DataRow dr = dt.NewRow();
                                dr[0] = info.Name;  //Name
                                // for displaying folder location in data grid view
                                dirLocation = dirLocation.Remove(dirLocation.LastIndexOf(info.Name));
                                dr[1] = dirLocation;
                                // Only this branch removes the leading dot from the extension and
                                // appends a fixed string to it. The other two branches store
                                // ".EXT" as it is. A file without an extension gets just the fixed
                                // string.
                                dr[2] = info.Extension.ToUpper().TrimStart('.') + "JalraNo_FonTcleaner_XXL_Provider_Key_File";
                                dr[3] = ToFileSize(fileSize);
                                dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1L) / clusterSize));
                                dr[5] = lastWriteDate;
                                dr[6] = attributes;
                                dr[7] = createDate;
                                dr[8] = lastAccessDate;
                                dr[9] = fileSize;  //bytes
                                dr[10] = clusterSize * ((fileSize + clusterSize - 1L) / clusterSize);  //bytes
                                dt.Rows.Add(dr);
                            }
                        }
                    }
                }
                else if (property == "LastAccessTime")
                {
                    // Follows the same steps as the CreationTime branch, but tests the last access
                    // time.
                    foreach (FileInfo info in AllFilesInfo)
                    {
                        FieldInfo credentialsField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance); //needed for lazy loaded files
                        string dirLocation = credentialsField.GetValue(info).ToString();
                        credentialsField = null;
                        long fileSize = 0;
                        if (info.Exists)
                        {
                            fileSize = info.Length;
                            attributes = info.Attributes.ToString();
                            createDate = info.CreationTime;
                            lastAccessDate = info.LastAccessTime;
                            lastWriteDate = info.LastWriteTime;
                        }
                        else
                        {
                            fileSize = this.GetFindFileSize(dirLocation, out WIN32_FIND_DATA new_ClusABC);
                            attributes = new_ClusABC.dwFileAttributes.ToString();
                            createDate = DateTime.FromFileTime(((long)new_ClusABC.ftCreationTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftCreationTime.dwLowDateTime));
                            lastAccessDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastAccessTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastAccessTime.dwLowDateTime));
                            lastWriteDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastWriteTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastWriteTime.dwLowDateTime));
                        }

                        if (lastAccessDate.TimeOfDay >= startTime && lastAccessDate.TimeOfDay < endTime)
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = info.Name;  //Name
                            // for displaying folder location in data grid view
                            dirLocation = dirLocation.Remove(dirLocation.LastIndexOf(info.Name));
                            dr[1] = dirLocation;
                            dr[2] = info.Extension.ToUpper();
                            dr[3] = ToFileSize(fileSize);
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1L) / clusterSize));
                            dr[5] = lastWriteDate;
                            dr[6] = attributes;
                            dr[7] = createDate;
                            dr[8] = lastAccessDate;
                            dr[9] = fileSize;  //bytes
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1L) / clusterSize);  //bytes
                            dt.Rows.Add(dr);
                        }
                    }
                }
                else if (property == "LastWriteTime")
                {
                    // Follows the same steps again, but tests the last write time.
                    foreach (FileInfo info in AllFilesInfo)
                    {
                        FieldInfo credentialsField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance); //needed for lazy loaded files
                        string dirLocation = credentialsField.GetValue(info).ToString();
                        credentialsField = null;
                        long fileSize = 0;
                        if (info.Exists)
                        {
                            fileSize = info.Length;
                            attributes = info.Attributes.ToString();
                            createDate = info.CreationTime;
                            lastAccessDate = info.LastAccessTime;
                            lastWriteDate = info.LastWriteTime;
                        }
                        else
                        {
                            fileSize = this.GetFindFileSize(dirLocation, out WIN32_FIND_DATA new_ClusABC);
                            attributes = new_ClusABC.dwFileAttributes.ToString();
                            createDate = DateTime.FromFileTime(((long)new_ClusABC.ftCreationTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftCreationTime.dwLowDateTime));
                            lastAccessDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastAccessTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastAccessTime.dwLowDateTime));
                            lastWriteDate = DateTime.FromFileTime(((long)new_ClusABC.ftLastWriteTime.dwHighDateTime << 32) | ((uint)new_ClusABC.ftLastWriteTime.dwLowDateTime));
                        }
                        // used last write data/tile for this filter
                        if (lastWriteDate.TimeOfDay >= startTime && lastWriteDate.TimeOfDay < endTime)
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = info.Name;  //Name
                            // for displaying folder location in data grid view
                            dirLocation = dirLocation.Remove(dirLocation.LastIndexOf(info.Name));
                            dr[1] = dirLocation;
                            dr[2] = info.Extension.ToUpper();
                            dr[3] = ToFileSize(fileSize);
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1L) / clusterSize));
                            dr[5] = lastWriteDate;
                            dr[6] = attributes;
                            dr[7] = createDate;
                            dr[8] = lastAccessDate;
                            dr[9] = fileSize;  //bytes
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1L) / clusterSize);  //bytes
                            dt.Rows.Add(dr);
                        }
                    }
                }
                attributes = null;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers receive the rows that
                // matched before the failure.
                cGlobalSettings.oLogger.WriteLogException("JalraNo_Timeline_Method_Name_Get_Files_Of_Time_Range", ex, false);
            }
            return dt;
        }
        #endregion
    }
}
