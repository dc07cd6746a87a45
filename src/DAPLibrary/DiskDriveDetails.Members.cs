using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// The unit chosen for the disk reports in the settings. The report tabs format with it,
        /// and DiskRptDisplayUnit is set back to it after a tab has used another unit.
        /// </summary>
        public static string DiskRptDisplayUnit_VALUE
        {
            get { return Activation.RegistrySettings.GetDiskReportUnit(); }
        }

        /// <summary>
        /// Filter for the file lists: true for an entry that holds a file.
        /// </summary>
        public static bool IsNotNull(FileInfo f)
        {
            return f != null;
        }

        /// <summary>
        /// Grouping key of the file types tab: the extension as FileInfo gives it (leading dot,
        /// original case), the same text GetFilesOfExtension matches.
        /// </summary>
        public static string GetFileExtension(FileInfo f)
        {
            return f.Extension;
        }

        /// <summary>
        /// Returns the 8.3 form of a path too long for the file APIs (MAX_PATH or more); a shorter
        /// path, or one that has no short form, is returned as it is.
        /// </summary>
        public static string ShortPathIfNeeded(string path)
        {
            if (path.Length < MAX_PATH)
            {
                return path;
            }
            StringBuilder shortPath = new StringBuilder(MAX_PATH);
            int length = GetShortPathName(path, shortPath, shortPath.Capacity);
            return length > 0 ? shortPath.ToString() : path;
        }

        /// <summary>
        /// CreatedToday : Retrieve Today's Files based on creation, last access or last write date
        /// time, as GetFilesModifiedYesterday does for yesterday. Any other attribute name gives
        /// the table with its eleven columns and no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable CreatedToday(string sDateTimeAttribute)
        {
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

            // The attribute is the name of the date column the files are filtered on.
            if (sDateTimeAttribute != "Creation Time" && sDateTimeAttribute != "Last Access Time" && sDateTimeAttribute != "Last Write Time")
            {
                return dt;
            }

            try
            {
                string sFileAttributes;
                DateTime dtCreationTime, dtLastAccessTime, dtLastWriteTime;
                long lClusterSize = CalculateClusterSize();

                foreach (FileInfo oFileInfo in AllFilesInfo)
                {
                    FieldInfo LongFullPath = typeof(System.IO.FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                    string sLongFullPath = LongFullPath.GetValue(oFileInfo).ToString();

                    long lFileSize = 0;
                    // A file FileInfo reports as missing is read from the native find data.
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
                        dtCreationTime = DateTime.FromFileTime((long)oFindData.ftCreationTime.dwHighDateTime << 32 | (uint)oFindData.ftCreationTime.dwLowDateTime);
                        dtLastAccessTime = DateTime.FromFileTime((long)oFindData.ftLastAccessTime.dwHighDateTime << 32 | (uint)oFindData.ftLastAccessTime.dwLowDateTime);
                        dtLastWriteTime = DateTime.FromFileTime((long)oFindData.ftLastWriteTime.dwHighDateTime << 32 | (uint)oFindData.ftLastWriteTime.dwLowDateTime);
                    }

                    DateTime dtCompared = dtLastWriteTime;
                    if (sDateTimeAttribute == "Creation Time")
                    {
                        dtCompared = dtCreationTime;
                    }
                    else if (sDateTimeAttribute == "Last Access Time")
                    {
                        dtCompared = dtLastAccessTime;
                    }

                    // Only the calendar day counts: the date must be today's.
                    if (dtCompared.Date == DateTime.Now.Date)
                    {
                        long lSizeOnDisk = lClusterSize * ((lFileSize + lClusterSize - 1) / lClusterSize);
                        DataRow oDataRow = dt.NewRow();
                        oDataRow["FileName"] = oFileInfo.Name;
                        oDataRow["FolderName"] = sLongFullPath.Remove(sLongFullPath.LastIndexOf(oFileInfo.Name));
                        oDataRow["FileExtension"] = oFileInfo.Extension.ToUpper().TrimStart('.') + " File";
                        oDataRow["FileSize"] = ToFileSize(lFileSize);
                        oDataRow["Size On Disk"] = ToFileSize(lSizeOnDisk);
                        oDataRow["Last Write Time"] = dtLastWriteTime;
                        oDataRow["FileAttributes"] = sFileAttributes;
                        oDataRow["Creation Time"] = dtCreationTime;
                        oDataRow["Last Access Time"] = dtLastAccessTime;
                        oDataRow["Size"] = lFileSize;
                        oDataRow["Size On Disk for written to disk storage"] = lSizeOnDisk;
                        dt.Rows.Add(oDataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("CreatedToday", ex, false);
            }

            return dt;
        }
    }
}
