/*
 * Menu handlers of the main disk-report form. One rewrites the readable size columns of the grid
 * on the selected report tab from raw byte columns, two load and save the folder tree through file
 * dialogs, one exports the selected tab's bound DataTable as HTML, CSV or XML, and one empties the
 * Recycle Bin and then enables or disables ScanBtn by a record count. The conversion and export
 * handlers map FileTypesTabControl tabs 0 to 9 to the same grids; tab 0 also converts
 * DriveInformationReportGrid. Each handler reports its action through
 * FireEventTrackingPixelInThread on Program.oMainReference and logs failures through
 * cGlobalSettings.oLogger; the file handlers also show the error text in a dialog. SendMciCommand
 * wraps mciSendString and returns either the reply text or the MCI error text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using XCEED_ZIP = Xceed.Zip;
using XCEED_FILESYSTEM = Xceed.FileSystem;
using System.Data.OleDb;
using System.Text;
using Microsoft.VisualBasic;
using DAPLibrary;
using Activation;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Rebuilds the display strings on the selected tab from raw byte columns kept beside them.
        /// Because the raw value is never overwritten, each call recomputes from bytes rather than
        /// from an earlier formatted string. Every column is converted to the unit returned for
        /// string id 10620.
        /// </summary>
        private void ConvertGridSizeUnits(object c, EventArgs e)
        {
            // Any exception ends the work for the rest of the tab and is only logged. This
            // includes a FormatException from an empty or DBNull raw cell (its ToString is an
            // empty string, which Convert.ToInt64 rejects) and a NullReferenceException when a
            // grid has no DataTable bound. Rows already rewritten keep their new text.
            try
            {
                // The action is reported before any font or grid change, so it is recorded even
                // when a conversion later fails.
                DAPForm f = Program.oMainReference;
                string a = StringTable.StringLookup.GetString(12428);
                f.FireEventTrackingPixelInThread(a, new[] { cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), "View Results in" });
                // Four menu items are reset to the regular font and FileDateMenuItem is set bold.
                // This happens whatever tab is selected and before any conversion can fail.
                FileMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                FileExplorerMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                AttributesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                BoldViewMenuItem.Font = cGlobalSettings.AppFontNormalRegular;

                FileDateMenuItem.Font = cGlobalSettings.AppFontNormalBold;

                // The unit is stored in the shared DiskDriveDetails.DiskRptDisplayUnit, and the
                // overview loop below reads it back from there. The other loops look up the same
                // id directly, so all loops use the same unit string.
                DiskDriveDetails.DiskRptDisplayUnit = StringTable.StringLookup.GetString(10620);
                
                // Tabs are matched by position. An index outside 0 to 9, including -1 when no tab
                // is selected, matches no case, and only the font and unit changes above take
                // effect.
                int selectedTab = FileTypesTabControl.SelectedIndex;
                switch (selectedTab)
                {
                    case 0:
                        // Tab 0 holds two grids. The summary table writes SizeString from Size,
                        // the overview files table JalraNo_DriveDetails_Size from FileSize.
                        DataTable dt = (DataTable)DriveInformationReportGrid.DataSource;

                        // Each Size cell is read through its string form, so a number stored as
                        // text or as a numeric type parses the same way. The result overwrites
                        // SizeString in place on the bound table.
                        foreach(DataRow r in dt.Rows)
                        {
                            long fs = Convert.ToInt64(r["Size"].ToString());
                            r["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));
                        }

                        DriveInformationReportGrid.DataSource = dt;
                        dt = null;


                        // The second grid of tab 0 is reached only if the summary loop above
                        // finished, since an exception there jumps straight to the catch.
                        DataTable dtc = (DataTable)OverviewFilesGrid.DataSource;

                        foreach (DataRow r in dtc.Rows)
                        {
                            long fs = Convert.ToInt64(r["FileSize"].ToString());
                            r["JalraNo_DriveDetails_Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, DiskDriveDetails.DiskRptDisplayUnit);

                        }

                        OverviewFilesGrid.DataSource = dtc;
                        dtc = null;
                        break;
                    case 1:
                        // This case uses the FileExplorerDT field rather than the grid's
                        // DataSource. It then binds that table to FileExplorerGrid and stores it
                        // back, so the field and the grid hold the same table afterward.
                        DataTable dt_FE = FileExplorerDT;

                        foreach (DataRow r in dt_FE.Rows)
                        {
                            // SIZE_BYTES and RawAllocated hold byte counts. FileSize and Allocated
                            // receive the formatted text for the current unit.
                            long fs = Convert.ToInt64(r["SIZE_BYTES"].ToString());
                            r["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["RawAllocated"].ToString());
                            r["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));

                        }

                        FileExplorerGrid.DataSource = dt_FE;
                        FileExplorerDT = dt_FE;
                        // Setting Checked raises CheckedChanged only when the button was not
                        // already checked. Because it runs after the rebinding, any handler sees
                        // the converted table.
                        fileExplorerRadio.Checked = true;
                        dt_FE = null;
                        break;
                    case 2:
                        // Tabs 2, 3 and 4 use the same SIZE_BYTES/RawAllocated to
                        // FileSize/Allocated column pairs as tab 1, but read the table from the
                        // grid's DataSource.
                        DataTable dt_GFE = (DataTable)fileTypesGrid.DataSource;

                        foreach (DataRow r in dt_GFE.Rows)
                        {
                            long fs = Convert.ToInt64(r["SIZE_BYTES"].ToString());
                            r["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["RawAllocated"].ToString());
                            r["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));

                        }

                        fileTypesGrid.DataSource = dt_GFE;
                        dt_GFE = null;
                        break;
                    case 3:
                        DataTable atddt = (DataTable)attributesGrid.DataSource;

                        foreach (DataRow r in atddt.Rows)
                        {
                            long fs = Convert.ToInt64(r["SIZE_BYTES"].ToString());
                            r["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["RawAllocated"].ToString());
                            r["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));

                        }

                        attributesGrid.DataSource = atddt;
                        atddt = null;
                        break;
                    case 4:
                        DataTable fs_dt = (DataTable)FileSizeGrid.DataSource;

                        foreach (DataRow r in fs_dt.Rows)
                        {
                            long fs = Convert.ToInt64(r["SIZE_BYTES"].ToString());
                            r["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["RawAllocated"].ToString());
                            r["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));

                        }

                        FileSizeGrid.DataSource = fs_dt;
                        fs_dt = null;
                        break;
                    case 5:
                        DataTable fd_dt = (DataTable)FileDateGrid.DataSource;

                        foreach (DataRow r in fd_dt.Rows)
                        {
                            // Tab 5 takes all four column names from the string table, so the raw
                            // and display columns must exist under those looked-up names.
                            // Otherwise the DataRow indexer throws ArgumentException and the loop
                            // stops.
                            long fs = Convert.ToInt64(r[StringTable.StringLookup.GetString(40306)].ToString());
                            r[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r[StringTable.StringLookup.GetString(40332)].ToString());
                            r[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));

                        }

                        FileDateGrid.DataSource = fd_dt;
                        fd_dt = null;
                        break;
                    case 6:
                        DataTable ft_dt = (DataTable)FileTimeGrid.DataSource;

                        foreach (DataRow r in ft_dt.Rows)
                        {
                            // Tab 6 keeps raw bytes in columns with a _2 suffix and writes the
                            // text into the unsuffixed Size and SizeOnDisk columns.
                            long fs = Convert.ToInt64(r["Size_2"].ToString());
                            r["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["SizeOnDisk_2"].ToString());
                            r["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));


                        }

                        FileTimeGrid.DataSource = ft_dt;
                        ft_dt = null;
                        break;
                    case 7:
                        DataTable fo_dt = (DataTable)FileOwnershipGrid.DataSource;

                        foreach (DataRow r in fo_dt.Rows)
                        {
                            // Tab 7 uses the same _2 raw column names as tab 6; each assignment
                            // below names its own source and target.
                            long fs = Convert.ToInt64(r["Size_2"].ToString());
                            r["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["SizeOnDisk_2"].ToString());
                            r["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));


                        }

                        FileOwnershipGrid.DataSource = fo_dt;
                        fo_dt = null;
                        break;
                    case 8:
                        DataTable cts_dt = (DataTable)CustomTypesSummaryGrid.DataSource;

                        foreach (DataRow r in cts_dt.Rows)
                        {
                            // Tab 8 pairs FileSizeRaw with FileSize and FileSizeOnDiskRaw with
                            // FileSizeOnDisk.
                            long fs = Convert.ToInt64(r["FileSizeRaw"].ToString());
                            r["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["FileSizeOnDiskRaw"].ToString());
                            r["FileSizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));


                        }

                        CustomTypesSummaryGrid.DataSource = cts_dt;
                        cts_dt = null;
                        break;
                    case 9:
                        DataTable dt_FSD = (DataTable)FoldersSubFoldersGrid.DataSource;

                        foreach (DataRow r in dt_FSD.Rows)
                        {
                            // Tab 9 reads the byte columns FSLB and FSODB and writes the text
                            // columns FSL and FSOD.
                            long fs = Convert.ToInt64(r["FSLB"].ToString());
                            r["FSL"] = diskDriveDetails.convertFileSizeToDesiredUnit(fs, StringTable.StringLookup.GetString(10620));

                            long FileSizeOnDsk = Convert.ToInt64(r["FSODB"].ToString());
                            r["FSOD"] = diskDriveDetails.convertFileSizeToDesiredUnit(FileSizeOnDsk, StringTable.StringLookup.GetString(10620));


                        }

                        FoldersSubFoldersGrid.DataSource = dt_FSD;
                        dt_FSD = null;
                        break;
                }


            }
            catch (Exception ex)
            {
                // Only a log entry is written. The user sees no message, and the grid keeps
                // whatever rows were converted before the failure.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(92806), ex, false);
            }
        }

        /// <summary>
        /// Loads a saved tree into treeView1 from a file the user picks. The dialog sets no filter,
        /// so the extension test below is the only check on the file type.
        /// </summary>
        private void OpenTreeFile(object c, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string file_to_load = openFileDialog.FileName;
                try
                {
                    // EndsWith with a single string argument compares case-sensitively under the
                    // current culture. A name whose extension differs only in letter case is
                    // therefore rejected with the error dialog, and nothing is loaded.
                    if (!file_to_load.EndsWith(StringTable.StringLookup.GetString(92878)))
                    {
                        MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(92890)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The image list is assigned before LoadTree runs, so the tree already
                        // holds the list for the current DPI scaling when nodes are added.
                        if (!Program.scaleToHighDPI)
                        {
                            treeView1.ImageList = TreeViewImageList;
                        }
                        else
                        { 
                            treeView1.ImageList = TreeViewImageList_dpi2;
                        }

                        DAPForm dapf = Program.oMainReference;
                        string ua_str = StringTable.StringLookup.GetString(12428);
                        // The tracking call is made only after the extension check passes, so
                        // rejected files are not reported.
                        dapf.FireEventTrackingPixelInThread(ua_str, new[] { cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), "Load 'dap' file" });
                        LoadTree(treeView1, openFileDialog.FileName);


                        // ScheduleUIRefresh runs only when LoadTree returns normally. An exception
                        // from loading goes to the catch, which logs it and shows its message, and
                        // no refresh is scheduled.
                        ScheduleUIRefresh();
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(92994), ex, false);
                    MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    openFileDialog = null;
                }
            }
        }

        /// <summary>
        /// Saves the current treeView1 contents to a file chosen in a save dialog whose filter is a
        /// looked-up string.
        /// </summary>
        private void SaveTreeFile(object c, EventArgs e)
        {
            SaveFileDialog tfd = new SaveFileDialog();

           
            try
            {
                tfd.Filter = StringTable.StringLookup.GetString(87502);
                // Cancelling returns before the tracking call and before any cursor change; the
                // finally block still runs.
                if (tfd.ShowDialog() != DialogResult.OK) { return; }

                DAPForm dapf = Program.oMainReference;
                string ua_str = StringTable.StringLookup.GetString(12428);
                dapf.FireEventTrackingPixelInThread(ua_str, new[] { cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), "Generate 'TreeF' file" });

                // The wait cursor stays on through SaveTree and while the success dialog is open,
                // and is reset only after that dialog closes. On failure the catch resets it
                // first, so the error dialog shows the normal cursor.
                this.Cursor = Cursors.WaitCursor;
                SaveTree(treeView1, tfd.FileName);
                // The success text joins a looked-up message and the saved path with a CRLF line
                // break.
                MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(87552)) + "\r\n" + tfd.FileName, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                cGlobalSettings.oLogger.WriteLogException("Error saving 'TreeF' file!", ex, false);
                MessageBox.Show( ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                tfd = null;
            }

        }

        /// <summary>
        /// Writes the bound table of the selected tab to the chosen file. The format follows
        /// FilterIndex, which counts from 1: 1 builds HTML, 2 builds CSV, and 3 writes XML through
        /// a DataSet. Any other index, or a tab outside 0 to 9, writes nothing and shows no
        /// message.
        /// </summary>
        private void ExportGridData(object c, EventArgs e)
        {

            SaveFileDialog sfd = new SaveFileDialog();
            // Declared outside the try so the finally block can detach the table from it after an
            // XML export, whether the write succeeded or not.
            DataSet dataSet = null;
            
            try
            {
                sfd.Filter = StringTable.StringLookup.GetString(51864);
                // The registry default path is used only when it is non-empty; otherwise the
                // dialog opens on the current user's desktop.
                if (!string.IsNullOrEmpty(RegistrySettings.GetExportDefaultPath()))
                {
                    sfd.InitialDirectory = RegistrySettings.GetExportDefaultPath();
                }
                else
                {
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

               

                DAPForm dapf = Program.oMainReference;
                string ua_str = StringTable.StringLookup.GetString(12428);
                dapf.FireEventTrackingPixelInThread(ua_str, new[] { cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), StringTable.StringLookup.GetString(93218) });

                // For example, FilterIndex 2 with tab 4 selected sends FileSizeGrid's table to
                // ExportDataGridToCSV with false and writes the returned text using
                // GetExportEncoding.
                switch (sfd.FilterIndex)
                {
                    case 1:
                        string htmlstr = string.Empty;
                        // Only tabs 1 and 9 pass true as the second argument to the HTML and CSV
                        // builders; the other tabs pass false. Tab 0 exports only
                        // OverviewFilesGrid, not DriveInformationReportGrid.
                        if (FileTypesTabControl.SelectedIndex == 0)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)OverviewFilesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 1)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FileExplorerGrid.DataSource, true);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 2)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)fileTypesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 3)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)attributesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 4)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FileSizeGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 5)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FileDateGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 6)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FileTimeGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 7)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FileOwnershipGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 8)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)CustomTypesSummaryGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 9)
                        {
                            htmlstr = ExportDatatableToHtml((DataTable)FoldersSubFoldersGrid.DataSource, true);
                        }

                        // A null or empty result writes no file and gives no message. Otherwise
                        // File.WriteAllText writes the HTML as UTF-16 via Encoding.Unicode,
                        // replacing any existing file.
                        if (!string.IsNullOrEmpty(htmlstr))
                        {
                            System.IO.File.WriteAllText(sfd.FileName, htmlstr, Encoding.Unicode);
                        }
                        break;
                    case 2:
                        string ctr = string.Empty;
                        if (FileTypesTabControl.SelectedIndex == 0)
                        {
                            ctr = ExportDataGridToCSV((DataTable)OverviewFilesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 1)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FileExplorerGrid.DataSource, true);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 2)
                        {
                            ctr = ExportDataGridToCSV((DataTable)fileTypesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 3)
                        {
                            ctr = ExportDataGridToCSV((DataTable)attributesGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 4)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FileSizeGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 5)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FileDateGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 6)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FileTimeGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 7)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FileOwnershipGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 8)
                        {
                            ctr = ExportDataGridToCSV((DataTable)CustomTypesSummaryGrid.DataSource, false);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 9)
                        {
                            ctr = ExportDataGridToCSV((DataTable)FoldersSubFoldersGrid.DataSource, true);
                        } 

                        if (!string.IsNullOrEmpty(ctr))
                        {
                            // CSV text uses the encoding returned by GetExportEncoding instead of
                            // the fixed UTF-16 of the HTML branch. An empty result again writes
                            // nothing.
                            System.IO.File.WriteAllText(sfd.FileName, ctr, GetExportEncoding());
                        }
                        break;
                    case 3:
                        // A fresh DataSet is created for each XML export. A null DataSource makes
                        // Tables.Add throw ArgumentNullException, which reaches the catch and the
                        // error dialog.
                        dataSet = new DataSet();
                        if (FileTypesTabControl.SelectedIndex == 0)
                        {
                            // DataTables.Add throws ArgumentException when the table already
                            // belongs to another DataSet. The Clear call in the finally block,
                            // after the write or its failure, detaches the grid's table again, so
                            // the same tab can be exported to XML more than once.
                            dataSet.Tables.Add((DataTable)OverviewFilesGrid.DataSource);
                            // WriteXml with a file name writes the rows without a schema and
                            // overwrites the file. At this point the DataSet holds only the
                            // selected tab's table.
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 1)
                        {
                            dataSet.Tables.Add((DataTable)FileExplorerGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 2)
                        {
                            dataSet.Tables.Add((DataTable)fileTypesGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 3)
                        {
                            dataSet.Tables.Add((DataTable)attributesGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 4)
                        {
                            dataSet.Tables.Add((DataTable)FileSizeGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 5)
                        {
                            dataSet.Tables.Add((DataTable)FileDateGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 6)
                        {
                            dataSet.Tables.Add((DataTable)FileTimeGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 7)
                        {
                            dataSet.Tables.Add((DataTable)FileOwnershipGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 8)
                        {
                            dataSet.Tables.Add((DataTable)CustomTypesSummaryGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        else if (FileTypesTabControl.SelectedIndex == 9)
                        {
                            dataSet.Tables.Add((DataTable)FoldersSubFoldersGrid.DataSource);
                            dataSet.WriteXml(sfd.FileName);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Export failures are logged and shown in an error dialog, as in the tree save and
                // load paths.
                cGlobalSettings.oLogger.WriteLogException("Error exporting report", ex, false);
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // dataSet stays null unless FilterIndex 3 was chosen, so only the XML path reaches
                // the Clear call.
                if (dataSet != null)
                {
                    dataSet.Tables.Clear();
                }
                sfd = null;
            }
        }

        /// <summary>
        /// After a Yes answer, empties the Recycle Bin and then sets ScanBtn.Enabled from GetCount,
        /// disabling it with an information message when the count is zero.
        /// </summary>
        private void ClearResults(object c, EventArgs e)
        {
            try
            {

                DAPForm dapf = Program.oMainReference;
                string ua_str = StringTable.StringLookup.GetString(12428);
                // The action is reported before the confirmation, so a No answer is still
                // recorded.
                dapf.FireEventTrackingPixelInThread(ua_str, new[] { cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), "Clear" });

                DialogResult dr = MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(93386)), cResourceManager.LoadString(StringTable.StringLookup.GetString(93450)), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                { 
                    // In the Shell API, a null root path targets the Recycle Bin on every drive.
                    // The two flags suppress the shell's own confirmation dialog and sound, so the
                    // Yes/No prompt above is the only confirmation the user sees.
                    SHEmptyRecycleBin(IntPtr.Zero, null, ClearScope.SHERB_NOCONFIRMATION | ClearScope.SHERB_NOSOUND);
                    // The count is read after the bin is emptied. Zero disables ScanBtn, and any
                    // other value, including a negative one, enables it.
                    int recordCount = GetCount();
                    if (recordCount == 0)
                    {
                        MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(93506)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ScanBtn.Enabled = false;
                    }
                    else
                    {
                        ScanBtn.Enabled = true;
                    }
                   
                }

            }
            catch (Exception ex)
            {
                // Failures here are only logged, without the error dialog the file handlers show.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(93572), ex, false);
            }
        }

        /// <summary>
        /// Sends an MCI command string through mciSendString and returns the reply written into a
        /// 512-character buffer. On a non-zero result it replaces the buffer with the error text
        /// from mciGetErrorString and throws. Its own catch then logs the message with the form's
        /// Name, so the caller receives the error text as the return value instead of an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SendMciCommand(string cmd, IntPtr hndlr)
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder(512);
            try
            { 
                // buffer.Capacity passes 512 as the buffer length. hndlr goes unchanged to
                // mciSendString as its callback window handle.
                int result = cWin32APIs.mciSendString(cmd, buffer, buffer.Capacity, hndlr);
                if (result != 0)
                {
                    // A new 256-character builder takes the error description, so the returned
                    // text holds only that message and no partial reply.
                    buffer = new System.Text.StringBuilder(256);
                    cWin32APIs.mciGetErrorString(result, buffer, buffer.Capacity);
                    throw new ApplicationException(buffer.ToString());
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(string.Format("Exception occured in function '{0}', Message: {1}", this.Name, ex.Message), false);
            }
            // On success this is the MCI reply, which is empty when the command produces none; on
            // failure it is the error description built above.
            return buffer.ToString();
        }
    }
}
