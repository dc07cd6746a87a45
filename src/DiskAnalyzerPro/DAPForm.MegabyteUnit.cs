/*
 * Switches the size columns of the disk report to megabytes, as an event handler that takes no
 * input from its sender or event arguments. It logs a tracking event, changes the fonts of five
 * menu items, records "MB" in the shared static DiskDriveDetails.DiskRptDisplayUnit, and then
 * rebuilds only the grid on the selected tab of FileTypesTabControl. For that grid, each row's raw
 * byte column is read and passed to diskDriveDetails.convertFileSizeToDesiredUnit, and the
 * returned text is written into the row's display column. Any exception is caught and logged, so a
 * bad value ends the pass partway through.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using DAPLibrary;
using Microsoft.VisualBasic.Devices;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region Form Events

        /*================================================================================
        * Event: ConvertGridSizesToDisplayUnit2
        * 
        ================================================================================*/
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConvertGridSizesToDisplayUnit2(object sender, EventArgs e)
        {
           // One try block covers the whole handler, so a failure in tracking, fonts or any row
           // conversion ends everything after it, and the exception is logged instead of reaching
           // the caller.
           try
           {
                // The tracking call goes through the form held in Program.oMainReference, not
                // through this instance. It runs first, so if it throws, the fonts and the display
                // unit stay as they were.
                DAPForm oMainForm = Program.oMainReference;
                oMainForm.FireEventTrackingPixelInThread(cGlobalSettings.BTT_ACTION, cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), "RB");
                ////////////////////////////    
                //// Set the font accordingly
                //////////////////////////// 
                FileMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                // Exactly one of these five menu items ends up bold and the other four regular,
                // whichever item was bold before.
                FileExplorerMenuItem.Font = cGlobalSettings.AppFontNormalBold;
                AttributesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                BoldViewMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                FileDateMenuItem.Font = cGlobalSettings.AppFontNormalRegular;

               // The unit is stored before any grid is touched. Other code that reads
               // DiskRptDisplayUnit sees "MB" even when a row conversion below fails.
               DiskDriveDetails.DiskRptDisplayUnit = "MB";

               // Only the visible tab is converted. Grids on the other tabs keep the strings of
               // whatever unit they were last built in. An index of -1 or above 9 falls to the
               // default branch and changes no grid.
               int iSelectedTab = FileTypesTabControl.SelectedIndex;
               switch (iSelectedTab)
               {
                   // Tab 0 has two grids. OverviewLegendGrid gets SizeString from Size and
                   // OverviewFilesGrid gets JalraNo_DriveDetails_Size from FileSize.
                   case 0:
                       {
                           // The cast needs DataSource to be a DataTable. If it is some other
                           // type, an InvalidCastException is thrown. If it is null, reading Rows
                           // throws instead. Either exception is caught below and nothing on this
                           // tab changes.
                           DataTable dtTmp = (DataTable)OverviewLegendGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               // Display strings are always rebuilt from the raw byte column,
                               // never from the size text already shown, so switching between
                               // units repeatedly does not pile up rounding.
                               long fileSizeInBytes = Convert.ToInt64(row["Size"].ToString());
                               // For example, a Size cell holding the text "1048576" gives
                               // 1048576L, which is passed with "MB". Convert.ToInt64 on an empty
                               // string (a DBNull cell's ToString) or on text such as "1.5" throws
                               // a FormatException. Text past the range of long throws an
                               // OverflowException.
                               row["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");
                           }
                           // The rows were changed in place, so the same table object is assigned
                           // back to the grid.
                           OverviewLegendGrid.DataSource = dtTmp;
                           // This only drops the local reference. The table stays bound to the
                           // grid.
                           dtTmp = null;

                           DataTable dtTmp2 = (DataTable)OverviewFilesGrid.DataSource;
                           foreach (DataRow row2 in dtTmp2.Rows)
                           {
                               long fileSizeInBytes2 = Convert.ToInt64(row2["FileSize"].ToString());
                               // DiskRptDisplayUnit was set to "MB" above, so this passes the same
                               // unit as the literal used in the first loop.
                               row2["JalraNo_DriveDetails_Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes2, DiskDriveDetails.DiskRptDisplayUnit);
                           }
                           OverviewFilesGrid.DataSource = dtTmp2;
                           dtTmp2 = null;
                       }
                       break;
                   case 1:
                       {
                           // This tab reads the FileExplorerDT field rather than the grid's
                           // DataSource. The same table is then bound to FileExplorerGrid and
                           // stored back in the field.
                           DataTable dtTmp = FileExplorerDT;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["SIZE_BYTES"].ToString());
                               row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               // Allocated is worked out from its own byte column,
                               // RawAllocated, and not from SIZE_BYTES.
                               long ActualSizeInBytes = Convert.ToInt64(row["RawAllocated"].ToString());
                               row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FileExplorerGrid.DataSource = dtTmp;
                           FileExplorerDT = dtTmp;
                           // Setting Checked raises the radio button's CheckedChanged event only
                           // when the value actually changes. When it does, that event runs after
                           // the table has already been converted.
                           fileExplorerRadio.Checked = true;
                           dtTmp = null;
                       }
                       break;
                   case 2:
                       {
                           // Tabs 2 to 4 share one column layout: SIZE_BYTES and RawAllocated hold
                           // raw bytes, and FileSize and Allocated hold the display text.
                           DataTable dtTmp = (DataTable)fileTypesGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               // Every tab from 2 to 9 needs both raw byte columns that its
                               // table builder writes on each row. If either one is empty,
                               // the catch block ends the whole pass.
                               long fileSizeInBytes = Convert.ToInt64(row["SIZE_BYTES"].ToString());
                               row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["RawAllocated"].ToString());
                               row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           fileTypesGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 3:
                       {
                           // The attributes grid uses the same four column names as the file types
                           // grid.
                           DataTable dtTmp = (DataTable)attributesGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["SIZE_BYTES"].ToString());
                               row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");    
                               
                               long ActualSizeInBytes = Convert.ToInt64(row["RawAllocated"].ToString());
                               row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           attributesGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 4:
                       {
                           // The size grid follows the same SIZE_BYTES/RawAllocated layout.
                           DataTable dtTmp = (DataTable)FileSizeGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["SIZE_BYTES"].ToString());
                               row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["RawAllocated"].ToString());
                               row["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FileSizeGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 5:
                       {
                           // The four column names here come from StringTable lookups by number,
                           // so they depend on that table's contents. If a looked-up name is not a
                           // column of the table, the DataRow indexer throws an ArgumentException,
                           // which the catch block logs.
                           DataTable dtTmp = (DataTable)FileDateGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row[StringTable.StringLookup.GetString(40306)].ToString());
                               row[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row[StringTable.StringLookup.GetString(40332)].ToString());
                               row[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FileDateGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 6:
                       {
                           // The time grid keeps its raw bytes in Size_2 and SizeOnDisk_2 and
                           // shows text in Size and SizeOnDisk.
                           DataTable dtTmp = (DataTable)FileTimeGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["Size_2"].ToString());
                               row["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["SizeOnDisk_2"].ToString());
                               row["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FileTimeGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 7:
                       {
                           // The ownership grid reads the same raw column names, Size_2 and
                           // SizeOnDisk_2, as the time grid.
                           DataTable dtTmp = (DataTable)FileOwnershipGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["Size_2"].ToString());
                               row["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["SizeOnDisk_2"].ToString());
                               row["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FileOwnershipGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 8:
                       {
                           // The custom types summary keeps raw bytes in FileSizeRaw and
                           // FileSizeOnDiskRaw, paired with the FileSize and FileSizeOnDisk text
                           // columns.
                           DataTable dtTmp = (DataTable)CustomTypesSummaryGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["FileSizeRaw"].ToString());
                               row["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["FileSizeOnDiskRaw"].ToString());
                               row["FileSizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           CustomTypesSummaryGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   case 9:
                       {
                           // The folders grid pairs FSLB with FSL and FSODB with FSOD, with the
                           // raw byte value in the first column of each pair.
                           DataTable dtTmp = (DataTable)FoldersSubFoldersGrid.DataSource;
                           foreach (DataRow row in dtTmp.Rows)
                           {
                               long fileSizeInBytes = Convert.ToInt64(row["FSLB"].ToString());
                               row["FSL"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSizeInBytes, "MB");

                               long ActualSizeInBytes = Convert.ToInt64(row["FSODB"].ToString());
                               row["FSOD"] = diskDriveDetails.convertFileSizeToDesiredUnit(ActualSizeInBytes, "MB");
                           }
                           FoldersSubFoldersGrid.DataSource = dtTmp;
                           dtTmp = null;
                       }
                       break;
                   // Any other tab index leaves every grid unchanged, though the fonts and
                   // DiskRptDisplayUnit have already been updated.
                   default: break;
               }
            }
            catch (Exception ex)
            {
                // When a row fails, the rows converted before it keep their megabyte text, the
                // rows after it keep their previous text, and the table is not assigned back to
                // its grid.
                cGlobalSettings.oLogger.WriteLogException("Error in KU_XQPQASOAOPqdfDASD", ex, false);
            }
        }

        #endregion
    }
}
