/*
 * Declares the state, child-control fields and native-function imports for the main disk analysis
 * window, a partial WinForms Form whose other parts supply its behaviour. Per-instance fields hold
 * the selected path, result tables, helper dialogs, view flags and window geometry. A few static
 * fields (two column lists, a session counter, two icon lists and a compression flag) are shared
 * by every instance of the form. Threads can meet here: three BackgroundWorker fields and a
 * System.Timers.Timer sit beside a reader/writer lock and UI controls that may only be touched on
 * the thread that created them. The imported functions cover a connectivity check, emptying the
 * Recycle Bin, shell execution, desktop composition, network drive dialogs and MCI multimedia
 * commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DAPLibrary;

using DiskAnalyzerPro.Forms;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region Variables
        /// <summary>
        /// Because this is a public const, its text is copied into every assembly that reads it at
        /// compile time. A change only reaches those callers after they are rebuilt.
        /// </summary>
        public const string VideoAlias = "myScanVideo";
        private DiskDriveDetails diskDriveDetails;
        /// <summary>
        /// Starts as an empty string rather than null, so string members can be called on it before
        /// any path has been chosen.
        /// </summary>
        public string selectedPath = "";
        /// <summary>
        /// Null until a table is assigned. A DataTable tolerates concurrent readers, but writes
        /// from more than one thread must be synchronized, and dataLock is a lock that can provide
        /// this.
        /// </summary>
        public DataTable FileExplorerDT;
        private DataTable cachedDataTable;
        public DiskAnalyzerPro.Forms.frmSettings settingsForm;
        /// <summary>
        /// ReaderWriterLockSlim lets any number of threads hold the read lock at once but gives the
        /// write lock to one thread alone, with no readers. It is not reentrant by default, so a
        /// thread that asks again for a lock it already holds gets a LockRecursionException. Every
        /// Enter must be paired with an Exit, usually in a finally block, or other threads block
        /// forever.
        /// </summary>
        private ReaderWriterLockSlim dataLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Static, so one list is shared by every DAPForm instance and outlives any single window.
        /// List&lt;T&gt; is not synchronized, so it should only be changed from one thread at a
        /// time.
        /// </summary>
        public static List<string> FileExpShownCol = new List<string>();
        public static List<string> FoldersSubFoldersShownCol = new List<string>();
        /// <summary>
        /// Static and shared across instances, starting at 1. A plain ++ on an int is not atomic,
        /// so increments from several threads at once would need Interlocked.Increment to avoid
        /// lost updates.
        /// </summary>
        private static int sessionCounter = 1;
        public frmShowTransDialog oShowProgressTrans;
        public DiskAnalyzerPro.Forms.frmProgressBar progressForm;
        public System.Drawing.PieChart.PieChartControl m_panelDrawing;
        internal WaitScreen waitScreen;
        public ASP.UserControls.ucUtilityKit oUtilityKit;
        private DiskAnalyzerPro.Forms.frmUtilitiesKit UtilitiesKitForm;
        /// <summary>
        /// These three flags are independent public bools, and nothing in their declarations keeps
        /// more than one of them from being true at once.
        /// </summary>
        public bool isViewSelected;
        public bool isHomeSelected;
        public bool isToolsSelected;
        /// <summary>
        /// Static, so the value set by one form instance is seen by all others and persists after a
        /// window closes. It defaults to false.
        /// </summary>
        public static bool b_deleteAfterCompression;
        /// <summary>
        /// Defaults to 0 until assigned. Integer division by it before then would throw
        /// DivideByZeroException.
        /// </summary>
        private int dpiScale;
        public DiskAnalyzerPro.UserControls.MainScreenImage uc_emptyScreenImage;
        public bool bIsMaximized = false;
        public string treeViewPrefix;
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread unless its
        /// SynchronizingObject is set. Handlers that touch controls must marshal back with Invoke
        /// or BeginInvoke. The timer holds resources until it is disposed.
        /// </summary>
        internal System.Timers.Timer RefreshTimer;
        /// <summary>
        /// Size and Point are value types, so both fields start at zero width, height and
        /// coordinates until a value is stored.
        /// </summary>
        private Size cachedSize;
        private Point cachedLocation;
        private bool isResizing = false;
        private DiskAnalyzerPro.Forms.frmUpdateOffer_PR prUpdateOfferDialog;
        private DiskAnalyzerPro.Forms.frmUpdateOffer_AIP aipUpdateOffer;
        private DiskAnalyzerPro.Forms.frmUpdateOffer_ASP aspUpdateOffer;
        private DiskAnalyzerPro.Forms.OfferDownloadProgress downloadProgressForm;
        private BackgroundWorker installWorker;
        #endregion

        /// <summary>
        /// Field initializers run before the constructor body. Each form instance therefore gets
        /// its own cUtils before any constructor code can use it.
        /// </summary>
        public cUtils oUtils = new cUtils();

        public bool bSetminimizedToTray = false;
        public bool minimizedToTray = false;

        /// <summary>
        /// Static, so all form instances share these image lists. ImageList is a Component that
        /// holds native image handles and releases them through Dispose.
        /// </summary>
        private static ImageList treeIcons;
        private static ImageList listIcons;

        public bool m_aeroEnabled;
        private bool isInitialized = false;
        /// <summary>
        /// A readonly field of the struct type Size can only be set during construction. Readers
        /// receive a copy, so changing that copy never alters the stored value. For example,
        /// WinSize.Width is 1217 and WinSize.Height is 704.
        /// </summary>
        public readonly System.Drawing.Size WinSize = new System.Drawing.Size(1217, 704);
        private bool IsScanningAvi;

        /// <summary>
        /// Both arrays are null until assigned, and nothing in their declarations ties their
        /// lengths together. Code that indexes both with the same index relies on them having equal
        /// length.
        /// </summary>
        private decimal[] columnWidths;
        private string[] columnNames;

        /// <summary>
        /// Stays null until an IContainer is assigned, so any code that disposes it has to check
        /// for null first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Controls
        /// <summary>
        /// Every control field below belongs to the thread that created the form and must only be
        /// read or changed on that thread. Background code has to reach them through Invoke or
        /// BeginInvoke.
        /// </summary>
        private Panel homePanel;
        private TabPage summaryTab;
        private Panel ContentPanel01;
        private RadioButton summaryAllRadio;
        private RadioButton summaryTopRadio;
        private RadioButton fileExplorerRadio;
        private Label summaryLabel;
        private Panel extensionsPanel;
        private TabPage fileTypesTab;
        private Panel ContentPanel02;
        private DataGridView fileTypesGrid;
        private Panel ContentPanel03;
        private Label FileCountCaption;
        private TabPage attributesTab;
        private Panel ContentPanel04;
        private Panel ContentPanel05;
        private Panel ContentPanel06;
        public DataGridView attributesGrid;
        private TabPage fileSizeTab;
        private Panel ContentPanel07;
        public DataGridView FileSizeGrid;
        private Panel ContentPanel08;
        private TabPage fileDateTab;
        private Panel fileDatePanel;
        public DataGridView FileDateGrid;
        private Panel ContentPanel09;
        private RadioButton createdDateRadio;
        private RadioButton fileDateBeforeRadio;
        private RadioButton dateDescendingRadio;
        private TabPage fileTimeTab;
        private Panel fileTimePanel;
        public DataGridView FileTimeGrid;
        private Panel ContentPanel10;
        private RadioButton fileTimeAllRadio;
        private RadioButton fileTimeBeforeRadio;
        private RadioButton fileTimeAfterRadio;
        private TabPage fileOwnershipTab;
        private Panel ContentPanel11;
        public DataGridView FileOwnershipGrid;
        private Panel ContentPanel12;
        private TabPage customTypesTab;
        private Panel ContentPanel13;
        public DataGridView CustomTypesSummaryGrid;
        private Panel ContentPanel14;
        private TabPage foldersTab;
        private Panel foldersPanel;
        public DataGridView FoldersSubFoldersGrid;
        private Panel ContentPanel15;
        private SplitContainer MainSplitContainer;
        private RadioButton foldersAllRadio;
        private RadioButton foldersTopRadio;
        private RadioButton foldersBottomRadio;
        private ContextMenuStrip FileExplorerContextMenu;
        private ToolStripMenuItem ExplorerItemOne;
        private ToolStripMenuItem ExplorerItemTwo;
        private ToolStripMenuItem ExplorerItemThree;
        private ToolStripMenuItem ExplorerItemFour;
        private ToolStripMenuItem ExplorerItemFive;
        private ToolStripMenuItem renameItem;
        private ToolStripMenuItem ExplorerItemSix;
        private ToolStripMenuItem compressItem;
        private ToolStripMenuItem expandItem;
        private ToolStripMenuItem collapseItem;
        private ToolStripMenuItem selectAllItem;
        private ToolStripMenuItem ExplorerItemSeven;
        private ToolStripMenuItem cutItem;
        private ToolStripMenuItem ExplorerItemEight;
        private ContextMenuStrip DetailsContextMenu;
        private ToolStripMenuItem treeExpandItem;
        private ContextMenuStrip ExplorerContextMenu;
        private ToolStripMenuItem AttributesItemOne;
        private ToolStripMenuItem AttributesItemTwo;
        private ToolStripMenuItem AttributesItemThree;
        private ToolStripMenuItem AttributesItemFour;
        private ToolStripMenuItem AttributesItemFive;
        private ToolStripMenuItem AttributesItemSix;
        private ToolStripMenuItem AttributesItemSeven;
        private ContextMenuStrip PanelContextMenu;
        private ToolStripMenuItem GridMenuItem;
        private ToolStripMenuItem folderOpenItem;
        private ToolStripMenuItem folderRenameItem;
        private ToolStripMenuItem folderPropertiesItem;
        private ToolStripMenuItem ExplorerOpenMenuItem;
        private ToolStripMenuItem ExplorerDeleteMenuItem;
        private ToolStripMenuItem ExplorerRenameMenuItem;
        private ToolStripMenuItem folderCopyPathItem;
        private ToolStripMenuItem folderCompressItem;
        private ToolStripMenuItem folderSendToItem;
        private ToolStripMenuItem folderSelectAllItem;
        private ToolStripMenuItem folderCutItem;
        /// <summary>
        /// Public, so code outside this form can reach the grid directly. The rule that controls
        /// are touched only on the UI thread applies to those callers too.
        /// </summary>
        public DataGridView FileExplorerGrid;
        public TabControl FileTypesTabControl;
        private ToolStrip mainToolStrip;
        private ToolStripDropDownButton viewDropDown;
        private ToolStripMenuItem viewDetailsItem;
        private ToolStripMenuItem viewIconsItem;
        private ToolStripMenuItem viewTilesItem;
        private ToolStripMenuItem viewListItem;
        /// <summary>
        /// BackgroundWorker runs DoWork on a thread-pool thread, so DoWork code must not touch
        /// controls directly. ProgressChanged and RunWorkerCompleted are raised through the
        /// synchronization context captured by RunWorkerAsync, which is the UI thread when the
        /// worker is started from it. Calling RunWorkerAsync while IsBusy is true throws
        /// InvalidOperationException.
        /// </summary>
        private BackgroundWorker scanWorker;
        /// <summary>
        /// Follows the same threading rules as scanWorker: its work runs off the UI thread, and
        /// completion is reported back on the starting thread's context.
        /// </summary>
        private BackgroundWorker folderWorker;
        private SplitContainer EmptyScreenSplitContainer;
        private Panel LeftPanel;
        private Panel AviHostPanel;
        public TreeView treeView1;
        private Label treeLabel;
        private PictureBox treeImage;
        private Panel ContentPanel16;
        private cMultiResButton FirstTabButton;
        private cMultiResButton ChartsBtn;
        private cMultiResButton OverviewBtn;
        private Panel FirstTabPanel;
        private cMultiResButton sidebarButton;
        private Panel SecondTabPanel;
        private cMultiResButton sidebarSaveButton;
        private Panel LastTabPanel;
        private cMultiResButton sidebarLoadButton;
        private cMultiResButton ScanBtn;
        /// <summary>
        /// Internal rather than private, so other types in this assembly can reach the button
        /// without going through the form's public surface.
        /// </summary>
        internal cMultiResButton StartSearchButton;
        private ContextMenuStrip trayContextMenu;
        /// <summary>
        /// A NotifyIcon stays in the notification area until its Visible property is set to false
        /// or it is disposed. Hiding or closing the form alone does not remove it.
        /// </summary>
        private NotifyIcon trayIcon;
        public ContextMenuStrip NotifyIconContextMenu;
        private ToolStripMenuItem trayShowItem;
        private ToolStripSeparator traySeparator;
        private ToolStripMenuItem trayExitItem;
        private ContextMenuStrip dropContextMenu;
        private ToolStripMenuItem ViewMenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private cMultiResButton TitleBtn;
        private Label DriveNameLabel;
        private Label pathLabel;
        private Panel statusPanel;
        private Label DriveFreeLabel;
        private Label DriveUsedLabel;
        private Label DriveTypeLabel;
        private Label DrivePathLabel;
        private Panel chartPanel;
        private Panel chartHeaderPanel;
        private cMultiResButton chartButton;
        private Panel legendPanel;
        private Panel ContentPanel17;
        private PictureBox legendIconOne;
        private PictureBox legendIconTwo;
        private PictureBox legendIconThree;
        private PictureBox legendIconFour;
        private ContextMenuStrip chartContextMenu;
        private ToolStripMenuItem FileMenuItem;
        private ToolStripMenuItem FileExplorerMenuItem;
        private ToolStripMenuItem AttributesMenuItem;
        private ToolStripMenuItem BoldViewMenuItem;
        private ToolStripMenuItem FileDateMenuItem;
        private cMultiResButton CompareBtn;
        private ContextMenuStrip diskContextMenu;
        private ToolStripMenuItem SortByNameMenuItem;
        private ToolStripMenuItem SortBySizeMenuItem;
        private ToolStripMenuItem SortByDateMenuItem;
        private ToolStripMenuItem SortByOwnerMenuItem;
        private ToolStripMenuItem ExpandAllMenuItem;
        private ToolStripMenuItem CollapseAllMenuItem;
        private ToolStripMenuItem SelectAllMenuItem;
        private ToolStripMenuItem InvertSelectionMenuItem;
        private ToolStripMenuItem ShowHiddenMenuItem;
        private ToolStripMenuItem ShowSystemMenuItem;
        private ToolStripMenuItem RefreshMenuItem;
        private ToolStripMenuItem PropertiesMenuItem;
        private ToolStripMenuItem diskExportItem;
        private ToolStripMenuItem diskReportItem;
        private ToolStripMenuItem diskHistoryItem;
        private ToolStripMenuItem ExportMenuItem;
        private cMultiResButton ReportBtn;
        private Panel toolbarPanel;
        private cMultiResButton ToolButton03;
        private cMultiResButton ToolButton04;
        private cMultiResButton ToolButton05;
        private cMultiResButton ToolButton06;
        private cMultiResButton ToolButton07;
        private cMultiResButton ToolButton08;
        private cMultiResButton ToolButton09;
        private PictureBox toolbarLogoImage;
        private DataGridViewTextBoxColumn fileNameColumn;
        private DataGridViewTextBoxColumn fileSizeColumn;
        private DataGridViewTextBoxColumn fileTypeColumn;
        private DataGridViewTextBoxColumn filePathColumn;
        private DataGridViewTextBoxColumn fileDateColumn;
        private DataGridViewTextBoxColumn fileAttributesColumn;
        private DataGridViewTextBoxColumn fileOwnerColumn;
        private DataGridViewTextBoxColumn fileCountColumn;
        private DataGridViewTextBoxColumn fileUsageColumn;
        private DataGridViewProgressColumn fileProgressColumn;
        private DataGridViewTextBoxColumn folderNameColumn;
        private DataGridViewTextBoxColumn folderSizeColumn;
        private DataGridViewTextBoxColumn folderPathColumn;
        private DataGridViewTextBoxColumn folderCountColumn;
        private DataGridViewTextBoxColumn folderDepthColumn;
        private DataGridViewTextBoxColumn folderDateColumn;
        private DataGridViewTextBoxColumn folderOwnerColumn;
        private DataGridViewTextBoxColumn folderTypeColumn;
        private DataGridViewTextBoxColumn folderAttributesColumn;
        private DataGridViewTextBoxColumn folderUsageColumn;
        private PictureBox folderIconImage;
        private PictureBox fileIconImage;
        private PictureBox driveIconImage;
        private PictureBox warningIconImage;
        private PictureBox infoIconImage;
        private DataGridView DriveListGrid;
        private PictureBox logoImage;
        private PictureBox bannerImage;
        private cMultiResButton PrevPageBtn;
        private cMultiResButton NextPageBtn;
        private cMultiResButton FirstPageBtn;
        private cMultiResButton LastPageBtn;
        private cMultiResButton RefreshBtn;
        private cMultiResButton StopBtn;
        private TabPage overviewTab;
        private Panel ContentPanel18;
        private Panel overviewGridPanel;
        private DataGridView overviewFoldersGrid;
        private Panel overviewFilesPanel;
        public DataGridView OverviewFilesGrid;
        private LinkLabel FirstLinkLabel;
        private PictureBox overviewIconImage;
        private Label NoticeLabel;
        private PictureBox overviewBannerImage;
        private ToolStripMenuItem SettingsMenuItem;
        private ToolStripMenuItem LanguageMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private PictureBox overviewChartImage;
        public ContextMenuStrip overViewGridcontextMenuStrip;
        private LinkLabel SecondLinkLabel;
        private PictureBox overviewArrowImage;
        private Panel ContentPanel19;
        private PictureBox overviewStepOneImage;
        private PictureBox overviewStepTwoImage;
        private PictureBox overviewStepThreeImage;
        private PictureBox overviewStepFourImage;
        private PictureBox overviewStepFiveImage;
        private Label AppTitleLabel;
        private PictureBox overviewDividerImage;
        private PictureBox overviewLogoImage;
        private PictureBox overviewCloseImage;
        public PictureBox picBoxEmptyPieChart;
        private ToolTip mainToolTip;
        private ToolTip scanToolTip;
        private ToolTip buttonToolTip;
        private ToolTip gridToolTip;
        private ToolTip chartToolTip;
        private ToolTip statusToolTip;
        private ToolTip diskToolTip;
        private DataGridViewTextBoxColumn diskNameColumn;
        private DataGridViewTextBoxColumn diskSizeColumn;
        private DataGridViewProgressColumn diskUsageColumn;
        private DataGridViewTextBoxColumn diskFreeColumn;
        private DataGridViewTextBoxColumn diskTypeColumn;
        private DataGridViewTextBoxColumn diskFileSystemColumn;
        private DataGridViewTextBoxColumn diskLabelColumn;
        private DataGridViewTextBoxColumn diskPathColumn;
        private DataGridViewTextBoxColumn overviewNameColumn;
        private DataGridViewTextBoxColumn overviewSizeColumn;
        private DataGridViewProgressColumn diskProgressColumn;
        private DataGridViewTextBoxColumn sizeValueColumn;
        private DataGridViewTextBoxColumn pathValueColumn;
        private DataGridViewTextBoxColumn dateValueColumn;
        private DataGridViewTextBoxColumn countValueColumn;
        private DataGridViewTextBoxColumn percentValueColumn;
        private DataGridViewTextBoxColumn ownerValueColumn;
        private DataGridViewTextBoxColumn typeValueColumn;
        private DataGridViewImageColumn iconColumn;
        private DataGridViewTextBoxColumn nameValueColumn;
        private DataGridViewProgressColumn progressValueColumn;
        private DataGridViewTextBoxColumn sizeTotalColumn;
        private DataGridViewTextBoxColumn pathTotalColumn;
        private DataGridViewTextBoxColumn dateTotalColumn;
        private DataGridViewImageColumn stateIconColumn;
        private DataGridViewTextBoxColumn countTotalColumn;
        private DataGridViewTextBoxColumn percentTotalColumn;
        private DataGridViewTextBoxColumn ownerTotalColumn;
        private DataGridViewTextBoxColumn typeTotalColumn;
        private DataGridViewTextBoxColumn attributeColumn;
        /// <summary>
        /// Typed as a TreeView despite its name, so its content is a collection of TreeNode objects
        /// in Nodes.
        /// </summary>
        public TreeView EmptyScreenPanel;
        private PictureBox emptyScreenImage;
        public cMultiResButton CustomSearchBtn;
        public cMultiResButton exportDiskRptBtn;
        public cMultiResButton saveAnalysisBtn;
        public cMultiResButton LoadAnalysisBtn;
        public cMultiResButton disconnectMappedDriveBtn;
        public cMultiResButton mapdriveBtn;
        public Label freeVersionLbl;
        private Panel ContentPanel20;
        private PictureBox freeVersionIcon;
        private PictureBox freeVersionBadge;
        private PictureBox upgradeIconImage;
        private PictureBox upgradeArrowImage;
        private DataGridViewImageColumn driveIconColumn;
        private DataGridViewTextBoxColumn driveLetterColumn;
        private DataGridViewTextBoxColumn driveLabelColumn;
        private DataGridViewDriveProgressColumn driveUsageColumn;
        private DataGridViewTextBoxColumn driveTotalColumn;
        private cMultiResButton LicenseBtn;
        private PictureBox mapDriveIcon;
        private PictureBox mapDriveStatusImage;
        private PictureBox disconnectIconImage;
        private PictureBox connectIconImage;
        private Panel ContentPanel21;
        private Label FolderCountCaption;
        private PictureBox mapDriveHelpIcon;
        private PictureBox mapDriveWarningIcon;
        private PictureBox mapDriveInfoIcon;
        private PictureBox mapDriveRefreshIcon;
        private Panel ContentPanel22;
        private Label TotalSizeCaption;
        private PictureBox diskInfoIcon;
        private PictureBox diskInfoBadge;
        private PictureBox diskInfoArrowImage;
        private PictureBox diskInfoDividerImage;
        private Panel ContentPanel23;
        private Label FreeSpaceCaption;
        private PictureBox diskInfoStepOneImage;
        private PictureBox diskInfoStepTwoImage;
        private PictureBox diskInfoStepThreeImage;
        private PictureBox diskInfoStepFourImage;
        private Panel ContentPanel24;
        private Label UsedSpaceCaption;
        private PictureBox cleanupIconImage;
        private PictureBox cleanupBadgeImage;
        private PictureBox cleanupArrowImage;
        private PictureBox cleanupDividerImage;
        private Panel ContentPanel25;
        private Label ScanTimeCaption;
        private PictureBox reportIconImage;
        private PictureBox reportBadgeImage;
        private PictureBox reportArrowImage;
        private PictureBox reportDividerImage;
        private Panel ContentPanel26;
        private Label ElapsedCaption;
        private PictureBox historyIconImage;
        private PictureBox historyBadgeImage;
        private PictureBox historyArrowImage;
        private PictureBox historyDividerImage;
        private Panel ContentPanel27;
        private Label ErrorCountCaption;
        private DataGridViewImageColumn settingsIconColumn;
        private DataGridViewTextBoxColumn settingsNameColumn;
        private DataGridViewProgressColumn settingsProgressColumn;
        private DataGridViewTextBoxColumn settingsValueColumn;
        private DataGridViewTextBoxColumn settingsUnitColumn;
        private DataGridViewTextBoxColumn settingsDefaultColumn;
        private DataGridViewTextBoxColumn settingsTypeColumn;
        private DataGridViewTextBoxColumn settingsStatusColumn;
        private DataGridViewTextBoxColumn settingsPathColumn;
        private DataGridViewTextBoxColumn settingsOwnerColumn;
        private DataGridViewTextBoxColumn settingsDateColumn;
        private DataGridViewTextBoxColumn settingsCountColumn;
        private DataGridViewTextBoxColumn settingsPercentColumn;
        private DataGridViewTextBoxColumn settingsTotalColumn;
        public DiskAnalyzerPro.UserControls.ucMainBorder mainBorder;
        private DataGridViewTextBoxColumn settingsAttributeColumn;
        private DataGridViewTextBoxColumn settingsNoteColumn;
        private DataGridViewProgressColumn settingsBarColumn;
        private DataGridViewTextBoxColumn settingsHeaderColumn;
        private DataGridViewTextBoxColumn settingsFooterColumn;
        private DataGridViewTextBoxColumn settingsSummaryColumn;
        private DataGridViewTextBoxColumn settingsDetailColumn;
        private DataGridViewTextBoxColumn settingsGroupColumn;
        private DataGridViewTextBoxColumn settingsRowColumn;
        private DataGridViewTextBoxColumn settingsCellColumn;
        private DataGridViewTextBoxColumn settingsLinkColumn;
        private DataGridViewTextBoxColumn settingsIconTwoColumn;
        private DataGridViewTextBoxColumn settingsSizeColumn;
        private DataGridViewTextBoxColumn settingsStatusTwoColumn;
        private DataGridViewTextBoxColumn settingsTitleColumn;
        private DataGridViewTextBoxColumn settingsSubtitleColumn;
        private DataGridViewTextBoxColumn settingsCaptionColumn;
        private DataGridViewTextBoxColumn settingsHintColumn;
        private DataGridViewTextBoxColumn settingsLimitColumn;
        private DataGridViewTextBoxColumn settingsOrderColumn;
        private DataGridViewTextBoxColumn settingsWeightColumn;
        private DataGridViewTextBoxColumn settingsScaleColumn;
        private Label ProgressLabel;
        private Label RegistryValueLabel;
        private Label HeadingLabel;
        public PictureBox AviPictureBox;
        public cMultiResButton UpgToProBtn;
        private cMultiResButton LanguageBtn;
        /// <summary>
        /// Another BackgroundWorker with the same rules as scanWorker. Its DoWork must not touch
        /// controls, and it cannot be restarted while still busy.
        /// </summary>
        private BackgroundWorker backgroundLoader;
        private ContextMenuStrip languageContextMenu;
        public LinkLabel lnkLanguage;
        public LinkLabel lnkLanguage2;
        #endregion

        /// <summary>
        /// These three string fields are null until assigned, unlike selectedPath, which starts as
        /// an empty string.
        /// </summary>
        private string folderBrowserSelectedPathValue;
        private string newFileNameValue;
        private string folderFullNameValue;

        #region DLL Imports

        /// <summary>
        /// Writes flags describing the connection through the ref argument and returns true when an
        /// Internet connection is reported. The second argument is reserved and must be 0.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        static extern bool InternetGetConnectedState(ref ConnectionFlags p0, int p1);

        /// <summary>
        /// Returns an HRESULT: 0 (S_OK) on success, a negative value on failure. A null root path
        /// targets the Recycle Bins on every drive. The ClearScope flags decide whether
        /// confirmation, progress and sound are shown.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, ClearScope dwFlags);

        /// <summary>
        /// The struct is passed by ref so the shell can write results, such as the instance or
        /// process handle, back into it. Its cbSize field must hold the marshalled size of the
        /// struct, or the call fails. A false return means the shell did not carry out the request.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx", CharSet = CharSet.Auto)]
        static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO p0);

        /// <summary>
        /// Returns an HRESULT, 0 on success, and writes a nonzero value into pfEnabled when desktop
        /// composition is on. On Windows 8 and later, composition is always reported as enabled.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

        /// <summary>
        /// Shows the dialog box that allows a user to connect a shared folder (network resource) over the network.
        /// </summary>
        /// <param name="hwnd">The handle to the owner window of the dialog box.</param>
        /// <param name="dwType">The type of resource to connect to.</param>
        /// <returns>0 if the function succeeds, otherwise an error code.</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Ansi)]
        private static extern int WNetConnectionDialog(IntPtr hwnd, int dwType);

        /// <summary>
        /// Returns a handle to the Windows desktop window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();

        /// <summary>
        /// Shows the dialog box for disconnecting a shared network folder.
        /// </summary>
        /// <param name="useDefaultBrowser">The handle to the owner window of the dialog box.</param>
        /// <param name="dwType">The type of resource the dialog box should show.</param>
        /// <returns>0 if the function succeeds, otherwise an error code.</returns>
        [DllImport("mpr.dll", CharSet = CharSet.Ansi)]
        private static extern int WNetDisconnectDialog(IntPtr useDefaultBrowser, int dwType);

        /// <summary>
        /// Sends a text command to the MCI subsystem. Any reply is written into buffer, up to
        /// bufferSize characters, and hwndCallback names a window for notify messages. A return of
        /// 0 means success; any other value is an MCI error code. With CharSet.Auto, strings
        /// marshal as Unicode on NT-based Windows, so buffer capacity and bufferSize both count
        /// characters.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern int mciSendString(string command, StringBuilder buffer, int bufferSize, IntPtr hwndCallback);

        /// <summary>
        /// Turns a nonzero code returned by mciSendString into readable text in errorText, writing
        /// at most errorTextSize characters. It returns nonzero when the code is recognized, so the
        /// pair is used by sending a command, then passing a failing result here to get a message.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern int mciGetErrorString(int errorCode, StringBuilder errorText, int errorTextSize);

        #endregion
    }
}
