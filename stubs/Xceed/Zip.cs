// Stand-in for the Xceed.Zip part of the Xceed Zip library (not available here): Licenser,
// ZipArchive and ZipEvents as cXceedZip.cs uses them. Archives are real zip files written with
// System.IO.Compression; the licence key is accepted and ignored. No encryption and no disk
// spanning: a non-empty DefaultEncryptionPassword makes the copy fail, and DiskRequired is never
// raised because a single file is always written.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    public static class Licenser
    {
        /// <summary>Kept only so the caller can set it; nothing checks it.</summary>
        public static string LicenseKey { get; set; }
    }

    /// <summary>A zip file on disk seen as a folder; files copied into it become zip entries.</summary>
    public class ZipArchive : AbstractFolder
    {
        private readonly AbstractFile zipFile;

        public ZipArchive(AbstractFile zipFile)
        {
            this.zipFile = zipFile;
            DefaultCompressionLevel = Xceed.Compression.CompressionLevel.Normal;
            DefaultEncryptionPassword = string.Empty;
        }

        public Xceed.Compression.CompressionLevel DefaultCompressionLevel { get; set; }

        public string DefaultEncryptionPassword { get; set; }

        public override string FullName
        {
            get { return zipFile.FullName; }
        }

        /// <summary>A folder of this archive; its entry is written with the first copy into it.</summary>
        public AbstractFolder CreateFolder(string name)
        {
            return new ZippedFolder(this, name.Trim('/', '\\') + "/");
        }

        internal override void CopyIn(FileSystemEvents events, object userData, List<KeyValuePair<string, string>> items, bool replaceExistingFiles)
        {
            Write(events, userData, "", items, replaceExistingFiles);
        }

        /// <summary>
        /// Writes a new archive beside the old one: the kept entries of the old archive, then the
        /// new items under prefix. The new file then replaces the old one.
        /// </summary>
        internal void Write(FileSystemEvents events, object userData, string prefix, List<KeyValuePair<string, string>> items, bool replaceExistingFiles)
        {
            if (!string.IsNullOrEmpty(DefaultEncryptionPassword))
                throw new NotSupportedException("Encrypted zip archives are not supported.");

            System.IO.Compression.CompressionLevel level =
                DefaultCompressionLevel == Xceed.Compression.CompressionLevel.None ? System.IO.Compression.CompressionLevel.NoCompression :
                DefaultCompressionLevel == Xceed.Compression.CompressionLevel.Lowest ? System.IO.Compression.CompressionLevel.Fastest :
                System.IO.Compression.CompressionLevel.Optimal;

            Dictionary<string, KeyValuePair<string, string>> added = new Dictionary<string, KeyValuePair<string, string>>();
            if (prefix.Length > 0)
                added[prefix] = new KeyValuePair<string, string>(null, prefix);
            foreach (KeyValuePair<string, string> item in items)
                added[prefix + item.Value] = item;

            string path = FullName;
            string temp = path + ".tmp";
            bool exists = File.Exists(path) && new FileInfo(path).Length > 0;
            using (System.IO.Compression.ZipArchive target = ZipFile.Open(temp, ZipArchiveMode.Create))
            {
                if (exists)
                {
                    using (System.IO.Compression.ZipArchive source = ZipFile.OpenRead(path))
                    {
                        foreach (ZipArchiveEntry old in source.Entries)
                        {
                            if (added.ContainsKey(old.FullName))
                            {
                                if (replaceExistingFiles || old.FullName.EndsWith("/"))
                                    continue;
                                added.Remove(old.FullName);
                            }
                            ZipArchiveEntry copy = target.CreateEntry(old.FullName, level);
                            copy.LastWriteTime = old.LastWriteTime;
                            if (!old.FullName.EndsWith("/"))
                            {
                                using (Stream input = old.Open())
                                using (Stream output = copy.Open())
                                    input.CopyTo(output);
                            }
                        }
                    }
                }

                int done = 0;
                int total = 0;
                foreach (string name in added.Keys)
                    if (!name.EndsWith("/"))
                        total++;
                foreach (KeyValuePair<string, KeyValuePair<string, string>> entry in added)
                {
                    if (entry.Key.EndsWith("/"))
                    {
                        ZipArchiveEntry folder = target.CreateEntry(entry.Key);
                        if (entry.Value.Key != null)
                            folder.LastWriteTime = Directory.GetLastWriteTime(entry.Value.Key);
                        continue;
                    }
                    if (events != null)
                        events.RaiseItemProgression(this, new ItemProgressionEventArgs(userData, new DiskFile(entry.Value.Key), done++, total));
                    target.CreateEntryFromFile(entry.Value.Key, entry.Key, level);
                }
            }
            if (File.Exists(path))
                File.Delete(path);
            File.Move(temp, path);
        }
    }

    /// <summary>A folder inside a zip archive (what ZipArchive.CreateFolder returns).</summary>
    internal class ZippedFolder : AbstractFolder
    {
        private readonly ZipArchive archive;
        private readonly string prefix;

        internal ZippedFolder(ZipArchive archive, string prefix)
        {
            this.archive = archive;
            this.prefix = prefix;
        }

        public override string FullName
        {
            get { return archive.FullName + "/" + prefix; }
        }

        internal override void CopyIn(FileSystemEvents events, object userData, List<KeyValuePair<string, string>> items, bool replaceExistingFiles)
        {
            archive.Write(events, userData, prefix, items, replaceExistingFiles);
        }
    }

    public delegate void DiskRequiredEventHandler(object sender, DiskRequiredEventArgs e);

    /// <summary>Asks for the next disk of a spanned archive.</summary>
    public class DiskRequiredEventArgs : EventArgs
    {
        public DiskRequiredEventArgs(int diskNumber)
        {
            DiskNumber = diskNumber;
        }

        public int DiskNumber { get; private set; }
    }

    /// <summary>Events of a zip operation: the file-system events plus DiskRequired.</summary>
    public class ZipEvents : FileSystemEvents
    {
        public event DiskRequiredEventHandler DiskRequired;
    }
}
