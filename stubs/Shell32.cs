// Stand-in for the Shell32 COM interop assembly (Microsoft Shell Controls and Automation, not
// available here). The program only asks Shell.NameSpace(10) (the Recycle Bin) for its item count;
// on this desktop the Recycle Bin is the XDG trash folder ($XDG_DATA_HOME or
// ~/.local/share, then Trash/files).
using System;
using System.IO;

namespace Shell32
{
    public class Shell
    {
        /// <summary>Shell special folder number of the Recycle Bin (ssfBITBUCKET).</summary>
        private const int ssfBITBUCKET = 10;

        /// <summary>
        /// The folder for a special folder number or a folder path; null when there is no such
        /// folder, as the shell answers.
        /// </summary>
        public Folder NameSpace(object dir)
        {
            if (dir is string)
                return Directory.Exists((string)dir) ? new Folder((string)dir) : null;
            if (Convert.ToInt32(dir) == ssfBITBUCKET)
                return new Folder(Path.Combine(TrashFolder(), "files"));
            return null;
        }

        /// <summary>The desktop's trash folder (XDG trash specification).</summary>
        internal static string TrashFolder()
        {
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            if (string.IsNullOrEmpty(dataHome))
                dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
            return Path.Combine(dataHome, "Trash");
        }
    }

    public class Folder
    {
        private readonly string path;

        internal Folder(string path)
        {
            this.path = path;
        }

        public FolderItems Items()
        {
            return new FolderItems(path);
        }
    }

    public class FolderItems
    {
        private readonly string path;

        internal FolderItems(string path)
        {
            this.path = path;
        }

        /// <summary>Number of files and folders directly in the folder (0 if it does not exist yet).</summary>
        public int Count
        {
            get { return Directory.Exists(path) ? Directory.GetFileSystemEntries(path).Length : 0; }
        }
    }
}
