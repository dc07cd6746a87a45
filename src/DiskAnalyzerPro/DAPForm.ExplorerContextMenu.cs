/*
 * Handles the main form's context-menu and report commands for the file explorer grid and the
 * folder tree. The grid handlers take the first selected row of FileExplorerGrid and join its Name
 * cell to pathLabel.Text to get a full path. They then send a tracking event and open or launch
 * that path, list files in a FileViewerForm, or run a dialog. The new-folder and rename handlers
 * clear a form field (newFolderFullName or newFileName) before a modal dialog and read it
 * afterwards to learn whether anything changed. They then patch the FolderInfo held in the
 * selected tree node's Tag and reselect that node so the view refreshes. Errors are written to
 * cGlobalSettings.oLogger and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAPLibrary;
#region DiskAnalyserProNameSpaces

using DiskAnalyzerPro.Properties;
using Microsoft.VisualBasic.FileIO;

#endregion DiskAnalyserProNameSpaces
using System.Diagnostics;
namespace DiskAnalyzerPro
{
    /// <summary>
    /// Main Screen of the code
    /// </summary>
    public partial class DAPForm : Form
    {
        #region private EventHandlers

        /// <summary>
        /// This function will find the duplicate files and show them to the user
        /// </summary>
        private void OnDuplicateFilesClick(object sender, EventArgs e)
        {
            // A null selectedPath is treated as no drive chosen yet, so the user is asked to
            // select a logical drive and no viewer opens.
            if (selectedPath != null)
            {
                FileViewerForm fileviewer = new FileViewerForm();
                try
                {
                    fileviewer.startSearchPath_FV = selectedPath;
                    fileviewer.FVHeaderLabel.Text = "CommonWords.DuplicateFilesText";
                    fileviewer.StartPosition = FormStartPosition.CenterParent;
                    // The duplicate list is returned as a DataTable by diskDriveDetails. An empty
                    // table, for example before any scan, shows the OKTOSCAN prompt instead of an
                    // empty viewer.
                    DataTable dt = this.diskDriveDetails.GetDuplicateFiles("DuplicateFiles");

                    if (dt.Rows.Count > 0)
                    {
                        // The same table is given both to fileViewerDt and to the grid's
                        // DataSource, and the header text is replaced with the localized string
                        // before the dialog opens.
                        fileviewer.fileViewerDt = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = false;
                        fileviewer.FileViewerGrid.DataSource = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = true;
                        fileviewer.FVHeaderLabel.Text = cResourceManager.LoadString("CommonWords.DuplicateFilesText");
                        dt = null;
                        // ShowDialog blocks until the viewer closes. The reference is then dropped
                        // in finally.
                        fileviewer.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(cResourceManager.LoadString("CommonWords.OKTOSCAN"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged. The user sees no message in that case.
                    cGlobalSettings.oLogger.WriteLogException("Duplicate files view", ex, false);
                }
                finally
                {
                    fileviewer = null;
                }
            }
            else
            {
                MessageBox.Show(cResourceManager.LoadString("CommonWords.SelectLogicalDrive"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void OnInternetCacheFilesClick(object sender, EventArgs e)
        {
            if (selectedPath != null)
            {
                FileViewerForm fileviewer = new FileViewerForm();
                // dt starts as an empty table, so when the cache lookup below is skipped,
                // Rows.Count is 0 and the scan prompt is shown.
                DataTable dt = new DataTable();
                try
                {
                    fileviewer.startSearchPath_FV = selectedPath;
                    fileviewer.StartPosition = FormStartPosition.CenterParent;
                    string tempFilePath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                    // The cache files are loaded only when the displayed path is a substring of
                    // the Internet cache folder path. For example, a label of "C:\" with the cache
                    // under C: loads rows, while "D:\" leaves the table empty.
                    if (tempFilePath.Contains(this.pathLabel.Text))
                    {
                        dt = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.InternetTemporaryFiles);
                    }
                    if (dt.Rows.Count > 0)
                    {
                        fileviewer.fileViewerDt = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = false;
                        fileviewer.FileViewerGrid.DataSource = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = true;
                        fileviewer.FVHeaderLabel.Text = cResourceManager.LoadString("CommonWords.InternetTemporaryFilesText");
                        dt = null;
                        fileviewer.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show(cResourceManager.LoadString("CommonWords.OKTOSCAN"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Internet Temporary Files view", ex, false);
                }
                finally
                {
                    fileviewer = null;
                    dt = null;
                }
            }
            else
            {
                MessageBox.Show(cResourceManager.LoadString("CommonWords.SelectLogicalDrive"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void OnCustomTypesReportClick(object sender, EventArgs e)
        {
            // This command is gated on AllFilesInfo rather than selectedPath. A null value is
            // treated as no scan data, and the drive-selection message is shown.
            if (this.diskDriveDetails.AllFilesInfo != null)
            {
                CustomTypesReport customtypesreport = new CustomTypesReport();
                try
                {
                    // The report reads its data from a static property, so that property has to be
                    // assigned before ShowDialog.
                    CustomTypesReport.CustomFormFileInfos = this.diskDriveDetails.AllFilesInfo;
                    customtypesreport.ShowDialog();
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Large files view", ex, false);
                }
                finally
                {
                    customtypesreport = null;
                }
            }
            else
            {
                MessageBox.Show(cResourceManager.LoadString("CommonWords.SelectLogicalDrive"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void OnSearchSubfoldersClick(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is used. With no selection the handler returns
                // before any tracking or cursor change.
                if (FileExplorerGrid.SelectedRows.Count <= 0)
                    return;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "RefreshContextMenu" });
                DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
                if (dataGridViewRow != null)
                {
                    // The row's Name cell is joined to the folder shown in pathLabel. A null cell
                    // value throws here and ends up in the catch below.
                    string Name = dataGridViewRow.Cells["Name"].Value.ToString();
                    string path = System.IO.Path.Combine(pathLabel.Text, Name);
                    // All files under the row's path are collected recursively. If none are found,
                    // nothing is shown and no message appears.
                    DataTable dt = diskDriveDetails.GetAllFilesRecursively(path);

                    if (dt.Rows.Count > 0)
                    {
                        FileViewerForm fileviewer = new FileViewerForm();
                        fileviewer.startSearchPath_FV = selectedPath;
                        fileviewer.fileViewerDt = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = false;
                        fileviewer.FileViewerGrid.DataSource = dt;
                        fileviewer.FileViewerGrid.ColumnHeadersVisible = true;
                        // The header reads as the localized "Refreshed" text followed by ": " and
                        // the row name.
                        fileviewer.FVHeaderLabel.Text = cResourceManager.LoadString("NewLegalText.Refreshed") + ": " + Name;
                        fileviewer.ShowDialog();
                        dt = null;
                        fileviewer = null;
                    }
                }
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Refresh Context Menu in the file explorer", ex, false);
            }
        }

        private void OnOpenFileClick(object sender, EventArgs e)
        {
            // The open, open-with, run-as, command-prompt, rename and new-folder handlers all
            // return silently when no grid row is selected.
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "OpenFileContextMenu" });
            DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
            if (dataGridViewRow != null)
            {
                // Name and Type both come from the selected row. Type decides below whether the
                // row is navigated to in the tree or handed to the shell.
                string Name = dataGridViewRow.Cells["Name"].Value.ToString();
                string Type = dataGridViewRow.Cells["Type"].Value.ToString();
                string path = System.IO.Path.Combine(pathLabel.Text, Name);
                try
                {
                    // Folder rows are recognized by comparing the localized Type text, so that
                    // text must match the resource string exactly. The folder path ends with a
                    // separator, as the DirectoryInfo of a node that SelectTreeNodeByPath matches.
                    if (Type == cResourceManager.LoadString("CommonWords.FolderText"))
                        SelectTreeNodeByPath(path + System.IO.Path.DirectorySeparatorChar);
                    else
                        Process.Start(path);
                }
                catch (PathTooLongException pathTooLongException)
                {
                    // A path that is too long gets a "not supported" message and a log entry, but
                    // no fallback.
                    MessageBox.Show(cResourceManager.LoadString("CommonWords.FileKindOfNotSupportedWords"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cGlobalSettings.oLogger.WriteLogException("First Use Open with Dialog on File Explorer RightClick menu", pathTooLongException, false);
                }
                catch (Win32Exception win32Exception)
                {
                    // A Win32Exception from Process.Start, raised when the shell cannot start the
                    // file, falls back to the Open With dialog for the same path.
                    ShowOpenWithDialog(path);
                    cGlobalSettings.oLogger.WriteLogException("First Use Open with Dialog on File Explorer RightClick menu", win32Exception, false);
                }
                catch (Exception ex)
                {
                    // Any other failure shows a generic "unable to open" message.
                    MessageBox.Show(cResourceManager.LoadString("CommonWords.UnableOpenFileText"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    cGlobalSettings.oLogger.WriteLogException("Open File Exception Context Menu in the file explorer", ex, false);
                }
            }
        }
        private void OnOpenWithClick(object sender, EventArgs e)
        {
            try
            {
                if (FileExplorerGrid.SelectedRows.Count <= 0)
                    return;

                Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "OpenWithContextMenu" });
                DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
                if (dataGridViewRow != null)
                {
                    string Name = dataGridViewRow.Cells["Name"].Value.ToString();
                    string path = System.IO.Path.Combine(pathLabel.Text, Name);
                    // The Open With dialog is shown whatever the row type is. No folder check is
                    // made here.
                    ShowOpenWithDialog(path);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Open with Context Menu in the file explorer", ex, false);
            }
        }
        private void OnRunAsAdministratorClick(object sender, EventArgs e)
        {
            try
            {
                if (FileExplorerGrid.SelectedRows.Count <= 0)
                    return;

                Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "RunAsAdminContextMenu" });
                DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
                if (dataGridViewRow != null)
                {
                    string Name = dataGridViewRow.Cells["Name"].Value.ToString();
                    string Type = dataGridViewRow.Cells["Type"].Value.ToString();
                    string path = System.IO.Path.Combine(pathLabel.Text, Name);
                    // A process is started only for rows whose Type matches the localized folder
                    // text. For file rows this handler does nothing after the tracking event.
                    if (Type == cResourceManager.LoadString("CommonWords.FolderText"))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.FileName = path;
                        startInfo.UseShellExecute = true;
                        // The "runas" verb is honoured only through the shell, which is why
                        // UseShellExecute is set to true above.
                        startInfo.Verb = "runas";
                        Process.Start(startInfo);
                    }
                }
            }
            catch (PathTooLongException pathTooLongException)
            {
                MessageBox.Show(cResourceManager.LoadString("CommonWords.FileKindOfNotSupportedWords"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cGlobalSettings.oLogger.WriteLogException("Open with Context Menu in the file explorer", pathTooLongException, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Open with Context Menu in the file explorer", ex, false);
            }
        }
        private void OnOpenCommandPromptClick(object sender, EventArgs e)
        {
            try
            {
                if (FileExplorerGrid.SelectedRows.Count <= 0)
                    return;

                Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "CommandPromptContextMenu" });
                DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
                if (dataGridViewRow != null)
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    string Name = dataGridViewRow.Cells["Name"].Value.ToString();
                    string path = System.IO.Path.Combine(pathLabel.Text, Name);
                    // The command prompt opens with the row's path as its working directory.
                    // cmd.exe is taken from Environment.SystemDirectory, not found through PATH.
                    startInfo.WorkingDirectory = path;
                    startInfo.FileName = System.IO.Path.Combine(Environment.SystemDirectory, "cmd.exe");
                    Process.Start(startInfo);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CMD Prompt Context Menu in the file explorer", ex, false);
            }
        }
        private void OnNewFolderClick(object sender, EventArgs e)
        {
            // A grid row must be selected even though the new folder is created inside
            // pathLabel.Text, not inside the selected row.
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "NewFolderContextMenu" });
            CreateNewFolder addMore = new CreateNewFolder();
            try
            {
                addMore.folderPath = pathLabel.Text;
                // The field is cleared before the dialog so that a name left over from an earlier
                // call is not taken as a new folder.
                newFolderFullName = null;
                addMore.ShowDialog();
                addMore = null;

                // newFolderFullName is filled outside this method while the dialog is open; null
                // means no folder was created.
                if (newFolderFullName != null)
                {
                    DirectoryInfo info = new DirectoryInfo(newFolderFullName);
                    // If the reported folder is not on disk, the method returns and the tree is
                    // left unchanged.
                    if (info.Exists == false)
                        return;
                    // The new folder's FolderInfo is built through diskDriveDetails. Its second
                    // argument, 4, is passed as it stands.
                    FolderInfo folderInfo = diskDriveDetails.getDirectoryInfo(info, 4);
                    var parentNode = treeView1.SelectedNode;
                    // The selected tree node is taken to be the parent folder, with a FolderInfo
                    // in its Tag. A null node or a different Tag type throws and is logged.
                    FolderInfo parentInfo = (FolderInfo)parentNode.Tag;
                    parentInfo.foldersInfo.Add(folderInfo);
                    TreeNode child = new TreeNode();
                    // addChildNodes fills the new node from folderInfo. The Tag is then set, and
                    // the node is added under the parent in both the model and the tree.
                    addChildNodes(folderInfo, child);
                    child.Tag = folderInfo;
                    parentNode.Nodes.Add(child);
                    // Assigning the node that is already selected raises no selection events.
                    // Clearing the selection first forces the change, so the view is rebuilt with
                    // the new folder.
                    treeView1.SelectedNode = null;
                    treeView1.SelectedNode = parentNode;
                    child = null;
                    info = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("New Folder Context Menu in the file explorer", ex, false);
            }
            finally
            {
                addMore = null;
            }
        }
        /// <summary>
        /// This handler and the three below share one pattern: check the selection, send a tracking
        /// event with its own label, then delegate with the same sender and arguments.
        /// </summary>
        private void OnTrackedActionOneClick(object sender, EventArgs e)
        {
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "MoveContextMenu" });
            // Handling is passed to TV_RM_Delete_Click after the "MoveContextMenu" event is sent.
            TV_RM_Delete_Click(sender, e);
        }

        private void OnTrackedActionTwoClick(object sender, EventArgs e)
        {
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "DeleteContextMenu" });
            // Handling is passed to DeleteSelectedExplorerItems after the "DeleteContextMenu"
            // event.
            DeleteSelectedExplorerItems(sender, e);
        }

        private void OnTrackedActionThreeClick(object sender, EventArgs e)
        {
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "CopyContextMenu" });
            // Handling is passed to CopySelectedExplorerItems after the "CopyContextMenu" event.
            CopySelectedExplorerItems(sender, e);
        }

        private void OnTrackedActionFourClick(object sender, EventArgs e)
        {
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "CopyPathContextMenu" });
            // Handling is passed to CopyExplorerPathsToClipboard after the "CopyPathContextMenu"
            // event.
            CopyExplorerPathsToClipboard(sender, e);
        }

        private void OnRenameFileClick(object sender, EventArgs e)
        {
            if (FileExplorerGrid.SelectedRows.Count <= 0)
                return;

            Program.oMainReference.FireEventTrackingPixelInThread("C", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "RenameContextMenu" });
            // These values stay empty strings if the row is null, and the dialog still opens with
            // them.
            string name_From_Row = "", filename_From_Row = "", type_From_Row = "";

            DataGridViewRow dataGridViewRow = FileExplorerGrid.SelectedRows[0];
            if (dataGridViewRow != null)
            {
                name_From_Row = dataGridViewRow.Cells["Name"].Value.ToString();
                filename_From_Row = Path.Combine(pathLabel.Text, name_From_Row);
                type_From_Row = dataGridViewRow.Cells["Type"].Value.ToString();
            }

            RenameFileDialog renamefiledialog = new RenameFileDialog();
            try
            {
                renamefiledialog.ShowInTaskbar = false;
                renamefiledialog.folderNameTextBox.Text = name_From_Row;
                renamefiledialog.FullPath = pathLabel.Text;
                renamefiledialog.OldFileName = filename_From_Row;
                renamefiledialog.Type = type_From_Row;
                // newFileName is cleared before the dialog and is set while the dialog is open.
                // Afterwards, null or an empty string means no rename happened, and nothing below
                // runs.
                newFileName = null;
                renamefiledialog.ShowDialog();
                // The wait cursor is set once the dialog closes. It is restored only on the branch
                // that completes a rename.
                Cursor.Current = Cursors.WaitCursor;
                if (newFileName != null)
                {
                    if (newFileName != "")
                    {
                        // The grid cell is updated in place, and the tree model is patched below.
                        dataGridViewRow.Cells["Name"].Value = newFileName;
                        var child = treeView1.SelectedNode;
                        // Folder renames rebuild tree nodes. File renames only swap one FileInfo
                        // in the parent folder's file list.
                        if (type_From_Row == cResourceManager.LoadString("CommonWords.FolderText"))
                        {
                            // The caches are cleared for the selected node's path, which is stored
                            // in its Name.
                            RemovePathFromCaches(child.Name);
                            // If the selected node is itself the renamed folder, it is updated.
                            // Then its direct children are searched, and the first child whose
                            // Name equals the old full path is updated too.
                            if (child.Name == filename_From_Row)
                            {
                                UpdateFolderNode(child, renamefiledialog.FullPath);
                            }
                            foreach (TreeNode item in child.Nodes)
                            {
                                if (item.Name == filename_From_Row)
                                {
                                    UpdateFolderNode(item, renamefiledialog.FullPath);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // For a file, the caches of the folder that contains it are cleared.
                            RemovePathFromCaches(System.IO.Path.GetDirectoryName(filename_From_Row));
                            if (child != null)
                            {
                                FolderInfo parentinfo = (FolderInfo)child.Tag;
                                // The old name is compared with FileInfo.Name, which holds the
                                // bare file name, not the full path.
                                foreach (FileInfo file in parentinfo.filesInfo)
                                {
                                    if (file.Name == name_From_Row)
                                    {
                                        string newpath = Path.Combine(renamefiledialog.FullPath, newFileName);
                                        // The entry is replaced only if the file exists under its
                                        // new name. Otherwise the list is left as it is.
                                        if (File.Exists(newpath))
                                        {
                                            parentinfo.filesInfo.Remove(file);
                                            var newfile = new FileInfo(newpath);
                                            parentinfo.filesInfo.Add(newfile);
                                            // The loop ends immediately after Remove and Add.
                                            // Continuing a foreach over a List that has just been
                                            // modified throws InvalidOperationException.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The selection is cleared and restored, as in the new-folder handler, so
                        // that selection handling runs again for the same node.
                        treeView1.SelectedNode = null;
                        treeView1.SelectedNode = child;
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Rename File Context Menu in explorer", ex, false);
            }
            finally
            {
                renamefiledialog = null;
                name_From_Row = null;
                filename_From_Row = null;
                type_From_Row = null;
                dataGridViewRow = null;
            }
        }

        /// <summary>
        /// Renames one folder node and its FolderInfo to newFileName under parentpath. It then
        /// rebuilds the node's file list and child nodes from disk at the new location.
        /// </summary>
        private void UpdateFolderNode(TreeNode child, string parentpath)
        {
            try
            {
                // Label editing is switched on while the node text changes and switched off at the
                // end of the try.
                treeView1.LabelEdit = true;
                string old_name = child.Text;
                // The part of the node text after the first ']' is treated as the folder name. For
                // example, "[12 MB] Docs" gives position 7 and " Docs", and after trimming "Docs"
                // is replaced by the new name. Text without ']' gives position 0, so the whole
                // text is used.
                int position = old_name.IndexOf(']') + 1;
                string filenamestring = old_name.Substring(position, old_name.Length - position);
                old_name = old_name.Replace(filenamestring.TrimStart(), newFileName);
                child.Text = old_name;
                FolderInfo folderInfo = (FolderInfo)child.Tag;
                // The new full path is stored as both folderInfo.name and the node's Name, so
                // later lookups by path, such as the rename match above, find the node.
                string parentpath1 = Path.Combine(parentpath, newFileName);
                folderInfo.name = parentpath1;
                child.Name = parentpath1;
                folderInfo.displayName = newFileName;
                // The file list is rebuilt by looking for each old file name under the new folder
                // path. Files not found there are dropped.
                var files = new List<FileInfo>();
                foreach (FileInfo fileInfo in folderInfo.filesInfo)
                {
                    string newpath = Path.Combine(parentpath1, fileInfo.Name);
                    if (File.Exists(newpath))
                    {
                        var newfile = new FileInfo(newpath);
                        files.Add(newfile);
                    }
                }
                folderInfo.filesInfo = files;
                files = null;
                // If the renamed directory does not exist, the child nodes and foldersInfo are
                // left as they were, and only the name fields change.
                DirectoryInfo renamedinfo = new DirectoryInfo(parentpath1);
                {
                    if (renamedinfo.Exists)
                    {
                        var childDirs = new List<FolderInfo>();
                        {
                            // The cluster size is computed once and passed to every
                            // getDirectoryInfo call in the loop.
                            long clusterSize = diskDriveDetails.CalculateClusterSize();
                            // BeginUpdate and EndUpdate bracket the clearing and refilling of the
                            // child nodes, so the tree is not repainted for each node.
                            treeView1.BeginUpdate();
                            child.Nodes.Clear();
                            foreach (DirectoryInfo dir in renamedinfo.GetDirectories())
                            {
                                var folderinfo = diskDriveDetails.getDirectoryInfo(dir, clusterSize);
                                // Subdirectories for which getDirectoryInfo returns null are left
                                // out of both the node list and childDirs.
                                if (folderinfo != null)
                                {
                                    childDirs.Add(folderinfo);
                                    // Each child node is filled by addChildNodes. No Tag is set on
                                    // it in this method.
                                    var tag1 = new TreeNode();
                                    addChildNodes(folderinfo, tag1);
                                    child.Nodes.Add(tag1);
                                    tag1 = null;
                                }
                            }
                            folderInfo.foldersInfo = null;
                            // The old child folder list is replaced by the one rebuilt from disk,
                            // so the model matches the new nodes.
                            folderInfo.foldersInfo = childDirs;
                            treeView1.EndUpdate();
                        }
                    }
                    child.Tag = folderInfo;
                    // EndEdit(true) cancels any label edit still in progress, so the text set
                    // above is kept.
                    child.EndEdit(true);
                    treeView1.LabelEdit = false;
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through is logged, and the node may keep only some of the
                // changes.
                cGlobalSettings.oLogger.WriteLogException("Faild in Editing the Node text", ex, false);
            }
        }
        #endregion private EventHandlers
    }
}
