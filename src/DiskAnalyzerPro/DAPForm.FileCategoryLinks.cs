/*
 * Handles the analysis screen's right-click actions on the file grid and its links that list files
 * by category. The move and compress actions read the selected rows of FileExplorerGrid and build
 * full paths by joining pathLabel.Text with each row's ItemName. They then update the tree through
 * deleteTreeViewNode or updateTreeViewNode and clear cached results with RemovePathFromCaches.
 * Each category link requires selectedPath, asks diskDriveDetails for a DataTable of matching
 * files, and shows it in a modal FileViewerForm or reports that nothing was found. Errors are
 * logged under a tag naming the handler, and some are also shown in a message box.
 */
namespace DiskAnalyzerPro
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using DAPLibrary;

	public partial class DAPForm : Form
	{
        #region "Right Click Menu on Analysis Tree"
			/// <summary>
			/// Moves every selected grid row's file or folder into a folder the user picks, after a
			/// yes/no confirmation. Each moved item is taken out of the tree, the caches and the
			/// grid. Nothing happens when no row is selected, when the folder dialog is cancelled,
			/// or when the user answers No.
			/// </summary>
			private void TV_RM_Delete_Click(object sender, System.EventArgs e)
			{
				try
				{
					// The selection is captured once here, and this same collection drives the
					// move loop below.
					DataGridViewSelectedRowCollection dgr = FileExplorerGrid.SelectedRows;
					if(dgr.Count > 0)
					{
						FolderSelectDialog FSD = new FolderSelectDialog();
						FSD.Title = cResourceManager.LoadString("DAP_Form_Msg_SelTargetFolder");
						
						FSD.InitialDirectory = Environment.SpecialFolder.MyComputer.ToString();

						// The dialog is owned by the main form's window handle, so it stays in
						// front of the application while open.
						if (FSD.ShowDialog(Program.oMainReference.Handle))
						{
							DialogResult r = MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_ConfirmToCopyTheseFilesTo") +  " '" + FSD.FileName + "' ?", cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if(r == DialogResult.Yes)
							{
                                // The tracking event is sent once per confirmed action, not once
                                // per row.
                                Program.oMainReference.FireEventTrackingPixelInThread("ButtonClicked", new Object[] { cEnums.eUTM_BTN_TYPE.Explorer_DeleteCopyMoveZip.ToString(), "Clicked on Delete/Copy/Move/Zip." });

								foreach(DataGridViewRow d in dgr)
								{
									string itemType = d.Cells["itemType"].Value.ToString();
									string itemShortName = d.Cells["ItemName"].Value.ToString();
									// Source and target share the item's short name, e.g.
									// pathLabel "C:\Data", item "a.txt" and chosen folder
									// "D:\Backup" give "C:\Data\a.txt" moved to "D:\Backup\a.txt".
									string eFinalMove = Path.Combine(pathLabel.Text, itemShortName);
									string fncSelected = FSD.FileName;
									string eFinalPath = Path.Combine(fncSelected, itemShortName);

									try
									{
										string itemTypeFileOrFolder = d.Cells["ItemTypeFileOrFolder"].Value.ToString();
										// The type cell holds localized display text, so a folder
										// is recognised by comparing with the same resource string
										// rather than by asking the file system.
										if(itemTypeFileOrFolder == cResourceManager.LoadString("DAP_Form_Msg_FileTypeFolder"))
										{
											// AllDialogs lets the shell show its own progress and
											// conflict dialogs. With UICancelOption.DoNothing, a
											// cancel in those dialogs raises no exception, so the
											// tree, cache and grid updates after it still run.
											Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(eFinalMove, eFinalPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
											// A moved folder loses its own node, and the cache
											// entry for the currently selected tree node is
											// dropped so its sizes are recomputed.
											deleteTreeViewNode(eFinalMove);
											RemovePathFromCaches(treeView1.SelectedNode.Name);
										}
										else
										{
											Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(eFinalMove, eFinalPath, Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
											// A moved file leaves its folder's node in place; the
											// node is updated for the removed file and the cache
											// of the file's containing directory is cleared.
											updateTreeViewNode(treeView1.SelectedNode, eFinalMove);
											RemovePathFromCaches(Path.GetDirectoryName(eFinalMove));
										}
									}
									catch (System.IO.PathTooLongException ex)
									{
										// A failure ends the whole loop: rows moved before it are
										// already gone from the grid, while the failing row and
										// all later rows stay untouched.
										MessageBox.Show(cResourceManager.LoadString("Global_Err_FileNameTooLong"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										cGlobalSettings.oLogger.WriteLogException("TV_RM_Delete_Click-A", ex, false);
										return;
									}
									catch (Exception ex)
									{
										MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
										cGlobalSettings.oLogger.WriteLogException("TV_RM_Delete_Click-B", ex, false);
										return;
									}
									// A row leaves the grid only after its move call returned
									// without throwing.
									FileExplorerGrid.Rows.Remove(d);
								}			
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Errors outside the per-item move, such as a missing cell, are only logged,
					// with no message to the user.
					cGlobalSettings.oLogger.WriteLogException("TV_RM_Delete_Click-C", ex, false);
				}
			}
			
			/// <summary>
			/// Copies the selected rows into a new DataTable and opens FileCompressionTool on it as
			/// a modal dialog. If b_deleteAfterCompression is true once that dialog closes, the
			/// compressed items are removed from the tree and caches. Finally the tree selection is
			/// refreshed.
			/// </summary>
			private void TV_RM_CompressSelected_Click(object sender, System.EventArgs e)
			{
				try
				{
					FileCompressionTool f_fct;
					DataGridViewSelectedRowCollection dgr = FileExplorerGrid.SelectedRows;
					if(dgr.Count > 0)
					{
						// Column order matters because the rows below are filled by index: 0 Name,
						// 1 ItemTypeFileOrFolder, 2 Size, 3 itemType.
						var f_dtZipFiles = new DataTable();
						f_dtZipFiles.Columns.Add("Name", typeof(string));
						f_dtZipFiles.Columns.Add("ItemTypeFileOrFolder", typeof(string));
						f_dtZipFiles.Columns.Add("Size", typeof(string));
						f_dtZipFiles.Columns.Add("itemType", typeof(string));
						
						Program.oMainReference.FireEventTrackingPixelInThread("ButtonClicked", new Object[] { cEnums.eUTM_BTN_TYPE.Explorer_DeleteCopyMoveZip.ToString(), "Clicked on Compress." });
						
						foreach(DataGridViewRow d in dgr)
						{
							string itemType = d.Cells["itemType"].Value.ToString();
							string itemShortName = d.Cells["ItemName"].Value.ToString();
							// Despite its name, itemSize holds the file-or-folder type text, which
							// goes into column 1; column 2 (Size) is left empty in each row.
							string itemSize = d.Cells["ItemTypeFileOrFolder"].Value.ToString();
							
							DataRow dr = f_dtZipFiles.NewRow();
							
							dr[0] = itemShortName;
							dr[1] = itemSize;
							dr[3] = itemType;
							f_dtZipFiles.Rows.Add(dr);
						}
						f_fct = new FileCompressionTool();
						f_fct.StartPosition = FormStartPosition.CenterParent;
						// The tool gets the folder now shown in pathLabel; the table holds only
						// short names, so entries are relative to that folder.
						f_fct.SelectedPath = pathLabel.Text;
						f_fct.zipFileContentsGridView.ColumnHeadersVisible = false;
						f_fct.zipFileContentsGridView.DataSource = f_dtZipFiles;
						f_fct.zipFileContentsGridView.ColumnHeadersVisible = true;
						// ShowDialog blocks here until the compression window closes, so the flag
						// below is read only after the user finished in it.
						f_fct.ShowDialog();
						
						// The grid rows are not removed here, unlike in the move handler; only
						// tree nodes and caches are updated.
						if(b_deleteAfterCompression == true)
						{
							foreach(DataGridViewRow d in dgr)
							{
								string itemShortName = d.Cells["ItemName"].Value.ToString();
								string itemSize = d.Cells["ItemTypeFileOrFolder"].Value.ToString();
								string eFinalPath = Path.Combine(pathLabel.Text, itemShortName);
								
								// The same localized folder string as in the move handler decides
								// between removing a folder node and updating the parent node for
								// a file.
								if(itemSize == cResourceManager.LoadString("DAP_Form_Msg_FileTypeFolder"))
								{
									deleteTreeViewNode(eFinalPath);
									RemovePathFromCaches(treeView1.SelectedNode.Name);
								}
								else
								{
									updateTreeViewNode(treeView1.SelectedNode, eFinalPath);
									RemovePathFromCaches(Path.GetDirectoryName(eFinalPath));
								}
							}
						}
						
						// Setting the same node again would not count as a new selection, so it is
						// cleared first and then restored; the tree then raises its selection
						// events and views bound to the selection can reload.
						var n = treeView1.SelectedNode;
						treeView1.SelectedNode = null;
						treeView1.SelectedNode = n;

						f_fct = null;
					}
				}
				catch (System.IO.PathTooLongException ex)
				{
					MessageBox.Show(cResourceManager.LoadString("Global_Err_FileNameTooLong"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					cGlobalSettings.oLogger.WriteLogException("TV_RM_CompressSelected_Click-A", ex, false);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					cGlobalSettings.oLogger.WriteLogException("TV_RM_CompressSelected_Click-B", ex, false);
				}
			}
		  #endregion
		  
		#region "Folder List"
		  
			/// <summary>
			/// Lists all files under the newly selected folder through ShowAllFilesRecursive, with
			/// a wait cursor while it runs on the UI thread.
			/// </summary>
			private void folderTreeView_AfterSelect(object sender, System.EventArgs e)
			{
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					ShowAllFilesRecursive(sender, e);
					Cursor.Current = Cursors.Default;
				}
				catch (Exception ex)
				{
					// Failures are only logged, so a failed listing gives the user no message.
					cGlobalSettings.oLogger.WriteLogException("folderTreeView_AfterSelect", ex, false);
				}
			}
			
		#endregion
		
		#region "Select Path"
		
			#region "Compressed Files"
			
			/// <summary>
			/// Shows compressed files found under selectedPath in a modal FileViewerForm. The list
			/// comes from diskDriveDetails.GetFilesOfCustomType, and the viewer opens only when it
			/// has at least one row; otherwise a "no files found" message appears. The next seven
			/// link handlers follow the same steps and differ only in the query and the header
			/// resource.
			/// </summary>
			private void compressedFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				// Without a selected path there is nothing to query, so the user is told to select
				// one and no viewer is created.
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.CompressedFiles);
						// An empty result is reported instead of opening an empty viewer.
						if(dtTemp.Rows.Count > 0)
						{
							// The viewer keeps the table in fileViewerDt as well as binding it to
							// its grid; clearing dtTemp afterwards only drops this method's local
							// reference.
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderCompressedFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						// Errors from the query or the viewer are logged only, without a message.
						cGlobalSettings.oLogger.WriteLogException("compressedFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Un-Necessary Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the JunkFiles category and using
			/// the junk-files header.
			/// </summary>
			private void unnecessaryFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.JunkFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderJunkFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("unnecessaryFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Zero Size Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the ZeroSizeFiles category.
			/// </summary>
			private void zeroSizeFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.ZeroSizeFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderZeroSizeFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("zeroSizeFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Temporary Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the TemporaryFiles category.
			/// </summary>
			private void temporaryFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.TemporaryFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderTemporaryFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("temporaryFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Image Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the ImageFiles category.
			/// </summary>
			private void imageFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.ImageFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderImageFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("imageFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Audio Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the AudioFiles category.
			/// </summary>
			private void audioFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.AudioFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderAudioFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("audioFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Video Files"
			
			/// <summary>
			/// Same flow as the compressed-files link, querying the VideoFiles category.
			/// </summary>
			private void videoFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.VideoFiles);
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderVideoFiles");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("videoFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Duplicate Files (Name)"
			
			/// <summary>
			/// Lists files that share a name, by passing the key "fileName" to GetDuplicateFiles
			/// instead of using a category query.
			/// </summary>
			private void duplicateFilesLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						// This literal header is replaced by the localized header when results
						// exist, and is never shown when the result is empty.
						f.FVHeaderLabel.Text = "Duplicate Files (Name)";
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetDuplicateFiles("fileName");
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderDuplicateFilesName");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("duplicateFilesLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
			#region "Duplicate Files (Size)"
			
			/// <summary>
			/// Lists files that share a size, by passing the key "fileSize" to GetDuplicateFiles;
			/// otherwise identical to the duplicate-name link.
			/// </summary>
			private void duplicateFilesSizeLabel_LinkClicked(object sender, EventArgs e)
			{
				if(selectedPath != null)
				{
					FileViewerForm f = new FileViewerForm();
					try
					{
						f.startSearchPath_FV = selectedPath;
						// As in the duplicate-name link, this literal header is replaced by the
						// localized header before the viewer opens.
						f.FVHeaderLabel.Text = "Duplicate Files (Size)";
						f.StartPosition = FormStartPosition.CenterParent;
						DataTable dtTemp = diskDriveDetails.GetDuplicateFiles("fileSize");
						if(dtTemp.Rows.Count > 0)
						{
							f.fileViewerDt = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = false;
							f.FileViewerGrid.DataSource = dtTemp;
							f.FileViewerGrid.ColumnHeadersVisible = true;
							f.FVHeaderLabel.Text = cResourceManager.LoadString("DAP_Form_Msg_GridHeaderDuplicateFilesSize");
							dtTemp = null;
							f.ShowDialog();
						}
						else
						{
							MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.oLogger.WriteLogException("duplicateFilesSizeLabel_LinkClicked", ex, false);
					}
					finally
					{
						f = null;
					}
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("DAP_Form_Msg_NoFileSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			
			#endregion
			
		#endregion
		
	}
}
