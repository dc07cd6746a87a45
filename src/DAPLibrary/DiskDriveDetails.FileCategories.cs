/*
 * Sorts the scanned file list held in AllFilesInfo into categories. Each method returns a new list
 * of the entries that pass one test: a size threshold, zero length, no extension, or an extension
 * found in a per-user registry value. Every method first fills AllFilesInfo from
 * CustomTypesReport.CustomFormFileInfos when it is still null, so the first call sets the shared
 * list that all later calls reuse. The extension filters open the same registry subkey, read their
 * own value, strip leading asterisks, lower-case and split it, then compare it with each file's
 * lower-cased Extension. GetOtherFiles removes a caller-supplied list from AllFilesInfo and
 * returns what remains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DiskAnalyzerPro;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace DAPLibrary
{
    public partial class DiskDriveDetails
    {
        #region Filtered_Files_Regeon

        /// <summary>
        ///     Lists without the specified parameters in the FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetBiggestFiles()
        {
            // Threshold in bytes used when no filter text is set. With this default a file of
            // 20,000,000 bytes or more is kept, and a file of 19,999,999 bytes is left out.
            long SizeToFilter = 20000000L; //Default

            // A null or empty filter keeps the default. Any other text is turned into a byte count
            // by ToBytes, and that result replaces the default outright.
            if (BigFileSizeFilterValue != null && BigFileSizeFilterValue != "")
            {
                SizeToFilter = ToBytes(BigFileSizeFilterValue);
            }

            var FilteredFilesList = new List<FileInfo>();
            // Lazy fill of the shared list. The first filter call that finds AllFilesInfo null
            // copies the reference from CustomTypesReport, and later calls to this or any other
            // filter work on that same list instead of reloading it.
            if (AllFilesInfo == null)
            {

                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            // An empty scanned list skips the loop, so the method returns an empty list rather
            // than null.
            if (AllFilesInfo.Count > 0)
            {
                foreach (var tempfileinfo in AllFilesInfo)
                {
                    // Null entries in the scanned list are skipped and never reach the result.
                    if (tempfileinfo != null)
                    {
                        Int64 length = 0;
                        // Exists is checked first because FileInfo.Length throws
                        // FileNotFoundException for a file it cannot find. In that case the size
                        // comes from the branch below instead.
                        if (tempfileinfo.Exists)
                        {
                            length = tempfileinfo.Length;
                        }
                        else
                        {
                            // For a file that FileInfo reports as missing, the path is read by
                            // reflection from a non-public instance field of FileSystemInfo. The
                            // field name comes from the string table, and its text is passed to
                            // GetFindFileSize.
                            var fieldInfo = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.NonPublic | BindingFlags.Instance);
                            var fileName = fieldInfo.GetValue(tempfileinfo).ToString();

                            WIN32_FIND_DATA data;
                            // GetFindFileSize supplies the length used for the threshold test. It
                            // also fills the WIN32_FIND_DATA out value, which this method does not
                            // read further.
                            length = GetFindFileSize(fileName, out data);
                        }

                        // The comparison is inclusive, so a file exactly at the threshold counts
                        // as big.
                        if (length >= SizeToFilter)
                        {
                            FilteredFilesList.Add(tempfileinfo);
                        }
                    }
                }
            }

            // Entries are appended in the order they are visited, so the result keeps the order of
            // AllFilesInfo.
            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetVideoFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {

                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                // Starts empty so that, when the registry subkey is absent, no extension matches
                // and the method returns an empty list instead of failing.
                var videofileslist = new List<string>();
                // The per-user subkey is opened with write access. OpenSubKey returns null when
                // the subkey does not exist, and the next check handles that case.
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // The value name is a resource string looked up by key. A missing value yields
                    // string.Empty through the default argument, and Convert.ToString turns
                    // whatever type is stored into text.
                    var videofiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(75620)), string.Empty));
                    // TrimStart removes asterisks only at the very start of the whole string, not
                    // at the start of each entry. Every later entry must therefore already be in
                    // the form the Extension property reports.
                    videofiles = videofiles.TrimStart('*');
                    // Lower-casing both sides makes the match case-insensitive, and
                    // RemoveEmptyEntries drops blanks left by doubled or trailing separators.
                    // Example: Clip.MP4 has Extension .MP4, lowered to .mp4, so it is kept only if
                    // the split list holds exactly .mp4.
                    videofileslist = videofiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // List.Contains is a whole-string ordinal match on the last extension only, so
                    // a file named archive.tar.gz is tested on .gz alone.
                    if (Fileinfo != null && videofileslist.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }
            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetCompressedFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var compressedfileslist = new List<string>();
                // This is the same subkey the other extension filters use. Each call reopens it
                // and rereads the value, so registry edits take effect on the next call with no
                // cache in between.
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Reads the compressed-file value through its own resource key. The trimming,
                    // lower-casing and splitting that follow match the video filter step for step.
                    var compressedfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(74408)), string.Empty));
                    compressedfiles = compressedfiles.TrimStart('*');
                    compressedfileslist = compressedfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // The category lists are read independently, so a file whose extension appears
                    // under several categories' values is returned by each of those methods.
                    if (Fileinfo != null && compressedfileslist.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }
            }
            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetAudioFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var AudiofilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Audio extensions come from their own value. An empty or missing value leaves
                    // the list empty after the split, so nothing matches and the result is empty.
                    var audiofiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(75424)), string.Empty));
                    audiofiles = audiofiles.TrimStart('*');
                    AudiofilesList = audiofiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // The null check comes first so that Extension is never read on a null entry.
                    if (Fileinfo != null && AudiofilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetImageFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var ImagefilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Image extensions value. If the stored string holds only asterisks, the trim
                    // leaves it empty and no image files are returned.
                    var imgfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(75228)), string.Empty));
                    imgfiles = imgfiles.TrimStart('*');
                    ImagefilesList = imgfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // The result holds the same FileInfo instances as AllFilesInfo, in the same
                    // order, which lets GetOtherFiles later remove them by reference.
                    if (Fileinfo != null && ImagefilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetExeFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                // Despite its name, this list holds the extensions read from the executable value
                // just below. It stays empty when the subkey cannot be opened.
                var ImagefilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Reads the executable-extension value through its own resource key.
                    var exefiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(89308)), string.Empty));
                    exefiles = exefiles.TrimStart('*');
                    ImagefilesList = exefiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // Only the extension decides membership, so a file's content or attributes
                    // play no part in whether it is counted here.
                    if (Fileinfo != null && ImagefilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetDocFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var ImagefilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Document extensions value, split with the same separator from the string
                    // table as every other category.
                    var docfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(89472)), string.Empty));
                    docfiles = docfiles.TrimStart('*');
                    ImagefilesList = docfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    if (Fileinfo != null && ImagefilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetIsoFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var ImagefilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Value for this filter, read through its own resource key. Its entries are
                    // trimmed, lowered and matched exactly like the other categories.
                    var isofiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(89688)), string.Empty));
                    isofiles = isofiles.TrimStart('*');
                    ImagefilesList = isofiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // A file is added once per appearance in AllFilesInfo, so a FileInfo listed
                    // twice in the scanned list appears twice here as well.
                    if (Fileinfo != null && ImagefilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetSrcCodeFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var SrcCodefilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Source-code extensions value. Surrounding spaces are not trimmed from
                    // entries, so an entry stored with a space next to the separator will not
                    // equal any Extension.
                    var SrcCodefiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(89828)), string.Empty));
                    SrcCodefiles = SrcCodefiles.TrimStart('*');
                    SrcCodefilesList = SrcCodefiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // A file whose name has no dot has an empty Extension. It never matches here,
                    // because RemoveEmptyEntries keeps empty strings out of the list.
                    if (Fileinfo != null && SrcCodefilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetTxtFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var txtfilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Text-file extensions value, read fresh from the registry on every call.
                    var srctxtfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(90170)), string.Empty));
                    srctxtfiles = srctxtfiles.TrimStart('*');
                    txtfilesList = srctxtfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // The comparison uses the lowered Extension, which includes the leading dot,
                    // so list entries without the dot never match.
                    if (Fileinfo != null && txtfilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetDBFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var dbfilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Database extensions value, parsed the same way as the other categories.
                    var dbfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(90308)), string.Empty));
                    dbfiles = dbfiles.TrimStart('*');
                    dbfilesList = dbfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // Files that pass are returned as the original instances from the shared list.
                    if (Fileinfo != null && dbfilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetJunkFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var junkfilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Junk extensions value, read through its own resource key. The result depends
                    // only on the extension, never on file age or location.
                    var junkfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(74624)), string.Empty));
                    junkfiles = junkfiles.TrimStart('*');
                    junkfilesList = junkfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // An empty junk list, from a missing subkey or value, yields an empty result.
                    if (Fileinfo != null && junkfilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetFontFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var fontfilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // Font extensions value, parsed the same way as the other categories.
                    var fontfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(90826)), string.Empty));
                    fontfiles = fontfiles.TrimStart('*');
                    fontfilesList = fontfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // Matching follows the same ordinal, lower-cased rule as every other extension
                    // filter here.
                    if (Fileinfo != null && fontfilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetNoExtensionFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                foreach (var Fileinfo in AllFilesInfo)
                {
                    // Extension is an empty string when the file name has no dot, so a name like
                    // README qualifies and notes.txt does not. This test needs no registry lookup.
                    if (Fileinfo != null && Fileinfo.Extension == "")
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }
            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetCadFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {
                var fontfilesList = new List<string>();
                var hkcucdfilter = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226), true);
                if (hkcucdfilter != null)
                {
                    // CAD extensions value. It is stored in the list named for fonts, which here
                    // holds only the CAD entries.
                    var cadfiles =
                        Convert.ToString(hkcucdfilter.GetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(91026)), string.Empty));
                    cadfiles = cadfiles.TrimStart('*');
                    fontfilesList = cadfiles.ToLower().Split(new[] { StringTable.StringLookup.GetString(152082) }, StringSplitOptions.RemoveEmptyEntries).ToList();
                }

                foreach (var Fileinfo in AllFilesInfo)
                {
                    // Kept files are the original instances, in scan order.
                    if (Fileinfo != null && fontfilesList.Contains(Fileinfo.Extension.ToLower()))
                    {
                        FilteredFilesList.Add(Fileinfo);
                    }
                }

                // Clearing the local list only drops this reference before the method returns. The
                // result is unaffected.
                fontfilesList = null;
            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetZeroSizeFiles()
        {
            var FilteredFilesList = new List<FileInfo>();
            if (AllFilesInfo == null)
            {
                AllFilesInfo = CustomTypesReport.CustomFormFileInfos;
            }
            if (AllFilesInfo.Count > 0)
            {

                foreach (var tempfileinfo in AllFilesInfo)
                {
                    if (tempfileinfo != null)
                    {
                        Int64 length = 0;
                        if (tempfileinfo.Exists)
                        {
                            length = tempfileinfo.Length;
                        }
                        else
                        {
                            // As in GetBiggestFiles, a file that FileInfo no longer sees is
                            // measured through GetFindFileSize, using the path from the non-public
                            // field.
                            var fieldInfo = typeof(FileSystemInfo).GetField(StringTable.StringLookup.GetString(87196), BindingFlags.NonPublic | BindingFlags.Instance);
                            var fileName = fieldInfo.GetValue(tempfileinfo).ToString();

                            WIN32_FIND_DATA data;
                            length = GetFindFileSize(fileName, out data);
                        }

                        // Only an exact length of zero qualifies. For a missing file, whatever
                        // GetFindFileSize returns decides whether that file is listed here.
                        if (length == 0)
                        {
                            FilteredFilesList.Add(tempfileinfo);
                        }
                    }
                }
            }

            return FilteredFilesList;
        }

        /// <summary>
        ///     Lists without the specified parameters in the given FileInfo list to be removed from
        /// </summary>
        /// <returns>File List</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<FileInfo> GetOtherFiles(List<FileInfo> ListToBeRemoved)
        {
            // Starts from the shared AllFilesInfo reference and does not fill it from
            // CustomTypesReport first, so it depends on an earlier filter call or other code
            // having set the field.
            var filteredFilesList = AllFilesInfo;

            try
            {
                // Except compares FileInfo objects by reference, so only the exact instances
                // returned by the filters are removed. It also collapses repeated instances, and
                // ToList builds a new list. Example: with five scanned files, two of which
                // GetVideoFiles returned, passing that list yields the other three.
                filteredFilesList = (from datafile in filteredFilesList
                                     select datafile).Except(ListToBeRemoved).ToList();
            }
            catch (Exception ex)
            {
                // If the query throws, for instance because ListToBeRemoved or AllFilesInfo is
                // null, the error is logged without being rethrown and execution continues to the
                // return.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(152090), ex, false);
            }

            // After a failure this is AllFilesInfo itself, not a copy, so a caller that changes
            // the returned list also changes the shared field. On success it is a separate list.
            return filteredFilesList;
        }

        #endregion
    }
}
