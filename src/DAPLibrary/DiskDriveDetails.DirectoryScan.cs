/*
 * Builds FolderInfo trees of sizes, counts and timestamps by walking a directory tree. There are
 * two variants: a plain scan and one that keeps only the files passing the CustomFileSearch
 * settings. Each root method reads the cluster size once and calls its recursive directory method
 * for every subfolder not listed in ExPaths. Every level adds its children's totals to its own,
 * and file lists are first narrowed by the Exfiles patterns through FindFilesEmulator. Every
 * method checks ScanControl.IsEnabled on entry, and the recursive ones share the processedCount
 * field, which triggers a progress report on the UI thread every 108 files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DAPLibrary;
using DiskAnalyzerPro;
using DiskAnalyzerPro.Forms;

namespace DAPLibrary
{
    /* This class is used for getting the entire details about the file system of drive.
     */
    public partial class DiskDriveDetails
    {
        // This method gets the details of root directory
        public FolderInfo getAllDetailsOfRootDirectory(string path)
        {
            // The result is created before the ScanControl check, so a stopped scan still hands
            // the caller a non-null, empty object. A missing directory returns null instead.
            FolderInfo folderInfo = new FolderInfo();
            // When the scan has been cancelled, an empty result is returned before any disk
            // access.
            if (ScanControl.IsEnabled) return folderInfo;
            // The cluster size is read once here and passed down the whole recursion, so every
            // file in the tree is rounded to the same allocation unit.
            long ccnNodeSize = CalculateClusterSize();
            // The trailing backslash turns a drive such as "C:" into its root "C:\". Without it,
            // "C:" means the current directory on that drive. A separator already there is not
            // doubled, since "/" + "\" reads as a network path under Mono.
            path = path.TrimEnd('\\', '/') + @"\";

            DirectoryInfo dirInfoOfRoot = new DirectoryInfo(path);
            // A path that does not exist yields null, unlike the empty object returned when
            // ScanControl.IsEnabled is set, so callers can tell the two cases apart.
            if (!dirInfoOfRoot.Exists) return null;

            folderInfo.name = dirInfoOfRoot.FullName;
            folderInfo.displayName = dirInfoOfRoot.Name;
            folderInfo.createdDate = dirInfoOfRoot.CreationTime;
            folderInfo.lastModified = dirInfoOfRoot.LastWriteTime;
            folderInfo.lastAccessedDate = dirInfoOfRoot.LastAccessTime;
            folderInfo.attributes = dirInfoOfRoot.Attributes.ToString();
            folderInfo.sidName = null;

            // A drive root has no parent, so for "C:\" the parent field keeps its default value.
            if (dirInfoOfRoot.Parent != null)
            {
                folderInfo.parent = dirInfoOfRoot.Parent.FullName;
            }

            // Loop through them to see if they have any other directories
            try
            {
                foreach (DirectoryInfo directory in dirInfoOfRoot.GetDirectories())
                {
                    bool isExcludePath = false;
                    if (!string.IsNullOrEmpty(ExPaths))
                    {
                        // ExPaths is split again for every subfolder. Entries are ';'-separated,
                        // and empty entries from ";;" or a trailing ';' are dropped.
                        string[] sPaths = ExPaths.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < sPaths.Count(); i++)
                        {
                            // The match is an exact, case-sensitive string comparison with
                            // FullName. "C:\Temp" excludes only a folder whose FullName is exactly
                            // "C:\Temp", not "c:\temp" and not "C:\Temp\".
                            if (directory.FullName == sPaths[i])
                            {
                                isExcludePath = true;
                                break;
                            }
                        }
                        if (isExcludePath)
                        {
                            continue;
                        }
                    }

                    // The direct child is counted here, and its own descendant count is added
                    // below. If folder A holds B and C, A reports 2, and the root adds 1 + 2 = 3.
                    folderInfo.noOfFolders++;
                    FolderInfo subFolderInfo = getDirectoryInfo(directory, ccnNodeSize);
                    // getDirectoryInfo returns null only for a null argument, so this check passes
                    // for every folder enumerated here.
                    if (subFolderInfo != null)
                    {
                        folderInfo.foldersInfo.Add(subFolderInfo);
                        folderInfo.sizeInBytes += subFolderInfo.sizeInBytes;
                        folderInfo.sizeOnDiskInBytes += subFolderInfo.sizeOnDiskInBytes;
                        folderInfo.noOfFiles += subFolderInfo.noOfFiles;
                        folderInfo.noOfFolders += subFolderInfo.noOfFolders;
                    }
                    subFolderInfo = null;
                }
            }
            catch (UnauthorizedAccessException) { return folderInfo; }
            catch (Exception exp)
            { cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getAllDetailsOfRootDirectory()", exp, false); }
            // Now find all the files in the current directory
            // GetFiles() method returns all the file in the current directory.
            FileInfo[] files = dirInfoOfRoot.GetFiles();

            if (!string.IsNullOrEmpty(Exfiles))
            {
                string[] sFiles = Exfiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string exfile in sFiles)
                {
                    // Exclusions are applied before sizing, so excluded files add neither bytes
                    // nor count.
                    files = FindFilesEmulator(exfile, files);
                }
            }

            // Loop through them to get the size
            foreach (FileInfo file in files)
            {
                // If the size lookup throws, the catch below logs the error and skips the file, so
                // it adds neither count nor bytes at the root level.
                long sizeInBytes = 0;
                try
                {
                    // A file can be listed by GetFiles yet report Exists as false. In that case
                    // its size is read through FindFirstFile, using the full path stored in
                    // FileSystemInfo's non-public FullPath field.
                    if (file.Exists)
                    {
                        sizeInBytes = file.Length;
                    }
                    else
                    {
                        // GetField with NonPublic and Instance finds the protected FullPath field
                        // declared on FileSystemInfo, which holds the path as the listing produced
                        // it.
                        FieldInfo fi11 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                        string path11 = fi11.GetValue(file).ToString();

                        WIN32_FIND_DATA info;
                        sizeInBytes = GetFindFileSize(path11, out info);
                        fi11 = null;
                    }
                }
                catch (Exception exp)
                {
                    cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getAllDetailsOfRootDirectory()", exp, false);
                    continue;
                }

                // Rounds up to whole clusters. With a 4096-byte cluster, 5000 bytes gives (5000 +
                // 4095) / 4096 = 2 clusters, so 8192. 0 bytes gives 0, and 4096 gives 4096. A
                // positive cluster size is required.
                long sizeOnDiskInBytes = ccnNodeSize * ((sizeInBytes + ccnNodeSize - 1) / ccnNodeSize);

                folderInfo.noOfFiles++;
                folderInfo.filesInfo.Add(file);
                folderInfo.sizeInBytes += sizeInBytes;
                folderInfo.sizeOnDiskInBytes += sizeOnDiskInBytes;
                folderInfo.sizeOfFiles += sizeInBytes;
            }

            files = null;
            dirInfoOfRoot = null;

            return folderInfo;
        }

        // This method gets the details of a directory which is passed
        public FolderInfo getDirectoryInfo(DirectoryInfo di, long clusterSize)
        {
            // A null directory is the only case that returns null. Callers that pass enumerated
            // folders therefore always get an object back.
            if (di == null) return null;

            // The System Volume Information folder is re-created from its full name with a
            // trailing backslash before it is read. The folder's name field is then taken from
            // that new object.
            if (di.Name == "System Volume Information")
            {
                string dirPath = di.FullName + @"\";
                di = new DirectoryInfo(dirPath);                
            }
            FolderInfo folderInfo = new FolderInfo();
            // The check comes after the null test, so a stopped scan returns an empty FolderInfo
            // for every pending subfolder, and the parent's totals stop growing.
            if (ScanControl.IsEnabled) { return folderInfo; }
            List<FileInfo> files1 = new List<FileInfo>();
            List<FolderInfo> foldersInfo = new List<FolderInfo>();

            folderInfo.name = di.FullName;
            folderInfo.displayName = di.Name;
            folderInfo.createdDate = di.CreationTime;
            folderInfo.lastModified = di.LastWriteTime;
            folderInfo.lastAccessedDate = di.LastAccessTime;
            folderInfo.attributes = di.Attributes.ToString();
            folderInfo.sidName = null;

            if (di.Parent != null)
            {
                folderInfo.parent = di.Parent.FullName;
            }
                        
            // Exclude reparse point folders
            if ((di.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint) return folderInfo;

            // Loop through them to see if they have any other directories
            try
            {
                foreach (DirectoryInfo directory in di.GetDirectories())
                {
                    bool isExcludePath = false;
                    // A reparse-point child that has the same name as its parent is skipped
                    // entirely. Other reparse-point children are still counted once in
                    // noOfFolders, but the recursive call returns at the reparse check and adds
                    // nothing else.
                    if ((directory.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                    {
                        if (directory.Name == di.Name) continue;
                    }
                    if (!string.IsNullOrEmpty(ExPaths))
                    {
                        string[] sPaths = ExPaths.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < sPaths.Count(); i++)
                        {
                            if (directory.FullName == sPaths[i])
                            {
                                isExcludePath = true;
                                break;
                            }
                        }
                        if (isExcludePath)
                        {
                            continue;
                        }
                    }
                    folderInfo.noOfFolders++;
                    FolderInfo subFolderInfo = getDirectoryInfo(directory, clusterSize);
                    // No null check is needed here, since the argument is an enumerated, non-null
                    // DirectoryInfo.
                    folderInfo.sizeInBytes += subFolderInfo.sizeInBytes;
                    folderInfo.sizeOnDiskInBytes += subFolderInfo.sizeOnDiskInBytes;
                    folderInfo.noOfFiles += subFolderInfo.noOfFiles;
                    folderInfo.noOfFolders += subFolderInfo.noOfFolders;

                    foldersInfo.Add(subFolderInfo);
                    subFolderInfo = null;
                }
            }
            catch (UnauthorizedAccessException) { return folderInfo; }
            catch (Exception exp)
            { cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getDirectoryInfo()", exp, false); }
            // The collected list is attached only after the loop. A folder left early by the
            // access-denied path does not get it.
            folderInfo.foldersInfo = foldersInfo;

            // Loop through them to get the size
            try
            {
                // One capture object serves the whole folder. Its CurrentFile is reassigned for
                // each file, and each per-file progress context holds a reference to it.
                DiskDriveDetails.FileCaptureState fileCapture = new DiskDriveDetails.FileCaptureState();
                FileInfo[] dirFiles = di.GetFiles();

                // Exclude files
                if (!string.IsNullOrEmpty(Exfiles))
                {
                    string[] sFiles = Exfiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string exfile in sFiles)
                    {
                        // Exclusion patterns are applied before the sizes are summed, so excluded
                        // files add neither bytes nor count, as at the root.
                        dirFiles = FindFilesEmulator(exfile, dirFiles);
                    }
                }
                // An exception from GetFiles or from the exclusion step is logged by the outer
                // catch. The folder then keeps its subfolder totals but lists no files.
                for (int i = 0; i < dirFiles.Length; i++)
                {
                    fileCapture.CurrentFile = dirFiles[i];
                    try
                    {
                        Action action = null;
                        DiskDriveDetails.FileProgressFallbackContext progressContext = new DiskDriveDetails.FileProgressFallbackContext();
                        progressContext.FileCapture = fileCapture;
                        // The file is added to the list before its size is read. A file whose size
                        // lookup throws is still counted in noOfFiles below, but it adds no bytes.
                        files1.Add(fileCapture.CurrentFile);
                        long sizeInBytes = 0;
                        // FilePath stays empty for files that report Exists. It is set only when
                        // the size has to come from FindFirstFile.
                        progressContext.FilePath = string.Empty;
                        if (fileCapture.CurrentFile.Exists)
                        {
                            sizeInBytes = fileCapture.CurrentFile.Length;
                        }
                        else
                        {
                            // Same reflection lookup as at the root. GetFindFileSize returns 0
                            // when the lookup fails or the entry is a directory.
                            FieldInfo fullPathField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                            progressContext.FilePath = fullPathField.GetValue(fileCapture.CurrentFile).ToString();
                            fullPathField = null;
                            WIN32_FIND_DATA findData;
                            sizeInBytes = GetFindFileSize(progressContext.FilePath, out findData);

                        }
                        // Same cluster rounding as at the root. With an 8192-byte cluster, a
                        // 100-byte file takes 8192 bytes on disk.
                        long sizeOnDiskInBytes = clusterSize * ((sizeInBytes + clusterSize - 1) / clusterSize);

                        folderInfo.sizeInBytes += sizeInBytes;
                        folderInfo.sizeOnDiskInBytes += sizeOnDiskInBytes;
                        folderInfo.sizeOfFiles += sizeInBytes;

                        // processedCount is a field shared by every call in the scan, so the count
                        // spans folders. Only the recursive methods increment it; root-level files
                        // are not counted.
                        processedCount++;
                        // Report progress
                        if (processedCount % 108 == 0)
                        {
                            // action is set to null on every iteration, so on each 108th file a
                            // new delegate bound to that file's progress context is created. It is
                            // run on the main form's UI thread.
                            ControlExtensions.UIThread(Program.oMainReference, action == null ? (action = new System.Action(progressContext.ReportProgress)) : action);
                        }
                    }
                    catch (Exception exp)
                    {
                        cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getDirectoryInfo()", exp, false);
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getDirectoryInfo()", exp, false);
            }

            // The file count is added once, from the list built above. That list includes files
            // whose size lookup threw.
            folderInfo.noOfFiles += files1.Count;
            folderInfo.filesInfo = files1;

            files1 = null;
            foldersInfo = null;
            return folderInfo;
        }

        // This method gets the details of root directory
        public FolderInfo getCustomDetailsOfRootDirectory(string path)
        {
            // Unlike getAllDetailsOfRootDirectory, this method uses the path as given, without
            // adding a trailing separator. A bare "C:" therefore refers to the current directory
            // on that drive.
            FolderInfo folderInfo = new FolderInfo();
            if (ScanControl.IsEnabled) return folderInfo;
            long ccnNodeSize = CalculateClusterSize();

            // These are declared without values. The compiler accepts their use below because both
            // branches assign them and the catch leaves the iteration with continue.
            string attributes;
            DateTime createdDate;
            DateTime lastAccessedDate;
            DateTime lastModified;

            DirectoryInfo dirInfoOfRoot = new DirectoryInfo(path);
            if (!dirInfoOfRoot.Exists) return null;
            folderInfo.name = dirInfoOfRoot.FullName;
            folderInfo.displayName = dirInfoOfRoot.Name;
            folderInfo.createdDate = dirInfoOfRoot.CreationTime;
            folderInfo.lastModified = dirInfoOfRoot.LastWriteTime;
            folderInfo.lastAccessedDate = dirInfoOfRoot.LastAccessTime;
            folderInfo.attributes = dirInfoOfRoot.Attributes.ToString();
            folderInfo.sidName = null;

            if (dirInfoOfRoot.Parent != null)
            {
                folderInfo.parent = dirInfoOfRoot.Parent.FullName;
            }

            // Loop through them to see if they have any other directories
            try
            {
                foreach (DirectoryInfo directory in dirInfoOfRoot.GetDirectories())
                {
                    bool isExcludePath = false;
                    if (!string.IsNullOrEmpty(ExPaths))
                    {
                        string[] sPaths = ExPaths.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < sPaths.Count(); i++)
                        {
                            if (directory.FullName == sPaths[i])
                            {
                                isExcludePath = true;
                                break;
                            }
                        }
                        if (isExcludePath)
                        {
                            continue;
                        }
                    }
                    folderInfo.noOfFolders++;
                    // Subfolders go through the custom recursion, so only files that pass the
                    // filters add to the totals.
                    FolderInfo subFolderInfo = getCustomDirectoryInfo(directory, ccnNodeSize);
                    if (subFolderInfo != null)
                    {
                        folderInfo.foldersInfo.Add(subFolderInfo);
                        folderInfo.sizeInBytes += subFolderInfo.sizeInBytes;
                        folderInfo.sizeOnDiskInBytes += subFolderInfo.sizeOnDiskInBytes;
                        folderInfo.noOfFiles += subFolderInfo.noOfFiles;
                        folderInfo.noOfFolders += subFolderInfo.noOfFolders;
                    }
                }
            }
            catch (UnauthorizedAccessException) { return folderInfo; }
            catch (Exception exp)
            { cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getCustomDetailsOfRootDirectory()", exp, false); }
            // Now find all the files in the current directory
            // GetFiles() method returns all the file in the current directory.
            var files = dirInfoOfRoot.GetFiles();

            if (!string.IsNullOrEmpty(Exfiles))
            {
                string[] sFiles = Exfiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string exfile in sFiles)
                {
                    // Excluded files are removed before filtering, so they never reach
                    // MatchesCustomFilters.
                    files = FindFilesEmulator(exfile, files);
                }               
            }

            // Loop through them to get the size
            foreach (FileInfo file in files)
            {
                long sizeInBytes = 0;
                try
                {
                    if (file.Exists)
                    {

                        sizeInBytes = file.Length;
                        attributes = file.Attributes.ToString();
                        createdDate = file.CreationTime;
                        lastAccessedDate = file.LastAccessTime;
                        lastModified = file.LastWriteTime;
                    }
                    else
                    {
                        FieldInfo fi11 = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                        string path11 = fi11.GetValue(file).ToString();

                        WIN32_FIND_DATA info;
                        sizeInBytes = GetFindFileSize(path11, out info);


                        // dwFileAttributes is a FileAttributes value, so ToString gives the same
                        // ", "-separated form as file.Attributes.ToString(). MatchesCustomFilters
                        // splits on that form.
                        attributes = info.dwFileAttributes.ToString();
                        // Rebuilds the 64-bit FILETIME. The cast to uint keeps a low part with its
                        // top bit set from sign-extending over the high bits, so high 1 and low
                        // 0xFFFFFFFF give 0x1FFFFFFFF. FromFileTime then converts these
                        // 100-nanosecond ticks since 1601 UTC to local time.
                        createdDate = DateTime.FromFileTime((((long)info.ftCreationTime.dwHighDateTime << 32) | (uint)info.ftCreationTime.dwLowDateTime));
                        lastAccessedDate = DateTime.FromFileTime((((long)info.ftLastAccessTime.dwHighDateTime << 32) | (uint)info.ftLastAccessTime.dwLowDateTime));
                        lastModified = DateTime.FromFileTime((((long)info.ftLastWriteTime.dwHighDateTime << 32) | (uint)info.ftLastWriteTime.dwLowDateTime));

                        fi11 = null;
                    }
                }
                catch (Exception exp)
                {
                    cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getCustomDetailsOfRootDirectory()", exp, false);
                    continue;
                }
                // Only files that pass every active filter add to the count, the file list and the
                // sizes. A file whose attributes or times could not be read has already been
                // skipped by the continue above.
                if (MatchesCustomFilters(file, sizeInBytes, createdDate, lastAccessedDate, lastModified, attributes, ccnNodeSize))
                {

                    long sizeOnDiskInBytes = ccnNodeSize * ((sizeInBytes + ccnNodeSize - 1) / ccnNodeSize);
                    folderInfo.noOfFiles++;
                    folderInfo.filesInfo.Add(file);
                    folderInfo.sizeInBytes += sizeInBytes;
                    folderInfo.sizeOnDiskInBytes += sizeOnDiskInBytes;
                    folderInfo.sizeOfFiles += sizeInBytes;
                }
            }
            return folderInfo;
        }

        /// <summary>
        /// Each active filter either sets isTrue or returns false. The result is therefore true
        /// only when at least one filter is set and every set filter passes. With no filter set,
        /// the result is false.
        /// </summary>
        private bool MatchesCustomFilters(FileInfo file, long sizeInBytes, DateTime createdDate, DateTime lastAccessedDate, DateTime lastModified, string attributes, long ccnNodeSize)
        {
            bool isTrue = false;
            try
            {
                // The file size is rounded up to whole clusters before any comparison, so sizes
                // are compared as space on disk.
                sizeInBytes = ccnNodeSize * ((sizeInBytes + ccnNodeSize - 1) / ccnNodeSize);

                if (CustomFileSearch.filteredExtensions != null && CustomFileSearch.filteredExtensions != string.Empty)
                {
                    List<string> additionalExtension = new List<string>();
                    // A filter such as "*.txt*.LOG" becomes ".txt*.log" after the trim and
                    // lowercasing, then splits into ".txt" and ".log". A file with extension
                    // ".TXT" matches after lowercasing.
                    string str = CustomFileSearch.filteredExtensions.TrimStart('*');
                    additionalExtension = str.ToLower().Split(new string[] { "*" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (additionalExtension.Contains(file.Extension.ToLower()))
                        isTrue = true;
                    else
                        return false;
                }

                if (!string.IsNullOrEmpty(CustomFileSearch.sizeOpr) && !string.IsNullOrEmpty(CustomFileSearch.size))
                {
                    // The limit is rounded to clusters the same way. With a 4096-byte cluster, "=
                    // 5000" becomes 8192, so a 6000-byte file (also 8192 on disk) counts as equal.
                    long custSize = ToBytes(CustomFileSearch.size);
                    custSize = ccnNodeSize * ((custSize + ccnNodeSize - 1) / ccnNodeSize);

                    // An operator not listed below matches no case and leaves isTrue unchanged, so
                    // that filter is ignored.
                    switch (CustomFileSearch.sizeOpr)
                    {
                        case "=":
                            if (sizeInBytes == custSize) isTrue = true; else return false; break;
                        case ">":
                            if (sizeInBytes > custSize) isTrue = true; else return false; break;
                        case "<":
                            if (sizeInBytes < custSize) isTrue = true; else return false; break;
                        case ">=":
                            if (sizeInBytes >= custSize) isTrue = true; else return false; break;
                        case "<=":
                            if (sizeInBytes <= custSize) isTrue = true; else return false; break;
                    }
                }

                if (CustomFileSearch.dateOpr != null)
                {
                    switch (CustomFileSearch.dateOpr)
                    {
                        case "cr":
                            // Date ranges include the start and exclude the end, so a file stamped
                            // exactly at endDate does not match.
                            if (createdDate >= CustomFileSearch.startDate && createdDate < CustomFileSearch.endDate) isTrue = true; else return false; break;
                        case "la":
                            if (lastAccessedDate >= CustomFileSearch.startDate && lastAccessedDate < CustomFileSearch.endDate) isTrue = true; else return false; break;
                        case "lm":
                            if (lastModified >= CustomFileSearch.startDate && lastModified < CustomFileSearch.endDate) isTrue = true; else return false; break;
                    }
                }

                if (CustomFileSearch.attributesList != null)
                {
                    // Every attribute in attributesList must appear among the file's attributes.
                    // The file may have extra ones. For example, a list of "Hidden" matches a file
                    // with "Hidden, Archive".
                    List<string> fileAttributes = attributes.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (CustomFileSearch.attributesList.Intersect(fileAttributes).Count() == CustomFileSearch.attributesList.Count()) isTrue = true; else return false;

                }
            }
            catch (Exception exp)
            {
                // If a filter throws, the exception is logged and the method returns isTrue as it
                // stood, so filters checked before the failure decide the result.
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.isAddFile()", exp, false);
            }
            return isTrue;
        }

        // This method gets the details of a directory which is passed
        public FolderInfo getCustomDirectoryInfo(DirectoryInfo di, long clusterSize)
        {
            if (di == null) return null;

            FolderInfo folderInfo = new FolderInfo();
            // A stopped scan yields an empty folder, so its parent stops gaining totals from it.
            if (ScanControl.IsEnabled) return folderInfo;

            // attributes starts as an empty string and is overwritten for each file in both
            // branches below.
            var attributes = "";
            DateTime createdDate;
            DateTime lastAccessedDate;
            DateTime lastModified;

            var files1 = new List<FileInfo>();
            List<FolderInfo> foldersInfo = new List<FolderInfo>();

            folderInfo.name = di.FullName;
            folderInfo.displayName = di.Name;
            folderInfo.createdDate = di.CreationTime;
            folderInfo.lastModified = di.LastWriteTime;
            folderInfo.lastAccessedDate = di.LastAccessTime;
            folderInfo.attributes = di.Attributes.ToString();
            folderInfo.sidName = null;

            if (di.Parent != null)
            {
                folderInfo.parent = di.Parent.FullName;
            }

            // Exclude reparse point folders
            if ((di.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint) return folderInfo;

            // Loop through them to see if they have any other directories
            try
            {
                foreach (DirectoryInfo directory in di.GetDirectories())
                {
                    bool isExcludePath = false;
                    if (!string.IsNullOrEmpty(ExPaths))
                    {
                        string[] sPaths = ExPaths.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < sPaths.Count(); i++)
                        {
                            if (directory.FullName == sPaths[i])
                            {
                                isExcludePath = true;
                                break;
                            }
                        }
                        if (isExcludePath)
                        {
                            continue;
                        }
                    }
                    folderInfo.noOfFolders++;
                    // Returns non-null for any enumerated folder, so no null check is needed.
                    FolderInfo subFolderInfo = getCustomDirectoryInfo(directory, clusterSize);
                    folderInfo.sizeInBytes += subFolderInfo.sizeInBytes;
                    folderInfo.sizeOnDiskInBytes += subFolderInfo.sizeOnDiskInBytes;
                    folderInfo.noOfFiles += subFolderInfo.noOfFiles;
                    folderInfo.noOfFolders += subFolderInfo.noOfFolders;

                    foldersInfo.Add(subFolderInfo);

                }
            }
            catch (UnauthorizedAccessException) { return folderInfo; }
            catch (Exception exp) { cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getCustomDirectoryInfo()", exp, false); }
            folderInfo.foldersInfo = foldersInfo;

            // Loop through them to get the size
            DiskDriveDetails.FileInfoContext fileContext = new DiskDriveDetails.FileInfoContext();
            // A file listing that fails is logged, and the folder keeps its subfolders.
            FileInfo[] dirFiles = new FileInfo[0];
            try { dirFiles = di.GetFiles(); }
            catch (Exception exp) { cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getCustomDirectoryInfo()", exp, false); }

            if (!string.IsNullOrEmpty(Exfiles))
            {
                string[] sFiles = Exfiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string exfile in sFiles)
                {
                    dirFiles = FindFilesEmulator(exfile, dirFiles);
                }
            }
            for (int i = 0; i < dirFiles.Length; i++)
            {
                // The holder object is reused for the whole folder. Each progress context receives
                // a reference to it, not to the file directly.
                fileContext.SourceFile = dirFiles[i];
                try
                {
                    Action action = null;
                    DiskDriveDetails.FileInfoProgressContext progressContext = new DiskDriveDetails.FileInfoProgressContext();
                    progressContext.FileHolder = fileContext;
                    long sizeInBytes = 0;
                    progressContext.FilePath = string.Empty;
                    // Times and attributes are read from FileInfo when Exists is true. Otherwise
                    // they come from the FindFirstFile record, so that either way the filters get
                    // the same kinds of values.
                    if (fileContext.SourceFile.Exists)
                    {
                        sizeInBytes = fileContext.SourceFile.Length;
                        attributes = fileContext.SourceFile.Attributes.ToString();
                        createdDate = fileContext.SourceFile.CreationTime;
                        lastAccessedDate = fileContext.SourceFile.LastAccessTime;
                        lastModified = fileContext.SourceFile.LastWriteTime;
                    }
                    else
                    {
                        FieldInfo fullPathField = typeof(FileSystemInfo).GetField("FullPath", BindingFlags.NonPublic | BindingFlags.Instance);
                        string fullPath = fullPathField.GetValue(fileContext.SourceFile).ToString();
                        fullPathField = null;
                        WIN32_FIND_DATA findData;
                        sizeInBytes = GetFindFileSize(fullPath, out findData);
                        attributes = findData.dwFileAttributes.ToString();
                        createdDate = DateTime.FromFileTime((((long)findData.ftCreationTime.dwHighDateTime << 32) | (uint)findData.ftCreationTime.dwLowDateTime));
                        lastAccessedDate = DateTime.FromFileTime((((long)findData.ftLastAccessTime.dwHighDateTime << 32) | (uint)findData.ftLastAccessTime.dwLowDateTime));
                        lastModified = DateTime.FromFileTime((((long)findData.ftLastWriteTime.dwHighDateTime << 32) | (uint)findData.ftLastWriteTime.dwLowDateTime));

                    }
                    // processedCount is incremented before filtering, so progress counts every
                    // examined file, matched or not.
                    processedCount++;
                    // Report progress
                    if (processedCount % 108 == 0)
                    {
                        // A fresh delegate is created on each 108th file and run on the main
                        // form's UI thread.
                        ControlExtensions.UIThread(Program.oMainReference, action == null ? (action = new System.Action(progressContext.ReportProgress)) : action);
                    }

                    // Only files that pass the filters are listed and sized. Files that fail them
                    // still count toward progress.
                    if (MatchesCustomFilters(fileContext.SourceFile, sizeInBytes, createdDate, lastAccessedDate, lastModified, attributes, clusterSize))
                    {

                        files1.Add(fileContext.SourceFile);
                        long sizeOnDiskInBytes = clusterSize * ((sizeInBytes + clusterSize - 1) / clusterSize);
                        folderInfo.sizeInBytes += sizeInBytes;
                        folderInfo.sizeOnDiskInBytes += sizeOnDiskInBytes;
                        folderInfo.sizeOfFiles += sizeInBytes;
                    }
                }
                catch (Exception exp)
                {
                    cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.getCustomDirectoryInfo()", exp, false);
                }
            }

            // noOfFiles grows only by the matched files, added on top of the subfolder counts
            // summed earlier.
            folderInfo.noOfFiles += files1.Count;
            folderInfo.filesInfo = files1;

            files1 = null;
            foldersInfo = null;
            attributes = null;
            return folderInfo;
        }

        /// <summary>
        /// Returns 0 when the entry cannot be found, when it is a directory, or when the call
        /// throws. lpFindFileData is always assigned, and is left default when the handle is
        /// invalid.
        /// </summary>
        private long GetFindFileSize(string lpFileName, out WIN32_FIND_DATA lpFindFileData)
        {
            long val = 0;
            lpFindFileData = new WIN32_FIND_DATA();
            try
            {
                IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);
                // The "\\?\" prefix makes Windows take the path verbatim. It lifts the usual
                // path-length limit and skips name normalization, which can reach entries that the
                // managed calls report as missing.
                IntPtr result = FindFirstFile(@"\\?\" + lpFileName, out lpFindFileData);
                if (result != INVALID_HANDLE_VALUE)
                {
                    // A directory entry leaves the size at 0, so only real files contribute bytes.
                    if ((lpFindFileData.dwFileAttributes & FileAttributes.Directory) == 0)
                        val = lpFindFileData.nFileSizeLow + lpFindFileData.nFileSizeHigh * 0x100000000;
                    // The search handle is closed only when it is valid. An invalid handle has
                    // nothing to release.
                    FindClose(result);
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskDriveDetails.FindFirstFile11()", exp, false);
            }
            return val;
        }
    }
}
