  /*
   * Handles grid and tree events on a disk analysis form: the file-date tab, the All/Folders/Files
   * filters of the explorer and folder grids, and delete and copy of selected explorer items. Each
   * filter builds a schema-only copy of a cached DataTable, adds the matching rows and rebinds the
   * grid, while the All handlers rebind the cached table itself. Delete sends items to the Recycle
   * Bin, updates the tree view's FolderInfo tags and drops the entries keyed by the affected path
   * from Program's cached result lists. Copy asks for a destination folder and copies each
   * selected row with the Visual Basic FileSystem helpers. The explorer handlers treat
   * pathLabel.Text as the folder that the rows' names belong to.
   */
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Windows.Forms;
  using System.Timers;
  using System.IO;
  using Timer = System.Timers.Timer;
  using Microsoft.VisualBasic.FileIO;
  using DAPLibrary;
  using System.Security.AccessControl;
  using System.Security.Principal;
  
  namespace DiskAnalyzerPro
  {
    public partial class DAPForm : Form
    {        
        /// <summary>
        /// Opens a modal file list for the clicked row of the date grid. The row's DateVal and
        /// DateDesc cells identify the date group, and the checked radio button picks which
        /// timestamp GetFilesOfDate filters on and which localized title the viewer shows.
        /// </summary>
        private void FileDateGridCellClick(object sender, DataGridViewCellEventArgs e)
        {   
            try
            {   
                // Clicks on the column header row arrive with RowIndex -1, so they are ignored
                // here.
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    
                    FileViewerForm fileViewer = new FileViewerForm();
                    fileViewer.startSearchPath_FV = selectedPath;

                    // DateVal is the group key handed to GetFilesOfDate. A null cell converts to
                    // 0, while a cell that cannot convert throws and lands in the catch below.
                    Int32 dateVal = Convert.ToInt32(FileDateGrid.Rows[e.RowIndex].Cells["DateVal"].Value);
                    String dateDesc = Convert.ToString(FileDateGrid.Rows[e.RowIndex].Cells["DateDesc"].Value);
                    
                    String fileDateType;
                    // The third radio button (dateDescendingRadio) maps to last write time and the
                    // fallback to last access time, as in populateFileDateDT. The names are the
                    // date names GetFilesOfDate's builders switch on.
                    if (createdDateRadio.Checked)
                    {
                        fileDateType = "Creation Time";
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("FilesCreatedOnTitle") + ": " + dateDesc;
                    }
                    else if (dateDescendingRadio.Checked)
                    {
                        fileDateType = "Last Write Time";
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("FilesModifiedOnTitle") + ": " + dateDesc;
                    }
                    else
                    {
                        fileDateType = "Last Access Time";
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("FilesAccessedOnTitle") + ": " + dateDesc;
                    }
                    
                    // GetFilesOfDate receives the spaced names set above. The refresh handlers
                    // below pass different keys to PopulateFileDateTab (for example CreationTime
                    // with no space), so the two sets must not be swapped.
                    DataTable filesResult = diskDriveDetails.GetFilesOfDate(dateVal, fileDateType);
                    // When the date group has no files, no dialog opens and the click has no
                    // visible effect apart from the cursor change.
                    if (filesResult.Rows.Count > 0)
                    {
                        // The same table is kept on the viewer as fileViewerDt and is also bound
                        // to its grid. ShowDialog blocks until the viewer closes.
                        fileViewer.fileViewerDt = filesResult;
                        fileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                        fileViewer.FileViewerGrid.DataSource = filesResult;
                        fileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                        fileViewer.ShowDialog();
                    }   
                    filesResult = null;
                    
                    fileViewer = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch(Exception ex)
            {
               // Any failure, whether conversion, lookup or viewer, is logged and the click is
               // dropped with no message to the user.
               cGlobalSettings.oLogger.WriteLogException(("Error opening file."), ex, false);
            }
        }

        /// <summary>
        /// Rebuilds the date grid for selectedPath using the timestamp chosen by the radio buttons.
        /// PopulateFileDateTab receives CreationTime, lastModifiedDate for the second button, or
        /// LastAccessed when neither of the first two is checked.
        /// </summary>
        private void RefreshFileDateGridFromRadio(object sender, EventArgs e)
        {   
            try
            {   
                String fileDateType;
                if (createdDateRadio.Checked)
                {
                    fileDateType = "CreationTime";
                }
                else if (dateDescendingRadio.Checked)
                {
                    fileDateType = "lastModifiedDate";
                }
                else
                {
                    fileDateType = "LastAccessed";
                }
                
                // Each call binds a new table in place of the grid's previous source. The local is
                // cleared after binding, while the grid keeps its own reference.
                DataTable allFileDateDt = diskDriveDetails.PopulateFileDateTab(selectedPath, fileDateType);
                FileDateGrid.ColumnHeadersVisible = false;
                FileDateGrid.DataSource = allFileDateDt;
                FileDateGrid.ColumnHeadersVisible = true;
                allFileDateDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing file dates tab."), ex, false);
            }
        }

        /// <summary>
        /// Same body as RefreshFileDateGridFromRadio but registered as a separate handler, so any
        /// change to the key mapping has to be made in all three copies.
        /// </summary>
        private void RefreshFileDateGridFromRadioAlt(object sender, EventArgs e)
        {   
            try
            {   
                String fileDateType;
                if (createdDateRadio.Checked)
                {
                    fileDateType = "CreationTime";
                }
                else if (dateDescendingRadio.Checked)
                {
                    fileDateType = "lastModifiedDate";
                }
                else
                {
                    fileDateType = "LastAccessed";
                }
                
                DataTable allFileDateDt = diskDriveDetails.PopulateFileDateTab(selectedPath, fileDateType);
                FileDateGrid.ColumnHeadersVisible = false;
                FileDateGrid.DataSource = allFileDateDt;
                FileDateGrid.ColumnHeadersVisible = true;
                allFileDateDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing file dates tab."), ex, false);
            }
        }

        /// <summary>
        /// Third identical copy of the refresh. Keep its keys in step with the other two.
        /// </summary>
        private void RefreshFileDateGridFromRadioLast(object sender, EventArgs e)
        {   
            try
            {   
                String fileDateType;
                if (createdDateRadio.Checked)
                {
                    fileDateType = "CreationTime";
                }
                else if (dateDescendingRadio.Checked)
                {
                    fileDateType = "lastModifiedDate";
                }
                else
                {
                    fileDateType = "LastAccessed";
                }
                
                DataTable allFileDateDt = diskDriveDetails.PopulateFileDateTab(selectedPath, fileDateType);
                FileDateGrid.ColumnHeadersVisible = false;
                FileDateGrid.DataSource = allFileDateDt;
                FileDateGrid.ColumnHeadersVisible = true;
                allFileDateDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing file dates tab."), ex, false);
            }
        }

        /// <summary>
        /// Shows only the directory rows of FileExplorerDT. Clone copies the columns but no rows,
        /// so the cached table stays whole and the All handler can rebind it later.
        /// </summary>
        private void FilterFileExplorerToFolders(object sender, EventArgs e)
        {   
            try
            {   
                DataTable fExplorerDupDt = FileExplorerDT.Clone();
                if (FileExplorerDT.Rows.Count > 0)
                {
                    foreach (DataRow row in FileExplorerDT.Rows)
                    {
                        // ItemType holds the localized Directory label, so the match uses the same
                        // resource string. A row whose text differs in any way is treated as a
                        // file by the sibling filter.
                        if (row["ItemType"].ToString() == cResourceManager.LoadString("Directory"))
                        {
                            // ItemArray copies the row's values, so the new table gets a row of
                            // its own. The cached DataRow already belongs to another table and
                            // cannot be added directly.
                            fExplorerDupDt.Rows.Add(row.ItemArray);
                        }
                    }
                }
                FileExplorerGrid.ColumnHeadersVisible = false;
                FileExplorerGrid.DataSource = fExplorerDupDt;
                FileExplorerGrid.ColumnHeadersVisible = true;
                fExplorerDupDt = null;
            }
            catch(Exception ex)
            {
                    cGlobalSettings.oLogger.WriteLogException(("Error drawing folders tab."), ex, false);
            }
        }

        /// <summary>
        /// Complement of the folders filter: it keeps every row whose ItemType is not the localized
        /// Directory label, so each cached row lands in exactly one of the two filtered views.
        /// </summary>
        private void FilterFileExplorerToFiles(object sender, EventArgs e)
        {   
            try
            {   
                DataTable fExplorerDupDt = FileExplorerDT.Clone();
                if (FileExplorerDT.Rows.Count > 0)
                {
                    foreach (DataRow row in FileExplorerDT.Rows)
                    {
                        if (row["ItemType"].ToString() != cResourceManager.LoadString("Directory"))
                        {
                            fExplorerDupDt.Rows.Add(row.ItemArray);
                        }
                    }
                }
                FileExplorerGrid.ColumnHeadersVisible = false;
                FileExplorerGrid.DataSource = fExplorerDupDt;
                FileExplorerGrid.ColumnHeadersVisible = true;
                fExplorerDupDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing files tab."), ex, false);
            }
        }
        
        /// <summary>
        /// Rebinds the unfiltered cache. When FileExplorerDT is empty, the grid stays bound to
        /// whatever view it showed before.
        /// </summary>
        private void ShowAllFileExplorerRows(object sender, EventArgs e)
        {   
            try
            {   
               if (FileExplorerDT.Rows.Count > 0)
               {
                  FileExplorerGrid.ColumnHeadersVisible = false;
                  FileExplorerGrid.DataSource = FileExplorerDT;
                  FileExplorerGrid.ColumnHeadersVisible = true;
               }
            }
            catch(Exception ex)
            {
                    cGlobalSettings.oLogger.WriteLogException(("Error drawing all tab."), ex, false);
            }
        }

        /// <summary>
        /// Same as the explorer All handler but for cachedDataTable and the folders/subfolders
        /// grid. An empty cache also leaves the previous binding in place.
        /// </summary>
        private void ShowAllFoldersSubFolders(object sender, EventArgs e)
        {   
            try
            {   
                if (cachedDataTable.Rows.Count > 0)
                {
                    FoldersSubFoldersGrid.ColumnHeadersVisible = false;
                    FoldersSubFoldersGrid.DataSource = cachedDataTable;
                    FoldersSubFoldersGrid.ColumnHeadersVisible = true;
                }
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing folder/subfolders tab."), ex, false);
            }
        }
        
        /// <summary>
        /// Keeps rows whose FolderType is the literal First Level Directory. This text is compared
        /// as it stands, not through the resource manager as the explorer's ItemType is.
        /// </summary>
        private void FilterFoldersGridToFolders(object sender, EventArgs e)
        {   
            try
            {   
                DataTable fsfExplorerDupDt = cachedDataTable.Clone();
                if (cachedDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in cachedDataTable.Rows)
                    {
                        if (row["FolderType"].ToString() == "First Level Directory")
                        {
                            fsfExplorerDupDt.Rows.Add(row.ItemArray);
                        }
                    }
                }
                FoldersSubFoldersGrid.ColumnHeadersVisible = false;
                FoldersSubFoldersGrid.DataSource = fsfExplorerDupDt;
                FoldersSubFoldersGrid.ColumnHeadersVisible = true;
                fsfExplorerDupDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing sub folders tab."), ex, false);
            }
        }
        
        
        /// <summary>
        /// Rows with any other FolderType value, empty included, go to this view, so together with
        /// the previous filter every cached row appears exactly once.
        /// </summary>
        private void FilterFoldersGridToFiles(object sender, EventArgs e)
        {   
            try
            {   
                DataTable fsfExplorerDupDt = cachedDataTable.Clone();
                if (cachedDataTable.Rows.Count > 0)
                {
                    foreach (DataRow row in cachedDataTable.Rows)
                    {
                        if (row["FolderType"].ToString() != "First Level Directory")
                        {
                            fsfExplorerDupDt.Rows.Add(row.ItemArray);
                        }
                    }
                }
                FoldersSubFoldersGrid.ColumnHeadersVisible = false;
                FoldersSubFoldersGrid.DataSource = fsfExplorerDupDt;
                FoldersSubFoldersGrid.ColumnHeadersVisible = true;
                fsfExplorerDupDt = null;
            }
            catch(Exception ex)
            {
                  cGlobalSettings.oLogger.WriteLogException(("Error drawing folders tab."), ex, false);
            }
        }

        /// <summary>
        /// Sends each selected explorer row to the Recycle Bin after one Yes/No confirmation, then
        /// updates the tree and the cached results. The tree node selected at the start is
        /// remembered so it can be reselected once all rows are handled.
        /// </summary>
        private void DeleteSelectedExplorerItems(object sender, EventArgs e)
        {     
           TreeNode selectedNode = treeView1.SelectedNode;             
           DataGridViewSelectedRowCollection selectedRows = FileExplorerGrid.SelectedRows;
           
           if (selectedRows.Count > 0)
           {
               DialogResult result = MessageBox.Show(cResourceManager.LoadString("DelConfirmChoice"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
               if (result == DialogResult.Yes)
               {
                  // The tracking event fires once per confirmed delete, before any item is
                  // touched, however many rows succeed.
                  Program.oMainReference.FireEventTrackingPixelInThread("trigger", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_DeleteCopyMoveZip.ToString(), "Explorer_Delete" });
                  foreach (DataGridViewRow row in selectedRows)
                  {
                      String selectedFileName = row.Cells["FileName"].Value.ToString();
                      String FName = row.Cells["Name"].Value.ToString();
                      String ItemType = row.Cells["ItemType"].Value.ToString();
                      
                      // The full path joins the explorer's current folder with the row's Name. For
                      // example, pathLabel.Text C:\Data and Name a.txt give C:\Data\a.txt.
                      String FullName = System.IO.Path.Combine(pathLabel.Text, FName);
                      
                      try
                      {
                        if (ItemType == cResourceManager.LoadString("Directory"))
                        {
                            // OnlyErrorDialogs shows a dialog only when an error occurs, and
                            // SendToRecycleBin keeps the folder recoverable. The folder's tree
                            // child is then removed before its cached results.
                            FileSystem.DeleteDirectory(FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                            deleteTreeViewNode(FullName);
                            RemovePathFromCaches(treeView1.SelectedNode.Name);
                        }
                        else
                        {
                            // For a file, the selected node's FolderInfo loses the matching
                            // FileInfo, and the cached results for the file's parent folder are
                            // dropped. For example, deleting C:\Data\a.txt clears the entries for
                            // C:\Data.
                            FileSystem.DeleteFile(FullName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);                            
                            updateTreeViewNode(selectedNode, FullName);                            
                            RemovePathFromCaches(System.IO.Path.GetDirectoryName(FullName));
                        }
                      }
                      catch(DirectoryNotFoundException DNFException)
                      {
                          // A missing folder or file shows the system message, and the loop moves
                          // on to the next selected row.
                          MessageBox.Show(DNFException.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                      }
                      catch(FileNotFoundException FNFException)
                      {
                          MessageBox.Show(FNFException.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                      }
                      catch(PathTooLongException PTLException)
                      {
                          MessageBox.Show(cResourceManager.LoadString("PathTooLongException"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                          cGlobalSettings.oLogger.WriteLogException(("PathTooLongException"), PTLException, false);
                          // A path that is too long ends the whole handler: later rows are not
                          // processed and the tree node is not reselected.
                          return;
                      }
                      catch(Exception e1)
                      {
                          // Other failures for a row are only logged, with no dialog, and the loop
                          // continues.
                          cGlobalSettings.oLogger.WriteLogException(("Files and Folders - On Demand Delete action."), e1, false);
                      }
                                                    
                  }
                  // Clearing and then restoring the selection changes the selected node twice, so
                  // any selection handlers run again for the same node.
                  treeView1.SelectedNode = null;
                  treeView1.SelectedNode = selectedNode;
               }
           }
        }

        /// <summary>
        /// Drops cached analysis results tied to a deleted path. The two overview lists are emptied
        /// outright. Each of the other eight lists loses at most its first entry whose path string
        /// equals the argument exactly, so a differently cased or trailing-slash form of the same
        /// folder stays in place.
        /// </summary>
        private void RemovePathFromCaches(String path)
        {   
            try
            {   
                Program.OverviewDtList.Clear();
                Program.OverviewLowerDtList.Clear();
                
                // Each loop stops right after Remove, so enumeration never continues over a
                // collection it has just changed. For the same reason only one matching entry per
                // list is removed.
                foreach(FileTypesInfo fileTypesInfoObj in Program.FileTypesDtList)
                {
                    if(fileTypesInfoObj.path == path)
                    {
                        Program.FileTypesDtList.Remove(fileTypesInfoObj);
                        break;
                    }
                }
                
                foreach(FileAttributesInfo FileAttributesInfoObj in Program.FileAttributesDtList)
                {
                    if(FileAttributesInfoObj.path == path)
                    {
                        Program.FileAttributesDtList.Remove(FileAttributesInfoObj);
                        break;
                    }
                }
                
                foreach(CustomTypesSummaryInfo CustomTypesSummaryInfoObj in Program.FileCustomSummaryDtList)
                {
                    if(CustomTypesSummaryInfoObj.path == path)
                    {
                        Program.FileCustomSummaryDtList.Remove(CustomTypesSummaryInfoObj);
                        break;
                    }
                }
                
                foreach(FileDateInfo FileDateInfoObj in Program.FileDateDtList)
                {
                    if(FileDateInfoObj.path == path)
                    {
                        Program.FileDateDtList.Remove(FileDateInfoObj);
                        break;
                    }
                }
                
                foreach(FileOwnershipInfo FileOwnershipInfoObj in Program.FileOnwershipDtList)
                {
                    if(FileOwnershipInfoObj.path == path)
                    {
                        Program.FileOnwershipDtList.Remove(FileOwnershipInfoObj);
                        break;
                    }
                }

                foreach(FileSizeInfo FileSizeInfoObj in Program.FileSizeDtList)
                {
                    if(FileSizeInfoObj.path == path)
                    {
                        Program.FileSizeDtList.Remove(FileSizeInfoObj);
                        break;
                    }
                }

                foreach(FileTimeInfo FileTimeInfoObj in Program.FileTimeDtList)
                {
                    if(FileTimeInfoObj.path == path)
                    {
                        Program.FileTimeDtList.Remove(FileTimeInfoObj);
                        break;
                    }
                }

                foreach(FoldersSubFoldersInfo FoldersSubFoldersInfoObj in Program.FoldersSubFoldersDtList)
                {
                    if(FoldersSubFoldersInfoObj.path == path)
                    {
                        Program.FoldersSubFoldersDtList.Remove(FoldersSubFoldersInfoObj);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception in any loop is logged, and the lists after that loop keep their
                // entries for this path.
                cGlobalSettings.oLogger.WriteLogException(("Error deleting sv artifacts    for deleted path."), e, false);
            }
         }

         /// <summary>
         /// Removes the deleted file's FileInfo from the FolderInfo stored in the node's Tag and
         /// lowers its file count by one. The match is an exact FullName comparison, and if nothing
         /// matches, the list and the count stay as they were.
         /// </summary>
         public void updateTreeViewNode(TreeNode node, String fileName)
         {            
            // The cast sits outside the try, so a null node or a Tag that is not a FolderInfo
            // throws to the caller, where the delete handler's general catch logs it. A null Tag
            // casts to null and fails inside the try instead, where it is logged here.
            FolderInfo folderInfo = (FolderInfo)node.Tag;
            try
            {
               foreach (FileInfo info in folderInfo.filesInfo)
               {
                  if(info.FullName == fileName)
                  {
                      // Leaving the loop right after Remove stops the enumeration from continuing
                      // over the changed list, and the count drops only for the one entry removed.
                      folderInfo.filesInfo.Remove(info);
                      folderInfo.noOfFiles--;
                      break;
                  }
               }
            }
            catch (Exception e)
            {
                cGlobalSettings.oLogger.WriteLogException(("Error deleting files."), e, false);
            }
            finally
            {
                folderInfo = null;
            }            
         }
         
         /// <summary>
         /// Removes the child of the currently selected tree node whose Name equals the deleted
         /// folder's path. It then removes the matching FolderInfo from the parent's Tag and lowers
         /// its folder count. Only direct children are searched, so a path that is not one of them
         /// leaves the tree unchanged.
         /// </summary>
         public void deleteTreeViewNode(String path)
         {             
            // If no node is selected, the loop below throws a NullReferenceException, which the
            // catch logs rather than passing it to the delete handler.
            TreeNode selectedNode = treeView1.SelectedNode;
            
            try
            {
                foreach (TreeNode node in selectedNode.Nodes)
                {
                    if (node.Name == path)
                    {
                        node.Remove();
                        // The parent's list is matched on info.name against the same full path
                        // used for the node Name. Both must hold full paths for the count to drop.
                        FolderInfo folderInfo = (FolderInfo)selectedNode.Tag;
                        foreach (FolderInfo info in folderInfo.foldersInfo)
                        {
                              if(info.name == path)
                              {
                                  folderInfo.foldersInfo.Remove(info);
                                  folderInfo.noOfFolders--;
                                  break;
                              }
                        }
                        // Both loops exit right after their Remove calls, so neither the node
                        // collection nor the FolderInfo list is enumerated after it changes.
                        break;
                    }
                 }
            }
            catch (Exception e)
            {
                cGlobalSettings.oLogger.WriteLogException(("Error deleting folders."), e, false);
            }
            finally
            {
                selectedNode = null;
            }              
         }

        /// <summary>
        /// Copies each selected explorer row into a folder picked in a dialog, after a Yes/No
        /// confirmation that names that folder. Files and folders are copied with the Visual Basic
        /// FileSystem helpers, which show their progress and overwrite dialogs.
        /// </summary>
        private void CopySelectedExplorerItems(object sender, EventArgs e)
        {
           DataGridViewSelectedRowCollection selectedRows = FileExplorerGrid.SelectedRows;
           
          if (selectedRows.Count > 0)
           {
           FolderSelectDialog fsd = new FolderSelectDialog();
                fsd.Title = cResourceManager.LoadString("DialogSelectDestFolder");
                fsd.InitialDirectory = Environment.SpecialFolder.MyComputer.ToString();

                // ShowDialog takes the main form's handle as owner and returns false when the user
                // cancels, in which case nothing is copied.
                if (fsd.ShowDialog(Program.oMainReference.Handle))
                {
                  try
                  {
                      DialogResult result = MessageBox.Show(cResourceManager.LoadString("CopyConfirmChoice") + ": " + fsd.FileName + cResourceManager.LoadString("CopyConfirmChoice_2"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                     if (result == DialogResult.Yes)
                     {
                        Program.oMainReference.FireEventTrackingPixelInThread("trigger", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_DeleteCopyMoveZip.ToString(), "Explorer_Copy" });
                        foreach (DataGridViewRow row in selectedRows)
                        {  
                          String FName = row.Cells["Name"].Value.ToString();
                          String FullName = System.IO.Path.Combine(pathLabel.Text, FName);                           
                          // Each item keeps its name under the chosen folder. For example,
                          // C:\Data\a.txt copied to D:\Backup becomes D:\Backup\a.txt.
                          String TargetFullName = System.IO.Path.Combine(fsd.FileName, FName);

                          String ItemType = row.Cells["ItemType"].Value.ToString();
                          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                          if (ItemType == cResourceManager.LoadString("Directory"))
                          {
                              // With AllDialogs the copy shows progress and asks about existing
                              // targets. By default, cancelling in those dialogs raises an
                              // exception, which ends the loop in the catch below.
                              FileSystem.CopyDirectory(FullName, TargetFullName, UIOption.AllDialogs);
                          }
                          else
                          {
                              FileSystem.CopyFile(FullName, TargetFullName, UIOption.AllDialogs);
                          }
                          // The wait cursor is set and reset for each row, so it briefly returns
                          // to the default between rows.
                          System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        }
                      }
                   }
                   catch(PathTooLongException PTLException)
                   {
                          // The try encloses the whole loop, so any exception stops the copy: rows
                          // already copied stay copied and later rows are skipped.
                          MessageBox.Show(cResourceManager.LoadString("PathTooLongException"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                          cGlobalSettings.oLogger.WriteLogException(("PathTooLongException"), PTLException, false);
                   }
                   catch(Exception e1)
                   {
                       // Other errors, a cancelled copy included, are shown to the user with the
                       // exception's message and also logged.
                       MessageBox.Show(e1.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                      cGlobalSettings.oLogger.WriteLogException(("Files   and Folders -    OnDemand    Copy    action."), e1, false);
                   }
                   finally
                   {
                       selectedRows = null;
                   }
                }
           }
        }
    }
  }
