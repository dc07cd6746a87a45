using System.Collections.Generic;
using BackupScanner;

namespace DAPLibrary
{
    /// <summary>
    /// Reads the files of a volume through its MFT.
    /// </summary>
    public static class MFTRoute
    {
        /// <summary>
        /// The files of the volume of path, grouped by folder (see MftBackup.BackupIndexer).
        /// </summary>
        public static SerializableDictionary<string, List<cFileItem>> GetFiles(string path)
        {
            SerializableDictionary<string, List<cFileItem>> files;
            new MftBackup.BackupIndexer().BuildBackupIndex(path, new string[] { "*.*" }, out files);
            return files;
        }
    }
}
