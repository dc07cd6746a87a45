/*
 * Refreshes the analyzer's result tabs and turns clicks on their summary grids into file lists.
 * RefreshActiveTab rebuilds only the open tab, using the tree's selected FolderInfo for size
 * totals. Each grid click handler reads the clicked row's text and turns it into a query key: an
 * extension, attribute flag, byte range, time-of-day range, custom type id, owner or folder path.
 * It asks diskDriveDetails for a DataTable and binds that into a modal FileViewerForm whose search
 * path is selectedPath. The explorer grid instead opens files or moves the tree to a child folder,
 * and most failures are only logged.
 */
using DiskAnalyzerPro.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm: Form
    {
        #region UI Helper Methods

        /// <summary>
        /// Rebuilds the grid of whichever result tab is open, for path. Nothing runs for a null or
        /// empty path or when no tree node is selected. The tab is chosen by
        /// FileTypesTabControl.SelectedIndex, so the case numbers below must follow the tab order;
        /// an index outside 0 to 9 runs only the exclusion step.
        /// </summary>
        private void RefreshActiveTab(string path)
        {
            if (path == null || path == "")
            {
                return;
            }

            int index = FileTypesTabControl.SelectedIndex;
            TreeNode selectedNode = treeView1.SelectedNode;
            if (selectedNode != null)
            {
                // The cast and size read sit outside the try, so a node whose Tag is not a
                // FolderInfo throws to the caller instead of being logged. spaceUsed is the
                // selected folder's byte total, handed to the tabs that take a size.
                FolderInfo oFolderInfo=(FolderInfo)selectedNode.Tag;
                long spaceUsed = oFolderInfo.sizeInBytes;
    
                try
                {
                    // ExcludeFilesFoldersFromAllFiles runs before the populate method of every tab
                    // except index 1, so only the File Exploration tab is filled without it.
                    if (index != 1)
                    {
                        diskDriveDetails.ExcludeFilesFoldersFromAllFiles();
                    }
                    switch (index)
                    {
                        case 0: //Overview
                            populateOverviewLowerDT(path);
                            populateOverviewDT(path, spaceUsed);
                            InitializePieChart();
                            break;
                        case 1: //File Exploration
                            populateFileExpDT(path);
                            break;
                        case 2: //File Types
                            populateFileTypesDT(path, spaceUsed);
                            break;
                        case 3: //File Attributes
                            populateFileAttributesDT(path);
                            break;
                        case 4: //File Sizes
                            populateFileSizeDT(path, spaceUsed);
                            break;
                        case 5:  //Modified Date
                            populateFileDateDT(path);
                            break;
                        case 6:  //Modified Time
                            populateFileTimeDT(path);
                            break;
                        case 7: //File Ownership
                            populateFileOwnershipDT(path, spaceUsed);
                            break;
                        case 8: //Custom File Types
                            populateCustomSummaryDT(path);
                            break;
                        case 9: //Folders and Sub-Folders
                            // The Folders tab is the only one that takes the FolderInfo itself
                            // rather than the path.
                            populateFoldersSubFoldersDT(oFolderInfo);
                            // Folders tab only: after the grid is rebuilt, the view always opens
                            // on the first-level folders. A radio already on raises no
                            // CheckedChanged, so its filter is then run here.
                            if (foldersBottomRadio.Checked)
                            {
                                FilterFoldersGridToFolders(foldersBottomRadio, EventArgs.Empty);
                            }
                            else
                            {
                                foldersBottomRadio.Checked = true;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // A failure in the exclusion step or in a populate method is only logged; the
                    // user gets no message.
                    cGlobalSettings.oLogger.WriteLogException("DAPForm::updateDetailResultTab", ex, false);
                }
            }
        }

        /// <summary>
        /// Puts a legend icon into the first cell of the seven overview legend rows, in the order
        /// picture, document, videos, financial, music, ebooks, other. The cells must be
        /// TextAndImageCell and the grid must hold at least seven rows; otherwise the cast or index
        /// throws, the catch logs it and the rows after the failing one keep their old image.
        /// </summary>
        private void ApplyLegendIcons()
        {
            try
            {
                if (OverviewLegendGrid != null)
                {
                    if (!Program.scaleToHighDPI)
                    {
                        ((TextAndImageCell)OverviewLegendGrid.Rows[0].Cells[0]).Image = Resources.legend_picture;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[1].Cells[0]).Image = Resources.legend_document;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[2].Cells[0]).Image = Resources.legend_videos;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[3].Cells[0]).Image = Resources.legend_financial;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[4].Cells[0]).Image = Resources.legend_music;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[5].Cells[0]).Image = Resources.legend_ebooks;
                        ((TextAndImageCell)OverviewLegendGrid.Rows[6].Cells[0]).Image = Resources.legend_other;
                    }
                    else
                    {
                        // With high-DPI scaling on, the larger images are set only when dpiScale
                        // is exactly 2; any other scale sets no image at all.
                        if (dpiScale == 2)
                        {
                            ((TextAndImageCell)OverviewLegendGrid.Rows[0].Cells[0]).Image = Resources.legend_picture_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[1].Cells[0]).Image = Resources.legend_document_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[2].Cells[0]).Image = Resources.legend_videos_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[3].Cells[0]).Image = Resources.legend_financial_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[4].Cells[0]).Image = Resources.legend_music_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[5].Cells[0]).Image = Resources.legend_ebooks_dpi2;
                            ((TextAndImageCell)OverviewLegendGrid.Rows[6].Cells[0]).Image = Resources.legend_other_dpi2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::LoadLegend", ex, false);
            }
        }

        /// <summary>
        /// Lists the files of one extension: the clicked row's Column1 text is passed unchanged to
        /// GetFilesOfExtension. Header clicks (row -1) are ignored, and a null cell value throws
        /// NullReferenceException, which the catch logs.
        /// </summary>
        private void OnFileTypeCellClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // The viewer is created before the query, so it exists even when no rows come
                // back; in that case it is never shown.
                FileViewerForm oFileViewerForm = new FileViewerForm();
                DataTable dt = null;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string fileType = fileTypesGrid.Rows[e.RowIndex].Cells["Column1" ].Value.ToString();
                    dt = diskDriveDetails.GetFilesOfExtension(fileType);
                    // The viewer opens only when at least one file matches, and ShowDialog blocks
                    // until the user closes it, so the wait cursor is reset only after that.
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        // Headers are hidden while the table is bound and shown again afterwards,
                        // the same sequence every viewer handler here follows.
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("Strings/Files") + " " + fileType;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.ShowDialog();
                    }
                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("DAPForm::FileSearchResultGrid_CellDoubleClick", ex, false);
                }
                finally
                {
                    oFileViewerForm = null;
                    dt = null;
                }
            }
        }

        /// <summary>
        /// Lists the files carrying one attribute. The row text is turned into a single
        /// FileAttributes flag by ParseFileAttributes; text it cannot match gives 0, which is still
        /// passed to GetFilesOfAttribute.
        /// </summary>
        private void OnAttributeCellClick(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string attributeType = attributesGrid.Rows[e.RowIndex].Cells["Column1" ].Value.ToString();
                    FileAttributes fileAttribute = ParseFileAttributes(attributeType);
                    DataTable dt = diskDriveDetails.GetFilesOfAttribute(fileAttribute);
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.FVHeaderLabel.Text = attributeType;
                        oFileViewerForm.ShowDialog();
                    }
                    dt = null;
                    oFileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::attributesGrid_CellDoubleClick", ex, false);
            }
        }

        /// <summary>
        /// Maps attribute text to one flag by substring search in a fixed order: Archive,
        /// Compressed, Hidden, Normal, ReadOnly, System, Temporary. The first name found wins, so
        /// "Hidden, System" gives Hidden. Contains is case-sensitive, so "hidden" matches nothing
        /// and 0 is returned; names outside these seven, such as Encrypted, also give 0. A null
        /// type throws inside the try and returns 0 as well.
        /// </summary>
        private FileAttributes ParseFileAttributes(string type)
        {
            FileAttributes fileAttribute = 0;

            try
            {
                if (type.Contains(FileAttributes.Archive.ToString()))
                {
                    fileAttribute = FileAttributes.Archive;
                }
                else if (type.Contains(FileAttributes.Compressed.ToString()))
                {
                    fileAttribute = FileAttributes.Compressed;
                }
                else if (type.Contains(FileAttributes.Hidden.ToString()))
                {
                    fileAttribute = FileAttributes.Hidden;
                }
                else if (type.Contains(FileAttributes.Normal.ToString()))
                {
                    fileAttribute = FileAttributes.Normal;
                }
                else if (type.Contains(FileAttributes.ReadOnly.ToString()))
                {
                    fileAttribute = FileAttributes.ReadOnly;
                }
                else if (type.Contains(FileAttributes.System.ToString()))
                {
                    fileAttribute = FileAttributes.System;
                }
                else if (type.Contains(FileAttributes.Temporary.ToString()))
                {
                    fileAttribute = FileAttributes.Temporary;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::GetFileAttribute", ex, false);
            }
            return fileAttribute;
        }

        /// <summary>
        /// Lists files whose size falls in the clicked band. Unlike the other grid handlers, the
        /// viewer is shown even when the query returns no rows.
        /// </summary>
        private void OnFileSizeCellClick(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string fileSize = FileSizeGrid.Rows[e.RowIndex].Cells["Column1" ].Value.ToString();

                    // Row text is "<low> - <high>" as PopulateFileSizeTab writes it, for example
                    // "1 MB - 10 MB"; a row without " - " leaves one item, and items[1] throws
                    // IndexOutOfRangeException, which the catch below only logs.
                    var items = fileSize.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries);

                    // Both ends go through ToBytes, so "1 MB - 10 MB" becomes 1048576 and
                    // 10485760. ToBytes gives 0 for an end it cannot read, so a bad bound silently
                    // becomes 0 instead of failing.
                    DataTable dt = diskDriveDetails.GetFilesOfSize(ToBytes(items[0]), ToBytes(items[1]));
                    oFileViewerForm.fileViewerDt = dt;
                    oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                    oFileViewerForm.FileViewerGrid.DataSource = dt;
                    oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                    oFileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("Strings/FileSize") + " " + fileSize;
                    oFileViewerForm.ShowDialog();
                    dt = null;
                    oFileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::oFileSizeGrid_CellDoubleClick", ex, false);
            }
        }

        /// <summary>
        /// Turns "&lt;number&gt; &lt;unit&gt;" text into bytes, with 1024 between units. For
        /// example, "1.5 MB" splits into "1.5" and "MB" and gives 1.5 × 1024 × 1024 = 1572864.
        /// Units are matched exactly and case-sensitively against KB, MB and GB; any other second
        /// word takes the number as bytes. The cast to long cuts off any fraction rather than
        /// rounding it.
        /// </summary>
        public long ToBytes(string fileSize)
        {
            if (fileSize == null || fileSize == "")
            {
                return 0;
            }

            long retValue; ;
            try
            {
                var items = fileSize.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string toBytes = cResourceManager.LoadString("Strings/ToKB");

                switch (items[1])
                {
                    case "KB":
                        retValue = (long)(Convert.ToDouble(items[0]) * 1024);
                        break;
                    case "MB":
                        retValue = (long)(Convert.ToDouble(items[0]) * 1024 * 1024);
                        break;
                    case "GB":
                        retValue = (long)(Convert.ToDouble(items[0]) * 1024 * 1024 * 1024);
                        break;
                    default:
                        retValue = (long)Convert.ToDouble(items[0]);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::ToBytes", ex, false);
                retValue = 0;
            }
            return retValue;
        }

        /// <summary>
        /// Lists every file under the clicked folder, recursively, using the full path in the
        /// "Folder Path" column; the viewer is centred on this form.
        /// </summary>
        private void OnFoldersCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    oFileViewerForm.StartPosition = FormStartPosition.CenterParent;
                    string folderPath = FoldersSubFoldersGrid.Rows[e.RowIndex].Cells[@"Folder Path"].Value.ToString();
                    DataTable dt = diskDriveDetails.GetAllFilesRecursively(folderPath);
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("Strings/Folder") + " " + folderPath;
                        oFileViewerForm.ShowDialog();
                    }
                    dt = null;
                    oFileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::oFileExplorerGrid_CellDoubleClick", ex, false);
            }
        }

        /// <summary>
        /// Lists the files of one custom category. Column1 only supplies the viewer's title; the
        /// query key comes from ColumnId.
        /// </summary>
        private void OnCustomTypeCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string fileType = CustomTypesSummaryGrid.Rows[e.RowIndex].Cells[@"Column1"].Value.ToString();
                    // The row's ColumnId number is cast straight to eCustomFileType, and C# does
                    // not reject a number the enum does not define, so the grid must store the
                    // enum's own values.
                    int ctype = Convert.ToInt32(CustomTypesSummaryGrid.Rows[e.RowIndex].Cells[@"ColumnId"].Value);
                    cEnums.eCustomFileType customType = (cEnums.eCustomFileType)ctype;
                    DataTable dt = diskDriveDetails.GetFilesOfCustomType(customType);
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.FVHeaderLabel.Text = fileType;
                        oFileViewerForm.ShowDialog();
                    }
                    dt = null;
                    oFileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::CustomTypesSummaryGrid_CellDoubleClick", ex, false);
            }
        }

        /// <summary>
        /// Opens the clicked entry of the explorer grid: a folder row moves the tree to that child
        /// folder, and any other row is started as a process. pathLabel.Text must hold the folder
        /// the grid lists, since it is combined with the row's file name.
        /// </summary>
        private void OnFileExplorerCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                string fName = FileExplorerGrid.Rows[e.RowIndex].Cells[@"FileName"].Value.ToString();
                string ftype = FileExplorerGrid.Rows[e.RowIndex].Cells[@"FileType"].Value.ToString();
                string filePath = Path.Combine(pathLabel.Text, fName);

                try
                {
                    // Folder rows are recognised by comparing the type text with the localised
                    // "Strings/Folder" string, so the grid must be filled with that same string.
                    if (ftype == cResourceManager.LoadString("Strings/Folder"))
                    {
                        // A trailing separator is added so a folder path matches
                        // DirectoryInfo.FullName of the tree node, which is built from the node
                        // Name plus "\" (given back with the platform's separator).
                        SelectTreeNodeByPath(filePath + Path.DirectorySeparatorChar);
                    }
                    else
                    {
                        Process.Start(filePath);
                    }
                }
                catch (PathTooLongException ex)
                {
                    // Each catch here both shows a message and logs, unlike the grid handlers
                    // above, which only log.
                    MessageBox.Show(cResourceManager.LoadString("Strings/FileOpenFailed"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("Strings/FileOpenFailed") + "\nSource:", ex, false);
                }
                catch (Win32Exception)
                {
                    // A Win32Exception from Process.Start, for example when no program is
                    // associated with the file, falls through to the Open With dialog for the same
                    // path.
                    ShowOpenWithDialog(filePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(cResourceManager.LoadString("Strings/FileOpenFailedText"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException(cResourceManager.LoadString("Strings/FileOpenFailedText") + "\nSource:", ex, false);
                }
            }
        }

        /// <summary>
        /// Selects the child of the current tree node whose folder matches fullPath. Each child's
        /// Name plus "\" is normalised through DirectoryInfo.FullName and compared with ==, which
        /// is ordinal and case-sensitive. fullPath must therefore be a full path ending in a
        /// separator, with the same casing. Only direct children are searched, and nothing changes
        /// when none matches; with no node selected, the NullReferenceException is logged.
        /// </summary>
        private void SelectTreeNodeByPath(string fullPath)
        {
            try
            {
                TreeNode selectedNode = treeView1.SelectedNode;
                for (int i = 0; i < selectedNode.Nodes.Count; i++)
                {
                    TreeNode subNode = selectedNode.Nodes[i];
                    string selectedFolder = subNode.Name + @"\";
                    DirectoryInfo oDirInfo = new DirectoryInfo(selectedFolder);
                    if (oDirInfo.FullName == fullPath)
                    {
                        // Changing SelectedNode raises the TreeView's BeforeSelect and AfterSelect
                        // events; the loop stops at the first matching child.
                        treeView1.SelectedNode = subNode;
                        treeView1.Focus();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::fnwqqg4we", ex, false);
            }
        }

        /// <summary>
        /// Lists files whose time of day falls in the clicked band of FileTimeGrid, for the time
        /// kind chosen by the radios. Only TimeOfDay is taken from each parsed end, so the query
        /// gets no date part.
        /// </summary>
        private void OnFileTimeCellClick(Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string fileTime = FileTimeGrid.Rows[e.RowIndex].Cells[@"DataCell17" ].Value.ToString();

                    string timeSelection;
                    // The first two radios pick creation and last-write time; any other state,
                    // including no radio checked, picks last-access time. The values are the names
                    // of the matching FileSystemInfo properties.
                    if (fileTimeAllRadio.Checked)
                    {
                        timeSelection = @"CreationTime";
                    }
                    else if (fileTimeAfterRadio.Checked)
                    {
                        timeSelection = @"LastWriteTime";
                    }
                    else
                    {
                        timeSelection = @"LastAccessTime";
                    }

                    string minTime;
                    string maxTime;
                    // Band text is "<start> to <end>"; text without " to " has no items[1], and
                    // the handler stops in the catch.
                    var items = fileTime.Split(new[] { " to " }, StringSplitOptions.RemoveEmptyEntries);
                    minTime = items[0];
                    maxTime = items[1];

                    // The format is loaded from "Strings/DateDAP" and lowered; the range text must
                    // match that pattern or ParseExact throws and the whole handler falls into the
                    // catch with no viewer shown.
                    TimeSpan minTimeOfDay = DateTime.ParseExact(minTime, cResourceManager.LoadString(@"Strings/DateDAP").ToLower(), CultureInfo.InstalledUICulture).TimeOfDay;
                    TimeSpan maxTimeOfDay = DateTime.ParseExact(maxTime, cResourceManager.LoadString(@"Strings/DateDAP").ToLower(), CultureInfo.InstalledUICulture).TimeOfDay;
                    // An end that parses to midnight is read as the end of the day. For a band
                    // from 22:00 to midnight, the range becomes 22:00 to 1.00:00:00 (24 h) instead
                    // of 22:00 to 00:00, which would end before it starts.
                    if (maxTimeOfDay == new TimeSpan(0, 0, 0))
                    {
                        maxTimeOfDay = new TimeSpan(1, 0, 0, 0);
                    }

                    DataTable dt = diskDriveDetails.GetFilesOfTimeRange(minTimeOfDay, maxTimeOfDay, timeSelection);
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("Strings/FileSize") + " " + fileTime;
                        oFileViewerForm.ShowDialog();
                    }
                    dt = null;
                    oFileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::oFileSizeGrid_CellDoubleClick", ex, false);
            }
        }

        /// <summary>
        /// Rebuilds the time-band grid for selectedPath when a time option changes. The choice is
        /// read from the radios' state, not from sender, so it does not matter which control raised
        /// the event. creationDate, lastModifiedDate and LastAccessed are the keys
        /// PopulateFileTimeTab receives; they differ from the property names the click handler
        /// above passes to GetFilesOfTimeRange.
        /// </summary>
        private void OnTimeOptionChangedPrimary(object sender, EventArgs e)
        {
            try
            {
                string timeSelection;
                
                if (fileTimeAllRadio.Checked)
                {
                    timeSelection = @"creationDate";
                }
                else if (fileTimeAfterRadio.Checked)
                {
                    timeSelection = @"lastModifiedDate";
                }
                else
                {
                    timeSelection = @"LastAccessed";
                }

                DataTable dt = diskDriveDetails.PopulateFileTimeTab(selectedPath,timeSelection);
                FileTimeGrid.ColumnHeadersVisible = false;
                FileTimeGrid.DataSource = dt;
                FileTimeGrid.ColumnHeadersVisible = true;
                dt = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::CreationTimeRadio_CheckedChanged", ex, false);
            }
        }

        /// <summary>
        /// Same rebuild as OnTimeOptionChangedPrimary, logged under its own tag.
        /// </summary>
        private void OnTimeOptionChangedSecondary(object sender, EventArgs e)
        {
            try
            {
                string timeSelection;

                if (fileTimeAllRadio.Checked)
                {
                    timeSelection = @"creationDate";
                }
                else if (fileTimeAfterRadio.Checked)
                {
                    timeSelection = @"lastModifiedDate";
                }
                else
                {
                    timeSelection = @"LastAccessed";
                }

                DataTable dt = diskDriveDetails.PopulateFileTimeTab(selectedPath,timeSelection);
                FileTimeGrid.ColumnHeadersVisible = false;
                FileTimeGrid.DataSource = dt;
                FileTimeGrid.ColumnHeadersVisible = true;
                dt = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::LastModifiedRadio_CheckedChanged", ex, false);
            }
        }

        /// <summary>
        /// Same rebuild as OnTimeOptionChangedPrimary, logged under its own tag.
        /// </summary>
        private void OnTimeOptionChangedTertiary(object sender, EventArgs e)
        {
            try
            {
                string timeSelection;

                if (fileTimeAllRadio.Checked)
                {
                    timeSelection = @"creationDate";
                }
                else if (fileTimeAfterRadio.Checked)
                {
                    timeSelection = @"lastModifiedDate";
                }
                else
                {
                    timeSelection = @"LastAccessed";
                }

                DataTable dt = diskDriveDetails.PopulateFileTimeTab(selectedPath,timeSelection);
                FileTimeGrid.ColumnHeadersVisible = false;
                FileTimeGrid.DataSource = dt;
                FileTimeGrid.ColumnHeadersVisible = true;
                dt = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::LastAccessedRadio_CheckedChanged", ex, false);
            }
        }
        /// <summary>
        /// Lists files owned by the clicked account, restricted to the selected tree folder through
        /// the node's FolderInfo. A tree with no selected node throws here and ends in the catch.
        /// </summary>
        private void OnFileOwnershipCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm oFileViewerForm = new FileViewerForm();
                    oFileViewerForm.startSearchPath_FV = selectedPath;
                    string owner = FileOwnershipGrid.Rows[e.RowIndex].Cells[@"Owner" ].Value.ToString();
                    string domain = FileOwnershipGrid.Rows[e.RowIndex].Cells[@"Domain"].Value.ToString();

                    // The account is written as domain\owner; for example, Domain "BUILTIN" and
                    // Owner "Administrators" give BUILTIN\Administrators, while the viewer title
                    // shows only the owner.
                    string user = domain + @"\" + owner;
                    DataTable dt = diskDriveDetails.GetFilesOfOwner(user, (FolderInfo)(treeView1.SelectedNode.Tag));
                    if (dt.Rows.Count > 0)
                    {
                        oFileViewerForm.fileViewerDt = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        oFileViewerForm.FileViewerGrid.DataSource = dt;
                        oFileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("Strings/Owner") + " " + owner;
                        // Here the cursor is reset before ShowDialog, so it is normal while the
                        // viewer is open.
                        Cursor.Current = Cursors.Default;
                        oFileViewerForm.ShowDialog();
                    }
                    dt = null;
                    oFileViewerForm = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::FileOwnershipGrid_CellDoubleClick", ex, false);
            }
        }
        #endregion

    }
}
