/*
 * Rebuilds the readable size columns of whichever results tab is selected, so they follow the
 * current display unit. TRACE is defined and DEBUG undefined, so in this file Trace calls compile
 * and Debug calls are dropped. The handler sends a tracking event through the main form reference,
 * resets the fonts of five menu items, copies the unit setting into DiskRptDisplayUnit, then
 * switches on the selected tab index. Each case takes a bound DataTable, reads raw byte counts
 * from one or two columns per row, writes converted text into companion columns through
 * diskDriveDetails.convertFileSizeToDesiredUnit, and binds the table back. Any exception stops the
 * update and is logged.
 */
#define TRACE
#undef DEBUG

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using System.Data;

using DAPLibrary;
using DiskAnalyzerPro;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : System.Windows.Forms.Form
    {
		/// <summary>
		/// Keeps the JIT from inlining this handler, so it keeps its own frame in stack traces.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		private void FileTypesTabIndexChanged(object c, System.EventArgs e)
		{
			// Every step runs inside this try, so a failure partway through leaves earlier rows
			// converted and later rows as they were, and the exception only reaches the log.
			try
			{
				// The tracking call goes through the form stored in Program.oMainReference, not
				// necessarily this instance.
				DiskAnalyzerPro.DAPForm cf = Program.oMainReference;

				// Sends the tag SMENU1 with the Menu_View enum member's name and a fixed label as
				// its payload.
				cf.FireEventTrackingPixelInThread("SMENU1", new object[] { DAPLibrary.cEnums.eUTM_BTN_TYPE.Menu_View.ToString(), "sMnuView_DropDownOpening" });



				// Four of the five items get the regular font; only AttributesMenuItem gets bold.
				FileMenuItem.Font = DAPLibrary.cGlobalSettings.AppFontNormalRegular;
				FileExplorerMenuItem.Font = DAPLibrary.cGlobalSettings.AppFontNormalRegular;
				AttributesMenuItem.Font = DAPLibrary.cGlobalSettings.AppFontNormalBold;
				BoldViewMenuItem.Font = DAPLibrary.cGlobalSettings.AppFontNormalRegular;
				FileDateMenuItem.Font = DAPLibrary.cGlobalSettings.AppFontNormalRegular;

				// After this copy, the cases that read DiskRptDisplayUnit and those that read
				// DiskRptDisplayUnit_VALUE pass the same unit to the converter.
				DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit = DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE;

				// setting required unit


				switch (FileTypesTabControl.SelectedIndex)
				{
					// Index values outside 0 through 9 match no case and leave every grid as it
					// was. This tab updates two grids, the legend grid and the files grid.
					case 0: // File Types - List View
						DataTable dtTypesListView;

						// The cast throws InvalidCastException if the grid is bound to something
						// other than a DataTable; a null DataSource gives null here, and the Rows
						// access then throws.
						dtTypesListView = (DataTable) OverviewLegendGrid.DataSource;

						foreach (DataRow drListView in dtTypesListView.Rows)
						{
							// Size keeps the raw byte count, so SizeString can be rebuilt from it
							// in any unit. A value that does not parse as an integer throws
							// FormatException, which the catch below handles.
							long lListViewFileSize = Convert.ToInt64(drListView["Size"].ToString());

							drListView["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE);
						}

						// The same table object, edited in place, is handed back to the grid.
						OverviewLegendGrid.DataSource = dtTypesListView;
						dtTypesListView = null;

						// The files grid keeps raw bytes in FileSize and its shown text in
						// JalraNo_DriveDetails_Size.
						DataTable dtTree = (DataTable) OverviewFilesGrid.DataSource;

						foreach (DataRow dr in dtTree.Rows)
						{
							long lFileSize = Convert.ToInt64(dr["FileSize"].ToString());

							dr["JalraNo_DriveDetails_Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(lFileSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
						}

						OverviewFilesGrid.DataSource = dtTree;
						dtTree = null;
						break;
					case 1: // File Explorer
						DataTable dt;

						// This tab reads the FileExplorerDT field, not the grid's DataSource, so
						// edits land in the table that field holds.
						dt = FileExplorerDT;

						foreach (DataRow dr in dt.Rows)
						{
							// A cell holding 4096 parses to 4096L, which is converted with the
							// current unit into the FileSize text.
							long lSize = Convert.ToInt64(dr["SIZE_BYTES"].ToString());
							dr["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(lSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE);

							// The shown sizes are rebuilt from the raw byte columns, so they can be
							// converted again in any unit.
							long lComprSize = Convert.ToInt64(dr["RawAllocated"].ToString());
							dr["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE);

						}

						FileExplorerGrid.DataSource = dt;

						// Storing the table back keeps the field and the grid pointing at one
						// table.
						FileExplorerDT = dt;

						// Setting Checked raises CheckedChanged only if the radio button was not
						// already checked.
						fileExplorerRadio.Checked = true;

						dt = null;
						break;
					// This tab converts both FileSize and Allocated, each from its raw byte
					// column.
					case 2:
						DataTable dtTypesListView2;

						dtTypesListView2 = (DataTable)fileTypesGrid.DataSource;

						foreach (DataRow drListView2 in dtTypesListView2.Rows)
						{
							// These rows use the same SIZE_BYTES and RawAllocated raw columns as
							// the File Explorer table.
							long lListViewFileSize = Convert.ToInt64(drListView2["SIZE_BYTES"].ToString());

							drListView2["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE);

							long lComprSize = Convert.ToInt64(drListView2["RawAllocated"].ToString());
							drListView2["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit_VALUE);

						}

						fileTypesGrid.DataSource = dtTypesListView2;
						dtTypesListView2 = null;

						break;
					case 3: // Attributes
						DataTable dtTypesListView3;

						// Same per-row conversion as the previous tab, applied to attributesGrid.
						dtTypesListView3 = (DataTable)attributesGrid.DataSource;

						foreach (DataRow drListView3 in dtTypesListView3.Rows)
						{
							long lListViewFileSize = Convert.ToInt64(drListView3["SIZE_BYTES"].ToString());

							drListView3["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

							long lComprSize = Convert.ToInt64(drListView3["RawAllocated"].ToString());
							drListView3["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

						}

						attributesGrid.DataSource = dtTypesListView3;
						dtTypesListView3 = null;

						break;
					// Rows here must have SIZE_BYTES, FileSize, RawAllocated and Allocated
					// columns, or the indexer throws ArgumentException.
					case 4: // Grps by File Size
						DataTable dtTypesListView4;

						// A grid bound to anything other than a DataTable fails the cast here, and
						// the catch logs it.
						dtTypesListView4 = (DataTable)FileSizeGrid.DataSource;

						foreach (DataRow drListView4 in dtTypesListView4.Rows)
						{
							long lListViewFileSize4 = Convert.ToInt64(drListView4["SIZE_BYTES"].ToString());

							drListView4["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize4, DiskDriveDetails.DiskRptDisplayUnit_VALUE);

							long lComprSize = Convert.ToInt64(drListView4["RawAllocated"].ToString());
							drListView4["Allocated"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

						}

						FileSizeGrid.DataSource = dtTypesListView4;
						dtTypesListView4 = null;

						break;
					case 5: // Grps by File Date
						DataTable dtTypesListView5;

						dtTypesListView5 = (DataTable)FileDateGrid.DataSource;

						foreach (DataRow drListView5 in dtTypesListView5.Rows)
						{
							// Column names for this tab come from StringTable.StringLookup by
							// numeric id, so each id must resolve to a column present in
							// FileDateGrid's table.
							long lListViewFileSize5 = Convert.ToInt64(drListView5[StringTable.StringLookup.GetString(40306)].ToString());

							drListView5[StringTable.StringLookup.GetString(11798)] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize5, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

							long lComprSize = Convert.ToInt64(drListView5[StringTable.StringLookup.GetString(40332)].ToString());
							drListView5[StringTable.StringLookup.GetString(52812)] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

						}

						FileDateGrid.DataSource = dtTypesListView5;
						dtTypesListView5 = null;

						break;
					case 6: // File Size by File Time
						DataTable dtTypesListView6;

						dtTypesListView6 = (DataTable)FileTimeGrid.DataSource;

						foreach (DataRow drListView6 in dtTypesListView6.Rows)
						{
							// This tab keeps raw counts in the columns ending in _2 and writes
							// text into the columns without that suffix.
							long lListViewFileSize6 = Convert.ToInt64(drListView6["Size_2"].ToString());

							drListView6["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize6, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);


							long lComprSize = Convert.ToInt64(drListView6["SizeOnDisk_2"].ToString());
							drListView6["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
						}

						FileTimeGrid.DataSource = dtTypesListView6;
						dtTypesListView6 = null;

						break;
					case 7: // Ownership
						DataTable dtTypesListView7;

						dtTypesListView7 = (DataTable)FileOwnershipGrid.DataSource;

						foreach (DataRow drListView7 in dtTypesListView7.Rows)
						{
							// Raw counts again come from the _2 columns, and their converted text
							// goes into Size and SizeOnDisk.
							long lListViewFileSize7 = Convert.ToInt64(drListView7["Size_2"].ToString());

							drListView7["SizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize7, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

							long lComprSize = Convert.ToInt64(drListView7["SizeOnDisk_2"].ToString());
							drListView7["Size"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
						}

						FileOwnershipGrid.DataSource = dtTypesListView7;
						dtTypesListView7 = null;

						break;
					case 8: // Custom types
						DataTable dtTypesListView8;

						dtTypesListView8 = (DataTable)CustomTypesSummaryGrid.DataSource;

						foreach (DataRow drListView8 in dtTypesListView8.Rows)
						{
							// Raw byte counts here sit in the columns ending in Raw, beside the
							// shown FileSize and FileSizeOnDisk text.
							long lListViewFileSize8 = Convert.ToInt64(drListView8["FileSizeRaw"].ToString());

							drListView8["FileSize"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize8, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

							long lComprSize = Convert.ToInt64(drListView8["FileSizeOnDiskRaw"].ToString());
							drListView8["FileSizeOnDisk"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
						}

						CustomTypesSummaryGrid.DataSource = dtTypesListView8;
						dtTypesListView8 = null;

						break;
					case 9: // Folders - Sub Folders

						DataTable dtTypesListView9;

						dtTypesListView9 = (DataTable)FoldersSubFoldersGrid.DataSource;

						foreach (DataRow drListView9 in dtTypesListView9.Rows)
						{
							// The raw counts are in FSLB and FSODB, and their converted text goes
							// into FSL and FSOD.
							long lListViewFileSize9 = Convert.ToInt64(drListView9["FSLB"].ToString());

							drListView9["FSL"] = diskDriveDetails.convertFileSizeToDesiredUnit(lListViewFileSize9, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);

							long lComprSize = Convert.ToInt64(drListView9["FSODB"].ToString());
							drListView9["FSOD"] = diskDriveDetails.convertFileSizeToDesiredUnit(lComprSize, DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit);
						}

						FoldersSubFoldersGrid.DataSource = dtTypesListView9;
						dtTypesListView9 = null;

						break;
				}



			}
			catch (Exception ex)
			{
				// Every failure from the steps above, including failed casts, missing columns and
				// parse errors, is logged here under the DAPMain_DropDownOpening label and not
				// rethrown.
				DAPLibrary.cGlobalSettings.oLogger.WriteLogException("DAPMain_DropDownOpening", ex, false);
			}
		}
    }
}
