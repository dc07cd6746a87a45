/*
 * Builds DataTables that list files dated yesterday, or since a computed start date near the past
 * week, for one of three timestamps: creation, last access or last write. Both methods walk the
 * AllFilesInfo collection that this partial class holds, read each file's path through reflection,
 * and take size, attributes and times from the FileInfo or, when Exists is false, from
 * GetFindFileSize and its WIN32_FIND_DATA. A file whose chosen timestamp passes the date test
 * becomes one row, with sizes rounded up to whole clusters using CalculateClusterSize. Errors are
 * logged and the rows gathered so far are returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Data.OleDb;
using System.Xml.Linq;
using Xceed.Compression.Formats;
using Xceed.FileSystem;
using Xceed.Zip;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region New methods for collecting/deleting files for the specified period
		
        /// <summary>
        /// GetFilesModifiedYesterday : Retrieve Yesterday's Files based on creation, last modification or last access date time
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)] private DataTable GetFilesModifiedYesterday(string sDateTimeAttribute)
        {
            // The table gets eleven columns whether or not any file matches, so callers always
            // receive this schema; an empty table means no file passed the date test, the
            // attribute string matched no case, or an exception was logged before any row was
            // added.
            DataTable dt = new DataTable();
            dt.Columns.Add("FileName", typeof(string));
            dt.Columns.Add("FolderName", typeof(string));
            dt.Columns.Add("FileExtension", typeof(string));
            dt.Columns.Add("FileSize", typeof(string));
            dt.Columns.Add("Size On Disk", typeof(string));
            // The three time columns are typed as DateTime and hold local times, not formatted
            // text.
            dt.Columns.Add("Last Write Time", typeof(DateTime));
            dt.Columns.Add("FileAttributes", typeof(string));
            dt.Columns.Add("Creation Time", typeof(DateTime));
            dt.Columns.Add("Last Access Time", typeof(DateTime));
            // "Size" holds the raw byte count as Int64, next to the human-readable string that
            // ToFileSize produces for "FileSize".
            dt.Columns.Add("Size", typeof(Int64));
            // The on-disk size as a number of bytes, rounded up to a whole number of clusters,
            // matching the formatted "Size On Disk" string.
            dt.Columns.Add("Size On Disk for written to disk storage", typeof(Int64));

            // Any exception inside this block, from reflection, file access or the size
            // arithmetic, is logged by the catch below, and the method still returns the table
            // with whatever rows were added before the failure.
            try
            {

                string sFileAttributes;
                DateTime dtCreationTime, dtLastAccessTime, dtLastWriteTime;
                // The cluster size is computed once per call and reused for every file. A value of
                // zero would make the rounding below throw DivideByZeroException, which the catch
                // logs.
                long lClusterSize = CalculateClusterSize();

                // The switch picks which timestamp is tested. The case labels are compared exactly
                // and case-sensitively, so any other string, including null, matches no case and
                // an empty table is returned.
                switch (sDateTimeAttribute)
                {

                    case "Creation Time":
                        // Every file in AllFilesInfo is visited, and rows are added in the order
                        // the collection yields them.
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            // The path is read from the non-public "FullPath" field of
                            // FileSystemInfo. The field lookup is repeated on every iteration, and
                            // the resulting string feeds both the folder column and the fallback
                            // lookup below.
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;

                            // When FileInfo reports the file as existing, size, attributes and all
                            // three times come straight from it.
                            if (oFileInfo.Exists)
                            {
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                // Otherwise GetFindFileSize returns the size for this path and
                                // fills oFindData, from which the attributes and times are taken
                                // instead.
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);

                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                // A FILETIME is split into two 32-bit halves. The high part is
                                // shifted up 32 bits and ORed with the low part, which is cast to
                                // uint so that a low part with its top bit set is not
                                // sign-extended over the high bits. DateTime.FromFileTime then
                                // converts the result to local time.
                                dtCreationTime = DateTime.FromFileTime(((long)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime));

                                dtLastAccessTime = DateTime.FromFileTime(((long)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime));

                                dtLastWriteTime = DateTime.FromFileTime(((long)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime));
                            }

                            // Comparing .Date drops the time of day, so any creation time from
                            // midnight to the last tick of the previous calendar day matches. For
                            // example, at 14:00 on the 10th every file created at any time on the
                            // 9th is listed, and nothing from the 10th is.
                            if (dtCreationTime.Date == DateTime.Now.Date.AddDays(-1))
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;
                                // Everything from the last occurrence of the file name onward is
                                // cut off, leaving the folder with its trailing separator. For
                                // example, "C:\Data\report.txt" with name "report.txt" gives
                                // "C:\Data\".
                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // In this branch the dot is stripped and " File" appended, so
                                // ".txt" becomes "TXT File" and a file with no extension gets "
                                // File".
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper().TrimStart('.') + System.Convert.ToString(" File");
                                oDataRow["FileSize"] = ToFileSize(lFileSize);
                                // The size is rounded up to a whole number of clusters by integer
                                // division. With a 4096-byte cluster, a 5000-byte file gives (5000
                                // + 4095) / 4096 = 2 clusters, or 8192 bytes, and a 0-byte file
                                // gives 0.
                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;
                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                // The same cluster-rounded value as above, stored as a number
                                // rather than formatted text.
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;

                    // This branch repeats the creation branch, but it tests the last access time
                    // and formats the extension differently.
                    case "Last Access Time":
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;
                            // The same two sources as before: FileInfo when it reports the file
                            // exists, otherwise the find data returned by GetFindFileSize.
                            if (oFileInfo.Exists)
                            {
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);
                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                // Each timestamp is rebuilt from its high and low halves in the
                                // same way as in the creation branch.
                                dtCreationTime = DateTime.FromFileTime((System.Int64)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);
                                dtLastAccessTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                                dtLastWriteTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                            }

                            // A row is added when the last access falls anywhere on the previous
                            // local calendar day.
                            if (dtLastAccessTime.Date == DateTime.Now.Date.AddDays(-1))
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;
                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // Here the extension keeps its leading dot and is only
                                // upper-cased, so ".txt" becomes ".TXT" and no " File" suffix is
                                // added.
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper();
                                oDataRow["FileSize"] = ToFileSize(lFileSize);
                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;
                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                // The size on disk is rounded up to whole clusters, as in the
                                // creation branch.
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;

                    // This branch matches on the last write time. The rest of the row is built as
                    // in the last-access branch.
                    case "Last Write Time":
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;
                            if (oFileInfo.Exists)
                            {
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);
                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                dtCreationTime = DateTime.FromFileTime((System.Int64)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);
                                dtLastAccessTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                                dtLastWriteTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                            }

                            // A row is added when the last write falls on the previous local
                            // calendar day.
                            if (dtLastWriteTime.Date == DateTime.Now.Date.AddDays(-1))
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;
                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // As in the last-access branch, the extension is upper-cased and
                                // keeps its dot.
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper();
                                oDataRow["FileSize"] = ToFileSize(lFileSize);
                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;
                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under the tag "HDGetFilesForTimePeriod", and the method
                // carries on to return the partly filled table.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("HDGetFilesForTimePeriod", ex, false);
            }

            // The same table instance is returned on success and after a logged failure.
            return dt;
        }

        /// <summary>
        /// GetFilesModifiedThisWeek : Retrieve Last Weeks Files based on creation, last modification or last access date time
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        [MethodImpl(MethodImplOptions.NoInlining)] private DataTable GetFilesModifiedThisWeek(string sDateTimeAttribute)
        {
            // The eleven columns have the same names, types and order as in
            // GetFilesModifiedYesterday, so rows from either method have one shape.
            DataTable dt = new DataTable();
            dt.Columns.Add("FileName", typeof(string));
            dt.Columns.Add("FolderName", typeof(string));
            dt.Columns.Add("FileExtension", typeof(string));
            dt.Columns.Add("FileSize", typeof(string));
            dt.Columns.Add("Size On Disk", typeof(string));
            dt.Columns.Add("Last Write Time", typeof(DateTime));
            dt.Columns.Add("FileAttributes", typeof(string));
            dt.Columns.Add("Creation Time", typeof(DateTime));
            dt.Columns.Add("Last Access Time", typeof(DateTime));
            dt.Columns.Add("Size", typeof(Int64));
            dt.Columns.Add("Size On Disk for written to disk storage", typeof(Int64));

            try
            {
                string sFileAttributes;
                DateTime dtCreationTime, dtLastAccessTime, dtLastWriteTime;
                // The cluster size is calculated once and shared by every row's size-on-disk
                // rounding.
                long lClusterSize = CalculateClusterSize();
                // The start date depends on the day of the month. From day 8 onward it is seven
                // days ago, for example the 3rd when today is the 10th. On days 1 to 7, both arms
                // of the conditional land on the last day of the previous month; on the 3rd,
                // AddDays(-3) gives that day, so the window holds that day plus the 1st to the
                // 3rd.
                int cDay = DateTime.Now.Day;

                // Find start date for last week
                DateTime oLastWeekStartDate = cDay - 7 >= 0 ? DateTime.Now.AddDays(-7) : DateTime.Now.AddDays(-cDay);

                // As in the yesterday method, an unrecognised or null attribute string selects no
                // case and leaves the table empty.
                switch (sDateTimeAttribute)
                {

                    case "Creation Time":
                        // The whole AllFilesInfo collection is scanned in each branch, and no file
                        // is skipped before its date is tested.
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            // The path comes from the non-public FileSystemInfo field, looked up
                            // again for each file.
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;

                            // Files that FileInfo reports as missing fall through to the
                            // GetFindFileSize lookup by path.
                            if (oFileInfo.Exists)
                            {
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);

                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                // The creation FILETIME is joined from its two halves, with the
                                // low half kept unsigned, and converted to local time.
                                dtCreationTime = DateTime.FromFileTime((System.Int64)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);

                                dtLastAccessTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);

                                dtLastWriteTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                            }

                            // Only a lower bound is checked. Any creation date on or after the
                            // start date matches, including today and any date later than today.
                            if (dtCreationTime.Date >= oLastWeekStartDate.Date)
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;

                                // The file name and everything after it is removed from the path,
                                // leaving the folder portion.
                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // In the creation branch the extension is shown without its dot
                                // and with " File" appended, for example "TXT File".
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper().TrimStart('.') + System.Convert.ToString(" File");
                                oDataRow["FileSize"] = ToFileSize(lFileSize);

                                // Rounding up to whole clusters: with 4096-byte clusters, a 1-byte
                                // file reports 4096 bytes on disk.
                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;
                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                // Each matching file adds exactly one row, in enumeration order.
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;

                    // Last-access branch: the same lookup and row-building, but the test uses the
                    // last access time.
                    case "Last Access Time":
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;
                            if (oFileInfo.Exists)
                            {
                                // The values are read from FileInfo when the file exists at its
                                // path.
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);

                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                dtCreationTime = DateTime.FromFileTime((System.Int64)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);
                                dtLastAccessTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                                dtLastWriteTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                            }

                            // Any last access on or after the computed start date is included,
                            // with no upper limit.
                            if (dtLastAccessTime.Date >= oLastWeekStartDate.Date)
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;

                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // This branch stores the extension upper-cased with its leading
                                // dot, for example ".TXT".
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper();
                                oDataRow["FileSize"] = ToFileSize(lFileSize);

                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;

                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                // The numeric size on disk, rounded up to the cluster size.
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;

                    // Last-write branch: identical to the last-access branch except for the
                    // timestamp tested.
                    case "Last Write Time":
                        foreach (FileInfo oFileInfo in AllFilesInfo)
                        {
                            FieldInfo LongFullPath;
                            LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();
                            LongFullPath = null;

                            long lFileSize = 0;
                            if (oFileInfo.Exists)
                            {
                                lFileSize = oFileInfo.Length;
                                sFileAttributes = oFileInfo.Attributes.ToString();
                                dtCreationTime = oFileInfo.CreationTime;
                                dtLastAccessTime = oFileInfo.LastAccessTime;
                                dtLastWriteTime = oFileInfo.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA oFindData;
                                // When the file is not found through FileInfo, the size and find
                                // data come from GetFindFileSize.
                                lFileSize = GetFindFileSize(sLongFullPath, out oFindData);

                                sFileAttributes = oFindData.dwFileAttributes.ToString();
                                dtCreationTime = DateTime.FromFileTime((System.Int64)(oFindData.ftCreationTime.dwHighDateTime) << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);
                                dtLastAccessTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastAccessTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                                dtLastWriteTime = DateTime.FromFileTime((System.Int64)(oFindData.ftLastWriteTime.dwHighDateTime) << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                            }

                            // Any last write dated on or after the start date passes, so files
                            // written today are listed too.
                            if (dtLastWriteTime.Date >= oLastWeekStartDate.Date)
                            {
                                DataRow oDataRow = dt.NewRow();
                                oDataRow["FileName"] = oFileInfo.Name;

                                sLongFullPath = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                                oDataRow["FolderName"] = sLongFullPath;
                                // As in the last-access branch, the extension keeps its dot and is
                                // only upper-cased.
                                oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper();
                                oDataRow["FileSize"] = ToFileSize(lFileSize);

                                oDataRow["Size On Disk"] = ToFileSize(lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                oDataRow["Last Write Time"] = dtLastWriteTime;
                                oDataRow["FileAttributes"] = sFileAttributes;
                                oDataRow["Creation Time"] = dtCreationTime;

                                oDataRow["Last Access Time"] = dtLastAccessTime;
                                oDataRow["Size"] = lFileSize;
                                // The rounded size is stored as Int64 for numeric use, beside the
                                // formatted string.
                                oDataRow["Size On Disk for written to disk storage"] = (lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize));
                                dt.Rows.Add(oDataRow);
                            }
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under the tag "HDGetLastWeekFiles"; rows added before it
                // remain in the table.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("HDGetLastWeekFiles", ex, false);
            }

            // The table is returned whether or not an exception was logged.
            return dt;
        }

        #endregion
		
	}
}
