/*
 * Runs the folder tree's context-menu commands on the main form. Most handlers return early when
 * no tree node is selected, use the node's Name as the folder's full path, and send a tracking
 * event through Program.oMainReference before acting. The listing commands fetch a DataTable from
 * diskDriveDetails and bind it to a modal FileViewerForm, or show a no-data message when it has no
 * rows. Deleting a folder sends it to the Recycle Bin and updates the parent's FolderInfo before
 * the node is detached. Removing the last node resets the form through DisableActionButtons and
 * clearAllLists. Most handlers catch exceptions, log them through cGlobalSettings.oLogger and do
 * not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Opens Windows Explorer on the selected node's folder. Nothing happens when no node is
        /// selected, and a failure to start the process is only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenFolderInExplorer(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                // The tracking event goes through the main form kept in Program.oMainReference,
                // with the context-menu button type and a click label. It fires before the action
                // runs, so it is recorded even if the launch then fails.
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnOpenFolderLocation_Click");
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                var fullPath = treeView1.SelectedNode.Name;
                // The folder is explorer's argument (quoted) and its working directory.
                processStartInfo.Arguments = "\"" + fullPath + "\"";
                processStartInfo.WorkingDirectory = fullPath; 
                // Explorer is taken from the system directory rather than found through the search
                // path. With a system directory of C:\Windows\system32, FileName becomes
                // C:\Windows\system32\explorer.exe.
                processStartInfo.FileName = Path.Combine(Environment.SystemDirectory, "explorer.exe");
                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {                
                cGlobalSettings.oLogger.WriteLogException("UI - FullOverview_GridOverview_CellDoubleClick", ex, false);
            }          
        }

        /// <summary>
        /// Lists every file beneath the selected folder in a modal FileViewerForm. When the query
        /// returns no rows, a no-data message is shown instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowAllFilesRecursive(object c, EventArgs e)
        {
            try
            {               
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnShowAllFiles_Click");
                // The wait cursor covers the recursive query, which runs on the UI thread. It is
                // set back to the default only after the dialog or the message box has closed.
                Cursor.Current = Cursors.WaitCursor;
                var path = treeView1.SelectedNode.Name;                              
                FileViewerForm fileViewerForm = new FileViewerForm();
                fileViewerForm.startSearchPath_FV = selectedPath;
                // The table is built synchronously for the node's own path. An empty result is
                // handled below, so an empty viewer is never opened.
                DataTable filesInfo = diskDriveDetails.GetAllFilesRecursively(path);
                if (filesInfo.Rows.Count > 0)
                {
                    fileViewerForm.fileViewerDt = filesInfo;
                    // Headers are hidden while the table becomes the grid's DataSource and are
                    // shown again afterwards. This means the columns generated from the table are
                    // created with headers off.
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    fileViewerForm.FileViewerGrid.DataSource = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("UI_FILEVIEWERFORM_ALLFILES") + " : " + path;
                    // Clearing the local reference does not release the table. The viewer still
                    // holds it through fileViewerDt and the grid's DataSource for as long as the
                    // dialog is open.
                    filesInfo = null;
                    // ShowDialog is modal, so the lines after it run only once the viewer has been
                    // closed.
                    fileViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_CONST_NODATA"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }             
                Cursor.Current = Cursors.Default;
                fileViewerForm = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnShowAllFiles_Click", ex, false);
            }
        }

        /// <summary>
        /// Shows the junk-files set in a centred modal viewer. The query takes no path, so the
        /// selected node only gates the action and does not narrow the results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowJunkFiles(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnShowJunkFiles_Click");
                FileViewerForm fileViewerForm = new FileViewerForm();
                fileViewerForm.startSearchPath_FV = selectedPath;
                fileViewerForm.StartPosition = FormStartPosition.CenterParent;
                DataTable filesInfo = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.JunkFiles);
                if (filesInfo.Rows.Count > 0)
                {
                    fileViewerForm.fileViewerDt = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    fileViewerForm.FileViewerGrid.DataSource = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("UI_FILEVIEWERFORM_JUNKFILES");
                    filesInfo = null;
                    fileViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_CONST_NODATA"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                fileViewerForm = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("btnFileViewerOptions - cEnums.eCustomFileType.JunkFiles", ex, false);
            }
        }

        /// <summary>
        /// Starts a scan through the same handler as the start-scan button, passing on this menu
        /// item's sender and arguments. It checks the form's selectedPath field rather than the
        /// tree selection. With no path set, it asks the user to choose a search path and sends no
        /// tracking event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunSelectedPathAnalysis(object c, EventArgs e)
        {
            try
            {
                if (selectedPath != null)
                {
                    DAPForm oMain = Program.oMainReference;
                    oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnValidate_Click");
                    OnStartScanClick(c, e);
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_FILEVIEWERFORM_PLS_SELECT_SEARCHPATH"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnValidate_Click", ex, false);
            }
        }

        /// <summary>
        /// Removes the selected folder from the tree only; nothing is deleted on disk. When this
        /// leaves the tree empty, the whole form is put back into its no-data state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSelectedTreeNode(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnRemoveFolderFromList_Click");

                TreeNode nodeToRemove = treeView1.SelectedNode;
                treeView1.Nodes.Remove(nodeToRemove);
                // TopNode is the first visible node, so the selection moves to whatever is left at
                // the top of the tree. It is null when no nodes remain, and the check below uses
                // that to detect an empty tree.
                treeView1.SelectedNode = treeView1.TopNode;
                if (treeView1.SelectedNode == null)//delete all nodes
                {
                    // Empty-tree reset: the empty pie chart replaces the drive summary, the drive
                    // and path labels are blanked and hidden, and the actions are disabled. The
                    // cached result lists are then cleared before the empty screen is shown.
                    picBoxEmptyPieChart.Visible = true;
                    AppTitleLabel.Visible = false;
                    DriveTypeLabel.ResetText();
                    DriveFreeLabel.ResetText();
                    DrivePathLabel.ResetText();
                    DriveUsedLabel.ResetText();
                    pathLabel.ResetText();
                    statusPanel.Visible = false;
                    pathLabel.Visible = false;
                    warningIconImage.Visible = false;
                    folderIconImage.Visible = false;
                    DisableActionButtons();
                    clearAllLists();
                    ShowEmptyScreen();
                }
                nodeToRemove = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnRemoveFolderFromList_Click", ex, false);
            }
        }

        /// <summary>
        /// Puts the form into a no-results state. The result grids listed here and the tree lose
        /// their context menus, so right-clicking them shows nothing. The report, compare, scan,
        /// save and export buttons, several menu items, the toolbar buttons and both link labels
        /// are all disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableActionButtons()
        {
            try
            {
                FileExplorerGrid.ContextMenuStrip = null;
                FileSizeGrid.ContextMenuStrip = null;
                attributesGrid.ContextMenuStrip = null;
                FileDateGrid.ContextMenuStrip = null;
                fileTypesGrid.ContextMenuStrip = null;
                FileTimeGrid.ContextMenuStrip = null;
                FileOwnershipGrid.ContextMenuStrip = null;
                CustomTypesSummaryGrid.ContextMenuStrip = null;
                FoldersSubFoldersGrid.ContextMenuStrip = null;
                treeView1.ContextMenuStrip = null;
                ReportBtn.Enabled = false;
                CompareBtn.Enabled = false;
                StartSearchButton.Enabled = false;
                saveAnalysisBtn.Enabled = false;
                exportDiskRptBtn.Enabled = false;
                FileMenuItem.Enabled = false;
                FileExplorerMenuItem.Enabled = false;
                AttributesMenuItem.Enabled = false;
                BoldViewMenuItem.Enabled = false;
                FileDateMenuItem.Enabled = false;
                // Toolbar and paging buttons are passed to invalidateButton with false instead of
                // having Enabled set directly.
                invalidateButton(NextPageBtn, false);
                invalidateButton(PrevPageBtn, false);
                invalidateButton(RefreshBtn, false);
                invalidateButton(LastPageBtn, false);
                invalidateButton(StopBtn, false);
                invalidateButton(FirstPageBtn, false);
                invalidateButton(ToolButton09, false);
                invalidateButton(ToolButton08, false);
                invalidateButton(ToolButton06, false);
                invalidateButton(ToolButton04, false);
                invalidateButton(ToolButton05, false);
                invalidateButton(ToolButton07, false);
                invalidateButton(ToolButton03, false);
                invalidateButton(LicenseBtn, false);
                FirstLinkLabel.Enabled = false;
                SecondLinkLabel.Enabled = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnRemoveFolderFromList_Click. DisableActionButtons()", ex, false);
            }
        }

        /// <summary>
        /// Empties the explorer results table, the result grids, the drive labels and the two
        /// cached tables, and clears the folder-browser path. It affects only this form's controls
        /// and tables; the shared lists in Program are cleared separately by clearAllLists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearAll()
        {
            try
            {
                folderBrowserSelectedPath = null;

                // The row count is read once into cnt, and row 0 is removed that many times. For
                // example, with 3 rows the loop removes row 0, then the new row 0, then the last
                // remaining row.
                for (int i = 0, cnt = explorerResultsTable.Rows.Count; i < cnt; i++)
                {
                    explorerResultsTable.Rows.RemoveAt(0);
                }
                // These loops never change i. The condition rereads Rows.Count on each pass while
                // row 0 is removed, so a grid with 2 rows runs the body twice and an empty grid
                // runs it not at all.
                for (int i = 0; i < OverviewFilesGrid.Rows.Count;)
                {
                    OverviewFilesGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FileExplorerGrid.Rows.Count;)
                {
                    FileExplorerGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < fileTypesGrid.Rows.Count;)
                {
                    fileTypesGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < attributesGrid.Rows.Count;)
                {
                    attributesGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FileSizeGrid.Rows.Count;)
                {
                    FileSizeGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FileDateGrid.Rows.Count;)
                {
                    FileDateGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FileTimeGrid.Rows.Count;)
                {
                    FileTimeGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FileOwnershipGrid.Rows.Count;)
                {
                    FileOwnershipGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < CustomTypesSummaryGrid.Rows.Count;)
                {
                    CustomTypesSummaryGrid.Rows.RemoveAt(0);
                }
                for (int i = 0; i < FoldersSubFoldersGrid.Rows.Count;)
                {
                    FoldersSubFoldersGrid.Rows.RemoveAt(0);
                }
                DriveTypeLabel.ResetText();
                DriveFreeLabel.ResetText();
                DrivePathLabel.ResetText();
                DriveUsedLabel.ResetText();
                pathLabel.ResetText();
                statusPanel.Visible = false;
                pathLabel.Visible = false;
                warningIconImage.Visible = false;
                folderIconImage.Visible = false;
                // DataTable.Clear removes only the rows, so FileExplorerDT and cachedDataTable
                // keep their columns for the next analysis.
                FileExplorerDT.Clear();
                cachedDataTable.Clear();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnRemoveFolderFromList_Click - clearAll()", ex, false);
            }
        }

        /// <summary>
        /// Drops the per-analysis result lists held in Program and the file list kept by
        /// diskDriveDetails. It then forces a garbage collection, so tables that are no longer
        /// referenced are collected now rather than at the next automatic collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void clearAllLists()
        {
            try
            {
                Program.OverviewDtList.Clear();
                Program.OverviewLowerDtList.Clear();
                Program.FileAttributesDtList.Clear();
                Program.FileCustomSummaryDtList.Clear();
                Program.FileDateDtList.Clear();
                Program.FileOnwershipDtList.Clear();
                Program.FileSizeDtList.Clear();
                Program.FileTimeDtList.Clear();
                Program.FileTypesDtList.Clear();

                Program.FoldersSubFoldersDtList.Clear();
                diskDriveDetails.AllFilesInfo.Clear();
                System.GC.Collect();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnRemoveFolderFromList_Click - clearAllLists()", ex, false);
            }
        }

        /// <summary>
        /// Sends the selected folder to the Recycle Bin after a Yes/No confirmation. It then
        /// removes the folder from its parent's FolderInfo and from the tree. The node's Tag is
        /// expected to hold a FolderInfo, since it is cast to one directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelectedFolder(object c, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                return;
            }
            DAPForm oMain = Program.oMainReference;
            oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnDeleteFolder_Click");
            var selectedTreeNode = treeView1.SelectedNode;
            FolderInfo selectedFolderInfo = (FolderInfo)selectedTreeNode.Tag;
            var path = new System.IO.DirectoryInfo(selectedTreeNode.Name);
            try
            {
                // A folder whose attribute text contains "System", the name of
                // FileAttributes.System, gets an access-denied message and is never offered for
                // deletion.
                if (!(selectedFolderInfo.attributes.Contains(FileAttributes.System.ToString())))
                {
                    DialogResult delResult = MessageBox.Show(cResourceManager.LoadString("UI_FILEVIEWERFORM_ARE_YOU_SURE"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (delResult == DialogResult.Yes)
                    {
                        // With OnlyErrorDialogs, the Visual Basic helper shows error dialogs but
                        // no progress dialog. SendToRecycleBin moves the folder to the Recycle Bin
                        // instead of deleting it permanently. If this call throws, the two steps
                        // below are skipped and both the tree and FolderInfo stay unchanged.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(selectedTreeNode.Name, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                        // Parent is read while the node is still attached to the tree. After
                        // Remove the node no longer has a parent, so this step must stay before
                        // the removal.
                        RemoveChildFolderInfo(selectedTreeNode.Parent, selectedTreeNode.Name);
                        selectedTreeNode.Remove();
                    }
                    else
                    {
                        // Answering No leaves everything as it was, and the finally block still
                        // runs on this return.
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_FILEVIEWERFORM_FOLDER_ACCESS_DENIED"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (IOException ex)
            {
                // I/O errors are shown to the user with the exception's message as well as being
                // logged. All other exceptions are only logged.
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("FileViewer_GridDirectories1_CellMouseDoubleClick - delete selected node", ex, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewer_GridDirectories1_CellMouseDoubleClick - delete selected node", ex, false);
            }
            finally
            {               
                // Only the local references are cleared here; the node itself has already been
                // kept or removed by the steps above.
                selectedTreeNode = null;
                selectedFolderInfo = null;
            }
        }

        /// <summary>
        /// Removes the first entry in the parent node's FolderInfo.foldersInfo whose name equals
        /// the given name, so the parent's data stays in step with the tree. It then reselects the
        /// parent. The caller passes the deleted node's Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveChildFolderInfo(TreeNode parentNode, string name)
        {
            try
            {
                // A root node has no parent, so parentNode is null here and reading Tag throws.
                // The catch logs the error, and the caller still goes on to remove the node from
                // the tree.
                FolderInfo parentFolderInfo = (FolderInfo)parentNode.Tag;
                foreach (var folderInfo in parentFolderInfo.foldersInfo)
                {
                    if (folderInfo.name == name)
                    {
                        // The loop breaks right after Remove, so enumeration does not continue
                        // over the collection it has just changed.
                        parentFolderInfo.foldersInfo.Remove(folderInfo);
                        // Setting the selection to null first and then to the parent makes the
                        // tree select the parent afresh, in place of the child that is being
                        // deleted.
                        treeView1.SelectedNode = null;
                        treeView1.SelectedNode = parentNode;
                        break;
                    }
                }
                parentFolderInfo = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("delSubDirectoryFromParentDirectoryInfoClass", ex, false);
            }
        }

        /// <summary>
        /// Passes the selected node's Name, which is the folder's path, to ShowFileProperties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSelectedNodeProperties(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnOpenFile_Click");
                var pathToOpen = treeView1.SelectedNode.Name;               
                ShowFileProperties(pathToOpen);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnOpenFile_Click", ex, false);
            }
        }

        /// <summary>
        /// The three duplicate-file handlers follow one pattern. They differ only in the set
        /// constant passed to GetDuplicateFiles, the header text and the tracking label. The header
        /// is set before the query, and the centred viewer opens modally only when rows come back;
        /// the results do not depend on which node is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDuplicateFilesSetOne(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnShowDuplicatedFiles_Click");
                FileViewerForm fileViewerForm = new FileViewerForm();
                fileViewerForm.startSearchPath_FV = selectedPath;
                fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("UI_FULLOVERVIEW_DUPLICATEFILES");
                fileViewerForm.StartPosition = FormStartPosition.CenterParent;
                // The argument names the duplicate set to load: files sharing a name.
                DataTable filesInfo = diskDriveDetails.GetDuplicateFiles(Constants.DuplicateContent);
                if (filesInfo.Rows.Count > 0)
                {
                    fileViewerForm.fileViewerDt = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    fileViewerForm.FileViewerGrid.DataSource = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    filesInfo = null;
                    fileViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_CONST_NODATA"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                fileViewerForm = null;

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnShowDuplicatedFiles_Click", ex, false);
            }
        }

        /// <summary>
        /// Same flow as the first duplicate set, using the DuplicateSizeNName set and the overview
        /// header text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDuplicateFilesSetTwo(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnShowOverviewDupl_Click");
                FileViewerForm fileViewerForm = new FileViewerForm();
                fileViewerForm.startSearchPath_FV = selectedPath;
                fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("UI_FULLOVERVIEW_OVERVIEW");
                fileViewerForm.StartPosition = FormStartPosition.CenterParent;
                // Files sharing a name and a size.
                DataTable filesInfo = diskDriveDetails.GetDuplicateFiles(Constants.DuplicateSizeNName);
                if (filesInfo.Rows.Count > 0)
                {
                    fileViewerForm.fileViewerDt = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    fileViewerForm.FileViewerGrid.DataSource = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    filesInfo = null;
                    fileViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_CONST_NODATA"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                fileViewerForm = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnShowOverviewDupl_Click", ex, false);
            }
        }

        /// <summary>
        /// Same flow again for the DuplicateSizeNDate set, using the same overview header as the
        /// second set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowDuplicateFilesSetThree(object c, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                {
                    return;
                }
                DAPForm oMain = Program.oMainReference;
                oMain.FireEventTrackingPixelInThread(cGlobalSettings.keyUI_Tracking_Event, cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "DAP_Tree_BtnShowOverviewMapFiles_Click");
                FileViewerForm fileViewerForm = new FileViewerForm();
                fileViewerForm.startSearchPath_FV = selectedPath;
                fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("UI_FULLOVERVIEW_OVERVIEW");
                fileViewerForm.StartPosition = FormStartPosition.CenterParent;
                DataTable filesInfo = diskDriveDetails.GetDuplicateFiles(Constants.DuplicateSizeNDate);
                if (filesInfo.Rows.Count > 0)
                {
                    fileViewerForm.fileViewerDt = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    fileViewerForm.FileViewerGrid.DataSource = filesInfo;
                    fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    filesInfo = null;
                    fileViewerForm.ShowDialog();
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("UI_CONST_NODATA"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                fileViewerForm = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnShowOverviewMapFiles_Click", ex, false);
            }
        }

        /// <summary>
        /// Sorts the whole tree with NodeSorterName and keeps the current selection. It does
        /// nothing unless pathLabel shows text, and the empty-tree reset clears that text. The sort
        /// commands send no tracking event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortTreeByName(object c, EventArgs e)
        {
            try
            {
                // The check passes only when Text is neither null nor empty. Because & is used,
                // both comparisons are always evaluated, and neither of them can throw.
                if (!(pathLabel.Text == null) & pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    Cursor.Current = Cursors.WaitCursor;
                    // BeginUpdate stops the tree repainting while the sorter is applied, and
                    // EndUpdate repaints it once at the end.
                    treeView1.BeginUpdate();
                    var treeNode = treeView1.SelectedNode;
                    // Assigning TreeViewNodeSorter makes the tree sort its nodes with that
                    // comparer straight away.
                    this.treeView1.TreeViewNodeSorter = new NodeSorterName();
                    // The node saved before sorting is selected again, so the same folder stays
                    // selected even though its position has moved.
                    treeView1.SelectedNode = treeNode;
                    treeView1.EndUpdate();
                    Cursor.Current = Cursors.Default;
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnSortAZ_Click", ex, false);
            }
        }

        /// <summary>
        /// Same steps as the name sort, with NodeSorterSize as the comparer and the same pathLabel
        /// guard.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortTreeBySize(object c, EventArgs e)
        {
            try
            {
                if (!(pathLabel.Text == null) & pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    Cursor.Current = Cursors.WaitCursor;
                    treeView1.BeginUpdate();
                    var treeNode = treeView1.SelectedNode;
                    this.treeView1.TreeViewNodeSorter = new NodeSorterSize();
                    treeView1.SelectedNode = treeNode;
                    treeView1.EndUpdate();
                    Cursor.Current = Cursors.Default;
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAP_Tree_BtnSortBySize_Click", ex, false);
            }
        }

    }
}
