namespace DiskAnalyzerPro
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// One scanned folder: its totals, its files and its child folders. The fields are those of
    /// engine.FolderInfoSerializable, except that the files are kept as FileInfo objects and the
    /// children as FolderInfo. A tree node built from a scan holds its FolderInfo in Tag.
    /// </summary>
    public class FolderInfo
    {
        public string name;
        public string displayName;
        public string parent;
        public string percentOfParent;
        public string type;
        public DateTime lastModified;
        public string attributes;
        public DateTime createdDate;
        public DateTime lastAccessedDate;
        public string sidName;
        public string dosName;
        public long sizeInBytes;
        public long sizeOnDiskInBytes;
        public long noOfFiles;
        public long noOfFolders;
        public long sizeOfFiles;
        public List<FolderInfo> foldersInfo;
        public List<FileInfo> filesInfo;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add children or files at once.
        /// </summary>
        public FolderInfo()
        {
            foldersInfo = new List<FolderInfo>();
            filesInfo = new List<FileInfo>();
        }
    }
}
