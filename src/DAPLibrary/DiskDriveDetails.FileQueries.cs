/*
 * Builds DataTable reports of scanned files and turns byte counts into display text. Four query
 * methods walk the shared AllFilesInfo collection and keep the files that match an extension, an
 * attribute set, a size band or a folder. Each fills eleven columns in a fixed order, reading
 * times and attributes from FileInfo or, when Exists is false, from the WIN32_FIND_DATA that
 * GetFindFileSize returns. Sizes are shown through ToFileSize, which calls
 * convertFileSizeToDesiredUnit and, for an unnamed unit, the shell's StrFormatByteSize writing
 * into the program-wide sbForSize buffer. Size on disk is the byte count rounded up to whole
 * clusters from CalculateClusterSize, and two static helpers read owner and account strings from
 * security data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;


namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        /// <summary>
        /// Shell routine that writes fileSize as short text, choosing the unit itself, into buffer;
        /// bufferSize is the number of characters the buffer can hold.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern Int64 StrFormatByteSize(
                                      Int64 fileSize,
                                      [MarshalAs(UnmanagedType.LPTStr)]
                                           StringBuilder buffer,
                                      int bufferSize);
        /// <summary>
        /// Turns a byte count into text in the named unit, using powers of 1024. The value is
        /// rounded to DecimalPlaces digits when that setting is positive, else to 2. Example: 1536
        /// with "KB" gives 1.5 followed by the localized KiloByte label. Math.Round rounds halves
        /// to even, so 128 bytes is 0.125 KB and becomes 0.12 at two places. The number uses the
        /// current culture's default double format, so the decimal separator follows that culture.
        /// </summary>
        public string convertFileSizeToDesiredUnit(Int64 fileSizeInByte, string unit)
        {
            // Stays empty if an exception is caught before a case assigns it, so callers get an
            // empty string instead of an exception.
            string convertedFileSize = "";
            int convertedFileSizeDecimalPlaces = 2;
            if (DecimalPlaces > 0)
            {
                convertedFileSizeDecimalPlaces = DecimalPlaces;
            }
            try
            {
                // Unit names are matched exactly and case-sensitively. Any other string, including
                // null, takes the default branch and gets the shell's own formatting.
                switch (unit)
                {
                    case "Bytes":
                        // Raw count with no division or rounding, so DecimalPlaces has no effect
                        // here.
                        return fileSizeInByte + " " + DiskAnalyzerPro.cResourceManager.LoadString("B");
                    case "KB":
                        double kbFileSize = (double)fileSizeInByte / 1024;
                        kbFileSize = Math.Round(kbFileSize, convertedFileSizeDecimalPlaces);
                        convertedFileSize = kbFileSize + " " + DiskAnalyzerPro.cResourceManager.LoadString("KiloByte");
                        break;
                    case "MB":
                        double mbFileSize = (double)fileSizeInByte / 1024 / 1024;
                        mbFileSize = Math.Round(mbFileSize, convertedFileSizeDecimalPlaces);
                        convertedFileSize = mbFileSize + " " + DiskAnalyzerPro.cResourceManager.LoadString("MegaByte");
                        break;
                    case "GB":
                        double gbFileSize = (double)fileSizeInByte / 1024 / 1024 / 1024;
                        gbFileSize = Math.Round(gbFileSize, convertedFileSizeDecimalPlaces);
                        convertedFileSize = gbFileSize + " " + DiskAnalyzerPro.cResourceManager.LoadString("GigaByte");
                        break;
                    default:
                        // The shell's text ignores DecimalPlaces and the localized labels used by
                        // the other cases.
                        return StrFormatByteSize(fileSizeInByte);
                }
            }
            catch (System.Exception ex)
            {
                // Logged without rethrowing; the method then returns whatever convertedFileSize
                // holds, usually the empty string.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("convertFileSizeToDesiredUnit", ex, false);
            }
            return convertedFileSize;
        }

        /// <summary>
        /// Uses the unit stored in DiskRptDisplayUnit; the query methods below format their size
        /// columns through this overload.
        /// </summary>
        public string ToFileSize(Int64 fileSize)
        {
            return convertFileSizeToDesiredUnit(fileSize, DiskRptDisplayUnit);
        }
        /// <summary>
        /// Lets a caller choose the unit for one value instead of the stored setting.
        /// </summary>
        public string ToFileSize(Int64 fileSize, string unit)
        {
            return convertFileSizeToDesiredUnit(fileSize, unit);
        }
        /// <summary>
        /// Uses FooterDisplayUnit, so a footer total can show a different unit from the table rows.
        /// </summary>
        public string ToFooterFileSize(long fileSize)
        {
            return convertFileSizeToDesiredUnit(fileSize, FooterDisplayUnit);
        }

        /// <summary>
        /// Passes the program-wide sbForSize buffer and its Capacity as the character limit, then
        /// copies the text out with ToString. Each call overwrites the shared buffer, so only the
        /// returned string keeps the result.
        /// </summary>
        public static string StrFormatByteSize(Int64 filesize)
        {
            StrFormatByteSize(filesize, DiskAnalyzerPro.Program.sbForSize, DiskAnalyzerPro.Program.sbForSize.Capacity);
            return DiskAnalyzerPro.Program.sbForSize.ToString();
        }

        /// <summary>
        /// Translates a SID into an NTAccount name. PathTooLongException,
        /// UnauthorizedAccessException and InvalidOperationException give null; other exceptions
        /// fall back to the SID's own text.
        /// </summary>
        private static string GetAccountName(SecurityIdentifier sid)
        {
            string strHolder = null;
            try
            {
                NTAccount nameIdentifier = sid.Translate(typeof(NTAccount)) as NTAccount;
                strHolder = nameIdentifier.Value;
            }
            catch (PathTooLongException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (System.Exception)
            {
                // Reached for any other exception, including the NullReferenceException thrown
                // when sid is null; in that case strHolder stays null and null is returned.
                if (sid != null)
                {
                    strHolder = sid.ToString();
                }
            }
            return strHolder;
        }

        /// <summary>
        /// Reads the file's access control data and returns the owner as SID text, not as an
        /// account name. Any exception, such as a missing file or a denied read, gives null.
        /// </summary>
        private static string GetFileOwner(string path)
        {
            IdentityReference sid = null;
            try
            {
                FileSecurity fs = File.GetAccessControl(path);
                sid = fs.GetOwner(typeof(SecurityIdentifier));
                fs = null;
            }
            catch (Exception)
            {
                return null;
            }
            return sid.ToString();
        }

        /// <summary>
        /// Lists the scanned files whose FileInfo.Extension equals the argument. The comparison is
        /// ordinal and keeps the leading dot, so ".txt" matches "a.txt" but not "a.TXT", and "txt"
        /// matches nothing. One try wraps the whole loop, so the first exception ends the scan and
        /// the rows added before it are returned.
        /// </summary>
        public DataTable GetFilesOfExtension(string extension)
        {
            // Columns are added in this order because rows are filled by position, dr[0] to
            // dr[10]. Adding, removing or moving a column means changing those indexes. Each query
            // method builds the same layout separately.
            DataTable dt = new DataTable();
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILENAME, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILEPATH, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_EXTENSION, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_ON_DISK, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_MODIFIED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ATTRIBUTE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_CREATED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACCESSED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_IN_BYTES, Type.GetType("System.Int64"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACTUAL_SIZE_ON_DISK, Type.GetType("System.Int64"));

            // Read once and used for the size on disk of every row. A value of 0 makes the
            // rounding below divide by zero at the first matching file, and the catch then ends
            // the scan.
            Int64 clusterSize = CalculateClusterSize();

            try
            {
                string fileAttributes;
                DateTime fileCreationTime;
                DateTime fileLastAccessTime;
                DateTime fileLastWriteTime;
                // Null entries in AllFilesInfo are skipped.
                foreach (FileInfo file in AllFilesInfo)
                {
                    if (file != null)
                    {
                        if (file.Extension == extension)
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = file.Name;

                            // The full path is read from FileSystemInfo's non-public FullPath
                            // field through reflection. It is needed both for the folder column
                            // and for the GetFindFileSize fallback.
                            FieldInfo fi = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                            string filePath = fi.GetValue(file).ToString();

                            fi = null;

                            long fileSize = 0;
                            // When Exists is false the FileInfo properties are not used. The size,
                            // attributes and times come from GetFindFileSize and the find data it
                            // fills instead.
                            if (file.Exists)
                            {
                                fileSize = file.Length;
                                fileAttributes = file.Attributes.ToString();
                                fileCreationTime = file.CreationTime;
                                fileLastAccessTime = file.LastAccessTime;
                                fileLastWriteTime = file.LastWriteTime;

                            }
                            else
                            {
                                WIN32_FIND_DATA fd;
                                fileSize = GetFindFileSize(filePath, out fd);
                                fileAttributes = fd.dwFileAttributes.ToString();
                                // FILETIME keeps a 64-bit count as two 32-bit halves. The low half
                                // is cast to uint before the OR so that a low word with its top
                                // bit set is not sign-extended into the high half. The result is
                                // turned into local time, as the FileInfo branch above returns.
                                fileCreationTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftCreationTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftCreationTime.dwLowDateTime);
                                fileLastAccessTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftLastAccessTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftLastAccessTime.dwLowDateTime);
                                fileLastWriteTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftLastWriteTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftLastWriteTime.dwLowDateTime);
                            }

                            // Cuts the path at the last occurrence of the file name, which leaves
                            // the folder with its trailing separator: "C:\data\a.txt" becomes
                            // "C:\data\". If the name is not found, LastIndexOf returns -1 and
                            // Remove throws.
                            filePath = filePath.Remove(filePath.LastIndexOf(file.Name));
                            dr[1] = filePath;

                            // Unlike the other queries, this column shows the argument in upper
                            // case with its dot, such as ".TXT", rather than "TXT file".
                            dr[2] = extension.ToUpper();

                            // The display strings use the DiskRptDisplayUnit setting. The same
                            // values are also stored as Int64 in columns 9 and 10.
                            dr[3] = ToFileSize(fileSize);

                            // Size on disk rounds the size up to whole clusters. With 4096-byte
                            // clusters, 5000 bytes gives (5000 + 4095) / 4096 = 2 clusters, which
                            // is 8192 bytes; an empty file gives 0.
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));


                            dr[5] = fileLastWriteTime;
                            dr[6] = fileAttributes;
                            dr[7] = fileCreationTime;
                            dr[8] = fileLastAccessTime;

                            dr[9] = fileSize;

                            // Same rounded figure as column 4, kept as a number.
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);

                            dt.Rows.Add(dr);
                        }
                    }
                }
                fileAttributes = null;
            }
            catch (Exception exc)
            {
                // Logged, not rethrown; the table returned holds the rows added before the
                // failure.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("GetFilesOfExtension", exc, false);
            }
            return dt;
        }

        /// <summary>
        /// Lists the scanned files that carry every flag in fAttribute. Attributes, size and times
        /// are read for each non-null file before the test, because the attribute value comes from
        /// that same read. One try wraps the loop, so the first failure ends the scan.
        /// </summary>
        public DataTable GetFilesOfAttribute(FileAttributes fAttribute)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILENAME, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILEPATH, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_EXTENSION, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_ON_DISK, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_MODIFIED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ATTRIBUTE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_CREATED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACCESSED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_IN_BYTES, Type.GetType("System.Int64"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACTUAL_SIZE_ON_DISK, Type.GetType("System.Int64"));

            Int64 clusterSize = CalculateClusterSize();

            try
            {
                FileAttributes fileAttrib;
                DateTime fileCreationTime;
                DateTime fileLastAccessTime;
                DateTime fileLastWriteTime;
                foreach (FileInfo file in AllFilesInfo)
                {
                    if (file != null)
                    {
                        // The full path is read here, before the filter, because the find-data
                        // fallback needs it to get the attributes.
                        FieldInfo fi = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        string filePath = fi.GetValue(file).ToString();

                        fi = null;

                        long fileSize = 0;

                        if (file.Exists)
                        {
                            fileSize = file.Length;
                            fileAttrib = file.Attributes;
                            fileCreationTime = file.CreationTime;
                            fileLastAccessTime = file.LastAccessTime;
                            fileLastWriteTime = file.LastWriteTime;
                        }
                        else
                        {
                            WIN32_FIND_DATA fd;
                            fileSize = GetFindFileSize(filePath, out fd);
                            fileAttrib = fd.dwFileAttributes;
                            fileCreationTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftCreationTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftCreationTime.dwLowDateTime);
                            fileLastAccessTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftLastAccessTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftLastAccessTime.dwLowDateTime);
                            fileLastWriteTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftLastWriteTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }


                        // All requested bits must be set: with Hidden | System, a file that is
                        // only Hidden is left out. An fAttribute with no flags makes the test true
                        // for every file.
                        if ((fileAttrib & fAttribute) == fAttribute)
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = file.Name;

                            filePath = filePath.Remove(filePath.LastIndexOf(file.Name));
                            dr[1] = filePath;

                            // Built as the upper-case extension without its dot, plus " file".
                            // ".txt" becomes "TXT file", and a file with no extension shows "
                            // file".
                            dr[2] = file.Extension.ToUpper().TrimStart(new Char[] { '.' }) + " file";

                            dr[3] = ToFileSize(fileSize);
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                            dr[5] = fileLastWriteTime;

                            // Uses the enum's flag names, such as "Hidden, Archive", instead of
                            // the numeric value.
                            dr[6] = fileAttrib.ToString();
                            dr[7] = fileCreationTime;
                            dr[8] = fileLastAccessTime;


                            dr[9] = fileSize;
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("GetFilesOfAttribute", exc, false);
            }
            return dt;
        }

        /// <summary>
        /// Lists the scanned files whose byte size falls in a band, using the same row layout as
        /// the other queries. Example: toSize 1024 and fromSize 1048576 keep a 1024-byte file and
        /// drop one of exactly 1048576 bytes. One try wraps the loop, so the first failure ends the
        /// scan.
        /// </summary>
        public DataTable GetFilesOfSize(long toSize, long fromSize)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILENAME, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILEPATH, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_EXTENSION, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_ON_DISK, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_MODIFIED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ATTRIBUTE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_CREATED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACCESSED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_IN_BYTES, Type.GetType("System.Int64"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACTUAL_SIZE_ON_DISK, Type.GetType("System.Int64"));

            Int64 clusterSize = CalculateClusterSize();

            try
            {
                string fileAttributes;
                DateTime fileCreationTime;
                DateTime fileLastAccessTime;
                DateTime fileLastWriteTime;
                foreach (FileInfo file in AllFilesInfo)
                {
                    if (file != null)
                    {
                        long fileSize = 0;

                        // The full path is needed for the GetFindFileSize fallback and the folder
                        // column.
                        FieldInfo fi = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        string filePath = fi.GetValue(file).ToString();

                        fi = null;

                        if (file.Exists)
                        {
                            fileSize = file.Length;
                            fileAttributes = file.Attributes.ToString();
                            fileCreationTime = file.CreationTime;
                            fileLastAccessTime = file.LastAccessTime;
                            fileLastWriteTime = file.LastWriteTime;
                        }
                        else
                        {
                            WIN32_FIND_DATA fd;
                            fileSize = GetFindFileSize(filePath, out fd);
                            fileAttributes = fd.dwFileAttributes.ToString();
                            fileCreationTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftCreationTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftCreationTime.dwLowDateTime);
                            fileLastAccessTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftLastAccessTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftLastAccessTime.dwLowDateTime);
                            fileLastWriteTime = DateTime.FromFileTime(
                                                                  (((Int64)fd.ftLastWriteTime.dwHighDateTime) << 32)
                                                                      | (uint)fd.ftLastWriteTime.dwLowDateTime);
                        }

                        // The bounds are named in reverse. toSize is the lower limit and fromSize
                        // the upper; the band holds toSize but not fromSize, as the sizes tab
                        // counts it. If toSize is greater than fromSize, no row is added.
                        if (fileSize >= toSize && fileSize < fromSize)
                        {
                            // Rows are filled by position, in the same column order as the other
                            // queries.
                            DataRow dr = dt.NewRow();
                            dr[0] = file.Name;

                            filePath = filePath.Remove(filePath.LastIndexOf(file.Name));
                            dr[1] = filePath;

                            dr[2] = file.Extension.ToUpper().TrimStart(new Char[] { '.' }) + " file";

                            dr[3] = ToFileSize(fileSize);
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));

                            dr[5] = fileLastWriteTime;
                            dr[6] = fileAttributes;
                            dr[7] = fileCreationTime;
                            dr[8] = fileLastAccessTime;

                            dr[9] = fileSize;
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);

                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Logged, not rethrown; rows added before the failure are still returned.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("GetFilesOfAttribute", exc, false);
            }
            return dt;
        }

        /// <summary>
        /// Lists the scanned files under a folder at any depth. No disk walk happens here: the
        /// method filters the already collected AllFilesInfo by path text. Each file has its own
        /// try, so a file that throws is skipped and the scan goes on. Only a failure of the
        /// enumeration itself reaches the outer catch.
        /// </summary>
        public DataTable GetAllFilesRecursively(string path)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILENAME, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_FILEPATH, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_EXTENSION, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_ON_DISK, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_MODIFIED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ATTRIBUTE, Type.GetType("System.String"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_CREATED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACCESSED, Type.GetType("System.DateTime"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_SIZE_IN_BYTES, Type.GetType("System.Int64"));
            dt.Columns.Add(cFilePropertiesConstants.FILE_PROP_KEY_ACTUAL_SIZE_ON_DISK, Type.GetType("System.Int64"));

            Int64 clusterSize = CalculateClusterSize();

            try
            {
                string fileAttributes;
                DateTime fileCreationTime;
                DateTime fileLastAccessTime;
                DateTime fileLastWriteTime;
                foreach (FileInfo file in AllFilesInfo)
                {
                    try
                    {
                        // A null entry is skipped before its path is read.
                        if (file == null)
                        {
                            continue;
                        }
                        string filePath = string.Empty; ;

                        FieldInfo fi = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.Instance | BindingFlags.NonPublic);
                        filePath = fi.GetValue(file).ToString();

                        fi = null;

                        // The folder is matched with a separator after it, so a sibling folder
                        // whose name starts the same is left out. Matching is case-sensitive.
                        if (filePath.Contains(path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                        {
                            // Because the test is a substring match, files in subfolders at any
                            // depth pass it: "C:\data" becomes "C:\data\", which takes both
                            // "C:\data\a.txt" and "C:\data\sub\b.txt".
                            long fileSize = 0;

                            if (file.Exists)
                            {
                                fileSize = file.Length;
                                fileAttributes = file.Attributes.ToString();
                                fileCreationTime = file.CreationTime;
                                fileLastAccessTime = file.LastAccessTime;
                                fileLastWriteTime = file.LastWriteTime;
                            }
                            else
                            {
                                WIN32_FIND_DATA fd;
                                fileSize = GetFindFileSize(filePath, out fd);
                                fileAttributes = fd.dwFileAttributes.ToString();
                                fileCreationTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftCreationTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftCreationTime.dwLowDateTime);
                                fileLastAccessTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftLastAccessTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftLastAccessTime.dwLowDateTime);
                                fileLastWriteTime = DateTime.FromFileTime(
                                                                      (((Int64)fd.ftLastWriteTime.dwHighDateTime) << 32)
                                                                          | (uint)fd.ftLastWriteTime.dwLowDateTime);
                            }

                            DataRow dr;
                            dr = dt.NewRow();
                            dr[0] = file.Name;

                            // Folder part of the path, cut at the last occurrence of the file name
                            // as in the other queries. If the name is missing, Remove throws and
                            // the per-file catch drops the row.
                            dr[1] = filePath.Remove(filePath.LastIndexOf(file.Name));
                            dr[2] = file.Extension.ToUpper().TrimStart(new Char[] { '.' }) + " file";

                            dr[3] = ToFileSize(fileSize);
                            dr[4] = ToFileSize(clusterSize * ((fileSize + clusterSize - 1) / clusterSize));
                            dr[5] = fileLastWriteTime;

                            dr[6] = fileAttributes;
                            dr[7] = fileCreationTime;
                            dr[8] = fileLastAccessTime;

                            dr[9] = fileSize;
                            dr[10] = clusterSize * ((fileSize + clusterSize - 1) / clusterSize);


                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                        // Skips this file without logging, so a failing file simply does not
                        // appear in the table.
                        continue;
                    }
                    fileAttributes = null;
                }
            }
            catch (Exception exc)
            {
                // Reached only when the enumeration itself fails; the exception is logged and the
                // rows gathered so far are returned.
                DiskAnalyzerPro.cGlobalSettings.oLogger.WriteLogException("GetAllFilesRecursively", exc, false);
            }
            return dt;
        }
    }
}
