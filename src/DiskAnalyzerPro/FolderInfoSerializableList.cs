namespace DiskAnalyzerPro
{
    using System;
    using System.Collections.Generic;
    using DiskAnalyzerPro.engine;

    /// <summary>
    /// The content of a saved analysis file: one serialisable folder tree per root node of the
    /// folder tree. Written and read with XmlSerializer (DAPForm.SerializeObject/DeSerializeObject).
    /// </summary>
    [Serializable]
    public class FolderInfoSerializableList
    {
        public List<FolderInfoSerializable> foldersInfo;

        public FolderInfoSerializableList()
        {
            foldersInfo = new List<FolderInfoSerializable>();
        }

        public void AddFolderInfoSerializable(FolderInfoSerializable folderInfo)
        {
            foldersInfo.Add(folderInfo);
        }
    }
}
