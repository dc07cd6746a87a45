/*
 * Builds DataTables for tabs that break a scanned folder tree down by file date, by hour of day
 * and by owner. The date tab hands off to one of three table builders, picked by a property name,
 * and then sorts the result descending on a column named in the string table. The time tab scans
 * the shared AllFilesInfo list once for each hour of the day and sums real and cluster-rounded
 * sizes per hour. The owner tab walks the FolderInfo tree recursively, adding rows keyed by owner
 * SID text, merges rows that share a SID, and then turns each SID into an account name split into
 * owner and domain. Most failures are logged through the global logger, and the table built so far
 * is returned.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Picks a builder by property: "lastModifiedDate" and "LastAccessed" each have their own,
        /// and any other value falls through to BuildFileAgeSummary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileDateTab(string path, string property)
        {
            DataTable dtCloned = new DataTable();
            try
            {
                switch (property)
                {
                    case "lastModifiedDate":
                        dtCloned = BuildAgeReport();
                        break;
                    case "LastAccessed":
                        dtCloned = BuildAccessAgeTable();
                        break;
                    default:
                        dtCloned = BuildFileAgeSummary();
                        break;
                }
                // The name of the sort column comes from the string table, and rows are ordered on
                // it descending.
                string sortExpression = StringTable.StringLookup.GetString(40306) + " DESC";
                DataRow[] dayRows = dtCloned.Select(null, sortExpression);
                // CopyToDataTable throws on an empty row set, so an empty result keeps the
                // builder's table as it is.
                if (dayRows.Any())
                {
                    dtCloned = dayRows.CopyToDataTable();
                }

                dayRows = null;
                sortExpression = null;
                return dtCloned;
            }
            catch (Exception ex)
            {
                // On failure, dtCloned is whatever was assigned before the throw: the initial
                // empty table, the builder's table or the sorted copy.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in PopulateFileDateTab", ex, false);
                return dtCloned;
            }
            finally
            {
                // Clearing the local here doesn't change what the caller gets, because the return
                // value has already been taken.
                dtCloned = null;
            }
        }

        /// <summary>
        /// Returns a table with no columns when path is null. Otherwise it returns 24 rows, one per
        /// hour of the day, for the timestamp chosen by property ("creationDate", "LastAccessed" or
        /// "lastModifiedDate"). Any other property leaves every hour at zero files and zero bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileTimeTab(string path, string property)
        {
            DataTable dt = new DataTable();
            if (path != null)
            {

                dt.Columns.Add("Time", typeof(string));
                dt.Columns.Add("FileCount", typeof(Int64));
                dt.Columns.Add("SizeOnDisk", typeof(String));
                dt.Columns.Add("Size", typeof(String));
                dt.Columns.Add("Size_2", typeof(Int64));
                dt.Columns.Add("SizeOnDisk_2", typeof(Int64));
                dt.Columns.Add("SortOrder", typeof(int));

                // With the columns in place but no files, the caller gets an empty table that
                // still has the full schema.
                if (AllFilesInfo.Count == 0)
                {
                    return dt;
                }

                long clusterSize = CalculateClusterSize();
                DateTime time;
                long fileSize, filesSize, filesSizeOnDisk;

                List<string> filesNames = new List<string>();

                try
                {
                    int sortorder = 0;
                    // Each hour rescans the whole file list, so the work is 24 passes over
                    // AllFilesInfo. A file lands in exactly one hour because each range is
                    // half-open.
                    for (int h = 0; h < 24; h++)
                    {
                        filesSizeOnDisk = 0; filesSize = 0;

                        TimeSpan hourStart = new TimeSpan(h, 0, 0);
                        // For h = 23 this is a TimeSpan of one full day, which TimeOfDay never
                        // reaches, so times up to 23:59:59.999 fall in the last hour.
                        TimeSpan hourEnd = new TimeSpan(h + 1, 0, 0);

                        switch (property)
                        {
                            case "creationDate":

                                foreach (FileInfo fi in AllFilesInfo)
                                {
                                    if (fi != null)
                                    {
                                        fileSize = 0;
                                        // A file that still exists gives its size and time
                                        // directly. For any other file, a private FileSystemInfo
                                        // field is read by reflection, and GetFindFileSize turns
                                        // its text form into a size and a WIN32_FIND_DATA.
                                        if (fi.Exists)
                                        {
                                            fileSize = fi.Length;
                                            time = fi.CreationTime;
                                        }
                                        else
                                        {
                                            FieldInfo FI = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
                                            string attributes = FI.GetValue(fi).ToString();
                                            WIN32_FIND_DATA ffd;
                                            fileSize = GetFindFileSize(attributes, out ffd);
                                            // A FILETIME is two 32-bit halves. The high half is
                                            // shifted up and the low half is cast to uint so it
                                            // isn't sign-extended. The result is local
                                            // time, as FileInfo gives it.
                                            time = DateTime.FromFileTime((((long)ffd.ftCreationTime.dwHighDateTime) << 32) | ((uint)(ffd.ftCreationTime.dwLowDateTime)));
                                            FI = null;
                                        }

                                        if (time.TimeOfDay >= hourStart && time.TimeOfDay < hourEnd)
                                        {
                                            filesNames.Add(fi.Name);
                                            filesSize = filesSize + fileSize;
                                            // Size on disk rounds up to whole clusters. With
                                            // 4096-byte clusters, a 5000-byte file gives (5000 +
                                            // 4095) / 4096 = 2 clusters, or 8192 bytes, and an
                                            // empty file gives 0.
                                            filesSizeOnDisk = filesSizeOnDisk + (clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                                        }
                                    }
                                }
                                break;
                            // Same per-file steps as the creation case, using the last access time
                            // from FileInfo or from the find data.
                            case "LastAccessed":
                                foreach (FileInfo fi in AllFilesInfo)
                                {
                                    if (fi != null)
                                    {
                                        fileSize = 0;
                                        if (fi.Exists)
                                        {
                                            fileSize = fi.Length;
                                            time = fi.LastAccessTime;
                                        }
                                        else
                                        {
                                            FieldInfo FI = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
                                            string attributes = FI.GetValue(fi).ToString();
                                            WIN32_FIND_DATA ffd;
                                            fileSize = GetFindFileSize(attributes, out ffd);
                                            time = DateTime.FromFileTime((((long)ffd.ftLastAccessTime.dwHighDateTime) << 32) | ((uint)(ffd.ftLastAccessTime.dwLowDateTime)));
                                            FI = null;
                                        }

                                        if (time.TimeOfDay >= hourStart && time.TimeOfDay < hourEnd)
                                        {
                                            filesNames.Add(fi.Name);
                                            filesSize = filesSize + fileSize;
                                            filesSizeOnDisk = filesSizeOnDisk + (clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                                        }
                                    }
                                }
                                break;
                            case "lastModifiedDate":

                                // Same steps again, using the last write time.
                                foreach (FileInfo fi in AllFilesInfo)
                                {
                                    // A null entry is skipped and the scan goes on, as in the
                                    // other two cases.
                                    if (fi == null)
                                        continue;
                                    fileSize = 0;
                                    if (fi.Exists)
                                    {
                                        fileSize = fi.Length;
                                        time = fi.LastWriteTime;
                                    }
                                    else
                                    {
                                        FieldInfo FI = typeof(FileSystemInfo).GetField("_data", BindingFlags.Instance | BindingFlags.NonPublic);
                                        string attributes = FI.GetValue(fi).ToString();
                                        WIN32_FIND_DATA ffd;
                                        fileSize = GetFindFileSize(attributes, out ffd);
                                        time = DateTime.FromFileTime((((long)ffd.ftLastWriteTime.dwHighDateTime) << 32) | ((uint)(ffd.ftLastWriteTime.dwLowDateTime)));
                                        FI = null;
                                    }

                                    if (time.TimeOfDay >= hourStart && time.TimeOfDay < hourEnd)
                                    {
                                        filesNames.Add(fi.Name);
                                        filesSize = filesSize + fileSize;
                                        filesSizeOnDisk = filesSizeOnDisk + (clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                                    }

                                }

                                break;

                        }

                        // Today's date is used only for formatting. For h = 13 the label is
                        // "01:00:00 pm to 02:00:00 pm". For h = 23 the end is the next midnight,
                        // which an English culture shows as "12:00:00 am".
                        DateTime startTime = DateTime.Today.Add(hourStart);
                        DateTime endTime = DateTime.Today.Add(hourEnd);

                        DataRow row = dt.NewRow();
                        row[0] = startTime.ToString("hh:mm:ss tt").ToLower() + " to " + endTime.ToString("hh:mm:ss tt").ToLower();
                        // Only the count of names is used, and the list is cleared after each hour
                        // so counts don't carry over.
                        row[1] = filesNames.Count();
                        row[2] = ToFileSize(filesSizeOnDisk);
                        row[3] = ToFileSize(filesSize);
                        row[4] = filesSize;
                        row[5] = filesSizeOnDisk;
                        // SortOrder keeps each hour's position, 0 to 23, so time order can be
                        // restored after the size sort below.
                        row[6] = sortorder++;
                        dt.Rows.Add(row);
                        filesNames.Clear();
                    }

                    string sortExpression = "Size_2 DESC";
                    // Rows are reordered by real size, largest first. All 24 rows exist by this
                    // point, so the Any check always passes here.
                    DataRow[] timeRows = dt.Select(null, sortExpression);
                    if (timeRows.Any())
                    {
                        dt = timeRows.CopyToDataTable();
                    }
                    sortExpression = null;
                    timeRows = null;
                }
                catch (Exception ex)
                {
                    // A failure partway through the loop leaves the hours added so far, in time
                    // order and unsorted.
                    DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in PopulateTimeTab", ex, false);
                }
                finally
                {
                    filesNames = null;
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds owner rows for the folder tree, merges rows that share an owner SID, names the
        /// accounts and sorts by real size descending. dtCloned starts as an empty copy of the
        /// schema, so a failure before grouping still returns the columns with no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable PopulateFileOwnershipTab(FolderInfo info, long parentSize)
        {
            DataTable originalOwnersTab = new DataTable();
            originalOwnersTab.Columns.Add("Owner", typeof(string));
            originalOwnersTab.Columns.Add("Domain", typeof(string));
            originalOwnersTab.Columns.Add("FileCount", typeof(Int64));
            originalOwnersTab.Columns.Add("SizeOnDiskPercent", typeof(String));
            originalOwnersTab.Columns.Add("SizeOnDisk", typeof(String));
            originalOwnersTab.Columns.Add("Size", typeof(String));
            originalOwnersTab.Columns.Add("Size_2", typeof(Int64));
            originalOwnersTab.Columns.Add("SizeOnDisk_2", typeof(Int64));

            long clusterSize = CalculateClusterSize();
            DataTable dtCloned = originalOwnersTab.Clone();

            try
            {
                // populateOwnersDataTable fills the table passed in and returns that same table.
                originalOwnersTab = populateOwnersDataTable(originalOwnersTab, info, parentSize, clusterSize);
                dtCloned = groupOwnersWithSameName(originalOwnersTab, parentSize);

                string sortExpression = "Size_2 DESC";
                DataRow[] ownerRows = dtCloned.Select(null, sortExpression);

                if (ownerRows.Any())
                {
                    dtCloned = ownerRows.CopyToDataTable();
                }
                sortExpression = null;
                ownerRows = null;
                originalOwnersTab = null;
            }
            catch (UnauthorizedAccessException ex) {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("UnauthorizedAccess Error in PopulateFileOwnershipTab", ex, false);            
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in PopulateFileOwnershipTab", ex, false);            
            }
            return dtCloned;
        }

        /// <summary>
        /// Recursive: adds a row for this folder when GetFileOwner gives a non-null owner, then
        /// recurses into each child folder with the same table, so rows build up in depth-first
        /// order. A folder with no owner adds no row, but its children are still visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable populateOwnersDataTable(DataTable dt, FolderInfo fi, long parentSize, long clusterSize)
        {
            try
            {
                fi.sidName = GetFileOwner(fi.name);
                if (fi.sidName != null)
                {
                    DataRow row = dt.NewRow();
                    row[0] = fi.sidName;
                    row[1] = "";
                    // FileCount is the count of fi.filesInfo; child folders contribute through
                    // their own rows, not through this one.
                    row[2] = fi.filesInfo.Count;
                    row[3] = CalculatePercentOfParent(fi.sizeOfFiles, parentSize);
                    row[4] = ToFileSize(fi.sizeOfFiles);
                    // Cluster rounding as elsewhere: 10000 bytes with 4096-byte clusters gives
                    // (10000 + 4095) / 4096 = 3 clusters, or 12288 bytes.
                    row[5] = ToFileSize(clusterSize * ((fi.sizeOfFiles + clusterSize - 1) / clusterSize));
                    row[6] = fi.sizeOfFiles;
                    row[7] = clusterSize * ((fi.sizeOfFiles + clusterSize - 1) / clusterSize);
                    dt.Rows.Add(row);
                }

                foreach (FolderInfo info in fi.foldersInfo)
                {
                    info.sidName = GetFileOwner(info.name);
                    // The returned table is ignored because the child writes into the same dt. A
                    // failure in a child is caught and logged inside that call, so its siblings
                    // are still visited.
                    populateOwnersDataTable(dt, info, parentSize, clusterSize);
                }
                return dt;

            }
            catch (Exception ex)
            {
                // A failure here stops the walk of this folder's remaining children, and the rows
                // already added stay in the table.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in populateOwnersDataTable", ex, false);

                return dt;
            }
        }

        /// <summary>
        /// Merges rows whose Owner text matches while that text is still the raw SID, so the SID,
        /// not the later account name, decides which rows merge. The first row of each group keeps
        /// the sums and the others are removed. For example, two rows with FileCount 3 and 5 leave
        /// one row with 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable groupOwnersWithSameName(DataTable dt, long parentSize)
        {
            try
            {
                // The grouping reads the whole table when the loop starts, so removing rows inside
                // the loop doesn't change the groups being walked.
                var duplicates = from DataRow row in dt.AsEnumerable()
                                 group row by row[0].ToString() into grp
                                 where grp.Count() > 1
                                 select grp;

                foreach (var grp in duplicates)
                {
                    var row = grp.First();
                    var fileCountSum = grp.Sum(f => f.Field<long>("FileCount"));
                    var sizeSum_2 = grp.Sum(f => f.Field<long>("Size_2"));
                    var sizeOnDiskSum_2 = grp.Sum(f => f.Field<long>("SizeOnDisk_2"));
                    row.SetField("FileCount", fileCountSum);
                    row.SetField("Size_2", sizeSum_2);
                    row.SetField("SizeOnDisk_2", sizeOnDiskSum_2);
                    row.SetField("SizeOnDisk", ToFileSize(sizeSum_2));
                    row.SetField("Size", ToFileSize(sizeOnDiskSum_2));
                    // The percent is the summed real size measured against parentSize, as in
                    // populateOwnersDataTable.
                    row.SetField("SizeOnDiskPercent", CalculatePercentOfParent(sizeSum_2, parentSize));

                    foreach (var deletedRows in grp.Skip(1))
                        dt.Rows.Remove(deletedRows);
                }
                duplicates = null;
                // Naming runs on the merged table, so each distinct SID is looked up once.
                return finalOnwersList(dt);
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in groupOwnersWithSameName", ex, false);
                return dt;
            }
        }

        /// <summary>
        /// Replaces each row's SID text with its account name. A name such as
        /// "BUILTIN\Administrators" is split at the backslash, giving Owner "Administrators" and
        /// Domain "BUILTIN". A name without a backslash fills Owner and leaves Domain empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable finalOnwersList(DataTable oldDt)
        {
            try
            {
                foreach (DataRow row in oldDt.Rows)
                {
                    // The SecurityIdentifier constructor throws on text that isn't a SID string.
                    // The catch then returns the table with earlier rows renamed and later rows
                    // still holding SIDs.
                    SecurityIdentifier sid = new SecurityIdentifier(row[0].ToString());

                    var sidName = GetAccountName(sid);
                    if (sidName.Contains('\\'))
                    {
                        char[] separator = new char[] { '\\' };
                        var parts = sidName.Split(separator);

                        // Only the first two parts are used, so a name with more backslashes keeps
                        // just the text between the first and second ones.
                        row[0] = parts[1];
                        row[1] = parts[0];
                        separator = null;
                        parts = null;
                    }
                    else
                    {
                        row[0] = sidName;
                        row[1] = "";
                    }
                    sid = null;
                    sidName = null;
                }
                return oldDt;
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in finalOnwersList", ex, false);
                return oldDt;
            }
        }
    }

}
