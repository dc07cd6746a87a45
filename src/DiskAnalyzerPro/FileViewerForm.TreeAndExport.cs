/*
 * Supports the file viewer grid: it switches the filter inputs on and off, converts byte counts to
 * and from display text, sums the footer totals, sorts by the size columns, and exports the grid's
 * table as HTML, CSV or XML. When a file is deleted or renamed, RemoveFileFromTree or
 * RenameFileInTree finds the folder's node through getTreeViewNode, starting at the main form's
 * selected tree node. It then edits that node's FolderInfo file list and calls
 * RemovePathFromDataLists to drop the folder's entries from the shared summary lists on Program.
 * Removal also calls updateFooterText, which formats its sums through ToFooterFileSize and
 * convertFileSizeToDesiredUnit. The grid's DataSource must be a DataTable for the footer and
 * export code to work, and InitializationState is the one counter shared by both size-column
 * sorts.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Activation;
using DAPLibrary;
namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : Form
    {
        /// <summary>
        /// Windows shell call that writes a short size string, with a unit it picks itself, into
        /// the caller's buffer, limited to bufferSize characters.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern long StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer, int bufferSize);

        /// <summary>
        /// Acts only when the radio becomes checked: it enables the field, operator and value
        /// inputs and disables the three date-filter inputs. When the radio is unchecked nothing is
        /// changed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFilterEnabledChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterEnabledRadio.Checked)
                {
                    this.FilterFieldCombo.Enabled = true;
                    this.FilterValueText.Enabled = true;
                    this.FilterOperatorCombo.Enabled = true;
                    this.DateFilterText.Enabled = false;
                    this.DateFilterFromText.Enabled = false;
                    this.DateFilterOperatorCombo.Enabled = false;
                }
            }
            catch (Exception Ex)
            {
                // Errors are logged and not rethrown, so a failure leaves the controls in whatever
                // state they had reached.
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->myChkLogRotationPeriod_MouseDown()", Ex, false);
            }
        }

        /// <summary>
        /// Disables all six filter inputs, the field, operator and value ones and the date ones
        /// alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableFilterControls(object sender, EventArgs e)
        {
            try
            {
                this.FilterFieldCombo.Enabled = false;
                this.FilterValueText.Enabled = false;
                this.FilterOperatorCombo.Enabled = false;
                this.DateFilterText.Enabled = false;
                this.DateFilterFromText.Enabled = false;
                this.DateFilterOperatorCombo.Enabled = false;
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->myChkEnableLogFileSize_CheckedChanged()", Ex, false);
            }
        }
     
        /// <summary>
        /// The unit comes from DiskDriveDetails.FooterDisplayUnit. Any value other than the four
        /// exact strings handled below falls through to shell formatting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToFooterFileSize(long fileSize)
        {
            return convertFileSizeToDesiredUnit(fileSize, DiskDriveDetails.FooterDisplayUnit);
        }
        /// <summary>
        /// Divides by 1024 once per step above bytes and rounds the result. For example, 1572864
        /// with "MB" and 2 places gives 1572864/1024/1024 = 1.5, printed as "1.5 MB", because
        /// double-to-string drops trailing zeros and uses the current culture's decimal separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String convertFileSizeToDesiredUnit(long fileSizeInByte, String unit)
        {            
            String fileSize = "";
            int decimalPlace = 2;
            // A DecimalPlaces of zero or less keeps the default of 2, so whole-number rounding
            // can't be selected through this setting.
            if (DiskDriveDetails.DecimalPlaces > 0)
            {
                decimalPlace = DiskDriveDetails.DecimalPlaces;
            }
                // If DecimalPlaces is above 15, Math.Round throws before fileSize is assigned, and
                // the catch returns the empty string.
                try
                {
                    switch (unit)
                    {
                        case "Bytes":
                            // Bytes are shown as the raw integer, with no rounding and no
                            // separators.
                            fileSize = fileSizeInByte + " Bytes";
                            break;
                        case "KB":
                            double kiloBytes = (double)fileSizeInByte / (double)1024;
                            kiloBytes = Math.Round(kiloBytes, decimalPlace);
                            fileSize = kiloBytes + " KB";
                            break;
                        case "MB":
                            double megaBytes = (double)fileSizeInByte / (double)1024 / (double)1024;
                            megaBytes = Math.Round(megaBytes, decimalPlace);
                            fileSize = megaBytes + " MB";
                            break;
                        case "GB":
                            double gigaBytes = (double)fileSizeInByte / (double)1024 / (double)1024 / (double)1024;
                            gigaBytes = Math.Round(gigaBytes, decimalPlace);
                            fileSize = gigaBytes + " GB";
                            break;
                        default:
                            // The unit match is case-sensitive, so "kb" or "" also ends up here,
                            // and the shell picks the unit.
                            fileSize = StrFormatByteSize(fileSizeInByte);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->convertFileSizeToDesiredUnit()", ex, false);
                    return fileSize;
                }
                return fileSize;          
        }

        /// <summary>
        /// Uses a buffer of 11 characters and passes its capacity as the length, so the API's
        /// output is bounded by that size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string StrFormatByteSize(long filesize)
        {
            StringBuilder sb = new StringBuilder(11);
            StrFormatByteSize(filesize, sb, sb.Capacity);
            return sb.ToString();
        }

        /// <summary>
        /// Expects "number unit" separated by spaces, the shape convertFileSizeToDesiredUnit
        /// produces. For example, "1.5 MB" becomes (long)(1.5*1024*1024) = 1572864. Any unit other
        /// than KB, MB or GB, "Bytes" included, treats the number as bytes, and the cast drops any
        /// fraction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long ToBytes(String fileSize)
        {
            long retValue;
            try
            {
                // Empty entries are removed, so repeated spaces between number and unit don't
                // shift the tokens.
                String[] fileFormatInfo = fileSize.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // A string with no unit token throws IndexOutOfRange here, and null throws earlier
                // on Split. Either way the catch returns 0.
                switch (fileFormatInfo[1])
                {
                    case "KB":
                        retValue = (long)(Convert.ToDouble(fileFormatInfo[0]) * 1024);
                        break;
                    case "MB":
                        retValue = (long)(Convert.ToDouble(fileFormatInfo[0]) * 1024 * 1024);
                        break;
                    case "GB":
                        retValue = (long)(Convert.ToDouble(fileFormatInfo[0]) * 1024 * 1024 * 1024);
                        break;
                    default:
                        retValue = (long)Convert.ToDouble(fileFormatInfo[0]);
                        break;
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->ToBytes()", Ex, false);
                retValue = 0;
            }
            return retValue;
        }

        /// <summary>
        /// Recomputes the item count and both size totals from every row of the grid's DataTable,
        /// then writes them into the three footer labels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateFooterText()
        {
            try
            {
                int deleteRowCount = 0;
                DataTable viewTable = (DataTable)FileViewerGrid.DataSource;
                long totalPhysicalSize = 0; long totalLogicalSize = 0;
                for (int i = 0; i < viewTable.Rows.Count; i++)
                {
                    DataRow rowData = viewTable.Rows[i];
                    // A deleted row's values can't be read through the default row version, so
                    // such rows are counted and skipped. The item count shown is the row total
                    // minus these.
                    if (rowData.RowState == DataRowState.Deleted)
                    {
                        deleteRowCount++;
                        continue;
                    }
                    // Columns 9 and 10 are read by position as integer byte counts, logical then
                    // physical. An empty or non-numeric cell throws FormatException, and then all
                    // three labels keep their old text.
                    totalLogicalSize += Convert.ToInt64(rowData[9].ToString());
                    totalPhysicalSize += Convert.ToInt64(rowData[10].ToString());
                }
                this.ItemCountLabel.Text = cResourceManager.LoadString("ResultView.ResultMain$TotalCount") + " " + (viewTable.Rows.Count - deleteRowCount).ToString();
                this.StatusLeftLabel.Text = cResourceManager.LoadString("ResultView.ResultMain$Totallogicalsize") + " " + ToFooterFileSize(totalLogicalSize);
                this.StatusRightLabel.Text = cResourceManager.LoadString("ResultView.ResultMain$Totalphysicalsize") + " " + ToFooterFileSize(totalPhysicalSize);
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->updateFooterText()", Ex, false);
            }
        }

        /// <summary>
        /// A click on either size header sorts by the table column named by the matching cConstants
        /// size constant, not by the clicked grid column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColumnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                DataGridViewColumn tempObj = this.FileViewerGrid.Columns[cConstants.FileLogicalSizeColumnName];
                DataGridViewColumn tempObj1 = this.FileViewerGrid.Columns[cConstants.FilePhysicalSizeColumnName];
                ListSortDirection SortingOrderAToZ = ListSortDirection.Ascending;
                // Even InitializationState sorts descending and odd sorts ascending. The counter
                // only advances after a size sort, so both size columns share one toggle. Starting
                // at 0, the first click sorts descending and the next, on either column, sorts
                // ascending.
                if ((InitializationState % 2) == 0)
                {
                    SortingOrderAToZ = ListSortDirection.Descending;
                }
                // Columns are matched by their grid name: the size and size-on-disk columns; a
                // click on any other header is ignored.
                if (this.FileViewerGrid.Columns[e.ColumnIndex].Name == "size_col_FV")
                {
                    this.FileViewerGrid.Sort(tempObj, SortingOrderAToZ);
                    InitializationState++;
                }
                else if (this.FileViewerGrid.Columns[e.ColumnIndex].Name == "sizeondisk_col_FV")
                {
                    this.FileViewerGrid.Sort(tempObj1, SortingOrderAToZ);
                    InitializationState++;
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->CellHeaderMouseClick()", Ex, false);
            }
        }

        /// <summary>
        /// Any cell click enables the row action and select-none menu items. Nothing in this
        /// handler disables them again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            this.RowActionMenuItem.Enabled = true;
            this.SelectNoneMenuItem.Enabled = true;
        }

        /// <summary>
        /// Takes a deleted file out of its folder's FolderInfo, then drops that folder's cached
        /// summaries and refreshes the footer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveFileFromTree(string path)
        {
            try
            {
                string folderLocation = Path.GetDirectoryName(path);
                // The search starts at the main form's selected node, so only folders inside that
                // subtree can be found.
                TreeNode tn = getTreeViewNode(Program.oMainReference.treeView1.SelectedNode, folderLocation);
                // getTreeViewNode returns a fresh empty node instead of null when nothing matches.
                // Its Tag is null, so the next lines throw, and the catch logs it and skips the
                // list and footer updates.
                if (tn != null)
                {
                    FolderInfo nodeInfo = (FolderInfo)tn.Tag;
                    foreach (FileInfo info in nodeInfo.filesInfo)
                    {
                        if (info.FullName == path)
                        {
                            // Only the first entry with a matching full path is removed, and the
                            // break stops the enumeration before it continues over the changed
                            // collection. noOfFiles drops only when a match was found.
                            nodeInfo.filesInfo.Remove(info);
                            nodeInfo.noOfFiles--;
                            break;
                        }
                    }

                    // The summary lists are cleared for the folder even when no file entry
                    // matched.
                    RemovePathFromDataLists(folderLocation);
                    updateFooterText();
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->removeFileFromCollection()", Ex, false);
            }
        }

        /// <summary>
        /// Replaces the old file's entry with a new FileInfo for newFilename, located through the
        /// folder of the old name. The new entry goes at the end of the list, noOfFiles is
        /// unchanged, and the footer is not refreshed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameFileInTree(string oldFilename, string newFilename)
        {
            try
            {
                string folderLocation = Path.GetDirectoryName(oldFilename);
                TreeNode tn = getTreeViewNode(Program.oMainReference.treeView1.SelectedNode, folderLocation);
                if (tn != null)
                {
                    FolderInfo nodeInfo = (FolderInfo)tn.Tag;
                    foreach (FileInfo info in nodeInfo.filesInfo)
                    {
                        if (info.FullName == oldFilename)
                        {
                            nodeInfo.filesInfo.Remove(info);
                            FileInfo newFile = new FileInfo(newFilename);
                            nodeInfo.filesInfo.Add(newFile);
                            break;
                        }
                    }
                    // Drops the cached summaries for the old file's folder so they no longer
                    // reflect the previous name.
                    RemovePathFromDataLists(folderLocation);
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->updateFileInCollection()", Ex, false);
            }
        }

        /// <summary>
        /// Walks down from selectedNode, using node Names as full paths, to the node whose Name
        /// equals path. For example, with path "C:\A\B" and selectedNode "C:\", child "C:\A"
        /// matches the prefix "C:\A\", the search recurses into it, and child "C:\A\B" is returned.
        /// The result is never null: when nothing matches, or an exception is logged, a new empty
        /// TreeNode comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TreeNode getTreeViewNode(TreeNode selectedNode, String path)
        {
            TreeNode retNode = new TreeNode();
            try
            {
                // Trailing backslashes (and the system's own separator) are trimmed on both sides,
                // so "C:\" and "C:" count as the same node.
                if (selectedNode.Name.TrimEnd('\\', Path.DirectorySeparatorChar) == path.TrimEnd('\\', Path.DirectorySeparatorChar))
                {
                    return selectedNode;
                }
                foreach (TreeNode tnode in selectedNode.Nodes)
                {
                    // The descent goes only into the child that is the path or a folder above it.
                    // The exact match below is not trimmed.
                    if (path == tnode.Name || path.StartsWith(tnode.Name.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                    {
                        if (path == tnode.Name)
                        {
                            return tnode;
                        }
                        // The loop keeps running after the recursion, so if more than one child
                        // matched the prefix, the last one's result wins.
                        retNode = getTreeViewNode(tnode, path);
                    }
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->getTreeViewNode()", Ex, false);
            }
            return retNode;
        }

        /// <summary>
        /// Clears both overview lists outright, then removes at most one entry per summary list
        /// whose path exactly equals folderLocation. The comparison is ordinal and case-sensitive,
        /// so a trailing separator or different casing means no match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemovePathFromDataLists(String folderLocation)
        {
            try
            {
                Program.OverviewDtList.Clear();
                Program.OverviewLowerDtList.Clear();
                // Each loop breaks right after Remove, so the enumerator never advances over the
                // collection it just changed.
                foreach (FileTypesInfo tempObj in Program.FileTypesDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileTypesDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FileAttributesInfo tempObj in Program.FileAttributesDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileAttributesDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (CustomTypesSummaryInfo tempObj in Program.FileCustomSummaryDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileCustomSummaryDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FileDateInfo tempObj in Program.FileDateDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileDateDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FileOwnershipInfo tempObj in Program.FileOnwershipDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileOnwershipDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FileSizeInfo tempObj in Program.FileSizeDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileSizeDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FileTimeInfo tempObj in Program.FileTimeDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FileTimeDtList.Remove(tempObj);
                        break;
                    }
                }
                foreach (FoldersSubFoldersInfo tempObj in Program.FoldersSubFoldersDtList)
                {
                    if (tempObj.path == folderLocation)
                    {
                        Program.FoldersSubFoldersDtList.Remove(tempObj);
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->updateOverviewData()", Ex, false);
            }
        }

        /// <summary>
        /// Asks for a target file and writes the grid's DataTable in the format chosen in the
        /// dialog. The filter index is 1-based and follows the order of the Filter string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportReport(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            try
            {
                saveFileDialog1.Filter = "HTML|*.html|CSV|*.csv|XML|*.xml";
                // Starts in the export path saved in the registry, or on the Desktop when that
                // value is null or empty.
                if (!String.IsNullOrEmpty(RegistrySettings.GetExportDefaultPath()))
                {
                    saveFileDialog1.InitialDirectory = RegistrySettings.GetExportDefaultPath();
                }
                else
                {
                    saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                switch (saveFileDialog1.FilterIndex)
                {
                    // An empty HTML result, which is what ExportDatatableToHtml returns after an
                    // error, means no file is written.
                    case 1:
                        String htmlData = ExportDatatableToHtml((DataTable)this.FileViewerGrid.DataSource, true);
                        if (!String.IsNullOrEmpty(htmlData))
                        {
                            File.WriteAllText(saveFileDialog1.FileName, htmlData);
                        }
                        break;
                    case 2:
                        // CSV follows the same rule: an empty result writes nothing.
                        String csvData = ExportDataGridToCSV((DataTable)this.FileViewerGrid.DataSource, true);
                        if (!String.IsNullOrEmpty(csvData))
                        {
                            File.WriteAllText(saveFileDialog1.FileName, csvData);
                        }
                        break;
                    case 3:
                        // A DataTable can belong to only one DataSet at a time, so it joins a
                        // temporary one for WriteXml. The finally removes it again so the next
                        // export can add it. If the table already belongs to another DataSet, Add
                        // throws and the error is logged.
                        DataSet xmlData = new DataSet();
                        xmlData.Tables.Add((DataTable)this.FileViewerGrid.DataSource);
                        try
                        {
                            // WriteXml with only a file name writes the rows without the schema.
                            xmlData.WriteXml(saveFileDialog1.FileName);
                        }
                        finally
                        {
                            xmlData.Tables.Remove((DataTable)this.FileViewerGrid.DataSource);
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->ToolStripSaveButton_Click()", Ex, false);
            }
            finally
            {
                saveFileDialog1 = null;
            }
        }

        /// <summary>
        /// Builds the whole report as one HTML string: titles and the generation time, a heading
        /// row of table column names, one row per DataRow with every cell as ToString text, and an
        /// optional totals row. Both cConstants size columns are skipped in every row, so the cell
        /// counts line up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String ExportDatatableToHtml(DataTable dt, bool showTotal)
        {
            StringBuilder strHTMLBuilder = new StringBuilder();
            try
            {
                strHTMLBuilder.Append("<html>");
                strHTMLBuilder.Append("<head>");
                strHTMLBuilder.Append("<title>");
                strHTMLBuilder.Append("<center><b>" + cResourceManager.LoadString("ExportDataSet.cs$FileViewerTitleText") + "</b></center>");
                strHTMLBuilder.Append("</title>");
                strHTMLBuilder.Append("<center>" + cResourceManager.LoadString("ExportDataSet.cs$OverviewTitleText") + " " + cGlobalSettings.GetProductNameFromDesc() + "</center>");
                strHTMLBuilder.Append("<br/>");
                strHTMLBuilder.Append("<br/>");
                // The generation time uses DateTime.Now with the current culture's format,
                // appended straight after the resource text.
                strHTMLBuilder.Append("<center><b>" + cResourceManager.LoadString("Footer.cs$GeneratedOn") + DateTime.Now + "</b></center>");
                strHTMLBuilder.Append("<br/>");
                strHTMLBuilder.Append("<br/>");
                // The grid's header label text is copied into the report as its subheading.
                strHTMLBuilder.Append("<center><b>" + FVHeaderLabel.Text + "</b></center>");
                strHTMLBuilder.Append("<br/>");
                strHTMLBuilder.Append("</head>");
                strHTMLBuilder.Append("<body>");
                strHTMLBuilder.Append("<br/>");
                strHTMLBuilder.Append("<table border='1px' cellpadding='2'>");
                strHTMLBuilder.Append("<tr>");
                // Add the headings row.
                foreach (DataColumn myColumn in dt.Columns)
                {
                    if ((myColumn.ColumnName == cConstants.FileLogicalSizeColumnName) || (myColumn.ColumnName == cConstants.FilePhysicalSizeColumnName))
                        continue;
                    strHTMLBuilder.Append("<td align='right' width='120px'>");
                    strHTMLBuilder.Append(myColumn.ColumnName);
                    strHTMLBuilder.Append("</td>");
                }
                strHTMLBuilder.Append("</tr>");
                // Add the data rows.
                foreach (DataRow myRow in dt.Rows)
                {
                    strHTMLBuilder.Append("<tr>");
                    foreach (DataColumn myColumn in dt.Columns)
                    {
                        if ((myColumn.ColumnName == cConstants.FileLogicalSizeColumnName) || (myColumn.ColumnName == cConstants.FilePhysicalSizeColumnName))
                            continue;
                        strHTMLBuilder.Append("<td align='right'>");
                        // Cells are read by column name from the DataRow, including any row the
                        // grid shows.
                        strHTMLBuilder.Append(myRow[myColumn.ColumnName].ToString());
                        strHTMLBuilder.Append("</td>");
                    }
                    strHTMLBuilder.Append("</tr>");
                }
                // Add the items total row.
                if (showTotal)
                {
                    strHTMLBuilder.Append("<tr>");
                    foreach (DataColumn myColumn in dt.Columns)
                    {
                        if ((myColumn.ColumnName == cConstants.FileLogicalSizeColumnName) || (myColumn.ColumnName == cConstants.FilePhysicalSizeColumnName))
                            continue;

                        // The totals row puts the logical size text under the name column and the
                        // physical size text under the type column, whatever their table names.
                        // The other cells are left empty.
                        if (myColumn.ColumnName == FileViewerGrid.Columns["col_name_FV"].DataPropertyName)
                        {
                            strHTMLBuilder.Append("<td align='right'>");
                            strHTMLBuilder.Append(this.StatusLeftLabel.Text);
                            strHTMLBuilder.Append("</td>");
                        }
                        else if (myColumn.ColumnName == FileViewerGrid.Columns["type_col_FV"].DataPropertyName)
                        {
                            strHTMLBuilder.Append("<td align='right'>");
                            strHTMLBuilder.Append(this.StatusRightLabel.Text);
                            strHTMLBuilder.Append("</td>");
                        }
                        else
                        {
                            strHTMLBuilder.Append("<td align='right'>");
                            strHTMLBuilder.Append("</td>");
                        }
                    }
                    strHTMLBuilder.Append("</tr>");
                }
                strHTMLBuilder.Append("</table>");
                strHTMLBuilder.Append("</body>");
                strHTMLBuilder.Append("</html>");
                String retBuilder = strHTMLBuilder.ToString();
                return retBuilder;
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs->ExportDatatableToHtml()", Ex, false);
                // Any failure yields an empty string, which ExportReport takes as a signal to
                // write no file.
                return String.Empty;
            }
            finally
            {
                strHTMLBuilder = null;
            }
        }

    }
}
