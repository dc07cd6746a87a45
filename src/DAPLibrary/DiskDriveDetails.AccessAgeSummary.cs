using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Reflection;
using DiskAnalyzerPro;
using Microsoft.VisualBasic;

namespace DAPLibrary
{
    //
    /* This class holds the details of the drive the GUI uses in analyzing and listing the files */
    //
    public partial class DiskDriveDetails
    {
        //  Populate datatable with today/yesterday/past 7/15 etc values
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable BuildAccessAgeTable()
        {
            //  temp variables used in this function only
            long ulFileSize, ulFileSizeOnDisk, ulCurrentFileSize;

            //  result table
            DataTable oResultTable = new DataTable();

            //  add columns
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(107156), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(38092), typeof(long));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(84304), typeof(int));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(68416), typeof(int));

            //  for performance reasons, quit if there are no files
            if (AllFilesInfo.Count == 0)
            {
                //  return empty table
                return oResultTable;
            }

            //  odd even color flag
            int iRowFlag = 0;

            //  helpers
            int sortOrderCounter = 1;

            //  finally populate new table
            List<System.IO.FileInfo> oSortedFilesInfo;
            // This receives the raw path string read by reflection from a non-public
            // FileSystemInfo field. If the field lookup fails, GetField returns null, and the
            // dereference throws into the catch below.
            string strRuntimeFieldDirectoryPath;
            WIN32_FIND_DATA oFindData;
            DateTime dtLastAccessTime;

            //  saftey try
            try
            {
                //  sort result before counting
                oSortedFilesInfo = AllFilesInfo;

                //  get cluster size
                long ulClusteSize = CalculateClusterSize();

                //  optimize if list is not empty
                if (AllFilesInfo.Count > 0)
                {
                    // sort the list
                    oSortedFilesInfo = oSortedFilesInfo.Where(IsFileNotNull).OrderBy(GetLastAccessTime).ToList();

                    //  count temp variable
                    int count;

                    //  today / yesterday
                    for (int j = 0; j < 2; j++)
                    {
                        // Each bucket keeps its own totals from zero, so one bucket's rows never
                        // add into another's.
                        count = 0;

                        //  reset values
                        ulFileSize = 0;
                        ulFileSizeOnDisk = 0;

                        //  for each file, go thru and do MATCHING 
                        foreach (System.IO.FileInfo fileInfo in oSortedFilesInfo)
                        {
                            //  reset params
                            ulCurrentFileSize = 0;

                            // Files that still answer Exists are read through FileInfo. All others
                            // fall back to a FindFirstFile-style lookup on the raw path, so a file
                            // that has gone missing can still yield size and access time if the
                            // lookup finds it.
                            if (fileInfo.Exists)
                            {
                                // Each bucket pass reads size and access time again for every
                                // file. A file that changes between passes can land in one bucket
                                // with one size and in another bucket with a different size.
                                ulCurrentFileSize = fileInfo.Length;
                                dtLastAccessTime = fileInfo.LastAccessTime;
                            }
                            else
                            {
                                //  HACK: to speed up access time to FileSystemInfo.FullPath variable
                                strRuntimeFieldDirectoryPath = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();
                                //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                                ulCurrentFileSize = GetFindFileSize(strRuntimeFieldDirectoryPath, out oFindData);
                                // FILETIME is split into two 32-bit halves. The low half is cast
                                // to uint before the OR so a low word with its top bit set is not
                                // sign-extended over the high half. For example, high 1 and low -1
                                // give 0x1FFFFFFFF, not -1.
                                dtLastAccessTime = DateTime.FromFileTime((long)oFindData.ftLastAccessTime.dwHighDateTime << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                            }

                            //  get last access time
                            DateTime dd = dtLastAccessTime.Date;

                            //  exact same dates
                            if (DateTime.Equals(dd, DateTime.Now.Date.AddDays(-j)))
                            {
                                // Today and yesterday are exact calendar-day matches on the date
                                // part only, so the time of day never matters.
                                count++;

                                // This adds the on-disk size rounded up to whole clusters. With a
                                // 4096-byte cluster, a 5000-byte file adds (5000 + 4095) / 4096 =
                                // 2 clusters, which is 8192 bytes. A 0-byte file adds 0. A cluster
                                // size of 0 throws DivideByZeroException, which is caught below
                                // and leaves the table empty.
                                ulFileSize += ulCurrentFileSize;
                                //  cluster FileSize math properly counting empty bits
                                ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                            }
                        }

                        //  add days count row
                        if (count > 0)
                        {
                            //  new row
                            DataRow oNewDR = oResultTable.NewRow();

                            //  display string
                            if (j == 0)
                            {
                                //  colored row
                                iRowFlag = 0;

                                //  localized value
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155092));  // Today
                            }
                            else if (j == 1)
                            {
                                //  colored row
                                iRowFlag = 1;

                                //  localized value
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155120));  // Yesterday
                            }

                            // Column 1 is the file count. Columns 2 and 3 hold the formatted text.
                            // Columns 4 and 5 hold the raw byte values, so sorting can work on
                            // numbers rather than strings.
                            oNewDR[1] = count;
                            oNewDR[2] = ToFileSize(ulFileSize);
                            oNewDR[3] = ToFileSize(ulFileSizeOnDisk);
                            oNewDR[4] = ulFileSize;
                            oNewDR[5] = ulFileSizeOnDisk;
                            // Column 6 follows the order rows were added across all groups, so a
                            // sort on this column brings back the display order even when groups
                            // with no files were skipped.
                            oNewDR[6] = sortOrderCounter++;
                            // Column 7 is the odd/even colour flag. Today uses 0 and yesterday
                            // uses 1. The day windows use 2 and 3, months 4–6 and years 7–9.
                            oNewDR[7] = iRowFlag;

                            // add new row
                            oResultTable.Rows.Add(oNewDR);
                        }
                    }

                    //  counter
                    DateTime xyz = DateTime.Now;
                    // The day of the month caps the 7- and 15-day windows.
                    int iCountNumberDays = xyz.Day;

                    //  last 7/15 days
                    int k = 7;
                    // This runs exactly twice, first with k = 7 and then with k = 15, because 7 +
                    // 8 = 15 and 15 + 8 = 23 ends the loop.
                    do
                    {
                        //  start date of the period
                        DateTime dd;

                        //  reset temp vars
                        count = 0;

                        //  reset values
                        ulFileSize = 0;
                        ulFileSizeOnDisk = 0;

                        //  correctly set the last 7/15 days
                        if (iCountNumberDays - k >= 0)
                        {
                            // When at least k days of the current month have passed, the window
                            // starts k days back. On the 20th with k = 7, that is the 13th.
                            xyz = DateTime.Now;
                            dd = xyz.AddDays(-k);
                        }
                        else
                        {
                            // Otherwise the start is moved back by the day of the month, which
                            // lands on the last day of the previous month. On the 5th with k = 7,
                            // it moves back 5 days. The row label still shows k.
                            xyz = DateTime.Now;
                            dd = xyz.AddDays(-iCountNumberDays);
                        }

                        //  for each file, go thru and do MATCHING 
                        foreach (System.IO.FileInfo fileInfo in oSortedFilesInfo)
                        {
                            //  reset params
                            ulCurrentFileSize = 0;

                            if (fileInfo.Exists)
                            {
                                ulCurrentFileSize = fileInfo.Length;
                                dtLastAccessTime = fileInfo.LastAccessTime;
                            }
                            else
                            {
                                //  HACK: to speed up access time to FileSystemInfo.FullPath variable
                                strRuntimeFieldDirectoryPath = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                                //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                                ulCurrentFileSize = GetFindFileSize(strRuntimeFieldDirectoryPath, out oFindData);
                                dtLastAccessTime = DateTime.FromFileTime((long)oFindData.ftLastAccessTime.dwHighDateTime << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                            }

                            //  get last access time
                            DateTime ddd = dtLastAccessTime.Date;

                            // This is an open-ended lower bound, so the 7-day row includes today
                            // and yesterday, and the 15-day row includes the 7-day row. The rows
                            // overlap, and their totals must not be summed.
                            if (ddd >= dd.Date)
                            {
                                count++;

                                ulFileSize += ulCurrentFileSize;
                                //  cluster FileSize math properly counting empty bits
                                ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                            }
                        }

                        if (count > 0)
                        {
                            //  new row
                            DataRow oNewDR = oResultTable.NewRow();

                            // The label is built as a localized prefix, a separator, the number of
                            // days, another separator and a localized suffix.
                            oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155156)) + StringTable.StringLookup.GetString(5182) + k.ToString() + StringTable.StringLookup.GetString(5182) + DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155182));  // Last n days
                            oNewDR[1] = count;
                            oNewDR[2] = ToFileSize(ulFileSize);
                            oNewDR[3] = ToFileSize(ulFileSizeOnDisk);
                            oNewDR[4] = ulFileSize;
                            oNewDR[5] = ulFileSizeOnDisk;
                            oNewDR[6] = sortOrderCounter++;
                            // 2 for the last 7 days and 3 for the last 15 days, whichever day
                            // rows came before.
                            oNewDR[7] = k == 7 ? 2 : 3;

                            // add new row
                            oResultTable.Rows.Add(oNewDR);
                        }

                        //  next iteration
                        k += 8;
                    }
                    while (k <= 15);

                    //  row flag and month limit of the current group
                    int jj = 0;

                    //  last n month in a year
                    for (int j = 0; j <= 6; j += 3)
                    {
                        //  count temp vars
                        count = 0;

                        //  reset values
                        ulFileSize = 0;
                        ulFileSizeOnDisk = 0;

                        //  for each file, go thru and do MATCHING 
                        foreach (System.IO.FileInfo fileInfo in oSortedFilesInfo)
                        {
                            //  reset params
                            ulCurrentFileSize = 0;

                            if (fileInfo.Exists)
                            {
                                ulCurrentFileSize = fileInfo.Length;
                                dtLastAccessTime = fileInfo.LastAccessTime;
                            }
                            else
                            {
                                //  HACK: to speed up access time to FileSystemInfo.FullPath variable
                                strRuntimeFieldDirectoryPath = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                                //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                                ulCurrentFileSize = GetFindFileSize(strRuntimeFieldDirectoryPath, out oFindData);
                                dtLastAccessTime = DateTime.FromFileTime((long)oFindData.ftLastAccessTime.dwHighDateTime << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                            }

                            //  get runtime values

                            switch (j)
                            {
                                // The current calendar month of the current year. This bucket is
                                // independent of the day windows above.
                                case 0:
                                    // jj is set on every file pass, so it holds a value even when
                                    // no file matches. It is only used when count > 0.
                                    jj = 4;
                                    if (dtLastAccessTime.Month == DateTime.Now.Month && dtLastAccessTime.Year == DateTime.Now.Year)
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                                // From day 1 of the month three months back, across the turn of
                                // the year, as the file list of this row counts.
                                case 3:
                                    jj = 5;
                                    if (dtLastAccessTime >= MonthsBackStart(3))
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                                // The same rule with a six-month span.
                                case 6:
                                    jj = 6;
                                    if (dtLastAccessTime >= MonthsBackStart(6))
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                            }
                        }

                        if (count > 0)
                        {
                            //  new row
                            DataRow oNewDR = oResultTable.NewRow();

                            //  display string
                            if (j == 0)
                            {
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155208));  // This month
                            }
                            else
                            {
                                // The label reuses the prefix and separator from the day rows,
                                // with the number of months in the middle.
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155156)) + StringTable.StringLookup.GetString(5182) + j.ToString() + StringTable.StringLookup.GetString(5182) + DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155246)); // Last n months
                            }

                            oNewDR[1] = count;
                            oNewDR[2] = ToFileSize(ulFileSize);
                            oNewDR[3] = ToFileSize(ulFileSizeOnDisk);
                            oNewDR[4] = ulFileSize;
                            oNewDR[5] = ulFileSizeOnDisk;
                            oNewDR[6] = sortOrderCounter++;
                            oNewDR[7] = jj;

                            // add new row
                            oResultTable.Rows.Add(oNewDR);
                        }
                    }

                    //  last n year count
                    for (int j = 0; j < 3; j++)
                    {
                        //  count temp vars
                        count = 0;

                        //  reset values
                        ulFileSize = 0;
                        ulFileSizeOnDisk = 0;

                        //  for each file, go thru and do MATCHING 
                        foreach (System.IO.FileInfo fileInfo in oSortedFilesInfo)
                        {
                            //  reset params
                            ulCurrentFileSize = 0;

                            if (fileInfo.Exists)
                            {
                                ulCurrentFileSize = fileInfo.Length;
                                dtLastAccessTime = fileInfo.LastAccessTime;
                            }
                            else
                            {
                                //  HACK: to speed up access time to FileSystemInfo.FullPath variable
                                strRuntimeFieldDirectoryPath = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                                //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                                ulCurrentFileSize = GetFindFileSize(strRuntimeFieldDirectoryPath, out oFindData);
                                dtLastAccessTime = DateTime.FromFileTime((long)oFindData.ftLastAccessTime.dwHighDateTime << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                            }

                            //  switch off runtime values
                            switch (j)
                            {
                                // This year, last year, and everything from two years back or
                                // earlier. The first row overlaps all the month and day rows above
                                // it.
                                case 0:
                                    jj = 7;

                                    if (dtLastAccessTime.Year == DateTime.Now.Year)
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                                case 1:
                                    jj = 8;

                                    // AddYears(-1).Year is always the previous calendar year.
                                    if (dtLastAccessTime.Year == DateTime.Now.AddYears(-j).Year)
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                                case 2:
                                    jj = 9;

                                    // This uses <= rather than ==, so the last group collects
                                    // every year up to two before now, including files whose
                                    // access time is far in the past.
                                    if (dtLastAccessTime.Year <= DateTime.Now.AddYears(-j).Year)
                                    {
                                        count++;

                                        ulFileSize += ulCurrentFileSize;
                                        //  cluster FileSize math properly counting empty bits
                                        ulFileSizeOnDisk += ulClusteSize * ((ulCurrentFileSize + ulClusteSize - 1) / ulClusteSize);
                                    }
                                    break;
                            }
                        }

                        if (count > 0)
                        {
                            //  new row
                            DataRow oNewDR = oResultTable.NewRow();

                            //  display string
                            if (j == 0)
                            {
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155276));  // This year
                            }
                            else if (j == 1)
                            {
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155312));  // Last year
                            }
                            else
                            {
                                oNewDR[0] = DiskAnalyzerPro.cResourceManager.LoadString(StringTable.StringLookup.GetString(155348));   // Older than n years
                            }

                            oNewDR[1] = count;
                            oNewDR[2] = ToFileSize(ulFileSize);
                            oNewDR[3] = ToFileSize(ulFileSizeOnDisk);
                            oNewDR[4] = ulFileSize;
                            oNewDR[5] = ulFileSizeOnDisk;
                            oNewDR[6] = sortOrderCounter++;
                            oNewDR[7] = jj;

                            // add new row
                            oResultTable.Rows.Add(oNewDR);
                        }
                    }

                    //  free memory
                    oSortedFilesInfo = null;
                }
            } //  eof try
            catch (UnauthorizedAccessException ex)
            {
                // On any failure, the rows already added stay in the returned table, so a partial
                // result can be shown without a signal to the caller.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(156046), ex, false);
            } // user is not authorized access to something
            catch (Exception ex)
            {  // some other exception other than something not being there
                // Any other failure is logged and swallowed in the same way. The table is returned
                // with whatever rows were built before the exception.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(156234), ex, false);
            }
            finally
            {
                //  free memory
                oSortedFilesInfo = null;
            } // end try/catch

            // return result
            return oResultTable;
        }  // eof function

        //  Populate datatable with today stats
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataTable GetDateDataTable(string s)
        {
            //  result table
            DataTable oResultTable = new DataTable();

            //  add columns
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40062), typeof(string));
            // The column order matters because rows are filled by index, and the indexes below
            // must follow this order.
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(39886), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(39898), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(11798), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(52812), typeof(string));
            // These three DateTime columns share names with the selector values compared against s
            // below.
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40166), typeof(DateTime));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(38842), typeof(string));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40224), typeof(DateTime));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40278), typeof(DateTime));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40306), typeof(long));
            oResultTable.Columns.Add(StringTable.StringLookup.GetString(40332), typeof(long));

            //  result table
            DataRow oDR;

            //  operational variables to speed up native loop            
            long ulFileSize;

            //  cluster size
            long Cluster;

            //  string fs operation variables   
            string pathRuntimeField;

            //  string for running checks (for every item after)
            string stringAttr;

            //  datetime for running checks (for every item after)
            DateTime dtFileCreationTime, dtFileAccessedTime, dtFileWriteTime;

            //  HACK: saftey try/catch: raw unmanaged AND managed code errors can occur ... NEED to stop them
            try
            {
                //  get alloc cluster size
                Cluster = CalculateClusterSize();

                // created today
                if (s == StringTable.StringLookup.GetString(40224))
                {
                    //  for each file, go thru and do MATCHING 
                    foreach (System.IO.FileInfo fileInfo in AllFilesInfo)
                    {
                        // grab fast info :: BUT NOT GREAT FOR ACCURATE size ~ disk size
                        pathRuntimeField = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                        //  get file size
                        ulFileSize = 0;

                        // A file that no longer exists is reported through the find lookup. Its
                        // times are turned into local time, as FileInfo gives them.
                        if (fileInfo.Exists)
                        {
                            //  get filenfo
                            ulFileSize = fileInfo.Length;
                            // The attributes are stored as flag-enum text, for example "ReadOnly,
                            // Archive". On the find branch the raw numeric value is converted to
                            // text instead.
                            stringAttr = fileInfo.Attributes.ToString();
                            dtFileCreationTime = fileInfo.CreationTime;
                            dtFileAccessedTime = fileInfo.LastAccessTime;
                            dtFileWriteTime = fileInfo.LastWriteTime;
                        }
                        else
                        {
                            //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... 
                            //          however not for extremely large file hierarchies
                            WIN32_FIND_DATA pVoid;
                            // pVoid receives the find data. Its creation, access and write times
                            // each join two 32-bit halves, the same way as in BuildAccessAgeTable.
                            ulFileSize = GetFindFileSize(pathRuntimeField, out pVoid);

                            stringAttr = pVoid.dwFileAttributes.ToString();
                            dtFileCreationTime = DateTime.FromFileTime(((long)pVoid.ftCreationTime.dwHighDateTime << 32 | (uint)pVoid.ftCreationTime.dwLowDateTime));
                            dtFileAccessedTime = DateTime.FromFileTime(((long)pVoid.ftLastAccessTime.dwHighDateTime << 32 | (uint)pVoid.ftLastAccessTime.dwLowDateTime));
                            dtFileWriteTime = DateTime.FromFileTime(((long)pVoid.ftLastWriteTime.dwHighDateTime << 32 | (uint)pVoid.ftLastWriteTime.dwLowDateTime));
                        }

                        //  now check the creation date
                        if (dtFileCreationTime.Date == DateTime.Now.Date)
                        {
                            //  new row
                            oDR = oResultTable.NewRow();

                            //  add in values
                            oDR[0] = fileInfo.Name;

                            //  truncated filename
                            pathRuntimeField = pathRuntimeField.Remove(pathRuntimeField.LastIndexOf(fileInfo.Name));
                            // Cutting the path at the last occurrence of the name leaves the
                            // folder with its trailing separator. If the name is not in the path,
                            // LastIndexOf returns -1, Remove throws, and the method returns
                            // whatever rows it has.
                            oDR[1] = pathRuntimeField;

                            //  types
                            oDR[2] = fileInfo.Extension.ToUpper().TrimStart('.') + StringTable.StringLookup.GetString(149738);
                            oDR[3] = ToFileSize(ulFileSize);
                            // The on-disk size is rounded up to whole clusters. With a 512-byte
                            // cluster, 1000 bytes becomes 1024.
                            oDR[4] = ToFileSize(Cluster * ((ulFileSize + Cluster - 1) / Cluster));
                            oDR[5] = dtFileWriteTime;
                            oDR[6] = stringAttr;
                            oDR[7] = dtFileCreationTime;
                            oDR[8] = dtFileAccessedTime;
                            oDR[9] = ulFileSize;
                            // The raw byte values sit in columns 9 and 10 for numeric sorting,
                            // while 3 and 4 are formatted for display.
                            oDR[10] = Cluster * ((ulFileSize + Cluster - 1) / Cluster);

                            // add new row to end of datatable
                            oResultTable.Rows.Add(oDR);
                        }
                    }
                }
                // accessed today
                else if (s == StringTable.StringLookup.GetString(40278))
                {
                    //  for each file, go thru and do MATCHING 
                    foreach (System.IO.FileInfo fileInfo in AllFilesInfo)
                    {
                        // grab fast info :: BUT NOT GREAT FOR ACCURATE size ~ disk size
                        pathRuntimeField = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                        //  get file size
                        ulFileSize = 0;

                        // This is the same reading path as the created-today branch. Only the date
                        // that is tested differs.
                        if (fileInfo.Exists)
                        {
                            //  get filenfo
                            ulFileSize = fileInfo.Length;
                            stringAttr = fileInfo.Attributes.ToString();
                            dtFileCreationTime = fileInfo.CreationTime;
                            dtFileAccessedTime = fileInfo.LastAccessTime;
                            dtFileWriteTime = fileInfo.LastWriteTime;
                        }
                        else
                        {
                            //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                            WIN32_FIND_DATA pVoid;
                            ulFileSize = GetFindFileSize(pathRuntimeField, out pVoid);

                            stringAttr = pVoid.dwFileAttributes.ToString();
                            dtFileCreationTime = DateTime.FromFileTime(((long)pVoid.ftCreationTime.dwHighDateTime << 32 | (uint)pVoid.ftCreationTime.dwLowDateTime));
                            dtFileAccessedTime = DateTime.FromFileTime(((long)pVoid.ftLastAccessTime.dwHighDateTime << 32 | (uint)pVoid.ftLastAccessTime.dwLowDateTime));
                            dtFileWriteTime = DateTime.FromFileTime(((long)pVoid.ftLastWriteTime.dwHighDateTime << 32 | (uint)pVoid.ftLastWriteTime.dwLowDateTime));
                        }

                        //  now check the access date
                        if (dtFileAccessedTime.Date == DateTime.Now.Date)
                        {
                            //  new row
                            oDR = oResultTable.NewRow();

                            //  add in values
                            oDR[0] = fileInfo.Name;

                            //  truncated filename
                            pathRuntimeField = pathRuntimeField.Remove(pathRuntimeField.LastIndexOf(fileInfo.Name));
                            oDR[1] = pathRuntimeField;

                            //  types
                            oDR[2] = fileInfo.Extension.ToUpper();
                            oDR[3] = ToFileSize(ulFileSize);
                            oDR[4] = ToFileSize(Cluster * ((ulFileSize + Cluster - 1) / Cluster));
                            oDR[5] = dtFileWriteTime;
                            oDR[6] = stringAttr;
                            oDR[7] = dtFileCreationTime;
                            oDR[8] = dtFileAccessedTime;
                            oDR[9] = ulFileSize;
                            oDR[10] = Cluster * ((ulFileSize + Cluster - 1) / Cluster);

                            // add new row to end of datatable
                            oResultTable.Rows.Add(oDR);
                        }
                    }
                }
                // modified today
                else if (s == StringTable.StringLookup.GetString(40166))
                {
                    //  for each file, go thru and do MATCHING 
                    foreach (System.IO.FileInfo fileInfo in AllFilesInfo)
                    {
                        // grab fast info :: BUT NOT GREAT FOR ACCURATE size ~ disk size
                        pathRuntimeField = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileInfo).ToString();

                        //  get file size
                        ulFileSize = 0;

                        // This is the same reading path again. Here the last write date selects
                        // the rows.
                        if (fileInfo.Exists)
                        {
                            //  get filenfo
                            ulFileSize = fileInfo.Length;
                            stringAttr = fileInfo.Attributes.ToString();
                            dtFileCreationTime = fileInfo.CreationTime;
                            dtFileAccessedTime = fileInfo.LastAccessTime;
                            dtFileWriteTime = fileInfo.LastWriteTime;
                        }
                        else
                        {
                            //  HACK: this is speed coding because FindFirstFile(...) takes longer than FileInfo ... however not for extremely large file hierarchies
                            WIN32_FIND_DATA pVoid;
                            ulFileSize = GetFindFileSize(pathRuntimeField, out pVoid);

                            stringAttr = pVoid.dwFileAttributes.ToString();
                            dtFileCreationTime = DateTime.FromFileTime(((long)pVoid.ftCreationTime.dwHighDateTime << 32 | (uint)pVoid.ftCreationTime.dwLowDateTime));
                            dtFileAccessedTime = DateTime.FromFileTime(((long)pVoid.ftLastAccessTime.dwHighDateTime << 32 | (uint)pVoid.ftLastAccessTime.dwLowDateTime));
                            dtFileWriteTime = DateTime.FromFileTime(((long)pVoid.ftLastWriteTime.dwHighDateTime << 32 | (uint)pVoid.ftLastWriteTime.dwLowDateTime));
                        }

                        //  now check the write date
                        if (dtFileWriteTime.Date == DateTime.Now.Date)
                        {
                            //  new row
                            oDR = oResultTable.NewRow();

                            //  add in values
                            oDR[0] = fileInfo.Name;

                            //  truncated filename
                            pathRuntimeField = pathRuntimeField.Remove(pathRuntimeField.LastIndexOf(fileInfo.Name));
                            oDR[1] = pathRuntimeField;

                            //  types
                            oDR[2] = fileInfo.Extension.ToUpper();
                            oDR[3] = ToFileSize(ulFileSize);
                            oDR[4] = ToFileSize(Cluster * ((ulFileSize + Cluster - 1) / Cluster));
                            oDR[5] = dtFileWriteTime;
                            oDR[6] = stringAttr;
                            oDR[7] = dtFileCreationTime;
                            oDR[8] = dtFileAccessedTime;
                            oDR[9] = ulFileSize;
                            oDR[10] = Cluster * ((ulFileSize + Cluster - 1) / Cluster);

                            // add new row to end of datatable
                            oResultTable.Rows.Add(oDR);
                        }
                    }
                }
            } //  eof try
            catch (Exception ex)
            {  // some other exception other than something not being there
                // If s matches none of the three selectors, no branch runs, and the method returns
                // an empty table that still has all its columns.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(156386), ex, false);
            }
            // The table is always returned, even after a logged exception, so callers get no null
            // but may get a partial list.
            return oResultTable;
        }   // eof data table function
    }   //  eof classss
} //  eof namesspacce
