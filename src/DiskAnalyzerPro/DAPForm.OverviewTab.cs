/*
 * Feeds a pie chart panel and several grids on the overview and explorer tabs of the main form,
 * and handles their clicks. The chart path starts at InitializePieChart or RefreshPieChart: the
 * Values and ToolTips properties pass the backing arrays columnWidths and columnNames to
 * m_panelDrawing, while builder methods supply seven fixed colors, zero displacements and empty
 * labels. UpdatePieChart shows a placeholder picture instead when every value is zero, and
 * otherwise lays the panel out, scaled by dpiScale when high-DPI mode is on. Grid handlers map a
 * clicked legend row to a file category, sort by size, open, reveal or delete files, and enable or
 * hide context-menu items from the current selection. The two sort handlers share sessionCounter,
 * so the sort direction alternates across both grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DAPLibrary;
using System.Diagnostics;
using System.Collections;
using System.Drawing.PieChart;

using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region Decimal[] Values

        // Store the data values for display.
        public decimal[] Values
        {
            // The getter and setter pass the columnWidths array straight through; arrays are
            // reference types, so ApplyValues hands the chart the same array object the form
            // holds.
            get { return columnWidths; }
            set { columnWidths = value; }
        }
        #endregion

        #region Colors[] Colors

        // Make some colors and store them in a collection.
        private Color[] BuildPieColors()
        {
            // Define a moderately transparent alpha.
            int alpha = 200;

            // Make an array of the slice colors.
            ArrayList colors = new ArrayList();
            // Each slice color is an RGB value given alpha 200 out of 255, so slices are drawn
            // partly see-through; seven colors are built, matching the seven entries in the
            // displacement and text arrays below.
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(157, 229, 239)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(255, 241, 161)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(246, 185, 103)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(253, 172, 202)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(246, 093, 102)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(159, 225, 175)));
            colors.Add(Color.FromArgb(alpha, Color.FromArgb(095, 179, 253)));

            // Return the array.
            return (Color[])colors.ToArray(typeof(Color));
        }
        #endregion

        #region float[] Displacements

        // Make an array of relative displacement values.
        private float[] BuildSliceDisplacements()
        {
            // Seven entries, one per color above, all zero.
            ArrayList displacements = new ArrayList();
            displacements.Add(0f);
            displacements.Add(0f);
            displacements.Add(0f);
            displacements.Add(0f);
            displacements.Add(0f);
            displacements.Add(0f);
            displacements.Add(0f);

            // The ArrayList holds boxed floats; ToArray(typeof(float)) unboxes them into the typed
            // float[] that the chart property takes.
            return (float[])displacements.ToArray(typeof(float));
        }
        #endregion

        #region string[] Texts

        // Make an array of slice text.
        private string[] BuildEmptyTexts()
        {
            // Seven empty strings, one per slice, so no text is drawn on the slices; hover text
            // comes from ToolTips instead.
            ArrayList texts = new ArrayList();
            texts.Add("");
            texts.Add("");
            texts.Add("");
            texts.Add("");
            texts.Add("");
            texts.Add("");
            texts.Add("");

            return (string[])texts.ToArray(typeof(string));
        }
        #endregion

        #region string[] ToolTips

        // Store mouse-over text for slices.
        public string[] ToolTips
        {
            // Backed by columnNames; ApplyToolTips2 passes this array to the chart, so the same
            // names serve as slice hover text.
            get { return columnNames; }
            set { columnNames = value; }
        }

        #endregion
        /// <summary>
        /// Runs ParsePercentValues before UpdatePieChart, so the chart is built from the backing
        /// arrays as they stand after that call returns.
        /// </summary>
        private void InitializePieChart()
        {
            ParsePercentValues();
            // Display the pie chart.
            UpdatePieChart();
        }
        #region void UpdatePieChart()
        // Display the pie chart.
        private void UpdatePieChart()
        {
            // Set the chart's properties.
            ApplyValues();

            // The check reads m_panelDrawing.Values, so it must come after ApplyValues; run
            // earlier, it would test the chart's previous data.
            bool bEmpty = AllValuesZero();
            if (bEmpty)
            {
                // With all-zero data the placeholder picture is shown and the method returns
                // before displacements, colors, texts, tooltips and layout are applied, leaving
                // those chart properties as they were.
                picBoxEmptyPieChart.Visible = true;
                return;
            }
            else
                picBoxEmptyPieChart.Visible = false;

            // Reached when at least one value is non-zero or the array is empty; the placeholder
            // has already been hidden before the chart properties are set.
            ApplyDisplacements();
            ApplyColors();
            ApplyTexts();
            ApplyToolTips2();
            // Set other DAP specific properties
            if (!Program.scaleToHighDPI)
            {
                // Layout in unscaled pixels: the panel sits at (62, 30), is 213 by 133, and has
                // 10-pixel margins on every side; FitChart, slice height and start angle match the
                // other branch.
                this.m_panelDrawing.Location = new System.Drawing.Point(62, 30);
                this.m_panelDrawing.Size = new System.Drawing.Size(213, 133);
                this.m_panelDrawing.LeftMargin = 10;
                this.m_panelDrawing.RightMargin = 10;
                this.m_panelDrawing.TopMargin = 10;
                this.m_panelDrawing.BottomMargin = 10;
                this.m_panelDrawing.FitChart = false;
                this.m_panelDrawing.SliceRelativeHeight = 0.15F;
                this.m_panelDrawing.InitialAngle = -30;
                this.m_panelDrawing.EdgeLineWidth = 1.0F;
            }
            else
            {
                this.m_panelDrawing.Location = new System.Drawing.Point(62 * dpiScale, 30 * dpiScale);
                this.m_panelDrawing.Size = new System.Drawing.Size(213 * dpiScale, 133 * dpiScale);
                this.m_panelDrawing.LeftMargin = 10F * dpiScale;
                this.m_panelDrawing.RightMargin = 10F * dpiScale;
                this.m_panelDrawing.TopMargin = 10F * dpiScale;
                this.m_panelDrawing.BottomMargin = 10F * dpiScale;
                this.m_panelDrawing.FitChart = false;
                this.m_panelDrawing.SliceRelativeHeight = 0.15F;
                this.m_panelDrawing.InitialAngle = -30;
                this.m_panelDrawing.EdgeLineWidth = 1F * dpiScale;
            }
            // Set after both branches because it does not depend on the DPI mode.
            this.m_panelDrawing.EdgeColorType = System.Drawing.PieChart.EdgeColorType.LighterThanSurface;
        }

        #endregion
        /// <summary>
        /// Returns true only when the array has at least one element and every element is zero,
        /// stopping at the first non-zero value. For example, {0, 0} gives true, {0, 5, 0} returns
        /// false at the second element, and an empty array gives false because bEmpty keeps its
        /// initial value.
        /// </summary>
        private bool AllValuesZero()
        {
            bool bEmpty = false;
            foreach (decimal dValue in m_panelDrawing.Values)
            {
                if (dValue == 0)
                {
                    bEmpty = true;
                }
                else
                    return false;
            }
            return bEmpty;
        }
        #region RefreshPieChart()
        /// <summary>
        /// Reapplies the values plus the fixed colors, displacements, texts and tooltips, but
        /// unlike UpdatePieChart it does not check for all-zero data, toggle the placeholder or set
        /// the layout.
        /// </summary>
        private void RefreshPieChart()
        {
            // Reapply all data of the pie chart.
            ApplyValues();
            ApplyDisplacements();
            ApplyColors();
            ApplyTexts();
            ApplyToolTips2();
        }
        #endregion
        #region ApplyValues()
        /// <summary>
        /// Must run before AllValuesZero in UpdatePieChart, since that check reads the chart's
        /// Values rather than the form's.
        /// </summary>
        private void ApplyValues()
        {
            // Set data for the pie chart.
            this.m_panelDrawing.Values = Values;
        }
        #endregion
        #region ApplyDisplacements()
        private void ApplyDisplacements()
        {
            // Set displacement values for the pie chart.
            this.m_panelDrawing.SliceRelativeDisplacements = BuildSliceDisplacements();
        }
        #endregion
        #region ApplyColors()
        /// <summary>
        /// A new color array is built on each call, so the chart never shares one array between
        /// refreshes.
        /// </summary>
        private void ApplyColors()
        {
            // Get and set colors for the pie chart.
            this.m_panelDrawing.Colors = BuildPieColors();
        }
        #endregion
        #region ApplyTexts()
        private void ApplyTexts()
        {
            // Get and set text for the pie chart.
            this.m_panelDrawing.Texts = BuildEmptyTexts();
        }
        #endregion
        #region ApplyToolTips2()
        private void ApplyToolTips2()
        {
            // Set tooltips for the pie chart.
            this.m_panelDrawing.ToolTips = ToolTips;
        }

        #endregion

        /// <summary>
        /// Hands a fixed web address to Process.Start, which lets the shell open it with the
        /// default handler for web addresses.
        /// </summary>
        private void OpenHelpLink(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.dalvabex.com/?l=en");
        }

        private void OnFoldersGridMouseUp(object sender, MouseEventArgs e)
        {
            // Only right-clicks change the menu state; with more than one selected row only
            // AttributesItemSix stays enabled, and with one or none every item is enabled.
            if (e.Button == MouseButtons.Right)
            {

                    if (FoldersSubFoldersGrid.SelectedRows.Count > 1)
                    {
                        AttributesItemOne.Enabled = false;
                        AttributesItemSix.Enabled = true;
                        AttributesItemTwo.Enabled = false;
                        AttributesItemThree.Enabled = false;
                        AttributesItemFour.Enabled = false;
                        AttributesItemFive.Enabled = false;
                        AttributesItemSeven.Enabled = false;
                    }
                    else
                    {
                        AttributesItemOne.Enabled = true;
                        AttributesItemSix.Enabled = true;
                        AttributesItemTwo.Enabled = true;
                        AttributesItemThree.Enabled = true;
                        AttributesItemFour.Enabled = true;
                        AttributesItemFive.Enabled = true;
                        AttributesItemSix.Enabled = true;
                        AttributesItemSeven.Enabled = true;
                    }
                
            }
        }

        /// <summary>
        /// This event is used to display additional information about the size.
        /// When the grid is double-clicked, a new form is shown with the files of the selected type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, so double-clicks on the header are ignored.
            try
            {
                if (e.RowIndex >= 0)
                {
                    // The wait cursor stays in place through the file query and is set back to the
                    // default only after the viewer dialog closes or no rows are found.
                    Cursor.Current = Cursors.WaitCursor;
                    FileViewerForm fileViewerForm = new FileViewerForm();
                    fileViewerForm.startSearchPath_FV = selectedPath;
                    // The legend row shows a localized category name, so it is compared with each
                    // resource string in turn to recover the enum value; a name that matches none
                    // keeps the OtherFiles default.
                    string currentFileTypeType = OverviewLegendGrid.Rows[e.RowIndex].Cells["FileType"].Value.ToString();
                    cEnums.eCustomFileType eFileType = cEnums.eCustomFileType.OtherFiles;

                    if (currentFileTypeType == cResourceManager.LoadString("ImageFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.ImageFiles; 
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("DocFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.DocFiles; 
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("VideoFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.VideoFiles;
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("CompressedFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.CompressedFiles; 
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("AudioFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.AudioFiles; 
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("JunkFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.JunkFiles; 
                    }
                    else if (currentFileTypeType == cResourceManager.LoadString("OtherFiles"))
                    {
                        eFileType = cEnums.eCustomFileType.OtherFiles; 
                    }

                    // Files of the chosen category come from diskDriveDetails; when the table has
                    // no rows, no dialog opens and the double-click has no visible effect.
                    DataTable dtFilesOfCustomType = diskDriveDetails.GetFilesOfCustomType(eFileType);

                    if (dtFilesOfCustomType.Rows.Count > 0)
                    {
                        // The viewer keeps the table in fileViewerDt as well as binding it to its
                        // grid, and its header label repeats the localized category name.
                        fileViewerForm.fileViewerDt = dtFilesOfCustomType;
                        fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        fileViewerForm.FileViewerGrid.DataSource = dtFilesOfCustomType;
                        fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;

                        fileViewerForm.FVHeaderLabel.Text = currentFileTypeType;
                        // Clearing the local reference does not affect the viewer, which still
                        // holds the table through fileViewerDt and its DataSource; ShowDialog then
                        // blocks until the viewer closes.
                        dtFilesOfCustomType = null;
                        fileViewerForm.ShowDialog();
                    }
                    fileViewerForm = null;
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception exp)
            {
                // Any failure in the lookup, the fetch or the display is only logged, and no
                // message reaches the user.
                cGlobalSettings.oLogger.WriteLogException("DataGrid_CellDoubleClick", exp, false);
            }
        }

        /// <summary>
        /// Handles Sorting of data in the grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileTypesHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // An empty grid is not sorted, and the counter is left unchanged.
                if (OverviewLegendGrid.Rows.Count == 0)
                {
                    return;
                }
                // Both recognized headers sort by the Size column, so clicking either the
                // file-count header or the size header orders the rows by size.
                DataGridViewColumn newColumn = OverviewLegendGrid.Columns["Size"];
                System.ComponentModel.ListSortDirection direction = ListSortDirection.Ascending;
                // The direction comes from the parity of sessionCounter: 0 gives descending, then
                // the counter becomes 1 and the next sort is ascending. OnOverviewHeaderClick uses
                // the same counter, so a sort in one grid flips the next direction in the other.
                if ((sessionCounter % 2) == 0)
                {
                    direction = ListSortDirection.Descending;
                }
                // Headers are compared with localized resource strings; a click on any other
                // column changes neither the order nor the counter.
                if (OverviewLegendGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("No. of Files"))
                {
                    OverviewLegendGrid.Sort(newColumn, direction);
                    sessionCounter = sessionCounter + 1;
                }
                else if (OverviewLegendGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size of Files"))
                {
                    OverviewLegendGrid.Sort(newColumn, direction);
                    sessionCounter = sessionCounter + 1;
                }

                return;
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridViewEx1_CellMouseDoubleClick", exp, false);
            }
        }

        /// <summary>
        /// To get data to be displayed in Overview tab for currently selected path.
        /// </summary>
        private DataTable GetOverviewFiles(string startSearchPath)
        {
            // Stays null if anything below throws, so callers receive null rather than an
            // exception on failure.
            DataTable dtFilesForOverviewTab = null;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The limit is the selected tree node's folder size, read from the FolderInfo in
                // its Tag, and stays 0 when no node is selected; it is then passed to
                // GetFilesForOverviewTab.
                long SIZE_LIMIT = 0;
                TreeNode selectedNode = treeView1.SelectedNode;

                if (selectedNode != null)
                {
                    // The cast expects the node's Tag to be a FolderInfo; any other value throws,
                    // is logged, and leaves the result null.
                    FolderInfo folderInfo = (FolderInfo)selectedNode.Tag;
                    SIZE_LIMIT = folderInfo.sizeInBytes;
                }

                dtFilesForOverviewTab = diskDriveDetails.GetFilesForOverviewTab(SIZE_LIMIT);
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("GetDataForOverViewTab", exp, false);
            }
            return dtFilesForOverviewTab;
        }

        /// <summary>
        /// Handles sorting event for the grid on overview tab.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOverviewHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Same scheme as OnFileTypesHeaderClick, but on OverviewFilesGrid and its FileSize
                // column; sessionCounter is shared, so the directions alternate across both grids.
                if (OverviewFilesGrid.Rows.Count == 0)
                {
                    return;
                }
                DataGridViewColumn newColumn = OverviewFilesGrid.Columns["FileSize"];
                System.ComponentModel.ListSortDirection direction = ListSortDirection.Ascending;
                if ((sessionCounter % 2) == 0)
                {
                    direction = ListSortDirection.Descending;
                }
                if (OverviewFilesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("No. of Files"))
                {
                    OverviewFilesGrid.Sort(newColumn, direction);
                    sessionCounter = sessionCounter + 1;
                }
                else if (OverviewFilesGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("Size of Files"))
                {
                    OverviewFilesGrid.Sort(newColumn, direction);
                    sessionCounter = sessionCounter + 1;
                }

                return;
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridViewEx1_CellMouseDoubleClick", exp, false);
            }
        }

        private void OnOverviewLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches FileTypesTabControl to the page at index 1.
            FileTypesTabControl.SelectedIndex = 1;

        }

        private void open_Click(object sender, EventArgs e)
        {
            #region try block
            try
            {
                // Only the first selected row is used, even when several rows are selected.
                if (OverviewFilesGrid.SelectedRows.Count <= 0)
                {
                    return;
                }
                DataGridViewRow selectedRow = OverviewFilesGrid.SelectedRows[0];

                if (selectedRow != null)
                {
                    string fileName = selectedRow.Cells["FileNames"].Value.ToString();
                    string path = selectedRow.Cells["Path"].Value.ToString();
                    string pathToFile = Path.Combine(path, fileName);

                    // In the explorer arguments, /n opens a new window, /e uses the explorer view
                    // and /select highlights the file; the path is wrapped in quotes so that
                    // spaces in it survive argument parsing.
                    System.Diagnostics.Process.Start("explorer.exe", string.Format(" /n,/e,/select,{0}", "\"" + pathToFile + "\"")); //will open file explorer with selection
                }
                return;
            }
            #endregion
            #region catch block
            catch (PathTooLongException exp)
            {
                // A path that is too long gets a localized message, while any other error shows
                // its own exception message; both cases are logged.
                MessageBox.Show(cResourceManager.LoadString("PathTooLongException"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("lbToBeDeleted_DoubleClick", exp, false);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("lbToBeDeleted_DoubleClick", exp, false);
            }
            #endregion
        }
        private void OpenOverviewFile(object sender, EventArgs e)
        {
            #region try block
            // Declared outside the try so that the Win32Exception handler can pass the same path
            // to the open-with dialog.
            string pathToFile = string.Empty;
            try
            {
                if (OverviewFilesGrid.SelectedRows.Count <= 0)
                {
                    return;
                }
                DataGridViewRow selectedRow = OverviewFilesGrid.SelectedRows[0];

                if (selectedRow != null)
                {
                    string fileName = selectedRow.Cells["FileNames"].Value.ToString();
                    string path = selectedRow.Cells["Path"].Value.ToString();
                    pathToFile = Path.Combine(path, fileName);

                    // Process.Start with a file path asks the shell to open the file with its
                    // associated program; when that start fails with a Win32Exception, the user
                    // gets ShowOpenWithDialog instead of an error box.
                    Process.Start(pathToFile);
                }
                return;
            }
            #endregion
            #region catch block
            catch (PathTooLongException exp)
            {
                MessageBox.Show(cResourceManager.LoadString("PathTooLongException"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("lbToBeDeleted_DoubleClick", exp, false);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                ShowOpenWithDialog(pathToFile);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("lbToBeDeleted_DoubleClick", exp, false);
            }
            finally
            {
                pathToFile = null;
            }
            #endregion
        }

        /// <summary>
        /// Deletes the file from machine and also removes items from UI as well as internal classes if necessary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteOverviewFiles(object sender, EventArgs e)
        {
            // Nothing happens without a selection, and no file is deleted unless the user answers
            // Yes to the localized warning.
            if (OverviewFilesGrid.SelectedRows.Count <= 0)
            {
                return;
            }
            DataGridViewSelectedRowCollection selectedRows = OverviewFilesGrid.SelectedRows;
            if (selectedRows != null && selectedRows.Count > 0)
            {
                DialogResult result = MessageBox.Show(cResourceManager.LoadString("OverviewTabDeleteFile_Warning"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    #region try block
                    try
                    {
                        foreach (DataGridViewRow selectedRow in selectedRows)
                        {
                            string fileName = selectedRow.Cells["FileNames"].Value.ToString();
                            string path = selectedRow.Cells["Path"].Value.ToString();
                            string pathToFile = Path.Combine(path, fileName);

                            // Files are sent to the Recycle Bin and only error dialogs are shown.
                            // Each row leaves the grid and the tree data right after its own file
                            // is deleted, so a failure part way through leaves the earlier files
                            // deleted and their rows gone, while the later rows stay.
                            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(pathToFile,
                                                                                UIOption.OnlyErrorDialogs,
                                                                                RecycleOption.SendToRecycleBin);
                            OverviewFilesGrid.Rows.Remove(selectedRow);
                            RemoveFileFromTree(pathToFile);
                        }

                        //Trigger click event on selected node again to get latest data displayed.
                        TreeNode oldNode = Program.oMainReference.treeView1.SelectedNode;
                        // Assigning the same node again would not count as a selection change, so
                        // the selection is cleared first and then restored, which makes the node
                        // count as newly selected.
                        Program.oMainReference.treeView1.SelectedNode = null;
                        Program.oMainReference.treeView1.SelectedNode = oldNode;
                    }
                    #endregion
                    #region catch block
                    catch (PathTooLongException exp)
                    {
                        // Returning here skips the remaining rows and the tree reselect; files
                        // deleted before the error stay deleted.
                        MessageBox.Show(cResourceManager.LoadString("PathTooLongExceptionForDeletion"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cGlobalSettings.oLogger.WriteLogException("lbToBeDeleted_DoubleClick", exp, false);
                        return;
                    }
                    catch (Exception exp)
                    {
                        // Other failures are only logged, and they too skip the remaining rows and
                        // the reselect.
                        cGlobalSettings.oLogger.WriteLogException("Error in Overview Tab->open_Click", exp, false);
                    }
                    #endregion
                    finally
                    {
                        selectedRows = null;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a deleted file from the folder data held by the tree.
        /// Updates internal data classes also with this change.
        /// </summary>
        /// <param name="FilePath"></param>
        private void RemoveFileFromTree(string FilePath)
        {
            #region try block
            try
            {
                // The file's parent directory is used to find its tree node, with the search
                // starting from the currently selected node.
                string strDirectoryPath = System.IO.Path.GetDirectoryName(FilePath);

                //Find the TreeNode first
                TreeNode tn = FileViewerForm.getTreeViewNode(treeView1.SelectedNode, strDirectoryPath);

                // When no node matches, the folder data, caches and status footer are left
                // untouched.
                if (tn != null)
                {
                    //Remove file from Arraylist
                    FolderInfo folderInfo = (FolderInfo)tn.Tag; //tn.Tag is folder data
                    // Removes the first entry whose FullName equals the given path exactly and
                    // lowers noOfFiles by one; the break leaves the loop right after the removal,
                    // so the loop does not go on over a collection it has just changed.
                    foreach (FileInfo fileInfoItem in folderInfo.filesInfo)
                    {
                        if (fileInfoItem.FullName == FilePath)
                        {
                            folderInfo.filesInfo.Remove(fileInfoItem);
                            folderInfo.noOfFiles = folderInfo.noOfFiles - 1;
                            break;
                        }
                    }
                    // The caches for the directory are cleared and the footer is recomputed for
                    // the selected node even when no file entry matched.
                    RemovePathFromCaches(strDirectoryPath);
                    updateStatusFooter(treeView1.SelectedNode);
                }
            }
            #endregion
            #region catch block
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("RemoveFileFromColl", exp, false);
            }
            #endregion
        }
        private void OnSwitchToSecondTabClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Index 2 is the third page of FileTypesTabControl, because tab indexes start at 0.
            FileTypesTabControl.SelectedIndex = 2;
        }

        /// <summary>
        /// Enables the context menu items of the file explorer grid depending on the selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void dataGridView5_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only right-clicks are handled; with several rows selected all eight named items
                // are disabled, and otherwise all of them are enabled.
                if (e.Button == MouseButtons.Right)
                {
                    if (FileExplorerGrid.SelectedRows.Count > 1)
                    {
                        ExplorerItemTwo.Enabled = false;
                        ExplorerItemThree.Enabled = false;
                        ExplorerItemOne.Enabled = false;
                        ExplorerItemFour.Enabled = false;
                        ExplorerItemFive.Enabled = false;
                        ExplorerItemSeven.Enabled = false;
                        ExplorerItemEight.Enabled = false;
                        ExplorerItemSix.Enabled = false;
                    }
                    else
                    {
                        ExplorerItemTwo.Enabled = true;
                        ExplorerItemThree.Enabled = true;
                        ExplorerItemOne.Enabled = true;
                        ExplorerItemFour.Enabled = true;
                        ExplorerItemFive.Enabled = true;
                        ExplorerItemSeven.Enabled = true;
                        ExplorerItemEight.Enabled = true;
                        ExplorerItemSix.Enabled = true;
                    }

                    // For a single selection, the row's Type cell decides four menu items by their
                    // position, overriding the blanket enable above; with several rows selected,
                    // the positional toggles are skipped and every item stays disabled.
                    DataGridViewRow dr = FileExplorerGrid.SelectedRows[0];
                    string type = dr.Cells["Type"].Value.ToString();
                    if (FileExplorerGrid.SelectedRows.Count == 1)
                    {
                        // For folders menu items 2 and 6 are disabled and 3 and 4 enabled,
                        // and the opposite for files.
                        if (type == cResourceManager.LoadString("FileContainer-Folder"))
                        {
                            this.FileExplorerContextMenu.Items[2].Enabled = false;
                            this.FileExplorerContextMenu.Items[6].Enabled = false;
                            this.FileExplorerContextMenu.Items[3].Enabled = true;
                            this.FileExplorerContextMenu.Items[4].Enabled = true;
                        }
                        else
                        {
                            this.FileExplorerContextMenu.Items[2].Enabled = true;
                            this.FileExplorerContextMenu.Items[6].Enabled = true;

                            this.FileExplorerContextMenu.Items[3].Enabled = false;
                            this.FileExplorerContextMenu.Items[4].Enabled = false;
                        }
                    }
                    type = null;
                }
                return;
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("dataGridView5_MouseUp", exp, false);
            }
        }
        private void DAPFileExplorerMenuStrip_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // On a right mouse-up, the menu is hidden when nothing is selected or when the
                    // event's X and Y fall on a column header of FileExplorerGrid.
                    if (FileExplorerGrid.SelectedRows.Count == 0)
                    {
                        FileExplorerContextMenu.Hide();
                        return;
                    }
                    DataGridView.HitTestInfo hitTest = FileExplorerGrid.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        FileExplorerContextMenu.Hide();
                        return;
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPFileExplorerMenuStrip_MouseUp", exp, false);
            }
            return;
        }

        private void DAPFolderExplorerMenuStrip_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Same rule as the file explorer handler, but it checks attributesGrid and
                    // hides DetailsContextMenu.
                    if (attributesGrid.SelectedRows.Count == 0)
                    {
                        DetailsContextMenu.Hide();
                        return;
                    }
                    DataGridView.HitTestInfo hitTest = attributesGrid.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        DetailsContextMenu.Hide();
                        return;
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("VisitedDataGridView_MouseUp", exp, false);
            }
            return;
        }
        private void OnSecondaryGridMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Same rule again for fileTypesGrid, which also hides DetailsContextMenu, so
                    // this grid and attributesGrid share that menu.
                    if (fileTypesGrid.SelectedRows.Count == 0)
                    {
                        DetailsContextMenu.Hide();
                        return;
                    }
                    DataGridView.HitTestInfo hitTest = fileTypesGrid.HitTest(e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        DetailsContextMenu.Hide();
                        return;
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.oLogger.WriteLogException("FoldersSubFoldersGrid_MouseUp", exp, false);
            }
            return;
        }
    }
}
