/*
 * Builds the DataTables behind four detail views of a scanned folder: a list of its subfolders and
 * files, totals grouped by file extension, totals per file attribute, and totals per size band.
 * Each Populate method creates its columns with headers loaded through cResourceManager and fills
 * rows. It then copies the rows back sorted on the column named SIZE_BYTES, largest first. The
 * explorer list reads the FolderInfo passed in, while the other three scan this class's shared
 * AllFilesInfo collection. Size on disk is always found by rounding a length up to whole clusters
 * of the size CalculateClusterSize returns, and failures in the filling steps are logged and the
 * rows built so far are returned. FindFilesEmulator is a separate filter that drops files whose
 * names match a mask.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DAPLibrary;
using System.Drawing;
using System.ComponentModel;
using DiskAnalyzerPro;
using System.Linq.Expressions;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Returns one row per subfolder and per file of info, subfolders first, in fourteen shared
        /// columns: formatted percent and sizes, counts, type, dates, attributes, raw Int64 byte
        /// counts in columns 11 and 12, and an icon bitmap in column 13. File rows take length,
        /// attributes and dates from FileInfo when it reports the file as existing, and otherwise
        /// from the find data GetFindFileSize fills. The closing sort by SIZE_BYTES replaces the
        /// order in which rows were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileExplorerTab(FolderInfo info)
        {
            
            // Rows below are filled by column index, so adding or reordering a column here must be
            // matched in both row loops.
            DataTable FolderFileList = new DataTable();
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0330413673875"), typeof(string));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0330413673851"), typeof(string));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP2029413680724"), typeof(string));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP1744413680678"), typeof(string));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0329413680770"), typeof(Int32));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0105413680525"), typeof(Int32));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP1734413680769"), typeof(String));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0043413685479"), typeof(DateTime));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP2158413680369"), typeof(String));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0335413673904"), typeof(DateTime));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP1030413680858"), typeof(DateTime));
            // The formatted strings in columns 2 and 3 would only compare as text; these two Int64
            // columns keep the numeric byte counts alongside them.
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP0332413673909"), typeof(Int64));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP1481413680464"), typeof(Int64));
            FolderFileList.Columns.Add(cResourceManager.LoadString("SP2083413680525"), typeof(Bitmap));

           
            try
            {
                // Computed once and reused for every file row; subfolder rows don't need it
                // because they carry their own sizeOnDiskInBytes.
                long clusterSize = CalculateClusterSize();
                //Add Folder Info

                foreach (FolderInfo info2 in info.foldersInfo)
                {
                    // Subfolder entries with a null name produce no row at all.
                    if (info2.name != null)
                    {
                        DataRow newrow = FolderFileList.NewRow();
                        newrow[0] = info2.displayName;
                        // The percent is taken against the parent's sizeInBytes, not its size on
                        // disk.
                        newrow[1] = CalculatePercentOfParent(info2.sizeInBytes, info.sizeInBytes);
                        newrow[2] = ToFileSize(info2.sizeInBytes);
                        newrow[3] = ToFileSize(info2.sizeOnDiskInBytes);
                        newrow[4] = info2.noOfFolders;
                        newrow[5] = info2.noOfFiles;
                        // Every folder row gets the same fixed resource string as its type, while
                        // file rows build theirs from the extension.
                        newrow[6] = cResourceManager.LoadString("SP2123413679803");
                        newrow[7] = info2.lastModified;
                        newrow[8] = info2.attributes;
                        newrow[9] = info2.createdDate;
                        newrow[10] = info2.lastAccessedDate;
                        newrow[11] = info2.sizeInBytes;
                        newrow[12] = info2.sizeOnDiskInBytes;
                        try
                        {
                            // The icon is looked up by name while column 0 shows displayName. The
                            // handle held in the shared Program.shinfo is destroyed right after
                            // each extraction, one per row; if extraction throws, the destroy is
                            // skipped and the stock folder image is used.
                            newrow[13] = extractAssociatedIcon(info2.name);
                            IconNative.DestroyIcon(DiskAnalyzerPro.Program.shinfo.hIcon);//Destroy the Icon Handle Memory
                        }
                        catch (Exception)
                        {
                            newrow[13] = DiskAnalyzerPro.Properties.Resources.folder_icon_new;
                        }
                        FolderFileList.Rows.Add(newrow);


                    }
                }//End Add Folder Into

                //Add File Info
                string fileAttributes = string.Empty;
                // eachFile, fileAttributes and fi live outside the loop and are overwritten for
                // every file in both branches before being read.
                string eachFile = string.Empty;
                FieldInfo fi;
                // Entries of filesInfo may be null; those are skipped and add no row.
                foreach (FileInfo file in info.filesInfo)
                {
                    if (file != null)
                    {
                        // All four values are assigned in both branches below; the DateTimes have
                        // no initializer, so the compiler requires this.
                        long actualFielLenght = 0;
                        DateTime creationTime;
                        DateTime lastAccessTime;
                        DateTime lastWriteTime;

                        // Exists chooses the data source: the FileInfo's own properties, or a find
                        // lookup on the file's path.
                        if (file.Exists)
                        {
                            actualFielLenght = file.Length;
                            fileAttributes = file.Attributes.ToString();
                            creationTime = file.CreationTime;
                            lastAccessTime = file.LastAccessTime;
                            lastWriteTime = file.LastWriteTime;
                            eachFile = file.FullName;
                        }
                        else
                        {
                            // For a file FileInfo reports as missing, the path is read by
                            // reflection from the non-public FullPath field of FileSystemInfo and
                            // passed to GetFindFileSize, which returns the length and fills win.
                            fi = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            eachFile = fi.GetValue(file).ToString();
                            WIN32_FIND_DATA win;
                            actualFielLenght = GetFindFileSize(eachFile, out win);
                            // Here the attribute text comes from the find data's flags, while the
                            // other branch uses FileInfo.Attributes; either way column 8 holds a
                            // string.
                            fileAttributes = win.dwFileAttributes.ToString();
                            // Each FILETIME is rebuilt from its two 32-bit halves. The low half is
                            // cast to uint so it isn't sign-extended: with high 1 and low -1, (1
                            // << 32) | 0xFFFFFFFF gives 8589934591, whereas or-ing a sign-extended
                            // -1 would give -1 and wipe out the high half.
                            creationTime = DateTime.FromFileTime(((long)win.ftCreationTime.dwHighDateTime << 32) | (uint)win.ftCreationTime.dwLowDateTime);
                            lastAccessTime = DateTime.FromFileTime(((long)win.ftLastAccessTime.dwHighDateTime << 32) | (uint)win.ftLastAccessTime.dwLowDateTime);
                            lastWriteTime = DateTime.FromFileTime(((long)win.ftLastWriteTime.dwHighDateTime << 32) | (uint)win.ftLastWriteTime.dwLowDateTime);
                            fi = null;

                        }

                        // Rounds the length up to whole clusters: with clusterSize 4096, a
                        // 5000-byte file gives (5000 + 4095) / 4096 = 2 clusters, so 8192 bytes; a
                        // 4096-byte file stays 4096 and an empty file gives 0. The same formula is
                        // used in every tab below.
                        long fileSizeOnTheDisk = clusterSize * ((actualFielLenght + clusterSize - 1) / clusterSize);

                        DataRow newrowfile = FolderFileList.NewRow();
                        newrowfile[0] = file.Name;
                        newrowfile[1] = CalculatePercentOfParent(actualFielLenght, info.sizeInBytes);
                        newrowfile[2] = ToFileSize(actualFielLenght);
                        newrowfile[3] = ToFileSize(fileSizeOnTheDisk);
                        // A file has no subfolders or child files, so both counts are zero.
                        newrowfile[4] = 0;
                        newrowfile[5] = 0;
                        // The type text is the extension upper-cased without its dot, so .txt
                        // becomes TXT, followed by a resource suffix; a file with no extension
                        // gets only the suffix.
                        newrowfile[6] = file.Extension.ToUpper().TrimStart('.') + cResourceManager.LoadString("SP0000425624034");
                        newrowfile[7] = lastWriteTime;
                        newrowfile[8] = fileAttributes;
                        newrowfile[9] = creationTime;
                        newrowfile[10] = lastAccessTime;
                        newrowfile[11] = actualFielLenght;
                        newrowfile[12] = fileSizeOnTheDisk;
                        try
                        {
                            // eachFile holds the path from whichever branch ran above, so missing
                            // files get their icon from the reflected path.
                            newrowfile[13] = extractAssociatedIcon(eachFile);//Set Associated Icon via FilePath
                            IconNative.DestroyIcon(DiskAnalyzerPro.Program.shinfo.hIcon);//Destroy the Icon Handle Memory
                        }
                        catch (Exception)
                        {
                            // Any extraction failure falls back to this stock image, including
                            // paths that could not be resolved.
                            newrowfile[13] = DiskAnalyzerPro.Properties.Resources.file_icon_16x16;//Invalid file paths - Size set 16x16px
                        }
                        FolderFileList.Rows.Add(newrowfile);
                    }
                }//End Add File Info

                //Select all descending - this gives a dynamic sort
                string sortExpression;
                // The sort needs one of the resource-loaded headers to be named SIZE_BYTES; if
                // none is, Select throws, the handlers below log it and the table is returned
                // unsorted.
                sortExpression = "SIZE_BYTES DESC ";
                DataRow[] rows;
                rows = FolderFileList.Select(null, sortExpression);
                // CopyToDataTable throws InvalidOperationException on an empty sequence, so with
                // no rows the original table, empty but with all its columns, is kept.
                if (rows.Any())
                {
                    // The copy replaces the table reference with one holding the same columns and
                    // the rows in descending size order.
                    FolderFileList = rows.CopyToDataTable();
                }
                //Select all descending - this gives a dynamic sort

            }
            catch (PathTooLongException ep)
            {
                // Each handler logs its own message and swallows the error, so the caller gets the
                // rows added before the failure, unsorted because the sort runs last.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP0208433919931"), ep, false);
            }
            catch (UnauthorizedAccessException et)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP0320433913909"), et, false);
            }
            catch (Exception eee)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP1614433920238"), eee, false);
            }

            return FolderFileList;
        }

        /// <summary>
        /// Keeps the entries of fInfos whose Name does not match the mask, in their original order,
        /// so the mask works as an exclusion. A failure, such as a bad mask, a null array or a null
        /// entry, is logged and the files collected so far are returned; if FromMask itself fails,
        /// that is an empty array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo[] FindFilesEmulator(string pattern, FileInfo[] fInfos)
        {
            List<FileInfo> fileList = new List<FileInfo>();
            try
            {
                // The mask is turned into a Regex once and reused for every name.
                Regex patternRegex = PatternHelper.FromMask(pattern);
                foreach (FileInfo fi1 in fInfos)
                {
                    // Only the file name is tested, not its full path.
                    if (!patternRegex.IsMatch(fi1.Name))
                    {
                        fileList.Add(fi1);
                    }
                }
                patternRegex = null;
            }
            catch (Exception err)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP1251433925513"), err, false);
            }
            return fileList.ToArray();
        }

        /// <summary>
        /// Groups the non-null entries of the shared AllFilesInfo by the key GetFileExtension
        /// returns and adds one row per group with its file count, summed length and summed size on
        /// disk. The percent uses the parentSize supplied by the caller, not a total summed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileTypesTab(string path, long parentSize)
        {
            DataTable FolderTypesList = new DataTable();
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP1734413680769"), typeof(string));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP0135434018036"), typeof(string));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP1475434653582"), typeof(string));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP0105413680525"), typeof(long));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP2029413680724"), typeof(string));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP1744413680678"), typeof(string));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP0332413673909"), typeof(long));
            FolderTypesList.Columns.Add(cResourceManager.LoadString("SP1481413680464"), typeof(long));

            string eachFile2 = string.Empty;
            // Where and GroupBy are deferred, so nothing runs until the foreach inside the try; an
            // exception from IsNotNull, GetFileExtension or the collection surfaces there and is
            // caught and logged.
            IEnumerable<IGrouping<string, FileInfo>> allStattView = AllFilesInfo.Where(IsNotNull).GroupBy(GetFileExtension);

            // Unlike the grouping, this call sits outside the try, so an exception from it reaches
            // the caller.
            long clusterSize = CalculateClusterSize();
            try
            {
                foreach (var info in allStattView)
                {

                    // Two near-identical names are in play: actualFileLenght here is the group's
                    // running total, and actualFIleLenght, with a capital I, inside the loop holds
                    // one file's length. Mixing them up would break the totals.
                    long actualFileLenght = 0;
                    long fileSizeOnTheDisk = 0;

                    foreach (FileInfo fi in info)
                    {
                        long actualFIleLenght = 0;
                        if (fi.Exists)
                        {
                            actualFIleLenght = fi.Length;
                            eachFile2 = fi.FullName;
                        }
                        else
                        {
                            FieldInfo fi2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            eachFile2 = fi2.GetValue(fi).ToString();
                            WIN32_FIND_DATA win;
                            actualFIleLenght = GetFindFileSize(eachFile2, out win);
                        }
                        actualFileLenght += actualFIleLenght;
                        // The on-disk size is rounded per file before summing, so ten 1-byte files
                        // with 4096-byte clusters count 40960 bytes, not 4096.
                        fileSizeOnTheDisk += clusterSize * ((actualFIleLenght + clusterSize - 1) / clusterSize);
                    }

                    DataRow filesWithExtension = FolderTypesList.NewRow();
                    // Column 0 is the upper-cased key with a resource suffix; column 1 keeps the
                    // key exactly as grouped.
                    filesWithExtension[0] = info.Key.ToUpper() + cResourceManager.LoadString("SP0104433917844");
                    filesWithExtension[1] = info.Key;
                    filesWithExtension[2] = CalculatePercentOfParent(actualFileLenght, parentSize);
                    // Count() walks the group again and equals the number of files summed above.
                    filesWithExtension[3] = info.Count();
                    filesWithExtension[4] = ToFileSize(actualFileLenght);
                    filesWithExtension[5] = ToFileSize(fileSizeOnTheDisk);
                    filesWithExtension[6] = actualFileLenght;
                    filesWithExtension[7] = fileSizeOnTheDisk;
                    FolderTypesList.Rows.Add(filesWithExtension);
                }

                //Select all descending - this gives a dynamic sort
                string sortExpression;
                // Same SIZE_BYTES sort and empty-table guard as the explorer tab.
                sortExpression = "SIZE_BYTES DESC ";
                DataRow[] rows;
                rows = FolderTypesList.Select(null, sortExpression);
                if (rows.Any())
                {
                    FolderTypesList = rows.CopyToDataTable();
                }
                //Select all descending - this gives a dynamic sort
            }
            catch (Exception er)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP2003433926382"), er, false);
            }
            finally
            {
                // Only clears the local reference; the returned table and AllFilesInfo are
                // unaffected.
                allStattView = null;
            }
            return FolderTypesList;
        }

        /// <summary>
        /// For each of seven attribute flags, scans all of AllFilesInfo and adds a row with the
        /// number of files carrying that flag and their summed length and size on disk; a flag no
        /// file carries gets no row. A file with several flags counts in several rows, so counts
        /// across rows can add up to more than the number of files. Each flag is a full pass, so a
        /// missing file is looked up seven times.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateAttributesTab(string path)
        {
            DataTable FolderFileAttributeList = new DataTable();
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP0038434270898"), typeof(string));
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP0105413680525"), typeof(long));
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP2029413680724"), typeof(string));
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP1744413680678"), typeof(string));
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP0332413673909"), typeof(long));
            FolderFileAttributeList.Columns.Add(cResourceManager.LoadString("SP1481413680464"), typeof(long));

           
            // The order here only sets the order rows are added; the final size sort replaces it.
            List<FileAttributes> AllFileAttr = new List<FileAttributes>(){
                    FileAttributes.Archive,
                    FileAttributes.Compressed,
                    FileAttributes.Hidden,
                    FileAttributes.System,
                    FileAttributes.ReadOnly,
                    FileAttributes.Normal,
                    FileAttributes.Temporary};

            long clusterSize = CalculateClusterSize();
            FileAttributes fAttribute;
            try
            {
                foreach (FileAttributes fAttributeTemp in AllFileAttr)
                {
                    fAttribute = fAttributeTemp;

                    List<string> fNames = new List<string>();
                    long fileSize = 0;
                    long fileSizeOnDisk = 0;
                    foreach (FileInfo fi in AllFilesInfo)
                    {
                        if (fi != null)
                        {
                            long actualFileLenght = 0;
                            // win starts as default so the flag test below always reads a defined
                            // value, even when the find lookup is skipped for an existing file; a
                            // zero value matches none of the seven flags.
                            WIN32_FIND_DATA win = default(WIN32_FIND_DATA);

                            if (fi.Exists)
                            {
                                actualFileLenght = fi.Length;
                            }
                            else
                            {
                                FieldInfo fi2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                                String eachFile2 = fi2.GetValue(fi).ToString();
                                actualFileLenght = GetFindFileSize(eachFile2, out win);
                                fi2 = null;
                            }

                            // A negative Attributes value is taken to mean FileInfo holds no
                            // usable attributes, so the flags GetFindFileSize stored in win are
                            // tested instead.
                            if ((int)fi.Attributes < 0)
                            {
                                // A file matches when every bit of the flag is set: with
                                // Archive|Hidden (0x20 | 0x2 = 0x22), 0x22 & 0x20 equals 0x20 so
                                // it counts for Archive, while 0x22 & 0x1 is 0 so it does not
                                // count for ReadOnly.
                                if ((win.dwFileAttributes & fAttribute) == fAttribute)
                                {
                                    // fNames is read only for its count; the names themselves are
                                    // never shown.
                                    fNames.Add(fi.Name);
                                    fileSize = fileSize + actualFileLenght;
                                    fileSizeOnDisk += clusterSize * ((actualFileLenght + clusterSize - 1) / clusterSize);
                                }
                            }
                            else
                            {
                                if ((fi.Attributes & fAttribute) == fAttribute)
                                {
                                    fNames.Add(fi.Name);
                                    fileSize = fileSize + actualFileLenght;
                                    fileSizeOnDisk += clusterSize * ((actualFileLenght + clusterSize - 1) / clusterSize);
                                }
                            }

                        }
                    }

                    // Flags with no matching file are left out instead of shown with zeros.
                    if (fNames.Count() > 0)
                    {
                        DataRow attributeCount = FolderFileAttributeList.NewRow();
                        // The label is the flag's enum name followed by two resource strings.
                        attributeCount[0] = fAttribute.ToString() + cResourceManager.LoadString("SP0207434270839") + cResourceManager.LoadString("SP0301434271365");
                        attributeCount[1] = fNames.Count();
                        attributeCount[2] = ToFileSize(fileSize);
                        attributeCount[3] = ToFileSize(fileSizeOnDisk);
                        attributeCount[4] = fileSize;
                        attributeCount[5] = fileSizeOnDisk;
                        FolderFileAttributeList.Rows.Add(attributeCount);
                    }

                    fNames = null;
                }

                //Select all descending - this gives a dynamic sort
                string sortExpression;
                sortExpression = "SIZE_BYTES DESC ";
                DataRow[] rows;
                rows = FolderFileAttributeList.Select(null, sortExpression);
                if (rows.Any())
                {
                    FolderFileAttributeList = rows.CopyToDataTable();
                }
                //Select all descending - this gives a dynamic sort
            }
            catch (Exception err)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP1486434005141"), err, false);
            }
            return FolderFileAttributeList;
        }

        /// <summary>
        /// Places each non-null file of AllFilesInfo into fixed size bands and adds one row per
        /// non-empty band with its count, percent of parentSize, and summed length and size on
        /// disk. Bands use binary units and run without gaps from 0 up to 100 × 1073741824 bytes:
        /// seven KB bands up to 1 MB, five MB bands up to 1 GB and three GB bands up to 100 GB. A
        /// file at or above that top limit falls in no band. Every band rescans the whole
        /// collection, fifteen passes in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileSizeTab(string path, long parentSize)
        {
            DataTable FolderFileSizeList = new DataTable();
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP1931435812904"), typeof(string));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP0105413680525"), typeof(long));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP1475434653582"), typeof(string));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP2029413680724"), typeof(string));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP1744413680678"), typeof(string));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP0332413673909"), typeof(long));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP1481413680464"), typeof(long));
            FolderFileSizeList.Columns.Add(cResourceManager.LoadString("SP2147435812903"), typeof(int));

            long clusterSize = CalculateClusterSize();
            try
            {
                //List the files up to 16 kb, 32 kb, 64 kb, 128 kb, 256 kb, 512 kb, 1024 kb - unit conversion is 1024.
                int a = 1;
                // a numbers rows in the order they are added, which runs from the smallest band
                // upward across all three loops, and only non-empty bands take a number. The final
                // size sort reorders rows but keeps these numbers in column 7.
                long start = 0;

                // The KB bands run 0–16, 16–32, and so on up to 512–1024. Each band holds its
                // start but not its end, so a file exactly on a boundary is in the upper band.
                for (long end = 16; end <= 1024; end = 2 * end)
                {
                    // Convert to bytes
                    long startBytes = start * 1024;
                    // end 16 gives 16 × 1024 = 16384 bytes; the last band ends at 1024 KB =
                    // 1048576 bytes, exactly where the MB bands start.
                    long endBytes = end * 1024;

                    long filesLenghtInBytes = 0;

                    long sizeOnDisk1 = 0;

                    List<string> fNames2 = new List<string>();

                    foreach (FileInfo fi in AllFilesInfo)
                    {
                        if (fi != null)
                        {
                            long actualFileLenght = 0;
                            if (fi.Exists)
                            {
                                actualFileLenght = fi.Length;
                            }
                            else
                            {
                                FieldInfo fi2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                                String eachFile2 = fi2.GetValue(fi).ToString();
                                WIN32_FIND_DATA win;
                                actualFileLenght = GetFindFileSize(eachFile2, out win);
                                fi2 = null;
                            }

                            // A zero-length file lands in the first band, since its startBytes is
                            // 0.
                            if (actualFileLenght >= startBytes && actualFileLenght < endBytes)
                            {
                                fNames2.Add(fi.Name);
                                filesLenghtInBytes += actualFileLenght;
                                sizeOnDisk1 += clusterSize * ((actualFileLenght + clusterSize - 1) / clusterSize);
                            }

                        }
                    }

                    if (fNames2.Count > 0)
                    {
                        DataRow attributeCount1 = FolderFileSizeList.NewRow();
                        // The label joins the two formatted bounds with a resource separator; the
                        // bounds use the two-argument ToFileSize call with null, unlike the
                        // totals.
                        attributeCount1[0] = ToFileSize(startBytes, null) + cResourceManager.LoadString("SP0318436080796") + ToFileSize(endBytes, null);
                        attributeCount1[1] = fNames2.Count();
                        attributeCount1[2] = CalculatePercentOfParent(filesLenghtInBytes, parentSize);
                        attributeCount1[3] = ToFileSize(filesLenghtInBytes);
                        attributeCount1[4] = ToFileSize(sizeOnDisk1);
                        attributeCount1[5] = filesLenghtInBytes;
                        attributeCount1[6] = sizeOnDisk1;
                        attributeCount1[7] = a++;
                        FolderFileSizeList.Rows.Add(attributeCount1);
                    }
                    fNames2 = null;
                    // The next band starts where this one ended, so no size range is skipped.
                    start = end;
                }//End of For Loop

                //List the files from 1 MB up to 1 GB - unit conversion is 1048576
                long x = 1;
                // x is the current band's start in MB and step counts passes to choose the next
                // multiplier; both are reset before the GB loop.
                int step = 1;
                // step is already 2 after the first pass, so end follows x5, x2, x5, x2. That
                // gives the MB bands 1–10, 10–50, 50–100, 100–500 and 500–1024 (the last one ends
                // where the GB bands start), and the loop ends when end reaches 5000.
                for (long end = 10; end <= 1000; )
                {
                    long filesLenghtInBytes = 0;
                    long sizeOnDisk1 = 0;
                    List<string> fNames2 = new List<string>();

                    //Convert to MB which is 1048576
                    long startBytes = x * 1048576;
                    // The last MB band ends at exactly 1073741824 bytes (1024 MB) rather than 1000
                    // MB, so it meets the first GB band; otherwise files between 1000 and 1024 MB
                    // would fit in no band.
                    long endBytes = end == 1000 ? 1073741824 : end * 1048576;


                    foreach (FileInfo fi in AllFilesInfo)
                    {
                        if (fi != null)
                        {
                            long actualFileLenght = 0;
                            if (fi.Exists)
                            {
                                actualFileLenght = fi.Length;
                            }
                            else
                            {
                                FieldInfo fi2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                                String eachFile2 = fi2.GetValue(fi).ToString();
                                WIN32_FIND_DATA win;
                                actualFileLenght = GetFindFileSize(eachFile2, out win);
                                fi2 = null;
                            }

                            if (actualFileLenght >= startBytes && actualFileLenght < endBytes)
                            {
                                fNames2.Add(fi.Name);
                                filesLenghtInBytes += actualFileLenght;
                                sizeOnDisk1 += clusterSize * ((actualFileLenght + clusterSize - 1) / clusterSize);
                            }

                        }
                    }
                    // step advances whether or not the band had files, so the sequence of bands
                    // never depends on the data.
                    step = step + 1;
                    if (fNames2.Count > 0)
                    {
                        DataRow attributeCount1 = FolderFileSizeList.NewRow();
                        attributeCount1[0] = ToFileSize(startBytes, null) + cResourceManager.LoadString("SP0318436080796") + ToFileSize(endBytes, null);
                        attributeCount1[1] = fNames2.Count();
                        attributeCount1[2] = CalculatePercentOfParent(filesLenghtInBytes, parentSize);
                        attributeCount1[3] = ToFileSize(filesLenghtInBytes);
                        attributeCount1[4] = ToFileSize(sizeOnDisk1);
                        attributeCount1[5] = filesLenghtInBytes;
                        attributeCount1[6] = sizeOnDisk1;
                        attributeCount1[7] = a++;
                        FolderFileSizeList.Rows.Add(attributeCount1);
                    }
                    fNames2 = null;

                    if (step % 2 == 0)
                    {
                        x = end;
                        end = 5 * end;
                    }
                    else
                    {
                        x = end;
                        end = 2 * end;
                    }
                }//End of For Loop

                // Restarting at x 1 and step 1 repeats the times-5, times-2 pattern in GB: bands
                // 1–10, 10–50 and 50–100 GB, after which end becomes 500 and the loop stops.
                x = 1; //Start from 1GB: Convert to Giga Bytes - Unit conversion is 1073741824
                step = 1;
                for (long end = 10; end <= 100; )
                {
                    long filesLenghtInBytes = 0;
                    long sizeOnDisk1 = 0;
                    List<string> fNames2 = new List<string>();

                    long startBytes = x * 1073741824;
                    // end × 1073741824 reaches at most 100 × 1073741824, well inside the range of
                    // long.
                    long endBytes = end * 1073741824;


                    foreach (FileInfo fi in AllFilesInfo)
                    {
                        if (fi != null)
                        {
                            long actualFileLenght = 0;
                            if (fi.Exists)
                            {
                                actualFileLenght = fi.Length;
                            }
                            else
                            {
                                FieldInfo fi2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                                String eachFile2 = fi2.GetValue(fi).ToString();
                                WIN32_FIND_DATA win;
                                actualFileLenght = GetFindFileSize(eachFile2, out win);
                                fi2 = null;
                            }

                            if (actualFileLenght >= startBytes && actualFileLenght < endBytes)
                            {
                                fNames2.Add(fi.Name);
                                filesLenghtInBytes += actualFileLenght;
                                sizeOnDisk1 += clusterSize * ((actualFileLenght + clusterSize - 1) / clusterSize);
                            }

                        }
                    }
                    step += 1;
                    if (fNames2.Count() > 0)
                    {
                        DataRow attributeCount1 = FolderFileSizeList.NewRow();
                        attributeCount1[0] = ToFileSize(startBytes, null) + cResourceManager.LoadString("SP0318436080796") + ToFileSize(endBytes, null);
                        attributeCount1[1] = fNames2.Count();
                        attributeCount1[2] = CalculatePercentOfParent(filesLenghtInBytes, parentSize);
                        attributeCount1[3] = ToFileSize(filesLenghtInBytes);
                        attributeCount1[4] = ToFileSize(sizeOnDisk1);
                        attributeCount1[5] = filesLenghtInBytes;
                        attributeCount1[6] = sizeOnDisk1;
                        attributeCount1[7] = a++;
                        FolderFileSizeList.Rows.Add(attributeCount1);
                    }
                    fNames2 = null;

                    if (step % 2 == 0)
                    {
                        x = end;
                        end = 5 * end;
                    }
                    else
                    {
                        x = end;
                        end = 2 * end;
                    }
                }//End of For Loop

                //Select all descending - this gives a dynamic sort
                string sortExpression;
                // Same SIZE_BYTES sort and empty-table guard as the other tabs, putting the band
                // holding the most bytes first.
                sortExpression = "SIZE_BYTES DESC ";
                DataRow[] rows;
                rows = FolderFileSizeList.Select(null, sortExpression);
                if (rows.Any())
                {
                    FolderFileSizeList = rows.CopyToDataTable();
                }
                //Select all descending - this gives a dynamic sort
            }
            catch (Exception err)
            {
                // Logged and swallowed; rows added before the failure are returned unsorted.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("SP1432436080877"), err, false);
            }
            return FolderFileSizeList;
        }
    }
}
