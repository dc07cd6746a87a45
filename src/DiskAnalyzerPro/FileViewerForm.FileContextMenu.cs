/*
 * Context-menu handlers for the file grid: each works on the selected rows, taking the name from
 * cell 0 and the folder from cell 2, and joins them with Path.Combine to get the full file path.
 * Handlers that copy, move, delete, compress, rename, open or launch files also fire a tracking
 * event before they act. Handlers that take files out of view (delete, move, compress with
 * deletion) drop the rows from the grid or its bound table and call RemoveFileFromTree. Rename
 * calls RenameFileInTree. After a removal or rename, the main tree view's selected node is cleared
 * and set back so that whatever reacts to its selection runs again. Exceptions are logged through
 * the global logger and, for some actions, shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : Form
    {
        #region File Context Menu Events

        /// <summary>
        /// Hands the selected rows to the compression dialog and, if the deletion flag is set once
        /// the dialog closes, removes those rows from both the grid and the tree.
        /// </summary>
        private void CompressSelectedFiles(object sender, System.EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            String lPath = "";
            FileCompressionTool zipFileTool = null;
            DataGridViewSelectedRowCollection SelectedRows = this.FileViewerGrid.SelectedRows;

            // The table's four columns mirror grid cells 0 to 3 so that the dialog's own grid can
            // bind to it. Each selected row becomes one DataRow, in the order the selection
            // collection yields them.
            DataTable dt = new DataTable();
            dt.Columns.Add("Value", typeof(String));
            dt.Columns.Add("Percentage", typeof(String));
            dt.Columns.Add("Path", typeof(String));
            dt.Columns.Add("SortValue", typeof(String));

            try
            {
                Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "ZipFiles");

                // lPath is overwritten on every pass, so after the loop it holds the folder of the
                // last row visited; with rows from "C:\a" and then "C:\b" it ends as "C:\b".
                foreach (DataGridViewRow row in SelectedRows)
                {
                    String fileName = row.Cells[0].Value.ToString();
                    lPath = row.Cells[2].Value.ToString();
                    String value = row.Cells[1].Value.ToString();
                    String sortValue = row.Cells[3].Value.ToString();

                    DataRow partRow = dt.NewRow();
                    partRow[0] = fileName;
                    partRow[1] = value;
                    partRow[2] = lPath;
                    partRow[3] = sortValue;
                    dt.Rows.Add(partRow);
                }

                zipFileTool = new FileCompressionTool();
                // The dialog receives only that single last folder, not one folder per file.
                zipFileTool.SelectedPath = lPath;
                zipFileTool.zipFileContentsGridView.DataSource = dt;
                zipFileTool.ShowDialog();

                // The flag is static and is read only after ShowDialog returns, so its value at
                // that moment decides whether the originals leave the view.
                if (DAPForm.b_deleteAfterCompression)
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        String path = row.Cells[2].Value.ToString();
                        String name = row.Cells[0].Value.ToString();
                        String fullPath = Path.Combine(path, name);

                        // The grid row goes first, then the tree entry, using the full path built
                        // from the row's cells before the row was removed.
                        this.FileViewerGrid.Rows.Remove(row);
                        RemoveFileFromTree(fullPath);
                    }

                    // The node is saved, cleared and then assigned again, so the tree treats the
                    // same node as a fresh selection and reruns its selection handling on the
                    // updated data.
                    var TreeItem = Program.oMainReference.treeView1.SelectedNode;

                    Program.oMainReference.treeView1.SelectedNode = null;
                    Program.oMainReference.treeView1.SelectedNode = TreeItem;
                }
            }

            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> zipToolStripMenuItem_Click()", ex, false);
            }

            finally
            {
                SelectedRows = null;
                dt = null;
                lPath = null;
                zipFileTool = null;
            }
        }

        /// <summary>
        /// Starts Consent.exe from the Windows system directory, using the first selected row's
        /// folder (cell 2) as the working directory.
        /// </summary>
        private void OpenCommandPromptInFolder(object sender, System.EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewRow SelectedRow = this.FileViewerGrid.SelectedRows[0];

            if (SelectedRow != null)
            {
                Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "LaunchCustomAdmin");

                String selectedRowFullPath = SelectedRow.Cells[2].Value.ToString();
                ProcessStartInfo info = new ProcessStartInfo();
                try
                {
                    info.WorkingDirectory = selectedRowFullPath;
                    // Environment.SystemDirectory makes the executable path absolute, so the
                    // current directory does not decide which Consent.exe is found.
                    info.FileName = Path.Combine(Environment.SystemDirectory, "Consent.exe");
                    Process.Start(info);
                }
                catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> runAsAdminToolStripMenuItem_Click()", ex, false); }
                finally
                {
                    info = null;
                }

            }
        }

        /// <summary>
        /// Passes the first selected row's folder (cell 2, without the file name) to the shell with
        /// the "open" verb. The folder itself is opened, not the file in it.
        /// </summary>
        private void OpenSelectedFile(object sender, EventArgs e)
        {
            try
            {
                if (this.FileViewerGrid.SelectedRows.Count <= 0)
                    return;

                var SelectedRow = this.FileViewerGrid.SelectedRows[0];

                if (SelectedRow != null)
                {
                    Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                            cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "OpenFileLocation");

                    // The length check sits inside the try here, so a failure anywhere in the
                    // handler is only logged and never shown to the user.
                    String selectedRowFullPath = SelectedRow.Cells[2].Value.ToString();
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = selectedRowFullPath;
                    info.UseShellExecute = true;
                    info.Verb = "open";
                    Process.Start(info);
                }
            }
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> openFileLocationToolStripMenuItem_Click()", ex, false);  }
        }

        /// <summary>
        /// Opens the first selected file with the "open" verb, using its own folder as the working
        /// directory. Unlike OpenSelectedFile, a failure shows an error box as well as being
        /// logged.
        /// </summary>
        private void RunSelectedFileWithVerb(object sender, EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            var SelectedRow = this.FileViewerGrid.SelectedRows[0];

            try
            {
                if (SelectedRow != null)
                {
                    Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "OpenFile");

                    String selectedFileName = SelectedRow.Cells[0].Value.ToString();
                    String selectedRowPath = SelectedRow.Cells[2].Value.ToString();
                    // Example: folder "C:\data" and name "report.pdf" give "C:\data\report.pdf".
                    String fullPath = Path.Combine(selectedRowPath, selectedFileName);

                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.Verb = "open";
                    psi.FileName = fullPath;
                    psi.WorkingDirectory = selectedRowPath;
                    Process.Start(psi);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(cResourceManager.LoadString("FileViewerFormUnableToOpenFile"), cGlobalSettings.GetProductNameFromDesc(),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> openFileToolStripMenuItem_Click()", ex, false);
            }

            finally
            {
                SelectedRow = null;
            }
        }

        /// <summary>
        /// Shows the rename dialog for the first selected file. It then updates the grid cell and
        /// the tree only when the newFileName field holds a non-empty name after the dialog closes.
        /// </summary>
        private void RenameSelectedFile(object sender, EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            String oldFileName = "";
            String selectedRowFileName = "";
            String FilePath = "";            
            var SelectedRow = this.FileViewerGrid.SelectedRows[0];

            // If the row were null, all three strings would stay empty and the dialog would still
            // open with blank values.
            if (SelectedRow != null)
            {            
                FilePath = SelectedRow.Cells[2].Value.ToString();
                selectedRowFileName = SelectedRow.Cells[0].Value.ToString();
                oldFileName = Path.Combine(FilePath, selectedRowFileName); 
            }

            RenameFileDialog rfDialog = new RenameFileDialog();

            try
            {
                Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "RenameFile");

                // The dialog gets the bare name to edit, the folder, the old full path and the
                // type "file".
                rfDialog.folderNameTextBox.Text = selectedRowFileName;
                rfDialog.FullPath = FilePath;
                rfDialog.OldFileName = oldFileName;
                rfDialog.Type = "file";
                // The field is cleared before the dialog opens, so a name left over from an
                // earlier rename cannot be taken as the result of this one.
                newFileName = null;
                rfDialog.ShowDialog();

                // Both checks must pass; null or "" after the dialog means nothing was renamed,
                // and the grid and tree stay as they were.
                if (newFileName != null & newFileName != "")
                {
                    // Only cell 0 changes; the folder in cell 2 stays the same, so the tree is
                    // given the old and new full paths built from that folder.
                    SelectedRow.Cells[0].Value = newFileName;
                    // Send rename notification to the treeview
                    RenameFileInTree(Path.Combine(FilePath, selectedRowFileName), Path.Combine(FilePath, newFileName));

                    var TreeItem = Program.oMainReference.treeView1.SelectedNode;

                    Program.oMainReference.treeView1.SelectedNode = null;
                    Program.oMainReference.treeView1.SelectedNode = TreeItem;
                }

            }

            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs - > renameFileMenuItem_Click()", ex, false);
            }

            finally
            {
                rfDialog = null;
                oldFileName = null;
                selectedRowFileName = null;
                FilePath = null;
                SelectedRow = null;
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends each selected file to the Recycle Bin and removes it
        /// from the bound table and from the tree. Nothing happens unless the user answers Yes.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewSelectedRowCollection SelectedRows = this.FileViewerGrid.SelectedRows;
            DialogResult result = MessageBox.Show(cResourceManager.LoadString("MsgBoxDeleteFileConfirmation"), cGlobalSettings.GetProductNameFromDesc(),
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (result == DialogResult.Yes)
            {
                try
                {
                    Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                        cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "DeleteFile");

                    // Files are handled one at a time. If one throws, the loop stops: earlier
                    // files are already gone from disk and view, later ones stay untouched, and
                    // the tree reselection below is skipped.
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        String path = row.Cells[2].Value.ToString();
                        String name = row.Cells[0].Value.ToString();
                        String fullPath = Path.Combine(path, name);

                        // OnlyErrorDialogs suppresses the progress and confirmation UI but still
                        // shows Windows error dialogs. SendToRecycleBin keeps the file
                        // recoverable.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(fullPath,
                            Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                            Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);

                        // The row goes from the bound table (Rows.Remove on a bound grid leaves
                        // the table as it was under Mono and drops another row from view).
                        ((DataRowView)row.DataBoundItem).Row.Delete();
                        RemoveFileFromTree(fullPath);
                    }

                    // The reselection runs once after the whole loop rather than once per file.
                    var TreeItem = Program.oMainReference.treeView1.SelectedNode;

                    Program.oMainReference.treeView1.SelectedNode = null;
                    Program.oMainReference.treeView1.SelectedNode = TreeItem;

                }
                catch (PathTooLongException ex)
                {
                    // A too-long path gets its own message before the handler returns; other
                    // exceptions are only logged.
                    MessageBox.Show(cResourceManager.LoadString("FilePathTooLong"), cGlobalSettings.GetProductNameFromDesc(),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> deleteToolStripMenuItem_Click()", ex, false);
                    return;
                }
                catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> deleteToolStripMenuItem_Click()", ex, false);  }
                finally
                {
                    SelectedRows = null;    
                }
            }
        }

        /// <summary>
        /// Copies every selected file into a folder the user picks, after a Yes/No confirmation
        /// naming that folder. The grid and tree are not changed, because the source files stay in
        /// place.
        /// </summary>
        private void CopyFilesToFolder(object sender, EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewSelectedRowCollection SelectedRows = this.FileViewerGrid.SelectedRows;

            //Show a Folder Browser Dialog Box
            FolderSelectDialog fd = new FolderSelectDialog();
            fd.Title = cResourceManager.LoadString("FileCopyDesc");
            fd.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();

            // This ShowDialog overload takes the owner window handle and returns a bool. When no
            // folder is chosen, the handler ends without doing anything.
            if (fd.ShowDialog(this.Handle))
            {
                try
                {
                    // The prompt is built from the path prefix text, the chosen folder and the
                    // copy confirmation text.
                    DialogResult result = MessageBox.Show(cResourceManager.LoadString("FilePathPrefix") + fd.FileName 
                        + cResourceManager.LoadString("FileCopyConfirmation"), cGlobalSettings.GetProductNameFromDesc(),
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                            cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "CopyFile");

                        foreach (DataGridViewRow row in SelectedRows)
                        {
                            String name = row.Cells[0].Value.ToString();
                            String path = row.Cells[2].Value.ToString();
                            String oldFullPath = Path.Combine(path, name);
                            // Each file keeps its name in the target folder: "C:\data\a.txt"
                            // copied to "D:\backup" becomes "D:\backup\a.txt".
                            String newFullPath = Path.Combine(fd.FileName, name);

                            String value = row.Cells[1].Value.ToString();                            

                            // AllDialogs lets Windows show its progress dialog and its own
                            // prompts, such as for a name that already exists in the target.
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(oldFullPath, newFullPath, 
                                Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);

                        }
                    }
                }

                catch (PathTooLongException ex)
                {
                    MessageBox.Show(cResourceManager.LoadString("FilePathTooLong"), cGlobalSettings.GetProductNameFromDesc(),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> copyToToolStripMenuItem_Click()", ex, false);
                    return;
                }

                catch (Exception ex)
                {
                    // Any other failure shows a generic copy-failed message. Files copied before
                    // the failure stay in the target folder.
                    MessageBox.Show(cResourceManager.LoadString("FileCopyFailedMessage"), cGlobalSettings.GetProductNameFromDesc(),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> copyToToolStripMenuItem_Click()", ex, false);
                    return;
                }

                finally
                {
                    fd = null;
                    SelectedRows = null;
                }
            }
        }

        /// <summary>
        /// Moves the selected files into a chosen folder after a Yes/No confirmation. Each moved
        /// file is then dropped from the bound table and the tree, and the tree selection is
        /// refreshed.
        /// </summary>
        private void MoveFilesToFolder(object sender, EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewSelectedRowCollection SelectedRows = this.FileViewerGrid.SelectedRows;

            //Show a Folder Browser Dialog Box
            FolderSelectDialog fd = new FolderSelectDialog();
            fd.Title = cResourceManager.LoadString("FileCopyDesc");
            fd.InitialDirectory = Environment.SpecialFolder.Desktop.ToString();

            if (fd.ShowDialog(this.Handle))
            {
                DialogResult result = MessageBox.Show(cResourceManager.LoadString("FilePathPrefix") + fd.FileName 
                    + cResourceManager.LoadString("FileMoveConfirmation"), cGlobalSettings.GetProductNameFromDesc(),
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // The confirmation box sits outside the try, so only the move loop and the refresh
                // are covered by the catch blocks.
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                            cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "MoveFile");

                        foreach (DataGridViewRow row in SelectedRows)
                        {
                            String name = row.Cells[0].Value.ToString();
                            String path = row.Cells[2].Value.ToString();
                            String oldFullPath = Path.Combine(path, name);
                            String newFullPath = Path.Combine(fd.FileName, name);

                            String value = row.Cells[1].Value.ToString();

                            // The row is removed from view only after MoveFile returns, so a file
                            // whose move throws keeps its row.
                            Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(oldFullPath, newFullPath,
                                            Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);

                            ((DataRowView)row.DataBoundItem).Row.Delete();
                            // The tree is given the old path, because that is where the file was
                            // listed.
                            RemoveFileFromTree(oldFullPath);
                        }

                        var TreeItem = Program.oMainReference.treeView1.SelectedNode;

                        Program.oMainReference.treeView1.SelectedNode = null;
                        Program.oMainReference.treeView1.SelectedNode = TreeItem;
                    }

                    catch (PathTooLongException ex)
                    {
                        MessageBox.Show(cResourceManager.LoadString("FilePathTooLong"), cGlobalSettings.GetProductNameFromDesc(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> moveToToolStripMenuItem_Click()", ex, false);
                        return;
                    }

                    catch (Exception ex)
                    {
                        MessageBox.Show(cResourceManager.LoadString("FileMoveFailedMessage"), cGlobalSettings.GetProductNameFromDesc(),
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> moveToToolStripMenuItem_Click()", ex, false);
                        return;
                    }

                    finally
                    {
                        fd = null;
                        SelectedRows = null;
                    }
                }
            }
        }

        /// <summary>
        /// Selects every grid row and flips the two menu items as the existing note describes.
        /// </summary>
        private void SelectAllRows(object sender, EventArgs e)
        {
            Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "SelectAll");

            // RowActionMenuItem and SelectNoneMenuItem are always switched in opposite directions.
            // Select-all disables the first and enables the second, and clearing the selection
            // reverses this.
            this.FileViewerGrid.SelectAll();
            this.RowActionMenuItem.Enabled = false;
            this.SelectNoneMenuItem.Enabled = true;
        }

        /// <summary>
        /// Clears the grid selection and restores the menu items to their unselected state.
        /// </summary>
        private void ClearRowSelection(object sender, EventArgs e)
        {
            Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "UnSelectAll");

            FileViewerGrid.ClearSelection();
            this.SelectNoneMenuItem.Enabled = false;
            this.RowActionMenuItem.Enabled = true;
        }

        /// <summary>
        /// Puts the full path of every selected row on the clipboard, one per line.
        /// </summary>
        private void CopySelectedPathsToClipboard(object sender, EventArgs e)
        {
            try
            {
                if (this.FileViewerGrid.SelectedRows.Count <= 0)
                    return;

                Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "CopyFullPath");

                DataGridViewSelectedRowCollection selectedRows = this.FileViewerGrid.SelectedRows;

                String dirPaths = "";
                foreach (DataGridViewRow row in selectedRows)
                {
                    String name = row.Cells[0].Value.ToString();
                    String path = row.Cells[2].Value.ToString();
                    String fullPath = Path.Combine(path, name);

                    // Each path is followed by a newline, the last one included. Two rows give
                    // "C:\a\x.txt" + NewLine + "C:\b\y.log" + NewLine.
                    dirPaths = dirPaths + fullPath + Environment.NewLine;
                }

                // The earlier check guarantees at least one row, so the text passed here always
                // has at least one line.
                Clipboard.SetText(dirPaths);
            }
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> copyFullPathToClipboardToolStripMenuItem_Click()", ex, false); }
        }

        /// <summary>
        /// Passes the first selected row's full path (folder plus name) straight to Process.Start,
        /// without a verb or working directory. Failures are only logged.
        /// </summary>
        private void LaunchSelectedFile(object sender, System.EventArgs e)
        {
            if (this.FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewRow SelectedRow = this.FileViewerGrid.SelectedRows[0];

            if (SelectedRow != null)
            {
                try
                {
                    Program.oMainReference.FireEventTrackingPixelInThread("TRACKING-ID-PLACEHOLDER",
                    cEnums.eUTM_BTN_TYPE.FileViewer_ContextMenu.ToString(), "CalculateSize");

                    String lName = SelectedRow.Cells[0].Value.ToString();
                    String lPath = SelectedRow.Cells[2].Value.ToString();
                    String fullPath = Path.Combine(lPath, lName);

                    Process.Start(fullPath);
                }
                catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException("Error in FileViewerControl.cs -> directorySizeToolStripMenuItem_Click()", ex, false);  }
            }
      }

    #endregion
  }
}
