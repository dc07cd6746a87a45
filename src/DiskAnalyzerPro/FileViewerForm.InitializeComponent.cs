/*
 * Builds the file viewer window: a toolbar, a header, a splitter with the filter panel on the left
 * and the file grid on the right, a status strip and the grid's context menu, each wired to a form
 * handler. Some controls also get alias fields, which InitializeComponent points at the same
 * objects. When a DataTable is bound, BindColumnsToSource uses gridColumnSource to link grid
 * columns to table columns by position. Each time the context menu opens, its export item takes
 * the export button's availability.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Designer part of the file viewer: builds the controls declared in FileViewerForm.cs and
    /// wires them to the handlers of the other FileViewerForm parts.
    /// </summary>
    public partial class FileViewerForm : Form
    {
        // The code reaches several controls under more than one name. Each name below is set in
        // InitializeComponent to the one control it stands for.

        /// <summary>The window border with its title bar; the same control as mainBorder.</summary>
        private ucMainBorder titleBar;

        /// <summary>Size filter "all sizes"; also reached as rbAll.</summary>
        private RadioButton scopeAllRadio;

        private RadioButton rbAll;

        /// <summary>Size filter "range" choice; the same control as scopeFolderRadio.</summary>
        private RadioButton dateFolderRadio;

        /// <summary>Attribute filter "all attributes"; also reached as chk_IncludeRefreshAll and
        /// rbAttributesAll.</summary>
        private CheckBox filterAllCheck;

        /// <summary>
        /// This is the same object as filterAllCheck, so checking it through this name also raises
        /// OnSelectAllCheckedChanged.
        /// </summary>
        private CheckBox chk_IncludeRefreshAll;

        private CheckBox rbAttributesAll;

        /// <summary>Attribute filter "Archive"; also reached as cbArchive and chkIncludeExts.</summary>
        private CheckBox hiddenCheckBox;

        private CheckBox cbArchive;

        private CheckBox chkIncludeExts;

        /// <summary>"From" label of the date range.</summary>
        private Label maxSizeLabel;

        /// <summary>Context menu "select none"; switched against RowActionMenuItem (select all).</summary>
        private ToolStripMenuItem SelectNoneMenuItem;

        /// <summary>
        /// The four "More" submenu actions start here; each has its own Click handler.
        /// </summary>
        private ToolStripMenuItem copyToItem;

        private ToolStripMenuItem moveToItem;

        private ToolStripMenuItem compressItem;

        private ToolStripMenuItem runAsAdminItem;

        private ToolStripButton filterToggleButton;

        /// <summary>
        /// Sorting is programmatic, so the column is sorted through OnColumnHeaderClick.
        /// </summary>
        private DataGridViewTextBoxColumn sizeOnDiskColumn;

        /// <summary>
        /// Hidden column named by cConstants; it is bound to table column 9, the size in bytes.
        /// </summary>
        private DataGridViewTextBoxColumn logicalSizeColumn;

        /// <summary>
        /// Hidden column named by cConstants; it is bound to table column 10, the size on disk in
        /// bytes.
        /// </summary>
        private DataGridViewTextBoxColumn physicalSizeColumn;

        /// <summary>
        /// Every viewer table has the same eleven columns in the same order (name, folder, type,
        /// size, size on disk, modified, attributes, created, accessed, size in bytes, size on disk
        /// in bytes), but the producers name them differently. Entry i is the table column shown in
        /// grid column i.
        /// </summary>
        private static readonly int[] gridColumnSource = new int[] { 0, 3, 1, 2, 4, 5, 7, 8, 6, 2, 9, 10 };

        /// <summary>The user's documents folder, used for rows whose folder is a display name.</summary>
        private string UserDocPathStringFV = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>The help file beside the program, opened by the Help button.</summary>
        private string reportFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is read again on every access and never cached.
                return cGlobalSettings.GetHelpChmFileName();
            }
        }

        /// <summary>
        /// The alias fields are assigned right after the controls are built, so they hold the live
        /// objects rather than null. Layout stays suspended until every property is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.mainBorder = new ucMainBorder();
            this.iconPictureBox = new PictureBox();
            this.mainToolStrip = new ToolStrip();
            this.openButton = new ToolStripButton();
            this.refreshButton = new ToolStripButton();
            this.filterToggleButton = new ToolStripButton();
            this.ExportReportBtn = new ToolStripButton();
            this.helpButton = new ToolStripButton();
            this.closeToolButton = new ToolStripButton();
            this.headerPanel = new Panel();
            this.FVHeaderLabel = new Label();
            this.contentSplitter = new SplitContainer();
            this.filterPanel = new Panel();
            this.filterLabel = new Label();
            this.searchGroupBox = new GroupBox();
            this.fileCountLabel = new Label();
            this.nameFilterTextBox = new TextBox();
            this.typeLabel = new Label();
            this.FileTypeTextBox = new TextBox();
            this.pathLabel = new Label();
            this.FilePathTextBox = new TextBox();
            this.browseButton = new cMultiResButton();
            this.sortGroupBox = new GroupBox();
            this.scopeAllRadio = new RadioButton();
            this.scopeFolderRadio = new RadioButton();
            this.DateFilterText = new TextBox();
            this.sizeRangeLabel = new Label();
            this.DateFilterFromText = new TextBox();
            this.DateFilterOperatorCombo = new ComboBox();
            this.FilterEnabledRadio = new RadioButton();
            this.FilterFieldCombo = new ComboBox();
            this.FilterValueText = new TextBox();
            this.FilterOperatorCombo = new ComboBox();
            this.dateGroupBox = new GroupBox();
            this.anyTypeRadioButton = new RadioButton();
            this.dateWeekRadio = new RadioButton();
            this.dateTodayRadio = new RadioButton();
            this.dateAnyRadio = new RadioButton();
            this.maxSizeLabel = new Label();
            this.FirstInputControl = new CustomDateTimePicker();
            this.dateLabel = new Label();
            this.SecondInputControl = new CustomDateTimePicker();
            this.typeGroupBox = new GroupBox();
            this.filterAllCheck = new CheckBox();
            this.dateCheckBox = new CheckBox();
            this.filterExecutablesCheck = new CheckBox();
            this.hiddenCheckBox = new CheckBox();
            this.attributesCheckBox = new CheckBox();
            this.archiveCheckBox = new CheckBox();
            this.filterDocumentsCheck = new CheckBox();
            this.filterImagesCheck = new CheckBox();
            this.sizeGroupBox = new GroupBox();
            this.minSizeLabel = new Label();
            this.fileTypeComboBox = new ComboBox();
            this.openFolderButton = new cMultiResButton();
            this.clearFilterButton = new Button();
            this.applyButton = new Button();
            this.gridPanel = new Panel();
            this.FileViewerGrid = new DataGridView();
            this.NameColumn = new DataGridViewTextBoxColumn();
            this.SizeColumn = new DataGridViewTextBoxColumn();
            this.PathColumn = new DataGridViewTextBoxColumn();
            this.TypeColumn = new DataGridViewTextBoxColumn();
            this.sizeOnDiskColumn = new DataGridViewTextBoxColumn();
            this.ModifiedColumn = new DataGridViewTextBoxColumn();
            this.CreatedColumn = new DataGridViewTextBoxColumn();
            this.AccessedColumn = new DataGridViewTextBoxColumn();
            this.AttributesColumn = new DataGridViewTextBoxColumn();
            this.ExtensionColumn = new DataGridViewTextBoxColumn();
            this.logicalSizeColumn = new DataGridViewTextBoxColumn();
            this.physicalSizeColumn = new DataGridViewTextBoxColumn();
            this.GridContextMenu = new ContextMenuStrip(this.components);
            this.ContextMenuItem1 = new ToolStripMenuItem();
            this.ContextMenuItem2 = new ToolStripMenuItem();
            this.ContextMenuItem3 = new ToolStripMenuItem();
            this.ContextMenuItem4 = new ToolStripMenuItem();
            this.ContextMenuItem5 = new ToolStripMenuItem();
            this.ContextMenuItem6 = new ToolStripMenuItem();
            this.ContextMenuItem8 = new ToolStripMenuItem();
            this.copyToItem = new ToolStripMenuItem();
            this.moveToItem = new ToolStripMenuItem();
            this.compressItem = new ToolStripMenuItem();
            this.runAsAdminItem = new ToolStripMenuItem();
            this.copyPathItem = new ToolStripMenuItem();
            this.RowActionMenuItem = new ToolStripMenuItem();
            this.SelectNoneMenuItem = new ToolStripMenuItem();
            this.refreshItem = new ToolStripMenuItem();
            this.exportItem = new ToolStripMenuItem();
            this.hideItem = new ToolStripMenuItem();
            this.propertiesItem = new ToolStripMenuItem();
            this.ContextMenuItem7 = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.ItemCountLabel = new ToolStripStatusLabel();
            this.StatusLeftLabel = new ToolStripStatusLabel();
            this.StatusRightLabel = new ToolStripStatusLabel();
            this.previewPictureBox = new PictureBox();
            this.thumbnailPictureBox = new PictureBox();

            // The other names of the controls above.
            this.titleBar = this.mainBorder;
            this.rbAll = this.scopeAllRadio;
            this.dateFolderRadio = this.scopeFolderRadio;
            this.chk_IncludeRefreshAll = this.filterAllCheck;
            this.rbAttributesAll = this.filterAllCheck;
            this.cbArchive = this.hiddenCheckBox;
            this.chkIncludeExts = this.hiddenCheckBox;

            ((ISupportInitialize)this.iconPictureBox).BeginInit();
            ((ISupportInitialize)this.browseButton).BeginInit();
            ((ISupportInitialize)this.openFolderButton).BeginInit();
            ((ISupportInitialize)this.contentSplitter).BeginInit();
            ((ISupportInitialize)this.FileViewerGrid).BeginInit();
            ((ISupportInitialize)this.previewPictureBox).BeginInit();
            ((ISupportInitialize)this.thumbnailPictureBox).BeginInit();
            this.contentSplitter.Panel1.SuspendLayout();
            this.contentSplitter.Panel2.SuspendLayout();
            this.contentSplitter.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.searchGroupBox.SuspendLayout();
            this.sortGroupBox.SuspendLayout();
            this.dateGroupBox.SuspendLayout();
            this.typeGroupBox.SuspendLayout();
            this.sizeGroupBox.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.GridContextMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainBorder (the window frame and title bar; the other controls lie on top of it)
            // 
            this.mainBorder.Dock = DockStyle.Fill;
            this.mainBorder.Location = new Point(0, 0);
            this.mainBorder.Name = "mainBorder";
            this.mainBorder.Size = new Size(1217, 704);
            this.mainBorder.TabIndex = 0;
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackColor = Color.FromArgb(83, 83, 83);
            this.iconPictureBox.Image = Properties.Resources.file_viewer_dpi2;
            this.iconPictureBox.Location = new Point(5, 5);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new Size(24, 24);
            this.iconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.iconPictureBox.TabStop = false;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mainToolStrip.AutoSize = false;
            this.mainToolStrip.BackColor = Color.White;
            this.mainToolStrip.Dock = DockStyle.None;
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.openButton,
                this.refreshButton,
                this.filterToggleButton,
                this.ExportReportBtn,
                this.helpButton,
                this.closeToolButton});
            this.mainToolStrip.Location = new Point(5, 35);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new Size(1207, 54);
            this.mainToolStrip.TabIndex = 1;
            // 
            // openButton: opens the selected file
            // 
            this.openButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.openButton.Name = "openButton";
            this.openButton.Size = new Size(111, 51);
            this.openButton.Text = "Open";
            this.openButton.Click += new EventHandler(this.OpenSelectedFile2);
            // 
            // refreshButton: runs the filter panel again over the list
            // 
            this.refreshButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new Size(138, 51);
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new EventHandler(this.ApplyFilterClick);
            // 
            // filterToggleButton: shows or hides the filter panel
            // 
            this.filterToggleButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.filterToggleButton.Font = cGlobalSettings.AppFontNormalRegular;
            this.filterToggleButton.Name = "filterToggleButton";
            this.filterToggleButton.Size = new Size(84, 51);
            this.filterToggleButton.Text = "Filter";
            this.filterToggleButton.Click += new EventHandler(this.OnTogglePanelClicked);
            // 
            // ExportReportBtn: InitializeViewer shows it to registered users only
            // 
            this.ExportReportBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.ExportReportBtn.Name = "ExportReportBtn";
            this.ExportReportBtn.Size = new Size(141, 51);
            this.ExportReportBtn.Text = "Export";
            this.ExportReportBtn.Click += new EventHandler(this.ExportReport);
            // 
            // helpButton
            // 
            this.helpButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(84, 51);
            this.helpButton.Text = "Help";
            this.helpButton.Click += new EventHandler(this.OpenHelpFile);
            // 
            // closeToolButton
            // 
            this.closeToolButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.closeToolButton.Name = "closeToolButton";
            this.closeToolButton.Size = new Size(142, 51);
            this.closeToolButton.Text = "Close";
            this.closeToolButton.Click += new EventHandler(this.CloseViewer);
            // 
            // headerPanel
            // 
            this.headerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.headerPanel.BackColor = Color.FromArgb(230, 230, 230);
            this.headerPanel.Controls.Add(this.FVHeaderLabel);
            this.headerPanel.Location = new Point(5, 88);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(1207, 32);
            this.headerPanel.TabIndex = 2;
            // 
            // FVHeaderLabel
            // 
            this.FVHeaderLabel.Dock = DockStyle.Fill;
            this.FVHeaderLabel.Name = "FVHeaderLabel";
            this.FVHeaderLabel.Padding = new Padding(6, 0, 0, 0);
            this.FVHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // contentSplitter: filter panel on the left, file list on the right
            // 
            this.contentSplitter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.contentSplitter.BackColor = Color.White;
            this.contentSplitter.FixedPanel = FixedPanel.Panel1;
            this.contentSplitter.Location = new Point(5, 120);
            this.contentSplitter.Name = "contentSplitter";
            this.contentSplitter.Panel1.Controls.Add(this.filterPanel);
            this.contentSplitter.Panel2.Controls.Add(this.gridPanel);
            this.contentSplitter.Size = new Size(1207, 551);
            this.contentSplitter.SplitterDistance = 350;
            this.contentSplitter.TabIndex = 3;
            // 
            // filterPanel
            // 
            this.filterPanel.AutoScroll = true;
            this.filterPanel.BackColor = Color.White;
            this.filterPanel.Controls.Add(this.applyButton);
            this.filterPanel.Controls.Add(this.clearFilterButton);
            this.filterPanel.Controls.Add(this.openFolderButton);
            this.filterPanel.Controls.Add(this.sizeGroupBox);
            this.filterPanel.Controls.Add(this.typeGroupBox);
            this.filterPanel.Controls.Add(this.dateGroupBox);
            this.filterPanel.Controls.Add(this.sortGroupBox);
            this.filterPanel.Controls.Add(this.searchGroupBox);
            this.filterPanel.Controls.Add(this.filterLabel);
            this.filterPanel.Dock = DockStyle.Fill;
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new Size(350, 551);
            this.filterPanel.TabIndex = 0;
            // 
            // filterLabel
            // 
            this.filterLabel.BackColor = Color.FromArgb(230, 230, 230);
            this.filterLabel.Location = new Point(0, 1);
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new Size(350, 26);
            this.filterLabel.Text = "Filter";
            this.filterLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // searchGroupBox: name contains, file types, folder
            // 
            this.searchGroupBox.Controls.Add(this.fileCountLabel);
            this.searchGroupBox.Controls.Add(this.nameFilterTextBox);
            this.searchGroupBox.Controls.Add(this.typeLabel);
            this.searchGroupBox.Controls.Add(this.FileTypeTextBox);
            this.searchGroupBox.Controls.Add(this.pathLabel);
            this.searchGroupBox.Controls.Add(this.FilePathTextBox);
            this.searchGroupBox.Controls.Add(this.browseButton);
            this.searchGroupBox.Location = new Point(9, 28);
            this.searchGroupBox.Name = "searchGroupBox";
            this.searchGroupBox.Size = new Size(328, 96);
            this.searchGroupBox.TabIndex = 1;
            this.searchGroupBox.TabStop = false;
            this.searchGroupBox.Text = "Name, type and folder";
            this.fileCountLabel.AutoSize = true;
            this.fileCountLabel.Location = new Point(6, 16);
            this.fileCountLabel.Name = "fileCountLabel";
            this.fileCountLabel.Text = "Name contains";
            this.nameFilterTextBox.Location = new Point(89, 13);
            this.nameFilterTextBox.Name = "nameFilterTextBox";
            this.nameFilterTextBox.Size = new Size(230, 20);
            this.nameFilterTextBox.TabIndex = 0;
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new Point(6, 41);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Text = "File types";
            // A click in the box opens the file type picker, which writes the chosen types back here.
            this.FileTypeTextBox.Location = new Point(89, 38);
            this.FileTypeTextBox.Name = "FileTypeTextBox";
            this.FileTypeTextBox.Size = new Size(230, 20);
            this.FileTypeTextBox.TabIndex = 1;
            this.FileTypeTextBox.Click += new EventHandler(this.OnSelectFileTypesClicked);
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new Point(6, 67);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Folder";
            this.FilePathTextBox.Location = new Point(89, 64);
            this.FilePathTextBox.Name = "FilePathTextBox";
            this.FilePathTextBox.Size = new Size(158, 20);
            this.FilePathTextBox.TabIndex = 2;
            this.browseButton.BackColor = Color.FromArgb(0, 122, 204);
            this.browseButton.BorderStyle = BorderStyle.FixedSingle;
            this.browseButton.Location = new Point(253, 61);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(66, 26);
            this.browseButton.TabIndex = 3;
            this.browseButton.TabStop = false;
            this.browseButton.Text = "Browse";
            this.browseButton.Click += new EventHandler(this.OnBrowseClicked);
            // 
            // sortGroupBox: size, either all, a From-To range with unit, or a comparison with unit
            // 
            this.sortGroupBox.Controls.Add(this.scopeAllRadio);
            this.sortGroupBox.Controls.Add(this.scopeFolderRadio);
            this.sortGroupBox.Controls.Add(this.DateFilterText);
            this.sortGroupBox.Controls.Add(this.sizeRangeLabel);
            this.sortGroupBox.Controls.Add(this.DateFilterFromText);
            this.sortGroupBox.Controls.Add(this.DateFilterOperatorCombo);
            this.sortGroupBox.Controls.Add(this.FilterEnabledRadio);
            this.sortGroupBox.Controls.Add(this.FilterFieldCombo);
            this.sortGroupBox.Controls.Add(this.FilterValueText);
            this.sortGroupBox.Controls.Add(this.FilterOperatorCombo);
            this.sortGroupBox.Location = new Point(9, 127);
            this.sortGroupBox.Name = "sortGroupBox";
            this.sortGroupBox.Size = new Size(328, 100);
            this.sortGroupBox.TabIndex = 2;
            this.sortGroupBox.TabStop = false;
            this.sortGroupBox.Text = "Size";
            this.scopeAllRadio.Checked = true;
            this.scopeAllRadio.Location = new Point(6, 19);
            this.scopeAllRadio.Name = "scopeAllRadio";
            this.scopeAllRadio.Size = new Size(80, 17);
            this.scopeAllRadio.TabIndex = 0;
            this.scopeAllRadio.TabStop = true;
            this.scopeAllRadio.Text = "All";
            this.scopeAllRadio.CheckedChanged += new EventHandler(this.DisableFilterControls);
            this.scopeFolderRadio.Location = new Point(6, 43);
            this.scopeFolderRadio.Name = "scopeFolderRadio";
            this.scopeFolderRadio.Size = new Size(80, 17);
            this.scopeFolderRadio.TabIndex = 1;
            this.scopeFolderRadio.Text = "From";
            this.scopeFolderRadio.CheckedChanged += new EventHandler(this.SizeModeCheckedChanged);
            this.DateFilterText.Enabled = false;
            this.DateFilterText.Location = new Point(89, 41);
            this.DateFilterText.Name = "DateFilterText";
            this.DateFilterText.Size = new Size(52, 20);
            this.DateFilterText.TabIndex = 2;
            this.sizeRangeLabel.AutoEllipsis = true;
            this.sizeRangeLabel.Location = new Point(143, 43);
            this.sizeRangeLabel.Name = "sizeRangeLabel";
            this.sizeRangeLabel.Size = new Size(52, 17);
            this.sizeRangeLabel.Text = "to";
            this.DateFilterFromText.Enabled = false;
            this.DateFilterFromText.Location = new Point(197, 41);
            this.DateFilterFromText.Name = "DateFilterFromText";
            this.DateFilterFromText.Size = new Size(60, 20);
            this.DateFilterFromText.TabIndex = 3;
            // The units are the ones ToBytes reads.
            this.DateFilterOperatorCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DateFilterOperatorCombo.Enabled = false;
            this.DateFilterOperatorCombo.Items.AddRange(new object[] { "Bytes", "KB", "MB", "GB" });
            this.DateFilterOperatorCombo.Location = new Point(263, 41);
            this.DateFilterOperatorCombo.Name = "DateFilterOperatorCombo";
            this.DateFilterOperatorCombo.Size = new Size(58, 21);
            this.DateFilterOperatorCombo.TabIndex = 4;
            this.FilterEnabledRadio.Location = new Point(6, 72);
            this.FilterEnabledRadio.Name = "FilterEnabledRadio";
            this.FilterEnabledRadio.Size = new Size(18, 17);
            this.FilterEnabledRadio.TabIndex = 5;
            this.FilterEnabledRadio.CheckedChanged += new EventHandler(this.OnFilterEnabledChanged);
            // The comparison kinds are loaded by LoadSortTypes.
            this.FilterFieldCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FilterFieldCombo.DropDownWidth = 150;
            this.FilterFieldCombo.Enabled = false;
            this.FilterFieldCombo.Location = new Point(26, 69);
            this.FilterFieldCombo.Name = "FilterFieldCombo";
            this.FilterFieldCombo.Size = new Size(115, 21);
            this.FilterFieldCombo.TabIndex = 6;
            this.FilterValueText.Enabled = false;
            this.FilterValueText.Location = new Point(147, 69);
            this.FilterValueText.Name = "FilterValueText";
            this.FilterValueText.Size = new Size(110, 20);
            this.FilterValueText.TabIndex = 7;
            this.FilterOperatorCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FilterOperatorCombo.Enabled = false;
            this.FilterOperatorCombo.Items.AddRange(new object[] { "Bytes", "KB", "MB", "GB" });
            this.FilterOperatorCombo.Location = new Point(263, 69);
            this.FilterOperatorCombo.Name = "FilterOperatorCombo";
            this.FilterOperatorCombo.Size = new Size(58, 21);
            this.FilterOperatorCombo.TabIndex = 8;
            // 
            // dateGroupBox: no date filter, or a From-To range on modified, accessed or created
            // 
            this.dateGroupBox.Controls.Add(this.anyTypeRadioButton);
            this.dateGroupBox.Controls.Add(this.dateWeekRadio);
            this.dateGroupBox.Controls.Add(this.dateTodayRadio);
            this.dateGroupBox.Controls.Add(this.dateAnyRadio);
            this.dateGroupBox.Controls.Add(this.maxSizeLabel);
            this.dateGroupBox.Controls.Add(this.FirstInputControl);
            this.dateGroupBox.Controls.Add(this.dateLabel);
            this.dateGroupBox.Controls.Add(this.SecondInputControl);
            this.dateGroupBox.Location = new Point(9, 233);
            this.dateGroupBox.Name = "dateGroupBox";
            this.dateGroupBox.Size = new Size(328, 79);
            this.dateGroupBox.TabIndex = 3;
            this.dateGroupBox.TabStop = false;
            this.dateGroupBox.Text = "Date";
            this.anyTypeRadioButton.Checked = true;
            this.anyTypeRadioButton.Location = new Point(6, 19);
            this.anyTypeRadioButton.Name = "anyTypeRadioButton";
            this.anyTypeRadioButton.Size = new Size(60, 17);
            this.anyTypeRadioButton.TabIndex = 0;
            this.anyTypeRadioButton.TabStop = true;
            this.anyTypeRadioButton.Text = "All";
            this.anyTypeRadioButton.CheckedChanged += new EventHandler(this.DateModeCheckedChanged);
            this.dateWeekRadio.Location = new Point(71, 19);
            this.dateWeekRadio.Name = "dateWeekRadio";
            this.dateWeekRadio.Size = new Size(75, 17);
            this.dateWeekRadio.TabIndex = 1;
            this.dateWeekRadio.Text = "Modified";
            this.dateWeekRadio.CheckedChanged += new EventHandler(this.DateModeCheckedChanged);
            this.dateTodayRadio.Location = new Point(149, 19);
            this.dateTodayRadio.Name = "dateTodayRadio";
            this.dateTodayRadio.Size = new Size(95, 17);
            this.dateTodayRadio.TabIndex = 2;
            this.dateTodayRadio.Text = "Accessed";
            this.dateTodayRadio.CheckedChanged += new EventHandler(this.DateModeCheckedChanged);
            this.dateAnyRadio.Location = new Point(250, 19);
            this.dateAnyRadio.Name = "dateAnyRadio";
            this.dateAnyRadio.Size = new Size(72, 17);
            this.dateAnyRadio.TabIndex = 3;
            this.dateAnyRadio.Text = "Created";
            this.dateAnyRadio.CheckedChanged += new EventHandler(this.DateModeCheckedChanged);
            this.maxSizeLabel.AutoSize = true;
            this.maxSizeLabel.Location = new Point(6, 50);
            this.maxSizeLabel.Name = "maxSizeLabel";
            this.maxSizeLabel.Text = "From";
            this.FirstInputControl.Enabled = false;
            this.FirstInputControl.Location = new Point(50, 45);
            this.FirstInputControl.Name = "FirstInputControl";
            this.FirstInputControl.Size = new Size(115, 20);
            this.FirstInputControl.TabIndex = 4;
            this.dateLabel.AutoEllipsis = true;
            this.dateLabel.Location = new Point(167, 47);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new Size(37, 17);
            this.dateLabel.Text = "to";
            this.SecondInputControl.Enabled = false;
            this.SecondInputControl.Location = new Point(206, 45);
            this.SecondInputControl.Name = "SecondInputControl";
            this.SecondInputControl.Size = new Size(115, 20);
            this.SecondInputControl.TabIndex = 5;
            // 
            // typeGroupBox: file attributes. Each checked box keeps only the files having that
            // attribute (see ApplyFilterClick); "All" turns the attribute filter off.
            // 
            this.typeGroupBox.Controls.Add(this.filterAllCheck);
            this.typeGroupBox.Controls.Add(this.dateCheckBox);
            this.typeGroupBox.Controls.Add(this.filterExecutablesCheck);
            this.typeGroupBox.Controls.Add(this.hiddenCheckBox);
            this.typeGroupBox.Controls.Add(this.attributesCheckBox);
            this.typeGroupBox.Controls.Add(this.archiveCheckBox);
            this.typeGroupBox.Controls.Add(this.filterDocumentsCheck);
            this.typeGroupBox.Controls.Add(this.filterImagesCheck);
            this.typeGroupBox.Location = new Point(9, 318);
            this.typeGroupBox.Name = "typeGroupBox";
            this.typeGroupBox.Size = new Size(328, 96);
            this.typeGroupBox.TabIndex = 4;
            this.typeGroupBox.TabStop = false;
            this.typeGroupBox.Text = "Attributes";
            this.filterAllCheck.Checked = true;
            this.filterAllCheck.CheckState = CheckState.Checked;
            this.filterAllCheck.Location = new Point(6, 20);
            this.filterAllCheck.Name = "filterAllCheck";
            this.filterAllCheck.Size = new Size(110, 17);
            this.filterAllCheck.TabIndex = 0;
            this.filterAllCheck.Text = "All";
            this.filterAllCheck.CheckedChanged += new EventHandler(this.OnSelectAllCheckedChanged);
            this.dateCheckBox.Enabled = false;
            this.dateCheckBox.Location = new Point(6, 44);
            this.dateCheckBox.Name = "dateCheckBox";
            this.dateCheckBox.Size = new Size(110, 17);
            this.dateCheckBox.TabIndex = 1;
            this.dateCheckBox.Text = "Read-only";
            this.filterExecutablesCheck.Enabled = false;
            this.filterExecutablesCheck.Location = new Point(6, 68);
            this.filterExecutablesCheck.Name = "filterExecutablesCheck";
            this.filterExecutablesCheck.Size = new Size(110, 17);
            this.filterExecutablesCheck.TabIndex = 2;
            this.filterExecutablesCheck.Text = "Temporary";
            this.hiddenCheckBox.Enabled = false;
            this.hiddenCheckBox.Location = new Point(125, 20);
            this.hiddenCheckBox.Name = "hiddenCheckBox";
            this.hiddenCheckBox.Size = new Size(105, 17);
            this.hiddenCheckBox.TabIndex = 3;
            this.hiddenCheckBox.Text = "Archive";
            this.attributesCheckBox.Enabled = false;
            this.attributesCheckBox.Location = new Point(125, 44);
            this.attributesCheckBox.Name = "attributesCheckBox";
            this.attributesCheckBox.Size = new Size(105, 17);
            this.attributesCheckBox.TabIndex = 4;
            this.attributesCheckBox.Text = "Hidden";
            this.archiveCheckBox.Enabled = false;
            this.archiveCheckBox.Location = new Point(125, 68);
            this.archiveCheckBox.Name = "archiveCheckBox";
            this.archiveCheckBox.Size = new Size(105, 17);
            this.archiveCheckBox.TabIndex = 5;
            this.archiveCheckBox.Text = "Compressed";
            this.filterDocumentsCheck.Enabled = false;
            this.filterDocumentsCheck.Location = new Point(235, 20);
            this.filterDocumentsCheck.Name = "filterDocumentsCheck";
            this.filterDocumentsCheck.Size = new Size(88, 17);
            this.filterDocumentsCheck.TabIndex = 6;
            this.filterDocumentsCheck.Text = "System";
            this.filterImagesCheck.Enabled = false;
            this.filterImagesCheck.Location = new Point(235, 44);
            this.filterImagesCheck.Name = "filterImagesCheck";
            this.filterImagesCheck.Size = new Size(88, 17);
            this.filterImagesCheck.TabIndex = 7;
            this.filterImagesCheck.Text = "Offline";
            // 
            // sizeGroupBox: keep only the N largest files
            // 
            this.sizeGroupBox.Controls.Add(this.minSizeLabel);
            this.sizeGroupBox.Controls.Add(this.fileTypeComboBox);
            this.sizeGroupBox.Location = new Point(9, 420);
            this.sizeGroupBox.Name = "sizeGroupBox";
            this.sizeGroupBox.Size = new Size(328, 48);
            this.sizeGroupBox.TabIndex = 5;
            this.sizeGroupBox.TabStop = false;
            this.sizeGroupBox.Text = "Largest files";
            this.minSizeLabel.AutoSize = true;
            this.minSizeLabel.Location = new Point(6, 22);
            this.minSizeLabel.Name = "minSizeLabel";
            this.minSizeLabel.Text = "Top";
            this.fileTypeComboBox.Items.AddRange(new object[] { "10", "25", "50", "100", "500", "1000" });
            this.fileTypeComboBox.Location = new Point(75, 19);
            this.fileTypeComboBox.Name = "fileTypeComboBox";
            this.fileTypeComboBox.Size = new Size(121, 21);
            this.fileTypeComboBox.TabIndex = 0;
            // 
            // openFolderButton, clearFilterButton, applyButton
            // 
            this.openFolderButton.BackColor = Color.FromArgb(120, 120, 120);
            this.openFolderButton.BorderStyle = BorderStyle.FixedSingle;
            this.openFolderButton.Location = new Point(14, 480);
            this.openFolderButton.Name = "openFolderButton";
            this.openFolderButton.Size = new Size(100, 32);
            this.openFolderButton.TabIndex = 6;
            this.openFolderButton.TabStop = false;
            this.openFolderButton.Text = "Open folder";
            this.openFolderButton.Click += new EventHandler(this.OpenSelectedRow);
            this.clearFilterButton.Location = new Point(127, 480);
            this.clearFilterButton.Name = "clearFilterButton";
            this.clearFilterButton.Size = new Size(100, 32);
            this.clearFilterButton.TabIndex = 7;
            this.clearFilterButton.Text = "Clear";
            this.clearFilterButton.UseVisualStyleBackColor = true;
            this.clearFilterButton.Click += new EventHandler(this.btnClearFilter_Click);
            this.applyButton.Location = new Point(237, 480);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new Size(100, 32);
            this.applyButton.TabIndex = 8;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new EventHandler(this.ApplyFilterClick);
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.FileViewerGrid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new Size(853, 551);
            this.gridPanel.TabIndex = 0;
            // 
            // FileViewerGrid: its columns are filled from the table by position (BindColumnsToSource)
            // 
            this.FileViewerGrid.AllowUserToAddRows = false;
            this.FileViewerGrid.AllowUserToDeleteRows = false;
            this.FileViewerGrid.AllowUserToResizeRows = false;
            this.FileViewerGrid.AutoGenerateColumns = false;
            this.FileViewerGrid.BackgroundColor = Color.White;
            this.FileViewerGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FileViewerGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.NameColumn,
                this.SizeColumn,
                this.PathColumn,
                this.TypeColumn,
                this.sizeOnDiskColumn,
                this.ModifiedColumn,
                this.CreatedColumn,
                this.AccessedColumn,
                this.AttributesColumn,
                this.ExtensionColumn,
                this.logicalSizeColumn,
                this.physicalSizeColumn});
            this.FileViewerGrid.ContextMenuStrip = this.GridContextMenu;
            this.FileViewerGrid.Dock = DockStyle.Fill;
            this.FileViewerGrid.MultiSelect = true;
            this.FileViewerGrid.Name = "FileViewerGrid";
            this.FileViewerGrid.ReadOnly = true;
            this.FileViewerGrid.RowHeadersVisible = false;
            this.FileViewerGrid.RowTemplate.Height = 19;
            this.FileViewerGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.FileViewerGrid.Size = new Size(853, 551);
            this.FileViewerGrid.TabIndex = 0;
            this.FileViewerGrid.DataSourceChanged += new EventHandler(this.BindColumnsToSource);
            this.FileViewerGrid.CellClick += new DataGridViewCellEventHandler(this.OnGridCellClick);
            this.FileViewerGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.RunCellActionAsync);
            this.FileViewerGrid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.OnColumnHeaderClick);
            this.FileViewerGrid.MouseDown += new MouseEventHandler(this.UpdateContextMenuItems);
            this.FileViewerGrid.MouseUp += new MouseEventHandler(this.HideGridContextMenu);
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "col_name_FV";
            this.NameColumn.Width = 200;
            // The two size texts sort through the byte columns behind them (OnColumnHeaderClick).
            this.SizeColumn.HeaderText = "Size";
            this.SizeColumn.Name = "size_col_FV";
            this.SizeColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.SizeColumn.Width = 80;
            this.PathColumn.HeaderText = "Folder";
            this.PathColumn.Name = "folder_col_FV";
            this.PathColumn.Width = 250;
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Name = "type_col_FV";
            this.TypeColumn.Width = 80;
            this.sizeOnDiskColumn.HeaderText = "Size on disk";
            this.sizeOnDiskColumn.Name = "sizeondisk_col_FV";
            this.sizeOnDiskColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.sizeOnDiskColumn.Width = 80;
            this.ModifiedColumn.HeaderText = "Modified";
            this.ModifiedColumn.Name = "modified_col_FV";
            this.ModifiedColumn.Width = 120;
            this.CreatedColumn.HeaderText = "Created";
            this.CreatedColumn.Name = "created_col_FV";
            this.CreatedColumn.Width = 120;
            this.AccessedColumn.HeaderText = "Accessed";
            this.AccessedColumn.Name = "accessed_col_FV";
            this.AccessedColumn.Width = 120;
            this.AttributesColumn.HeaderText = "Attributes";
            this.AttributesColumn.Name = "attributes_col_FV";
            this.AttributesColumn.Visible = false;
            this.AttributesColumn.Width = 120;
            // The table has one type/extension column; the extension column shows it too and
            // starts hidden.
            this.ExtensionColumn.HeaderText = "Extension";
            this.ExtensionColumn.Name = "ext_col_FV";
            this.ExtensionColumn.Visible = false;
            this.logicalSizeColumn.Name = cConstants.FileLogicalSizeColumnName;
            this.logicalSizeColumn.HeaderText = cConstants.FileLogicalSizeColumnName;
            this.logicalSizeColumn.Visible = false;
            this.physicalSizeColumn.Name = cConstants.FilePhysicalSizeColumnName;
            this.physicalSizeColumn.HeaderText = cConstants.FilePhysicalSizeColumnName;
            this.physicalSizeColumn.Visible = false;
            // 
            // GridContextMenu
            // 
            this.GridContextMenu.Items.AddRange(new ToolStripItem[] {
                this.ContextMenuItem1,
                this.ContextMenuItem2,
                this.ContextMenuItem3,
                this.ContextMenuItem4,
                new ToolStripSeparator(),
                this.ContextMenuItem5,
                this.ContextMenuItem6,
                this.ContextMenuItem8,
                new ToolStripSeparator(),
                this.copyPathItem,
                this.RowActionMenuItem,
                this.SelectNoneMenuItem,
                new ToolStripSeparator(),
                this.refreshItem,
                this.exportItem,
                this.hideItem,
                this.propertiesItem,
                this.ContextMenuItem7});
            this.GridContextMenu.Name = "GridContextMenu";
            this.GridContextMenu.Size = new Size(298, 312);
            this.GridContextMenu.Opening += new CancelEventHandler(this.SyncExportItem);
            this.ContextMenuItem1.Name = "ContextMenuItem1";
            this.ContextMenuItem1.Text = "Open";
            this.ContextMenuItem1.Click += new EventHandler(this.RunSelectedFileWithVerb);
            this.ContextMenuItem2.Name = "ContextMenuItem2";
            this.ContextMenuItem2.Text = "Open with...";
            this.ContextMenuItem2.Click += new EventHandler(this.openWithToolStripMenuItem_Click);
            this.ContextMenuItem3.Name = "ContextMenuItem3";
            this.ContextMenuItem3.Text = "Open containing folder";
            this.ContextMenuItem3.Click += new EventHandler(this.OpenSelectedFile);
            this.ContextMenuItem4.Name = "ContextMenuItem4";
            this.ContextMenuItem4.Text = "Command prompt here";
            this.ContextMenuItem4.Click += new EventHandler(this.OpenFolderInSystemTool);
            this.ContextMenuItem5.Name = "ContextMenuItem5";
            this.ContextMenuItem5.Text = "Rename";
            this.ContextMenuItem5.Click += new EventHandler(this.RenameSelectedFile);
            this.ContextMenuItem6.Name = "ContextMenuItem6";
            this.ContextMenuItem6.Text = "Delete to Recycle Bin";
            this.ContextMenuItem6.Click += new EventHandler(this.deleteToolStripMenuItem_Click);
            // ContextMenuItem8 holds the remaining file actions.
            this.ContextMenuItem8.DropDownItems.AddRange(new ToolStripItem[] {
                this.copyToItem,
                this.moveToItem,
                this.compressItem,
                this.runAsAdminItem});
            this.ContextMenuItem8.Name = "ContextMenuItem8";
            this.ContextMenuItem8.Text = "More";
            this.copyToItem.Name = "copyToItem";
            this.copyToItem.Text = "Copy to...";
            this.copyToItem.Click += new EventHandler(this.CopyFilesToFolder);
            this.moveToItem.Name = "moveToItem";
            this.moveToItem.Text = "Move to...";
            this.moveToItem.Click += new EventHandler(this.MoveFilesToFolder);
            this.compressItem.Name = "compressItem";
            this.compressItem.Text = "Compress...";
            this.compressItem.Click += new EventHandler(this.CompressSelectedFiles);
            this.runAsAdminItem.Name = "runAsAdminItem";
            this.runAsAdminItem.Text = "Run as administrator";
            this.runAsAdminItem.Click += new EventHandler(this.OpenCommandPromptInFolder);
            this.copyPathItem.Name = "copyPathItem";
            this.copyPathItem.Text = "Copy path";
            this.copyPathItem.Click += new EventHandler(this.CopySelectedPathsToClipboard);
            this.RowActionMenuItem.Name = "RowActionMenuItem";
            this.RowActionMenuItem.Text = "Select all";
            this.RowActionMenuItem.Click += new EventHandler(this.SelectAllRows);
            this.SelectNoneMenuItem.Name = "SelectNoneMenuItem";
            this.SelectNoneMenuItem.Text = "Select none";
            this.SelectNoneMenuItem.Click += new EventHandler(this.ClearRowSelection);
            this.refreshItem.Name = "refreshItem";
            this.refreshItem.Text = "Refresh";
            this.refreshItem.Click += new EventHandler(this.ApplyFilterClick);
            this.exportItem.Name = "exportItem";
            this.exportItem.Text = "Export";
            this.exportItem.Click += new EventHandler(this.ExportReport);
            this.hideItem.Name = "hideItem";
            this.hideItem.Text = "Hide/show filter panel";
            this.hideItem.Click += new EventHandler(this.ToggleLeftPanel);
            this.propertiesItem.Name = "propertiesItem";
            this.propertiesItem.Text = "Properties";
            this.propertiesItem.Click += new EventHandler(this.OnShowPropertiesClicked);
            this.ContextMenuItem7.Name = "ContextMenuItem7";
            this.ContextMenuItem7.Text = "Close";
            this.ContextMenuItem7.Click += new EventHandler(this.CloseFromParentAndDispose);
            // 
            // statusStrip: file count and total sizes (updateFooterText)
            // 
            this.statusStrip.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.statusStrip.AutoSize = false;
            this.statusStrip.Dock = DockStyle.None;
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
                this.ItemCountLabel,
                this.StatusLeftLabel,
                this.StatusRightLabel});
            this.statusStrip.Location = new Point(5, 671);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(1207, 28);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 4;
            this.ItemCountLabel.AutoSize = false;
            this.ItemCountLabel.Name = "ItemCountLabel";
            this.ItemCountLabel.Size = new Size(397, 23);
            this.ItemCountLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusLeftLabel.AutoSize = false;
            this.StatusLeftLabel.Name = "StatusLeftLabel";
            this.StatusLeftLabel.Size = new Size(397, 23);
            this.StatusLeftLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusRightLabel.AutoSize = false;
            this.StatusRightLabel.Name = "StatusRightLabel";
            this.StatusRightLabel.Size = new Size(397, 23);
            this.StatusRightLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // previewPictureBox, thumbnailPictureBox: the footer's left and right border strips
            // 
            this.previewPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.previewPictureBox.BackColor = Color.FromArgb(83, 83, 83);
            this.previewPictureBox.Location = new Point(0, 671);
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.Size = new Size(5, 33);
            this.previewPictureBox.TabStop = false;
            this.thumbnailPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.thumbnailPictureBox.BackColor = Color.FromArgb(83, 83, 83);
            this.thumbnailPictureBox.Location = new Point(1212, 671);
            this.thumbnailPictureBox.Name = "thumbnailPictureBox";
            this.thumbnailPictureBox.Size = new Size(5, 33);
            this.thumbnailPictureBox.TabStop = false;
            // 
            // FileViewerForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1217, 704);
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.contentSplitter);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.previewPictureBox);
            this.Controls.Add(this.thumbnailPictureBox);
            this.Controls.Add(this.mainBorder);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FileViewerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FileViewerForm";
            this.Load += new EventHandler(this.InitializeViewer);
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosedExit);
            ((ISupportInitialize)this.iconPictureBox).EndInit();
            ((ISupportInitialize)this.browseButton).EndInit();
            ((ISupportInitialize)this.openFolderButton).EndInit();
            this.contentSplitter.Panel1.ResumeLayout(false);
            this.contentSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.contentSplitter).EndInit();
            this.contentSplitter.ResumeLayout(false);
            ((ISupportInitialize)this.FileViewerGrid).EndInit();
            ((ISupportInitialize)this.previewPictureBox).EndInit();
            ((ISupportInitialize)this.thumbnailPictureBox).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.headerPanel.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.searchGroupBox.ResumeLayout(false);
            this.searchGroupBox.PerformLayout();
            this.sortGroupBox.ResumeLayout(false);
            this.sortGroupBox.PerformLayout();
            this.dateGroupBox.ResumeLayout(false);
            this.dateGroupBox.PerformLayout();
            this.typeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.ResumeLayout(false);
            this.sizeGroupBox.PerformLayout();
            this.gridPanel.ResumeLayout(false);
            this.GridContextMenu.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Points each grid column at its table column by position, so every viewer table shows
        /// in the same grid whatever its column names are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindColumnsToSource(object sender, EventArgs e)
        {
            // The as cast gives null for any data source that is not a DataTable, including a
            // cleared source.
            DataTable table = FileViewerGrid.DataSource as DataTable;
            if (table == null)
            {
                // On return, the columns keep the DataPropertyNames from the last binding.
                return;
            }
            // The loop stops at the first entry beyond the table. For example, with a 9-column
            // table it stops at i=10 (source 9), so grid columns 10 and 11 keep their old
            // bindings. Grid column 1 (Size) reads table column 3, and grid column 2 (Folder)
            // reads table column 1.
            for (int i = 0; i < gridColumnSource.Length && gridColumnSource[i] < table.Columns.Count; i++)
            {
                FileViewerGrid.Columns[i].DataPropertyName = table.Columns[gridColumnSource[i]].ColumnName;
            }
        }

        /// <summary>
        /// The menu's export item follows the toolbar's export button, which InitializeViewer shows
        /// to registered users only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncExportItem(object sender, CancelEventArgs e)
        {
            // Opening fires on every show, so the item follows the button's current state.
            exportItem.Available = ExportReportBtn.Available;
        }

        /// <summary>
        /// Loads the filter panel's choices once the list is there: the size comparison kinds of
        /// FilterFieldCombo (the texts ApplyFilterClick compares against) and the file types the
        /// type picker offers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSortTypes()
        {
            // Clearing first keeps a repeated call from adding the kinds twice.
            FilterFieldCombo.Items.Clear();
            FilterFieldCombo.Items.AddRange(new object[] { "Exact", "Larger than", "Smaller than", "Larger than or Exact", "Smaller than or Exact" });
            LoadFileTypes();
        }

        /// <summary>Opens the folder that holds the selected file.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenFileContainingFolder(object sender, EventArgs e)
        {
            // The "Open containing folder" menu item calls OpenSelectedFile directly, so both
            // paths behave the same.
            OpenSelectedFile(sender, e);
        }
    }
}
