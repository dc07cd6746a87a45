// Stand-in for the Xceed.FileSystem part of the Xceed Zip library (not available here): the
// file/folder items, filters and progress events that cXceedZip.cs uses. DiskFolder.CopyFilesTo
// walks a real folder and hands the chosen files to the destination folder (a zip archive or a
// folder inside one, see Zip.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Xceed.FileSystem
{
    /// <summary>A file or folder, on disk or inside an archive.</summary>
    public abstract class AbstractItem
    {
        public abstract string FullName { get; }

        public string Name
        {
            get { return Path.GetFileName(FullName.TrimEnd('/', '\\')); }
        }
    }

    public abstract class AbstractFile : AbstractItem
    {
    }

    public abstract class AbstractFolder : AbstractItem
    {
        /// <summary>
        /// Receives the files chosen by CopyFilesTo. Each entry is (source path on disk, path
        /// relative to this folder with '/' separators); a relative path ending in '/' is a folder.
        /// </summary>
        internal abstract void CopyIn(FileSystemEvents events, object userData, List<KeyValuePair<string, string>> items, bool replaceExistingFiles);
    }

    public class DiskFile : AbstractFile
    {
        private readonly string fullName;

        public DiskFile(string fullName)
        {
            this.fullName = Path.GetFullPath(fullName);
        }

        public override string FullName
        {
            get { return fullName; }
        }
    }

    public class DiskFolder : AbstractFolder
    {
        private readonly string fullName;

        public DiskFolder(string fullName)
        {
            this.fullName = Path.GetFullPath(fullName);
        }

        public override string FullName
        {
            get { return fullName; }
        }

        /// <summary>
        /// Copies the files of this folder that pass every filter into destination, with their
        /// subfolders when recursive. A filter is a Filter, a name mask string ("" = all) or a
        /// FileAttributes value (items having any of those attributes).
        /// </summary>
        public void CopyFilesTo(FileSystemEvents events, object userData, AbstractFolder destination, bool recursive, bool replaceExistingFiles, params object[] filters)
        {
            List<Filter> all = new List<Filter>();
            foreach (object filter in filters)
                all.Add(Filter.FromObject(filter));
            bool masked = all.Exists(f => f is NameFilter && ((NameFilter)f).Mask.Length > 0);

            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            Collect(new DirectoryInfo(fullName), "", recursive, all, masked, items);
            destination.CopyIn(events, userData, items, replaceExistingFiles);
        }

        private static void Collect(DirectoryInfo folder, string relative, bool recursive, List<Filter> filters, bool masked, List<KeyValuePair<string, string>> items)
        {
            foreach (FileInfo file in folder.GetFiles())
            {
                if (filters.TrueForAll(f => f.IsItemMatching(file)))
                    items.Add(new KeyValuePair<string, string>(file.FullName, relative + file.Name));
            }
            if (!recursive)
                return;
            foreach (DirectoryInfo sub in folder.GetDirectories())
            {
                if (!filters.TrueForAll(f => f.IsItemMatching(sub)))
                    continue;
                // Without a name mask the folder tree is copied as it is, empty folders included.
                if (!masked)
                    items.Add(new KeyValuePair<string, string>(sub.FullName, relative + sub.Name + "/"));
                Collect(sub, relative + sub.Name + "/", true, filters, masked, items);
            }
        }

        internal override void CopyIn(FileSystemEvents events, object userData, List<KeyValuePair<string, string>> items, bool replaceExistingFiles)
        {
            int done = 0;
            foreach (KeyValuePair<string, string> item in items)
            {
                if (events != null)
                    events.RaiseItemProgression(this, new ItemProgressionEventArgs(userData, new DiskFile(item.Key), done++, items.Count));
                string target = Path.Combine(fullName, item.Value.Replace('/', Path.DirectorySeparatorChar));
                if (item.Value.EndsWith("/"))
                {
                    Directory.CreateDirectory(target);
                }
                else if (replaceExistingFiles || !File.Exists(target))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(item.Key, target, true);
                }
            }
        }
    }

    /// <summary>Decides whether a file or folder takes part in a copy.</summary>
    public abstract class Filter
    {
        internal abstract bool IsItemMatching(FileSystemInfo item);

        internal static Filter FromObject(object filter)
        {
            if (filter is Filter)
                return (Filter)filter;
            if (filter is FileAttributes)
                return new AttributeFilter((FileAttributes)filter);
            return new NameFilter(Convert.ToString(filter));
        }
    }

    /// <summary>Wildcard mask (* and ?) on file names; "" matches every file. Folders always pass.</summary>
    public class NameFilter : Filter
    {
        private readonly Regex regex;

        public NameFilter(string mask)
        {
            Mask = mask ?? "";
            regex = new Regex("^" + Regex.Escape(Mask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
        }

        public string Mask { get; private set; }

        internal override bool IsItemMatching(FileSystemInfo item)
        {
            return Mask.Length == 0 || item is DirectoryInfo || regex.IsMatch(item.Name);
        }
    }

    /// <summary>Matches files and folders that have any of the given attributes.</summary>
    public class AttributeFilter : Filter
    {
        private readonly FileAttributes attributes;

        public AttributeFilter(FileAttributes attributes)
        {
            this.attributes = attributes;
        }

        internal override bool IsItemMatching(FileSystemInfo item)
        {
            return (item.Attributes & attributes) != 0;
        }
    }

    /// <summary>Matches what the inner filter does not match.</summary>
    public class NotFilter : Filter
    {
        private readonly Filter filter;

        public NotFilter(object filter)
        {
            this.filter = FromObject(filter);
        }

        internal override bool IsItemMatching(FileSystemInfo item)
        {
            return !filter.IsItemMatching(item);
        }
    }

    public delegate void ItemProgressionEventHandler(object sender, ItemProgressionEventArgs e);

    /// <summary>Raised before each item is copied.</summary>
    public class ItemProgressionEventArgs : EventArgs
    {
        public ItemProgressionEventArgs(object userData, AbstractItem currentItem, int itemsProcessed, int itemsTotal)
        {
            UserData = userData;
            CurrentItem = currentItem;
            ItemsProcessed = itemsProcessed;
            ItemsTotal = itemsTotal;
        }

        public object UserData { get; private set; }
        public AbstractItem CurrentItem { get; private set; }
        public int ItemsProcessed { get; private set; }
        public int ItemsTotal { get; private set; }
    }

    /// <summary>Events of a file-system operation; pass an instance to CopyFilesTo.</summary>
    public class FileSystemEvents
    {
        public event ItemProgressionEventHandler ItemProgression;

        internal void RaiseItemProgression(object sender, ItemProgressionEventArgs e)
        {
            ItemProgressionEventHandler handler = ItemProgression;
            if (handler != null)
                handler(sender, e);
        }
    }
}
