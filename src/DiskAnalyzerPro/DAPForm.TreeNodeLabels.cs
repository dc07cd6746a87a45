/*
 * Rewrites the folder tree's node labels to show one chosen metric: size, size on disk, file
 * count, percent of parent, or only the name. It also sorts several result grids when a column
 * header is clicked. Each relabel handler checks pathLabel, shows AviPictureBox and stores the
 * mode in treeViewPrefix. It then passes every top-level node to a recursive EditTreeViewNode_*
 * walker, which rebuilds labels from the FolderInfo held in each node's Tag, leaving top-level
 * nodes' own text alone. The header handlers share one sessionCounter field whose parity picks the
 * sort direction, and every handler logs caught exceptions through cGlobalSettings.oLogger without
 * rethrowing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAPLibrary;

using Microsoft.VisualBasic;
using Xceed.FileSystem;
using Xceed;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region "FolderTree"
        /// <summary>
        /// Relabels descendants with their sizeInBytes, recursing depth-first through node.Nodes.
        /// Each relabelled node must hold a FolderInfo in Tag: another type throws
        /// InvalidCastException and a null Tag fails on the field read. Either is caught below, so
        /// only that node and its subtree keep their old text, while siblings, handled by separate
        /// recursive calls, are still updated.
        /// </summary>
        public void EditTreeViewNode_FileSize(TreeNode node)
        {
            try
            {

                // Root nodes keep whatever text they already have; only nodes below a root get the
                // metric prefix.
                if (node.Parent != null)
                {
                    FolderInfo tag = (FolderInfo)node.Tag;
                    // Builds a tab, then the size formatted by diskDriveDetails.ToFileSize in the
                    // FolderTreeUnit unit, then a tab and four spaces, since PadRight(5) on a
                    // one-character tab string appends four spaces.
                    string str = Constants.vbTab + diskDriveDetails.ToFileSize(tag.sizeInBytes, DiskDriveDetails.FolderTreeUnit) + System.Convert.ToString("\t").PadRight(5, ' ');
                    // PadLeft takes a total width, so the result is 35 minus the unpadded length,
                    // not a fixed column. A 12-character string becomes 23 characters with 11
                    // leading spaces, and a 14-character one becomes 21. At 18 characters or more
                    // nothing is added, and above 35 the negative width makes PadLeft throw
                    // ArgumentOutOfRangeException, which the catch logs.
                    str = str.PadLeft(35 - str.Length);
                    string displayName = tag.displayName;
                    // Final label is the padded metric, a pipe separator, then the folder's
                    // displayName; EditTreeViewNode_NoPrefix later restores only the displayName
                    // part.
                    node.Text = string.Format("{0} | {1}", str, displayName);
                }
                // The loop runs for root nodes too, so one call on a top-level node relabels its
                // entire subtree.
                foreach (TreeNode node2 in node.Nodes)
                {
                    this.EditTreeViewNode_FileSize(node2);
                }

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the parent's recursive loop or the click
                // handler carries on with the next node.
                cGlobalSettings.oLogger.WriteLogException("EditTreeViewNode_FileSize", ex, false);
            }
        }

        /// <summary>
        /// Switches every node under each root to the size label. BeginUpdate and EndUpdate bracket
        /// the walk so the tree redraws once at the end rather than per node, and AviPictureBox
        /// stays visible for the duration.
        /// </summary>
        private void OnFileSizeClick(object sender, EventArgs e)
        {
            try
            {
                
                // An empty or null pathLabel makes the click a no-op, leaving labels,
                // treeViewPrefix and the animation untouched.
                if (pathLabel.Text != null && pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    // treeViewPrefix is a form field holding the active label mode; it is set
                    // before any label is rewritten.
                    treeViewPrefix = "File Size - ";
                    treeView1.BeginUpdate();
                    // TreeNode.BeginEdit throws InvalidOperationException while the TreeView's
                    // LabelEdit is false, so label editing is switched on for this loop and off
                    // again right after.
                    treeView1.LabelEdit = true;
                    foreach (TreeNode node in treeView1.Nodes)
                    {
                        // BeginEdit opens the edit box only on the root node; the walker sets Text
                        // directly on descendants, and EndEdit(true) cancels the edit so nothing
                        // in the box is committed over the root's text.
                        node.BeginEdit();
                        this.EditTreeViewNode_FileSize(node);
                        node.EndEdit(true);
                    }
                    treeView1.LabelEdit = false;
                    treeView1.EndUpdate();
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FolderTree_FileSize_Click", ex, false);
            }
        }

        /// <summary>
        /// Same walk as EditTreeViewNode_FileSize but fed by sizeOnDiskInBytes, so the two modes
        /// differ only in which FolderInfo field reaches ToFileSize; padding and the 35-based
        /// PadLeft width behave identically.
        /// </summary>
        public void EditTreeViewNode_FileSizeOnDisk(TreeNode node)
        {
            try
            {
                if (node.Parent != null)
                {
                    FolderInfo tag = (FolderInfo)node.Tag;
                    string str = Constants.vbTab + diskDriveDetails.ToFileSize(tag.sizeOnDiskInBytes, DiskDriveDetails.FolderTreeUnit) + System.Convert.ToString("\t").PadRight(5, ' ');
                    str = str.PadLeft(35 - str.Length);
                    string displayName = tag.displayName;
                    node.Text = string.Format("{0} | {1}", str, displayName);
                }
                foreach (TreeNode node2 in node.Nodes)
                {
                    this.EditTreeViewNode_FileSizeOnDisk(node2);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("EditTreeViewNode_FileSizeOnDisk", ex, false);
            }
        }

        /// <summary>
        /// Mirrors OnFileSizeClick step for step with the size-on-disk walker; the paired calls
        /// around the loop (animation show and hide, BeginUpdate and EndUpdate, LabelEdit on and
        /// off) must stay matched.
        /// </summary>
        private void OnFileSizeOnDiskClick(object sender, EventArgs e)
        {
            try
            {
                if (pathLabel.Text != null && pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    treeViewPrefix = "File Size On Disk - ";
                    treeView1.BeginUpdate();
                    treeView1.LabelEdit = true;
                    foreach (TreeNode node in treeView1.Nodes)
                    {
                        node.BeginEdit();
                        this.EditTreeViewNode_FileSizeOnDisk(node);
                        node.EndEdit(true);
                    }
                    treeView1.LabelEdit = false;
                    treeView1.EndUpdate();
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FolderTree_FileSizeOnDisk_Click", ex, false);
            }
        }

        /// <summary>
        /// Labels descendants with FolderInfo.noOfFiles via a plain ToString, so no unit is
        /// attached. For 1520 files the string is a tab, 1520, a tab and four spaces, 10
        /// characters, and PadLeft(25) adds 15 leading spaces.
        /// </summary>
        public void EditTreeViewNode_FileCount(TreeNode node)
        {
            try
            {
                if (node.Parent != null)
                {
                    FolderInfo tag = (FolderInfo)node.Tag;
                    string str = Constants.vbTab + tag.noOfFiles.ToString() + System.Convert.ToString("\t").PadRight(5, ' ');
                    str = str.PadLeft(35 - str.Length);
                    string displayName = tag.displayName;
                    node.Text = string.Format("{0} | {1}", str, displayName);
                }
                foreach (TreeNode node2 in node.Nodes)
                {
                    this.EditTreeViewNode_FileCount(node2);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("EditTreeViewNode_FileCount", ex, false);
            }
        }

        /// <summary>
        /// File-count counterpart of OnFileSizeClick; like the other modes it works only from the
        /// FolderInfo already stored in each Tag, so no disk access happens here.
        /// </summary>
        private void OnFileCountClick(object sender, EventArgs e)
        {
            try
            {
                if (pathLabel.Text != null && pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    treeViewPrefix = "File Count - ";
                    treeView1.BeginUpdate();
                    treeView1.LabelEdit = true;
                    foreach (TreeNode node in treeView1.Nodes)
                    {
                        node.BeginEdit();
                        this.EditTreeViewNode_FileCount(node);
                        node.EndEdit(true);
                    }
                    treeView1.LabelEdit = false;
                    treeView1.EndUpdate();
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FolderTree_FileCount_Click", ex, false);
            }
        }

        /// <summary>
        /// Unlike the other walkers this one checks node for null and also reads the parent's Tag,
        /// so a root node must hold a FolderInfo for its direct children to be labelled.
        /// </summary>
        public void EditTreeViewNode_Percent(TreeNode node)
        {
            try
            {
                if (node != null)
                {
                    FolderInfo tag = (FolderInfo)node.Tag;
                    if (node.Parent != null)
                    {
                        FolderInfo info2 = (FolderInfo)node.Parent.Tag;
                        // The child's and parent's sizeInBytes go to
                        // diskDriveDetails.CalculatePercentOfParent, and its result is printed
                        // with ToString and a % suffix, so each figure is relative to the
                        // immediate parent rather than the root.
                        string str = Constants.vbTab + diskDriveDetails.CalculatePercentOfParent(tag.sizeInBytes, info2.sizeInBytes).ToString() + " %" + System.Convert.ToString("\t").PadRight(5, ' ');
                        str = str.PadLeft(35 - str.Length);
                        string displayName = tag.displayName;
                        node.Text = string.Format("{0} | {1}", str, displayName);
                    }
                    foreach (TreeNode node2 in node.Nodes)
                    {
                        this.EditTreeViewNode_Percent(node2);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("EditTreeViewNode_Percent", ex, false);
            }
        }

        /// <summary>
        /// Percent mode starts the walker on the roots, which get no label of their own because
        /// they have no parent to compare against.
        /// </summary>
        private void OnPercentClick(object sender, EventArgs e)
        {
            try
            {
                if (pathLabel.Text != null && pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    treeViewPrefix = "Percent - ";
                    treeView1.BeginUpdate();
                    treeView1.LabelEdit = true;
                    foreach (TreeNode node in treeView1.Nodes)
                    {
                        node.BeginEdit();
                        this.EditTreeViewNode_Percent(node);
                        node.EndEdit(true);
                    }
                    treeView1.LabelEdit = false;
                    treeView1.EndUpdate();
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FolderTree_Percent_Click", ex, false);
            }
        }
        
        /// <summary>
        /// Makes AviPictureBox.Visible equal show by handing the change to UIThread as a delegate;
        /// the two if tests cover both values, so every call leaves Visible matching the argument.
        /// </summary>
        public void show_HideAvi(bool show)
        {
            this.UIThread(delegate
            {
                if (show == true)
                { AviPictureBox.Visible = true; }
                if (show == false) { AviPictureBox.Visible = false; }
            });

        }

        /// <summary>
        /// Removes any metric prefix by setting each non-root node's Text back to
        /// FolderInfo.displayName, giving the plain tree that the other modes decorate.
        /// </summary>
        public void EditTreeViewNode_NoPrefix(TreeNode node)
        {
            try
            {
                if (node.Parent != null)
                {
                    FolderInfo tag = (FolderInfo)node.Tag;
                    node.Text = tag.displayName;
                }
                foreach (TreeNode node2 in node.Nodes)
                {
                    this.EditTreeViewNode_NoPrefix(node2);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("EditTreeViewNode_NoPrefix", ex, false);
            }
        }

        private void OnNoPrefixClick(object sender, EventArgs e)
        {
            try
            {
                if (pathLabel.Text != null && pathLabel.Text != "")
                {
                    show_HideAvi(true);
                    // An empty treeViewPrefix marks the undecorated mode.
                    treeViewPrefix = "";
                    treeView1.BeginUpdate();
                    treeView1.LabelEdit = true;
                    foreach (TreeNode node in treeView1.Nodes)
                    {
                        node.BeginEdit();
                        this.EditTreeViewNode_NoPrefix(node);
                        node.EndEdit(true);
                    }
                    treeView1.LabelEdit = false;
                    treeView1.EndUpdate();
                    show_HideAvi(false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FolderTree_NoPrefix_Click", ex, false);
            }
        }


        /// <summary>
        /// Moves the tree selection one level up, but only when the folder in pathLabel has a
        /// parent directory and differs from folderBrowserSelectedPath. With pathLabel C:\Data\Logs
        /// and folderBrowserSelectedPath C:\Data the selection moves up; with pathLabel C:\Data
        /// nothing happens.
        /// </summary>
        private void OnNavigateToParentClick(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = this.treeView1.SelectedNode;
                // Without a selected node there is nothing to climb from.
                if (node == null)
                {
                    return;
                }
                TreeNode parent = node.Parent;
                string str = this.pathLabel.Text;
                // A non-empty path and a selected node that is not a root are both required, since
                // a root has no parent node to select.
                if ((!(str == "") && !(str == null)) && (parent != null))
                {
                    // Parent is null for a drive root such as C:\, and a malformed path makes the
                    // constructor throw, which the catch logs.
                    DirectoryInfo folder = new DirectoryInfo(str);
                    // Taken as a whole the condition equals folder.Parent != null &&
                    // folder.FullName != folderBrowserSelectedPath, an ordinal, case-sensitive
                    // string comparison.
                    if (!(folder.Parent == null) && ((folder.Parent == null) || !(folder.FullName == folderBrowserSelectedPath)))
                    {
                        // With the tab at index 8 active, the grid is refilled from the parent's
                        // FolderInfo before the selection changes; SelectedNode.Parent here is the
                        // same node as parent.
                        if (this.FileTypesTabControl.SelectedIndex == 8)
                        {
                            FolderInfo info2 = (FolderInfo)this.treeView1.SelectedNode.Parent.Tag;
                            this.populateFoldersSubFoldersDT(info2);
                        }
                        // Setting SelectedNode moves the highlight to the parent node, and Focus
                        // returns keyboard input to the tree.
                        this.treeView1.SelectedNode = parent;
                        this.treeView1.Focus();
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("GoUpOneFolderToolStripMenuItem_Click", ex, false);
            }
        }

        /// <summary>
        /// Sorts FoldersSubFoldersGrid by the clicked header. Header text is matched against
        /// cResourceManager.LoadString results, while columns are found by the fixed keys Name and
        /// Size; the Type header sorts by Name. A header matching none of the strings does nothing
        /// and leaves sessionCounter unchanged.
        /// </summary>
        private void OnFoldersGridHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // An empty grid returns before the counter is read or changed, so clicking it does
                // not flip the next direction.
                if (FoldersSubFoldersGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn name = FoldersSubFoldersGrid.Columns["Name"];
                DataGridViewColumn size = FoldersSubFoldersGrid.Columns["Size"];
                // Despite its name, this variable holds whichever direction the counter picks: an
                // even sessionCounter gives Descending, an odd one Ascending.
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.FoldersSubFoldersGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Name"))
                {
                    this.FoldersSubFoldersGrid.Sort(name, ascending);
                    // sessionCounter is shared by every header handler here, so the alternation is
                    // across all grids: at 4 this grid sorts descending and the counter becomes 5,
                    // and the next sort in any grid goes ascending.
                    sessionCounter++;
                }
                else if (this.FoldersSubFoldersGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size"))
                {
                    this.FoldersSubFoldersGrid.Sort(size, ascending);
                    sessionCounter++;
                }
                else if (this.FoldersSubFoldersGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Type"))
                {
                    this.FoldersSubFoldersGrid.Sort(name, ascending);
                    sessionCounter++;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridView1_ColumnHeaderMouseClick1", ex, false);
            }
        }

        /// <summary>
        /// Same header logic as OnFoldersGridHeaderClick applied to FileExplorerGrid, with the Type
        /// header again sorting by the Name column.
        /// </summary>
        private void OnFileExplorerHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (FileExplorerGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn name = FileExplorerGrid.Columns["Name"];
                DataGridViewColumn size = FileExplorerGrid.Columns["Size"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.FileExplorerGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Name"))
                {
                    this.FileExplorerGrid.Sort(name, ascending);
                    sessionCounter++;
                }
                else if (this.FileExplorerGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size"))
                {
                    this.FileExplorerGrid.Sort(size, ascending);
                    sessionCounter++;
                }
                else if (this.FileExplorerGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Type"))
                {
                    this.FileExplorerGrid.Sort(name, ascending);
                    sessionCounter++;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileExplorerGrid_ColumnHeaderMouseClick1", ex, false);
            }

        }

        /// <summary>
        /// For fileTypesGrid the local name and size variables point to the Extension and No of
        /// Files columns, and the Type header sorts by Extension.
        /// </summary>
        private void OnFileTypesHeaderClick2(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (fileTypesGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn name = fileTypesGrid.Columns["Extension"];
                DataGridViewColumn size = fileTypesGrid.Columns["No of Files"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.fileTypesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Extension"))
                {
                    this.fileTypesGrid.Sort(name, ascending);
                    sessionCounter++;
                }
                else if (this.fileTypesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("No of Files"))
                {
                    this.fileTypesGrid.Sort(size, ascending);
                    sessionCounter++;
                }
                else if (this.fileTypesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Type"))
                {
                    this.fileTypesGrid.Sort(name, ascending);
                    sessionCounter++;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridView5_ColumnHeaderMouseClick1", ex, false);
            }
        }


        /// <summary>
        /// attributesGrid reacts to only two headers, matched against the attributeName and
        /// attributeValue strings but sorting the propertyName and valueName columns; any other
        /// header is ignored.
        /// </summary>
        private void OnAttributesHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (attributesGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn propertyName = attributesGrid.Columns["propertyName"];
                DataGridViewColumn valueName = attributesGrid.Columns["valueName"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.attributesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("attributeName"))
                {
                    this.attributesGrid.Sort(propertyName, ascending);
                    sessionCounter++;
                }
                else if (this.attributesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("attributeValue"))
                {
                    this.attributesGrid.Sort(valueName, ascending);
                    sessionCounter++;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("attributesGrid_ColumnHeaderMouseClick1", ex, false);
            }
        }

        /// <summary>
        /// FileSizeGrid adds a Folder Path column; Name, Folder Path and Size each sort their own
        /// column and Type sorts by Name. If a key finds no column, the indexer returns null, Sort
        /// throws on it, and the catch logs the exception.
        /// </summary>
        private void OnFileSizeHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (FileSizeGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn successorName = FileSizeGrid.Columns["Name"];
                DataGridViewColumn folderPath = FileSizeGrid.Columns["Folder Path"];
                DataGridViewColumn size = FileSizeGrid.Columns["Size"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.FileSizeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Name"))
                {
                    this.FileSizeGrid.Sort(successorName, ascending);
                    sessionCounter++;
                }
                else if (this.FileSizeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Folder Path"))
                {
                    this.FileSizeGrid.Sort(folderPath, ascending);
                    sessionCounter++;
                }
                else if (this.FileSizeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size"))
                {
                    this.FileSizeGrid.Sort(size, ascending);
                    sessionCounter++;

                }
                else if (this.FileSizeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Type"))
                {
                    this.FileSizeGrid.Sort(successorName, ascending);
                    sessionCounter++;
                }
            }

            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridView4_ColumnHeaderMouseClick1", ex, false);
            }

        }



        /// <summary>
        /// FileDateGrid sorts on Name, Size and DateModified with no Type branch; the header string
        /// looked up is Date Modified with a space, while the column key DateModified has none.
        /// </summary>
        private void OnFileDateHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (FileDateGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn Name = FileDateGrid.Columns["Name"];
                DataGridViewColumn Size = FileDateGrid.Columns["Size"];
                DataGridViewColumn DateModified = FileDateGrid.Columns["DateModified"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.FileDateGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Name"))
                {
                    this.FileDateGrid.Sort(Name, ascending);
                    sessionCounter++;
                }
                else if (this.FileDateGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size"))
                {
                    this.FileDateGrid.Sort(Size, ascending);
                    sessionCounter++;
                }
                else if (this.FileDateGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Date Modified"))
                {
                    this.FileDateGrid.Sort(DateModified, ascending);
                    sessionCounter++;

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileDateGrid_ColumnHeaderMouseClick1", ex, false);
            }
        }

        /// <summary>
        /// FileTimeGrid follows the same parity rule with Name, Size and Age columns; as with the
        /// date grid, only these three headers cause a sort.
        /// </summary>
        private void OnFileTimeHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (FileTimeGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn Name = FileTimeGrid.Columns["Name"];
                DataGridViewColumn Size = FileTimeGrid.Columns["Size"];
                DataGridViewColumn Age = FileTimeGrid.Columns["Age"];
                ListSortDirection ascending = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    ascending = ListSortDirection.Descending;
                }
                if (this.FileTimeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Name"))
                {
                    this.FileTimeGrid.Sort(Name, ascending);
                    sessionCounter++;
                }
                else if (this.FileTimeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size"))
                {
                    this.FileTimeGrid.Sort(Size, ascending);
                    sessionCounter++;
                }
                else if (this.FileTimeGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Age"))
                {
                    this.FileTimeGrid.Sort(Age, ascending);
                    sessionCounter++;

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileTimeGrid_ColumnHeaderMouseClick1", ex, false);
            }
        }
        #endregion

    }
}
