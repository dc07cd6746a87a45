/*
 * Supports drive analysis in DiskDriveDetails in several parts: it sets up shared static flags,
 * turns a user-entered file mask into a compiled case-insensitive regex, and fills file lists from
 * a live drive scan or from a backup index. Small context objects push the current directory or
 * file path onto the main progress form's label. The native structs mirror Win32 layouts for shell
 * icon lookup and file enumeration. The one-line static helpers read DataRow columns, filter
 * FileInfo objects and key files by name, name and size, or name and creation time, where a group
 * of more than one marks duplicates.
 */
using DiskAnalyzerPro;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region visualstudiosucks

        /// <summary>
        /// Loads the footer unit text from the string table and starts both flags as false, before
        /// any static member of the class is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DiskDriveDetails()
        {
            FooterDisplayUnit = StringTable.StringLookup.GetString(10620);
            ExPathsFunctionExecuted = false;
            ifWinXp64Bit = false;
        }
    #endregion

        /// <summary>
        /// Builds filename-matching regexes from masks; the three helper regexes and the suffix are
        /// assigned only in the static constructor and then shared by every FromMask call.
        /// </summary>
        internal static class PatternHelper
        {
            private static Regex ExactMatchPattern;
            private static Regex InvalidMaskPattern;
            private static Regex ExtensionPattern;
            private static string ExtensionSuffix;
            /// <summary>
            /// Validates the mask, decides whether ExtensionSuffix is appended, then escapes the
            /// mask and rewrites it into a regex string framed by a fixed prefix and closing text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Regex FromMask(string mask)
            {
                // The exception carries no parameter name, unlike the string-table messages used
                // for the other rejections.
                if (mask == null)
                {
                    throw new ArgumentNullException();
                }
                // Trimming comes before the length check, so a mask of only spaces is rejected as
                // empty rather than reaching InvalidMaskPattern.
                mask = mask.Trim();
                if (mask.Length == 0)
                {
                    throw new ArgumentException(StringTable.StringLookup.GetString(159542));
                }
                if (InvalidMaskPattern.IsMatch(mask))
                {
                    throw new ArgumentException(StringTable.StringLookup.GetString(159580));
                }
                bool hasExtension = ExtensionPattern.IsMatch(mask);
                bool skipSuffix = false;
                // An exact-match mask never gets the suffix; otherwise the suffix is kept only
                // when group 1 of ExtensionPattern captures exactly three characters, e.g. a
                // three-character capture keeps it while two or four characters skip it.
                if (ExactMatchPattern.IsMatch(mask))
                {
                    skipSuffix = true;
                }
                else
                {
                    if (hasExtension)
                    {
                        skipSuffix = !(ExtensionPattern.Match(mask).Groups[1].Length == 3);
                    }
                }
                // Escaping first makes every regex metacharacter in the mask literal, so the two
                // replacements below work on the escaped form, not on the raw mask.
                string pattern = Regex.Escape(mask);
                pattern = StringTable.StringLookup.GetString(159656) + Regex.Replace(pattern, StringTable.StringLookup.GetString(159662), StringTable.StringLookup.GetString(159674));
                pattern = Regex.Replace(pattern, StringTable.StringLookup.GetString(159682), StringTable.StringLookup.GetString(159694));
                // The suffix needs both conditions: an extension was found and skipSuffix stayed
                // false; the closing text after it is always appended.
                if (!skipSuffix)
                {
                    if (hasExtension)
                    {
                        pattern += ExtensionSuffix;
                    }
                }
                pattern += StringTable.StringLookup.GetString(159700);
                // Each call compiles a new Regex, which costs time up front, so one result per
                // mask is cheaper than a call per file.
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                return regex;
            }
            /// <summary>
            /// Runs before the first use of PatternHelper, so FromMask always finds its helper
            /// regexes and suffix assigned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static PatternHelper()
            {
                ExactMatchPattern = new Regex(StringTable.StringLookup.GetString(159706), RegexOptions.Compiled);
                InvalidMaskPattern = new Regex(StringTable.StringLookup.GetString(159714), RegexOptions.Compiled);
                ExtensionPattern = new Regex(StringTable.StringLookup.GetString(159736), RegexOptions.Compiled);
                ExtensionSuffix = StringTable.StringLookup.GetString(159780);
            }
        }
        /// <summary>
        /// SHGetFileInfo fills the SHFILEINFO passed by reference, with fileInfoSize as that
        /// struct's byte size; a returned hIcon is an unmanaged handle that DestroyIcon releases.
        /// </summary>
        private class IconNative
        {
            [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
            public static extern IntPtr SHGetFileInfo(string path, uint fileAttributes, ref DiskDriveDetails.SHFILEINFO fileInfo, uint fileInfoSize, uint flags);

            [DllImport("user32.dll", EntryPoint = "DestroyIcon")]
            public static extern int DestroyIcon(IntPtr iconHandle);
        }
        /// <summary>
        /// Owner and DrivePath must be set before Scan; Scan replaces FilePaths with the scanner's
        /// result and adds files to Owner.AllFilesInfo.
        /// </summary>
        private sealed class DriveBrowseWorker
        {
            public List<string> FilePaths;

            public DiskDriveDetails Owner;

            public string DrivePath;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Scan()
            {
                BackupScanner.PCScanner scanner = new BackupScanner.PCScanner();           
                FilePaths = scanner.ScanDrive(DrivePath);
                FileInfo file;
                // Each path has its own try, so a path the FileInfo constructor rejects (invalid
                // characters, too long) is logged and the loop moves on to the next path.
                foreach (string path in FilePaths)
                {
                    try
                    {
                        file = new FileInfo(path);
                        if (file == null)
                        {
                            continue;
                        }
                        // Only paths that exist when checked are added, so files removed since the
                        // scan are dropped.
                        if (file.Exists)
                        {
                            Owner.AllFilesInfo.Add(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(180862), ex, false);
                    }
                }
            }
        }
        /// <summary>
        /// SourcePath must be set before LoadIndex; the index is written straight into BackupIndex
        /// through the out argument.
        /// </summary>
        private sealed class ArchiveLoadContext
        {
            public BackupScanner.SerializableDictionary<string, List<BackupScanner.cFileItem>> BackupIndex;

            public string SourcePath;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void LoadIndex()
            {
                // Failures are logged and not rethrown, so callers learn of a failed load only
                // from the state of BackupIndex.
                try
                {
                    MftBackup.BackupIndexer newIndexer = new MftBackup.BackupIndexer();
                    MftBackup.BackupIndexer indexer = newIndexer;
                    string path = SourcePath;
                    string[] patterns = new string[1];
                    patterns[0] = StringTable.StringLookup.GetString(49572);
                    indexer.BuildBackupIndex(path, patterns, out BackupIndex);
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(180968), ex, false);
                }
            }
        }
        /// <summary>
        /// Shows CurrentDirectory on the progress form's file label; nothing is shown while
        /// ScanControl.IsEnabled is true or when no progress form exists.
        /// </summary>
        private sealed class DirectoryProgressContext
        {
            public DirectoryInfo CurrentDirectory;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReportProgress()
            {
                if (ScanControl.IsEnabled)
                {
                    return;
                }
                if (DiskAnalyzerPro.Program.oMainReference.progressForm == null)
                {
                    return;
                }
                // A PathTooLongException leaves the label as it was; any other exception is logged
                // and the assignment is tried once more, and a second failure propagates to the
                // caller.
                try
                {
                    Program.oMainReference.progressForm.lblFileName.Text = CurrentDirectory.FullName;
                }
                catch (PathTooLongException)
                {
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(181098), ex, false);
                    Program.oMainReference.progressForm.lblFileName.Text = CurrentDirectory.FullName;
                }
            }
        }
        /// <summary>
        /// Holds the FileInfo by reference for FileProgressFallbackContext, so ReportProgress shows
        /// whatever file is stored here when it runs.
        /// </summary>
        private sealed class FileCaptureState
        {
            public FileInfo CurrentFile;
        }
        /// <summary>
        /// Unlike the directory version, a path too long for FullName falls back to the plain
        /// FilePath string, so the label still changes.
        /// </summary>
        private sealed class FileProgressFallbackContext
        {
            public DiskDriveDetails.FileCaptureState FileCapture;

            public string FilePath;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReportProgress()
            {
                if (ScanControl.IsEnabled)
                {
                    return;
                }
                if (DiskAnalyzerPro.Program.oMainReference.progressForm == null)
                {
                    return;
                }
                try
                {
                    Program.oMainReference.progressForm.lblFileName.Text = FileCapture.CurrentFile.FullName;
                }
                catch (PathTooLongException)
                {
                    Program.oMainReference.progressForm.lblFileName.Text = FilePath;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(181098), ex, false);
                    Program.oMainReference.progressForm.lblFileName.Text = FileCapture.CurrentFile.FullName;
                }
            }
        }
        /// <summary>
        /// Holder shared by reference with FileInfoProgressContext, which reads SourceFile at
        /// report time.
        /// </summary>
        private sealed class FileInfoContext
        {
            public FileInfo SourceFile;
        }
        /// <summary>
        /// Same early returns and fallback order as FileProgressFallbackContext, but reads the file
        /// from a FileInfoContext.
        /// </summary>
        private sealed class FileInfoProgressContext
        {
            public DiskDriveDetails.FileInfoContext FileHolder;

            public string FilePath;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReportProgress()
            {
                if (ScanControl.IsEnabled)
                {
                    return;
                }
                if (DiskAnalyzerPro.Program.oMainReference.progressForm == null)
                {
                    return;
                }
                try
                {
                    Program.oMainReference.progressForm.lblFileName.Text = FileHolder.SourceFile.FullName;
                }
                catch (PathTooLongException)
                {
                    Program.oMainReference.progressForm.lblFileName.Text = FilePath;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(181098), ex, false);
                    Program.oMainReference.progressForm.lblFileName.Text = FileHolder.SourceFile.FullName;
                }
            }
        }
        /// <summary>
        /// Field order and the fixed 260- and 80-character buffers give the layout that
        /// SHGetFileInfo writes into.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
        /// <summary>
        /// Unicode layout matching the native find-data record; the file size is split across two
        /// 32-bit fields, so size = ((long)nFileSizeHigh &lt;&lt; 32) | nFileSizeLow, e.g. high 1
        /// and low 0 gives 4,294,967,296 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public FileAttributes dwFileAttributes;
            public System.Runtime.InteropServices.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string cFileName;

            /// <summary>
            /// Holds the short alternate name in a fixed 14-character buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string cAlternate;
        }
        /// <summary>
        /// Reads one string column from a row; Field&lt;string&gt; returns null for a DBNull value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadStringColumn(DataRow row)
        {
            return row.Field<string>(StringTable.StringLookup.GetString(108492));
        }
        /// <summary>
        /// Count() walks the whole group; groups with a single row are not counted as duplicates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasMultipleRows(IGrouping<string, DataRow> group)
        {
            return group.Count<DataRow>() > 1;
        }
        /// <summary>
        /// Field&lt;long&gt; throws InvalidCastException when the column holds DBNull, and the same
        /// holds for ReadRowLongB and ReadRowLongC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ReadRowLongA(DataRow row)
        {
            return row.Field<long>(StringTable.StringLookup.GetString(38092));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ReadRowLongB(DataRow row)
        {
            return row.Field<long>(StringTable.StringLookup.GetString(40306));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long ReadRowLongC(DataRow row)
        {
            return row.Field<long>(StringTable.StringLookup.GetString(40332));
        }
        /// <summary>
        /// The null test short-circuits, so Exists is never read on a null reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsExistingFile(FileInfo file)
        {
            return file != null && file.Exists;
        }
        /// <summary>
        /// Keys files by name alone, so files with equal names in different folders land in one
        /// group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFileName(FileInfo file)
        {
            return file.Name;
        }
        /// <summary>
        /// A name group of two or more files marks those files as duplicates by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasDuplicateNames(IGrouping<string, FileInfo> group)
        {
            return group.Count<FileInfo>() > 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasExistingFile(FileInfo file)
        {
            return file != null && file.Exists;
        }
        /// <summary>
        /// Two files share a key only when both name and length match; reading Length throws
        /// FileNotFoundException for a file that is gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Dimensions.NamedLength<string, long> ToNameSizePair(FileInfo file)
        {
            return new Dimensions.NamedLength<string, long>(file.Name, file.Length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasDuplicateNameSize(IGrouping<Dimensions.NamedLength<string, long>, FileInfo> group)
        {
            return group.Count<FileInfo>() > 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPresentFile(FileInfo file)
        {
            return file != null && file.Exists;
        }
        /// <summary>
        /// Keys on name plus creation time, so equal names created at different times stay in
        /// separate groups.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTypes.NamedTimestamp<string, DateTime> ToNameCreationPair(FileInfo file)
        {
            return new DateTypes.NamedTimestamp<string, DateTime>(file.Name, file.CreationTime);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasDuplicateNameCreated(IGrouping<DateTypes.NamedTimestamp<string, DateTime>, FileInfo> group)
        {
            return group.Count<FileInfo>() > 1;
        }
        /// <summary>
        /// Unlike IsPresentFile, there is no null test here, so a null element throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FileExists(FileInfo file)
        {
            return file.Exists;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static long GetFileLength(FileInfo file)
        {
            return file.Length;
        }
        /// <summary>
        /// Checks the reference only and does not touch the disk, so a file that no longer exists
        /// still passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFileAssigned(FileInfo file)
        {
            return !(file == null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetCreationTime(FileInfo file)
        {
            return file.CreationTime;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFileReference(FileInfo file)
        {
            return !(file == null);
        }
        /// <summary>
        /// Reads the last write time, which, like CreationTime and LastAccessTime, is given in
        /// local time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetLastWriteTime(FileInfo file)
        {
            return file.LastWriteTime;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsFileNotNull(FileInfo file)
        {
            return !(file == null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime GetLastAccessTime(FileInfo file)
        {
            return file.LastAccessTime;
        }
        /// <summary>
        /// A folder with no parent counts as the root of its tree.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsRootFolder(FolderInfo folder)
        {
            return folder.parent == null;
        }

    }
}
