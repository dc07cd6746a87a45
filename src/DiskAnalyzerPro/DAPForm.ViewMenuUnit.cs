/*
 * Refreshes the size text shown in the grids when the View menu opens. The handler first makes a
 * call through the main form reference with the menu type's name. It then resets the fonts of five
 * view menu items and stores the display unit in the static DiskDriveDetails.DiskRptDisplayUnit.
 * Next it picks the grid or grids behind the selected tab of FileTypesTabControl. For every row it
 * turns a stored byte count into a string with diskDriveDetails.convertFileSizeToDesiredUnit and
 * writes that string into the row's display column, so only the selected tab's data is rewritten;
 * other tabs keep whatever strings they already had.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DAPLibrary;
using Xceed.Zip;

namespace DiskAnalyzerPro
{
    #region DAPForm
    public partial class DAPForm : Form
    {
        //*********************************************************************************************
        /*
        Method: OnViewMenuOpening
        Params: 
        Returns:
        */
        //*********************************************************************************************
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnViewMenuOpening(object c, EventArgs e)
        {
            // Every step runs inside one try block, so a failure anywhere, including the font or
            // tracking calls, skips the steps after it; rows already rewritten keep their new
            // strings and later rows keep the old ones.
            try
            {
                // The call goes through the static main form reference held by Program rather than
                // through this, so it reaches whichever DAPForm instance Program stores.
                DAPForm cf = Program.oMainReference;
                // Two arguments are packed into an object array: the enum member name of Menu_View
                // and a string from the string table.
                cf.FireEventTrackingPixelInThread(StringTable.StringLookup.GetString(12428), new object[] { cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), StringTable.StringLookup.GetString(92714) });
                // Four items get the regular font and BoldViewMenuItem gets the bold one each time
                // the menu opens, so a font set on these items elsewhere is overwritten here.
                FileMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                FileExplorerMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                AttributesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                BoldViewMenuItem.Font = cGlobalSettings.AppFontNormalBold;
                FileDateMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                // The unit is written to a static property before any conversion; the overview
                // files loop reads it back, so moving this line after the switch would make that
                // loop use whatever unit was stored earlier.
                DiskDriveDetails.DiskRptDisplayUnit = StringTable.StringLookup.GetString(7706);
                // SelectedIndex is -1 when no tab is selected; that value and any index above 9
                // match no case, so only the fonts and the unit are updated.
                int tabIndex = FileTypesTabControl.SelectedIndex;
                switch (tabIndex)
                {
                    // Tab 0 holds two grids, and both are recalculated, each from its own byte
                    // and display columns.
                    case 0:
                        {
                            // The cast assumes the grid is bound directly to a DataTable; any
                            // other DataSource type throws InvalidCastException, which the catch
                            // block logs, and no rows are converted.
                            DataTable di = (DataTable)OverviewLegendGrid.DataSource;
                            foreach (DataRow row in di.Rows)
                            {
                                // Each size is turned into a string and parsed as Int64, so a cell
                                // holding 2048 yields 2048L; a DBNull cell becomes an empty string
                                // and throws FormatException, which ends the whole refresh at that
                                // row.
                                long fileSize = Convert.ToInt64(row["Size"].ToString());
                                // This legend loop passes the looked-up unit string directly
                                // instead of reading DiskRptDisplayUnit.
                                row["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            // The same table object is assigned back, and its rows were already
                            // changed in place by the loop above.
                            OverviewLegendGrid.DataSource = di;
                            di = null;
                            DataTable dt = (DataTable)OverviewFilesGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row["FileSize"].ToString());
                                // The unit is read from the static property set before the switch,
                                // which holds the same looked-up value the legend loop passes, so
                                // both grids on this tab get the same unit.
                                row["JalraNo_DriveDetails_Size"] =
                                    diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, DiskDriveDetails.DiskRptDisplayUnit);
                            }
                            OverviewFilesGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 1:
                        {
                            // This tab reads the FileExplorerDT field rather than the grid's
                            // DataSource, then writes the same table back to both the grid and the
                            // field.
                            DataTable dt = FileExplorerDT;
                            foreach (DataRow row in dt.Rows)
                            {
                                // Each row has two byte columns, and each is converted into its
                                // own display column with the same unit; all four column names
                                // come from the string table.
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FileExplorerGrid.DataSource = dt;
                            FileExplorerDT = dt;
                            // Only this tab checks fileExplorerRadio, and it does so after the
                            // grid is rebound.
                            fileExplorerRadio.Checked = true;
                            dt = null;
                        }
                        break;
                    case 2:
                        {
                            // Tabs 2 to 9 repeat the same two-column conversion and differ only in
                            // which grid's DataSource is cast, so adding a tab means adding a case
                            // bound to its grid.
                            DataTable dt = (DataTable)fileTypesGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            fileTypesGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 3:
                        {
                            // The attributes grid uses the same four looked-up column names as the
                            // other tabs, so its table must contain all of them or the indexer
                            // throws.
                            DataTable dt = (DataTable)attributesGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            attributesGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 4:
                        {
                            // This table is converted in the same way, with both byte columns
                            // mapped to their display columns.
                            DataTable dt = (DataTable)FileSizeGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FileSizeGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 5:
                        {
                            // The date grid's table is rewritten in place and then reassigned as
                            // the grid's DataSource.
                            DataTable dt = (DataTable)FileDateGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FileDateGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 6:
                        {
                            // The time grid follows the same pattern; an empty table leaves the
                            // loop with nothing to do.
                            DataTable dt = (DataTable)FileTimeGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FileTimeGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 7:
                        {
                            // The ownership grid's rows are converted in the same way as the other
                            // tabs.
                            DataTable dt = (DataTable)FileOwnershipGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FileOwnershipGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 8:
                        {
                            // This case covers the custom types summary grid with the same column
                            // names.
                            DataTable dt = (DataTable)CustomTypesSummaryGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            CustomTypesSummaryGrid.DataSource = dt;
                            dt = null;
                        }
                        break;
                    case 9:
                        {
                            // The last case handles the folders grid; tab indexes above this one
                            // have no case.
                            DataTable dt = (DataTable)FoldersSubFoldersGrid.DataSource;
                            foreach (DataRow row in dt.Rows)
                            {
                                long fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                                row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                                fileSize = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                                row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, StringTable.StringLookup.GetString(7706));
                            }
                            FoldersSubFoldersGrid.DataSource = dt;
                            dt = null;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the false flag and is not rethrown, so the event
                // source sees no error even when no grid was updated.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(92724), ex, false);
            }
        }
    }
    #endregion DAPForm
}
