/*
 * Builds a summary table that groups files by how recently they were last written: today,
 * yesterday, the last 7 and 15 days, this month, the last 3 and 6 months, this year, last year,
 * and earlier. Each bucket rescans its file list, reading each file's size and local last-write
 * time either from the FileInfo or, when Exists is false, from GetFindFileSize. A bucket with at
 * least one match becomes one row holding the file count, total bytes and cluster-rounded size on
 * disk (each as ToFileSize text and as a raw long for sorting), a running DSeq number and a fixed
 * FType code. The day, week and month buckets scan a filtered and sorted copy of AllFilesInfo,
 * while the year buckets scan the full list. After the loops the eight columns are renamed by
 * position from the string table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Shell32;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro;
namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Returns one row per non-empty age bucket in a fixed bucket order, and still returns the
        /// table if a scan throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable BuildAgeReport()
        {
            // Column order matters: the renaming at the end goes by position 0 to 7, so adding or
            // moving a column here must be matched in dateTabColumns.
            DataTable mdtModifiedfileType = new DataTable();
            mdtModifiedfileType.Columns.Add("LFiletype", typeof(string));
            mdtModifiedfileType.Columns.Add("DFiles", typeof(long));
            mdtModifiedfileType.Columns.Add("FSDisplayFSize", typeof(string));
            mdtModifiedfileType.Columns.Add("FSDisplaySOD", typeof(string));
            mdtModifiedfileType.Columns.Add("FSSortFSize", typeof(long));
            mdtModifiedfileType.Columns.Add("FSSortFSSize", typeof(long));
            mdtModifiedfileType.Columns.Add("DSeq", typeof(int));
            mdtModifiedfileType.Columns.Add("FType", typeof(int));

            // With no files the table returns at once with no rows and with these internal column
            // names, because the renaming at the end is skipped.
            if (AllFilesInfo.Count == 0)
            {
                return mdtModifiedfileType;
            }

            // Used to round each file up to whole clusters. A value of zero would throw
            // DivideByZeroException at the first file that matches a bucket, and the general catch
            // below would log it.
            long ClusterSize = CalculateClusterSize();
            // This is the same list object, not a copy, so setting it to null in finally only
            // clears this local.
            List<System.IO.FileInfo> lFileInfo = AllFilesInfo;

            try
            {
                // DSeq counter: it starts at 1 and rises only when a row is added, so rows are
                // numbered 1, 2, 3 in insertion order with no gaps, whatever buckets were skipped.
                int recordcount = 1;

                // ToList runs the IsFileReference filter and the GetLastWriteTime ordering once,
                // so the day, week and month loops reuse the result rather than redoing the query
                // for each bucket.
                var todayfiles = lFileInfo.Where(IsFileReference).OrderBy(GetLastWriteTime).ToList();

                DataRow drModifiedfileType;
                int j = 0;
                int iRecordcount;

                long lFSize;
                DateTime dtFileDate;

                // i is days back from today (0 = today, 1 = yesterday). The match is on the exact
                // local calendar date, so a file written late yesterday counts only in the i = 1
                // row.
                for (int i = 0; i < 2; i++)
                {
                    // Count and both sums reset for each bucket, so every row stands alone.
                    iRecordcount = 0;
                    long lSize = 0;
                    long lSOD = 0;

                    foreach (System.IO.FileInfo fileinfo in todayfiles)
                    {
                        lFSize = 0;
                        // Every loop below reads size and date the same way. It uses Length and
                        // LastWriteTime when Exists is true; otherwise it reads the path through
                        // reflection and gets both values from GetFindFileSize and the find data
                        // it fills in.
                        if (fileinfo.Exists) //If ReFreshed, then LastWriteTime will we DT.Now
                        {
                            lFSize = fileinfo.Length;
                            dtFileDate = fileinfo.LastWriteTime;
                        }
                        else //already refreshed
                        {
                            WIN32_FIND_DATA fd;
                            // The path comes from FileSystemInfo's non-public FullPath field, read
                            // by reflection.
                            System.Reflection.FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            string fullPath = fi.GetValue(fileinfo).ToString();
                            fi = null;
                            lFSize = this.GetFindFileSize(fullPath, out fd);
                            // FILETIME is split into two 32-bit halves. The low half is cast to
                            // uint so a value with its top bit set is not sign-extended over the
                            // high half. This date is local time, as the other branch gives.
                            dtFileDate = System.DateTime.FromFileTime(((long)fd.ftLastWriteTime.dwHighDateTime) << 32 | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }

                        if (dtFileDate.Date == DateTime.Now.Date.AddDays(-i))
                        {
                            iRecordcount = iRecordcount + 1;
                            lSize = lSize + lFSize;
                            // Size on disk rounds up to whole clusters. With ClusterSize 4096, a
                            // 5000-byte file gives (5000 + 4095) / 4096 = 2 clusters, or 8192
                            // bytes; a zero-length file adds 0.
                            lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);
                        }
                    }

                    // An empty bucket adds no row, so the number of rows and the DSeq values
                    // depend on the data.
                    if (iRecordcount > 0)
                    {
                        drModifiedfileType = mdtModifiedfileType.NewRow();

                        // FType is fixed per bucket (0 today, 1 yesterday), unlike DSeq, which
                        // depends on how many rows came before.
                        if (i == 0)
                        {
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",38);
                            drModifiedfileType["FType"] = 0;
                        }
                        else if (i == 1)
                        {
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",39);
                            drModifiedfileType["FType"] = 1;
                        }

                        drModifiedfileType["DFiles"] = iRecordcount;
                        drModifiedfileType["FSDisplayFSize"] = ToFileSize(lSize);
                        drModifiedfileType["FSDisplaySOD"] = ToFileSize(lSOD);
                        drModifiedfileType["FSSortFSize"] = lSize;
                        drModifiedfileType["FSSortFSSize"] = lSOD;
                        drModifiedfileType["DSeq"] = recordcount++;

                        mdtModifiedfileType.Rows.Add(drModifiedfileType);
                    }
                }

                //before 7 days
                int iToday = DateTime.Now.Day;
                // i takes the values 7 and then 15; the next step, 23, ends the loop.
                for (int i = 7; i <= 15; i = i + 8)
                {
                    iRecordcount = 0;
                    long lSize = 0;
                    long lSOD = 0;
                    DateTime dtCurrentdate;

                    // If the day of the month is smaller than i, or equal to it, the window starts
                    // on the last day of the previous month instead. On the 20th with i = 7 it
                    // starts 7 days back; on the 5th, AddDays(-5) gives the last day of the
                    // previous month, so the row covers only about 6 days.
                    if (iToday - i >= 0)
                    {
                        dtCurrentdate = System.DateTime.Now.AddDays(-i);
                    }
                    else
                    {
                        dtCurrentdate = System.DateTime.Now.AddDays(-iToday);
                    }

                    foreach (System.IO.FileInfo fileinfo in todayfiles)
                    {
                        lFSize = 0;

                        if (fileinfo.Exists) //If ReFreshed, then LastWriteTime will we DT.Now
                        {
                            lFSize = fileinfo.Length;
                            dtFileDate = fileinfo.LastWriteTime;
                        }
                        else //already refreshed
                        {
                            WIN32_FIND_DATA fd;
                            System.Reflection.FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            string fullPath = fi.GetValue(fileinfo).ToString();
                            fi = null;
                            lFSize = this.GetFindFileSize(fullPath, out fd);
                            dtFileDate = System.DateTime.FromFileTime(((long)fd.ftLastWriteTime.dwHighDateTime) << 32 | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }

                        // The window is open at the upper end, so today's files and any dated
                        // later also count. Rows therefore overlap: a file in the 7-day row is
                        // also in the 15-day row, and possibly in today's row, so row totals can
                        // exceed the real total.
                        if (dtFileDate.Date >= dtCurrentdate.Date)
                        {
                            iRecordcount = iRecordcount + 1;
                            lSize = lSize + lFSize;
                            lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);
                        }
                    }

                    if (iRecordcount > 0)
                    {
                        drModifiedfileType = mdtModifiedfileType.NewRow();
                        // The label is string 40, then the number of days i, then string 44.
                        drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",40) + " " + i + " " + cResourceManager.LoadString("MainStrings",44);
                        drModifiedfileType["DFiles"] = iRecordcount;
                        drModifiedfileType["FSDisplayFSize"] = ToFileSize(lSize);
                        drModifiedfileType["FSDisplaySOD"] = ToFileSize(lSOD);
                        drModifiedfileType["FSSortFSize"] = lSize;
                        drModifiedfileType["FSSortFSSize"] = lSOD;
                        drModifiedfileType["DSeq"] = recordcount++;
                        // FType 2 marks the last 7 days and 3 the last 15 days.
                        drModifiedfileType["FType"] = i == 7 ? 2 : 3;
                        mdtModifiedfileType.Rows.Add(drModifiedfileType);
                    }

                }

                //this month
                int k = 4;
                // i is 0, 3 and 6, for this month, the last 3 months and the last 6 months. k
                // carries the FType (4, 5, 6) and is set inside the switch; it is read only when a
                // row is added, and that needs at least one file, so it always matches the current
                // i.
                for (int i = 0; i <= 6; i = i + 3)
                {
                    iRecordcount = 0;
                    long lSize = 0;
                    long lSOD = 0;

                    foreach (System.IO.FileInfo fileinfo in todayfiles)
                    {
                        lFSize = 0;
                        if (fileinfo.Exists) //If ReFreshed, then LastWriteTime will we DT.Now
                        {
                            lFSize = fileinfo.Length;
                            dtFileDate = fileinfo.LastWriteTime;
                        }
                        else //already refreshed
                        {
                            WIN32_FIND_DATA fd;
                            System.Reflection.FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            string fullPath = fi.GetValue(fileinfo).ToString();
                            fi = null;
                            lFSize = this.GetFindFileSize(fullPath, out fd);
                            dtFileDate = System.DateTime.FromFileTime(((long)fd.ftLastWriteTime.dwHighDateTime) << 32 | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }

                        switch (i)
                        {
                            case 0:
                                k = 4;
                                // Both month and year must match the current date, so the same
                                // month of an earlier year is left out.
                                if (dtFileDate.Month == DateTime.Now.Month && dtFileDate.Year == DateTime.Now.Year)
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;

                            case 3:
                                k = 5;
                                // From day 1 of the month three months back, across the turn of
                                // the year, as the file list of this row counts.
                                if (dtFileDate >= MonthsBackStart(3))
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;

                            case 6:
                                k = 6;
                                // Same rule as the three-month case, counted from the start of the
                                // month six months back; files in the three-month row are also
                                // counted here.
                                if (dtFileDate >= MonthsBackStart(6))
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;
                        }
                    }

                    if (iRecordcount > 0)
                    {
                        drModifiedfileType = mdtModifiedfileType.NewRow();

                        if (i == 0)
                        {
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",41);
                        }
                        else
                        {
                            // For i = 3 and 6 the label puts the number of months between strings
                            // 40 and 45.
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",40) + " " + i + " " + cResourceManager.LoadString("MainStrings",45);
                        }

                        drModifiedfileType["DFiles"] = iRecordcount;
                        drModifiedfileType["FSDisplayFSize"] = ToFileSize(lSize);
                        drModifiedfileType["FSDisplaySOD"] = ToFileSize(lSOD);
                        drModifiedfileType["FSSortFSize"] = lSize;
                        drModifiedfileType["FSSortFSSize"] = lSOD;
                        drModifiedfileType["DSeq"] = recordcount++;
                        drModifiedfileType["FType"] = k;
                        mdtModifiedfileType.Rows.Add(drModifiedfileType);
                    }

                }

                // i is 0, 1 and 2, for this year, last year, and that year or earlier. This loop
                // scans every file in lFileInfo, not the filtered list.
                for (int i = 0; i < 3; i++)
                {
                    iRecordcount = 0;
                    long lSize = 0;
                    long lSOD = 0;

                    //Here for old data selection we should consider the "AllFilesInfo" too
                    foreach (System.IO.FileInfo fileinfo in lFileInfo)
                    {
                        lFSize = 0;
                        if (fileinfo.Exists) //If ReFreshed, then LastWriteTime will we DT.Now
                        {
                            lFSize = fileinfo.Length;
                            dtFileDate = fileinfo.LastWriteTime;
                        }
                        else //already refreshed
                        {
                            WIN32_FIND_DATA fd;
                            System.Reflection.FieldInfo fi = typeof(System.IO.FileSystemInfo).GetField("FullPath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                            string fullPath = fi.GetValue(fileinfo).ToString();
                            fi = null;
                            lFSize = this.GetFindFileSize(fullPath, out fd);
                            dtFileDate = System.DateTime.FromFileTime(((long)fd.ftLastWriteTime.dwHighDateTime) << 32 | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }

                        switch (i)
                        {
                            case 0:
                                k = 7;
                                // Take current year Y: i = 0 matches Y, i = 1 matches Y - 1, and i
                                // = 2 matches every year up to and including Y - 2.
                                if (dtFileDate.Year == DateTime.Now.Year)
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;

                            case 1:
                                k = 8;
                                if (dtFileDate.Year == DateTime.Now.AddYears(-i).Year)
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;

                            case 2:
                                k = 9;
                                // The <= test makes this last row open-ended, so it takes every
                                // file older than last year, however old.
                                if (dtFileDate.Year <= DateTime.Now.AddYears(-i).Year)
                                {
                                    iRecordcount = iRecordcount + 1;
                                    lSize = lSize + lFSize;
                                    lSOD = lSOD + ClusterSize * ((lFSize + ClusterSize - 1) / ClusterSize);

                                }
                                break;
                        }
                    }

                    if (iRecordcount > 0)
                    {
                        drModifiedfileType = mdtModifiedfileType.NewRow();

                        if (i == 0)
                        {
                            // FType is 7, 8 or 9 through k; each label is strings 20, 22 or 18
                            // followed by string 21.
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",20) + " " + cResourceManager.LoadString("MainStrings",21);
                        }
                        else if (i == 1)
                        {
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",22) + " " + cResourceManager.LoadString("MainStrings",21);
                        }
                        else
                        {
                            drModifiedfileType["LFiletype"] = cResourceManager.LoadString("MainStrings",18) + " " + cResourceManager.LoadString("MainStrings",21);
                        }
                        drModifiedfileType["DFiles"] = iRecordcount;
                        drModifiedfileType["FSDisplayFSize"] = ToFileSize(lSize);
                        drModifiedfileType["FSDisplaySOD"] = ToFileSize(lSOD);
                        drModifiedfileType["FSSortFSize"] = lSize;
                        drModifiedfileType["FSSortFSSize"] = lSOD;
                        drModifiedfileType["DSeq"] = recordcount++;
                        drModifiedfileType["FType"] = k;
                        mdtModifiedfileType.Rows.Add(drModifiedfileType);
                    }
                }

                // Drops the reference to the filtered list once all buckets are built.
                todayfiles = null;

            }
            catch (UnauthorizedAccessException ex)
            {
                // Both handlers log and do not rethrow. Rows added before the exception stay, and
                // the method goes on to rename the columns and return the partial table.
                cGlobalSettings.oLogger.WriteLogException("Error in ReFreshing", ex, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in ReFreshing", ex, false);
            }
            finally
            {
                // Clears only the local alias; AllFilesInfo keeps its contents.
                lFileInfo = null;
            }
            // The columns take the names that the creation and access date tables and
            // FileDateGrid use, column by column.
            int[] dateTabColumns = { 107156, 38092, 11798, 52812, 40306, 40332, 84304, 68416 };
            // Renames by position through StringLookup. The array has eight entries, matching the
            // eight columns added above, and any longer array would make Columns[c] throw.
            for (int c = 0; c < dateTabColumns.Length; c++) mdtModifiedfileType.Columns[c].ColumnName = StringTable.StringLookup.GetString(dateTabColumns[c]);
            return mdtModifiedfileType;
        }
    }
}
