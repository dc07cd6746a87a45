namespace DiskAnalyzerPro
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DiskAnalyzerPro.engine;

    /// <summary>
    /// Loads a saved analysis file (written by DAPForm.SaveTree) back into a TreeView, on a worker
    /// thread (DAPForm.LoadTree). Each saved root becomes a root node built as a scan builds it
    /// (DAPForm.populateTreeView): Name = full path, Tag = FolderInfo, the root's text is its path
    /// and every child is labelled and size-sorted by DAPForm.addChildNodes.
    /// </summary>
    public class FolderTreeLoader
    {
        public LoadRequest Context;

        /// <summary>
        /// The list read from the file, once LoadFolders has read it.
        /// </summary>
        public FolderInfoSerializableList FolderList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFolders()
        {
            DAPForm form = Program.oMainReference;
            TreeView tree = Context.TargetTree;
            try
            {
                // A file that cannot be read gives null; DeSerializeObject has told the user.
                FolderInfoSerializableList list = DAPForm.DeSerializeObject<FolderInfoSerializableList>(Context.FilePath);
                FolderList = list;
                if (list == null)
                {
                    return;
                }

                foreach (FolderInfoSerializable saved in list.foldersInfo)
                {
                    FolderInfo rootFolder = ToFolderInfo(saved);
                    rootFolder.foldersInfo = rootFolder.foldersInfo.OrderByDescending(x => x.sizeInBytes).ToList();

                    TreeNode rootNode = new TreeNode();
                    rootNode.Tag = rootFolder;
                    rootNode.Text = rootFolder.name;
                    rootNode.Name = rootFolder.name;
                    SetRootImageKeys(rootNode, rootFolder);
                    foreach (FolderInfo childFolder in rootFolder.foldersInfo)
                    {
                        if (childFolder.name != null)
                        {
                            TreeNode childNode = new TreeNode();
                            form.addChildNodes(childFolder, childNode);
                            rootNode.Nodes.Add(childNode);
                        }
                    }

                    tree.UIThread(delegate
                    {
                        tree.Nodes.Add(rootNode);
                        rootNode.Expand();
                    });
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("LoadFolders", ex, false);
            }
            finally
            {
                // The load ends like a scan: flagged complete and the progress closed, and the
                // wait screen LoadTree posted (shown before this runs on the UI thread) closed.
                cGlobalSettings.bScanComplete = true;
                form.onScanCompleted();
                form.UIThread(() => form.Progress_Close(form.waitScreen));
            }
        }

        /// <summary>
        /// Rebuilds a FolderInfo and its subtree from the saved form. The file names are saved
        /// without their folder; only files that still exist there are restored as FileInfo objects.
        /// </summary>
        private static FolderInfo ToFolderInfo(FolderInfoSerializable saved)
        {
            FolderInfo info = new FolderInfo();
            info.name = saved.name;
            info.displayName = saved.displayName;
            info.parent = saved.parent;
            info.percentOfParent = saved.percentOfParent;
            info.type = saved.type;
            info.lastModified = saved.lastModified;
            info.attributes = saved.attributes;
            info.createdDate = saved.createdDate;
            info.lastAccessedDate = saved.lastAccessedDate;
            info.sidName = saved.sidName;
            info.dosName = saved.dosName;
            info.sizeInBytes = saved.sizeInBytes;
            info.sizeOnDiskInBytes = saved.sizeOnDiskInBytes;
            info.noOfFiles = saved.noOfFiles;
            info.noOfFolders = saved.noOfFolders;
            info.sizeOfFiles = saved.sizeOfFiles;
            foreach (string fileName in saved.fileNames.Select(n => Path.Combine(saved.name, n)))
            {
                if (File.Exists(fileName))
                {
                    info.filesInfo.Add(new FileInfo(fileName));
                }
            }
            foreach (FolderInfoSerializable child in saved.foldersInfo)
            {
                info.foldersInfo.Add(ToFolderInfo(child));
            }
            return info;
        }

        /// <summary>
        /// The icons a scan gives a root node (DAPForm.SetNodeImageKeys): a drive root gets the
        /// drive icon, the Windows one for the system drive; a folder gets the folder icon.
        /// </summary>
        private static void SetRootImageKeys(TreeNode node, FolderInfo info)
        {
            string key = "folder_icon_new";
            if (info.parent == null)
            {
                // Environment.SystemDirectory is empty under Mono, and a root path of "" throws.
                string systemDirectory = Environment.SystemDirectory;
                bool isSystemDrive = systemDirectory != "" && info.name == Path.GetPathRoot(systemDirectory);
                key = isSystemDrive ? "windows_driveIcon" : "driveIcon";
            }
            node.ImageKey = key;
            node.SelectedImageKey = key;
        }
    }
}
