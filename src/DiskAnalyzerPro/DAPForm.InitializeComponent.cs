using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm
    {
        #region Members the other parts use

        /// <summary>
        /// The overview legend grid (category, file count, size, percent; the pie chart reads its
        /// table). The code also reaches it as OverviewGridView, summaryGrid, DuplicateFileGrid and
        /// DriveInformationReportGrid: InitializeComponent points those fields at this grid.
        /// </summary>
        public DataGridView OverviewLegendGrid;
        public DataGridView OverviewGridView;
        public DataGridView summaryGrid;
        public DataGridView DuplicateFileGrid;
        public DataGridView DriveInformationReportGrid;

        // Further names for existing containers, set in InitializeComponent: the pie-chart box of
        // the overview tab (scanBoundPanel, panel3), the file-types and file-sizes tab pages, and
        // a grid panel.
        private Panel BigFileSearchFilesPanel;
        private Panel EmptySearchFilesPanel;
        private Panel duplicateFileBackPanel;
        private Panel panel3;
        private Panel scanBoundPanel;

        /// <summary>
        /// Enabled by the start-search browser (startSearchBrowser.cs) once a path is chosen.
        /// </summary>

        /// <summary>
        /// Emptied by clearAll together with the report grids.
        /// </summary>
        private DataTable explorerResultsTable = new DataTable();

        private ThreadStart scanThread;
        private static ThreadStart RecycleBinThreadStart;
        private static SendOrPostCallback PostScanCallback;

        /// <summary>
        /// Lets ShellExecuteEx resolve verbs such as "properties" through the item's context menu.
        /// </summary>
        private const uint SEE_MASK_INVOKEIDLIST = 12;

        /// <summary>
        /// The form starts on the Home tab.
        /// </summary>
        private void SetBooleanValues()
        {
            SelectHomeTab();
        }

        /// <summary>
        /// Carries the Recycle Bin item count to the UI thread: the empty-bin button is enabled
        /// only while the bin holds something.
        /// </summary>
        private sealed class ButtonEnabledToggle
        {
            public DAPForm Form;
            public int State;

            public void ApplyEnabled()
            {
                Form.ScanBtn.Enabled = State != 0;
            }
        }

        /// <summary>
        /// The connection flags InternetGetConnectedState writes back; the code reads only the
        /// returned bool, so no flag is named.
        /// </summary>
        [Flags]
        private enum ConnectionFlags : int
        {
        }

        /// <summary>
        /// SHEmptyRecycleBin flags (the Win32 SHERB_ values).
        /// </summary>
        [Flags]
        private enum ClearScope : uint
        {
            SHERB_NOCONFIRMATION = 0x1,
            SHERB_NOSOUND = 0x4
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        #endregion

        /// <summary>
        /// Builds the main window: the title bar, the Home/View/Tools button strips, the folder
        /// tree and drive list on the left, the ten report tabs on the right, the footer, and the
        /// menus, tray icon, workers and timer, each wired to its handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.homePanel = new System.Windows.Forms.Panel();
            this.summaryTab = new System.Windows.Forms.TabPage();
            this.ContentPanel01 = new System.Windows.Forms.Panel();
            this.summaryAllRadio = new System.Windows.Forms.RadioButton();
            this.summaryTopRadio = new System.Windows.Forms.RadioButton();
            this.fileExplorerRadio = new System.Windows.Forms.RadioButton();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.extensionsPanel = new System.Windows.Forms.Panel();
            this.fileTypesTab = new System.Windows.Forms.TabPage();
            this.ContentPanel02 = new System.Windows.Forms.Panel();
            this.fileTypesGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel03 = new System.Windows.Forms.Panel();
            this.FileCountCaption = new System.Windows.Forms.Label();
            this.attributesTab = new System.Windows.Forms.TabPage();
            this.ContentPanel04 = new System.Windows.Forms.Panel();
            this.ContentPanel05 = new System.Windows.Forms.Panel();
            this.ContentPanel06 = new System.Windows.Forms.Panel();
            this.attributesGrid = new System.Windows.Forms.DataGridView();
            this.fileSizeTab = new System.Windows.Forms.TabPage();
            this.ContentPanel07 = new System.Windows.Forms.Panel();
            this.FileSizeGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel08 = new System.Windows.Forms.Panel();
            this.fileDateTab = new System.Windows.Forms.TabPage();
            this.fileDatePanel = new System.Windows.Forms.Panel();
            this.FileDateGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel09 = new System.Windows.Forms.Panel();
            this.createdDateRadio = new System.Windows.Forms.RadioButton();
            this.fileDateBeforeRadio = new System.Windows.Forms.RadioButton();
            this.dateDescendingRadio = new System.Windows.Forms.RadioButton();
            this.fileTimeTab = new System.Windows.Forms.TabPage();
            this.fileTimePanel = new System.Windows.Forms.Panel();
            this.FileTimeGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel10 = new System.Windows.Forms.Panel();
            this.fileTimeAllRadio = new System.Windows.Forms.RadioButton();
            this.fileTimeBeforeRadio = new System.Windows.Forms.RadioButton();
            this.fileTimeAfterRadio = new System.Windows.Forms.RadioButton();
            this.fileOwnershipTab = new System.Windows.Forms.TabPage();
            this.ContentPanel11 = new System.Windows.Forms.Panel();
            this.FileOwnershipGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel12 = new System.Windows.Forms.Panel();
            this.customTypesTab = new System.Windows.Forms.TabPage();
            this.ContentPanel13 = new System.Windows.Forms.Panel();
            this.CustomTypesSummaryGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel14 = new System.Windows.Forms.Panel();
            this.foldersTab = new System.Windows.Forms.TabPage();
            this.foldersPanel = new System.Windows.Forms.Panel();
            this.FoldersSubFoldersGrid = new System.Windows.Forms.DataGridView();
            this.ContentPanel15 = new System.Windows.Forms.Panel();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.foldersAllRadio = new System.Windows.Forms.RadioButton();
            this.foldersTopRadio = new System.Windows.Forms.RadioButton();
            this.foldersBottomRadio = new System.Windows.Forms.RadioButton();
            this.FileExplorerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ExplorerItemOne = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemThree = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemFour = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemFive = new System.Windows.Forms.ToolStripMenuItem();
            this.renameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemSix = new System.Windows.Forms.ToolStripMenuItem();
            this.compressItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemSeven = new System.Windows.Forms.ToolStripMenuItem();
            this.cutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerItemEight = new System.Windows.Forms.ToolStripMenuItem();
            this.DetailsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.treeExpandItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AttributesItemOne = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemThree = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemFour = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemFive = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemSix = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesItemSeven = new System.Windows.Forms.ToolStripMenuItem();
            this.PanelContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.GridMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderOpenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderRenameItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderPropertiesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExplorerRenameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderCopyPathItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderCompressItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderSendToItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderSelectAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderCutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileExplorerGrid = new System.Windows.Forms.DataGridView();
            this.FileTypesTabControl = new System.Windows.Forms.TabControl();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.viewDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.viewDetailsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewIconsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTilesItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scanWorker = new System.ComponentModel.BackgroundWorker();
            this.folderWorker = new System.ComponentModel.BackgroundWorker();
            this.EmptyScreenSplitContainer = new System.Windows.Forms.SplitContainer();
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.AviHostPanel = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeLabel = new System.Windows.Forms.Label();
            this.treeImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel16 = new System.Windows.Forms.Panel();
            this.FirstTabButton = new System.Windows.Forms.cMultiResButton();
            this.ChartsBtn = new System.Windows.Forms.cMultiResButton();
            this.OverviewBtn = new System.Windows.Forms.cMultiResButton();
            this.FirstTabPanel = new System.Windows.Forms.Panel();
            this.sidebarButton = new System.Windows.Forms.cMultiResButton();
            this.SecondTabPanel = new System.Windows.Forms.Panel();
            this.sidebarSaveButton = new System.Windows.Forms.cMultiResButton();
            this.LastTabPanel = new System.Windows.Forms.Panel();
            this.sidebarLoadButton = new System.Windows.Forms.cMultiResButton();
            this.ScanBtn = new System.Windows.Forms.cMultiResButton();
            this.StartSearchButton = new System.Windows.Forms.cMultiResButton();
            this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.NotifyIconContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.trayShowItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.trayExitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dropContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TitleBtn = new System.Windows.Forms.cMultiResButton();
            this.DriveNameLabel = new System.Windows.Forms.Label();
            this.pathLabel = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.DriveFreeLabel = new System.Windows.Forms.Label();
            this.DriveUsedLabel = new System.Windows.Forms.Label();
            this.DriveTypeLabel = new System.Windows.Forms.Label();
            this.DrivePathLabel = new System.Windows.Forms.Label();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.chartHeaderPanel = new System.Windows.Forms.Panel();
            this.chartButton = new System.Windows.Forms.cMultiResButton();
            this.legendPanel = new System.Windows.Forms.Panel();
            this.ContentPanel17 = new System.Windows.Forms.Panel();
            this.legendIconOne = new System.Windows.Forms.PictureBox();
            this.legendIconTwo = new System.Windows.Forms.PictureBox();
            this.legendIconThree = new System.Windows.Forms.PictureBox();
            this.legendIconFour = new System.Windows.Forms.PictureBox();
            this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileExplorerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AttributesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BoldViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CompareBtn = new System.Windows.Forms.cMultiResButton();
            this.diskContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SortByNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortBySizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByDateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SortByOwnerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExpandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CollapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InvertSelectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowHiddenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowSystemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diskExportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diskReportItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diskHistoryItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportBtn = new System.Windows.Forms.cMultiResButton();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.ToolButton03 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton04 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton05 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton06 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton07 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton08 = new System.Windows.Forms.cMultiResButton();
            this.ToolButton09 = new System.Windows.Forms.cMultiResButton();
            this.toolbarLogoImage = new System.Windows.Forms.PictureBox();
            this.fileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileSizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileAttributesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileOwnerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileUsageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileProgressColumn = new DAPForm.DataGridViewProgressColumn();
            this.folderNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderSizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderPathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderDepthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderOwnerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderAttributesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderUsageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.folderIconImage = new System.Windows.Forms.PictureBox();
            this.fileIconImage = new System.Windows.Forms.PictureBox();
            this.driveIconImage = new System.Windows.Forms.PictureBox();
            this.warningIconImage = new System.Windows.Forms.PictureBox();
            this.infoIconImage = new System.Windows.Forms.PictureBox();
            this.DriveListGrid = new System.Windows.Forms.DataGridView();
            this.logoImage = new System.Windows.Forms.PictureBox();
            this.bannerImage = new System.Windows.Forms.PictureBox();
            this.PrevPageBtn = new System.Windows.Forms.cMultiResButton();
            this.NextPageBtn = new System.Windows.Forms.cMultiResButton();
            this.FirstPageBtn = new System.Windows.Forms.cMultiResButton();
            this.LastPageBtn = new System.Windows.Forms.cMultiResButton();
            this.RefreshBtn = new System.Windows.Forms.cMultiResButton();
            this.StopBtn = new System.Windows.Forms.cMultiResButton();
            this.overviewTab = new System.Windows.Forms.TabPage();
            this.ContentPanel18 = new System.Windows.Forms.Panel();
            this.overviewGridPanel = new System.Windows.Forms.Panel();
            this.overviewFilesPanel = new System.Windows.Forms.Panel();
            this.OverviewFilesGrid = new System.Windows.Forms.DataGridView();
            this.FirstLinkLabel = new System.Windows.Forms.LinkLabel();
            this.overviewIconImage = new System.Windows.Forms.PictureBox();
            this.NoticeLabel = new System.Windows.Forms.Label();
            this.overviewBannerImage = new System.Windows.Forms.PictureBox();
            this.SettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LanguageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overviewChartImage = new System.Windows.Forms.PictureBox();
            this.overViewGridcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SecondLinkLabel = new System.Windows.Forms.LinkLabel();
            this.overviewArrowImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel19 = new System.Windows.Forms.Panel();
            this.overviewStepOneImage = new System.Windows.Forms.PictureBox();
            this.overviewStepTwoImage = new System.Windows.Forms.PictureBox();
            this.overviewStepThreeImage = new System.Windows.Forms.PictureBox();
            this.overviewStepFourImage = new System.Windows.Forms.PictureBox();
            this.overviewStepFiveImage = new System.Windows.Forms.PictureBox();
            this.AppTitleLabel = new System.Windows.Forms.Label();
            this.overviewDividerImage = new System.Windows.Forms.PictureBox();
            this.overviewLogoImage = new System.Windows.Forms.PictureBox();
            this.overviewCloseImage = new System.Windows.Forms.PictureBox();
            this.picBoxEmptyPieChart = new System.Windows.Forms.PictureBox();
            this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.scanToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gridToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chartToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.diskToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.diskNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskSizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskUsageColumn = new DAPForm.DataGridViewProgressColumn();
            this.diskFreeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskFileSystemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskPathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overviewNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.overviewSizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diskProgressColumn = new DAPForm.DataGridViewProgressColumn();
            this.sizeValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.percentValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ownerValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.nameValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progressValueColumn = new DAPForm.DataGridViewProgressColumn();
            this.sizeTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stateIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.countTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.percentTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ownerTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attributeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmptyScreenPanel = new System.Windows.Forms.TreeView();
            this.emptyScreenImage = new System.Windows.Forms.PictureBox();
            this.CustomSearchBtn = new System.Windows.Forms.cMultiResButton();
            this.exportDiskRptBtn = new System.Windows.Forms.cMultiResButton();
            this.saveAnalysisBtn = new System.Windows.Forms.cMultiResButton();
            this.LoadAnalysisBtn = new System.Windows.Forms.cMultiResButton();
            this.disconnectMappedDriveBtn = new System.Windows.Forms.cMultiResButton();
            this.mapdriveBtn = new System.Windows.Forms.cMultiResButton();
            this.freeVersionLbl = new System.Windows.Forms.Label();
            this.ContentPanel20 = new System.Windows.Forms.Panel();
            this.freeVersionIcon = new System.Windows.Forms.PictureBox();
            this.freeVersionBadge = new System.Windows.Forms.PictureBox();
            this.upgradeIconImage = new System.Windows.Forms.PictureBox();
            this.upgradeArrowImage = new System.Windows.Forms.PictureBox();
            this.driveIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.driveLetterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.driveLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.driveUsageColumn = new DAPForm.DataGridViewDriveProgressColumn();
            this.driveTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LicenseBtn = new System.Windows.Forms.cMultiResButton();
            this.mapDriveIcon = new System.Windows.Forms.PictureBox();
            this.mapDriveStatusImage = new System.Windows.Forms.PictureBox();
            this.disconnectIconImage = new System.Windows.Forms.PictureBox();
            this.connectIconImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel21 = new System.Windows.Forms.Panel();
            this.FolderCountCaption = new System.Windows.Forms.Label();
            this.mapDriveHelpIcon = new System.Windows.Forms.PictureBox();
            this.mapDriveWarningIcon = new System.Windows.Forms.PictureBox();
            this.mapDriveInfoIcon = new System.Windows.Forms.PictureBox();
            this.mapDriveRefreshIcon = new System.Windows.Forms.PictureBox();
            this.ContentPanel22 = new System.Windows.Forms.Panel();
            this.TotalSizeCaption = new System.Windows.Forms.Label();
            this.diskInfoIcon = new System.Windows.Forms.PictureBox();
            this.diskInfoBadge = new System.Windows.Forms.PictureBox();
            this.diskInfoArrowImage = new System.Windows.Forms.PictureBox();
            this.diskInfoDividerImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel23 = new System.Windows.Forms.Panel();
            this.FreeSpaceCaption = new System.Windows.Forms.Label();
            this.diskInfoStepOneImage = new System.Windows.Forms.PictureBox();
            this.diskInfoStepTwoImage = new System.Windows.Forms.PictureBox();
            this.diskInfoStepThreeImage = new System.Windows.Forms.PictureBox();
            this.diskInfoStepFourImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel24 = new System.Windows.Forms.Panel();
            this.UsedSpaceCaption = new System.Windows.Forms.Label();
            this.cleanupIconImage = new System.Windows.Forms.PictureBox();
            this.cleanupBadgeImage = new System.Windows.Forms.PictureBox();
            this.cleanupArrowImage = new System.Windows.Forms.PictureBox();
            this.cleanupDividerImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel25 = new System.Windows.Forms.Panel();
            this.ScanTimeCaption = new System.Windows.Forms.Label();
            this.reportIconImage = new System.Windows.Forms.PictureBox();
            this.reportBadgeImage = new System.Windows.Forms.PictureBox();
            this.reportArrowImage = new System.Windows.Forms.PictureBox();
            this.reportDividerImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel26 = new System.Windows.Forms.Panel();
            this.ElapsedCaption = new System.Windows.Forms.Label();
            this.historyIconImage = new System.Windows.Forms.PictureBox();
            this.historyBadgeImage = new System.Windows.Forms.PictureBox();
            this.historyArrowImage = new System.Windows.Forms.PictureBox();
            this.historyDividerImage = new System.Windows.Forms.PictureBox();
            this.ContentPanel27 = new System.Windows.Forms.Panel();
            this.ErrorCountCaption = new System.Windows.Forms.Label();
            this.settingsIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.settingsNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsProgressColumn = new DAPForm.DataGridViewProgressColumn();
            this.settingsValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsUnitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsDefaultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsPathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsOwnerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsPercentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsTotalColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.settingsAttributeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsNoteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsBarColumn = new DAPForm.DataGridViewProgressColumn();
            this.settingsHeaderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsFooterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsSummaryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsDetailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsGroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsRowColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsCellColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsLinkColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsIconTwoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsSizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsStatusTwoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsTitleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsSubtitleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsCaptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsHintColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsLimitColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsOrderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsWeightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.settingsScaleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProgressLabel = new System.Windows.Forms.Label();
            this.RegistryValueLabel = new System.Windows.Forms.Label();
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.AviPictureBox = new System.Windows.Forms.PictureBox();
            this.UpgToProBtn = new System.Windows.Forms.cMultiResButton();
            this.LanguageBtn = new System.Windows.Forms.cMultiResButton();
            this.backgroundLoader = new System.ComponentModel.BackgroundWorker();
            this.languageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lnkLanguage = new System.Windows.Forms.LinkLabel();
            this.lnkLanguage2 = new System.Windows.Forms.LinkLabel();
            this.OverviewLegendGrid = new System.Windows.Forms.DataGridView();
            this.RefreshTimer = new System.Timers.Timer();
            // Further names the code uses for the legend grid, the pie-chart box, two tab pages and
            // a panel.
            this.OverviewGridView = this.OverviewLegendGrid;
            this.summaryGrid = this.OverviewLegendGrid;
            this.DuplicateFileGrid = this.OverviewLegendGrid;
            this.DriveInformationReportGrid = this.OverviewLegendGrid;
            this.overviewFoldersGrid = this.OverviewLegendGrid;
            this.scanBoundPanel = this.ContentPanel19;
            this.panel3 = this.ContentPanel19;
            this.EmptySearchFilesPanel = this.fileTypesTab;
            this.BigFileSearchFilesPanel = this.fileSizeTab;
            this.duplicateFileBackPanel = this.ContentPanel15;
            // Not controls, but needed before the first layout and scan: the factor the code
            // multiplies design sizes by (updateSizeAndLocForDPI raises it on high-DPI screens)
            // and the scan engine.
            this.dpiScale = 1;
            this.diskDriveDetails = new DAPLibrary.DiskDriveDetails();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriveListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverviewLegendGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverviewFilesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileExplorerGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileSizeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileDateGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTimeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileOwnershipGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomTypesSummaryGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FoldersSubFoldersGrid)).BeginInit();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.EmptyScreenSplitContainer.Panel1.SuspendLayout();
            this.EmptyScreenSplitContainer.Panel2.SuspendLayout();
            this.EmptyScreenSplitContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // ContentPanel16
            //
            this.ContentPanel16.Controls.Add(this.FirstTabButton);
            this.ContentPanel16.Controls.Add(this.OverviewBtn);
            this.ContentPanel16.Controls.Add(this.ChartsBtn);
            this.ContentPanel16.Controls.Add(this.LanguageBtn);
            this.ContentPanel16.Location = new System.Drawing.Point(191, 5);
            this.ContentPanel16.Size = new System.Drawing.Size(304, 30);
            this.ContentPanel16.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.ContentPanel16.Name = "ContentPanel16";
            //
            // FirstTabButton
            //
            this.FirstTabButton.Location = new System.Drawing.Point(0, 0);
            this.FirstTabButton.Size = new System.Drawing.Size(100, 30);
            this.FirstTabButton.NormalForeColor = System.Drawing.Color.Black;
            this.FirstTabButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FirstTabButton.TabStop = false;
            this.FirstTabButton.BackColor = System.Drawing.Color.DarkGray;
            this.FirstTabButton.Name = "FirstTabButton";
            this.FirstTabButton.Click += new System.EventHandler(this.OnFirstTabClick);
            this.FirstTabButton.MouseEnter += new System.EventHandler(this.UpdateFirstButtonIcon);
            //
            // OverviewBtn
            //
            this.OverviewBtn.Location = new System.Drawing.Point(100, 0);
            this.OverviewBtn.Size = new System.Drawing.Size(100, 30);
            this.OverviewBtn.NormalForeColor = System.Drawing.Color.Black;
            this.OverviewBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OverviewBtn.TabStop = false;
            this.OverviewBtn.BackColor = System.Drawing.Color.DarkGray;
            this.OverviewBtn.Name = "OverviewBtn";
            this.OverviewBtn.Click += new System.EventHandler(this.OnSecondTabClick);
            this.OverviewBtn.MouseEnter += new System.EventHandler(this.UpdateSecondButtonIcon);
            //
            // ChartsBtn
            //
            this.ChartsBtn.Location = new System.Drawing.Point(200, 0);
            this.ChartsBtn.Size = new System.Drawing.Size(100, 30);
            this.ChartsBtn.NormalForeColor = System.Drawing.Color.Black;
            this.ChartsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ChartsBtn.TabStop = false;
            this.ChartsBtn.BackColor = System.Drawing.Color.DarkGray;
            this.ChartsBtn.Name = "ChartsBtn";
            this.ChartsBtn.Click += new System.EventHandler(this.OnLastTabClick);
            this.ChartsBtn.MouseEnter += new System.EventHandler(this.UpdateLastButtonIcon);
            //
            // LanguageBtn
            //
            this.LanguageBtn.Location = new System.Drawing.Point(300, 0);
            this.LanguageBtn.Size = new System.Drawing.Size(100, 30);
            this.LanguageBtn.NormalForeColor = System.Drawing.Color.Black;
            this.LanguageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LanguageBtn.TabStop = false;
            this.LanguageBtn.BackColor = System.Drawing.Color.DarkGray;
            this.LanguageBtn.Visible = false;
            this.LanguageBtn.Name = "LanguageBtn";
            this.LanguageBtn.Click += new System.EventHandler(this.OnUtilityKitClick);
            this.LanguageBtn.MouseEnter += new System.EventHandler(this.OnMenuButtonHoverIconUpdate);
            //
            // HeadingLabel
            //
            this.HeadingLabel.Location = new System.Drawing.Point(600, 6);
            this.HeadingLabel.Size = new System.Drawing.Size(100, 23);
            this.HeadingLabel.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.HeadingLabel.ForeColor = System.Drawing.Color.White;
            this.HeadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.HeadingLabel.Name = "HeadingLabel";
            this.HeadingLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseDown);
            //
            // RegistryValueLabel
            //
            this.RegistryValueLabel.Location = new System.Drawing.Point(704, 9);
            this.RegistryValueLabel.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.RegistryValueLabel.ForeColor = System.Drawing.Color.White;
            this.RegistryValueLabel.AutoSize = true;
            this.RegistryValueLabel.Name = "RegistryValueLabel";
            this.RegistryValueLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseDown);
            //
            // ProgressLabel
            //
            this.ProgressLabel.Location = new System.Drawing.Point(755, 10);
            this.ProgressLabel.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.ProgressLabel.ForeColor = System.Drawing.Color.White;
            this.ProgressLabel.AutoSize = true;
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnHeaderMouseDown);
            //
            // lnkLanguage
            //
            this.lnkLanguage.Location = new System.Drawing.Point(899, 12);
            this.lnkLanguage.Size = new System.Drawing.Size(14, 11);
            this.lnkLanguage.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.lnkLanguage.ForeColor = System.Drawing.Color.White;
            this.lnkLanguage.TabStop = false;
            this.lnkLanguage.Name = "lnkLanguage";
            this.lnkLanguage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLanguageLinkClicked);
            //
            // lnkLanguage2
            //
            this.lnkLanguage2.Location = new System.Drawing.Point(918, 16);
            this.lnkLanguage2.Size = new System.Drawing.Size(10, 6);
            this.lnkLanguage2.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.lnkLanguage2.ForeColor = System.Drawing.Color.White;
            this.lnkLanguage2.TabStop = false;
            this.lnkLanguage2.Name = "lnkLanguage2";
            this.lnkLanguage2.Click += new System.EventHandler(this.OnLanguageLabelClicked);
            //
            // mainToolStrip
            //
            this.mainToolStrip.Location = new System.Drawing.Point(1168, 9);
            this.mainToolStrip.Size = new System.Drawing.Size(42, 31);
            this.mainToolStrip.Visible = false;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.Name = "mainToolStrip";
            //
            // TitleBtn
            //
            this.TitleBtn.Location = new System.Drawing.Point(5, 35);
            this.TitleBtn.Size = new System.Drawing.Size(188, 32);
            this.TitleBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.TitleBtn.NormalForeColor = System.Drawing.Color.Black;
            this.TitleBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TitleBtn.TabStop = false;
            this.TitleBtn.Name = "TitleBtn";
            this.TitleBtn.Click += new System.EventHandler(this.OnStartScanClick);
            //
            // FirstTabPanel
            //
            this.FirstTabPanel.Controls.Add(this.StartSearchButton);
            this.FirstTabPanel.Controls.Add(this.CustomSearchBtn);
            this.FirstTabPanel.Location = new System.Drawing.Point(193, 35);
            this.FirstTabPanel.Size = new System.Drawing.Size(1019, 31);
            this.FirstTabPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.FirstTabPanel.Name = "FirstTabPanel";
            //
            // StartSearchButton
            //
            this.StartSearchButton.Location = new System.Drawing.Point(12, 3);
            this.StartSearchButton.Size = new System.Drawing.Size(131, 25);
            this.StartSearchButton.BackColor = System.Drawing.Color.Gainsboro;
            this.StartSearchButton.NormalForeColor = System.Drawing.Color.Black;
            this.StartSearchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StartSearchButton.TabStop = false;
            this.StartSearchButton.Name = "StartSearchButton";
            this.StartSearchButton.Click += new System.EventHandler(this.OnStartScanClick2);
            //
            // CustomSearchBtn
            //
            this.CustomSearchBtn.Location = new System.Drawing.Point(148, 3);
            this.CustomSearchBtn.Size = new System.Drawing.Size(131, 25);
            this.CustomSearchBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.CustomSearchBtn.NormalForeColor = System.Drawing.Color.Black;
            this.CustomSearchBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CustomSearchBtn.TabStop = false;
            this.CustomSearchBtn.Name = "CustomSearchBtn";
            this.CustomSearchBtn.Click += new System.EventHandler(this.OnCustomSearchClick);
            //
            // SecondTabPanel
            //
            this.SecondTabPanel.Controls.Add(this.ReportBtn);
            this.SecondTabPanel.Controls.Add(this.CompareBtn);
            this.SecondTabPanel.Location = new System.Drawing.Point(193, 35);
            this.SecondTabPanel.Size = new System.Drawing.Size(1019, 31);
            this.SecondTabPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.SecondTabPanel.Visible = false;
            this.SecondTabPanel.Name = "SecondTabPanel";
            //
            // ReportBtn
            //
            this.ReportBtn.Location = new System.Drawing.Point(12, 3);
            this.ReportBtn.Size = new System.Drawing.Size(132, 25);
            this.ReportBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.ReportBtn.NormalForeColor = System.Drawing.Color.Black;
            this.ReportBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ReportBtn.TabStop = false;
            this.ReportBtn.Name = "ReportBtn";
            this.ReportBtn.Click += new System.EventHandler(this.FilesList_Click);
            //
            // CompareBtn
            //
            this.CompareBtn.Location = new System.Drawing.Point(152, 3);
            this.CompareBtn.Size = new System.Drawing.Size(132, 25);
            this.CompareBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.CompareBtn.NormalForeColor = System.Drawing.Color.Black;
            this.CompareBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CompareBtn.TabStop = false;
            this.CompareBtn.Name = "CompareBtn";
            this.CompareBtn.Click += new System.EventHandler(this.OnSizeUnitButtonClick);
            //
            // LastTabPanel
            //
            this.LastTabPanel.Controls.Add(this.ScanBtn);
            this.LastTabPanel.Controls.Add(this.mapdriveBtn);
            this.LastTabPanel.Controls.Add(this.disconnectMappedDriveBtn);
            this.LastTabPanel.Controls.Add(this.LoadAnalysisBtn);
            this.LastTabPanel.Controls.Add(this.saveAnalysisBtn);
            this.LastTabPanel.Controls.Add(this.exportDiskRptBtn);
            this.LastTabPanel.Controls.Add(this.sidebarButton);
            this.LastTabPanel.Controls.Add(this.sidebarSaveButton);
            this.LastTabPanel.Controls.Add(this.sidebarLoadButton);
            this.LastTabPanel.Location = new System.Drawing.Point(193, 35);
            this.LastTabPanel.Size = new System.Drawing.Size(1019, 31);
            this.LastTabPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.LastTabPanel.Visible = false;
            this.LastTabPanel.Name = "LastTabPanel";
            //
            // ScanBtn
            //
            this.ScanBtn.Location = new System.Drawing.Point(12, 3);
            this.ScanBtn.Size = new System.Drawing.Size(131, 25);
            this.ScanBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.ScanBtn.NormalForeColor = System.Drawing.Color.Black;
            this.ScanBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ScanBtn.TabStop = false;
            this.ScanBtn.Name = "ScanBtn";
            this.ScanBtn.Click += new System.EventHandler(this.ClearResults);
            //
            // mapdriveBtn
            //
            this.mapdriveBtn.Location = new System.Drawing.Point(149, 3);
            this.mapdriveBtn.Size = new System.Drawing.Size(131, 25);
            this.mapdriveBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.mapdriveBtn.NormalForeColor = System.Drawing.Color.Black;
            this.mapdriveBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mapdriveBtn.TabStop = false;
            this.mapdriveBtn.Name = "mapdriveBtn";
            this.mapdriveBtn.Click += new System.EventHandler(this.OnToolsMenuClick);
            //
            // disconnectMappedDriveBtn
            //
            this.disconnectMappedDriveBtn.Location = new System.Drawing.Point(286, 3);
            this.disconnectMappedDriveBtn.Size = new System.Drawing.Size(131, 25);
            this.disconnectMappedDriveBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.disconnectMappedDriveBtn.NormalForeColor = System.Drawing.Color.Black;
            this.disconnectMappedDriveBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.disconnectMappedDriveBtn.TabStop = false;
            this.disconnectMappedDriveBtn.Name = "disconnectMappedDriveBtn";
            this.disconnectMappedDriveBtn.Click += new System.EventHandler(this.OnExitClick2);
            //
            // LoadAnalysisBtn
            //
            this.LoadAnalysisBtn.Location = new System.Drawing.Point(423, 3);
            this.LoadAnalysisBtn.Size = new System.Drawing.Size(131, 25);
            this.LoadAnalysisBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.LoadAnalysisBtn.NormalForeColor = System.Drawing.Color.Black;
            this.LoadAnalysisBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LoadAnalysisBtn.TabStop = false;
            this.LoadAnalysisBtn.Name = "LoadAnalysisBtn";
            this.LoadAnalysisBtn.Click += new System.EventHandler(this.OpenTreeFile);
            //
            // saveAnalysisBtn
            //
            this.saveAnalysisBtn.Location = new System.Drawing.Point(560, 3);
            this.saveAnalysisBtn.Size = new System.Drawing.Size(131, 25);
            this.saveAnalysisBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.saveAnalysisBtn.NormalForeColor = System.Drawing.Color.Black;
            this.saveAnalysisBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveAnalysisBtn.TabStop = false;
            this.saveAnalysisBtn.Name = "saveAnalysisBtn";
            this.saveAnalysisBtn.Click += new System.EventHandler(this.SaveTreeFile);
            //
            // exportDiskRptBtn
            //
            this.exportDiskRptBtn.Location = new System.Drawing.Point(697, 3);
            this.exportDiskRptBtn.Size = new System.Drawing.Size(131, 25);
            this.exportDiskRptBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.exportDiskRptBtn.NormalForeColor = System.Drawing.Color.Black;
            this.exportDiskRptBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.exportDiskRptBtn.TabStop = false;
            this.exportDiskRptBtn.Name = "exportDiskRptBtn";
            this.exportDiskRptBtn.Click += new System.EventHandler(this.ExportGridData);
            //
            // sidebarButton
            //
            this.sidebarButton.Location = new System.Drawing.Point(840, 0);
            this.sidebarButton.Size = new System.Drawing.Size(100, 50);
            this.sidebarButton.BackColor = System.Drawing.Color.Gainsboro;
            this.sidebarButton.NormalForeColor = System.Drawing.Color.Black;
            this.sidebarButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sidebarButton.TabStop = false;
            this.sidebarButton.Visible = false;
            this.sidebarButton.Name = "sidebarButton";
            //
            // sidebarSaveButton
            //
            this.sidebarSaveButton.Location = new System.Drawing.Point(840, 0);
            this.sidebarSaveButton.Size = new System.Drawing.Size(100, 50);
            this.sidebarSaveButton.BackColor = System.Drawing.Color.Gainsboro;
            this.sidebarSaveButton.NormalForeColor = System.Drawing.Color.Black;
            this.sidebarSaveButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sidebarSaveButton.TabStop = false;
            this.sidebarSaveButton.Visible = false;
            this.sidebarSaveButton.Name = "sidebarSaveButton";
            //
            // sidebarLoadButton
            //
            this.sidebarLoadButton.Location = new System.Drawing.Point(840, 0);
            this.sidebarLoadButton.Size = new System.Drawing.Size(100, 50);
            this.sidebarLoadButton.BackColor = System.Drawing.Color.Gainsboro;
            this.sidebarLoadButton.NormalForeColor = System.Drawing.Color.Black;
            this.sidebarLoadButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sidebarLoadButton.TabStop = false;
            this.sidebarLoadButton.Visible = false;
            this.sidebarLoadButton.Name = "sidebarLoadButton";
            //
            // logoImage
            //
            this.logoImage.Location = new System.Drawing.Point(5, 66);
            this.logoImage.Size = new System.Drawing.Size(1207, 1);
            this.logoImage.BackColor = System.Drawing.Color.Silver;
            this.logoImage.TabStop = false;
            this.logoImage.Name = "logoImage";
            //
            // MainSplitContainer
            //
            this.MainSplitContainer.Location = new System.Drawing.Point(5, 67);
            this.MainSplitContainer.Size = new System.Drawing.Size(1207, 604);
            this.MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.MainSplitContainer.BackColor = System.Drawing.Color.White;
            this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Panel1.Controls.Add(this.EmptyScreenPanel);
            this.MainSplitContainer.Panel1.Controls.Add(this.EmptyScreenSplitContainer);
            this.MainSplitContainer.Panel2.Controls.Add(this.homePanel);
            //
            // EmptyScreenPanel
            //
            this.EmptyScreenPanel.Location = new System.Drawing.Point(0, 0);
            this.EmptyScreenPanel.Size = new System.Drawing.Size(288, 383);
            this.EmptyScreenPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmptyScreenPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.EmptyScreenPanel.BackColor = System.Drawing.Color.White;
            this.EmptyScreenPanel.Visible = false;
            this.EmptyScreenPanel.Name = "EmptyScreenPanel";
            //
            // EmptyScreenSplitContainer
            //
            this.EmptyScreenSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.EmptyScreenSplitContainer.Size = new System.Drawing.Size(296, 604);
            this.EmptyScreenSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmptyScreenSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.EmptyScreenSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.EmptyScreenSplitContainer.Name = "EmptyScreenSplitContainer";
            this.EmptyScreenSplitContainer.Panel1.Controls.Add(this.LeftPanel);
            this.EmptyScreenSplitContainer.Panel2.Controls.Add(this.chartHeaderPanel);
            //
            // LeftPanel
            //
            this.LeftPanel.Controls.Add(this.toolbarPanel);
            this.LeftPanel.Controls.Add(this.treeImage);
            this.LeftPanel.Controls.Add(this.treeLabel);
            this.LeftPanel.Controls.Add(this.AviHostPanel);
            this.LeftPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftPanel.Size = new System.Drawing.Size(296, 383);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftPanel.Name = "LeftPanel";
            //
            // toolbarPanel
            //
            this.toolbarPanel.Controls.Add(this.ToolButton09);
            this.toolbarPanel.Controls.Add(this.ToolButton08);
            this.toolbarPanel.Controls.Add(this.ToolButton06);
            this.toolbarPanel.Controls.Add(this.ToolButton07);
            this.toolbarPanel.Controls.Add(this.ToolButton05);
            this.toolbarPanel.Controls.Add(this.ToolButton04);
            this.toolbarPanel.Controls.Add(this.ToolButton03);
            this.toolbarPanel.Controls.Add(this.LicenseBtn);
            this.toolbarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolbarPanel.Size = new System.Drawing.Size(296, 36);
            this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.toolbarPanel.Name = "toolbarPanel";
            //
            // ToolButton09
            //
            this.ToolButton09.Location = new System.Drawing.Point(6, 8);
            this.ToolButton09.Size = new System.Drawing.Size(20, 20);
            this.ToolButton09.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton09.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton09.TabStop = false;
            this.ToolButton09.Name = "ToolButton09";
            this.ToolButton09.Click += new System.EventHandler(this.SortTreeByName);
            //
            // ToolButton08
            //
            this.ToolButton08.Location = new System.Drawing.Point(31, 8);
            this.ToolButton08.Size = new System.Drawing.Size(20, 20);
            this.ToolButton08.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton08.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton08.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton08.TabStop = false;
            this.ToolButton08.Name = "ToolButton08";
            this.ToolButton08.Click += new System.EventHandler(this.SortTreeBySize);
            //
            // ToolButton06
            //
            this.ToolButton06.Location = new System.Drawing.Point(56, 8);
            this.ToolButton06.Size = new System.Drawing.Size(20, 20);
            this.ToolButton06.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton06.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton06.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton06.TabStop = false;
            this.ToolButton06.Name = "ToolButton06";
            this.ToolButton06.Click += new System.EventHandler(this.OnFileSizeClick);
            //
            // ToolButton07
            //
            this.ToolButton07.Location = new System.Drawing.Point(80, 8);
            this.ToolButton07.Size = new System.Drawing.Size(20, 20);
            this.ToolButton07.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton07.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton07.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton07.TabStop = false;
            this.ToolButton07.Name = "ToolButton07";
            this.ToolButton07.Click += new System.EventHandler(this.OnFileSizeOnDiskClick);
            //
            // ToolButton05
            //
            this.ToolButton05.Location = new System.Drawing.Point(104, 8);
            this.ToolButton05.Size = new System.Drawing.Size(20, 20);
            this.ToolButton05.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton05.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton05.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton05.TabStop = false;
            this.ToolButton05.Name = "ToolButton05";
            this.ToolButton05.Click += new System.EventHandler(this.OnFileCountClick);
            //
            // ToolButton04
            //
            this.ToolButton04.Location = new System.Drawing.Point(128, 8);
            this.ToolButton04.Size = new System.Drawing.Size(20, 20);
            this.ToolButton04.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton04.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton04.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton04.TabStop = false;
            this.ToolButton04.Name = "ToolButton04";
            this.ToolButton04.Click += new System.EventHandler(this.OnPercentClick);
            //
            // ToolButton03
            //
            this.ToolButton03.Location = new System.Drawing.Point(152, 8);
            this.ToolButton03.Size = new System.Drawing.Size(20, 20);
            this.ToolButton03.BackColor = System.Drawing.Color.Gainsboro;
            this.ToolButton03.NormalForeColor = System.Drawing.Color.Black;
            this.ToolButton03.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ToolButton03.TabStop = false;
            this.ToolButton03.Name = "ToolButton03";
            this.ToolButton03.Click += new System.EventHandler(this.OnNoPrefixClick);
            //
            // LicenseBtn
            //
            this.LicenseBtn.Location = new System.Drawing.Point(235, 5);
            this.LicenseBtn.Size = new System.Drawing.Size(57, 26);
            this.LicenseBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.LicenseBtn.NormalForeColor = System.Drawing.Color.Black;
            this.LicenseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LicenseBtn.TabStop = false;
            this.LicenseBtn.Name = "LicenseBtn";
            this.LicenseBtn.Click += new System.EventHandler(this.OnNavigateToParentClick);
            //
            // treeImage
            //
            this.treeImage.Location = new System.Drawing.Point(3, 38);
            this.treeImage.Size = new System.Drawing.Size(21, 21);
            this.treeImage.TabStop = false;
            this.treeImage.Name = "treeImage";
            //
            // treeLabel
            //
            this.treeLabel.Location = new System.Drawing.Point(25, 42);
            this.treeLabel.Size = new System.Drawing.Size(61, 13);
            this.treeLabel.AutoSize = true;
            this.treeLabel.Name = "treeLabel";
            //
            // AviHostPanel
            //
            this.AviHostPanel.Controls.Add(this.AviPictureBox);
            this.AviHostPanel.Controls.Add(this.treeView1);
            this.AviHostPanel.Location = new System.Drawing.Point(4, 65);
            this.AviHostPanel.Size = new System.Drawing.Size(288, 318);
            this.AviHostPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AviHostPanel.Name = "AviHostPanel";
            //
            // AviPictureBox
            //
            this.AviPictureBox.Location = new System.Drawing.Point(131, 141);
            this.AviPictureBox.Size = new System.Drawing.Size(25, 36);
            this.AviPictureBox.Visible = false;
            this.AviPictureBox.TabStop = false;
            this.AviPictureBox.Name = "AviPictureBox";
            //
            // treeView1
            //
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Size = new System.Drawing.Size(288, 318);
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnFolderNodeSelected);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnTreeNodeRightClick);
            //
            // chartHeaderPanel
            //
            this.chartHeaderPanel.Controls.Add(this.pathLabel);
            this.chartHeaderPanel.Controls.Add(this.statusPanel);
            this.chartHeaderPanel.Controls.Add(this.warningIconImage);
            this.chartHeaderPanel.Controls.Add(this.folderIconImage);
            this.chartHeaderPanel.Controls.Add(this.driveIconImage);
            this.chartHeaderPanel.Controls.Add(this.fileIconImage);
            this.chartHeaderPanel.Controls.Add(this.infoIconImage);
            this.chartHeaderPanel.Controls.Add(this.legendPanel);
            this.chartHeaderPanel.Controls.Add(this.DriveListGrid);
            this.chartHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.chartHeaderPanel.Size = new System.Drawing.Size(296, 220);
            this.chartHeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartHeaderPanel.Name = "chartHeaderPanel";
            //
            // pathLabel
            //
            this.pathLabel.Location = new System.Drawing.Point(4, 0);
            this.pathLabel.Size = new System.Drawing.Size(290, 34);
            this.pathLabel.Visible = false;
            this.pathLabel.Name = "pathLabel";
            //
            // statusPanel
            //
            this.statusPanel.Controls.Add(this.DrivePathLabel);
            this.statusPanel.Controls.Add(this.DriveTypeLabel);
            this.statusPanel.Controls.Add(this.DriveUsedLabel);
            this.statusPanel.Controls.Add(this.DriveFreeLabel);
            this.statusPanel.Location = new System.Drawing.Point(0, 35);
            this.statusPanel.Size = new System.Drawing.Size(296, 60);
            this.statusPanel.Visible = false;
            this.statusPanel.Name = "statusPanel";
            //
            // DrivePathLabel
            //
            this.DrivePathLabel.Location = new System.Drawing.Point(22, 10);
            this.DrivePathLabel.Size = new System.Drawing.Size(144, 16);
            this.DrivePathLabel.Name = "DrivePathLabel";
            //
            // DriveTypeLabel
            //
            this.DriveTypeLabel.Location = new System.Drawing.Point(168, 10);
            this.DriveTypeLabel.Size = new System.Drawing.Size(126, 16);
            this.DriveTypeLabel.Name = "DriveTypeLabel";
            //
            // DriveUsedLabel
            //
            this.DriveUsedLabel.Location = new System.Drawing.Point(22, 33);
            this.DriveUsedLabel.Size = new System.Drawing.Size(144, 16);
            this.DriveUsedLabel.Name = "DriveUsedLabel";
            //
            // DriveFreeLabel
            //
            this.DriveFreeLabel.Location = new System.Drawing.Point(168, 33);
            this.DriveFreeLabel.Size = new System.Drawing.Size(126, 16);
            this.DriveFreeLabel.Name = "DriveFreeLabel";
            //
            // warningIconImage
            //
            this.warningIconImage.Location = new System.Drawing.Point(0, 36);
            this.warningIconImage.Size = new System.Drawing.Size(20, 20);
            this.warningIconImage.Visible = false;
            this.warningIconImage.TabStop = false;
            this.warningIconImage.Name = "warningIconImage";
            //
            // folderIconImage
            //
            this.folderIconImage.Location = new System.Drawing.Point(0, 62);
            this.folderIconImage.Size = new System.Drawing.Size(20, 20);
            this.folderIconImage.Visible = false;
            this.folderIconImage.TabStop = false;
            this.folderIconImage.Name = "folderIconImage";
            //
            // driveIconImage
            //
            this.driveIconImage.Location = new System.Drawing.Point(0, 36);
            this.driveIconImage.Size = new System.Drawing.Size(20, 20);
            this.driveIconImage.Visible = false;
            this.driveIconImage.TabStop = false;
            this.driveIconImage.Name = "driveIconImage";
            //
            // fileIconImage
            //
            this.fileIconImage.Location = new System.Drawing.Point(0, 62);
            this.fileIconImage.Size = new System.Drawing.Size(20, 20);
            this.fileIconImage.Visible = false;
            this.fileIconImage.TabStop = false;
            this.fileIconImage.Name = "fileIconImage";
            //
            // infoIconImage
            //
            this.infoIconImage.Location = new System.Drawing.Point(0, 97);
            this.infoIconImage.Size = new System.Drawing.Size(20, 20);
            this.infoIconImage.Visible = false;
            this.infoIconImage.TabStop = false;
            this.infoIconImage.Name = "infoIconImage";
            //
            // legendPanel
            //
            this.legendPanel.Controls.Add(this.DriveNameLabel);
            this.legendPanel.Controls.Add(this.chartButton);
            this.legendPanel.Location = new System.Drawing.Point(2, 98);
            this.legendPanel.Size = new System.Drawing.Size(292, 25);
            this.legendPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.legendPanel.Name = "legendPanel";
            //
            // DriveNameLabel
            //
            this.DriveNameLabel.Location = new System.Drawing.Point(2, 0);
            this.DriveNameLabel.Size = new System.Drawing.Size(260, 25);
            this.DriveNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DriveNameLabel.Name = "DriveNameLabel";
            //
            // chartButton
            //
            this.chartButton.Location = new System.Drawing.Point(267, 3);
            this.chartButton.Size = new System.Drawing.Size(20, 20);
            this.chartButton.BackColor = System.Drawing.Color.Gainsboro;
            this.chartButton.NormalForeColor = System.Drawing.Color.Black;
            this.chartButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartButton.TabStop = false;
            this.chartButton.Name = "chartButton";
            this.chartButton.Click += new System.EventHandler(this.LoadDriveList);
            //
            // homePanel
            //
            this.homePanel.Controls.Add(this.FileTypesTabControl);
            this.homePanel.Location = new System.Drawing.Point(0, 0);
            this.homePanel.Size = new System.Drawing.Size(910, 604);
            this.homePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.homePanel.Name = "homePanel";
            //
            // FileTypesTabControl
            //
            this.FileTypesTabControl.Controls.Add(this.overviewTab);
            this.FileTypesTabControl.Controls.Add(this.summaryTab);
            this.FileTypesTabControl.Controls.Add(this.fileTypesTab);
            this.FileTypesTabControl.Controls.Add(this.attributesTab);
            this.FileTypesTabControl.Controls.Add(this.fileSizeTab);
            this.FileTypesTabControl.Controls.Add(this.fileDateTab);
            this.FileTypesTabControl.Controls.Add(this.fileTimeTab);
            this.FileTypesTabControl.Controls.Add(this.fileOwnershipTab);
            this.FileTypesTabControl.Controls.Add(this.customTypesTab);
            this.FileTypesTabControl.Controls.Add(this.foldersTab);
            this.FileTypesTabControl.Location = new System.Drawing.Point(0, 5);
            this.FileTypesTabControl.Size = new System.Drawing.Size(910, 599);
            this.FileTypesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileTypesTabControl.ItemSize = new System.Drawing.Size(76, 29);
            this.FileTypesTabControl.Name = "FileTypesTabControl";
            this.FileTypesTabControl.SelectedIndexChanged += new System.EventHandler(this.rightTree_MouseClick);
            //
            // overviewTab
            //
            this.overviewTab.Controls.Add(this.ContentPanel18);
            this.overviewTab.Location = new System.Drawing.Point(4, 33);
            this.overviewTab.Size = new System.Drawing.Size(904, 564);
            this.overviewTab.BackColor = System.Drawing.Color.White;
            this.overviewTab.Padding = new System.Windows.Forms.Padding(3);
            this.overviewTab.Name = "overviewTab";
            //
            // summaryTab
            //
            this.summaryTab.Controls.Add(this.extensionsPanel);
            this.summaryTab.Controls.Add(this.ContentPanel01);
            this.summaryTab.Location = new System.Drawing.Point(4, 33);
            this.summaryTab.Size = new System.Drawing.Size(904, 564);
            this.summaryTab.BackColor = System.Drawing.Color.White;
            this.summaryTab.Padding = new System.Windows.Forms.Padding(3);
            this.summaryTab.Name = "summaryTab";
            //
            // fileTypesTab
            //
            this.fileTypesTab.Controls.Add(this.ContentPanel02);
            this.fileTypesTab.Controls.Add(this.ContentPanel03);
            this.fileTypesTab.Location = new System.Drawing.Point(4, 33);
            this.fileTypesTab.Size = new System.Drawing.Size(904, 564);
            this.fileTypesTab.BackColor = System.Drawing.Color.White;
            this.fileTypesTab.Padding = new System.Windows.Forms.Padding(3);
            this.fileTypesTab.Name = "fileTypesTab";
            //
            // attributesTab
            //
            this.attributesTab.Controls.Add(this.ContentPanel04);
            this.attributesTab.Location = new System.Drawing.Point(4, 33);
            this.attributesTab.Size = new System.Drawing.Size(904, 564);
            this.attributesTab.BackColor = System.Drawing.Color.White;
            this.attributesTab.Padding = new System.Windows.Forms.Padding(3);
            this.attributesTab.Name = "attributesTab";
            //
            // fileSizeTab
            //
            this.fileSizeTab.Controls.Add(this.ContentPanel07);
            this.fileSizeTab.Controls.Add(this.ContentPanel08);
            this.fileSizeTab.Location = new System.Drawing.Point(4, 33);
            this.fileSizeTab.Size = new System.Drawing.Size(904, 564);
            this.fileSizeTab.BackColor = System.Drawing.Color.White;
            this.fileSizeTab.Padding = new System.Windows.Forms.Padding(3);
            this.fileSizeTab.Name = "fileSizeTab";
            //
            // fileDateTab
            //
            this.fileDateTab.Controls.Add(this.fileDatePanel);
            this.fileDateTab.Controls.Add(this.ContentPanel09);
            this.fileDateTab.Location = new System.Drawing.Point(4, 33);
            this.fileDateTab.Size = new System.Drawing.Size(904, 564);
            this.fileDateTab.BackColor = System.Drawing.Color.White;
            this.fileDateTab.Padding = new System.Windows.Forms.Padding(3);
            this.fileDateTab.Name = "fileDateTab";
            //
            // fileTimeTab
            //
            this.fileTimeTab.Controls.Add(this.fileTimePanel);
            this.fileTimeTab.Controls.Add(this.ContentPanel10);
            this.fileTimeTab.Location = new System.Drawing.Point(4, 33);
            this.fileTimeTab.Size = new System.Drawing.Size(904, 564);
            this.fileTimeTab.BackColor = System.Drawing.Color.White;
            this.fileTimeTab.Padding = new System.Windows.Forms.Padding(3);
            this.fileTimeTab.Name = "fileTimeTab";
            //
            // fileOwnershipTab
            //
            this.fileOwnershipTab.Controls.Add(this.ContentPanel11);
            this.fileOwnershipTab.Controls.Add(this.ContentPanel12);
            this.fileOwnershipTab.Location = new System.Drawing.Point(4, 33);
            this.fileOwnershipTab.Size = new System.Drawing.Size(904, 564);
            this.fileOwnershipTab.BackColor = System.Drawing.Color.White;
            this.fileOwnershipTab.Padding = new System.Windows.Forms.Padding(3);
            this.fileOwnershipTab.Name = "fileOwnershipTab";
            //
            // customTypesTab
            //
            this.customTypesTab.Controls.Add(this.ContentPanel13);
            this.customTypesTab.Controls.Add(this.ContentPanel14);
            this.customTypesTab.Location = new System.Drawing.Point(4, 33);
            this.customTypesTab.Size = new System.Drawing.Size(904, 564);
            this.customTypesTab.BackColor = System.Drawing.Color.White;
            this.customTypesTab.Padding = new System.Windows.Forms.Padding(3);
            this.customTypesTab.Name = "customTypesTab";
            //
            // foldersTab
            //
            this.foldersTab.Controls.Add(this.foldersPanel);
            this.foldersTab.Controls.Add(this.ContentPanel15);
            this.foldersTab.Location = new System.Drawing.Point(4, 33);
            this.foldersTab.Size = new System.Drawing.Size(904, 564);
            this.foldersTab.BackColor = System.Drawing.Color.White;
            this.foldersTab.Padding = new System.Windows.Forms.Padding(3);
            this.foldersTab.Name = "foldersTab";
            //
            // ContentPanel18
            //
            this.ContentPanel18.Controls.Add(this.ContentPanel19);
            this.ContentPanel18.Controls.Add(this.overviewGridPanel);
            this.ContentPanel18.Controls.Add(this.overviewFilesPanel);
            this.ContentPanel18.Controls.Add(this.emptyScreenImage);
            this.ContentPanel18.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel18.Size = new System.Drawing.Size(898, 558);
            this.ContentPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel18.AutoScroll = true;
            this.ContentPanel18.Name = "ContentPanel18";
            //
            // ContentPanel19
            //
            this.ContentPanel19.Controls.Add(this.AppTitleLabel);
            this.ContentPanel19.Controls.Add(this.picBoxEmptyPieChart);
            this.ContentPanel19.Controls.Add(this.FirstLinkLabel);
            this.ContentPanel19.Controls.Add(this.SecondLinkLabel);
            this.ContentPanel19.Controls.Add(this.overviewStepTwoImage);
            this.ContentPanel19.Controls.Add(this.overviewStepOneImage);
            this.ContentPanel19.Controls.Add(this.overviewStepFourImage);
            this.ContentPanel19.Controls.Add(this.overviewStepThreeImage);
            this.ContentPanel19.Location = new System.Drawing.Point(7, 40);
            this.ContentPanel19.Size = new System.Drawing.Size(350, 200);
            this.ContentPanel19.Name = "ContentPanel19";
            //
            // AppTitleLabel
            //
            this.AppTitleLabel.Location = new System.Drawing.Point(1, 3);
            this.AppTitleLabel.Size = new System.Drawing.Size(348, 26);
            this.AppTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AppTitleLabel.Visible = false;
            this.AppTitleLabel.Name = "AppTitleLabel";
            //
            // picBoxEmptyPieChart
            //
            this.picBoxEmptyPieChart.Location = new System.Drawing.Point(71, 39);
            this.picBoxEmptyPieChart.Size = new System.Drawing.Size(196, 117);
            this.picBoxEmptyPieChart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxEmptyPieChart.TabStop = false;
            this.picBoxEmptyPieChart.Name = "picBoxEmptyPieChart";
            //
            // FirstLinkLabel
            //
            this.FirstLinkLabel.Location = new System.Drawing.Point(119, 179);
            this.FirstLinkLabel.Size = new System.Drawing.Size(45, 13);
            this.FirstLinkLabel.AutoSize = true;
            this.FirstLinkLabel.Name = "FirstLinkLabel";
            this.FirstLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOverviewLinkClicked);
            //
            // SecondLinkLabel
            //
            this.SecondLinkLabel.Location = new System.Drawing.Point(179, 179);
            this.SecondLinkLabel.Size = new System.Drawing.Size(36, 13);
            this.SecondLinkLabel.AutoSize = true;
            this.SecondLinkLabel.Name = "SecondLinkLabel";
            this.SecondLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSwitchToSecondTabClick);
            //
            // overviewStepTwoImage
            //
            this.overviewStepTwoImage.Location = new System.Drawing.Point(0, 0);
            this.overviewStepTwoImage.Size = new System.Drawing.Size(1, 200);
            this.overviewStepTwoImage.BackColor = System.Drawing.Color.Silver;
            this.overviewStepTwoImage.TabStop = false;
            this.overviewStepTwoImage.Name = "overviewStepTwoImage";
            //
            // overviewStepOneImage
            //
            this.overviewStepOneImage.Location = new System.Drawing.Point(349, 0);
            this.overviewStepOneImage.Size = new System.Drawing.Size(1, 200);
            this.overviewStepOneImage.BackColor = System.Drawing.Color.Silver;
            this.overviewStepOneImage.TabStop = false;
            this.overviewStepOneImage.Name = "overviewStepOneImage";
            //
            // overviewStepFourImage
            //
            this.overviewStepFourImage.Location = new System.Drawing.Point(0, 0);
            this.overviewStepFourImage.Size = new System.Drawing.Size(350, 1);
            this.overviewStepFourImage.BackColor = System.Drawing.Color.Silver;
            this.overviewStepFourImage.TabStop = false;
            this.overviewStepFourImage.Name = "overviewStepFourImage";
            //
            // overviewStepThreeImage
            //
            this.overviewStepThreeImage.Location = new System.Drawing.Point(0, 199);
            this.overviewStepThreeImage.Size = new System.Drawing.Size(350, 1);
            this.overviewStepThreeImage.BackColor = System.Drawing.Color.Silver;
            this.overviewStepThreeImage.TabStop = false;
            this.overviewStepThreeImage.Name = "overviewStepThreeImage";
            //
            // overviewGridPanel
            //
            this.overviewGridPanel.Controls.Add(this.overviewCloseImage);
            this.overviewGridPanel.Controls.Add(this.overviewLogoImage);
            this.overviewGridPanel.Controls.Add(this.overviewDividerImage);
            this.overviewGridPanel.Controls.Add(this.OverviewLegendGrid);
            this.overviewGridPanel.Location = new System.Drawing.Point(357, 40);
            this.overviewGridPanel.Size = new System.Drawing.Size(532, 200);
            this.overviewGridPanel.Name = "overviewGridPanel";
            //
            // overviewCloseImage
            //
            this.overviewCloseImage.Location = new System.Drawing.Point(0, 0);
            this.overviewCloseImage.Size = new System.Drawing.Size(1, 200);
            this.overviewCloseImage.BackColor = System.Drawing.Color.Silver;
            this.overviewCloseImage.TabStop = false;
            this.overviewCloseImage.Name = "overviewCloseImage";
            //
            // overviewLogoImage
            //
            this.overviewLogoImage.Location = new System.Drawing.Point(531, 0);
            this.overviewLogoImage.Size = new System.Drawing.Size(1, 200);
            this.overviewLogoImage.BackColor = System.Drawing.Color.Silver;
            this.overviewLogoImage.TabStop = false;
            this.overviewLogoImage.Name = "overviewLogoImage";
            //
            // overviewDividerImage
            //
            this.overviewDividerImage.Location = new System.Drawing.Point(0, 199);
            this.overviewDividerImage.Size = new System.Drawing.Size(532, 1);
            this.overviewDividerImage.BackColor = System.Drawing.Color.Silver;
            this.overviewDividerImage.TabStop = false;
            this.overviewDividerImage.Name = "overviewDividerImage";
            //
            // overviewFilesPanel
            //
            this.overviewFilesPanel.Controls.Add(this.NoticeLabel);
            this.overviewFilesPanel.Controls.Add(this.overviewIconImage);
            this.overviewFilesPanel.Controls.Add(this.overviewArrowImage);
            this.overviewFilesPanel.Controls.Add(this.overviewBannerImage);
            this.overviewFilesPanel.Controls.Add(this.overviewChartImage);
            this.overviewFilesPanel.Controls.Add(this.overviewStepFiveImage);
            this.overviewFilesPanel.Controls.Add(this.OverviewFilesGrid);
            this.overviewFilesPanel.Location = new System.Drawing.Point(7, 271);
            this.overviewFilesPanel.Size = new System.Drawing.Size(882, 266);
            this.overviewFilesPanel.Name = "overviewFilesPanel";
            //
            // NoticeLabel
            //
            this.NoticeLabel.Location = new System.Drawing.Point(0, 1);
            this.NoticeLabel.Size = new System.Drawing.Size(877, 24);
            this.NoticeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NoticeLabel.Name = "NoticeLabel";
            //
            // overviewIconImage
            //
            this.overviewIconImage.Location = new System.Drawing.Point(0, 0);
            this.overviewIconImage.Size = new System.Drawing.Size(882, 1);
            this.overviewIconImage.BackColor = System.Drawing.Color.Silver;
            this.overviewIconImage.TabStop = false;
            this.overviewIconImage.Name = "overviewIconImage";
            //
            // overviewArrowImage
            //
            this.overviewArrowImage.Location = new System.Drawing.Point(0, 1);
            this.overviewArrowImage.Size = new System.Drawing.Size(1, 265);
            this.overviewArrowImage.BackColor = System.Drawing.Color.Silver;
            this.overviewArrowImage.TabStop = false;
            this.overviewArrowImage.Name = "overviewArrowImage";
            //
            // overviewBannerImage
            //
            this.overviewBannerImage.Location = new System.Drawing.Point(881, 1);
            this.overviewBannerImage.Size = new System.Drawing.Size(1, 265);
            this.overviewBannerImage.BackColor = System.Drawing.Color.Silver;
            this.overviewBannerImage.TabStop = false;
            this.overviewBannerImage.Name = "overviewBannerImage";
            //
            // overviewChartImage
            //
            this.overviewChartImage.Location = new System.Drawing.Point(0, 265);
            this.overviewChartImage.Size = new System.Drawing.Size(882, 1);
            this.overviewChartImage.BackColor = System.Drawing.Color.Silver;
            this.overviewChartImage.TabStop = false;
            this.overviewChartImage.Name = "overviewChartImage";
            //
            // overviewStepFiveImage
            //
            this.overviewStepFiveImage.Location = new System.Drawing.Point(0, 25);
            this.overviewStepFiveImage.Size = new System.Drawing.Size(882, 1);
            this.overviewStepFiveImage.BackColor = System.Drawing.Color.Silver;
            this.overviewStepFiveImage.TabStop = false;
            this.overviewStepFiveImage.Name = "overviewStepFiveImage";
            //
            // emptyScreenImage
            //
            this.emptyScreenImage.Location = new System.Drawing.Point(0, 0);
            this.emptyScreenImage.Size = new System.Drawing.Size(898, 558);
            this.emptyScreenImage.Visible = false;
            this.emptyScreenImage.TabStop = false;
            this.emptyScreenImage.Name = "emptyScreenImage";
            //
            // extensionsPanel
            //
            this.extensionsPanel.Controls.Add(this.FileExplorerGrid);
            this.extensionsPanel.Location = new System.Drawing.Point(6, 49);
            this.extensionsPanel.Size = new System.Drawing.Size(895, 509);
            this.extensionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extensionsPanel.Name = "extensionsPanel";
            //
            // ContentPanel01
            //
            this.ContentPanel01.Controls.Add(this.summaryLabel);
            this.ContentPanel01.Controls.Add(this.fileExplorerRadio);
            this.ContentPanel01.Controls.Add(this.summaryTopRadio);
            this.ContentPanel01.Controls.Add(this.summaryAllRadio);
            this.ContentPanel01.Controls.Add(this.ContentPanel17);
            this.ContentPanel01.Controls.Add(this.legendIconTwo);
            this.ContentPanel01.Controls.Add(this.legendIconOne);
            this.ContentPanel01.Location = new System.Drawing.Point(6, 6);
            this.ContentPanel01.Size = new System.Drawing.Size(898, 40);
            this.ContentPanel01.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel01.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel01.Name = "ContentPanel01";
            //
            // summaryLabel
            //
            this.summaryLabel.Location = new System.Drawing.Point(8, 11);
            this.summaryLabel.Size = new System.Drawing.Size(36, 13);
            this.summaryLabel.AutoSize = true;
            this.summaryLabel.Name = "summaryLabel";
            //
            // fileExplorerRadio
            //
            this.fileExplorerRadio.Location = new System.Drawing.Point(75, 9);
            this.fileExplorerRadio.Size = new System.Drawing.Size(130, 17);
            this.fileExplorerRadio.Checked = true;
            this.fileExplorerRadio.TabStop = true;
            this.fileExplorerRadio.Name = "fileExplorerRadio";
            this.fileExplorerRadio.CheckedChanged += new System.EventHandler(this.ShowAllFileExplorerRows);
            //
            // summaryTopRadio
            //
            this.summaryTopRadio.Location = new System.Drawing.Point(210, 9);
            this.summaryTopRadio.Size = new System.Drawing.Size(110, 17);
            this.summaryTopRadio.Name = "summaryTopRadio";
            this.summaryTopRadio.CheckedChanged += new System.EventHandler(this.FilterFileExplorerToFolders);
            //
            // summaryAllRadio
            //
            this.summaryAllRadio.Location = new System.Drawing.Point(325, 9);
            this.summaryAllRadio.Size = new System.Drawing.Size(110, 17);
            this.summaryAllRadio.Name = "summaryAllRadio";
            this.summaryAllRadio.CheckedChanged += new System.EventHandler(this.FilterFileExplorerToFiles);
            //
            // ContentPanel17
            //
            this.ContentPanel17.Controls.Add(this.StopBtn);
            this.ContentPanel17.Controls.Add(this.FirstPageBtn);
            this.ContentPanel17.Controls.Add(this.NextPageBtn);
            this.ContentPanel17.Controls.Add(this.RefreshBtn);
            this.ContentPanel17.Controls.Add(this.PrevPageBtn);
            this.ContentPanel17.Controls.Add(this.LastPageBtn);
            this.ContentPanel17.Location = new System.Drawing.Point(448, 4);
            this.ContentPanel17.Size = new System.Drawing.Size(433, 31);
            this.ContentPanel17.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel17.Name = "ContentPanel17";
            //
            // legendIconTwo
            //
            this.legendIconTwo.Location = new System.Drawing.Point(443, 4);
            this.legendIconTwo.Size = new System.Drawing.Size(5, 31);
            this.legendIconTwo.BackColor = System.Drawing.Color.Silver;
            this.legendIconTwo.TabStop = false;
            this.legendIconTwo.Name = "legendIconTwo";
            //
            // legendIconOne
            //
            this.legendIconOne.Location = new System.Drawing.Point(881, 4);
            this.legendIconOne.Size = new System.Drawing.Size(5, 31);
            this.legendIconOne.BackColor = System.Drawing.Color.Silver;
            this.legendIconOne.TabStop = false;
            this.legendIconOne.Name = "legendIconOne";
            //
            // StopBtn
            //
            this.StopBtn.Location = new System.Drawing.Point(5, 3);
            this.StopBtn.Size = new System.Drawing.Size(80, 25);
            this.StopBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.StopBtn.NormalForeColor = System.Drawing.Color.Black;
            this.StopBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.StopBtn.TabStop = false;
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Click += new System.EventHandler(this.SelectAllRows);
            //
            // FirstPageBtn
            //
            this.FirstPageBtn.Location = new System.Drawing.Point(91, 3);
            this.FirstPageBtn.Size = new System.Drawing.Size(87, 25);
            this.FirstPageBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.FirstPageBtn.NormalForeColor = System.Drawing.Color.Black;
            this.FirstPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FirstPageBtn.TabStop = false;
            this.FirstPageBtn.Name = "FirstPageBtn";
            this.FirstPageBtn.Click += new System.EventHandler(this.DeselectAllRows);
            //
            // NextPageBtn
            //
            this.NextPageBtn.Location = new System.Drawing.Point(184, 3);
            this.NextPageBtn.Size = new System.Drawing.Size(60, 25);
            this.NextPageBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.NextPageBtn.NormalForeColor = System.Drawing.Color.Black;
            this.NextPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NextPageBtn.TabStop = false;
            this.NextPageBtn.Name = "NextPageBtn";
            this.NextPageBtn.Click += new System.EventHandler(this.DeleteSelectedExplorerItems);
            //
            // RefreshBtn
            //
            this.RefreshBtn.Location = new System.Drawing.Point(250, 3);
            this.RefreshBtn.Size = new System.Drawing.Size(58, 25);
            this.RefreshBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.RefreshBtn.NormalForeColor = System.Drawing.Color.Black;
            this.RefreshBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefreshBtn.TabStop = false;
            this.RefreshBtn.Name = "RefreshBtn";
            this.RefreshBtn.Click += new System.EventHandler(this.CopySelectedExplorerItems);
            //
            // PrevPageBtn
            //
            this.PrevPageBtn.Location = new System.Drawing.Point(314, 3);
            this.PrevPageBtn.Size = new System.Drawing.Size(58, 25);
            this.PrevPageBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.PrevPageBtn.NormalForeColor = System.Drawing.Color.Black;
            this.PrevPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PrevPageBtn.TabStop = false;
            this.PrevPageBtn.Name = "PrevPageBtn";
            this.PrevPageBtn.Click += new System.EventHandler(this.TV_RM_Delete_Click);
            //
            // LastPageBtn
            //
            this.LastPageBtn.Location = new System.Drawing.Point(379, 3);
            this.LastPageBtn.Size = new System.Drawing.Size(49, 25);
            this.LastPageBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.LastPageBtn.NormalForeColor = System.Drawing.Color.Black;
            this.LastPageBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LastPageBtn.TabStop = false;
            this.LastPageBtn.Name = "LastPageBtn";
            this.LastPageBtn.Click += new System.EventHandler(this.TV_RM_CompressSelected_Click);
            //
            // ContentPanel02
            //
            this.ContentPanel02.Controls.Add(this.fileTypesGrid);
            this.ContentPanel02.Location = new System.Drawing.Point(3, 35);
            this.ContentPanel02.Size = new System.Drawing.Size(898, 526);
            this.ContentPanel02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel02.Name = "ContentPanel02";
            //
            // ContentPanel03
            //
            this.ContentPanel03.Controls.Add(this.ContentPanel20);
            this.ContentPanel03.Controls.Add(this.upgradeIconImage);
            this.ContentPanel03.Controls.Add(this.upgradeArrowImage);
            this.ContentPanel03.Controls.Add(this.freeVersionIcon);
            this.ContentPanel03.Controls.Add(this.freeVersionBadge);
            this.ContentPanel03.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel03.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel03.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel03.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel03.Name = "ContentPanel03";
            //
            // ContentPanel20
            //
            this.ContentPanel20.Controls.Add(this.FileCountCaption);
            this.ContentPanel20.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel20.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel20.Name = "ContentPanel20";
            //
            // FileCountCaption
            //
            this.FileCountCaption.Location = new System.Drawing.Point(0, 0);
            this.FileCountCaption.Size = new System.Drawing.Size(380, 17);
            this.FileCountCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileCountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FileCountCaption.Name = "FileCountCaption";
            //
            // upgradeIconImage
            //
            this.upgradeIconImage.Location = new System.Drawing.Point(890, 8);
            this.upgradeIconImage.Size = new System.Drawing.Size(1, 17);
            this.upgradeIconImage.BackColor = System.Drawing.Color.Silver;
            this.upgradeIconImage.TabStop = false;
            this.upgradeIconImage.Name = "upgradeIconImage";
            //
            // upgradeArrowImage
            //
            this.upgradeArrowImage.Location = new System.Drawing.Point(510, 8);
            this.upgradeArrowImage.Size = new System.Drawing.Size(1, 17);
            this.upgradeArrowImage.BackColor = System.Drawing.Color.Silver;
            this.upgradeArrowImage.TabStop = false;
            this.upgradeArrowImage.Name = "upgradeArrowImage";
            //
            // freeVersionIcon
            //
            this.freeVersionIcon.Location = new System.Drawing.Point(511, 25);
            this.freeVersionIcon.Size = new System.Drawing.Size(380, 1);
            this.freeVersionIcon.BackColor = System.Drawing.Color.Silver;
            this.freeVersionIcon.TabStop = false;
            this.freeVersionIcon.Name = "freeVersionIcon";
            //
            // freeVersionBadge
            //
            this.freeVersionBadge.Location = new System.Drawing.Point(511, 7);
            this.freeVersionBadge.Size = new System.Drawing.Size(380, 1);
            this.freeVersionBadge.BackColor = System.Drawing.Color.Silver;
            this.freeVersionBadge.TabStop = false;
            this.freeVersionBadge.Name = "freeVersionBadge";
            //
            // ContentPanel04
            //
            this.ContentPanel04.Controls.Add(this.ContentPanel06);
            this.ContentPanel04.Controls.Add(this.ContentPanel05);
            this.ContentPanel04.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel04.Size = new System.Drawing.Size(898, 558);
            this.ContentPanel04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel04.Name = "ContentPanel04";
            //
            // ContentPanel06
            //
            this.ContentPanel06.Controls.Add(this.attributesGrid);
            this.ContentPanel06.Location = new System.Drawing.Point(3, 35);
            this.ContentPanel06.Size = new System.Drawing.Size(898, 526);
            this.ContentPanel06.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel06.Name = "ContentPanel06";
            //
            // ContentPanel05
            //
            this.ContentPanel05.Controls.Add(this.ContentPanel21);
            this.ContentPanel05.Controls.Add(this.mapDriveIcon);
            this.ContentPanel05.Controls.Add(this.mapDriveStatusImage);
            this.ContentPanel05.Controls.Add(this.disconnectIconImage);
            this.ContentPanel05.Controls.Add(this.connectIconImage);
            this.ContentPanel05.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel05.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel05.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel05.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel05.Name = "ContentPanel05";
            //
            // ContentPanel21
            //
            this.ContentPanel21.Controls.Add(this.FolderCountCaption);
            this.ContentPanel21.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel21.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel21.Name = "ContentPanel21";
            //
            // FolderCountCaption
            //
            this.FolderCountCaption.Location = new System.Drawing.Point(0, 0);
            this.FolderCountCaption.Size = new System.Drawing.Size(380, 17);
            this.FolderCountCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FolderCountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FolderCountCaption.Name = "FolderCountCaption";
            //
            // mapDriveIcon
            //
            this.mapDriveIcon.Location = new System.Drawing.Point(890, 8);
            this.mapDriveIcon.Size = new System.Drawing.Size(1, 17);
            this.mapDriveIcon.BackColor = System.Drawing.Color.Silver;
            this.mapDriveIcon.TabStop = false;
            this.mapDriveIcon.Name = "mapDriveIcon";
            //
            // mapDriveStatusImage
            //
            this.mapDriveStatusImage.Location = new System.Drawing.Point(510, 8);
            this.mapDriveStatusImage.Size = new System.Drawing.Size(1, 17);
            this.mapDriveStatusImage.BackColor = System.Drawing.Color.Silver;
            this.mapDriveStatusImage.TabStop = false;
            this.mapDriveStatusImage.Name = "mapDriveStatusImage";
            //
            // disconnectIconImage
            //
            this.disconnectIconImage.Location = new System.Drawing.Point(511, 25);
            this.disconnectIconImage.Size = new System.Drawing.Size(380, 1);
            this.disconnectIconImage.BackColor = System.Drawing.Color.Silver;
            this.disconnectIconImage.TabStop = false;
            this.disconnectIconImage.Name = "disconnectIconImage";
            //
            // connectIconImage
            //
            this.connectIconImage.Location = new System.Drawing.Point(511, 7);
            this.connectIconImage.Size = new System.Drawing.Size(380, 1);
            this.connectIconImage.BackColor = System.Drawing.Color.Silver;
            this.connectIconImage.TabStop = false;
            this.connectIconImage.Name = "connectIconImage";
            //
            // ContentPanel07
            //
            this.ContentPanel07.Controls.Add(this.FileSizeGrid);
            this.ContentPanel07.Location = new System.Drawing.Point(3, 35);
            this.ContentPanel07.Size = new System.Drawing.Size(898, 526);
            this.ContentPanel07.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel07.Name = "ContentPanel07";
            //
            // ContentPanel08
            //
            this.ContentPanel08.Controls.Add(this.ContentPanel22);
            this.ContentPanel08.Controls.Add(this.mapDriveHelpIcon);
            this.ContentPanel08.Controls.Add(this.mapDriveWarningIcon);
            this.ContentPanel08.Controls.Add(this.mapDriveInfoIcon);
            this.ContentPanel08.Controls.Add(this.mapDriveRefreshIcon);
            this.ContentPanel08.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel08.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel08.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel08.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel08.Name = "ContentPanel08";
            //
            // ContentPanel22
            //
            this.ContentPanel22.Controls.Add(this.TotalSizeCaption);
            this.ContentPanel22.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel22.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel22.Name = "ContentPanel22";
            //
            // TotalSizeCaption
            //
            this.TotalSizeCaption.Location = new System.Drawing.Point(0, 0);
            this.TotalSizeCaption.Size = new System.Drawing.Size(380, 17);
            this.TotalSizeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalSizeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.TotalSizeCaption.Name = "TotalSizeCaption";
            //
            // mapDriveHelpIcon
            //
            this.mapDriveHelpIcon.Location = new System.Drawing.Point(890, 8);
            this.mapDriveHelpIcon.Size = new System.Drawing.Size(1, 17);
            this.mapDriveHelpIcon.BackColor = System.Drawing.Color.Silver;
            this.mapDriveHelpIcon.TabStop = false;
            this.mapDriveHelpIcon.Name = "mapDriveHelpIcon";
            //
            // mapDriveWarningIcon
            //
            this.mapDriveWarningIcon.Location = new System.Drawing.Point(510, 8);
            this.mapDriveWarningIcon.Size = new System.Drawing.Size(1, 17);
            this.mapDriveWarningIcon.BackColor = System.Drawing.Color.Silver;
            this.mapDriveWarningIcon.TabStop = false;
            this.mapDriveWarningIcon.Name = "mapDriveWarningIcon";
            //
            // mapDriveInfoIcon
            //
            this.mapDriveInfoIcon.Location = new System.Drawing.Point(511, 25);
            this.mapDriveInfoIcon.Size = new System.Drawing.Size(380, 1);
            this.mapDriveInfoIcon.BackColor = System.Drawing.Color.Silver;
            this.mapDriveInfoIcon.TabStop = false;
            this.mapDriveInfoIcon.Name = "mapDriveInfoIcon";
            //
            // mapDriveRefreshIcon
            //
            this.mapDriveRefreshIcon.Location = new System.Drawing.Point(511, 7);
            this.mapDriveRefreshIcon.Size = new System.Drawing.Size(380, 1);
            this.mapDriveRefreshIcon.BackColor = System.Drawing.Color.Silver;
            this.mapDriveRefreshIcon.TabStop = false;
            this.mapDriveRefreshIcon.Name = "mapDriveRefreshIcon";
            //
            // fileDatePanel
            //
            this.fileDatePanel.Controls.Add(this.FileDateGrid);
            this.fileDatePanel.Location = new System.Drawing.Point(3, 35);
            this.fileDatePanel.Size = new System.Drawing.Size(898, 526);
            this.fileDatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileDatePanel.Name = "fileDatePanel";
            //
            // ContentPanel09
            //
            this.ContentPanel09.Controls.Add(this.ContentPanel23);
            this.ContentPanel09.Controls.Add(this.diskInfoIcon);
            this.ContentPanel09.Controls.Add(this.diskInfoBadge);
            this.ContentPanel09.Controls.Add(this.diskInfoArrowImage);
            this.ContentPanel09.Controls.Add(this.diskInfoDividerImage);
            this.ContentPanel09.Controls.Add(this.createdDateRadio);
            this.ContentPanel09.Controls.Add(this.fileDateBeforeRadio);
            this.ContentPanel09.Controls.Add(this.dateDescendingRadio);
            this.ContentPanel09.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel09.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel09.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel09.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel09.Name = "ContentPanel09";
            //
            // ContentPanel23
            //
            this.ContentPanel23.Controls.Add(this.FreeSpaceCaption);
            this.ContentPanel23.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel23.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel23.Name = "ContentPanel23";
            //
            // FreeSpaceCaption
            //
            this.FreeSpaceCaption.Location = new System.Drawing.Point(0, 0);
            this.FreeSpaceCaption.Size = new System.Drawing.Size(380, 17);
            this.FreeSpaceCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreeSpaceCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FreeSpaceCaption.Name = "FreeSpaceCaption";
            //
            // diskInfoIcon
            //
            this.diskInfoIcon.Location = new System.Drawing.Point(890, 8);
            this.diskInfoIcon.Size = new System.Drawing.Size(1, 17);
            this.diskInfoIcon.BackColor = System.Drawing.Color.Silver;
            this.diskInfoIcon.TabStop = false;
            this.diskInfoIcon.Name = "diskInfoIcon";
            //
            // diskInfoBadge
            //
            this.diskInfoBadge.Location = new System.Drawing.Point(510, 8);
            this.diskInfoBadge.Size = new System.Drawing.Size(1, 17);
            this.diskInfoBadge.BackColor = System.Drawing.Color.Silver;
            this.diskInfoBadge.TabStop = false;
            this.diskInfoBadge.Name = "diskInfoBadge";
            //
            // diskInfoArrowImage
            //
            this.diskInfoArrowImage.Location = new System.Drawing.Point(511, 25);
            this.diskInfoArrowImage.Size = new System.Drawing.Size(380, 1);
            this.diskInfoArrowImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoArrowImage.TabStop = false;
            this.diskInfoArrowImage.Name = "diskInfoArrowImage";
            //
            // diskInfoDividerImage
            //
            this.diskInfoDividerImage.Location = new System.Drawing.Point(511, 7);
            this.diskInfoDividerImage.Size = new System.Drawing.Size(380, 1);
            this.diskInfoDividerImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoDividerImage.TabStop = false;
            this.diskInfoDividerImage.Name = "diskInfoDividerImage";
            //
            // createdDateRadio
            //
            this.createdDateRadio.Location = new System.Drawing.Point(10, 8);
            this.createdDateRadio.Size = new System.Drawing.Size(115, 17);
            this.createdDateRadio.Checked = true;
            this.createdDateRadio.TabStop = true;
            this.createdDateRadio.Name = "createdDateRadio";
            this.createdDateRadio.CheckedChanged += new System.EventHandler(this.RefreshFileDateGridFromRadio);
            //
            // fileDateBeforeRadio
            //
            this.fileDateBeforeRadio.Location = new System.Drawing.Point(131, 8);
            this.fileDateBeforeRadio.Size = new System.Drawing.Size(120, 17);
            this.fileDateBeforeRadio.Name = "fileDateBeforeRadio";
            this.fileDateBeforeRadio.CheckedChanged += new System.EventHandler(this.RefreshFileDateGridFromRadioAlt);
            //
            // dateDescendingRadio
            //
            this.dateDescendingRadio.Location = new System.Drawing.Point(260, 8);
            this.dateDescendingRadio.Size = new System.Drawing.Size(120, 17);
            this.dateDescendingRadio.Name = "dateDescendingRadio";
            this.dateDescendingRadio.CheckedChanged += new System.EventHandler(this.RefreshFileDateGridFromRadioLast);
            //
            // fileTimePanel
            //
            this.fileTimePanel.Controls.Add(this.FileTimeGrid);
            this.fileTimePanel.Location = new System.Drawing.Point(3, 35);
            this.fileTimePanel.Size = new System.Drawing.Size(898, 526);
            this.fileTimePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTimePanel.Name = "fileTimePanel";
            //
            // ContentPanel10
            //
            this.ContentPanel10.Controls.Add(this.ContentPanel24);
            this.ContentPanel10.Controls.Add(this.diskInfoStepOneImage);
            this.ContentPanel10.Controls.Add(this.diskInfoStepTwoImage);
            this.ContentPanel10.Controls.Add(this.diskInfoStepThreeImage);
            this.ContentPanel10.Controls.Add(this.diskInfoStepFourImage);
            this.ContentPanel10.Controls.Add(this.fileTimeAllRadio);
            this.ContentPanel10.Controls.Add(this.fileTimeBeforeRadio);
            this.ContentPanel10.Controls.Add(this.fileTimeAfterRadio);
            this.ContentPanel10.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel10.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel10.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel10.Name = "ContentPanel10";
            //
            // ContentPanel24
            //
            this.ContentPanel24.Controls.Add(this.UsedSpaceCaption);
            this.ContentPanel24.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel24.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel24.Name = "ContentPanel24";
            //
            // UsedSpaceCaption
            //
            this.UsedSpaceCaption.Location = new System.Drawing.Point(0, 0);
            this.UsedSpaceCaption.Size = new System.Drawing.Size(380, 17);
            this.UsedSpaceCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsedSpaceCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.UsedSpaceCaption.Name = "UsedSpaceCaption";
            //
            // diskInfoStepOneImage
            //
            this.diskInfoStepOneImage.Location = new System.Drawing.Point(890, 8);
            this.diskInfoStepOneImage.Size = new System.Drawing.Size(1, 17);
            this.diskInfoStepOneImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoStepOneImage.TabStop = false;
            this.diskInfoStepOneImage.Name = "diskInfoStepOneImage";
            //
            // diskInfoStepTwoImage
            //
            this.diskInfoStepTwoImage.Location = new System.Drawing.Point(510, 8);
            this.diskInfoStepTwoImage.Size = new System.Drawing.Size(1, 17);
            this.diskInfoStepTwoImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoStepTwoImage.TabStop = false;
            this.diskInfoStepTwoImage.Name = "diskInfoStepTwoImage";
            //
            // diskInfoStepThreeImage
            //
            this.diskInfoStepThreeImage.Location = new System.Drawing.Point(511, 25);
            this.diskInfoStepThreeImage.Size = new System.Drawing.Size(380, 1);
            this.diskInfoStepThreeImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoStepThreeImage.TabStop = false;
            this.diskInfoStepThreeImage.Name = "diskInfoStepThreeImage";
            //
            // diskInfoStepFourImage
            //
            this.diskInfoStepFourImage.Location = new System.Drawing.Point(511, 7);
            this.diskInfoStepFourImage.Size = new System.Drawing.Size(380, 1);
            this.diskInfoStepFourImage.BackColor = System.Drawing.Color.Silver;
            this.diskInfoStepFourImage.TabStop = false;
            this.diskInfoStepFourImage.Name = "diskInfoStepFourImage";
            //
            // fileTimeAllRadio
            //
            this.fileTimeAllRadio.Location = new System.Drawing.Point(10, 8);
            this.fileTimeAllRadio.Size = new System.Drawing.Size(115, 17);
            this.fileTimeAllRadio.Checked = true;
            this.fileTimeAllRadio.TabStop = true;
            this.fileTimeAllRadio.Name = "fileTimeAllRadio";
            this.fileTimeAllRadio.CheckedChanged += new System.EventHandler(this.OnTimeOptionChangedPrimary);
            //
            // fileTimeBeforeRadio
            //
            this.fileTimeBeforeRadio.Location = new System.Drawing.Point(131, 8);
            this.fileTimeBeforeRadio.Size = new System.Drawing.Size(120, 17);
            this.fileTimeBeforeRadio.Name = "fileTimeBeforeRadio";
            this.fileTimeBeforeRadio.CheckedChanged += new System.EventHandler(this.OnTimeOptionChangedTertiary);
            //
            // fileTimeAfterRadio
            //
            this.fileTimeAfterRadio.Location = new System.Drawing.Point(260, 8);
            this.fileTimeAfterRadio.Size = new System.Drawing.Size(120, 17);
            this.fileTimeAfterRadio.Name = "fileTimeAfterRadio";
            this.fileTimeAfterRadio.CheckedChanged += new System.EventHandler(this.OnTimeOptionChangedSecondary);
            //
            // ContentPanel11
            //
            this.ContentPanel11.Controls.Add(this.FileOwnershipGrid);
            this.ContentPanel11.Location = new System.Drawing.Point(3, 35);
            this.ContentPanel11.Size = new System.Drawing.Size(898, 526);
            this.ContentPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel11.Name = "ContentPanel11";
            //
            // ContentPanel12
            //
            this.ContentPanel12.Controls.Add(this.ContentPanel25);
            this.ContentPanel12.Controls.Add(this.cleanupIconImage);
            this.ContentPanel12.Controls.Add(this.cleanupBadgeImage);
            this.ContentPanel12.Controls.Add(this.cleanupArrowImage);
            this.ContentPanel12.Controls.Add(this.cleanupDividerImage);
            this.ContentPanel12.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel12.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel12.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel12.Name = "ContentPanel12";
            //
            // ContentPanel25
            //
            this.ContentPanel25.Controls.Add(this.ScanTimeCaption);
            this.ContentPanel25.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel25.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel25.Name = "ContentPanel25";
            //
            // ScanTimeCaption
            //
            this.ScanTimeCaption.Location = new System.Drawing.Point(0, 0);
            this.ScanTimeCaption.Size = new System.Drawing.Size(380, 17);
            this.ScanTimeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ScanTimeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ScanTimeCaption.Name = "ScanTimeCaption";
            //
            // cleanupIconImage
            //
            this.cleanupIconImage.Location = new System.Drawing.Point(890, 8);
            this.cleanupIconImage.Size = new System.Drawing.Size(1, 17);
            this.cleanupIconImage.BackColor = System.Drawing.Color.Silver;
            this.cleanupIconImage.TabStop = false;
            this.cleanupIconImage.Name = "cleanupIconImage";
            //
            // cleanupBadgeImage
            //
            this.cleanupBadgeImage.Location = new System.Drawing.Point(510, 8);
            this.cleanupBadgeImage.Size = new System.Drawing.Size(1, 17);
            this.cleanupBadgeImage.BackColor = System.Drawing.Color.Silver;
            this.cleanupBadgeImage.TabStop = false;
            this.cleanupBadgeImage.Name = "cleanupBadgeImage";
            //
            // cleanupArrowImage
            //
            this.cleanupArrowImage.Location = new System.Drawing.Point(511, 25);
            this.cleanupArrowImage.Size = new System.Drawing.Size(380, 1);
            this.cleanupArrowImage.BackColor = System.Drawing.Color.Silver;
            this.cleanupArrowImage.TabStop = false;
            this.cleanupArrowImage.Name = "cleanupArrowImage";
            //
            // cleanupDividerImage
            //
            this.cleanupDividerImage.Location = new System.Drawing.Point(511, 7);
            this.cleanupDividerImage.Size = new System.Drawing.Size(380, 1);
            this.cleanupDividerImage.BackColor = System.Drawing.Color.Silver;
            this.cleanupDividerImage.TabStop = false;
            this.cleanupDividerImage.Name = "cleanupDividerImage";
            //
            // ContentPanel13
            //
            this.ContentPanel13.Controls.Add(this.CustomTypesSummaryGrid);
            this.ContentPanel13.Location = new System.Drawing.Point(3, 35);
            this.ContentPanel13.Size = new System.Drawing.Size(898, 526);
            this.ContentPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel13.Name = "ContentPanel13";
            //
            // ContentPanel14
            //
            this.ContentPanel14.Controls.Add(this.ContentPanel26);
            this.ContentPanel14.Controls.Add(this.reportIconImage);
            this.ContentPanel14.Controls.Add(this.reportBadgeImage);
            this.ContentPanel14.Controls.Add(this.reportArrowImage);
            this.ContentPanel14.Controls.Add(this.reportDividerImage);
            this.ContentPanel14.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel14.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel14.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel14.Name = "ContentPanel14";
            //
            // ContentPanel26
            //
            this.ContentPanel26.Controls.Add(this.ElapsedCaption);
            this.ContentPanel26.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel26.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel26.Name = "ContentPanel26";
            //
            // ElapsedCaption
            //
            this.ElapsedCaption.Location = new System.Drawing.Point(0, 0);
            this.ElapsedCaption.Size = new System.Drawing.Size(380, 17);
            this.ElapsedCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ElapsedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ElapsedCaption.Name = "ElapsedCaption";
            //
            // reportIconImage
            //
            this.reportIconImage.Location = new System.Drawing.Point(890, 8);
            this.reportIconImage.Size = new System.Drawing.Size(1, 17);
            this.reportIconImage.BackColor = System.Drawing.Color.Silver;
            this.reportIconImage.TabStop = false;
            this.reportIconImage.Name = "reportIconImage";
            //
            // reportBadgeImage
            //
            this.reportBadgeImage.Location = new System.Drawing.Point(510, 8);
            this.reportBadgeImage.Size = new System.Drawing.Size(1, 17);
            this.reportBadgeImage.BackColor = System.Drawing.Color.Silver;
            this.reportBadgeImage.TabStop = false;
            this.reportBadgeImage.Name = "reportBadgeImage";
            //
            // reportArrowImage
            //
            this.reportArrowImage.Location = new System.Drawing.Point(511, 25);
            this.reportArrowImage.Size = new System.Drawing.Size(380, 1);
            this.reportArrowImage.BackColor = System.Drawing.Color.Silver;
            this.reportArrowImage.TabStop = false;
            this.reportArrowImage.Name = "reportArrowImage";
            //
            // reportDividerImage
            //
            this.reportDividerImage.Location = new System.Drawing.Point(511, 7);
            this.reportDividerImage.Size = new System.Drawing.Size(380, 1);
            this.reportDividerImage.BackColor = System.Drawing.Color.Silver;
            this.reportDividerImage.TabStop = false;
            this.reportDividerImage.Name = "reportDividerImage";
            //
            // foldersPanel
            //
            this.foldersPanel.Controls.Add(this.FoldersSubFoldersGrid);
            this.foldersPanel.Location = new System.Drawing.Point(3, 35);
            this.foldersPanel.Size = new System.Drawing.Size(898, 526);
            this.foldersPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldersPanel.Name = "foldersPanel";
            //
            // ContentPanel15
            //
            this.ContentPanel15.Controls.Add(this.ContentPanel27);
            this.ContentPanel15.Controls.Add(this.historyIconImage);
            this.ContentPanel15.Controls.Add(this.historyBadgeImage);
            this.ContentPanel15.Controls.Add(this.historyArrowImage);
            this.ContentPanel15.Controls.Add(this.historyDividerImage);
            this.ContentPanel15.Controls.Add(this.foldersBottomRadio);
            this.ContentPanel15.Controls.Add(this.foldersTopRadio);
            this.ContentPanel15.Controls.Add(this.foldersAllRadio);
            this.ContentPanel15.Location = new System.Drawing.Point(3, 3);
            this.ContentPanel15.Size = new System.Drawing.Size(898, 32);
            this.ContentPanel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.ContentPanel15.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.ContentPanel15.Name = "ContentPanel15";
            //
            // ContentPanel27
            //
            this.ContentPanel27.Controls.Add(this.ErrorCountCaption);
            this.ContentPanel27.Location = new System.Drawing.Point(511, 8);
            this.ContentPanel27.Size = new System.Drawing.Size(380, 17);
            this.ContentPanel27.Name = "ContentPanel27";
            //
            // ErrorCountCaption
            //
            this.ErrorCountCaption.Location = new System.Drawing.Point(0, 0);
            this.ErrorCountCaption.Size = new System.Drawing.Size(380, 17);
            this.ErrorCountCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorCountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ErrorCountCaption.Name = "ErrorCountCaption";
            //
            // historyIconImage
            //
            this.historyIconImage.Location = new System.Drawing.Point(890, 8);
            this.historyIconImage.Size = new System.Drawing.Size(1, 17);
            this.historyIconImage.BackColor = System.Drawing.Color.Silver;
            this.historyIconImage.TabStop = false;
            this.historyIconImage.Name = "historyIconImage";
            //
            // historyBadgeImage
            //
            this.historyBadgeImage.Location = new System.Drawing.Point(510, 8);
            this.historyBadgeImage.Size = new System.Drawing.Size(1, 17);
            this.historyBadgeImage.BackColor = System.Drawing.Color.Silver;
            this.historyBadgeImage.TabStop = false;
            this.historyBadgeImage.Name = "historyBadgeImage";
            //
            // historyArrowImage
            //
            this.historyArrowImage.Location = new System.Drawing.Point(511, 25);
            this.historyArrowImage.Size = new System.Drawing.Size(380, 1);
            this.historyArrowImage.BackColor = System.Drawing.Color.Silver;
            this.historyArrowImage.TabStop = false;
            this.historyArrowImage.Name = "historyArrowImage";
            //
            // historyDividerImage
            //
            this.historyDividerImage.Location = new System.Drawing.Point(511, 7);
            this.historyDividerImage.Size = new System.Drawing.Size(380, 1);
            this.historyDividerImage.BackColor = System.Drawing.Color.Silver;
            this.historyDividerImage.TabStop = false;
            this.historyDividerImage.Name = "historyDividerImage";
            //
            // foldersBottomRadio
            //
            this.foldersBottomRadio.Location = new System.Drawing.Point(10, 8);
            this.foldersBottomRadio.Size = new System.Drawing.Size(135, 17);
            this.foldersBottomRadio.Name = "foldersBottomRadio";
            this.foldersBottomRadio.CheckedChanged += new System.EventHandler(this.FilterFoldersGridToFolders);
            //
            // foldersTopRadio
            //
            this.foldersTopRadio.Location = new System.Drawing.Point(152, 8);
            this.foldersTopRadio.Size = new System.Drawing.Size(125, 17);
            this.foldersTopRadio.Name = "foldersTopRadio";
            this.foldersTopRadio.CheckedChanged += new System.EventHandler(this.FilterFoldersGridToFiles);
            //
            // foldersAllRadio
            //
            this.foldersAllRadio.Location = new System.Drawing.Point(283, 8);
            this.foldersAllRadio.Size = new System.Drawing.Size(125, 17);
            this.foldersAllRadio.Checked = true;
            this.foldersAllRadio.TabStop = true;
            this.foldersAllRadio.Name = "foldersAllRadio";
            this.foldersAllRadio.CheckedChanged += new System.EventHandler(this.ShowAllFoldersSubFolders);
            //
            // chartPanel
            //
            this.chartPanel.Controls.Add(this.legendIconFour);
            this.chartPanel.Controls.Add(this.legendIconThree);
            this.chartPanel.Controls.Add(this.bannerImage);
            this.chartPanel.Controls.Add(this.UpgToProBtn);
            this.chartPanel.Controls.Add(this.freeVersionLbl);
            this.chartPanel.Controls.Add(this.toolbarLogoImage);
            this.chartPanel.Location = new System.Drawing.Point(0, 671);
            this.chartPanel.Size = new System.Drawing.Size(1217, 33);
            this.chartPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.chartPanel.Name = "chartPanel";
            //
            // legendIconFour
            //
            this.legendIconFour.Location = new System.Drawing.Point(0, 0);
            this.legendIconFour.Size = new System.Drawing.Size(5, 33);
            this.legendIconFour.BackColor = System.Drawing.Color.Silver;
            this.legendIconFour.TabStop = false;
            this.legendIconFour.Name = "legendIconFour";
            //
            // legendIconThree
            //
            this.legendIconThree.Location = new System.Drawing.Point(1212, 0);
            this.legendIconThree.Size = new System.Drawing.Size(5, 33);
            this.legendIconThree.BackColor = System.Drawing.Color.Silver;
            this.legendIconThree.TabStop = false;
            this.legendIconThree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.legendIconThree.Name = "legendIconThree";
            //
            // bannerImage
            //
            this.bannerImage.Location = new System.Drawing.Point(1, 0);
            this.bannerImage.Size = new System.Drawing.Size(1215, 1);
            this.bannerImage.BackColor = System.Drawing.Color.Silver;
            this.bannerImage.TabStop = false;
            this.bannerImage.Name = "bannerImage";
            //
            // UpgToProBtn
            //
            this.UpgToProBtn.Location = new System.Drawing.Point(10, 6);
            this.UpgToProBtn.Size = new System.Drawing.Size(180, 22);
            this.UpgToProBtn.BackColor = System.Drawing.Color.Gainsboro;
            this.UpgToProBtn.NormalForeColor = System.Drawing.Color.Black;
            this.UpgToProBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.UpgToProBtn.TabStop = false;
            this.UpgToProBtn.Name = "UpgToProBtn";
            this.UpgToProBtn.Click += new System.EventHandler(this.OnBuyNowClicked);
            //
            // freeVersionLbl
            //
            this.freeVersionLbl.Location = new System.Drawing.Point(200, 10);
            this.freeVersionLbl.Size = new System.Drawing.Size(66, 13);
            this.freeVersionLbl.AutoSize = true;
            this.freeVersionLbl.Visible = false;
            this.freeVersionLbl.Name = "freeVersionLbl";
            //
            // toolbarLogoImage
            //
            this.toolbarLogoImage.Location = new System.Drawing.Point(1074, 4);
            this.toolbarLogoImage.Size = new System.Drawing.Size(123, 25);
            this.toolbarLogoImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbarLogoImage.TabStop = false;
            this.toolbarLogoImage.Name = "toolbarLogoImage";
            //
            // DriveListGrid
            //
            this.DriveListGrid.Location = new System.Drawing.Point(0, 124);
            this.DriveListGrid.Size = new System.Drawing.Size(296, 92);
            this.DriveListGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DriveListGrid.AllowUserToAddRows = false;
            this.DriveListGrid.AllowUserToDeleteRows = false;
            this.DriveListGrid.AllowUserToResizeRows = false;
            this.DriveListGrid.AutoGenerateColumns = false;
            this.DriveListGrid.BackgroundColor = System.Drawing.Color.White;
            this.DriveListGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DriveListGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DriveListGrid.ReadOnly = true;
            this.DriveListGrid.RowHeadersVisible = false;
            this.DriveListGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DriveListGrid.MultiSelect = false;
            this.DriveListGrid.ContextMenuStrip = this.dropContextMenu;
            this.DriveListGrid.ColumnHeadersHeight = 23;
            this.DriveListGrid.Name = "DriveListGrid";
            this.DriveListGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.driveLetterColumn,
            this.driveLabelColumn,
            this.driveUsageColumn,
            this.driveTotalColumn,
            this.driveIconColumn});
            this.DriveListGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFolderBrowserSelectionChanged);
            this.DriveListGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.OnDriveDataBindingComplete);
            this.DriveListGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.FileViewer_Control_Enter);
            this.DriveListGrid.SelectionChanged += new System.EventHandler(this.EnableFirstMenuItem);
            //
            // driveLetterColumn
            //
            this.driveLetterColumn.DataPropertyName = "Drive";
            this.driveLetterColumn.Name = StringTable.StringLookup.Get(59708);
            this.driveLetterColumn.ReadOnly = true;
            this.driveLetterColumn.Width = 55;
            //
            // driveLabelColumn
            //
            this.driveLabelColumn.DataPropertyName = "Size";
            this.driveLabelColumn.Name = StringTable.StringLookup.Get(59768);
            this.driveLabelColumn.ReadOnly = true;
            this.driveLabelColumn.Width = 65;
            //
            // driveUsageColumn
            //
            this.driveUsageColumn.DataPropertyName = "SizeInt";
            this.driveUsageColumn.Name = StringTable.StringLookup.Get(20484);
            this.driveUsageColumn.ReadOnly = true;
            this.driveUsageColumn.Width = 80;
            //
            // driveTotalColumn
            //
            this.driveTotalColumn.DataPropertyName = "FreeSpace";
            this.driveTotalColumn.Name = StringTable.StringLookup.Get(20324);
            this.driveTotalColumn.ReadOnly = true;
            this.driveTotalColumn.Width = 65;
            //
            // driveIconColumn
            //
            this.driveIconColumn.DataPropertyName = "DriveIcon";
            this.driveIconColumn.Name = "driveIconColumn";
            this.driveIconColumn.ReadOnly = true;
            this.driveIconColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.driveIconColumn.HeaderText = "";
            this.driveIconColumn.Width = 25;
            //
            // OverviewLegendGrid
            //
            this.OverviewLegendGrid.Location = new System.Drawing.Point(1, 0);
            this.OverviewLegendGrid.Size = new System.Drawing.Size(530, 199);
            this.OverviewLegendGrid.AllowUserToAddRows = false;
            this.OverviewLegendGrid.AllowUserToDeleteRows = false;
            this.OverviewLegendGrid.AllowUserToResizeRows = false;
            this.OverviewLegendGrid.AutoGenerateColumns = false;
            this.OverviewLegendGrid.BackgroundColor = System.Drawing.Color.White;
            this.OverviewLegendGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OverviewLegendGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OverviewLegendGrid.ReadOnly = true;
            this.OverviewLegendGrid.RowHeadersVisible = false;
            this.OverviewLegendGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.OverviewLegendGrid.MultiSelect = true;
            this.OverviewLegendGrid.ColumnHeadersHeight = 25;
            this.OverviewLegendGrid.Name = "OverviewLegendGrid";
            this.OverviewLegendGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.overviewNameColumn,
            this.countValueColumn,
            this.overviewSizeColumn,
            this.percentValueColumn,
            this.sizeValueColumn,
            this.settingsIconColumn,
            NewHiddenColumn("FileType", "Name")});
            this.OverviewLegendGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewEx1_CellDoubleClick);
            this.OverviewLegendGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileTypesHeaderClick);
            //
            // overviewNameColumn
            //
            this.overviewNameColumn.CellTemplate = new TextAndImageCell();
            this.overviewNameColumn.DataPropertyName = "Name";
            this.overviewNameColumn.Name = StringTable.StringLookup.Get(60298);
            this.overviewNameColumn.ReadOnly = true;
            this.overviewNameColumn.Width = 200;
            //
            // countValueColumn
            //
            this.countValueColumn.DataPropertyName = "Count";
            this.countValueColumn.Name = StringTable.StringLookup.Get(60354);
            this.countValueColumn.ReadOnly = true;
            this.countValueColumn.Width = 100;
            //
            // overviewSizeColumn
            //
            this.overviewSizeColumn.DataPropertyName = "SizeString";
            this.overviewSizeColumn.Name = StringTable.StringLookup.Get(60434);
            this.overviewSizeColumn.ReadOnly = true;
            this.overviewSizeColumn.Width = 100;
            //
            // percentValueColumn
            //
            this.percentValueColumn.DataPropertyName = "Percent";
            this.percentValueColumn.Name = StringTable.StringLookup.Get(60490);
            this.percentValueColumn.ReadOnly = true;
            this.percentValueColumn.Width = 100;
            //
            // sizeValueColumn
            //
            this.sizeValueColumn.DataPropertyName = "Size";
            this.sizeValueColumn.Name = "Size";
            this.sizeValueColumn.ReadOnly = true;
            this.sizeValueColumn.Visible = false;
            this.sizeValueColumn.Width = 100;
            //
            // settingsIconColumn
            //
            this.settingsIconColumn.DataPropertyName = "LegendImage";
            this.settingsIconColumn.Name = "settingsIconColumn";
            this.settingsIconColumn.ReadOnly = true;
            this.settingsIconColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.settingsIconColumn.HeaderText = "";
            this.settingsIconColumn.Visible = false;
            this.settingsIconColumn.Width = 30;
            //
            // OverviewFilesGrid
            //
            this.OverviewFilesGrid.Location = new System.Drawing.Point(1, 26);
            this.OverviewFilesGrid.Size = new System.Drawing.Size(880, 239);
            this.OverviewFilesGrid.AllowUserToAddRows = false;
            this.OverviewFilesGrid.AllowUserToDeleteRows = false;
            this.OverviewFilesGrid.AllowUserToResizeRows = false;
            this.OverviewFilesGrid.AutoGenerateColumns = false;
            this.OverviewFilesGrid.BackgroundColor = System.Drawing.Color.White;
            this.OverviewFilesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.OverviewFilesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.OverviewFilesGrid.ColumnHeadersHeight = 21;
            this.OverviewFilesGrid.ReadOnly = true;
            this.OverviewFilesGrid.RowHeadersVisible = false;
            this.OverviewFilesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.OverviewFilesGrid.MultiSelect = true;
            this.OverviewFilesGrid.ContextMenuStrip = this.overViewGridcontextMenuStrip;
            this.OverviewFilesGrid.Name = "OverviewFilesGrid";
            this.OverviewFilesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconColumn,
            this.diskNameColumn,
            this.diskSizeColumn,
            this.diskProgressColumn,
            this.diskPathColumn,
            this.diskFreeColumn,
            NewHiddenColumn("FileNames", "JalraNo_FonTcleaner_XXL_Provider_Test_File"),
            NewHiddenColumn("Path", "JalraNo_DriveDetails_Location")});
            this.OverviewFilesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnOverviewCellClick);
            this.OverviewFilesGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnOverviewHeaderClick);
            this.OverviewFilesGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnOverviewGridMouseDown);
            //
            // iconColumn
            //
            this.iconColumn.DataPropertyName = "Icon";
            this.iconColumn.Name = "iconColumn";
            this.iconColumn.ReadOnly = true;
            this.iconColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.iconColumn.HeaderText = "";
            this.iconColumn.Width = 30;
            //
            // diskNameColumn
            //
            this.diskNameColumn.DataPropertyName = "JalraNo_FonTcleaner_XXL_Provider_Test_File";
            this.diskNameColumn.Name = StringTable.StringLookup.Get(60558);
            this.diskNameColumn.ReadOnly = true;
            this.diskNameColumn.Width = 300;
            //
            // diskSizeColumn
            //
            this.diskSizeColumn.DataPropertyName = "JalraNo_DriveDetails_Size";
            this.diskSizeColumn.Name = StringTable.StringLookup.Get(60616);
            this.diskSizeColumn.ReadOnly = true;
            this.diskSizeColumn.Width = 100;
            //
            // diskProgressColumn
            //
            this.diskProgressColumn.DataPropertyName = "JalraNo_FonTcleaner_XXL_Provider_Folder_Percentage";
            this.diskProgressColumn.Name = StringTable.StringLookup.Get(60674);
            this.diskProgressColumn.ReadOnly = true;
            this.diskProgressColumn.Width = 100;
            //
            // diskPathColumn
            //
            this.diskPathColumn.DataPropertyName = "JalraNo_DriveDetails_Location";
            this.diskPathColumn.Name = StringTable.StringLookup.Get(60744);
            this.diskPathColumn.ReadOnly = true;
            this.diskPathColumn.Width = 330;
            //
            // diskFreeColumn
            //
            this.diskFreeColumn.DataPropertyName = "FileSize";
            this.diskFreeColumn.Name = "FileSize";
            this.diskFreeColumn.ReadOnly = true;
            this.diskFreeColumn.Visible = false;
            this.diskFreeColumn.Width = 100;
            //
            // FileExplorerGrid
            //
            this.FileExplorerGrid.Location = new System.Drawing.Point(0, 0);
            this.FileExplorerGrid.Size = new System.Drawing.Size(898, 526);
            this.FileExplorerGrid.AllowUserToAddRows = false;
            this.FileExplorerGrid.AllowUserToDeleteRows = false;
            this.FileExplorerGrid.AllowUserToResizeRows = false;
            this.FileExplorerGrid.AutoGenerateColumns = false;
            this.FileExplorerGrid.BackgroundColor = System.Drawing.Color.White;
            this.FileExplorerGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileExplorerGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FileExplorerGrid.ColumnHeadersHeight = 21;
            this.FileExplorerGrid.ReadOnly = true;
            this.FileExplorerGrid.RowHeadersVisible = false;
            this.FileExplorerGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileExplorerGrid.MultiSelect = true;
            this.FileExplorerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileExplorerGrid.Name = "FileExplorerGrid";
            // populateFileExpDT applies the settings' file column flags by position (frmSettings
            // clbFileInfo); the list's Path and Owner have no column here: 1 and 2 are bar and type.
            this.FileExplorerGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fileNameColumn,
            this.fileProgressColumn,
            this.fileTypeColumn,
            this.fileDateColumn,
            this.fileAttributesColumn,
            this.fileSizeColumn,
            this.fileUsageColumn,
            this.folderCountColumn,
            this.fileCountColumn,
            this.dateValueColumn,
            this.dateTotalColumn,
            this.sizeTotalColumn,
            this.countTotalColumn,
            this.stateIconColumn,
            NewHiddenColumn("Name", cResourceManager.LoadString("SP0330413673875")),
            NewHiddenColumn("Size", cResourceManager.LoadString("SP0332413673909")),
            NewHiddenColumn("Type", cResourceManager.LoadString("SP1734413680769")),
            NewHiddenColumn("FileName", cResourceManager.LoadString("SP0330413673875")),
            NewHiddenColumn("FileType", cResourceManager.LoadString("SP1734413680769")),
            NewHiddenColumn("ItemType", cResourceManager.LoadString("SP1734413680769")),
            NewHiddenColumn("itemType", cResourceManager.LoadString("SP1734413680769")),
            NewHiddenColumn("ItemName", cResourceManager.LoadString("SP0330413673875")),
            NewHiddenColumn("ItemTypeFileOrFolder", cResourceManager.LoadString("SP1734413680769")),
            NewHiddenColumn("colAttributes", cResourceManager.LoadString("SP2158413680369")),
            NewHiddenColumn("colType", cResourceManager.LoadString("SP1734413680769"))});
            this.FileExplorerGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileExplorerCellClick);
            this.FileExplorerGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileExplorerHeaderClick);
            this.FileExplorerGrid.SelectionChanged += new System.EventHandler(this.OnFileExplorerSelectionChanged);
            this.FileExplorerGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView5_MouseUp);
            this.FileExplorerGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DAPFileExplorerMenuStrip_MouseUp);
            //
            // fileNameColumn
            //
            this.fileNameColumn.DataPropertyName = cResourceManager.LoadString("SP0330413673875");
            this.fileNameColumn.Name = StringTable.StringLookup.Get(61040);
            this.fileNameColumn.ReadOnly = true;
            this.fileNameColumn.Width = 220;
            //
            // fileProgressColumn
            //
            this.fileProgressColumn.DataPropertyName = cResourceManager.LoadString("SP0330413673851");
            this.fileProgressColumn.Name = StringTable.StringLookup.Get(61058);
            this.fileProgressColumn.ReadOnly = true;
            this.fileProgressColumn.Width = 80;
            //
            // fileSizeColumn
            //
            this.fileSizeColumn.DataPropertyName = cResourceManager.LoadString("SP2029413680724");
            this.fileSizeColumn.Name = StringTable.StringLookup.Get(61092);
            this.fileSizeColumn.ReadOnly = true;
            this.fileSizeColumn.Width = 80;
            //
            // fileUsageColumn
            //
            this.fileUsageColumn.DataPropertyName = cResourceManager.LoadString("SP1744413680678");
            this.fileUsageColumn.Name = StringTable.StringLookup.Get(11810);
            this.fileUsageColumn.ReadOnly = true;
            this.fileUsageColumn.Width = 80;
            //
            // fileCountColumn
            //
            this.fileCountColumn.DataPropertyName = cResourceManager.LoadString("SP0329413680770");
            this.fileCountColumn.Name = StringTable.StringLookup.Get(61110);
            this.fileCountColumn.ReadOnly = true;
            this.fileCountColumn.Width = 60;
            //
            // folderCountColumn
            //
            this.folderCountColumn.DataPropertyName = cResourceManager.LoadString("SP0105413680525");
            this.folderCountColumn.Name = StringTable.StringLookup.Get(38092);
            this.folderCountColumn.ReadOnly = true;
            this.folderCountColumn.Width = 60;
            //
            // fileTypeColumn
            //
            this.fileTypeColumn.DataPropertyName = cResourceManager.LoadString("SP1734413680769");
            this.fileTypeColumn.Name = StringTable.StringLookup.Get(39898);
            this.fileTypeColumn.ReadOnly = true;
            this.fileTypeColumn.Width = 100;
            //
            // fileDateColumn
            //
            this.fileDateColumn.DataPropertyName = cResourceManager.LoadString("SP0043413685479");
            this.fileDateColumn.Name = StringTable.StringLookup.Get(40166);
            this.fileDateColumn.ReadOnly = true;
            this.fileDateColumn.Width = 120;
            //
            // fileAttributesColumn
            //
            this.fileAttributesColumn.DataPropertyName = cResourceManager.LoadString("SP2158413680369");
            this.fileAttributesColumn.Name = StringTable.StringLookup.Get(38842);
            this.fileAttributesColumn.ReadOnly = true;
            this.fileAttributesColumn.Width = 100;
            //
            // dateValueColumn
            //
            this.dateValueColumn.DataPropertyName = cResourceManager.LoadString("SP0335413673904");
            this.dateValueColumn.Name = StringTable.StringLookup.Get(40224);
            this.dateValueColumn.ReadOnly = true;
            this.dateValueColumn.Visible = false;
            this.dateValueColumn.Width = 120;
            //
            // dateTotalColumn
            //
            this.dateTotalColumn.DataPropertyName = cResourceManager.LoadString("SP1030413680858");
            this.dateTotalColumn.Name = StringTable.StringLookup.Get(40278);
            this.dateTotalColumn.ReadOnly = true;
            this.dateTotalColumn.Visible = false;
            this.dateTotalColumn.Width = 120;
            //
            // sizeTotalColumn
            //
            this.sizeTotalColumn.DataPropertyName = cResourceManager.LoadString("SP0332413673909");
            this.sizeTotalColumn.Name = "sizeTotalColumn";
            this.sizeTotalColumn.ReadOnly = true;
            this.sizeTotalColumn.Visible = false;
            this.sizeTotalColumn.Width = 100;
            //
            // countTotalColumn
            //
            this.countTotalColumn.DataPropertyName = cResourceManager.LoadString("SP1481413680464");
            this.countTotalColumn.Name = "countTotalColumn";
            this.countTotalColumn.ReadOnly = true;
            this.countTotalColumn.Visible = false;
            this.countTotalColumn.Width = 100;
            //
            // stateIconColumn
            //
            this.stateIconColumn.DataPropertyName = cResourceManager.LoadString("SP2083413680525");
            this.stateIconColumn.Name = "stateIconColumn";
            this.stateIconColumn.ReadOnly = true;
            this.stateIconColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.stateIconColumn.HeaderText = "";
            this.stateIconColumn.Width = 30;
            //
            // fileTypesGrid
            //
            this.fileTypesGrid.Location = new System.Drawing.Point(0, 0);
            this.fileTypesGrid.Size = new System.Drawing.Size(898, 526);
            this.fileTypesGrid.AllowUserToAddRows = false;
            this.fileTypesGrid.AllowUserToDeleteRows = false;
            this.fileTypesGrid.AllowUserToResizeRows = false;
            this.fileTypesGrid.AutoGenerateColumns = false;
            this.fileTypesGrid.BackgroundColor = System.Drawing.Color.White;
            this.fileTypesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileTypesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.fileTypesGrid.ColumnHeadersHeight = 21;
            this.fileTypesGrid.ReadOnly = true;
            this.fileTypesGrid.RowHeadersVisible = false;
            this.fileTypesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.fileTypesGrid.MultiSelect = true;
            this.fileTypesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTypesGrid.Name = "fileTypesGrid";
            this.fileTypesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typeValueColumn,
            this.nameValueColumn,
            this.progressValueColumn,
            this.filePathColumn,
            this.fileOwnerColumn,
            this.diskTypeColumn,
            this.diskFileSystemColumn,
            this.diskLabelColumn,
            NewHiddenColumn("Extension", cResourceManager.LoadString("SP0135434018036")),
            NewHiddenColumn("No of Files", cResourceManager.LoadString("SP0105413680525")),
            NewHiddenColumn("Column1", cResourceManager.LoadString("SP0135434018036"))});
            this.fileTypesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileTypeCellClick);
            this.fileTypesGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileTypesHeaderClick2);
            this.fileTypesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSecondaryGridMouseUp);
            //
            // typeValueColumn
            //
            this.typeValueColumn.DataPropertyName = cResourceManager.LoadString("SP1734413680769");
            this.typeValueColumn.Name = StringTable.StringLookup.Get(61128);
            this.typeValueColumn.ReadOnly = true;
            this.typeValueColumn.Width = 100;
            //
            // nameValueColumn
            //
            this.nameValueColumn.DataPropertyName = cResourceManager.LoadString("SP0135434018036");
            this.nameValueColumn.Name = StringTable.StringLookup.Get(61174);
            this.nameValueColumn.ReadOnly = true;
            this.nameValueColumn.Width = 100;
            //
            // progressValueColumn
            //
            this.progressValueColumn.DataPropertyName = cResourceManager.LoadString("SP1475434653582");
            this.progressValueColumn.Name = StringTable.StringLookup.Get(61232);
            this.progressValueColumn.ReadOnly = true;
            this.progressValueColumn.Width = 100;
            //
            // filePathColumn
            //
            this.filePathColumn.DataPropertyName = cResourceManager.LoadString("SP0105413680525");
            this.filePathColumn.Name = StringTable.StringLookup.Get(61282);
            this.filePathColumn.ReadOnly = true;
            this.filePathColumn.Width = 100;
            //
            // fileOwnerColumn
            //
            this.fileOwnerColumn.DataPropertyName = cResourceManager.LoadString("SP2029413680724");
            this.fileOwnerColumn.Name = StringTable.StringLookup.Get(61334);
            this.fileOwnerColumn.ReadOnly = true;
            this.fileOwnerColumn.Width = 100;
            //
            // diskTypeColumn
            //
            this.diskTypeColumn.DataPropertyName = cResourceManager.LoadString("SP1744413680678");
            this.diskTypeColumn.Name = StringTable.StringLookup.Get(61378);
            this.diskTypeColumn.ReadOnly = true;
            this.diskTypeColumn.Width = 100;
            //
            // diskFileSystemColumn
            //
            this.diskFileSystemColumn.DataPropertyName = cResourceManager.LoadString("SP0332413673909");
            this.diskFileSystemColumn.Name = "diskFileSystemColumn";
            this.diskFileSystemColumn.ReadOnly = true;
            this.diskFileSystemColumn.Visible = false;
            this.diskFileSystemColumn.Width = 100;
            //
            // diskLabelColumn
            //
            this.diskLabelColumn.DataPropertyName = cResourceManager.LoadString("SP1481413680464");
            this.diskLabelColumn.Name = "diskLabelColumn";
            this.diskLabelColumn.ReadOnly = true;
            this.diskLabelColumn.Visible = false;
            this.diskLabelColumn.Width = 100;
            //
            // attributesGrid
            //
            this.attributesGrid.Location = new System.Drawing.Point(0, 0);
            this.attributesGrid.Size = new System.Drawing.Size(898, 526);
            this.attributesGrid.AllowUserToAddRows = false;
            this.attributesGrid.AllowUserToDeleteRows = false;
            this.attributesGrid.AllowUserToResizeRows = false;
            this.attributesGrid.AutoGenerateColumns = false;
            this.attributesGrid.BackgroundColor = System.Drawing.Color.White;
            this.attributesGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.attributesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.attributesGrid.ColumnHeadersHeight = 21;
            this.attributesGrid.ReadOnly = true;
            this.attributesGrid.RowHeadersVisible = false;
            this.attributesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.attributesGrid.MultiSelect = true;
            this.attributesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesGrid.Name = "attributesGrid";
            this.attributesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.attributeColumn,
            this.pathValueColumn,
            this.pathTotalColumn,
            this.percentTotalColumn,
            this.typeTotalColumn,
            this.settingsNameColumn,
            NewHiddenColumn("propertyName", cResourceManager.LoadString("SP0038434270898")),
            NewHiddenColumn("valueName", cResourceManager.LoadString("SP0105413680525")),
            NewHiddenColumn("Column1", cResourceManager.LoadString("SP0038434270898")),
            NewHiddenColumn("Attribute Type", cResourceManager.LoadString("SP0038434270898"))});
            this.attributesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnAttributeCellClick);
            this.attributesGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnAttributesHeaderClick);
            this.attributesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DAPFolderExplorerMenuStrip_MouseUp);
            //
            // attributeColumn
            //
            this.attributeColumn.DataPropertyName = cResourceManager.LoadString("SP0038434270898");
            this.attributeColumn.Name = StringTable.StringLookup.Get(61470);
            this.attributeColumn.ReadOnly = true;
            this.attributeColumn.Width = 100;
            //
            // pathValueColumn
            //
            this.pathValueColumn.DataPropertyName = cResourceManager.LoadString("SP0105413680525");
            this.pathValueColumn.Name = StringTable.StringLookup.Get(61528);
            this.pathValueColumn.ReadOnly = true;
            this.pathValueColumn.Width = 100;
            //
            // pathTotalColumn
            //
            this.pathTotalColumn.DataPropertyName = cResourceManager.LoadString("SP2029413680724");
            this.pathTotalColumn.Name = StringTable.StringLookup.Get(61576);
            this.pathTotalColumn.ReadOnly = true;
            this.pathTotalColumn.Width = 100;
            //
            // percentTotalColumn
            //
            this.percentTotalColumn.DataPropertyName = cResourceManager.LoadString("SP1744413680678");
            this.percentTotalColumn.Name = StringTable.StringLookup.Get(61620);
            this.percentTotalColumn.ReadOnly = true;
            this.percentTotalColumn.Width = 100;
            //
            // typeTotalColumn
            //
            this.typeTotalColumn.DataPropertyName = cResourceManager.LoadString("SP0332413673909");
            this.typeTotalColumn.Name = "typeTotalColumn";
            this.typeTotalColumn.ReadOnly = true;
            this.typeTotalColumn.Visible = false;
            this.typeTotalColumn.Width = 100;
            //
            // settingsNameColumn
            //
            this.settingsNameColumn.DataPropertyName = cResourceManager.LoadString("SP1481413680464");
            this.settingsNameColumn.Name = "settingsNameColumn";
            this.settingsNameColumn.ReadOnly = true;
            this.settingsNameColumn.Visible = false;
            this.settingsNameColumn.Width = 100;
            //
            // FileSizeGrid
            //
            this.FileSizeGrid.Location = new System.Drawing.Point(0, 0);
            this.FileSizeGrid.Size = new System.Drawing.Size(898, 526);
            this.FileSizeGrid.AllowUserToAddRows = false;
            this.FileSizeGrid.AllowUserToDeleteRows = false;
            this.FileSizeGrid.AllowUserToResizeRows = false;
            this.FileSizeGrid.AutoGenerateColumns = false;
            this.FileSizeGrid.BackgroundColor = System.Drawing.Color.White;
            this.FileSizeGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileSizeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FileSizeGrid.ColumnHeadersHeight = 21;
            this.FileSizeGrid.ReadOnly = true;
            this.FileSizeGrid.RowHeadersVisible = false;
            this.FileSizeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileSizeGrid.MultiSelect = true;
            this.FileSizeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileSizeGrid.Name = "FileSizeGrid";
            this.FileSizeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.settingsValueColumn,
            this.settingsUnitColumn,
            this.settingsProgressColumn,
            this.settingsDefaultColumn,
            this.settingsTypeColumn,
            this.settingsStatusColumn,
            this.settingsPathColumn,
            this.settingsOwnerColumn,
            NewHiddenColumn("Name", cResourceManager.LoadString("SP1931435812904")),
            NewHiddenColumn("Folder Path", cResourceManager.LoadString("SP1931435812904")),
            NewHiddenColumn("Size", cResourceManager.LoadString("SP0332413673909")),
            NewHiddenColumn("Column1", cResourceManager.LoadString("SP1931435812904")),
            NewHiddenColumn("File Size", cResourceManager.LoadString("SP1931435812904"))});
            this.FileSizeGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileSizeCellClick);
            this.FileSizeGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileSizeHeaderClick);
            this.FileSizeGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileSizeGridMouseDown);
            //
            // settingsValueColumn
            //
            this.settingsValueColumn.DataPropertyName = cResourceManager.LoadString("SP1931435812904");
            this.settingsValueColumn.Name = StringTable.StringLookup.Get(61692);
            this.settingsValueColumn.ReadOnly = true;
            this.settingsValueColumn.Width = 100;
            //
            // settingsUnitColumn
            //
            this.settingsUnitColumn.DataPropertyName = cResourceManager.LoadString("SP0105413680525");
            this.settingsUnitColumn.Name = StringTable.StringLookup.Get(61742);
            this.settingsUnitColumn.ReadOnly = true;
            this.settingsUnitColumn.Width = 100;
            //
            // settingsProgressColumn
            //
            this.settingsProgressColumn.DataPropertyName = cResourceManager.LoadString("SP1475434653582");
            this.settingsProgressColumn.Name = StringTable.StringLookup.Get(61790);
            this.settingsProgressColumn.ReadOnly = true;
            this.settingsProgressColumn.Width = 100;
            //
            // settingsDefaultColumn
            //
            this.settingsDefaultColumn.DataPropertyName = cResourceManager.LoadString("SP2029413680724");
            this.settingsDefaultColumn.Name = StringTable.StringLookup.Get(61846);
            this.settingsDefaultColumn.ReadOnly = true;
            this.settingsDefaultColumn.Width = 100;
            //
            // settingsTypeColumn
            //
            this.settingsTypeColumn.DataPropertyName = cResourceManager.LoadString("SP1744413680678");
            this.settingsTypeColumn.Name = StringTable.StringLookup.Get(61890);
            this.settingsTypeColumn.ReadOnly = true;
            this.settingsTypeColumn.Width = 100;
            //
            // settingsStatusColumn
            //
            this.settingsStatusColumn.DataPropertyName = cResourceManager.LoadString("SP0332413673909");
            this.settingsStatusColumn.Name = "settingsStatusColumn";
            this.settingsStatusColumn.ReadOnly = true;
            this.settingsStatusColumn.Visible = false;
            this.settingsStatusColumn.Width = 100;
            //
            // settingsPathColumn
            //
            this.settingsPathColumn.DataPropertyName = cResourceManager.LoadString("SP1481413680464");
            this.settingsPathColumn.Name = "settingsPathColumn";
            this.settingsPathColumn.ReadOnly = true;
            this.settingsPathColumn.Visible = false;
            this.settingsPathColumn.Width = 100;
            //
            // settingsOwnerColumn
            //
            this.settingsOwnerColumn.DataPropertyName = cResourceManager.LoadString("SP2147435812903");
            this.settingsOwnerColumn.Name = "settingsOwnerColumn";
            this.settingsOwnerColumn.ReadOnly = true;
            this.settingsOwnerColumn.Visible = false;
            this.settingsOwnerColumn.Width = 100;
            //
            // FileDateGrid
            //
            this.FileDateGrid.Location = new System.Drawing.Point(0, 0);
            this.FileDateGrid.Size = new System.Drawing.Size(898, 526);
            this.FileDateGrid.AllowUserToAddRows = false;
            this.FileDateGrid.AllowUserToDeleteRows = false;
            this.FileDateGrid.AllowUserToResizeRows = false;
            this.FileDateGrid.AutoGenerateColumns = true;
            this.FileDateGrid.BackgroundColor = System.Drawing.Color.White;
            this.FileDateGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileDateGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FileDateGrid.ColumnHeadersHeight = 21;
            this.FileDateGrid.ReadOnly = true;
            this.FileDateGrid.RowHeadersVisible = false;
            this.FileDateGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileDateGrid.MultiSelect = true;
            this.FileDateGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileDateGrid.Name = "FileDateGrid";
            this.FileDateGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.settingsDateColumn,
            this.settingsCountColumn,
            this.settingsPercentColumn,
            this.settingsTotalColumn,
            this.settingsAttributeColumn,
            this.settingsNoteColumn,
            this.settingsHeaderColumn,
            this.settingsFooterColumn,
            NewHiddenColumn("PercentComparison", StringTable.StringLookup.GetString(68416)),
            NewHiddenColumn("Name", StringTable.StringLookup.GetString(107156)),
            NewHiddenColumn("Size", StringTable.StringLookup.GetString(40306)),
            NewHiddenColumn("DateModified", StringTable.StringLookup.GetString(84304)),
            NewHiddenColumn("DateVal", StringTable.StringLookup.GetString(68416)),
            NewHiddenColumn("DateDesc", StringTable.StringLookup.GetString(107156)),
            NewHiddenColumn("Date Year ", StringTable.StringLookup.GetString(68416)),
            NewHiddenColumn("Year", StringTable.StringLookup.GetString(107156))});
            this.FileDateGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.FileDateGridCellClick);
            this.FileDateGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileDateHeaderClick);
            this.FileDateGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileDateGridMouseDown);
            //
            // settingsDateColumn
            //
            this.settingsDateColumn.DataPropertyName = StringTable.StringLookup.GetString(107156);
            this.settingsDateColumn.Name = StringTable.StringLookup.Get(61962);
            this.settingsDateColumn.ReadOnly = true;
            this.settingsDateColumn.Width = 100;
            //
            // settingsCountColumn
            //
            this.settingsCountColumn.DataPropertyName = StringTable.StringLookup.GetString(38092);
            this.settingsCountColumn.Name = StringTable.StringLookup.Get(62012);
            this.settingsCountColumn.ReadOnly = true;
            this.settingsCountColumn.Width = 100;
            //
            // settingsPercentColumn
            //
            this.settingsPercentColumn.DataPropertyName = StringTable.StringLookup.GetString(11798);
            this.settingsPercentColumn.Name = StringTable.StringLookup.Get(62060);
            this.settingsPercentColumn.ReadOnly = true;
            this.settingsPercentColumn.Width = 100;
            //
            // settingsTotalColumn
            //
            this.settingsTotalColumn.DataPropertyName = StringTable.StringLookup.GetString(52812);
            this.settingsTotalColumn.Name = StringTable.StringLookup.Get(62104);
            this.settingsTotalColumn.ReadOnly = true;
            this.settingsTotalColumn.Width = 100;
            //
            // settingsAttributeColumn
            //
            this.settingsAttributeColumn.DataPropertyName = StringTable.StringLookup.GetString(40306);
            this.settingsAttributeColumn.Name = "settingsAttributeColumn";
            this.settingsAttributeColumn.ReadOnly = true;
            this.settingsAttributeColumn.Visible = false;
            this.settingsAttributeColumn.Width = 100;
            //
            // settingsNoteColumn
            //
            this.settingsNoteColumn.DataPropertyName = StringTable.StringLookup.GetString(40332);
            this.settingsNoteColumn.Name = "settingsNoteColumn";
            this.settingsNoteColumn.ReadOnly = true;
            this.settingsNoteColumn.Visible = false;
            this.settingsNoteColumn.Width = 100;
            //
            // settingsHeaderColumn
            //
            this.settingsHeaderColumn.DataPropertyName = StringTable.StringLookup.GetString(84304);
            this.settingsHeaderColumn.Name = "settingsHeaderColumn";
            this.settingsHeaderColumn.ReadOnly = true;
            this.settingsHeaderColumn.Visible = false;
            this.settingsHeaderColumn.Width = 100;
            //
            // settingsFooterColumn
            //
            this.settingsFooterColumn.DataPropertyName = StringTable.StringLookup.GetString(68416);
            this.settingsFooterColumn.Name = "settingsFooterColumn";
            this.settingsFooterColumn.ReadOnly = true;
            this.settingsFooterColumn.Visible = false;
            this.settingsFooterColumn.Width = 100;
            //
            // FileTimeGrid
            //
            this.FileTimeGrid.Location = new System.Drawing.Point(0, 0);
            this.FileTimeGrid.Size = new System.Drawing.Size(898, 526);
            this.FileTimeGrid.AllowUserToAddRows = false;
            this.FileTimeGrid.AllowUserToDeleteRows = false;
            this.FileTimeGrid.AllowUserToResizeRows = false;
            this.FileTimeGrid.AutoGenerateColumns = false;
            this.FileTimeGrid.BackgroundColor = System.Drawing.Color.White;
            this.FileTimeGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileTimeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FileTimeGrid.ColumnHeadersHeight = 21;
            this.FileTimeGrid.ReadOnly = true;
            this.FileTimeGrid.RowHeadersVisible = false;
            this.FileTimeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileTimeGrid.MultiSelect = true;
            this.FileTimeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileTimeGrid.Name = "FileTimeGrid";
            this.FileTimeGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.settingsSummaryColumn,
            this.settingsDetailColumn,
            this.settingsGroupColumn,
            this.settingsRowColumn,
            this.settingsCellColumn,
            this.settingsLinkColumn,
            this.settingsIconTwoColumn,
            NewHiddenColumn("Name", "Time"),
            NewHiddenColumn("Size", "Size_2"),
            NewHiddenColumn("Age", "SortOrder"),
            NewHiddenColumn("Time Group", "Time"),
            NewHiddenColumn("DataCell17", "Time")});
            this.FileTimeGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileTimeCellClick);
            this.FileTimeGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileTimeHeaderClick);
            this.FileTimeGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileTimeGridMouseDown);
            //
            // settingsSummaryColumn
            //
            this.settingsSummaryColumn.DataPropertyName = "Time";
            this.settingsSummaryColumn.Name = StringTable.StringLookup.Get(62354);
            this.settingsSummaryColumn.ReadOnly = true;
            this.settingsSummaryColumn.Width = 100;
            //
            // settingsDetailColumn
            //
            this.settingsDetailColumn.DataPropertyName = "FileCount";
            this.settingsDetailColumn.Name = StringTable.StringLookup.Get(62406);
            this.settingsDetailColumn.ReadOnly = true;
            this.settingsDetailColumn.Width = 100;
            //
            // settingsGroupColumn
            //
            this.settingsGroupColumn.DataPropertyName = "Size";
            this.settingsGroupColumn.Name = StringTable.StringLookup.Get(62456);
            this.settingsGroupColumn.ReadOnly = true;
            this.settingsGroupColumn.Width = 100;
            //
            // settingsRowColumn
            //
            this.settingsRowColumn.DataPropertyName = "SizeOnDisk";
            this.settingsRowColumn.Name = StringTable.StringLookup.Get(62504);
            this.settingsRowColumn.ReadOnly = true;
            this.settingsRowColumn.Width = 100;
            //
            // settingsCellColumn
            //
            this.settingsCellColumn.DataPropertyName = "Size_2";
            this.settingsCellColumn.Name = "settingsCellColumn";
            this.settingsCellColumn.ReadOnly = true;
            this.settingsCellColumn.Visible = false;
            this.settingsCellColumn.Width = 100;
            //
            // settingsLinkColumn
            //
            this.settingsLinkColumn.DataPropertyName = "SizeOnDisk_2";
            this.settingsLinkColumn.Name = "settingsLinkColumn";
            this.settingsLinkColumn.ReadOnly = true;
            this.settingsLinkColumn.Visible = false;
            this.settingsLinkColumn.Width = 100;
            //
            // settingsIconTwoColumn
            //
            this.settingsIconTwoColumn.DataPropertyName = "SortOrder";
            this.settingsIconTwoColumn.Name = "settingsIconTwoColumn";
            this.settingsIconTwoColumn.ReadOnly = true;
            this.settingsIconTwoColumn.Visible = false;
            this.settingsIconTwoColumn.Width = 100;
            //
            // FileOwnershipGrid
            //
            this.FileOwnershipGrid.Location = new System.Drawing.Point(0, 0);
            this.FileOwnershipGrid.Size = new System.Drawing.Size(898, 526);
            this.FileOwnershipGrid.AllowUserToAddRows = false;
            this.FileOwnershipGrid.AllowUserToDeleteRows = false;
            this.FileOwnershipGrid.AllowUserToResizeRows = false;
            this.FileOwnershipGrid.AutoGenerateColumns = false;
            this.FileOwnershipGrid.BackgroundColor = System.Drawing.Color.White;
            this.FileOwnershipGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileOwnershipGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FileOwnershipGrid.ColumnHeadersHeight = 21;
            this.FileOwnershipGrid.ReadOnly = true;
            this.FileOwnershipGrid.RowHeadersVisible = false;
            this.FileOwnershipGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FileOwnershipGrid.MultiSelect = true;
            this.FileOwnershipGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FileOwnershipGrid.Name = "FileOwnershipGrid";
            this.FileOwnershipGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ownerValueColumn,
            this.ownerTotalColumn,
            this.settingsSizeColumn,
            this.diskUsageColumn,
            this.settingsStatusTwoColumn,
            this.settingsTitleColumn,
            this.settingsSubtitleColumn,
            this.settingsCaptionColumn,
            NewHiddenColumn("colFilesCount", "FileCount"),
            NewHiddenColumn("colConvertedFileSize", "Size_2"),
            NewHiddenColumn("File Owner", "Owner"),
            NewHiddenColumn("Domain", "Domain")});
            this.FileOwnershipGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFileOwnershipCellClick);
            this.FileOwnershipGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFileOwnershipHeaderClick);
            this.FileOwnershipGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFileOwnershipGridMouseDown);
            //
            // ownerValueColumn
            //
            this.ownerValueColumn.DataPropertyName = "Owner";
            this.ownerValueColumn.Name = StringTable.StringLookup.Get(62764);
            this.ownerValueColumn.ReadOnly = true;
            this.ownerValueColumn.Width = 100;
            //
            // ownerTotalColumn
            //
            this.ownerTotalColumn.DataPropertyName = "Domain";
            this.ownerTotalColumn.Name = StringTable.StringLookup.Get(62814);
            this.ownerTotalColumn.ReadOnly = true;
            this.ownerTotalColumn.Width = 100;
            //
            // settingsSizeColumn
            //
            this.settingsSizeColumn.DataPropertyName = "FileCount";
            this.settingsSizeColumn.Name = StringTable.StringLookup.Get(62868);
            this.settingsSizeColumn.ReadOnly = true;
            this.settingsSizeColumn.Width = 100;
            //
            // diskUsageColumn
            //
            this.diskUsageColumn.DataPropertyName = "SizeOnDiskPercent";
            this.diskUsageColumn.Name = StringTable.StringLookup.Get(62916);
            this.diskUsageColumn.ReadOnly = true;
            this.diskUsageColumn.Width = 100;
            //
            // settingsStatusTwoColumn
            //
            this.settingsStatusTwoColumn.DataPropertyName = "SizeOnDisk";
            this.settingsStatusTwoColumn.Name = StringTable.StringLookup.Get(62972);
            this.settingsStatusTwoColumn.ReadOnly = true;
            this.settingsStatusTwoColumn.Width = 100;
            //
            // settingsTitleColumn
            //
            this.settingsTitleColumn.DataPropertyName = "Size";
            this.settingsTitleColumn.Name = StringTable.StringLookup.Get(63016);
            this.settingsTitleColumn.ReadOnly = true;
            this.settingsTitleColumn.Width = 100;
            //
            // settingsSubtitleColumn
            //
            this.settingsSubtitleColumn.DataPropertyName = "Size_2";
            this.settingsSubtitleColumn.Name = "settingsSubtitleColumn";
            this.settingsSubtitleColumn.ReadOnly = true;
            this.settingsSubtitleColumn.Visible = false;
            this.settingsSubtitleColumn.Width = 100;
            //
            // settingsCaptionColumn
            //
            this.settingsCaptionColumn.DataPropertyName = "SizeOnDisk_2";
            this.settingsCaptionColumn.Name = "settingsCaptionColumn";
            this.settingsCaptionColumn.ReadOnly = true;
            this.settingsCaptionColumn.Visible = false;
            this.settingsCaptionColumn.Width = 100;
            //
            // CustomTypesSummaryGrid
            //
            this.CustomTypesSummaryGrid.Location = new System.Drawing.Point(0, 0);
            this.CustomTypesSummaryGrid.Size = new System.Drawing.Size(898, 526);
            this.CustomTypesSummaryGrid.AllowUserToAddRows = false;
            this.CustomTypesSummaryGrid.AllowUserToDeleteRows = false;
            this.CustomTypesSummaryGrid.AllowUserToResizeRows = false;
            this.CustomTypesSummaryGrid.AutoGenerateColumns = false;
            this.CustomTypesSummaryGrid.BackgroundColor = System.Drawing.Color.White;
            this.CustomTypesSummaryGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CustomTypesSummaryGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CustomTypesSummaryGrid.ColumnHeadersHeight = 21;
            this.CustomTypesSummaryGrid.ReadOnly = true;
            this.CustomTypesSummaryGrid.RowHeadersVisible = false;
            this.CustomTypesSummaryGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.CustomTypesSummaryGrid.MultiSelect = true;
            this.CustomTypesSummaryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomTypesSummaryGrid.Name = "CustomTypesSummaryGrid";
            this.CustomTypesSummaryGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.settingsHintColumn,
            this.settingsLimitColumn,
            this.settingsOrderColumn,
            this.settingsWeightColumn,
            this.settingsScaleColumn,
            NewHiddenColumn("FileSizeOnDiskRaw", "FileSizeOnDiskRaw"),
            NewHiddenColumn("RawCustomSummaryType", "Filetype_Id"),
            NewHiddenColumn("colAvgFileSize", "FileSizeRaw"),
            NewHiddenColumn("colFileSizeMB", "FileSizeRaw"),
            NewHiddenColumn("File Type", "Text"),
            NewHiddenColumn("customType", "Filetype_Id"),
            NewHiddenColumn("Column1", "Text"),
            NewHiddenColumn("ColumnId", "Filetype_Id")});
            this.CustomTypesSummaryGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCustomTypeCellClick);
            this.CustomTypesSummaryGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnCustomTypesHeaderClick);
            this.CustomTypesSummaryGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnCustomTypesGridMouseDown);
            //
            // settingsHintColumn
            //
            this.settingsHintColumn.DataPropertyName = "Text";
            this.settingsHintColumn.Name = StringTable.StringLookup.Get(63088);
            this.settingsHintColumn.ReadOnly = true;
            this.settingsHintColumn.Width = 100;
            //
            // settingsLimitColumn
            //
            this.settingsLimitColumn.DataPropertyName = "NoOfFiles";
            this.settingsLimitColumn.Name = StringTable.StringLookup.Get(63134);
            this.settingsLimitColumn.ReadOnly = true;
            this.settingsLimitColumn.Width = 100;
            //
            // settingsOrderColumn
            //
            this.settingsOrderColumn.DataPropertyName = "FileSize";
            this.settingsOrderColumn.Name = StringTable.StringLookup.Get(63184);
            this.settingsOrderColumn.ReadOnly = true;
            this.settingsOrderColumn.Width = 100;
            //
            // settingsWeightColumn
            //
            this.settingsWeightColumn.DataPropertyName = "FileSizeOnDisk";
            this.settingsWeightColumn.Name = StringTable.StringLookup.Get(63230);
            this.settingsWeightColumn.ReadOnly = true;
            this.settingsWeightColumn.Width = 100;
            //
            // settingsScaleColumn
            //
            this.settingsScaleColumn.DataPropertyName = "FileSizeRaw";
            this.settingsScaleColumn.Name = "settingsScaleColumn";
            this.settingsScaleColumn.ReadOnly = true;
            this.settingsScaleColumn.Visible = false;
            this.settingsScaleColumn.Width = 100;
            //
            // FoldersSubFoldersGrid
            //
            this.FoldersSubFoldersGrid.Location = new System.Drawing.Point(0, 0);
            this.FoldersSubFoldersGrid.Size = new System.Drawing.Size(898, 526);
            this.FoldersSubFoldersGrid.AllowUserToAddRows = false;
            this.FoldersSubFoldersGrid.AllowUserToDeleteRows = false;
            this.FoldersSubFoldersGrid.AllowUserToResizeRows = false;
            this.FoldersSubFoldersGrid.AutoGenerateColumns = false;
            this.FoldersSubFoldersGrid.BackgroundColor = System.Drawing.Color.White;
            this.FoldersSubFoldersGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FoldersSubFoldersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.FoldersSubFoldersGrid.ColumnHeadersHeight = 21;
            this.FoldersSubFoldersGrid.ReadOnly = true;
            this.FoldersSubFoldersGrid.RowHeadersVisible = false;
            this.FoldersSubFoldersGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.FoldersSubFoldersGrid.MultiSelect = true;
            this.FoldersSubFoldersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FoldersSubFoldersGrid.Name = "FoldersSubFoldersGrid";
            this.FoldersSubFoldersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.folderNameColumn,
            this.folderPathColumn,
            this.settingsBarColumn,
            this.folderSizeColumn,
            this.folderUsageColumn,
            this.folderDepthColumn,
            this.folderTypeColumn,
            this.folderDateColumn,
            this.folderOwnerColumn,
            this.folderAttributesColumn,
            NewHiddenColumn("Name", "FNI"),
            NewHiddenColumn("Size", "FSLB"),
            NewHiddenColumn("Folder Path", "FNI")});
            this.FoldersSubFoldersGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnFoldersCellClick);
            this.FoldersSubFoldersGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnFoldersGridHeaderClick);
            this.FoldersSubFoldersGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFoldersGridMouseDown);
            this.FoldersSubFoldersGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnFoldersGridMouseUp);
            //
            // folderNameColumn
            //
            this.folderNameColumn.DataPropertyName = "FND";
            this.folderNameColumn.Name = StringTable.StringLookup.Get(63304);
            this.folderNameColumn.ReadOnly = true;
            this.folderNameColumn.Width = 160;
            //
            // folderPathColumn
            //
            this.folderPathColumn.DataPropertyName = "FNI";
            this.folderPathColumn.Name = StringTable.StringLookup.Get(39886);
            this.folderPathColumn.ReadOnly = true;
            this.folderPathColumn.Width = 240;
            //
            // settingsBarColumn
            //
            this.settingsBarColumn.DataPropertyName = "%";
            this.settingsBarColumn.Name = StringTable.StringLookup.Get(63322);
            this.settingsBarColumn.ReadOnly = true;
            this.settingsBarColumn.Width = 80;
            //
            // folderSizeColumn
            //
            this.folderSizeColumn.DataPropertyName = "FSL";
            this.folderSizeColumn.Name = StringTable.StringLookup.Get(63362);
            this.folderSizeColumn.ReadOnly = true;
            this.folderSizeColumn.Width = 80;
            //
            // folderUsageColumn
            //
            this.folderUsageColumn.DataPropertyName = "FSOD";
            this.folderUsageColumn.Name = StringTable.StringLookup.Get(63380);
            this.folderUsageColumn.ReadOnly = true;
            this.folderUsageColumn.Width = 80;
            //
            // folderDepthColumn
            //
            this.folderDepthColumn.DataPropertyName = "NOF";
            this.folderDepthColumn.Name = StringTable.StringLookup.Get(63410);
            this.folderDepthColumn.ReadOnly = true;
            this.folderDepthColumn.Width = 60;
            //
            // folderTypeColumn
            //
            this.folderTypeColumn.DataPropertyName = "NOFD";
            this.folderTypeColumn.Name = StringTable.StringLookup.Get(63430);
            this.folderTypeColumn.ReadOnly = true;
            this.folderTypeColumn.Width = 60;
            //
            // folderDateColumn
            //
            this.folderDateColumn.DataPropertyName = "LM";
            this.folderDateColumn.Name = StringTable.StringLookup.Get(63454);
            this.folderDateColumn.ReadOnly = true;
            this.folderDateColumn.Visible = false;
            this.folderDateColumn.Width = 120;
            //
            // folderOwnerColumn
            //
            this.folderOwnerColumn.DataPropertyName = "FSLB";
            this.folderOwnerColumn.Name = "folderOwnerColumn";
            this.folderOwnerColumn.ReadOnly = true;
            this.folderOwnerColumn.Visible = false;
            this.folderOwnerColumn.Width = 100;
            //
            // folderAttributesColumn
            //
            this.folderAttributesColumn.DataPropertyName = "FSODB";
            this.folderAttributesColumn.Name = "folderAttributesColumn";
            this.folderAttributesColumn.ReadOnly = true;
            this.folderAttributesColumn.Visible = false;
            this.folderAttributesColumn.Width = 100;
            //
            // split distances (set after the children are in place)
            //
            this.MainSplitContainer.SplitterDistance = 296;
            this.MainSplitContainer.SplitterWidth = 4;
            this.EmptyScreenSplitContainer.SplitterDistance = 385;
            this.EmptyScreenSplitContainer.SplitterWidth = 1;
            //
            // FileExplorerContextMenu
            //
            this.FileExplorerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExplorerItemOne,
            this.ExplorerItemTwo,
            this.ExplorerItemThree,
            this.ExplorerItemFour,
            this.ExplorerItemFive,
            this.renameItem,
            this.ExplorerItemSix,
            this.compressItem,
            this.expandItem,
            this.collapseItem,
            this.selectAllItem,
            this.ExplorerItemSeven,
            this.cutItem,
            this.ExplorerItemEight});
            this.FileExplorerContextMenu.Name = "FileExplorerContextMenu";
            this.ExplorerItemOne.Name = "ExplorerItemOne";
            this.ExplorerItemOne.Click += new System.EventHandler(this.OnOpenFileClick);
            this.ExplorerItemTwo.Name = "ExplorerItemTwo";
            this.ExplorerItemTwo.Click += new System.EventHandler(this.OnNewFolderClick);
            this.ExplorerItemThree.Name = "ExplorerItemThree";
            this.ExplorerItemThree.Click += new System.EventHandler(this.OnOpenWithClick);
            this.ExplorerItemFour.Name = "ExplorerItemFour";
            this.ExplorerItemFour.Click += new System.EventHandler(this.OnRunAsAdministratorClick);
            this.ExplorerItemFive.Name = "ExplorerItemFive";
            this.ExplorerItemFive.Click += new System.EventHandler(this.OnOpenCommandPromptClick);
            this.renameItem.Name = "renameItem";
            this.renameItem.Click += new System.EventHandler(this.OnRenameFileClick);
            this.ExplorerItemSix.Name = "ExplorerItemSix";
            this.ExplorerItemSix.Click += new System.EventHandler(this.ShowSelectedFileProperties);
            this.compressItem.Name = "compressItem";
            this.compressItem.Click += new System.EventHandler(this.TV_RM_CompressSelected_Click);
            this.expandItem.Name = "expandItem";
            this.expandItem.Click += new System.EventHandler(this.OnTrackedActionThreeClick);
            this.collapseItem.Name = "collapseItem";
            this.collapseItem.Click += new System.EventHandler(this.OnTrackedActionFourClick);
            this.selectAllItem.Name = "selectAllItem";
            this.selectAllItem.Click += new System.EventHandler(this.SelectAllRows);
            this.ExplorerItemSeven.Name = "ExplorerItemSeven";
            this.ExplorerItemSeven.Click += new System.EventHandler(this.OnTrackedActionTwoClick);
            this.cutItem.Name = "cutItem";
            this.cutItem.Click += new System.EventHandler(this.OnTrackedActionOneClick);
            this.ExplorerItemEight.Name = "ExplorerItemEight";
            this.ExplorerItemEight.Click += new System.EventHandler(this.OnSearchSubfoldersClick);
            //
            // DetailsContextMenu
            //
            this.DetailsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.treeExpandItem});
            this.DetailsContextMenu.Name = "DetailsContextMenu";
            this.treeExpandItem.Name = "treeExpandItem";
            this.treeExpandItem.Click += new System.EventHandler(this.ShowFilesByCategory);
            //
            // ExplorerContextMenu
            //
            this.ExplorerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AttributesItemOne,
            this.AttributesItemTwo,
            this.AttributesItemThree,
            this.AttributesItemFour,
            this.AttributesItemFive,
            this.AttributesItemSix,
            this.AttributesItemSeven});
            this.ExplorerContextMenu.Name = "ExplorerContextMenu";
            this.AttributesItemOne.Name = "AttributesItemOne";
            this.AttributesItemOne.Click += new System.EventHandler(this.ShowAllFilesInFolder);
            this.AttributesItemTwo.Name = "AttributesItemTwo";
            this.AttributesItemTwo.Click += new System.EventHandler(this.NavigateToFolder);
            this.AttributesItemThree.Name = "AttributesItemThree";
            this.AttributesItemThree.Click += new System.EventHandler(this.NavigateToParentFolder);
            this.AttributesItemFour.Name = "AttributesItemFour";
            this.AttributesItemFour.Click += new System.EventHandler(this.OpenFolderInShell);
            this.AttributesItemFive.Name = "AttributesItemFive";
            this.AttributesItemFive.Click += new System.EventHandler(this.OpenCommandPromptHere);
            this.AttributesItemSix.Name = "AttributesItemSix";
            this.AttributesItemSix.Click += new System.EventHandler(this.CopyFolderPathsToClipboard);
            this.AttributesItemSeven.Name = "AttributesItemSeven";
            this.AttributesItemSeven.Click += new System.EventHandler(this.ShowFolderProperties);
            //
            // PanelContextMenu
            //
            this.PanelContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GridMenuItem,
            this.folderOpenItem,
            this.folderRenameItem,
            this.folderPropertiesItem,
            this.folderCopyPathItem,
            this.folderCompressItem,
            this.folderSendToItem,
            this.folderSelectAllItem,
            this.folderCutItem});
            this.PanelContextMenu.Name = "PanelContextMenu";
            this.GridMenuItem.Name = "GridMenuItem";
            this.GridMenuItem.Click += new System.EventHandler(this.OpenTreeNodeInShell);
            this.folderOpenItem.Name = "folderOpenItem";
            this.folderOpenItem.Click += new System.EventHandler(this.OpenFolderInExplorer);
            this.folderRenameItem.Name = "folderRenameItem";
            this.folderRenameItem.Click += new System.EventHandler(this.RunSelectedPathAnalysis);
            this.folderPropertiesItem.Name = "folderPropertiesItem";
            this.folderPropertiesItem.Click += new System.EventHandler(this.ShowAllFilesRecursive);
            this.folderCopyPathItem.Name = "folderCopyPathItem";
            this.folderCopyPathItem.Click += new System.EventHandler(this.ShowJunkFiles);
            this.folderCompressItem.Name = "folderCompressItem";
            this.folderCompressItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExplorerOpenMenuItem,
            this.ExplorerDeleteMenuItem,
            this.ExplorerRenameMenuItem});
            this.ExplorerOpenMenuItem.Name = "ExplorerOpenMenuItem";
            this.ExplorerOpenMenuItem.Click += new System.EventHandler(this.ShowDuplicateFilesSetOne);
            this.ExplorerDeleteMenuItem.Name = "ExplorerDeleteMenuItem";
            this.ExplorerDeleteMenuItem.Click += new System.EventHandler(this.ShowDuplicateFilesSetTwo);
            this.ExplorerRenameMenuItem.Name = "ExplorerRenameMenuItem";
            this.ExplorerRenameMenuItem.Click += new System.EventHandler(this.ShowDuplicateFilesSetThree);
            this.folderSendToItem.Name = "folderSendToItem";
            this.folderSendToItem.Click += new System.EventHandler(this.RemoveSelectedTreeNode);
            this.folderSelectAllItem.Name = "folderSelectAllItem";
            this.folderSelectAllItem.Click += new System.EventHandler(this.DeleteSelectedFolder);
            this.folderCutItem.Name = "folderCutItem";
            this.folderCutItem.Click += new System.EventHandler(this.ShowSelectedNodeProperties);
            //
            // chartContextMenu
            //
            this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.FileExplorerMenuItem,
            this.AttributesMenuItem,
            this.BoldViewMenuItem,
            this.FileDateMenuItem});
            this.chartContextMenu.Name = "chartContextMenu";
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Click += new System.EventHandler(this.ConvertGridSizesToDisplayUnit);
            this.FileExplorerMenuItem.Name = "FileExplorerMenuItem";
            this.FileExplorerMenuItem.Click += new System.EventHandler(this.ConvertGridSizesToDisplayUnit2);
            this.AttributesMenuItem.Name = "AttributesMenuItem";
            this.AttributesMenuItem.Click += new System.EventHandler(this.FileTypesTabIndexChanged);
            this.BoldViewMenuItem.Name = "BoldViewMenuItem";
            this.BoldViewMenuItem.Click += new System.EventHandler(this.OnViewMenuOpening);
            this.FileDateMenuItem.Name = "FileDateMenuItem";
            this.FileDateMenuItem.Click += new System.EventHandler(this.ConvertGridSizeUnits);
            //
            // diskContextMenu
            //
            this.diskContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SortByNameMenuItem,
            this.SortBySizeMenuItem,
            this.SortByDateMenuItem,
            this.SortByOwnerMenuItem,
            this.ExpandAllMenuItem,
            this.CollapseAllMenuItem,
            this.SelectAllMenuItem,
            this.InvertSelectionMenuItem,
            this.ShowHiddenMenuItem,
            this.ShowSystemMenuItem,
            this.RefreshMenuItem,
            this.PropertiesMenuItem,
            this.ExportMenuItem});
            this.diskContextMenu.Name = "diskContextMenu";
            this.SortByNameMenuItem.Name = "SortByNameMenuItem";
            this.SortByNameMenuItem.Click += new System.EventHandler(this.folderTreeView_AfterSelect);
            this.SortBySizeMenuItem.Name = "SortBySizeMenuItem";
            this.SortBySizeMenuItem.Click += new System.EventHandler(this.FileViewer_Click);
            this.SortByDateMenuItem.Name = "SortByDateMenuItem";
            this.SortByDateMenuItem.Click += new System.EventHandler(this.OnOldestFilesClick);
            this.SortByOwnerMenuItem.Name = "SortByOwnerMenuItem";
            this.SortByOwnerMenuItem.Click += new System.EventHandler(this.compressedFilesLabel_LinkClicked);
            this.ExpandAllMenuItem.Name = "ExpandAllMenuItem";
            this.ExpandAllMenuItem.Click += new System.EventHandler(this.unnecessaryFilesLabel_LinkClicked);
            this.CollapseAllMenuItem.Name = "CollapseAllMenuItem";
            this.CollapseAllMenuItem.Click += new System.EventHandler(this.zeroSizeFilesLabel_LinkClicked);
            this.SelectAllMenuItem.Name = "SelectAllMenuItem";
            this.SelectAllMenuItem.Click += new System.EventHandler(this.temporaryFilesLabel_LinkClicked);
            this.InvertSelectionMenuItem.Name = "InvertSelectionMenuItem";
            this.InvertSelectionMenuItem.Click += new System.EventHandler(this.OnInternetCacheFilesClick);
            this.ShowHiddenMenuItem.Name = "ShowHiddenMenuItem";
            this.ShowHiddenMenuItem.Click += new System.EventHandler(this.imageFilesLabel_LinkClicked);
            this.ShowSystemMenuItem.Name = "ShowSystemMenuItem";
            this.ShowSystemMenuItem.Click += new System.EventHandler(this.audioFilesLabel_LinkClicked);
            this.RefreshMenuItem.Name = "RefreshMenuItem";
            this.RefreshMenuItem.Click += new System.EventHandler(this.videoFilesLabel_LinkClicked);
            this.PropertiesMenuItem.Name = "PropertiesMenuItem";
            this.PropertiesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diskExportItem,
            this.diskReportItem,
            this.diskHistoryItem});
            this.diskExportItem.Name = "diskExportItem";
            this.diskExportItem.Click += new System.EventHandler(this.duplicateFilesLabel_LinkClicked);
            this.diskReportItem.Name = "diskReportItem";
            this.diskReportItem.Click += new System.EventHandler(this.duplicateFilesSizeLabel_LinkClicked);
            this.diskHistoryItem.Name = "diskHistoryItem";
            this.diskHistoryItem.Click += new System.EventHandler(this.OnDuplicateFilesClick);
            this.ExportMenuItem.Name = "ExportMenuItem";
            this.ExportMenuItem.Click += new System.EventHandler(this.OnCustomTypesReportClick);
            //
            // overViewGridcontextMenuStrip
            //
            this.overViewGridcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingsMenuItem,
            this.LanguageMenuItem,
            this.AboutMenuItem});
            this.overViewGridcontextMenuStrip.Name = "overViewGridcontextMenuStrip";
            this.SettingsMenuItem.Name = "SettingsMenuItem";
            this.SettingsMenuItem.Click += new System.EventHandler(this.OpenOverviewFile);
            this.LanguageMenuItem.Name = "LanguageMenuItem";
            this.LanguageMenuItem.Click += new System.EventHandler(this.open_Click);
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Click += new System.EventHandler(this.DeleteOverviewFiles);
            //
            // dropContextMenu
            //
            this.dropContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewMenuItem,
            this.HelpMenuItem});
            this.dropContextMenu.Name = "dropContextMenu";
            this.ViewMenuItem.Name = "ViewMenuItem";
            this.ViewMenuItem.Click += new System.EventHandler(this.OnFolderBrowserSelectionChanged);
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Click += new System.EventHandler(this.ForwardEventHandler);
            //
            // NotifyIconContextMenu
            //
            this.NotifyIconContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayShowItem,
            this.traySeparator,
            this.trayExitItem});
            this.NotifyIconContextMenu.Name = "NotifyIconContextMenu";
            this.trayShowItem.Name = "trayShowItem";
            this.trayShowItem.Click += new System.EventHandler(this.OnRelaunchClicked);
            this.traySeparator.Name = "traySeparator";
            this.trayExitItem.Name = "trayExitItem";
            this.trayExitItem.Click += new System.EventHandler(this.OnFormClosing);
            //
            // trayContextMenu
            //
            this.trayContextMenu.Name = "trayContextMenu";
            this.trayContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnHelpMenuItemClicked);
            //
            // languageContextMenu
            //
            this.languageContextMenu.Name = "languageContextMenu";
            this.languageContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnLanguageMenuItemClicked);
            //
            // viewDropDown (the hidden view strip; no caption or handler in the code)
            //
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDropDown});
            this.viewDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewDetailsItem,
            this.viewIconsItem,
            this.viewTilesItem,
            this.viewListItem});
            this.viewDropDown.Name = "viewDropDown";
            this.viewDetailsItem.Name = "viewDetailsItem";
            this.viewIconsItem.Name = "viewIconsItem";
            this.viewTilesItem.Name = "viewTilesItem";
            this.viewListItem.Name = "viewListItem";
            //
            // trayIcon
            //
            this.trayIcon.ContextMenuStrip = this.NotifyIconContextMenu;
            this.trayIcon.Icon = global::DiskAnalyzerPro.Properties.Resources.dapnewtrue1;
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnLaunchAndRefreshEvent);
            this.trayIcon.BalloonTipClicked += new System.EventHandler(this.HandleLaunchAndRefresh);
            //
            // scanWorker: the licence re-check, run at start and on every RefreshTimer tick
            //
            this.scanWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckLicenseOnline);
            this.scanWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnNoOpEvent2);
            this.scanWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnNoOpEvent1);
            //
            // folderWorker: the update check (argument true = say so when up to date)
            //
            this.folderWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckForUpdatesWorker);
            this.folderWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnNoOpEvent4);
            this.folderWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnUpdateCheckCompleted);
            //
            // backgroundLoader: the utility-kit list, fetched once the form has loaded
            //
            this.backgroundLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckForUpdates);
            this.backgroundLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnNoOpEvent3);
            //
            // RefreshTimer: InitializeDAPComponents sets its interval and subscribes Elapsed
            // (OnUpdateTimerElapsed); the licence check turns it on.
            //
            //
            // mainBorder: the title bar and border, under every other control
            //
            this.mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBorder.Location = new System.Drawing.Point(0, 0);
            this.mainBorder.Name = "mainBorder";
            this.mainBorder.Size = new System.Drawing.Size(1217, 704);
            // The tab buttons, the last-search labels and the language link sit on the title bar;
            // the border's title image ends where the tab buttons start.
            this.mainBorder.lblAppTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.mainBorder.lblAppTitle.Size = new System.Drawing.Size(188, 33);
            this.mainBorder.pnl_header.Controls.Add(this.ContentPanel16);
            this.mainBorder.pnl_header.Controls.Add(this.HeadingLabel);
            this.mainBorder.pnl_header.Controls.Add(this.RegistryValueLabel);
            this.mainBorder.pnl_header.Controls.Add(this.ProgressLabel);
            this.mainBorder.pnl_header.Controls.Add(this.lnkLanguage);
            this.mainBorder.pnl_header.Controls.Add(this.lnkLanguage2);
            //
            // DAPForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1217, 704);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.TitleBtn);
            this.Controls.Add(this.FirstTabPanel);
            this.Controls.Add(this.SecondTabPanel);
            this.Controls.Add(this.LastTabPanel);
            this.Controls.Add(this.logoImage);
            this.Controls.Add(this.MainSplitContainer);
            this.Controls.Add(this.chartPanel);
            this.Controls.Add(this.mainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::DiskAnalyzerPro.Properties.Resources.dapnewtrue1;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "DAPForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.ResumeLayout(false);
            this.EmptyScreenSplitContainer.Panel1.ResumeLayout(false);
            this.EmptyScreenSplitContainer.Panel2.ResumeLayout(false);
            this.EmptyScreenSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DriveListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverviewLegendGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OverviewFilesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileExplorerGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attributesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileSizeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileDateGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTimeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileOwnershipGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomTypesSummaryGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FoldersSubFoldersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RefreshTimer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A hidden column under a name the code reads (Columns["..."], Cells["..."]), bound to the
        /// data column that holds that value.
        /// </summary>
        private static System.Windows.Forms.DataGridViewTextBoxColumn NewHiddenColumn(string name, string dataPropertyName)
        {
            System.Windows.Forms.DataGridViewTextBoxColumn column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = dataPropertyName;
            column.ReadOnly = true;
            column.Visible = false;
            return column;
        }
    }
}
