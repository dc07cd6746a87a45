/*
 * Builds DataTable reports over scanned file lists. GetFilesOfOwner turns an account name into a
 * SID string, and getOnwersFile then walks a FolderInfo tree, adding one row per file of each
 * folder whose sidName equals that value. GetFilesOfDate hands a range index to a per-range table
 * builder. BuildFileAgeSummary counts AllFilesInfo into overlapping creation-date buckets, with a
 * total size and a size on disk for each bucket. Throughout this file, size on disk is the file
 * size rounded up to whole clusters of CalculateClusterSize, and when FileInfo.Exists is false the
 * values come from GetFindFileSize instead. Failures are logged through cGlobalSettings.oLogger,
 * and the table built so far is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using DiskAnalyzerPro;
using System.IO;
using System.Security.Principal;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Returns one row per file owned by owner anywhere under info, in the 11-column layout
        /// that getOnwersFile fills by position. Columns 0 to 4 and 6 hold text, columns 5, 7 and 8
        /// hold DateTime values, and columns 9 and 10 hold raw byte counts. The cluster size is
        /// computed once here and passed down the whole walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFilesOfOwner(string owner, FolderInfo info)
        {
            DataTable dt = new DataTable();
            // Column order matters because getOnwersFile writes cells by index, so inserting or
            // moving a column shifts every value after it.
            dt.Columns.Add(StringTable.StringLookup.GetString(40062), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(39886), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(39898), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(40166), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(38842), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(40224), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(40278), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
            dt.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));

            long clusterSize = CalculateClusterSize();

            NTAccount account = new NTAccount(owner);
            SecurityIdentifier sid = null;
            try
            {
                // Translate maps the account name to its SID, and the SID string then becomes the
                // key matched against each folder's sidName.
                sid = (SecurityIdentifier)account.Translate(typeof(SecurityIdentifier));
                owner = sid.ToString();
            }
            catch (IdentityNotMappedException)
            {
                owner = owner.TrimStart(new char[] { '\\' });
            }
            catch (Exception ex)
            {
                //To log errors in identifying owner sids. 
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(154766), ex, false);
                // Any other failure is logged and falls back to the same trimmed name, so the walk
                // still runs.
                owner = owner.TrimStart(new char[] { '\\' });
            }
            finally
            {
                account = null;
                sid = null;
            }
            // getOnwersFile adds its rows into dt itself, and the reference it returns is the same
            // table.
            dt = getOnwersFile(dt, owner, info, clusterSize);
            return dt;
        }

        /// <summary>
        /// Walks the tree depth-first. Rows for info's own files are added only when info.sidName
        /// equals sid under ordinal, case-sensitive string equality. Every subfolder is then
        /// walked, whether or not its parent matched. Rows go into the caller's dt, so the return
        /// values of the recursive calls are not needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable getOnwersFile(DataTable dt, string sid, FolderInfo info, long clusterSize)
        {
            // The catch covers the whole method. An exception in one folder stops that folder's
            // remaining files and subfolders. Each recursive call catches its own exceptions, so
            // the parent's loop carries on with the next sibling.
            try
            {
                if (info.sidName == sid)
                {
                    string atr;
                    DateTime creationTime, lastAccessTime, lastWriteTime;
                    foreach (FileInfo fI in info.filesInfo)
                    {
                        DataRow row = dt.NewRow();
                        row[0] = fI.Name;

                        // The path comes from a non-public instance field of FileSystemInfo, named
                        // by a string-table entry and read again by reflection for every file. Its
                        // text serves as the path for GetFindFileSize and for the folder column.
                        FieldInfo pr = typeof(System.IO.FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic);
                        var fullName = pr.GetValue(fI).ToString();
                        pr = null;
                        long fileSize = 0;
                        // When FileInfo reports no file, the values come from a find-file lookup
                        // instead. Those timestamps are turned into local time, as the Exists
                        // branch gives them.
                        if (fI.Exists)
                        {
                            fileSize = fI.Length;
                            atr = fI.Attributes.ToString();
                            creationTime = fI.CreationTime;
                            lastAccessTime = fI.LastAccessTime;
                            lastWriteTime = fI.LastWriteTime;
                        }
                        else
                        {
                            WIN32_FIND_DATA wIN32_FIND_DATA;
                            fileSize = GetFindFileSize(fullName, out wIN32_FIND_DATA);
                            atr = wIN32_FIND_DATA.dwFileAttributes.ToString();
                            // Each FILETIME is joined into one 64-bit count: the high half shifted
                            // left 32, plus the low half cast to uint. A low half stored as -1
                            // therefore adds 4294967295 rather than subtracting 1.
                            creationTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftCreationTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftCreationTime.dwLowDateTime);
                            lastAccessTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftLastAccessTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftLastAccessTime.dwLowDateTime);
                            lastWriteTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftLastWriteTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftLastWriteTime.dwLowDateTime);
                        }
                        // Cuts the path at the last occurrence of the file name, leaving the
                        // folder with its trailing separator, so C:\Data\a.txt gives C:\Data\.
                        // This relies on the name appearing in the path text. If it does not,
                        // Remove throws and the catch ends this folder.
                        fullName = fullName.Remove(fullName.LastIndexOf(fI.Name));
                        row[1] = fullName;
                        // The extension is upper-cased and its dot dropped before a string-table
                        // suffix is appended, so .txt becomes TXT plus that suffix. A file without
                        // an extension yields the suffix alone.
                        row[2] = fI.Extension.ToUpper().TrimStart(new char[] { '.' }) + StringTable.StringLookup.GetString(149738);
                        row[3] = ToFileSize(fileSize);
                        // Rounds up to whole clusters. With 4096-byte clusters, 5000 bytes gives
                        // (5000 + 4095) / 4096 = 2 clusters, or 8192 bytes, while 0 bytes stays 0.
                        row[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                        row[5] = lastWriteTime;
                        row[6] = atr;
                        row[7] = creationTime;
                        row[8] = lastAccessTime;
                        // Columns 9 and 10 repeat the sizes as numbers beside the formatted texts
                        // in columns 3 and 4.
                        row[9] = fileSize;
                        row[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                        dt.Rows.Add(row);
                    }
                }
                // Runs for every folder, including ones that did not match sid.
                foreach (FolderInfo fdInfo in info.foldersInfo)
                {
                    getOnwersFile(dt, sid, fdInfo, clusterSize);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(154890), ex, false);
            }
            return dt;
        }

        /// <summary>
        /// Picks a table builder by dateRange, 0 to 9, and passes property through unchanged. The
        /// table with columns built here is returned only when dateRange is outside that range or
        /// the chosen builder throws, because in both cases the assignment to dt does not happen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetFilesOfDate(int dateRange, string property)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(StringTable.StringLookup.GetString(40062), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(39886), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(39898), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(40166), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(38842), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(40224), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(40278), typeof(DateTime));
            dt.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
            dt.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));
            try
            {
                switch (dateRange)
                {
                    case 0: dt = CreatedToday(property); break;
                    case 1: dt = GetFilesModifiedYesterday(property); break;
                    case 2: dt = GetFilesModifiedThisWeek(property); break;
                    case 3: dt = BuildRecentFilesTable(property); break;
                    case 4: dt = BuildCurrentMonthFilesTable(property); break;
                    case 5: dt = BuildFilesTableLast3Months(property); break;
                    case 6: dt = BuildFilesTableLast6Months(property); break;
                    case 7: dt = BuildCurrentYearFileTable(property); break;
                    case 8: dt = BuildLastYearFileTable(property); break;
                    case 9: dt = BuildFileReportTable(property); break;
                }
            }
            catch (Exception ex)
            {
                // The failure is logged, and dt still holds the table with columns and no rows.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(154990), ex, false);
            }
            return dt;
        }

        /// <summary>
        /// Summarises AllFilesInfo by creation date into up to ten rows, in a fixed order: today,
        /// yesterday, 7 days, 15 days, this month, 3 months, 6 months, this year, last year, and
        /// two or more years back. The buckets overlap, so one file can count in several rows.
        /// Column 6 numbers the rows that are present starting from 1, and column 7 is a fixed
        /// bucket code from 0 to 9.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable BuildFileAgeSummary()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(StringTable.StringLookup.GetString(107156), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(38092), typeof(long));
            dt.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
            dt.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
            dt.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));
            dt.Columns.Add(StringTable.StringLookup.GetString(84304), typeof(int));
            dt.Columns.Add(StringTable.StringLookup.GetString(68416), typeof(int));

            // With no files, the table is returned with its eight columns and no rows.
            if (AllFilesInfo.Count == 0)
            {
                return dt;
            }

            int TreeviewFileType = 0;
            long clusterSize = CalculateClusterSize();
            List<FileInfo> allFiles = AllFilesInfo;
            try
            {
                int n = 1;
                // Null entries are dropped first. The sort reads LastWriteTime for every file,
                // though the counts below do not depend on the order.
                List<FileInfo> files = allFiles.Where(itm => itm != null).OrderBy(itm => itm.LastWriteTime).ToList();
                // Every bucket pass below walks the whole list again and re-reads each file's size
                // and creation time.
                for (int i = 0; i < 2; i++)
                {
                    int nofileof = 0;
                    long FileSize = 0, FileSizeOnDisk = 0;
                    foreach (FileInfo fI in files)
                    {
                        long fileSize = 0;
                        DateTime CreationTime;
                        if (fI.Exists)
                        {
                            fileSize = fI.Length;
                            CreationTime = fI.CreationTime;
                        }
                        else
                        {
                            FieldInfo pr = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic);
                            var fullName = pr.GetValue(fI).ToString();
                            pr = null;
                            WIN32_FIND_DATA wIN32_FIND_DATA;
                            fileSize = GetFindFileSize(fullName, out wIN32_FIND_DATA);
                            CreationTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftCreationTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftCreationTime.dwLowDateTime);
                        }
                        // Pass 0 matches files created today and pass 1 files created yesterday,
                        // comparing calendar dates only. Times from the fallback path are local,
                        // as FileInfo.CreationTime is.
                        if (CreationTime.Date == DateTime.Now.Date.AddDays(-i))
                        {
                            ++nofileof;
                            FileSize += fileSize;
                            // Totals are summed in long, and size on disk uses the same cluster
                            // rounding as getOnwersFile.
                            FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                        }
                    }
                    // Empty buckets add no row, and n advances only for rows that are added. So if
                    // nothing was created today, the yesterday row gets number 1.
                    if (nofileof > 0)
                    {
                        DataRow row = dt.NewRow();
                        if (i == 0)
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155092));
                            TreeviewFileType = 0;
                        }
                        else
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155120));
                            TreeviewFileType = 1;
                        }
                        row[1] = nofileof;
                        row[2] = ToFileSize(FileSize);
                        row[3] = ToFileSize(FileSizeOnDisk);
                        row[4] = FileSize;
                        row[5] = FileSizeOnDisk;
                        row[6] = n++;
                        row[7] = TreeviewFileType;
                        dt.Rows.Add(row);
                    }
                }
                // Runs two passes, j = 7 and then j = 15, with i holding the current day of the
                // month. When fewer than j days of the month have passed, the bound becomes today
                // minus i days, which is the last day of the previous month. On the 5th, j = 7
                // gives 5 - 7 < 0, so files from the last day of the previous month onward count.
                // On the 20th, j = 15 puts the bound on the 5th.
                for (int i = DateTime.Now.Day, j = 7; j <= 15; j += 8)
                {
                    int nofileof = 0;
                    long FileSize = 0, FileSizeOnDisk = 0;
                    DateTime timePrior = i - j < 0 ? DateTime.Now.AddDays(-i) : DateTime.Now.AddDays(-j);
                    foreach (FileInfo fI in files)
                    {
                        long fileSize = 0;

                        DateTime CreationTime;
                        if (fI.Exists)
                        {
                            fileSize = fI.Length;
                            CreationTime = fI.CreationTime;
                        }
                        else
                        {
                            FieldInfo pr = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic);
                            var fullName = pr.GetValue(fI).ToString();
                            pr = null;
                            WIN32_FIND_DATA wIN32_FIND_DATA;
                            fileSize = GetFindFileSize(fullName, out wIN32_FIND_DATA);
                            CreationTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftCreationTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftCreationTime.dwLowDateTime);
                        }
                        // Any creation date on or after the bound counts, including today's and
                        // later dates.
                        if (CreationTime.Date >= timePrior.Date)
                        {
                            ++nofileof;
                            FileSize += fileSize;
                            FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                        }
                    }
                    if (nofileof > 0)
                    {
                        DataRow row = dt.NewRow();
                        // The label joins a resource text, then j with a string-table separator on
                        // each side, then a second resource text.
                        row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155156)) + StringTable.StringLookup.GetString(5182) + j + StringTable.StringLookup.GetString(5182) + cResourceManager.LoadString(StringTable.StringLookup.GetString(155182));
                        row[1] = nofileof;
                        row[2] = ToFileSize(FileSize);
                        row[3] = ToFileSize(FileSizeOnDisk);
                        row[4] = FileSize;
                        row[5] = FileSizeOnDisk;
                        row[6] = n++;
                        // Tree type 2 is the last 7 days and 3 the last 15 days, whatever rows
                        // came before.
                        row[7] = j == 7 ? 2 : 3;
                        dt.Rows.Add(row);
                    }
                }
                // Passes i = 0, 3 and 6 give this month, three months and six months. For the last
                // two, i is also the number shown in the label.
                for (int i = 0; i <= 6; i += 3)
                {
                    int nofileof = 0;
                    long FileSize = 0, FileSizeOnDisk = 0;
                    foreach (FileInfo fI in files)
                    {
                        long fileSize = 0;

                        DateTime CreationTime;
                        if (fI.Exists)
                        {
                            fileSize = fI.Length;
                            CreationTime = fI.CreationTime;
                        }
                        else
                        {
                            FieldInfo pr = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic);
                            var fullName = pr.GetValue(fI).ToString();
                            pr = null;
                            WIN32_FIND_DATA wIN32_FIND_DATA;
                            fileSize = GetFindFileSize(fullName, out wIN32_FIND_DATA);
                            CreationTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftCreationTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftCreationTime.dwLowDateTime);
                        }
                        switch (i)
                        {
                            case 0:
                                TreeviewFileType = 4;
                                // Month and year must both match, so the same month of an earlier
                                // year is excluded.
                                if (CreationTime.Month == DateTime.Now.Month && CreationTime.Year == DateTime.Now.Year)
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                            case 3:
                                TreeviewFileType = 5;
                                // Matches files created from day 1 of the month three months
                                // back, across the turn of the year, as the file list of this row
                                // counts. In May this covers February to May.
                                if (CreationTime >= MonthsBackStart(3))
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                            case 6:
                                TreeviewFileType = 6;
                                // Same rule with a six-month bound.
                                if (CreationTime >= MonthsBackStart(6))
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                        }
                    }
                    // TreeviewFileType is set inside the per-file switch, and a match can only
                    // happen after that switch has run, so it holds this pass's code whenever a
                    // row is added.
                    if (nofileof > 0)
                    {
                        DataRow row = dt.NewRow();
                        if (i == 0)
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155208));
                        }
                        else
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155156)) + StringTable.StringLookup.GetString(5182) + i + StringTable.StringLookup.GetString(5182) + cResourceManager.LoadString(StringTable.StringLookup.GetString(155246));
                        }
                        row[1] = nofileof;
                        row[2] = ToFileSize(FileSize);
                        row[3] = ToFileSize(FileSizeOnDisk);
                        row[4] = FileSize;
                        row[5] = FileSizeOnDisk;
                        row[6] = n++;
                        row[7] = TreeviewFileType;
                        dt.Rows.Add(row);
                    }
                }
                // Passes i = 0, 1 and 2 give this year, last year, and every year up to two years
                // back.
                for (int i = 0; i < 3; i++)
                {
                    int nofileof = 0;
                    long FileSize = 0, FileSizeOnDisk = 0;
                    foreach (FileInfo fI in files)
                    {
                        long fileSize = 0;

                        DateTime CreationTime;
                        if (fI.Exists)
                        {
                            fileSize = fI.Length;
                            CreationTime = fI.CreationTime;
                        }
                        else
                        {
                            FieldInfo pr = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic);
                            var fullName = pr.GetValue(fI).ToString();
                            pr = null;
                            WIN32_FIND_DATA wIN32_FIND_DATA;
                            fileSize = GetFindFileSize(fullName, out wIN32_FIND_DATA);
                            CreationTime = DateTime.FromFileTime(((long)wIN32_FIND_DATA.ftCreationTime.dwHighDateTime << 32) + (uint)wIN32_FIND_DATA.ftCreationTime.dwLowDateTime);
                        }
                        switch (i)
                        {
                            case 0:
                                TreeviewFileType = 7;
                                if (CreationTime.Year == DateTime.Now.Year)
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                            case 1:
                                TreeviewFileType = 8;
                                // Compares calendar years only. When the current year is Y, this
                                // matches every file created in Y - 1, whatever the month.
                                if (CreationTime.Year == DateTime.Now.AddYears(-i).Year)
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                            case 2:
                                TreeviewFileType = 9;
                                // The <= takes in all older years, so when the current year is Y
                                // this row covers Y - 2 and earlier.
                                if (CreationTime.Year <= DateTime.Now.AddYears(-i).Year)
                                {
                                    ++nofileof;
                                    FileSize += fileSize;
                                    FileSizeOnDisk += clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                }
                                break;
                        }
                    }
                    if (nofileof > 0)
                    {
                        DataRow row = dt.NewRow();
                        if (i == 0)
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155276));
                        }
                        else if (i == 1)
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155312));
                        }
                        else
                        {
                            row[0] = cResourceManager.LoadString(StringTable.StringLookup.GetString(155348));
                        }
                        row[1] = nofileof;
                        row[2] = ToFileSize(FileSize);
                        row[3] = ToFileSize(FileSizeOnDisk);
                        row[4] = FileSize;
                        row[5] = FileSizeOnDisk;
                        row[6] = n++;
                        row[7] = TreeviewFileType;
                        dt.Rows.Add(row);
                    }
                }
                files = null;
            }
            catch (UnauthorizedAccessException hex)
            {
                // Access denials are logged under their own message. Either catch returns the rows
                // added before the failure.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(155400), hex, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(155578), ex, false);
            }
            finally
            {
                // Only the local reference is cleared; the AllFilesInfo list it pointed to is left
                // as it was.
                allFiles = null;
            }
            return dt;
        }
    }
}
