/*
 * A serializable tree node describing one folder. It holds text and date metadata, size and count
 * totals, its child folders in foldersInfo and its file names in fileNames.
 */
namespace DiskAnalyzerPro.engine
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class FolderInfoSerializable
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
        public List<FolderInfoSerializable> foldersInfo;
        public List<System.String> fileNames;
        /// <summary>
        /// Both lists start empty rather than null, so children and file names can be added to a
        /// new node right away.
        /// </summary>
        public FolderInfoSerializable()
        {
            foldersInfo = new List<FolderInfoSerializable>();
            fileNames = new List<System.String>();
        }
    }
}
