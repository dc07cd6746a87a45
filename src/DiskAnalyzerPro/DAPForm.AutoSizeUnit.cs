/*
 * Handles three form events: starting a scan, selecting or clearing every row of a grid, and
 * reformatting grid size columns. A scan starts only if the chosen path is not on the excluded
 * list and is not null; the scan itself runs on a new thread in RescanFromHome. Row selection and
 * size reformatting act on the grid of whichever tab FileTypesTabControl.SelectedIndex points to,
 * compared against cEnums.eFileTypesTab_Index. Size reformatting reads a raw byte column in each
 * row and writes a formatted string into a display column of the same DataTable. Both grid
 * handlers log exceptions instead of letting them leave the handler.
 */
using DAPLibrary;
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xceed.Compression;
using Xceed.Zip;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Steps run in this order: reset the scan flags, check the exclusion list, reload
        /// settings, then start the scan thread. The handler returns without scanning when the path
        /// is excluded or null.
        /// </summary>
        private void OnStartScanClick(object sender, EventArgs e)
        {
            string[] strEx;
            int i;

            Thread th;

            // The cancel flag of an earlier scan is cleared before any check runs, so an early
            // return on an excluded path or a null path also leaves it cleared.
            ScanControl.IsEnabled = false;
            // Set to false before any early return, so the flag never still reports an earlier
            // completed scan once the user has asked for a new one.
            cGlobalSettings.bScanComplete = false;

            //check if the path exists in our exclusion path from registry
            if (!String.IsNullOrEmpty(DAPLibrary.DiskDriveDetails.ExPaths))
            {
                // Entries are separated by ';', and RemoveEmptyEntries drops the gaps left by
                // doubled or trailing separators, e.g. "C:\A;;D:\B;" gives two entries.
                strEx = DAPLibrary.DiskDriveDetails.ExPaths.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (i = 0; i < strEx.Count(); i++)
                {
                    //found
                    if (this.selectedPath?.TrimEnd('\\', System.IO.Path.DirectorySeparatorChar) == strEx[i].TrimEnd('\\', System.IO.Path.DirectorySeparatorChar))
                    {
                        // The first matching entry shows this warning and ends the handler with no
                        // thread started.
                        MessageBox.Show(this, cResourceManager.LoadString("strMsgPathExcluded"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            // Runs after the exclusion check, so that check uses the ExPaths value already in
            // memory. It also runs before the null-path test, so settings are reloaded even when
            // no folder is selected.
            DAPLibrary.DiskDriveDetails.LoadProgramSettingsFromRegitry();

            if (this.selectedPath != null)
            {
                // The scan runs off the UI thread and the handler returns at once. The Thread
                // object is not kept, so nothing here can join or stop it. A new Thread is a
                // foreground thread by default, so it keeps the process alive until RescanFromHome
                // ends.
                ThreadStart start = new ThreadStart(RescanFromHome);
                th = new Thread(start);
                th.Name = "DiskAnalyzerPro_ScanningThread";
                th.Start();
                return;
            }
            // Reached only when selectedPath is null.
            MessageBox.Show(cResourceManager.LoadString("strMsgNoFolderScanned"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Picks the grid from the selected tab index and selects each of its rows. A tab missing
        /// from this chain, such as OVER_VIEW, selects nothing but still reaches the button calls
        /// after it.
        /// </summary>
        private void SelectAllRows(object sender, EventArgs e)
        {
            try
            {
                // Index NONE maps to the file explorer grid, not to an empty selection.
                if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.NONE)
                {
                    foreach (DataGridViewRow row in FileExplorerGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.DOC_EXT)
                {
                    foreach (DataGridViewRow row in fileTypesGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_ATTR)
                {
                    foreach (DataGridViewRow row in attributesGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_SIZE)
                {
                    foreach (DataGridViewRow row in FileSizeGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_DATE)
                {
                    foreach (DataGridViewRow row in FileDateGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_TIME)
                {
                    foreach (DataGridViewRow row in FileTimeGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_OWNERSHIP)
                {
                    foreach (DataGridViewRow row in FileOwnershipGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.CUSTOM_FILE_TYPES_SUMMARY)
                {
                    foreach (DataGridViewRow row in CustomTypesSummaryGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FOLDER_SUBFOLDER)
                {
                    foreach (DataGridViewRow row in FoldersSubFoldersGrid.Rows)
                    {
                        row.Selected = true;
                    }
                }

                // Runs after the loop for every tab. It passes false for StopBtn and true for
                // FirstPageBtn, the reverse of DeselectAllRows.
                invalidateButton(StopBtn, false);
                invalidateButton(FirstPageBtn, true);
            }
            catch (System.Exception oe)
            {
                // The exception is logged and not rethrown, so a failure ends only this handler.
                // Rows already selected stay selected.
                cGlobalSettings.oLogger.WriteLogException("error during select all", oe, false);
            }
        }

        /// <summary>
        /// Mirror of SelectAllRows with the same tab-to-grid mapping. It sets each row's Selected
        /// to false.
        /// </summary>
        private void DeselectAllRows(object sender, EventArgs e)
        {
            try
            {
                if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.NONE)
                {
                    foreach (DataGridViewRow row in FileExplorerGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.DOC_EXT)
                {
                    foreach (DataGridViewRow row in fileTypesGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_ATTR)
                {
                    foreach (DataGridViewRow row in attributesGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_SIZE)
                {
                    foreach (DataGridViewRow row in FileSizeGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_DATE)
                {
                    foreach (DataGridViewRow row in FileDateGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_TIME)
                {
                    foreach (DataGridViewRow row in FileTimeGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FILE_OWNERSHIP)
                {
                    foreach (DataGridViewRow row in FileOwnershipGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.CUSTOM_FILE_TYPES_SUMMARY)
                {
                    foreach (DataGridViewRow row in CustomTypesSummaryGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }
                else if (FileTypesTabControl.SelectedIndex == (int)cEnums.eFileTypesTab_Index.FOLDER_SUBFOLDER)
                {
                    foreach (DataGridViewRow row in FoldersSubFoldersGrid.Rows)
                    {
                        row.Selected = false;
                    }
                }

                // The button arguments are the reverse of those in SelectAllRows, so the two
                // handlers toggle the same pair of buttons in opposite directions.
                invalidateButton(StopBtn, true);
                invalidateButton(FirstPageBtn, false);
            }
            catch (System.Exception oe)
            {
                // Logged and not rethrown. Rows cleared before the failure stay cleared.
                cGlobalSettings.oLogger.WriteLogException("error during deselect all", oe, false);
            }
        }

        /// <summary>
        /// For the selected tab, reads each row's raw byte value and writes
        /// convertFileSizeToDesiredUnit's string into a display column. The raw columns are never
        /// overwritten, so calling this again reformats from the same byte counts.
        /// </summary>
        private void ConvertGridSizesToDisplayUnit(object sender, EventArgs e)
        {
            try
            {
                // The tracking call comes before any grid work, so it is made even if a conversion
                // below throws.
                Program.oMainReference.FireEventTrackingPixelInThread(AppConstants.UTM_MousePressTrackerURI, cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), "");

                // The unit property is cleared before the conversions. Every call below passes ""
                // directly, and the OVER_VIEW file rows pass this property, which now also holds
                // "".
                DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit = "";

                // FileMenuItem becomes bold and the other four items regular, marking which view
                // item is current.
                FileMenuItem.Font = cGlobalSettings.AppFontNormalBold;
                FileExplorerMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                AttributesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                BoldViewMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                FileDateMenuItem.Font = cGlobalSettings.AppFontNormalRegular;

                switch (FileTypesTabControl.SelectedIndex)
                {
                    case (int)cEnums.eFileTypesTab_Index.OVER_VIEW:
                        // The cast throws if the DataSource is not a DataTable, and a null source
                        // makes the Rows access throw. Either way the catch below logs it and no
                        // row of this tab is changed.
                        DataTable nDS = (DataTable)OverviewLegendGrid.DataSource;
                        foreach (DataRow ds1 in nDS.Rows)
                        {
                            // The value goes through ToString and Convert.ToInt64. A DBNull cell
                            // gives "" and a non-numeric cell gives other text, and both throw
                            // FormatException. That stops the loop, so rows before the failing one
                            // keep their new text.
                            long fileSize = Convert.ToInt64(ds1["Size"].ToString());
                            ds1["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                        }

                        // The same table object is assigned back to the grid that already shows
                        // it.
                        OverviewLegendGrid.DataSource = nDS;

                        DataTable ods = (DataTable)OverviewFilesGrid.DataSource;
                        foreach (DataRow ds1 in ods.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["FileSize"].ToString());
                            ds1["JalraNo_DriveDetails_Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
                        }

                        OverviewFilesGrid.DataSource = ods;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.NONE:
                        // This case uses the FileExplorerDT field instead of the grid's
                        // DataSource. It writes the table back to both the grid and the field, so
                        // the two keep pointing at one table.
                        DataTable ds = FileExplorerDT;
                        foreach (DataRow ds1 in ds.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["SIZE_BYTES"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["RawAllocated"].ToString());
                            ds1["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FileExplorerGrid.DataSource = ds;
                        FileExplorerDT = ds;
                        // Checks the file explorer radio button only after the explorer rows have
                        // been converted.
                        fileExplorerRadio.Checked = true;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.DOC_EXT:
                        // The document-extension, attribute and file-size cases all share the same
                        // pattern. Each reads SIZE_BYTES and RawAllocated and writes FileSize and
                        // Allocated.
                        DataTable ds2 = (DataTable)fileTypesGrid.DataSource;
                        foreach (DataRow ds1 in ds2.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["SIZE_BYTES"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["RawAllocated"].ToString());
                            ds1["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        fileTypesGrid.DataSource = ds2;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FILE_ATTR:
                        DataTable ds3 = (DataTable)attributesGrid.DataSource;
                        foreach (DataRow ds1 in ds3.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["SIZE_BYTES"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["RawAllocated"].ToString());
                            ds1["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        attributesGrid.DataSource = ds3;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FILE_SIZE:
                        DataTable ds4 = (DataTable)FileSizeGrid.DataSource;
                        foreach (DataRow ds1 in ds4.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["SIZE_BYTES"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["RawAllocated"].ToString());
                            ds1["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FileSizeGrid.DataSource = ds4;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FILE_DATE:
                        DataTable ds5 = (DataTable)FileDateGrid.DataSource;
                        foreach (DataRow ds1 in ds5.Rows)
                        {
                            // Column names here come from StringTable lookups, not string
                            // literals. As in the other cases, two keys name the raw source
                            // columns and two name the display columns written.
                            long fileSize = Convert.ToInt64(ds1[StringTable.StringLookup.GetString(40306)].ToString());
                            long occupiedSize = Convert.ToInt64(ds1[StringTable.StringLookup.GetString(40332)].ToString());
                            ds1[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FileDateGrid.DataSource = ds5;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FILE_TIME:
                        DataTable ds6 = (DataTable)FileTimeGrid.DataSource;
                        foreach (DataRow ds1 in ds6.Rows)
                        {
                            // The time tab keeps its raw values in columns suffixed "_2" and
                            // writes the formatted text into the unsuffixed columns.
                            long fileSize = Convert.ToInt64(ds1["Size_2"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["SizeOnDisk_2"].ToString());
                            ds1["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FileTimeGrid.DataSource = ds6;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FILE_OWNERSHIP:
                        // Reads the same Size_2 and SizeOnDisk_2 raw columns as the time tab.
                        DataTable ds7 = (DataTable)FileOwnershipGrid.DataSource;
                        foreach (DataRow ds1 in ds7.Rows)
                        {
                            long fileSize = Convert.ToInt64(ds1["Size_2"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["SizeOnDisk_2"].ToString());
                            ds1["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FileOwnershipGrid.DataSource = ds7;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.CUSTOM_FILE_TYPES_SUMMARY:
                        DataTable ds8 = (DataTable)CustomTypesSummaryGrid.DataSource;
                        foreach (DataRow ds1 in ds8.Rows)
                        {
                            // The custom-types table keeps its raw byte counts in the
                            // "Raw"-suffixed columns.
                            long fileSize = Convert.ToInt64(ds1["FileSizeRaw"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["FileSizeOnDiskRaw"].ToString());
                            ds1["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["FileSizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        CustomTypesSummaryGrid.DataSource = ds8;
                        break;

                    case (int)cEnums.eFileTypesTab_Index.FOLDER_SUBFOLDER:
                        DataTable ds9 = (DataTable)FoldersSubFoldersGrid.DataSource;
                        foreach (DataRow ds1 in ds9.Rows)
                        {
                            // The folder table uses short column names as they stand. FSLB and
                            // FSODB are read as raw numbers, and FSL and FSOD receive the
                            // formatted strings.
                            long fileSize = Convert.ToInt64(ds1["FSLB"].ToString());
                            long occupiedSize = Convert.ToInt64(ds1["FSODB"].ToString());
                            ds1["FSL"] = diskDriveDetails.convertFileSizeToDesiredUnit(fileSize, "");
                            ds1["FSOD"] = diskDriveDetails.convertFileSizeToDesiredUnit(occupiedSize, "");
                        }
                        FoldersSubFoldersGrid.DataSource = ds9;
                        break;
                }
            }
            catch (System.Exception oe)
            {
                // Any failure ends the conversion for the current tab. Rows converted before it
                // keep their new strings and the rest keep their old ones.
                cGlobalSettings.oLogger.WriteLogException("error while changing display columns", oe, false);
            }
        }
    }
}
