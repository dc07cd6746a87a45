/*
 * Compresses files and folders into a zip archive with the Xceed Zip library and can remove the
 * sources afterwards. Options set through properties are kept in fields; the shorter CreateArchive
 * overloads fill their missing arguments from those fields and pass everything to the
 * five-argument overload. That overload turns its input into a list of paths, copies each path
 * into the archive, then optionally deletes the sources. Errors are logged rather than thrown, so
 * callers learn of a failure from the false result, or from a message box when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xceed.Zip;
using Xceed.FileSystem;
using System.IO;
using System.Windows.Forms;
using Xceed.Compression;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.FileIO;
namespace DiskAnalyzerPro
{
    public class cXceedZip
    {
        #region Declarations
        /// <summary>
        /// Controls both whether folder copies descend into subfolders and which branch the
        /// delete-after-compression step takes.
        /// </summary>
        private bool _bIncludeSubfolder = false;
        /// <summary>
        /// Decides whether folder entries are copied with a filter that skips hidden items, and
        /// whether deletion removes a whole tree or only the visible items.
        /// </summary>
        private bool _bIncludeHiddenFiles = false;

        /// <summary>
        /// Input File Name
        /// </summary>
        private string strSourceFileName = String.Empty;
        /// <summary>
        /// Zip File Name
        /// </summary>
        private string strArchiveFileName = String.Empty;
        /// <summary>
        /// Zip File Password, keep blank if no password
        /// </summary>
        private string strEncryptionPassword = String.Empty;
        private CompressionLevel defaultCompressionLevel = CompressionLevel.Normal;
        /// <summary>
        /// Persists across calls: the three-argument bool overload overwrites it, and that value
        /// stays in force for every later call on this instance.
        /// </summary>
        private bool _bDeleteAfterCompression = false;
        #endregion
        /// <summary>
        /// Abort flag
        /// </summary>
        public bool m_Abort = false;
        public bool Abort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Abort; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_Abort = value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public cXceedZip()
        {
            // Resets the fields to the same values their initializers gave, so a new instance
            // starts with empty names and password and Normal compression.
            strSourceFileName = string.Empty;
            strArchiveFileName = string.Empty;
            strEncryptionPassword = string.Empty;
            defaultCompressionLevel = CompressionLevel.Normal;
            try
            {
                // The licence key goes into the library's static Licenser before any archive is
                // built; any exception is swallowed so that constructing this class never fails,
                // and each new instance assigns the key again.
                Xceed.Zip.Licenser.LicenseKey = "<XCEED-ZIP-LICENSE-KEY>";
                defaultCompressionLevel = CompressionLevel.Normal;
            }
            catch (Exception)
            {
            }
        }

        public bool Recursive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bIncludeSubfolder; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bIncludeSubfolder = value; }
        }
        public bool IncludeHiddenFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bIncludeHiddenFiles; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bIncludeHiddenFiles = value; }
        }
        public string SourceFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strSourceFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strSourceFileName = value; }
        }
        public string ArchiveFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strArchiveFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strArchiveFileName = value; }
        }
        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strEncryptionPassword; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strEncryptionPassword = value; }
        }
        public CompressionLevel Compressionlevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return defaultCompressionLevel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { defaultCompressionLevel = value; }
        }
        public bool DeleteAfterCompression
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _bDeleteAfterCompression; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _bDeleteAfterCompression = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive()
        {
            // Uses only the stored fields and passes no list, so the single source path in
            // SourceFileName becomes the one entry to archive.
            return CreateArchive(strArchiveFileName, strSourceFileName, defaultCompressionLevel, strEncryptionPassword, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string strArchiveFileName, string strSourceFileName)
        {
            // The parameters shadow the fields of the same names, so the values passed here are
            // used for this call only and the stored fields are left unchanged.
            return CreateArchive(strArchiveFileName, strSourceFileName, defaultCompressionLevel, strEncryptionPassword, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string strArchiveFileName, string strSourceFileName, bool DeleteAfterCompression)
        {
            // Writes the field rather than passing the flag through, so the choice also applies to
            // later calls that do not mention it.
            _bDeleteAfterCompression = DeleteAfterCompression;
            return CreateArchive(strArchiveFileName, strSourceFileName, defaultCompressionLevel, strEncryptionPassword, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string strArchiveFileName, List<string> lstFolderName)
        {
            // Password is forced empty here, ignoring the Password property, and the source name
            // is empty so the list is the only input.
            return CreateArchive(strArchiveFileName, string.Empty, defaultCompressionLevel, string.Empty, lstFolderName);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string strArchiveFileName, string strSourceFileName, string sEncryptionPassword)
        {
            return CreateArchive(strArchiveFileName, strSourceFileName, defaultCompressionLevel, sEncryptionPassword, null);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string strArchiveFileName, string strSourceFileName, CompressionLevel DefaultCompressionLevel)
        {
            // The level passed in applies to this call only; Compressionlevel keeps its stored
            // value.
            return CreateArchive(strArchiveFileName, strSourceFileName, DefaultCompressionLevel, strEncryptionPassword, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CreateArchive(string sArchiveFileName, string sSourceFileName, CompressionLevel DefaultCompressionLevel, string sEncryptionPassword, List<string> lstFoldername)
        {
            bool bOpStatus = false;
            try
            {
                // The archive is bound to the target path through a DiskFile, and the compression
                // level and password set next become the defaults for every entry added below.
                Xceed.FileSystem.DiskFile archiveFile = new Xceed.FileSystem.DiskFile(sArchiveFileName);
                ZipArchive archive = new ZipArchive(archiveFile);
                // One ZipEvents object is shared by every copy below; this method attaches no
                // handlers to it.
                ZipEvents progression = new ZipEvents();
                archive.DefaultCompressionLevel = DefaultCompressionLevel;
                archive.DefaultEncryptionPassword = sEncryptionPassword;

                string strParentFoldername = string.Empty;
                string strFilename = string.Empty;
                DiskFolder diskFolder = null;
                List<string> lstFailedFiles = new List<string>();
                // A single source path is wrapped in a one-item list only when no list was given,
                // so a non-null list always wins over sSourceFileName.
                if (lstFoldername == null && !string.IsNullOrEmpty(sSourceFileName))
                {
                    lstFoldername = new List<string> { sSourceFileName };
                }
                // When no list was given and the source name is empty, the list is still null, so
                // Count throws, and the outer catch logs it and returns false; an empty list
                // instead shows a message box and returns false without logging.
                if (lstFoldername.Count == 0)
                {
                    MessageBox.Show(cResourceManager.LoadString(Resource.sExportNoNodesSelected), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                foreach (string strFoldername in lstFoldername)
                {
                    // The last path segment becomes the folder name inside the archive for folder
                    // entries; for a path ending in a separator, Path.GetFileName returns an empty
                    // string.
                    string strName = Path.GetFileName(strFoldername);
                    // An existing file is copied from its parent folder with its own name as the
                    // filter: "C:\Data\a.txt" gives parent "C:\Data" and filter "a.txt", and the
                    // file lands at the archive root. Any other path is treated as a folder copied
                    // with "*".
                    if (File.Exists(strFoldername))
                    {
                        strFilename = Path.GetFileName(strFoldername);
                        strParentFoldername = Path.GetDirectoryName(strFoldername);
                    }
                    else
                    {
                        strFilename = "*";
                        strParentFoldername = strFoldername;
                    }

                    diskFolder = new DiskFolder(strParentFoldername);
                    if (File.Exists(strFoldername))
                    {
                        try
                        {
                            // A failure on one file is noted so that the remaining entries are
                            // still archived; that file is not deleted and the result is false.
                            diskFolder.CopyFilesTo(progression, "", archive, _bIncludeSubfolder, true, strFilename);   
                        }
                        catch (Exception)
                        {
                            lstFailedFiles.Add(strFoldername);
                        }
                    }
                    else
                    {
                        // Folder entries have no local catch, so an exception here ends the loop,
                        // skips the remaining entries and the delete step, and reaches the outer
                        // catch, which returns false.
                        if (IncludeHiddenFiles == true)
                        {
                            diskFolder.CopyFilesTo(progression, "", archive.CreateFolder(strName), _bIncludeSubfolder, true, string.Empty);
                        }
                        else
                        {
                            // NotFilter over the Hidden attribute makes CopyFilesTo skip every
                            // hidden file and folder under this entry.
                            object oFilter = FileAttributes.Hidden;
                            NotFilter notFilter = new NotFilter(oFilter);
                            diskFolder.CopyFilesTo(progression, "", archive.CreateFolder(strName), _bIncludeSubfolder, true, string.Empty, notFilter);
                            oFilter = null;
                            notFilter = null;
                        }
                    }
                }
                // These assignments only clear local references; nothing in this method closes or
                // disposes the archive objects.
                if (diskFolder != null)
                {
                    diskFolder = null;
                }
                if (archiveFile != null)
                {
                    archiveFile = null;
                }
                if (archive != null)
                {
                    archive = null;
                }
                if (progression != null)
                {
                    progression = null;
                }

                // Deletion starts only after every entry has been copied, so a copy failure that
                // reaches the outer catch leaves all sources in place.
                if (_bDeleteAfterCompression == true)
                {
                    foreach (string strFoldername in lstFoldername)
                    {
                        if (Directory.Exists(strFoldername))
                        {
                            try
                            {
                                DirectoryInfo info = new DirectoryInfo(strFoldername);
                                // Only the folder's own attributes are reset to Normal, clearing
                                // read-only or hidden on it so it can be removed; its children
                                // keep their attributes.
                                info.Attributes = FileAttributes.Normal;
                                // With subfolders included, the folder and its whole tree are
                                // deleted permanently, not sent to the recycle bin. Hidden items
                                // that were not archived are kept.
                                if (_bIncludeSubfolder == true)
                                {
                                    if (_bIncludeHiddenFiles == true)
                                    {
                                        info.Delete(_bIncludeSubfolder);
                                    }
                                    else
                                    {
                                        DeleteVisibleItems(info);
                                    }
                                }
                                else
                                {
                                    // Without subfolders, top-level files go to the recycle bin
                                    // with only error dialogs shown, and the folder is removed
                                    // only if it has no subfolders. A folder holding one file and
                                    // one subfolder loses the file but keeps itself and the
                                    // subfolder.
                                    FileInfo[] fileList = info.GetFiles();
                                    foreach (FileInfo fi in fileList)
                                    {
                                        FileSystem.DeleteFile(fi.FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                                    }
                                    DirectoryInfo[] subFolders = info.GetDirectories();
                                    if (subFolders.Count() == 0)
                                    {
                                        FileSystem.DeleteDirectory(info.FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                                    }
                                }
                                info = null;
                            }
                            catch (Exception ex)
                            {
                                // A failure on one folder is logged and the loop moves on, so the
                                // remaining entries are still deleted.
                                cGlobalSettings.oLogger.WriteLogException(Resource.sExportDeleteFolderFailed, ex, false);
                            }
                        }
                        else if (File.Exists(strFoldername) && !lstFailedFiles.Contains(strFoldername))//If deleting file only
                        {
                            // A file entry is deleted permanently, not sent to the recycle bin; an
                            // exception here has no local catch, so it stops the loop and the
                            // outer catch turns the result false.
                            File.Delete(strFoldername);
                        }
                    }
                }
                // True means every entry was archived. Deletion errors logged above do not
                // change this result.
                bOpStatus = lstFailedFiles.Count == 0;
            }
            catch (Exception ex)
            {
                // Any exception that escapes the steps above is logged here and the result stays
                // false.
                cGlobalSettings.oLogger.WriteLogException(Resource.sExportComppressionFailed, ex, false);
            }
            return bOpStatus;
        }

        /// <summary>
        /// Deletes depth-first: first the visible files, then each visible subfolder recursively,
        /// then the folder itself if nothing is left. For "Logs" holding a.txt and a hidden b.txt,
        /// a.txt is deleted and Logs is kept.
        /// </summary>
        private void DeleteVisibleItems(DirectoryInfo folder)
        {
            foreach (FileInfo fi in folder.GetFiles())
            {
                if ((fi.Attributes & FileAttributes.Hidden) == 0)
                {
                    File.Delete(fi.FullName);
                }
            }
            foreach (DirectoryInfo di in folder.GetDirectories())
            {
                if ((di.Attributes & FileAttributes.Hidden) == 0)
                {
                    DeleteVisibleItems(di);
                }
            }
            // Removal is non-recursive and happens only when the folder is empty, so any hidden
            // file or folder left below keeps every folder above it in place.
            if (folder.GetFileSystemInfos().Length == 0)
            {
                folder.Delete();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void diskFolder_ItemProgression(object sender, ItemProgressionEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void zipFile_DiskRequired(object sender, DiskRequiredEventArgs e)
        {
        }
    }
}
