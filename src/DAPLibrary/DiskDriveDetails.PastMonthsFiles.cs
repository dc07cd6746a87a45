/*
 * Lists the files in AllFilesInfo whose creation, last-access or last-write time (picked by the
 * string c) falls on or after day 1 of the month three or six months back, as rows of an
 * eleven-column DataTable. Each file's size, attributes and three timestamps come from FileInfo
 * when it reports the file as existing, and otherwise from the WIN32_FIND_DATA that
 * GetFindFileSize fills, with the times rebuilt from FILETIME halves. Size on disk rounds the byte
 * size up to whole clusters of CalculateClusterSize. Any exception inside the try is logged and
 * the table is returned holding the rows added before it.
 */
using DiskAnalyzerPro;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Midnight on day 1 of the month <paramref name="months"/> months back: where the
        /// last-three- and last-six-months file lists start, and so where their summary rows count
        /// from.
        /// </summary>
        private static DateTime MonthsBackStart(int months)
        {
            // AddMonths may clamp the day, for example from the 31st of a month into a 30-day
            // month, but only Year and Month are kept below, so the clamped day never matters.
            DateTime back = DateTime.Now.AddMonths(-months);
            // The result is midnight with an unspecified Kind, and the callers compare it directly
            // with the file timestamps.
            return new DateTime(back.Year, back.Month, 1);
        }

        /// <summary>
        /// Builds the three-month list: creates the columns, gets the cluster size and start date,
        /// then walks AllFilesInfo once along the branch that c selects, adding a row for each file
        /// whose chosen timestamp is on or after the start date.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable BuildFilesTableLast3Months(string c)
        {
            // Rows are filled by column index 0 to 10 below, so the order of these Add calls fixes
            // which value lands in which column.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("File Name", typeof(string));
            dataTable.Columns.Add("Directory", typeof(string));
            dataTable.Columns.Add("File Type", typeof(string));
            // The two size columns hold text made by ToFileSize, while the last two columns hold
            // the same sizes as long byte counts.
            dataTable.Columns.Add("File Size", typeof(string));
            dataTable.Columns.Add("Size on Disk", typeof(string));
            dataTable.Columns.Add("Last Modified", typeof(DateTime));
            dataTable.Columns.Add("File Attributes", typeof(string));
            dataTable.Columns.Add("Created Date", typeof(DateTime));
            dataTable.Columns.Add("Last Accessed Date", typeof(DateTime));
            dataTable.Columns.Add("File Size bytes", typeof(long));
            dataTable.Columns.Add("Size on Disk bytes", typeof(long));
            // This and the start date are computed before the try, so an exception from
            // CalculateClusterSize escapes to the caller instead of being logged here.
            long clusterSize = CalculateClusterSize();
            DateTime startDate = MonthsBackStart(3);
            try
            {
                // Shared by all three branches and set in both arms of each existence check, so
                // every row reads the value for its own file.
                string attributesText;
                // Matching is exact and case-sensitive; any other value of c runs no branch and
                // returns the empty table with its columns.
                switch (c)
                {
                    case "Creation Time":
                        {
                            foreach (FileInfo item in AllFilesInfo)
                            {
                                // Reads the non-public FullPath field of FileSystemInfo through
                                // reflection on every file, giving the full path that both the
                                // fallback lookup and the Directory column use.
                                FieldInfo field = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath = field.GetValue(item).ToString();
                                field = null;
                                long fileSize = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                // FileInfo.Exists decides the source of the metadata; when it is
                                // false, the values come from the find data instead of the
                                // FileInfo properties.
                                if (item.Exists)
                                {
                                    fileSize = item.Length;
                                    attributesText = item.Attributes.ToString();
                                    creationTime = item.CreationTime;
                                    lastAccessTime = item.LastAccessTime;
                                    lastWriteTime = item.LastWriteTime;
                                }
                                else
                                {
                                    // GetFindFileSize returns the size and fills findData through
                                    // the out parameter, and the attributes and times below are
                                    // read from that struct.
                                    fileSize = GetFindFileSize(fullPath, out WIN32_FIND_DATA findData);
                                    // Converts the raw attribute flags to their numeric text, not
                                    // to the flag names that FileAttributes.ToString gives in the
                                    // other branch.
                                    attributesText = findData.dwFileAttributes.ToString();
                                    // A FILETIME is two 32-bit halves; the high half is shifted up
                                    // 32 bits and the low half is cast to uint so a set top bit is
                                    // not sign-extended, so high 1 and low -1 give 8589934591
                                    // rather than -1. FromFileTime then returns local time.
                                    creationTime = DateTime.FromFileTime(((long)findData.ftCreationTime.dwHighDateTime << 32) | (uint)findData.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData.ftLastWriteTime.dwLowDateTime);
                                }

                                // Inclusive: a file created exactly at midnight on the start date
                                // is listed.
                                if (creationTime >= startDate)
                                {
                                    DataRow dataRow = dataTable.NewRow();
                                    dataRow[0] = item.Name;
                                    // Cuts from the last occurrence of the file name to the end,
                                    // so a full path of C:\docs\a.txt with name a.txt leaves
                                    // C:\docs\ with its trailing separator. If the name is not
                                    // found, LastIndexOf gives -1, Remove throws, and the catch
                                    // ends the whole build.
                                    fullPath = fullPath.Remove(fullPath.LastIndexOf(item.Name));
                                    dataRow[1] = fullPath;
                                    // An extension of .txt becomes TXT File; a file with no
                                    // extension gets " File", with a leading space.
                                    dataRow[2] = item.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow[3] = ToFileSize(fileSize);
                                    // Rounds up to whole clusters: with 4096-byte clusters, 5000
                                    // bytes gives (5000 + 4095) / 4096 = 2 clusters, so 8192; 0
                                    // bytes stays 0. A cluster size of 0 throws on the division
                                    // and is caught below.
                                    dataRow[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                                    dataRow[5] = lastWriteTime;
                                    dataRow[6] = attributesText;
                                    dataRow[7] = creationTime;
                                    dataRow[8] = lastAccessTime;
                                    dataRow[9] = fileSize;
                                    // Same rounding as column 4, kept here as a number rather than
                                    // text.
                                    dataRow[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow);
                                }
                            }

                            break;
                        }
                    // Reads each file exactly as the creation-time branch does; only the timestamp
                    // tested against the start date differs.
                    case "Last Access Time":
                        {
                            foreach (FileInfo item2 in AllFilesInfo)
                            {
                                FieldInfo field2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath2 = field2.GetValue(item2).ToString();
                                field2 = null;
                                long fileSize2 = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                if (item2.Exists)
                                {
                                    fileSize2 = item2.Length;
                                    attributesText = item2.Attributes.ToString();
                                    creationTime = item2.CreationTime;
                                    lastAccessTime = item2.LastAccessTime;
                                    lastWriteTime = item2.LastWriteTime;
                                }
                                else
                                {
                                    fileSize2 = GetFindFileSize(fullPath2, out WIN32_FIND_DATA findData2);
                                    attributesText = findData2.dwFileAttributes.ToString();
                                    creationTime = DateTime.FromFileTime(((long)findData2.ftCreationTime.dwHighDateTime << 32) | (uint)findData2.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData2.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData2.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData2.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData2.ftLastWriteTime.dwLowDateTime);
                                }

                                // Filters on the last-access time, so whether a file appears
                                // depends on what the file system records for access times.
                                if (lastAccessTime >= startDate)
                                {
                                    DataRow dataRow2 = dataTable.NewRow();
                                    dataRow2[0] = item2.Name;
                                    fullPath2 = fullPath2.Remove(fullPath2.LastIndexOf(item2.Name));
                                    dataRow2[1] = fullPath2;
                                    dataRow2[2] = item2.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow2[3] = ToFileSize(fileSize2);
                                    dataRow2[4] = ToFileSize(clusterSize * ((fileSize2 + clusterSize - 1) / clusterSize));
                                    dataRow2[5] = lastWriteTime;
                                    dataRow2[6] = attributesText;
                                    dataRow2[7] = creationTime;
                                    dataRow2[8] = lastAccessTime;
                                    dataRow2[9] = fileSize2;
                                    dataRow2[10] = clusterSize * ((fileSize2 + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow2);
                                }
                            }

                            break;
                        }
                    // Same per-file reading again, filtered on last-write time, which also fills
                    // the Last Modified column.
                    case "Last Write Time":
                        {
                            foreach (FileInfo item3 in AllFilesInfo)
                            {
                                FieldInfo field3 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath3 = field3.GetValue(item3).ToString();
                                field3 = null;
                                long fileSize3 = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                if (item3.Exists)
                                {
                                    fileSize3 = item3.Length;
                                    attributesText = item3.Attributes.ToString();
                                    creationTime = item3.CreationTime;
                                    lastAccessTime = item3.LastAccessTime;
                                    lastWriteTime = item3.LastWriteTime;
                                }
                                else
                                {
                                    fileSize3 = GetFindFileSize(fullPath3, out WIN32_FIND_DATA findData3);
                                    attributesText = findData3.dwFileAttributes.ToString();
                                    creationTime = DateTime.FromFileTime(((long)findData3.ftCreationTime.dwHighDateTime << 32) | (uint)findData3.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData3.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData3.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData3.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData3.ftLastWriteTime.dwLowDateTime);
                                }

                                // Inclusive, as in the other branches.
                                if (lastWriteTime >= startDate)
                                {
                                    DataRow dataRow3 = dataTable.NewRow();
                                    dataRow3[0] = item3.Name;
                                    fullPath3 = fullPath3.Remove(fullPath3.LastIndexOf(item3.Name));
                                    dataRow3[1] = fullPath3;
                                    dataRow3[2] = item3.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow3[3] = ToFileSize(fileSize3);
                                    dataRow3[4] = ToFileSize(clusterSize * ((fileSize3 + clusterSize - 1) / clusterSize));
                                    dataRow3[5] = lastWriteTime;
                                    dataRow3[6] = attributesText;
                                    dataRow3[7] = creationTime;
                                    dataRow3[8] = lastAccessTime;
                                    dataRow3[9] = fileSize3;
                                    dataRow3[10] = clusterSize * ((fileSize3 + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow3);
                                }
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown while walking the files, such as a failed path cut or
                // cluster division, logs it without rethrowing and leaves the rows already added
                // in the table.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in GetDataViewDetails", ex, false);
            }

            // The caller gets a table in every case that reaches here: full, partly filled after
            // an exception, or empty.
            return dataTable;
        }

        /// <summary>
        /// Builds the six-month list the same way as the three-month builder: same eleven columns,
        /// same per-file reading and row layout, with the start date taken six months back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable BuildFilesTableLast6Months(string c)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("File Name", typeof(string));
            dataTable.Columns.Add("Directory", typeof(string));
            dataTable.Columns.Add("File Type", typeof(string));
            dataTable.Columns.Add("File Size", typeof(string));
            dataTable.Columns.Add("Size on Disk", typeof(string));
            dataTable.Columns.Add("Last Modified", typeof(DateTime));
            dataTable.Columns.Add("File Attributes", typeof(string));
            dataTable.Columns.Add("Created Date", typeof(DateTime));
            dataTable.Columns.Add("Last Accessed Date", typeof(DateTime));
            dataTable.Columns.Add("File Size bytes", typeof(long));
            dataTable.Columns.Add("Size on Disk bytes", typeof(long));

            // Declared outside the try and shared by all branches; each branch sets it for the
            // current file before the row uses it.
            string attributesText;
            try
            {
                // Unlike the three-month builder, the cluster size is fetched inside the try, so a
                // failure here is logged and yields an empty table instead of reaching the caller.
                long clusterSize = CalculateClusterSize();

                // Day 1 of the month six months back; files dated on or after it are kept.
                DateTime startDate = MonthsBackStart(6);

                // As above, only the three exact strings select a branch, and any other value
                // returns the table with no rows.
                switch (c)
                {
                    case "Creation Time":
                        {
                            foreach (FileInfo item in AllFilesInfo)
                            {
                                // Same reflective read of the non-public FullPath field, repeated
                                // for each file.
                                FieldInfo field = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath = field.GetValue(item).ToString();
                                field = null;
                                long fileSize = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                if (item.Exists)
                                {
                                    fileSize = item.Length;
                                    attributesText = item.Attributes.ToString();
                                    creationTime = item.CreationTime;
                                    lastAccessTime = item.LastAccessTime;
                                    lastWriteTime = item.LastWriteTime;
                                }
                                else
                                {
                                    // Fallback for a file FileInfo reports as missing: size,
                                    // numeric attribute text and FILETIME-based local times come
                                    // from the find data.
                                    fileSize = GetFindFileSize(fullPath, out WIN32_FIND_DATA findData);
                                    attributesText = findData.dwFileAttributes.ToString();
                                    creationTime = DateTime.FromFileTime(((long)findData.ftCreationTime.dwHighDateTime << 32) | (uint)findData.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData.ftLastWriteTime.dwLowDateTime);
                                }
                                // Keeps files created on or after the six-month start date.
                                if (creationTime >= startDate)
                                {
                                    DataRow dataRow = dataTable.NewRow();
                                    dataRow[0] = item.Name;
                                    // Leaves the directory part with its trailing separator; a
                                    // file name not found in the path throws here and ends the
                                    // build through the catch.
                                    fullPath = fullPath.Remove(fullPath.LastIndexOf(item.Name));
                                    dataRow[1] = fullPath;
                                    dataRow[2] = item.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow[3] = ToFileSize(fileSize);
                                    // Size on disk in whole clusters, for example 5000 bytes with
                                    // 4096-byte clusters gives 8192.
                                    dataRow[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                                    dataRow[5] = lastWriteTime;
                                    dataRow[6] = attributesText;
                                    dataRow[7] = creationTime;
                                    dataRow[8] = lastAccessTime;
                                    dataRow[9] = fileSize;
                                    dataRow[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow);
                                }
                            }

                            break;
                        }
                    case "Last Access Time":
                        {
                            foreach (FileInfo item2 in AllFilesInfo)
                            {
                                FieldInfo field2 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath2 = field2.GetValue(item2).ToString();
                                field2 = null;
                                long fileSize2 = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                if (item2.Exists)
                                {
                                    fileSize2 = item2.Length;
                                    attributesText = item2.Attributes.ToString();
                                    creationTime = item2.CreationTime;
                                    lastAccessTime = item2.LastAccessTime;
                                    lastWriteTime = item2.LastWriteTime;
                                }
                                else
                                {
                                    fileSize2 = GetFindFileSize(fullPath2, out WIN32_FIND_DATA findData2);
                                    attributesText = findData2.dwFileAttributes.ToString();
                                    creationTime = DateTime.FromFileTime(((long)findData2.ftCreationTime.dwHighDateTime << 32) | (uint)findData2.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData2.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData2.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData2.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData2.ftLastWriteTime.dwLowDateTime);
                                }
                                // Keeps files last accessed on or after the six-month start date.
                                if (lastAccessTime >= startDate)
                                {
                                    DataRow dataRow2 = dataTable.NewRow();
                                    dataRow2[0] = item2.Name;
                                    // Same directory cut as the other branches.
                                    fullPath2 = fullPath2.Remove(fullPath2.LastIndexOf(item2.Name));
                                    dataRow2[1] = fullPath2;
                                    dataRow2[2] = item2.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow2[3] = ToFileSize(fileSize2);
                                    dataRow2[4] = ToFileSize(clusterSize * ((fileSize2 + clusterSize - 1) / clusterSize));
                                    dataRow2[5] = lastWriteTime;
                                    dataRow2[6] = attributesText;
                                    dataRow2[7] = creationTime;
                                    dataRow2[8] = lastAccessTime;
                                    dataRow2[9] = fileSize2;
                                    dataRow2[10] = clusterSize * ((fileSize2 + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow2);
                                }
                            }

                            break;
                        }
                    case "Last Write Time":
                        {
                            foreach (FileInfo item3 in AllFilesInfo)
                            {
                                FieldInfo field3 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                                string fullPath3 = field3.GetValue(item3).ToString();
                                field3 = null;
                                long fileSize3 = 0L;
                                DateTime creationTime;
                                DateTime lastAccessTime;
                                DateTime lastWriteTime;
                                if (item3.Exists)
                                {
                                    fileSize3 = item3.Length;
                                    attributesText = item3.Attributes.ToString();
                                    creationTime = item3.CreationTime;
                                    lastAccessTime = item3.LastAccessTime;
                                    lastWriteTime = item3.LastWriteTime;
                                }
                                else
                                {
                                    fileSize3 = GetFindFileSize(fullPath3, out WIN32_FIND_DATA findData3);
                                    attributesText = findData3.dwFileAttributes.ToString();
                                    creationTime = DateTime.FromFileTime(((long)findData3.ftCreationTime.dwHighDateTime << 32) | (uint)findData3.ftCreationTime.dwLowDateTime);
                                    lastAccessTime = DateTime.FromFileTime(((long)findData3.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData3.ftLastAccessTime.dwLowDateTime);
                                    lastWriteTime = DateTime.FromFileTime(((long)findData3.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData3.ftLastWriteTime.dwLowDateTime);
                                }
                                // Keeps files last written on or after the six-month start date.
                                if (lastWriteTime >= startDate)
                                {
                                    DataRow dataRow3 = dataTable.NewRow();
                                    dataRow3[0] = item3.Name;
                                    // Same directory cut; the file name is matched from the end of
                                    // the path.
                                    fullPath3 = fullPath3.Remove(fullPath3.LastIndexOf(item3.Name));
                                    dataRow3[1] = fullPath3;
                                    dataRow3[2] = item3.Extension.ToUpper().TrimStart('.') + " File";
                                    dataRow3[3] = ToFileSize(fileSize3);
                                    dataRow3[4] = ToFileSize(clusterSize * ((fileSize3 + clusterSize - 1) / clusterSize));
                                    dataRow3[5] = lastWriteTime;
                                    dataRow3[6] = attributesText;
                                    dataRow3[7] = creationTime;
                                    dataRow3[8] = lastAccessTime;
                                    dataRow3[9] = fileSize3;
                                    // Numeric size on disk, the same value that column 4 shows as
                                    // text.
                                    dataRow3[10] = clusterSize * ((fileSize3 + clusterSize - 1) / clusterSize);
                                    dataTable.Rows.Add(dataRow3);
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception without rethrowing, so the caller still gets the rows added
                // before the failure.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("Error in addData3monthrows", ex, false);
            }

            // Returns the table whether it is full, partly filled or empty.
            return dataTable;
        }
    }
}
