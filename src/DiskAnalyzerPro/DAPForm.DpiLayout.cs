/*
 * Rescales the main window's fixed pixel layout by a whole-number DPI factor taken from global
 * settings. One method multiplies each control's base size and position by that factor and sets
 * the grid header and row heights. When the factor is 2 it also swaps in double-resolution
 * bitmaps. It writes to many controls of the partial form in a single pass, and to the dpiScale
 * field that the rest of the class shares. Column widths and TitleBtn.TextLeft are multiplied from
 * their current values, so the pass expects those to still hold their unscaled values. An
 * exception ends the pass and is logged, and the assignments already made are kept.
 */
namespace DiskAnalyzerPro
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using DiskAnalyzerPro.Properties;
	using System.Runtime.CompilerServices;
	
	public partial class DAPForm : Form
	{
		/// <summary>
		/// NoInlining keeps this method as its own frame in the JIT output. The method resizes the
		/// border control it is passed, and it reads the scale from cGlobalSettings.dpiX rather
		/// than from a parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void updateSizeAndLocForDPI(UserControls.ucMainBorder mainborder)
		{
			// All the work sits in one try block. If any control assignment throws, every later
			// step is skipped, the earlier ones stay in effect, and the exception is logged
			// instead of reaching the caller.
			try
			{
				// The factor goes into the form's dpiScale field, which every line below
				// multiplies. The results feed the integer Size and Point constructors, so the
				// factor is a whole number: 1 keeps the base values and 2 doubles them.
				dpiScale = cGlobalSettings.dpiX;
				// The client area and the border get the same 1217 by 704 base, so at factor 2
				// both become 2434 by 1408 pixels.
				this.ClientSize = new Size(1217 * dpiScale, 704 * dpiScale);
				mainborder.Size = new Size(1217 * dpiScale, 704 * dpiScale);
				// Dock and Anchor are cleared so that the parent's layout logic does not override
				// the explicit size just given to the border.
				mainborder.Dock = DockStyle.None;
				mainborder.Anchor = AnchorStyles.None;
				
				// The title label offset of (3,1) becomes (6,2) at factor 2.
				mainBorder.lblAppTitle.Location = new Point(3 * dpiScale, 1 * dpiScale);
				
				// Brings the form to the front of the z-order before the remaining children are
				// resized.
				this.BringToFront();
				
				// Every tab page below uses 904 by 564, and the content panels inside use 898
				// wide. At the (3,3) and (3,35) offsets set later, this leaves 3 base pixels on
				// each side.
				homePanel.Size = new Size(910 * dpiScale, 604 * dpiScale);
				// ItemSize sets the size of each tab header: 76 by 29 at factor 1 and 152 by 58 at
				// factor 2.
				FileTypesTabControl.ItemSize = new Size(76 * dpiScale, 29 * dpiScale);
				overviewTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel18.Size = new Size(898 * dpiScale, 558 * dpiScale);
				// The empty-scan panel is 350 by 200 and holds the 196 by 117 placeholder pie
				// picture, which is placed later at (71,39).
				scanBoundPanel.Size = new Size(350 * dpiScale, 200 * dpiScale);
				picBoxEmptyPieChart.Size = new Size(196 * dpiScale, 117 * dpiScale);
				AppTitleLabel.Size = new Size(348 * dpiScale, 26 * dpiScale);
				SecondLinkLabel.Size = new Size(36 * dpiScale, 13 * dpiScale);
				FirstLinkLabel.Size = new Size(45 * dpiScale, 13 * dpiScale);
				// The files panel is 266 high. It holds the 25-high notice label at y 1 and the
				// 241-high grid at y 25, and 25 plus 241 gives the full 266.
				overviewFilesPanel.Size = new Size(882 * dpiScale, 266 * dpiScale);
				NoticeLabel.Size = new Size(877 * dpiScale, 25 * dpiScale);
				OverviewFilesGrid.Size = new Size(882 * dpiScale, 241 * dpiScale);
				overViewGridcontextMenuStrip.Size = new Size(227 * dpiScale, 70 * dpiScale);
				overviewGridPanel.Size = new Size(532 * dpiScale, 200 * dpiScale);
				DuplicateFileGrid.Size = new Size(532 * dpiScale, 199 * dpiScale);
				summaryTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				// ContentPanel01 is a 40-high strip for the paging buttons. All of them are 26
				// high and are placed at y 7, which leaves 7 pixels above and below.
				ContentPanel01.Size = new Size(898 * dpiScale, 40 * dpiScale);
				RefreshBtn.Size = new Size(58 * dpiScale, 26 * dpiScale);
				PrevPageBtn.Size = new Size(58 * dpiScale, 26 * dpiScale);
				NextPageBtn.Size = new Size(60 * dpiScale, 26 * dpiScale);
				FirstPageBtn.Size = new Size(87 * dpiScale, 26 * dpiScale);
				LastPageBtn.Size = new Size(49 * dpiScale, 26 * dpiScale);
				StopBtn.Size = new Size(80 * dpiScale, 26 * dpiScale);
				ContentPanel17.Size = new Size(394 * dpiScale, 31 * dpiScale);
				summaryLabel.Size = new Size(30 * dpiScale, 13 * dpiScale);
				summaryAllRadio.Size = new Size(81 * dpiScale, 17 * dpiScale);
				summaryTopRadio.Size = new Size(68 * dpiScale, 17 * dpiScale);
				fileExplorerRadio.Size = new Size(104 * dpiScale, 17 * dpiScale);
				// The extensions panel and its grid share the size 895 by 509. The panel sits at
				// (6,49), 3 pixels below the bottom of ContentPanel01, which sits at (6,6) and
				// ends at y 46.
				extensionsPanel.Size = new Size(895 * dpiScale, 509 * dpiScale);
				FileExplorerGrid.Size = new Size(895 * dpiScale, 509 * dpiScale);
				
				
				// Most grids use a header height of 21. The duplicate-files grid uses 25 and the
				// drive list 23, so at factor 2 these become 42, 50 and 46.
				fileTypesGrid.ColumnHeadersHeight = 21 * dpiScale;
				attributesGrid.ColumnHeadersHeight = 21 * dpiScale;
				FileSizeGrid.ColumnHeadersHeight = 21 * dpiScale;
				FileDateGrid.ColumnHeadersHeight = 21 * dpiScale;
				FileTimeGrid.ColumnHeadersHeight = 21 * dpiScale;
				FileOwnershipGrid.ColumnHeadersHeight = 21 * dpiScale;
				CustomTypesSummaryGrid.ColumnHeadersHeight = 21 * dpiScale;
				FoldersSubFoldersGrid.ColumnHeadersHeight = 21 * dpiScale;
				FileExplorerGrid.ColumnHeadersHeight = 21 * dpiScale;
				OverviewFilesGrid.ColumnHeadersHeight = 21 * dpiScale;
				DuplicateFileGrid.ColumnHeadersHeight = 25 * dpiScale;
				DriveListGrid.ColumnHeadersHeight = 23 * dpiScale;
				
				
				// RowTemplate only shapes rows added after this point, and rows already in a grid
				// keep their height. The overview and drive grids use 22, the duplicate grid 25,
				// and the rest 19.
				fileTypesGrid.RowTemplate.Height = 19 * dpiScale;
				attributesGrid.RowTemplate.Height = 19 * dpiScale;
				FileSizeGrid.RowTemplate.Height = 19 * dpiScale;
				FileDateGrid.RowTemplate.Height = 19 * dpiScale;
				FileTimeGrid.RowTemplate.Height = 19 * dpiScale;
				FileOwnershipGrid.RowTemplate.Height = 19 * dpiScale;
				CustomTypesSummaryGrid.RowTemplate.Height = 19 * dpiScale;
				FoldersSubFoldersGrid.RowTemplate.Height = 19 * dpiScale;
				FileExplorerGrid.RowTemplate.Height = 19 * dpiScale;
				OverviewFilesGrid.RowTemplate.Height = 22 * dpiScale;
				DuplicateFileGrid.RowTemplate.Height = 25 * dpiScale;
				DriveListGrid.RowTemplate.Height = 22 * dpiScale;
				
				// The remaining tabs repeat one pattern. Each has a 904 by 564 page, an 898 by 526
				// content panel at (3,35) holding a same-size grid at (0,0), an 898 by 32 header
				// strip at (3,3), and a 380 by 17 caption panel. The offset 35 plus the height 526
				// ends 3 pixels above the bottom of the 564-high page.
				EmptySearchFilesPanel.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel02.Size = new Size(898 * dpiScale, 526 * dpiScale);
				fileTypesGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel03.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel20.Size = new Size(380 * dpiScale, 17 * dpiScale);
				FileCountCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				FolderCountCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				attributesTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel04.Size = new Size(898 * dpiScale, 558 * dpiScale);
				ContentPanel05.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel21.Size = new Size(380 * dpiScale, 17 * dpiScale);
				// The attributes tab differs: its grid panel is 892 by 520 at (3,34), inside
				// ContentPanel04, which is 898 by 558 at (3,3).
				ContentPanel06.Size = new Size(892 * dpiScale, 520 * dpiScale);
				attributesGrid.Size = new Size(892 * dpiScale, 520 * dpiScale);
				BigFileSearchFilesPanel.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel07.Size = new Size(898 * dpiScale, 526 * dpiScale);
				FileSizeGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel08.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel22.Size = new Size(380 * dpiScale, 17 * dpiScale);
				TotalSizeCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				fileDateTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				fileDatePanel.Size = new Size(898 * dpiScale, 526 * dpiScale);
				FileDateGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel09.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel23.Size = new Size(380 * dpiScale, 17 * dpiScale);
				FreeSpaceCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				// The radio buttons keep a 17-pixel base height, and their widths of 88, 88 and 95
				// double at factor 2.
				createdDateRadio.Size = new Size(88 * dpiScale, 17 * dpiScale);
				fileDateBeforeRadio.Size = new Size(88 * dpiScale, 17 * dpiScale);
				dateDescendingRadio.Size = new Size(95 * dpiScale, 17 * dpiScale);
				fileTimeTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				fileTimePanel.Size = new Size(898 * dpiScale, 526 * dpiScale);
				FileTimeGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel10.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel24.Size = new Size(380 * dpiScale, 17 * dpiScale);
				UsedSpaceCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				fileTimeAllRadio.Size = new Size(88 * dpiScale, 17 * dpiScale);
				fileTimeBeforeRadio.Size = new Size(88 * dpiScale, 17 * dpiScale);
				fileTimeAfterRadio.Size = new Size(95 * dpiScale, 17 * dpiScale);
				fileOwnershipTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel11.Size = new Size(898 * dpiScale, 526 * dpiScale);
				FileOwnershipGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel12.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel25.Size = new Size(380 * dpiScale, 17 * dpiScale);
				ScanTimeCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				customTypesTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				ContentPanel13.Size = new Size(898 * dpiScale, 526 * dpiScale);
				CustomTypesSummaryGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				ContentPanel14.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel26.Size = new Size(380 * dpiScale, 17 * dpiScale);
				ElapsedCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				foldersTab.Size = new Size(904 * dpiScale, 564 * dpiScale);
				foldersPanel.Size = new Size(898 * dpiScale, 526 * dpiScale);
				FoldersSubFoldersGrid.Size = new Size(898 * dpiScale, 526 * dpiScale);
				duplicateFileBackPanel.Size = new Size(898 * dpiScale, 32 * dpiScale);
				ContentPanel27.Size = new Size(380 * dpiScale, 17 * dpiScale);
				ErrorCountCaption.Size = new Size(380 * dpiScale, 17 * dpiScale);
				foldersAllRadio.Size = new Size(114 * dpiScale, 17 * dpiScale);
				foldersTopRadio.Size = new Size(91 * dpiScale, 17 * dpiScale);
				foldersBottomRadio.Size = new Size(73 * dpiScale, 17 * dpiScale);
				// Size is set before SplitterDistance so the distance is applied to the already
				// enlarged container. At factor 2 the main split is 2414 by 1208 with the splitter
				// at 592.
				MainSplitContainer.Size = new Size(1207 * dpiScale, 604 * dpiScale);
				MainSplitContainer.SplitterDistance = 296 * dpiScale;
				EmptyScreenSplitContainer.Size = new Size(296 * dpiScale, 604 * dpiScale);
				EmptyScreenSplitContainer.SplitterDistance = 385 * dpiScale;
				// The splitter is 1 pixel wide at factor 1 and 2 pixels at factor 2.
				EmptyScreenSplitContainer.SplitterWidth = 1 * dpiScale;
				LeftPanel.Size = new Size(296 * dpiScale, 383 * dpiScale);
				toolbarPanel.Size = new Size(296 * dpiScale, 36 * dpiScale);
				LicenseBtn.Size = new Size(57 * dpiScale, 26 * dpiScale);
				// Seven tool buttons are 20 by 20 squares. Their x positions set later (6, 31, 56,
				// 80, 104, 128, 152) are 24 or 25 apart, which leaves 4 or 5 pixels between
				// buttons.
				ToolButton08.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton09.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton03.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton04.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton05.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton06.Size = new Size(20 * dpiScale, 20 * dpiScale);
				ToolButton07.Size = new Size(20 * dpiScale, 20 * dpiScale);
				AviHostPanel.Size = new Size(288 * dpiScale, 318 * dpiScale);
				EmptyScreenPanel.Size = new Size(288 * dpiScale, 383 * dpiScale);
				treeView1.Size = new Size(288 * dpiScale, 318 * dpiScale);
				treeLabel.Size = new Size(61 * dpiScale, 13 * dpiScale);
				treeImage.Size = new Size(21 * dpiScale, 21 * dpiScale);
				chartHeaderPanel.Size = new Size(296 * dpiScale, 220 * dpiScale);
				legendPanel.Size = new Size(292 * dpiScale, 25 * dpiScale);
				chartButton.Size = new Size(20 * dpiScale, 20 * dpiScale);
				DriveNameLabel.Size = new Size(260 * dpiScale, 25 * dpiScale);
				DriveListGrid.Size = new Size(298 * dpiScale, 92 * dpiScale);
				// The status panel's four labels are placed later in two columns at x 2 and x 168,
				// and in two rows at y 10 and y 33.
				statusPanel.Size = new Size(299 * dpiScale, 60 * dpiScale);
				DriveFreeLabel.Size = new Size(58 * dpiScale, 13 * dpiScale);
				DriveUsedLabel.Size = new Size(79 * dpiScale, 13 * dpiScale);
				DriveTypeLabel.Size = new Size(45 * dpiScale, 13 * dpiScale);
				DrivePathLabel.Size = new Size(44 * dpiScale, 13 * dpiScale);
				pathLabel.Size = new Size(290 * dpiScale, 34 * dpiScale);
				mainToolStrip.Size = new Size(42 * dpiScale, 31 * dpiScale);
				ChartsBtn.Size = new Size(140 * dpiScale, 30 * dpiScale);
				FirstTabButton.Size = new Size(110 * dpiScale, 30 * dpiScale);
				OverviewBtn.Size = new Size(140 * dpiScale, 30 * dpiScale);
				// The three tab panels are each 1019 wide and placed at (193,35). 193 plus 1019
				// gives 1212, which is inside the 1217 client width.
				FirstTabPanel.Size = new Size(1019 * dpiScale, 31 * dpiScale);
				CustomSearchBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				StartSearchButton.Size = new Size(131 * dpiScale, 25 * dpiScale);
				SecondTabPanel.Size = new Size(1019 * dpiScale, 31 * dpiScale);
				ReportBtn.Size = new Size(132 * dpiScale, 27 * dpiScale);
				CompareBtn.Size = new Size(132 * dpiScale, 27 * dpiScale);
				LastTabPanel.Size = new Size(1019 * dpiScale, 31 * dpiScale);
				// Six toolbar buttons are 131 by 27. Their x positions set later (12, 149, 286,
				// 423, 560, 697) step by 137, a 6-pixel gap at factor 1.
				exportDiskRptBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				disconnectMappedDriveBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				saveAnalysisBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				mapdriveBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				ScanBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				LoadAnalysisBtn.Size = new Size(131 * dpiScale, 27 * dpiScale);
				// The sidebar buttons are 100 by 50. No location is set for them here, so they
				// keep their current positions.
				sidebarButton.Size = new Size(100 * dpiScale, 50 * dpiScale);
				sidebarSaveButton.Size = new Size(100 * dpiScale, 50 * dpiScale);
				sidebarLoadButton.Size = new Size(100 * dpiScale, 50 * dpiScale);
				toolbarLogoImage.Size = new Size(123 * dpiScale, 25 * dpiScale);
				legendIconThree.Size = new Size(5 * dpiScale, 33 * dpiScale);
				legendIconFour.Size = new Size(5 * dpiScale, 33 * dpiScale);
				UpgToProBtn.Size = new Size(180 * dpiScale, 22 * dpiScale);
				freeVersionLbl.Size = new Size(66 * dpiScale, 13 * dpiScale);
				// chartPanel spans the full 1217 client width. It is placed later at y 671 with a
				// height of 33, so it ends at y 704, the client height.
				chartPanel.Size = new Size(1217 * dpiScale, 33 * dpiScale);
				// The width and background of ContentPanel16 depend on IsUtilityKitRequired: 304
				// without the kit and 402 with it. The wider case also places LanguageBtn at x 262
				// inside the panel, and 262 plus 140 ends exactly at 402.
				if(!Program.IsUtilityKitRequired)
				{
					ContentPanel16.Size = new Size(304 * dpiScale, 30 * dpiScale);
					// This background, like the one in the other branch, stays only when dpiScale
					// is not 2. The block at the end replaces it with base_dpi2.
					ContentPanel16.BackgroundImage = DiskAnalyzerPro.Properties.Resources.tab_bg_dpi2;
				}
				else
				{
					ContentPanel16.Size = new Size(402 * dpiScale, 30 * dpiScale);
					ContentPanel16.BackgroundImage = DiskAnalyzerPro.Properties.Resources.tab_bg_uk_dpi2;
					LanguageBtn.Size = new Size(140 * dpiScale, 30 * dpiScale);
					LanguageBtn.Location = new Point(262 * dpiScale, 0 * dpiScale);
					// TextLeft is assigned from a constant here rather than multiplied from its
					// current value, so running the method again gives the same result.
					LanguageBtn.TextLeft = 41*dpiScale;
				}
				
				//-- Locations
				homePanel.Location = new Point(0 * dpiScale, 0 * dpiScale);
				// The locations below use the same base coordinates. A zero written without the
				// factor gives the same result as a scaled zero.
				bannerImage.Location = new Point(1 * dpiScale, 0);
				FileTypesTabControl.Location = new Point(0 * dpiScale, 5 * dpiScale);
				overviewTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel18.Location = new Point(3 * dpiScale, 3 * dpiScale);
				scanBoundPanel.Location = new Point(7 * dpiScale, 40 * dpiScale);
				picBoxEmptyPieChart.Location = new Point(71 * dpiScale, 39 * dpiScale);
				AppTitleLabel.Location = new Point(1 * dpiScale, 3 * dpiScale);
				// This x of -338 is not multiplied, so the image keeps the same pixel offset at
				// every factor.
				overviewStepOneImage.Location = new Point(-338, 0);
				SecondLinkLabel.Location = new Point(179 * dpiScale, 179 * dpiScale);
				overviewStepTwoImage.Location = new Point(0 * dpiScale, 0 * dpiScale);
				overviewStepThreeImage.Location = new Point(0 * dpiScale, 199 * dpiScale);
				FirstLinkLabel.Location = new Point(119 * dpiScale, 179 * dpiScale);
				overviewStepFourImage.Location = new Point(0, 0);
				overviewFilesPanel.Location = new Point(7 * dpiScale, 271 * dpiScale);
				overviewStepFiveImage.Location = new Point(0 * dpiScale, 25 * dpiScale);
				overviewChartImage.Location = new Point(0 * dpiScale, 265 * dpiScale);
				overviewBannerImage.Location = new Point(881 * dpiScale, 1 * dpiScale);
				overviewArrowImage.Location = new Point(0 * dpiScale, 1 * dpiScale);
				overviewIconImage.Location = new Point(0 * dpiScale, 0 * dpiScale);
				NoticeLabel.Location = new Point(0 * dpiScale, 1 * dpiScale);
				OverviewFilesGrid.Location = new Point(0 * dpiScale, 25 * dpiScale);
				// The scan panel at x 7 with width 350 ends at 357, which is where this grid panel
				// begins, so the two sit edge to edge at any factor.
				overviewGridPanel.Location = new Point(357 * dpiScale, 40 * dpiScale);
				emptyScreenImage.Location = new Point(0 * dpiScale, 0 * dpiScale);
				overviewLogoImage.Location = new Point(531 * dpiScale, 0 * dpiScale);
				overviewCloseImage.Location = new Point(0, 0);
				overviewDividerImage.Location = new Point(0 * dpiScale, 199 * dpiScale);
				DuplicateFileGrid.Location = new Point(1 * dpiScale, 0 * dpiScale);
				summaryTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel01.Location = new Point(6 * dpiScale, 6 * dpiScale);
				RefreshBtn.Location = new Point(250 * dpiScale, 7 * dpiScale);
				PrevPageBtn.Location = new Point(314 * dpiScale, 7 * dpiScale);
				// The x positions do not follow the order of the field names: Stop 5, FirstPage
				// 91, NextPage 184, Refresh 250, PrevPage 314 and LastPage 379, all at y 7.
				NextPageBtn.Location = new Point(184 * dpiScale, 7 * dpiScale);
				FirstPageBtn.Location = new Point(91 * dpiScale, 7 * dpiScale);
				LastPageBtn.Location = new Point(379 * dpiScale, 7 * dpiScale);
				StopBtn.Location = new Point(5 * dpiScale, 7 * dpiScale);
				legendIconOne.Location = new Point(881 * dpiScale, 4 * dpiScale);
				legendIconTwo.Location = new Point(443 * dpiScale, 4 * dpiScale);
				ContentPanel17.Location = new Point(443 * dpiScale, 4 * dpiScale);
				summaryLabel.Location = new Point(16 * dpiScale, 7 * dpiScale);
				summaryAllRadio.Location = new Point(324 * dpiScale, 7 * dpiScale);
				summaryTopRadio.Location = new Point(209 * dpiScale, 7 * dpiScale);
				fileExplorerRadio.Location = new Point(54 * dpiScale, 7 * dpiScale);
				extensionsPanel.Location = new Point(6 * dpiScale, 49 * dpiScale);
				FileExplorerGrid.Location = new Point(0 * dpiScale, 0 * dpiScale);
				EmptySearchFilesPanel.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel02.Location = new Point(3 * dpiScale, 35 * dpiScale);
				fileTypesGrid.Location = new Point(0 * dpiScale, 0 * dpiScale);
				ContentPanel03.Location = new Point(3 * dpiScale, 3 * dpiScale);
				// Each tab's header strip gets four images at (890,8), (511,8), (511,25) and
				// (511,7), plus a caption panel at (511,8). This same pattern repeats for every
				// tab below, and the sizes given further down turn these images into 1-pixel
				// lines.
				upgradeIconImage.Location = new Point(890 * dpiScale, 8 * dpiScale);
				upgradeArrowImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				freeVersionIcon.Location = new Point(511 * dpiScale, 25 * dpiScale);
				freeVersionBadge.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel20.Location = new Point(511 * dpiScale, 8 * dpiScale);
				attributesTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel04.Location = new Point(3 * dpiScale, 3 * dpiScale);
				ContentPanel05.Location = new Point(0 * dpiScale, 0 * dpiScale);
				mapDriveIcon.Location = new Point(890 * dpiScale, 8 * dpiScale);
				mapDriveStatusImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				disconnectIconImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				connectIconImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel21.Location = new Point(511 * dpiScale, 8 * dpiScale);
				ContentPanel06.Location = new Point(3 * dpiScale, 34 * dpiScale);
				attributesGrid.Location = new Point(0 * dpiScale, 0 * dpiScale);
				BigFileSearchFilesPanel.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel07.Location = new Point(3 * dpiScale, 35 * dpiScale);
				FileSizeGrid.Location = new Point(0 * dpiScale, 0 * dpiScale);
				ContentPanel08.Location = new Point(3 * dpiScale, 3 * dpiScale);
				mapDriveHelpIcon.Location = new Point(890 * dpiScale, 8 * dpiScale);
				mapDriveWarningIcon.Location = new Point(511 * dpiScale, 8 * dpiScale);
				mapDriveInfoIcon.Location = new Point(511 * dpiScale, 25 * dpiScale);
				mapDriveRefreshIcon.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel22.Location = new Point(511 * dpiScale, 8 * dpiScale);
				fileDateTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				fileDatePanel.Location = new Point(3 * dpiScale, 35 * dpiScale);
				FileDateGrid.Location = new Point(0 * dpiScale, 0 * dpiScale);
				ContentPanel09.Location = new Point(3 * dpiScale, 3 * dpiScale);
				diskInfoIcon.Location = new Point(890 * dpiScale, 8 * dpiScale);
				diskInfoBadge.Location = new Point(511 * dpiScale, 8 * dpiScale);
				diskInfoArrowImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				diskInfoDividerImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel23.Location = new Point(511 * dpiScale, 8 * dpiScale);
				createdDateRadio.Location = new Point(10 * dpiScale, 8 * dpiScale);
				fileDateBeforeRadio.Location = new Point(131 * dpiScale, 8 * dpiScale);
				dateDescendingRadio.Location = new Point(260 * dpiScale, 8 * dpiScale);
				fileTimeTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				fileTimePanel.Location = new Point(3 * dpiScale, 35 * dpiScale);
				ContentPanel10.Location = new Point(3 * dpiScale, 3 * dpiScale);
				diskInfoStepOneImage.Location = new Point(890 * dpiScale, 8 * dpiScale);
				diskInfoStepTwoImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				diskInfoStepThreeImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				diskInfoStepFourImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel24.Location = new Point(511 * dpiScale, 8 * dpiScale);
				fileTimeAllRadio.Location = new Point(10 * dpiScale, 8 * dpiScale);
				fileTimeBeforeRadio.Location = new Point(131 * dpiScale, 8 * dpiScale);
				fileTimeAfterRadio.Location = new Point(260 * dpiScale, 8 * dpiScale);
				fileOwnershipTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel11.Location = new Point(3 * dpiScale, 35 * dpiScale);
				ContentPanel12.Location = new Point(3 * dpiScale, 3 * dpiScale);
				cleanupIconImage.Location = new Point(890 * dpiScale, 8 * dpiScale);
				cleanupBadgeImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				cleanupArrowImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				cleanupDividerImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel25.Location = new Point(511 * dpiScale, 8 * dpiScale);
				customTypesTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				ContentPanel13.Location = new Point(3 * dpiScale, 35 * dpiScale);
				ContentPanel14.Location = new Point(3 * dpiScale, 3 * dpiScale);
				reportIconImage.Location = new Point(890 * dpiScale, 8 * dpiScale);
				reportBadgeImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				reportArrowImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				reportDividerImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel26.Location = new Point(511 * dpiScale, 8 * dpiScale);
				foldersTab.Location = new Point(4 * dpiScale, 33 * dpiScale);
				foldersPanel.Location = new Point(3 * dpiScale, 35 * dpiScale);
				duplicateFileBackPanel.Location = new Point(3 * dpiScale, 3 * dpiScale);
				historyIconImage.Location = new Point(890 * dpiScale, 8 * dpiScale);
				historyBadgeImage.Location = new Point(511 * dpiScale, 8 * dpiScale);
				historyArrowImage.Location = new Point(511 * dpiScale, 25 * dpiScale);
				historyDividerImage.Location = new Point(511 * dpiScale, 7 * dpiScale);
				ContentPanel27.Location = new Point(511 * dpiScale, 8 * dpiScale);
				foldersAllRadio.Location = new Point(283 * dpiScale, 8 * dpiScale);
				foldersTopRadio.Location = new Point(152 * dpiScale, 8 * dpiScale);
				foldersBottomRadio.Location = new Point(10 * dpiScale, 8 * dpiScale);
				// The point (5,67) places the split container just below the tab panels, which
				// start at y 35 and are 31 high, ending at y 66 at factor 1.
				MainSplitContainer.Location = new Point(5 * dpiScale, 67 * dpiScale);
				driveIconImage.Location = new Point(0 * dpiScale, 36 * dpiScale);
				fileIconImage.Location = new Point(0 * dpiScale, 62 * dpiScale);
				LicenseBtn.Location = new Point(235 * dpiScale, 5 * dpiScale);
				ToolButton08.Location = new Point(31 * dpiScale, 8 * dpiScale);
				ToolButton09.Location = new Point(6 * dpiScale, 8 * dpiScale);
				ToolButton03.Location = new Point(152 * dpiScale, 8 * dpiScale);
				ToolButton04.Location = new Point(128 * dpiScale, 8 * dpiScale);
				ToolButton05.Location = new Point(104 * dpiScale, 8 * dpiScale);
				ToolButton06.Location = new Point(56 * dpiScale, 8 * dpiScale);
				ToolButton07.Location = new Point(80 * dpiScale, 8 * dpiScale);
				AviHostPanel.Location = new Point(4 * dpiScale, 65 * dpiScale);
				EmptyScreenPanel.Location = new Point(0 * dpiScale, 0 * dpiScale);
				treeLabel.Location = new Point(25 * dpiScale, 42 * dpiScale);
				treeImage.Location = new Point(3 * dpiScale, 38 * dpiScale);
				warningIconImage.Location = new Point(0 * dpiScale, 36 * dpiScale);
				// The negative offsets here and on statusPanel are multiplied, so at factor 2 they
				// move further left, to -4 and -6.
				infoIconImage.Location = new Point(-2 * dpiScale, 97 * dpiScale);
				legendPanel.Location = new Point(2 * dpiScale, 98 * dpiScale);
				chartButton.Location = new Point(267 * dpiScale, 3 * dpiScale);
				DriveNameLabel.Location = new Point(2 * dpiScale, 0 * dpiScale);
				DriveListGrid.Location = new Point(0 * dpiScale, 124 * dpiScale);
				statusPanel.Location = new Point(-3 * dpiScale, 35 * dpiScale);
				DriveFreeLabel.Location = new Point(168 * dpiScale, 33 * dpiScale);
				DriveUsedLabel.Location = new Point(2 * dpiScale, 33 * dpiScale);
				DriveTypeLabel.Location = new Point(168 * dpiScale, 10 * dpiScale);
				DrivePathLabel.Location = new Point(2 * dpiScale, 10 * dpiScale);
				pathLabel.Location = new Point(4 * dpiScale, 0 * dpiScale);
				// The tool strip at x 1168 is 42 wide, so at factor 1 it ends at 1210, 7 pixels
				// short of the 1217 client width.
				mainToolStrip.Location = new Point(1168 * dpiScale, 9 * dpiScale);
				// ContentPanel16 at x 196 ends at 500 or 598, depending on which of the two widths
				// was chosen above.
				ContentPanel16.Location = new Point(196 * dpiScale, 5 * dpiScale);
				ChartsBtn.Location = new Point(166 * dpiScale, 0 * dpiScale);
				FirstTabButton.Location = new Point(0 * dpiScale, 0 * dpiScale);
				OverviewBtn.Location = new Point(70 * dpiScale, 0 * dpiScale);
				FirstTabPanel.Location = new Point(193 * dpiScale, 35 * dpiScale);
				CustomSearchBtn.Location = new Point(148 * dpiScale, 3 * dpiScale);
				StartSearchButton.Location = new Point(12 * dpiScale, 3 * dpiScale);
				SecondTabPanel.Location = new Point(193 * dpiScale, 35 * dpiScale);
				ReportBtn.Location = new Point(12 * dpiScale, 3 * dpiScale);
				CompareBtn.Location = new Point(152 * dpiScale, 3 * dpiScale);
				LastTabPanel.Location = new Point(193 * dpiScale, 35 * dpiScale);
				exportDiskRptBtn.Location = new Point(697 * dpiScale, 3 * dpiScale);
				disconnectMappedDriveBtn.Location = new Point(286 * dpiScale, 3 * dpiScale);
				saveAnalysisBtn.Location = new Point(560 * dpiScale, 3 * dpiScale);
				mapdriveBtn.Location = new Point(149 * dpiScale, 3 * dpiScale);
				ScanBtn.Location = new Point(12 * dpiScale, 3 * dpiScale);
				LoadAnalysisBtn.Location = new Point(423 * dpiScale, 3 * dpiScale);
				// TitleBtn at x 5 is given a width of 188 below, so it reaches x 193, where the
				// three tab panels begin.
				TitleBtn.Location = new Point(5 * dpiScale, 35 * dpiScale);
				// chartPanel at y 671 with a height of 33 ends at the 704 client height. Inside
				// it, legendIconThree at x 1212 with a width of 5 ends at 1217.
				chartPanel.Location = new Point(0 * dpiScale, 671 * dpiScale);
				toolbarLogoImage.Location = new Point(1074 * dpiScale, 4 * dpiScale);
				legendIconThree.Location = new Point(1212 * dpiScale, 0 * dpiScale);
				legendIconFour.Location = new Point(0 * dpiScale, 0 * dpiScale);
				UpgToProBtn.Location = new Point(10 * dpiScale, 6 * dpiScale);
				// This 1207 by 1 image at (5,66) forms a 1-pixel strip at y 66, between the tab
				// panels and the split container. Its height stays at 1 at every factor.
				logoImage.Location = new Point(5 * dpiScale, 66 * dpiScale);
				bannerImage.Location = new Point(1 * dpiScale, 0);
				FileTypesTabControl.Location = new Point(0 * dpiScale, 5 * dpiScale);
				m_panelDrawing.Location= new Point(62* dpiScale, 30* dpiScale);
				logoImage.Size = new Size(1207 * dpiScale, 1);
				m_panelDrawing.Size = new Size(213 * dpiScale, 133 * dpiScale);
				
				
				// Each divider image keeps one dimension at a literal 1, so only its length
				// scales. Vertical dividers are 1 by 17 and horizontal ones are 380 by 1, giving 1
				// by 34 and 760 by 1 at factor 2.
				upgradeArrowImage.Size = new Size(1,17 * dpiScale);
				freeVersionIcon.Size =  new Size(380 * dpiScale, 1);
				freeVersionBadge.Size =  new Size(380 * dpiScale, 1);
				upgradeIconImage.Size = new Size(1, 17 * dpiScale);
				mapDriveIcon.Size = new Size(1, 17 * dpiScale);
				mapDriveStatusImage.Size = new Size(1, 17 * dpiScale);
				disconnectIconImage.Size = new Size(380 * dpiScale, 1);
				connectIconImage.Size =  new Size(380 * dpiScale, 1);
				mapDriveHelpIcon.Size = new Size(1, 17 * dpiScale);
				mapDriveWarningIcon.Size = new Size(1, 17 * dpiScale);
				mapDriveInfoIcon.Size =  new Size(380 * dpiScale, 1);
				mapDriveRefreshIcon.Size =  new Size(380 * dpiScale, 1);
				diskInfoIcon.Size = new Size(1, 17 * dpiScale);
				diskInfoBadge.Size = new Size(1, 17 * dpiScale);
				diskInfoArrowImage.Size =  new Size(380 * dpiScale, 1);
				diskInfoDividerImage.Size =  new Size(380 * dpiScale, 1);
				diskInfoStepOneImage.Size = new Size(1, 17 * dpiScale);
				diskInfoStepTwoImage.Size = new Size(1, 17 * dpiScale);
				diskInfoStepThreeImage.Size =  new Size(380 * dpiScale, 1);
				diskInfoStepFourImage.Size =  new Size(380 * dpiScale, 1);
				cleanupIconImage.Size = new Size(1, 17 * dpiScale);
				cleanupBadgeImage.Size = new Size(1, 17 * dpiScale);
				cleanupArrowImage.Size =  new Size(380 * dpiScale, 1);
				cleanupDividerImage.Size =  new Size(380 * dpiScale, 1);
				reportIconImage.Size = new Size(1, 17 * dpiScale);
				reportBadgeImage.Size = new Size(1, 17 * dpiScale);
				reportArrowImage.Size =  new Size(380 * dpiScale, 1);
				reportDividerImage.Size =  new Size(380 * dpiScale, 1);
				historyIconImage.Size = new Size(1, 17 * dpiScale);
				historyBadgeImage.Size = new Size(1, 17 * dpiScale);
				historyArrowImage.Size =  new Size(380 * dpiScale, 1);
				historyDividerImage.Size =  new Size(380 * dpiScale, 1);
				// TextLeft is assigned from constants: 29 and 50 are scaled, and OverviewBtn gets
				// 0, which is the same at every factor.
				FirstTabButton.TextLeft = 29 * dpiScale;
				OverviewBtn.TextLeft = 0;
				ChartsBtn.TextLeft = 50 * dpiScale;
				overviewStepTwoImage.Size = new Size(1,215 * dpiScale);
				overviewStepThreeImage.Size =  new Size(350 * dpiScale, 1);
				overviewStepOneImage.Size = new Size(1,215 * dpiScale);
				overviewStepFourImage.Size =  new Size(350 * dpiScale, 1);
				overviewCloseImage.Size =  new Size(1,200 * dpiScale);
				overviewDividerImage.Size =  new Size(532 * dpiScale, 1);
				overviewLogoImage.Size =  new Size(1,200 * dpiScale);
				TitleBtn.Size= new Size(188*dpiScale,32*dpiScale);
				// Unlike the other buttons, this multiplies the current TextLeft. A second run of
				// this method would multiply it again, so it must still hold its unscaled value
				// when this line runs.
				TitleBtn.TextLeft = TitleBtn.TextLeft *dpiScale;
				legendIconTwo.Size = new Size(5*dpiScale, 31*dpiScale);
				legendIconOne.Size = new Size(5*dpiScale, 31*dpiScale);
				treeImage.Location = new Point(3 * dpiScale, 38 * dpiScale);
				// The two link fonts are taken from cGlobalSettings as they are, not derived from
				// dpiScale here.
				mainBorder.lnkLblHelp.Font = cGlobalSettings.AppFontNormalBold;
				mainBorder.linklblSettings.Font = cGlobalSettings.AppFontNormalBold;
				// Column widths are multiplied in place: at factor 2 a 100-pixel column becomes
				// 200, and each further call doubles it again. The columns must still have their
				// base widths when the loop runs.
				foreach (DataGridViewColumn col in FileExplorerGrid.Columns)
				{
					col.Width = col.Width * dpiScale;
				}
				foreach (DataGridViewColumn col in FoldersSubFoldersGrid.Columns)
				{
					col.Width = col.Width * dpiScale;
				}
				// These three columns get absolute widths instead, so repeated calls leave them at
				// 30, 30 and 25 times the factor.
				stateIconColumn.Width=30 * dpiScale;
				iconColumn.Width = 30* dpiScale;
				driveIconColumn.Width = 25* dpiScale;
				AviPictureBox.Size = new Size(25 *dpiScale, 36 * dpiScale);
				HeadingLabel.Size =  new Size(46 * dpiScale, 23 * dpiScale);
				HeadingLabel.Location = new Point(661 * dpiScale, 6 * dpiScale);
				RegistryValueLabel.Location = new Point(709 * dpiScale, 9 * dpiScale);
				
				
				// Only a factor of exactly 2 swaps in the _dpi2 bitmaps. At 1 or any other factor,
				// the controls keep the images they already have and only their sizes change.
				if(dpiScale==2)
				{
					chartPanel.BackgroundImage = Properties.Resources.bottom_middle_dpi2;
					ContentPanel16.BackgroundImage = Properties.Resources.base_dpi2;
					legendIconFour.BackgroundImage = Properties.Resources.leftBorderFooter_dpi2;
					legendIconThree.BackgroundImage=Properties.Resources.rightBorderFooter_dpi2;
					ToolButton09.MiddleImage = Properties.Resources.sortName_btn_dpi2;
					ToolButton08.MiddleImage = Properties.Resources.sortBySize_Desc_dpi2;
					ToolButton06.MiddleImage = Properties.Resources.filesizePrefix_btn_dpi2;
					ToolButton07.MiddleImage = Properties.Resources.allocatedSizePrefix_dpi2;
					ToolButton05.MiddleImage = Properties.Resources.countPrefix_btn_dpi2;
					ToolButton04.MiddleImage = Properties.Resources.percentPrefix_btn_dpi2;
					ToolButton03.MiddleImage = Properties.Resources.noPrefix_btn_dpi2;
					chartButton.MiddleImage = Properties.Resources.refresh_left_btn_dpi2;
					TitleBtn.LeftImage = Properties.Resources.startSearch_btn_left_dpi2;
					TitleBtn.RightImage = Properties.Resources.startSearch_btn_right_dpi2;
					TitleBtn.MiddleImage = Properties.Resources.startSearch_btn_middle_dpi2;
					TitleBtn.NormalIcon=Properties.Resources.Button_Play_icon_dpi2;
					// The two trailing numbers passed to updateTopPanelBtnImages are handed over
					// as they stand, without multiplying by dpiScale.
					updateTopPanelBtnImages(StartSearchButton,DiskAnalyzerPro.Properties.Resources.search_icon_dpi2,DiskAnalyzerPro.Properties.Resources.search_icon_dis_dpi2,0,5);
					updateTopPanelBtnImages(CustomSearchBtn,DiskAnalyzerPro.Properties.Resources.CustomSearchBtn_dpi2,DiskAnalyzerPro.Properties.Resources.Open_folder_search_icon_dis_dpi2,0,5);
					updateTopPanelBtnImages(ReportBtn,DiskAnalyzerPro.Properties.Resources.file_list_new_dpi2,DiskAnalyzerPro.Properties.Resources.file_list_new_dis_dpi2,0,11);
					updateTopPanelBtnImages(CompareBtn,DiskAnalyzerPro.Properties.Resources.sizeUnit_dpi2,DiskAnalyzerPro.Properties.Resources.sizeUnit_dis_dpi2,0,11);
					updateTopPanelBtnImages(ScanBtn,DiskAnalyzerPro.Properties.Resources.emptyRecyclebin_dpi2,DiskAnalyzerPro.Properties.Resources.emptyRecyclebin_dis_dpi2,25,8);
					updateTopPanelBtnImages(mapdriveBtn,DiskAnalyzerPro.Properties.Resources.map_drive_dpi2,DiskAnalyzerPro.Properties.Resources.map_drive_dis_dpi2,46,12);
					updateTopPanelBtnImages(disconnectMappedDriveBtn,DiskAnalyzerPro.Properties.Resources.disconnectDrive_dpi2,DiskAnalyzerPro.Properties.Resources.disconnectDrive_dis_dpi2,34,10);
					updateTopPanelBtnImages(LoadAnalysisBtn,DiskAnalyzerPro.Properties.Resources.exportAnalysis_dpi2,DiskAnalyzerPro.Properties.Resources.exportAnalysis_dis_dpi2,36,12);
					updateTopPanelBtnImages(saveAnalysisBtn,DiskAnalyzerPro.Properties.Resources.saveAnalysis_icon_dpi2,DiskAnalyzerPro.Properties.Resources.saveAnalysis_icon_dis_dpi2,36,12);
					updateTopPanelBtnImages(exportDiskRptBtn,DiskAnalyzerPro.Properties.Resources.exportReport_dpi2,DiskAnalyzerPro.Properties.Resources.exportReport_dis_dpi2,36,12);
					legendIconTwo.Image = Resources.view_files_bg_lef_dpi2;
					legendIconOne.Image = Resources.view_files_bg_right_dpi2;
					ContentPanel17.BackgroundImage=Resources.view_files_bg_middle_dpi2;
					toolbarLogoImage.Image = Resources.company_logo_dpi2;
					treeImage.Image=Resources.report_icon_dpi2;
					picBoxEmptyPieChart.Image = Resources.PieChartGray01_dpi2;
					// The menu items get their double-resolution icons here only; at other factors
					// they keep their current images.
					FileMenuItem.Image = Resources.auto_dpi2;
					FileExplorerMenuItem.Image = Resources.byte_dpi2;
					AttributesMenuItem.Image = Resources.kb_dpi2;
					BoldViewMenuItem.Image = Resources.mb_dpi2;
					FileDateMenuItem.Image = Resources.gb_dpi2;
					SortByNameMenuItem.Image = Resources.allFile_icon_dpi2;
					SortBySizeMenuItem.Image = Resources.bigSizeFile_icon_dpi2;
					SortByDateMenuItem.Image = Resources.oldFile_icon_dpi2;
					SortByOwnerMenuItem.Image = Resources.compressed_file_icon_dpi2;
					ExpandAllMenuItem.Image = Resources.junkFile_icon_dpi2;
					CollapseAllMenuItem.Image =Resources.zeroSizeFile_icon_dpi2;
					SelectAllMenuItem.Image =Resources.tempFile_icon_dpi2;
					InvertSelectionMenuItem.Image = Resources.internetTempFile_icon_dpi2;
					ShowHiddenMenuItem.Image = Resources.imageFile_Icon_dpi2;
					ShowSystemMenuItem.Image = Resources.audioFile_icon_dpi2;
					RefreshMenuItem.Image =Resources.videoFile_icon_dpi2;
					PropertiesMenuItem.Image = Resources.duplicateFile_icon_dpi2;
					ExportMenuItem.Image = Resources.customFileReport_icon_dpi2;
					// LicenseBtn passes its own current TextLeft, while the others pass a fixed
					// 20f. StopBtn and the paging buttons pass the same bitmap for both image
					// arguments.
					updateExplorerBtnImages(LicenseBtn,Resources.arrow_left_1_dpi2,Resources.arrow_left_dis_dpi2,LicenseBtn.TextLeft);
					updateExplorerBtnImages(StopBtn,Resources.selectAll_icon_dpi2,Resources.selectAll_icon_dpi2,20f);
					updateExplorerBtnImages(FirstPageBtn,Resources.unselect_icon_dpi2,Resources.unselect_icon_dpi2,20f);
					updateExplorerBtnImages(NextPageBtn,Resources.delete_icon_dpi2,Resources.delete_icon_dpi2,20f);
					updateExplorerBtnImages(RefreshBtn,Resources.copy_icon_dpi2,Resources.copy_icon_dpi2,20f);
					updateExplorerBtnImages(PrevPageBtn,Resources.move_icon_dpi2,Resources.move_icon_dpi2,20f);
					updateExplorerBtnImages(LastPageBtn,Resources.zip_icon_dpi2,Resources.zip_icon_dpi2,20f);
					UpgToProBtn.LeftImage = Resources.upgrade_button_bg_left_dpi2;
					UpgToProBtn.RightImage = Resources.upgrade_button_bg_right_dpi2;
					UpgToProBtn.MiddleImage = Resources.upgrade_button_bg_middle_dpi2;
					UpgToProBtn.NormalIcon = Resources.Upgrade_button_icon_2dpi;
					// The upgrade button's text and icon offsets are scaled from bases of 34 and
					// 2, giving 68 and 4 in this branch.
					UpgToProBtn.TextLeft=34*dpiScale;
					UpgToProBtn.IconLeft=2*dpiScale;
					// The language link and its arrow are sized and placed only in this branch.
					// The arrow lands at (1846,32) with size 20 by 12, and the link at (1808,24)
					// with size 28 by 22.
					lnkLanguage2.Image = Resources.down_arrow_dpi2;
					lnkLanguage2.Location = new Point(923*dpiScale,16*dpiScale);
					lnkLanguage2.Size = new Size(10 *dpiScale,6*dpiScale);
					lnkLanguage.Location = new Point(904*dpiScale,12*dpiScale);
					lnkLanguage.Size = new Size(14 *dpiScale,11*dpiScale);
				}
			}
			catch(Exception ae)
			{
				// The log message is looked up in StringTable by a numeric id. The exception is
				// not rethrown, so the caller returns normally with the layout only partly scaled.
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.DecryptString(54034), ae, false);
			}
		}
	}
}
