/*
 * Runs the file viewer's context-menu actions, folder browsing, directory tree, side-panel toggle,
 * file-type picker and filter-state check. Both context-menu handlers build a full path from the
 * folder and name cells of the first selected grid row. They then pass it to the shell's Open With
 * dialog or to DAPForm.ShowFileProperties. LoadFileTypes fills FileTypes from fileViewerDt, and
 * OnSelectFileTypesClicked gives that list to a dialog built once and then reused, so FileTypes
 * should be loaded before the first click. Exceptions raised inside the try blocks are logged
 * through cGlobalSettings.oLogger and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;
using System.Linq;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : System.Windows.Forms.Form
    {
        #region OpenWith/FileProperty

        /// <summary>
        /// Only the first selected row is used, and with no selection the click does nothing. The
        /// tracking event fires before the cells are read, so it is sent even when reading a cell
        /// then fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void openWithToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (FileViewerGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow selectedRow = FileViewerGrid.SelectedRows[0];
                if (selectedRow != null)
                {
                    try
                    {
                        Program.oMainReference.FireEventTrackingPixelInThread(StringTable.StringLookup.GetString(12428),
                            cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "openWithToolStripMenuItem");
                        // The file name is read from col_name_FV and the folder from folder_col_FV. A null
                        // cell value throws here, and the catch below logs it, so the menu item
                        // then does nothing.
                        string filename = selectedRow.Cells["col_name_FV"].Value.ToString();
                        string filepath = selectedRow.Cells["folder_col_FV"].Value.ToString();
                        // Path.Combine joins the two cells with a separator, for example folder
                        // "C:\Docs" and name "a.txt" give "C:\Docs\a.txt". If the name cell held a
                        // rooted path, Combine would return that path alone.
                        string fullname = System.IO.Path.Combine(filepath, filename);
                        FileViewerForm.ShowOpenWithDialog(fullname);
                    }
                    catch (Exception openWithToolStripMenuItemEx)
                    {
                        cGlobalSettings.oLogger.WriteLogException("FileViewerForm openToolStripMenuItem_Click", openWithToolStripMenuItemEx, false); ;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so it needs no form instance. Process.Start returns as soon as rundll32 is
        /// launched, without waiting for the user to pick a program. A failure to start the process
        /// is logged and the call simply returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowOpenWithDialog(String path)
        {
            try
            {
                // SpecialFolder.System resolves to the Windows system directory, so the executable
                // path is built from the running machine's layout rather than a fixed drive.
                String argument = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "rundll32.exe");
                // rundll32 is started from its full path in the system folder, with the shell32
                // entry point and the target path as its arguments. The
                // path is appended without quotes, so a path containing spaces arrives as several
                // tokens.
                System.Diagnostics.Process.Start(argument, "shell32.dll,OpenAs_RunDLL " + path);
            }
            catch (Exception openWithExEx)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm ShowOpenWithDialog", openWithExEx, false);
            }
        }

        /// <summary>
        /// Follows the same row-to-path steps as the Open With handler and differs only in the
        /// tracking label and the final call. Renaming col_name_FV or folder_col_FV means changing
        /// both handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnShowPropertiesClicked(object sender, EventArgs e)
        {
            if (FileViewerGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow selectedRow = FileViewerGrid.SelectedRows[0];
                if (selectedRow != null)
                {
                    try
                    {
                        Program.oMainReference.FireEventTrackingPixelInThread(StringTable.StringLookup.GetString(12428),
                            cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "propertyToolStripMenuItem1");
                        string filename = selectedRow.Cells["col_name_FV"].Value.ToString();
                        string filepath = selectedRow.Cells["folder_col_FV"].Value.ToString();
                        string fullname = System.IO.Path.Combine(filepath, filename);
                        DAPForm.ShowFileProperties(fullname);
                    }
                    catch (Exception propertyException)
                    {
                        cGlobalSettings.oLogger.WriteLogException("FileViewerForm propertyToolStripMenuItem1_Click", propertyException, false); ;
                    }
                }
            }
        }

        #endregion

        #region SelectFolderButton

        /// <summary>
        /// The picker starts at startSearchPath_FV and is owned by this form's Handle. The text box
        /// changes only when ShowDialog returns true, so cancelling keeps the previous path. A
        /// filled FilePathTextBox also makes HasNoFilters return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseClicked(object sender, EventArgs e)
        {
            try
            {
                FolderSelectDialog fsd = new FolderSelectDialog();
                fsd.InitialDirectory = startSearchPath_FV;
                if (fsd.ShowDialog(Handle))
                {
                    FilePathTextBox.Text = fsd.FileName;
                }
            }
            catch (Exception HFSPBClickEx)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm HelpFileSpecificPathButton_Click", HFSPBClickEx, false); ;
            }
        }

        #endregion

        #region TreeView

        /// <summary>
        /// Adds one root node for path and builds its whole subtree before returning, then expands
        /// the top level. Existing nodes are not cleared, so a second call adds a second root. A
        /// null path throws from the DirectoryInfo constructor, which sits outside the try, so that
        /// exception reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void populateTreeView(string path, TreeView treeView)
        {
            DirectoryInfo rootDirectoryInfo = new DirectoryInfo(path);
            try
            {
                treeView.Nodes.Add(BuildDirectoryNode(rootDirectoryInfo));

                // Every member of treeView.Nodes is at Level 0, so this expands each root present,
                // including roots added by earlier calls, while deeper levels stay collapsed.
                foreach (TreeNode node in treeView.Nodes)
                {
                    if (node.Level == 0)
                    {
                        node.Expand();
                    }
                }
            }
            catch (Exception popTreeEx)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm populateTreeView", popTreeEx, false); ;
            }
        }

        /// <summary>
        /// Recurses depth-first through every subdirectory, so a deep or wide tree is walked in
        /// full before anything is shown. Node text is the full path, not just the folder name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TreeNode BuildDirectoryNode(DirectoryInfo directoryInfo)
        {
            var directoryNode = new TreeNode(directoryInfo.FullName);
            try
            {
                foreach (var directory in directoryInfo.GetDirectories())
                    directoryNode.Nodes.Add(BuildDirectoryNode(directory));
            }
            catch (Exception directoryEx)
            {
                // When listing this folder's children fails, for example on access denied, the
                // node is still returned, so an unreadable folder shows up as a leaf and the rest
                // of the tree keeps building.
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm CreateDirectoryNode", directoryEx, false);
            }
            return directoryNode;
        }

        #endregion

        #region Other Events

        /// <summary>
        /// Each click flips the state. Panel1Collapsed and the panel's visibility are changed
        /// together so the two stay in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTogglePanelClicked(object sender, EventArgs e)
        {
            try
            {
                if (!contentSplitter.Panel1Collapsed)
                {
                    contentSplitter.Panel1Collapsed = true;
                    contentSplitter.Panel1.Hide();
                }
                else
                {
                    contentSplitter.Panel1Collapsed = false;
                    contentSplitter.Panel1.Show();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm expandSplitPanelButton_Click", ex, false); ;
            }
        }

        /// <summary>
        /// The dialog and its checklist are created only on the first click, from the FileTypes
        /// list that exists at that moment. LoadFileTypes later assigns a new list to FileTypes,
        /// but the dialog keeps the old reference and its items are not refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectFileTypesClicked(object sender, EventArgs e)
        {
            try
            {
                if (fileTypeDialog == null)
                {
                    fileTypeDialog = new SelectFiletypeFV();
                    fileTypeDialog.fileTypes = FileTypes;
                    foreach (string fileType in fileTypeDialog.fileTypes)
                    {
                        fileTypeDialog.fileTypeCheckedListBox.Items.Add(fileType);
                    }
                }
                fileTypeDialog.ShowDialog();
                // Runs after the modal dialog closes, whatever way it was closed, and copies
                // FilteredFileTypes into the text box.
                FileTypeTextBox.Text = FilteredFileTypes;
            }
            catch (Exception mouseClickEx)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm fileTypeTextBox_MouseClick", mouseClickEx, false); ;
            }
        }

        /// <summary>
        /// Builds a distinct, sorted list of values from fileViewerDt's type column, which is found
        /// through the grid column's DataPropertyName. For example, rows typed "txt", "jpg", "txt"
        /// give ["jpg", "txt"]. FileTypes is replaced with an empty list first, so if reading a row
        /// fails, the list is left partly filled and unsorted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadFileTypes()
        {
            FileTypes = new List<string>();
            try
            {
                string fileType;
                foreach (DataRow row in fileViewerDt.Rows)
                {
                    fileType = row[FileViewerGrid.Columns["type_col_FV"].DataPropertyName].ToString();

                    // Contains is a linear scan, so this pass costs rows times distinct types.
                    // That is fine for a handful of extensions.
                    if (!FileTypes.Contains(fileType))
                    {
                        FileTypes.Add(fileType);
                    }
                }
                // OrderBy with no comparer uses the default culture-sensitive string ordering.
                FileTypes = FileTypes.OrderBy(s => s).ToList();
            }
            catch (Exception filetypes)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm FileTypes", filetypes, false); ;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSelectAllCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When filterAllCheck is unchecked, every sub-option is enabled and checked. When it
                // is checked, they are all disabled and cleared. The two branches must list the
                // same seven controls.
                if (!filterAllCheck.Checked)
                {
                    dateCheckBox.Enabled = true;
                    filterImagesCheck.Enabled = true;
                    filterDocumentsCheck.Enabled = true;
                    attributesCheckBox.Enabled = true;
                    hiddenCheckBox.Enabled = true;
                    filterExecutablesCheck.Enabled = true;
                    archiveCheckBox.Enabled = true;

                    dateCheckBox.Checked = true;
                    filterImagesCheck.Checked = true;
                    filterDocumentsCheck.Checked = true;
                    attributesCheckBox.Checked = true;
                    hiddenCheckBox.Checked = true;
                    filterExecutablesCheck.Checked = true;
                    archiveCheckBox.Checked = true;
                }
                else
                {
                    dateCheckBox.Enabled = false;
                    filterImagesCheck.Enabled = false;
                    filterDocumentsCheck.Enabled = false;
                    attributesCheckBox.Enabled = false;
                    hiddenCheckBox.Enabled = false;
                    filterExecutablesCheck.Enabled = false;
                    archiveCheckBox.Enabled = false;

                    dateCheckBox.Checked = false;
                    filterImagesCheck.Checked = false;
                    filterDocumentsCheck.Checked = false;
                    attributesCheckBox.Checked = false;
                    hiddenCheckBox.Checked = false;
                    filterExecutablesCheck.Checked = false;
                    archiveCheckBox.Checked = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm filterAllCheck_CheckedChanged", ex, false);
            }
        }

        /// <summary>
        /// result is never set to false, so only the early returns give false, and an exception
        /// partway through yields true. For example, all text boxes empty with filterAllCheck,
        /// anyTypeRadioButton and scopeAllRadio checked gives true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HasNoFilters()
        {
            bool result = true;

            try
            {
                // Any non-empty text filter, an unchecked filterAllCheck, or a radio other than
                // anyTypeRadioButton counts as a filter being set.
                if (!string.IsNullOrEmpty(nameFilterTextBox.Text)) { return false; }
                if (!string.IsNullOrEmpty(FileTypeTextBox.Text)) { return false; }
                if (!string.IsNullOrEmpty(FilePathTextBox.Text)) { return false; }
                if (!filterAllCheck.Checked) { return false; }
                if (!anyTypeRadioButton.Checked) { return false; }
                if (!string.IsNullOrEmpty(fileTypeComboBox.Text)) { return false; }
                // The date and value fields count only while scopeAllRadio is unchecked. The date
                // range needs both ends filled in before it counts.
                if (!scopeAllRadio.Checked)
                {
                    // This is an else-if, so when the date pair is incomplete, for example only
                    // DateFilterText filled, the FilterValueText check still runs. With
                    // FilterEnabledRadio checked and a value entered, the method returns false.
                    if (scopeFolderRadio.Checked && !string.IsNullOrEmpty(DateFilterText.Text) && !string.IsNullOrEmpty(DateFilterFromText.Text))
                    { return false; }
                    else if (FilterEnabledRadio.Checked && !string.IsNullOrEmpty(FilterValueText.Text))
                    { return false; }
                }

            }
            catch (Exception isSearchCriteriaSetEx)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm IsSearchCriteriaSet", isSearchCriteriaSetEx, false);
            }

            return result;
        }
        #endregion
    }
}
