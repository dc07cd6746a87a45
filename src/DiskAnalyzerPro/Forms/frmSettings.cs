/*
 * Builds and runs the settings dialog. The constructor creates the controls, fills the combo boxes
 * and checked lists with localized strings, rescales the layout when high-DPI scaling is on, and
 * then copies the stored values from RegistrySettings into the controls. The OK and Defaults
 * buttons write values back through RegistrySettings, and custom search filters go to the Filter
 * registry subkey. ReinitializeGlobalFunction then reloads the program settings and, when
 * updateTree is set, relabels the main form's folder tree on a worker thread while a wait screen
 * shows. The static updateTree and oldTreeUnit fields carry that decision between the Load handler
 * and the two buttons. Item order in each checked list must match the position-indexed 0/1 strings
 * used to save column visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DAPLibrary;
using Activation;

namespace DiskAnalyzerPro.Forms
{
    public class frmSettings : System.Windows.Forms.Form
    {
        #region Global Variable

        /// <summary>
        /// Set to true by btnEdit_Click after a grid row is copied into the search text boxes.
        /// While it is true, btnUpdate_Click removes the filter named by the currently selected row
        /// before adding the edited one, and then sets it back to false. btnAdd_Click clears it, so
        /// the next Update only adds.
        /// </summary>
        public bool oldKey = false;
        /// <summary>
        /// When true, ReinitializeGlobalFunction rewrites the tree node labels on a background
        /// thread. btnOk_Click sets it by comparing the chosen unit with oldTreeUnit, and
        /// btnDefault_Click sets it from the stored unit. It is static, so a value set once
        /// persists across later saves and form instances until something sets it again.
        /// </summary>
        public static bool updateTree = false;
        /// <summary>
        /// Holds the folder tree unit combo text as it was when the dialog loaded, captured in
        /// frmSettings_Load after LoadValues has applied the stored value. While it is empty,
        /// btnOk_Click leaves updateTree unchanged.
        /// </summary>
        public static string oldTreeUnit = "";

        /// <summary>
        /// Used only for its ToFileSize formatting when the tree labels are rebuilt.
        /// </summary>
        private DiskDriveDetails objDiskDriveDetails = new DiskDriveDetails();
        /// <summary>
        /// Created lazily by OpenSettingsWindow_ProgressScreen. It is closed and set back to null
        /// in the worker's cleanup inside ReinitializeGlobalFunction, so the next relabel pass
        /// builds a new wait screen.
        /// </summary>
        private WaitScreen _progressScreen;

        /// <summary>
        /// Entered for writing just before the tree relabel starts and exited in the cleanup that
        /// the worker queues at the end. In the code shown, only this form uses it.
        /// </summary>
        private ReaderWriterLockSlim _rwLock = new ReaderWriterLockSlim();
        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private DiskAnalyzerPro.UserControls.ucMainBorder mainBorder;
        private System.Windows.Forms.PictureBox picSettingsIcon;
        private UserControlTabControl tabSettings;
        private System.Windows.Forms.TabPage tabTree;
        private System.Windows.Forms.TabPage tabLaunch;
        private System.Windows.Forms.TabPage tabExclude;
        private System.Windows.Forms.TabPage tabFilter;
        private System.Windows.Forms.TabPage tabExport;
        private System.Windows.Forms.TabPage tabFileSearch;
        private System.Windows.Forms.cMultiResButton btnOk;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label lblTreeTitle;
        private System.Windows.Forms.Label lblOtherInfo;
        private System.Windows.Forms.CheckedListBox clbOtherInfo;
        private System.Windows.Forms.Label lblFolderInfo;
        private System.Windows.Forms.CheckedListBox clbFolderInfo;
        private System.Windows.Forms.Label lblFileInfo;
        private System.Windows.Forms.CheckedListBox clbFileInfo;
        private System.Windows.Forms.Label lblLaunchTitle;
        private System.Windows.Forms.ComboBox cmbFolderTreeUnit;
        private System.Windows.Forms.Label lblFolderTreeUnit;
        private System.Windows.Forms.NumericUpDown nudDecimalPlaces;
        private System.Windows.Forms.Label lblDecimalPlaces;
        private System.Windows.Forms.ComboBox cmbDiskReportSummaryUnit;
        private System.Windows.Forms.Label lblDiskReportSummaryUnit;
        private System.Windows.Forms.ComboBox cmbDiskReportUnit;
        private System.Windows.Forms.Label lblDiskReportUnit;
        private System.Windows.Forms.Label lblExcludeTitle;
        /// <summary>
        /// Holds the excluded file name entries. btnOk_Click joins them with ';', and LoadValues
        /// splits them back. It is the only control field declared public.
        /// </summary>
        public System.Windows.Forms.ListBox ExludedFilesListBox;
        private System.Windows.Forms.ListBox lstExcludedFolders;
        private System.Windows.Forms.Button btnExcludedFilesRemoveAll;
        private System.Windows.Forms.Button btnExcludedFilesDelete;
        private System.Windows.Forms.Button btnExcludedFilesAdd;
        private System.Windows.Forms.TextBox txtExcludedFile;
        private System.Windows.Forms.Label lblExcludedFiles;
        private System.Windows.Forms.Button btnExcludedFoldersDelete;
        private System.Windows.Forms.Button btnFolderBrowse;
        private System.Windows.Forms.Label lblExcludedFolders;
        private System.Windows.Forms.Label lblFilterTitle;
        private System.Windows.Forms.GroupBox grpOldFiles;
        private System.Windows.Forms.NumericUpDown nudOldFilesAge;
        private System.Windows.Forms.ComboBox cmbOldFilesPeriod;
        private System.Windows.Forms.Label lblOldFilesBefore;
        private System.Windows.Forms.ComboBox cmbOldFilesMode;
        private System.Windows.Forms.Label lblOldFilesAbout;
        private System.Windows.Forms.GroupBox grpBigFiles;
        private System.Windows.Forms.NumericUpDown nudBigFileSize;
        private System.Windows.Forms.ComboBox cmbBigFileUnit;
        private System.Windows.Forms.Label lblBigFiles;
        private System.Windows.Forms.Label lblExportTitle;
        private System.Windows.Forms.Button btnExportPathBrowse;
        private System.Windows.Forms.TextBox txtExportPath;
        private System.Windows.Forms.Label lblExportPath;
        private System.Windows.Forms.TextBox txtOtherSeparator;
        private System.Windows.Forms.RadioButton rdbOther;
        private System.Windows.Forms.RadioButton rdbSeparator2;
        private System.Windows.Forms.RadioButton rdbSeparator1;
        private System.Windows.Forms.RadioButton rdbSeparator3;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.DataGridView dgvFilters;
        private System.Windows.Forms.Button btnDeleteFilter;
        private System.Windows.Forms.Button btnUpdateFilter;
        private System.Windows.Forms.Button btnEditFilter;
        private System.Windows.Forms.Button btnNewFilter;
        private System.Windows.Forms.TextBox txtSearchDesc;
        private System.Windows.Forms.TextBox txtSearchText;
        private System.Windows.Forms.Label lblSearchDesc;
        private System.Windows.Forms.Label lblSearchText;
        private System.Windows.Forms.Label lblFileSearchTitle;
        private System.Windows.Forms.Label lblTreeLine;
        private System.Windows.Forms.Label lblLaunchLine;
        private System.Windows.Forms.Label lblExcludeLine;
        private System.Windows.Forms.Label lblFilterLine;
        private System.Windows.Forms.Label lblExportLine;
        private System.Windows.Forms.Label lblFileSearchLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSearchText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSearchDesc;
        private System.Windows.Forms.cMultiResButton btnDefault;
        private System.Windows.Forms.Label lblOpInProgress;
        private System.Windows.Forms.CheckBox chkShowGettingStartedGuide;
        private System.Windows.Forms.GroupBox grpGettingStarted;
        #endregion

        #region Initialization 

        /// <summary>
        /// Initializes a new instance of the <see cref="frmSettings"/> class.
        /// </summary>
        public frmSettings()
        {
            // The order matters here. InitializeComponent creates the controls, and LoadStrings
            // adds the combo items, which must exist before LoadValues selects entries by text.
            // Any exception is logged, and the form stays only partly set up.
            try
            {
                InitializeComponent();
                LoadStrings(); ApplySkin();

                // Marks the settings form as open. frmSetting_FormClosed writes 0 back when the
                // form closes.
                RegistrySettings.SetOpenForms(1);
                
                // Rescales before the stored values are loaded. It replaces the designer positions
                // with fixed base coordinates multiplied by the DPI factor.
                if (Program.scaleToHighDPI == true)
                {
                    updateSizeAndLocForDPI(mainBorder);
                }                

                // Fallback selections: the first size unit, the first mode and the second period.
                // LoadValues overwrites each one only when the matching registry string is not
                // null.
                cmbBigFileUnit.SelectedIndex = 0;

                cmbOldFilesMode.SelectedIndex = 0;
                cmbOldFilesPeriod.SelectedIndex = 1;

                LoadValues();
                // Turns on double buffering for the tab control, which reduces repaint flicker
                // when pages switch.
                ControlExtensioncs.SetDoubleBuffered(tabSettings);
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->frmSettings", ex, false);
            }
        }

        public void updateSizeAndLocForDPI(UserControls.ucMainBorder mainborder)
        {
            // Sets each position and size to a base value multiplied by cGlobalSettings.dpiX,
            // instead of scaling the current value. Several base values here differ from
            // InitializeComponent (for example, tab pages at x 134 with size 458x402 instead of
            // 140 and 452x404), so layout changes made in the designer must also be repeated here.
            try
            {
                int dpiX = cGlobalSettings.dpiX; // bump up by 200% (1=100%) (2=200%) (4=400%)

                // With dpiX 2, the client area becomes 1204x974, double the 602x487 base.
                this.ClientSize = new Size(602 * dpiX, 487 * dpiX);
                mainborder.Size = new Size(602 * dpiX, 487 * dpiX);
                // Docking and anchoring are turned off so the explicit border size takes effect.
                // frmSettings_Load sets Dock back to Fill when high-DPI scaling is on.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;

                // Raises the form above other windows after it has been resized.
                this.BringToFront();

                picSettingsIcon.Location = new System.Drawing.Point(5 * dpiX, 5 * dpiX);
                picSettingsIcon.Size = new System.Drawing.Size(24 * dpiX, 24 * dpiX);

                pnlButtons.Location = new System.Drawing.Point(145 * dpiX, 437 * dpiX);
                pnlButtons.Size = new System.Drawing.Size(452 * dpiX, 45 * dpiX);

                lblOpInProgress.Location = new System.Drawing.Point(10 * dpiX, 17 * dpiX);
                btnDefault.Location = new System.Drawing.Point(224 * dpiX, 6 * dpiX);
                btnDefault.Size = new System.Drawing.Size(100 * dpiX, 32 * dpiX);
                btnOk.Location = new System.Drawing.Point(339 * dpiX, 6 * dpiX);
                btnOk.Size = new System.Drawing.Size(100 * dpiX, 32 * dpiX);

                // ItemSize here is width 48 and height 138 per tab. With left-aligned tabs, the
                // strip is about 138 units wide, which is why the pages start near x 134.
                tabSettings.ItemSize = new System.Drawing.Size(48 * dpiX, 138 * dpiX);
                tabSettings.Location = new System.Drawing.Point(5 * dpiX, 34 * dpiX);
                tabSettings.Size = new System.Drawing.Size(592 * dpiX, 404 * dpiX);

                tabTree.Location = new System.Drawing.Point(134 * dpiX, 0);
                tabTree.Size = new System.Drawing.Size(458 * dpiX, 402 * dpiX);
                lblTreeLine.Location = new System.Drawing.Point(16 * dpiX, 53 * dpiX);
                lblTreeLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                lblOtherInfo.Location = new System.Drawing.Point(313 * dpiX, 69 * dpiX);
                clbOtherInfo.Location = new System.Drawing.Point(320 * dpiX, 88 * dpiX);
                clbOtherInfo.Size = new System.Drawing.Size(122 * dpiX, 244 * dpiX);
                lblFolderInfo.Location = new System.Drawing.Point(162 * dpiX, 69 * dpiX);
                clbFolderInfo.Location = new System.Drawing.Point(167 * dpiX, 88 * dpiX);
                clbFolderInfo.Size = new System.Drawing.Size(124 * dpiX, 244 * dpiX);
                lblFileInfo.Location = new System.Drawing.Point(16 * dpiX, 69 * dpiX);
                clbFileInfo.Location = new System.Drawing.Point(16 * dpiX, 88 * dpiX);
                clbFileInfo.Size = new System.Drawing.Size(122 * dpiX, 244 * dpiX);
                lblTreeTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);
                lblTreeTitle.Size = new System.Drawing.Size(47 * dpiX, 13 * dpiX);

                tabLaunch.Location = new System.Drawing.Point(134 * dpiX, 0);
                tabLaunch.Size = new System.Drawing.Size(458 * dpiX, 402 * dpiX);
                lblLaunchLine.Location = new System.Drawing.Point(16 * dpiX, 53 * dpiX);
                lblLaunchLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                cmbFolderTreeUnit.Location = new System.Drawing.Point(168 * dpiX, 169 * dpiX);
                cmbFolderTreeUnit.Size = new System.Drawing.Size(70 * dpiX, 21 * dpiX);
                lblFolderTreeUnit.Location = new System.Drawing.Point(16 * dpiX, 172 * dpiX);
                nudDecimalPlaces.Location = new System.Drawing.Point(168 * dpiX, 140 * dpiX);
                nudDecimalPlaces.Size = new System.Drawing.Size(70 * dpiX, 20 * dpiX);
                lblDecimalPlaces.Location = new System.Drawing.Point(16 * dpiX, 142 * dpiX);
                cmbDiskReportSummaryUnit.Location = new System.Drawing.Point(168 * dpiX, 108 * dpiX);
                cmbDiskReportSummaryUnit.Size = new System.Drawing.Size(70 * dpiX, 21 * dpiX);
                lblDiskReportSummaryUnit.Location = new System.Drawing.Point(16 * dpiX, 111 * dpiX);
                cmbDiskReportUnit.Location = new System.Drawing.Point(168 * dpiX, 78 * dpiX);
                cmbDiskReportUnit.Size = new System.Drawing.Size(70 * dpiX, 21 * dpiX);
                lblDiskReportUnit.Location = new System.Drawing.Point(16 * dpiX, 81 * dpiX);
                lblLaunchTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);

                tabExclude.Location = new System.Drawing.Point(134 * dpiX, 0);
                tabExclude.Size = new System.Drawing.Size(458 * dpiX, 402 * dpiX);
                lblExcludeLine.Location = new System.Drawing.Point(16 * dpiX, 53 * dpiX);
                lblExcludeLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                ExludedFilesListBox.Location = new System.Drawing.Point(16 * dpiX, 259 * dpiX);
                ExludedFilesListBox.Size = new System.Drawing.Size(426 * dpiX, 95 * dpiX);
                lstExcludedFolders.Location = new System.Drawing.Point(16 * dpiX, 95 * dpiX);
                lstExcludedFolders.Size = new System.Drawing.Size(426 * dpiX, 95 * dpiX);
                btnExcludedFilesRemoveAll.Location = new System.Drawing.Point(372 * dpiX, 226 * dpiX);
                btnExcludedFilesRemoveAll.Size = new System.Drawing.Size(70 * dpiX, 24 * dpiX);
                btnExcludedFilesDelete.Location = new System.Drawing.Point(338 * dpiX, 226 * dpiX);
                btnExcludedFilesDelete.Size = new System.Drawing.Size(26 * dpiX, 24 * dpiX);
                btnExcludedFilesAdd.Location = new System.Drawing.Point(298 * dpiX, 226 * dpiX);
                btnExcludedFilesAdd.Size = new System.Drawing.Size(26 * dpiX, 24 * dpiX);
                txtExcludedFile.Location = new System.Drawing.Point(16 * dpiX, 229 * dpiX);
                txtExcludedFile.Size = new System.Drawing.Size(262 * dpiX, 20 * dpiX);
                lblExcludedFiles.Location = new System.Drawing.Point(16 * dpiX, 203 * dpiX);
                btnExcludedFoldersDelete.Location = new System.Drawing.Point(411 * dpiX, 61 * dpiX);
                btnExcludedFoldersDelete.Size = new System.Drawing.Size(31 * dpiX, 25 * dpiX);
                btnFolderBrowse.Location = new System.Drawing.Point(368 * dpiX, 62 * dpiX);
                btnFolderBrowse.Size = new System.Drawing.Size(32 * dpiX, 24 * dpiX);
                lblExcludedFolders.Location = new System.Drawing.Point(16 * dpiX, 73 * dpiX);
                lblExcludeTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);

                tabFilter.Location = new System.Drawing.Point(134 * dpiX, 0);
                tabFilter.Size = new System.Drawing.Size(458 * dpiX, 402 * dpiX);
                lblFilterLine.Location = new System.Drawing.Point(16 * dpiX, 53 * dpiX);
                lblFilterLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                grpOldFiles.Location = new System.Drawing.Point(16 * dpiX, 144 * dpiX);
                grpOldFiles.Size = new System.Drawing.Size(425 * dpiX, 101 * dpiX);
                nudOldFilesAge.Location = new System.Drawing.Point(102 * dpiX, 65 * dpiX);
                nudOldFilesAge.Size = new System.Drawing.Size(65 * dpiX, 20 * dpiX);
                cmbOldFilesPeriod.Location = new System.Drawing.Point(190 * dpiX, 64 * dpiX);
                cmbOldFilesPeriod.Size = new System.Drawing.Size(91 * dpiX, 21 * dpiX);
                lblOldFilesBefore.Location = new System.Drawing.Point(8 * dpiX, 67 * dpiX);
                cmbOldFilesMode.Location = new System.Drawing.Point(149 * dpiX, 31 * dpiX);
                cmbOldFilesMode.Size = new System.Drawing.Size(120 * dpiX, 21 * dpiX);
                lblOldFilesAbout.Location = new System.Drawing.Point(8 * dpiX, 34 * dpiX);
                grpBigFiles.Location = new System.Drawing.Point(16 * dpiX, 73 * dpiX);
                grpBigFiles.Size = new System.Drawing.Size(425 * dpiX, 55 * dpiX);
                nudBigFileSize.Location = new System.Drawing.Point(242 * dpiX, 21 * dpiX);
                nudBigFileSize.Size = new System.Drawing.Size(74 * dpiX, 20 * dpiX);
                cmbBigFileUnit.Location = new System.Drawing.Point(330 * dpiX, 21 * dpiX);
                cmbBigFileUnit.Size = new System.Drawing.Size(64 * dpiX, 21 * dpiX);
                lblBigFiles.Location = new System.Drawing.Point(8 * dpiX, 24 * dpiX);
                lblFilterTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);
                lblFilterTitle.Size = new System.Drawing.Size(35 * dpiX, 13 * dpiX);

                tabExport.Location = new System.Drawing.Point(134 * dpiX, 0);
                tabExport.Size = new System.Drawing.Size(458 * dpiX, 402 * dpiX);
                lblExportLine.Location = new System.Drawing.Point(16 * dpiX, 53 * dpiX);
                lblExportLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                btnExportPathBrowse.Location = new System.Drawing.Point(363 * dpiX, 211 * dpiX);
                btnExportPathBrowse.Size = new System.Drawing.Size(75 * dpiX, 23 * dpiX);
                txtExportPath.Location = new System.Drawing.Point(124 * dpiX, 170 * dpiX);
                txtExportPath.Size = new System.Drawing.Size(314 * dpiX, 20 * dpiX);
                lblExportPath.Location = new System.Drawing.Point(11 * dpiX, 173 * dpiX);
                lblExportPath.Size = new System.Drawing.Size(41 * dpiX, 13 * dpiX);
                txtOtherSeparator.Location = new System.Drawing.Point(362 * dpiX, 98 * dpiX);
                txtOtherSeparator.Size = new System.Drawing.Size(64 * dpiX, 20 * dpiX);
                rdbOther.Location = new System.Drawing.Point(255 * dpiX, 101 * dpiX);
                rdbOther.Size = new System.Drawing.Size(85 * dpiX, 17 * dpiX);
                rdbSeparator2.Location = new System.Drawing.Point(124 * dpiX, 101 * dpiX);
                rdbSeparator2.Size = new System.Drawing.Size(85 * dpiX, 17 * dpiX);
                rdbSeparator1.Location = new System.Drawing.Point(255 * dpiX, 76 * dpiX);
                rdbSeparator1.Size = new System.Drawing.Size(85 * dpiX, 17 * dpiX);
                rdbSeparator3.Location = new System.Drawing.Point(124 * dpiX, 76 * dpiX);
                rdbSeparator3.Size = new System.Drawing.Size(85 * dpiX, 17 * dpiX);
                lblSeparator.Location = new System.Drawing.Point(11 * dpiX, 79 * dpiX);
                lblExportTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);

                // The file search page itself is not moved or resized here, only its children. It
                // keeps the position the tab control gives it.
                lblFileSearchLine.Location = new System.Drawing.Point(16 * dpiX, 48 * dpiX);
                lblFileSearchLine.Size = new System.Drawing.Size(424 * dpiX, 2 * dpiX);
                lblFileSearchTitle.Location = new System.Drawing.Point(27 * dpiX, 16 * dpiX);
                dgvFilters.Location = new System.Drawing.Point(16 * dpiX, 153 * dpiX);
                dgvFilters.Size = new System.Drawing.Size(425 * dpiX, 242 * dpiX);
                btnDeleteFilter.Location = new System.Drawing.Point(382 * dpiX, 124 * dpiX);
                btnDeleteFilter.Size = new System.Drawing.Size(59 * dpiX, 23 * dpiX);
                btnUpdateFilter.Location = new System.Drawing.Point(308 * dpiX, 124 * dpiX);
                btnUpdateFilter.Size = new System.Drawing.Size(59 * dpiX, 23 * dpiX);
                btnEditFilter.Location = new System.Drawing.Point(226 * dpiX, 124 * dpiX);
                btnEditFilter.Size = new System.Drawing.Size(59 * dpiX, 23 * dpiX);
                btnNewFilter.Location = new System.Drawing.Point(144 * dpiX, 124 * dpiX);
                btnNewFilter.Size = new System.Drawing.Size(59 * dpiX, 23 * dpiX);
                txtSearchDesc.Location = new System.Drawing.Point(114 * dpiX, 87 * dpiX);
                txtSearchDesc.Size = new System.Drawing.Size(327 * dpiX, 20 * dpiX);
                txtSearchText.Location = new System.Drawing.Point(114 * dpiX, 61 * dpiX);
                txtSearchText.Size = new System.Drawing.Size(146 * dpiX, 20 * dpiX);
                lblSearchDesc.Location = new System.Drawing.Point(16 * dpiX, 94 * dpiX);
                lblSearchText.Location = new System.Drawing.Point(16 * dpiX, 68 * dpiX);

                chkShowGettingStartedGuide.Location = new System.Drawing.Point(13 * dpiX, 25 * dpiX);
                chkShowGettingStartedGuide.Size = new System.Drawing.Size(209 * dpiX, 17 * dpiX);
                grpGettingStarted.Location = new System.Drawing.Point(16 * dpiX, 261 * dpiX);
                grpGettingStarted.Size = new System.Drawing.Size(424 * dpiX, 59 * dpiX);

                // load images for hDPI
                if (dpiX == 2)
                {
                    // Only a factor of exactly 2 has dedicated bitmaps. Any other factor keeps the
                    // images set in InitializeComponent.
                    btnOk.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_left_2;
                    btnOk.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_right_2;
                    btnOk.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_middle_2;

                    btnDefault.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_left_dpi2;
                    btnDefault.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_right_dpi2;
                    btnDefault.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_middle_dpi2;

                    picSettingsIcon.Image = DiskAnalyzerPro.Properties.Resources.setting_dialog_icon_dpi2;
                }

                // Unlike the controls above, column widths and row height are multiplied from
                // their current values. The designer widths of 194 and 42 become 388 and 84 at
                // dpiX 2, and the row height goes from 18 to 36. Running this method twice would
                // double them again.
                foreach (DataGridViewColumn column in dgvFilters.Columns)
                {
                    column.Width = column.Width * dpiX;
                }
                dgvFilters.RowTemplate.Height = dgvFilters.RowTemplate.Height * dpiX;


                // The tab control spans y 34 to 438 (times dpiX) and the button panel starts at y
                // 437, so they overlap by one unit. Bringing the panel to the front keeps the OK
                // and Defaults buttons on top.
                pnlButtons.BringToFront();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->updateSizeAndLocDPI", ex, false);
            }
        }

        /// <summary>
        /// Apply the Skin/Color Scheme
        /// </summary>
        private void ApplySkin()
        {
            try
            {
                // Sets white text and the bold application font on both multi-image buttons, then
                // applies the fonts held in cGlobalSettings to the tabs and titles.
                btnOk.NormalForeColor = System.Drawing.Color.White;
                btnDefault.NormalForeColor = System.Drawing.Color.White;

                Program.oMainReference.setMultiResBtnFont(btnOk, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btnDefault, cGlobalSettings.AppFontNormalBold);

                // The tab strip font depends on the language code. "en-US" gets the small regular
                // font, and every other code gets the normal regular font. Each page's own font is
                // then set separately below.
                if(cGlobalSettings.oScanSettings.LanguageCode == "en-US")
                {
                    tabSettings.Font = cGlobalSettings.AppFontSmallRegular;
                }
                else
                {
                    tabSettings.Font = cGlobalSettings.AppFontNormalRegular;
                }
                pnlButtons.Font = cGlobalSettings.AppFontNormalRegular;

                tabTree.Font = cGlobalSettings.AppFontSmallRegular;
                tabLaunch.Font = cGlobalSettings.AppFontNormalRegular;
                tabExclude.Font = cGlobalSettings.AppFontNormalRegular;
                tabFilter.Font = cGlobalSettings.AppFontNormalRegular;
                tabExport.Font = cGlobalSettings.AppFontNormalRegular;
                tabFileSearch.Font = cGlobalSettings.AppFontNormalRegular;

                lblFilterTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lblLaunchTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lblTreeTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lblExcludeTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lblExportTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lblFileSearchTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                // The title label belongs to the shared border user control, so its font is set
                // through mainBorder.
                mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontMainBorderTitleBold;
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->ApplySkin()", ex, false);
            }
        }

        /// <summary>
        /// Get localized string from Resource manager
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                // Looks up each caption through cResourceManager.LoadString, replacing the
                // placeholder text that InitializeComponent assigned from StringLookup.
                mainBorder.lblAppTitle.Text = cResourceManager.LoadString("strAppTitle");
                mainBorder.lblAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                tabFilter.Text = cResourceManager.LoadString("strFilter");
                tabLaunch.Text = cResourceManager.LoadString("strLaunchConfiguration");
                tabTree.Text = cResourceManager.LoadString("strTree");
                tabExclude.Text = cResourceManager.LoadString("strFolderExcludedFromScan");
                tabExport.Text = cResourceManager.LoadString("strEncryption");
                tabFileSearch.Text = cResourceManager.LoadString("strFileSearch");
                btnOk.Text = cResourceManager.LoadString("strOK");
                btnDefault.Text = cResourceManager.LoadString("strDefaults");
                lblLaunchTitle.Text = cResourceManager.LoadString("strSize");
                lblDiskReportUnit.Text = cResourceManager.LoadString("strAutoUpdateFreeware");
                lblDiskReportSummaryUnit.Text = cResourceManager.LoadString("strUninstallPasswordProtection");
                lblDecimalPlaces.Text = cResourceManager.LoadString("strMaxHistory");
                lblFolderTreeUnit.Text = cResourceManager.LoadString("strTreeUnit");

                // All three launch combos get the same five entries, added with Items.Add.
                // LoadValues selects an entry by the stored string, so a stored value must equal
                // one of these localized texts exactly. A value saved under another language does
                // not match and triggers the fallback in LoadValues. Calling this method a second
                // time would duplicate the entries.
                cmbDiskReportUnit.Items.Add(cResourceManager.LoadString("strYesNo_Yes"));
                cmbDiskReportUnit.Items.Add(cResourceManager.LoadString("strYesNo_No"));
                cmbDiskReportUnit.Items.Add(cResourceManager.LoadString("strYesNo_DoNotUpdate"));
                cmbDiskReportUnit.Items.Add(cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                cmbDiskReportUnit.Items.Add(cResourceManager.LoadString("strYesNo_WeeklyUpdate"));

                cmbDiskReportSummaryUnit.Items.Add(cResourceManager.LoadString("strYesNo_Yes"));
                cmbDiskReportSummaryUnit.Items.Add(cResourceManager.LoadString("strYesNo_No"));
                cmbDiskReportSummaryUnit.Items.Add(cResourceManager.LoadString("strYesNo_DoNotUpdate"));
                cmbDiskReportSummaryUnit.Items.Add(cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                cmbDiskReportSummaryUnit.Items.Add(cResourceManager.LoadString("strYesNo_WeeklyUpdate"));

                cmbFolderTreeUnit.Items.Add(cResourceManager.LoadString("strYesNo_Yes"));
                cmbFolderTreeUnit.Items.Add(cResourceManager.LoadString("strYesNo_No"));
                cmbFolderTreeUnit.Items.Add(cResourceManager.LoadString("strYesNo_DoNotUpdate"));
                cmbFolderTreeUnit.Items.Add(cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                cmbFolderTreeUnit.Items.Add(cResourceManager.LoadString("strYesNo_WeeklyUpdate"));
                
                lblExcludeTitle.Text = cResourceManager.LoadString("strFolderExcludedFromScan");
                lblExcludedFolders.Text = cResourceManager.LoadString("AddAFileOrFolder");
                lblExcludedFiles.Text = cResourceManager.LoadString("ExcludedFrm2");
                btnExcludedFilesRemoveAll.Text = cResourceManager.LoadString("ExcludedFrm3");
                lblFilterTitle.Text = cResourceManager.LoadString("strFilter");
                grpBigFiles.Text = cResourceManager.LoadString("strQqSize");
                lblBigFiles.Text = cResourceManager.LoadString("strPreSize");
                grpOldFiles.Text = cResourceManager.LoadString("strPreDate");
                lblOldFilesAbout.Text = cResourceManager.LoadString("strPreDateAbt");
                lblOldFilesBefore.Text = cResourceManager.LoadString("strPreDateBefore");

                // The order of these Add calls fixes the indices the constructor uses: mode index
                // 0 and period index 1.
                cmbOldFilesMode.Items.Add(cResourceManager.LoadString("btnExactly"));
                cmbOldFilesMode.Items.Add(cResourceManager.LoadString("btnMoreThan"));

                cmbOldFilesPeriod.Items.Add(cResourceManager.LoadString("strDays"));
                cmbOldFilesPeriod.Items.Add(cResourceManager.LoadString("strMonths"));
                cmbOldFilesPeriod.Items.Add(cResourceManager.LoadString("strYears"));

                grpGettingStarted.Text = cResourceManager.LoadString("strPassLay");
                chkShowGettingStartedGuide.Text = cResourceManager.LoadString("strPassShow");

                lblTreeTitle.Text = cResourceManager.LoadString("strVisibleColumns");
                lblFileInfo.Text = cResourceManager.LoadString("strFileInfo");
                lblFolderInfo.Text = cResourceManager.LoadString("strFolderInfo");
                lblOtherInfo.Text = cResourceManager.LoadString("strOtherInfo");

                // clbFileInfo gets eleven entries. A flag's position in the saved visibility
                // string maps to the item at that index, so inserting or reordering items here
                // shifts the meaning of strings already stored.
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnName"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnPath"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnOwner"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnLastModifed"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnAttributes"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnSize"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnSizeOnDisk"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnFiles"));
                clbFileInfo.Items.Add(cResourceManager.LoadString("strColumnFolders"));
                clbFileInfo.Items.Add(cResourceManager.LoadString(StringTable.StringLookup.GetString(2898)));
                clbFileInfo.Items.Add(cResourceManager.LoadString(StringTable.StringLookup.GetString(2940)));

                // clbFolderInfo gets nine entries, indexed the same way by the folder visibility
                // string.
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strTotalSize"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strSizeOnDisk"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strOwner"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strTotalFiles"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strTotalFolders"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strFileSystem"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strFreeSpace"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString("strUsedSpace"));
                clbFolderInfo.Items.Add(cResourceManager.LoadString(StringTable.StringLookup.GetString(3366)));

                // clbOtherInfo gets eight entries, indexed by the third visibility string.
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strEncryptedFiles"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strCompressedFiles"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strSummaryBackground"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strPopupInformation"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strChartColors"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strRibbonColors"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strFileExtension"));
                clbOtherInfo.Items.Add(cResourceManager.LoadString("strFreeAndUsedSpace"));

                lblExportTitle.Text = cResourceManager.LoadString("strEncryption");
                lblSeparator.Text = cResourceManager.LoadString("strPrePassBefore1");
                rdbSeparator3.Text = cResourceManager.LoadString("strExpBtn3");
                rdbSeparator1.Text = cResourceManager.LoadString("strExpBtn1");
                rdbSeparator2.Text = cResourceManager.LoadString("strExpBtn2");
                rdbOther.Text = cResourceManager.LoadString("strExpBtn4");
                lblExportPath.Text = cResourceManager.LoadString("strPrePassBefore2");
                btnExportPathBrowse.Text = cResourceManager.LoadString("strExpBtn5");
                lblFileSearchTitle.Text = cResourceManager.LoadString("strFileSearch");
                lblSearchText.Text = cResourceManager.LoadString("strFileSearch_SearchText");
                lblSearchDesc.Text = cResourceManager.LoadString("strFileSearch_SearchDesc");
                btnNewFilter.Text = cResourceManager.LoadString("strExpBtn5");
                btnEditFilter.Text = cResourceManager.LoadString("btnAdd");
                btnUpdateFilter.Text = cResourceManager.LoadString("btnUpdate");
                btnDeleteFilter.Text = cResourceManager.LoadString("btnDelete");

                // Header texts are set by index. Index 0 and 1 match the order of colSearchText
                // and colSearchDesc in the designer's AddRange.
                dgvFilters.Columns[0].HeaderText = cResourceManager.LoadString("strFileSearch_SearchText");
                dgvFilters.Columns[1].HeaderText = cResourceManager.LoadString("strFileSearch_SearchDesc");
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->LoadStrings()", ex, false);
            }
        }

        /// <summary>
        /// Set up the border and the tab pages when the border control is loaded.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            // Wired to mainBorder.Load rather than to the form's own Load event, so it runs when
            // the border user control loads, after the constructor has finished.
            try
            {
                if(Program.scaleToHighDPI == true)
                {
                    // Restores the Fill docking that updateSizeAndLocForDPI removed, then lets the
                    // main form adjust the border for the current DPI.
                    mainBorder.Dock = DockStyle.Fill;
                    mainBorder.Refresh();

                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                }

                #region hide buttons that do not apply to this become we borrow from the main form by replication
                // The border control also carries buttons for other windows. Maximize, minimize,
                // settings, help and the extra image link and panel are hidden here.
                cMultiResButton GetBtn_Maximize = mainBorder.GetBtn_Maximize;
                GetBtn_Maximize.Visible = false;

                cMultiResButton GetBtn_Minimize = mainBorder.GetBtn_Minimize;
                GetBtn_Minimize.Visible = false;

                LinkLabel GetBtn_Settings = mainBorder.GetBtn_Settings;
                GetBtn_Settings.Visible = false;

                LinkLabel GetBtn_Help = mainBorder.GetBtn_Help;
                GetBtn_Help.Visible = false;

                mainBorder.lnkddImage.Visible = false;
                mainBorder.pnl_main.Visible = false;

                mainBorder.lblAppTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // Adds a close handler each time this event runs. A second Load on the same border
                // would make frmSettings_Close run twice per click.
                mainBorder.btn_close.Click += new System.EventHandler(frmSettings_Close);
                #endregion

                // The export and file search pages stay only for a registered, unexpired copy.
                // Otherwise both are removed. When allowed, a missing page is appended at the end,
                // after the four fixed pages.
                if (!cGlobalSettings.cRegDetails.IsRegistered || cGlobalSettings.cRegDetails.IsExpired)
                {
                    tabSettings.TabPages.Remove(tabExport);
                    tabSettings.TabPages.Remove(tabFileSearch);
                }
                else
                {
                    if (!tabSettings.TabPages.Contains(tabExport))
                    {
                        tabSettings.TabPages.Add(tabExport);
                    }

                    if (!tabSettings.TabPages.Contains(tabFileSearch))
                    {
                        tabSettings.TabPages.Add(tabFileSearch);
                    }
                }

                // Binds the grid to the table from CustomFileSearch.loadFiltersDataGrid.
                // RemoveFilter, AddFilter and btnUpdate_Click cast DataSource back to DataTable,
                // so this source must remain a DataTable.
                dgvFilters.DataSource = CustomFileSearch.loadFiltersDataGrid();

                // Convert.ToString returns an empty string for a null selection, which makes
                // btnOk_Click skip its change test.
                oldTreeUnit = Convert.ToString(cmbFolderTreeUnit.SelectedItem);
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->frmSettings_Load", ex, false);
            }
        }

        private void frmSettings_Close(object sender, EventArgs e)
        {
            try
            {
                // Runs on the UI thread. If the main form still holds a settings form reference,
                // it closes it through Progress_Close and then gives focus back to the main form.
                this.UIThread(() =>
                {
                    if (Program.oMainReference.settingsForm != null)
                    {
                        Program.oMainReference.Progress_Close(Program.oMainReference.settingsForm);
                    }

                    Program.oMainReference.Activate();
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->frmSettings_Close", ex, false);
            }
        }
        #endregion

        #region open Setting window
        // this seems real silly, but it's because we can't spin off this UI 
        // thread from a non-UI thread.
        public void OpenSettingsWindow()
        {
            // Marshals the show onto the UI thread. It clears cGlobalSettings.bScanComplete first,
            // then shows the main form's settings form through Progress_Show.
            this.UIThread(() =>
            {
                cGlobalSettings.bScanComplete = false;
                Program.oMainReference.Progress_Show(Program.oMainReference.settingsForm, true);
            });
        }

        /// <summary>
        /// load configured value in form Control 
        /// </summary>
        private void LoadValues()
        {
            try 
            {
                // if the settings stored in the registry are missing,
                // use defaults instead, this essentially allows the user to 
                // corrupt the registry and the app will still work
                
                // need to load ones that appear as a combo box otherwise it will fail
                cmbDiskReportUnit.SelectedItem = RegistrySettings.GetDiskReportUnit();
                // Each Get result is matched against the combo's items. A value missing from the
                // list leaves SelectedItem null, which the checks below catch.
                cmbDiskReportSummaryUnit.SelectedItem = RegistrySettings.GetDiskReportSummaryUnit();
                cmbFolderTreeUnit.SelectedItem = RegistrySettings.GetFolderTreeUnit();

                // A stored text that matches no item, such as one saved under another language, is
                // replaced in the registry by the "strYesNo_Yes" text and read back. The tree unit
                // below falls back to "strYesNo_AlwaysUpdate" instead.
                if (cmbDiskReportUnit.SelectedItem == null)
                {
                    RegistrySettings.SetDiskReportUnit(cResourceManager.LoadString("strYesNo_Yes"));
                    cmbDiskReportUnit.SelectedItem = RegistrySettings.GetDiskReportUnit();
                }

                if (cmbDiskReportSummaryUnit.SelectedItem == null)
                {
                    RegistrySettings.SetDiskReportSummaryUnit(cResourceManager.LoadString("strYesNo_Yes"));
                    cmbDiskReportSummaryUnit.SelectedItem = RegistrySettings.GetDiskReportSummaryUnit();
                }

                if (cmbFolderTreeUnit.SelectedItem == null)
                {
                    RegistrySettings.SetFolderTreeUnit(cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                    cmbFolderTreeUnit.SelectedItem = RegistrySettings.GetFolderTreeUnit();
                }

                // A stored value above 0 is shown and also copied to the static
                // DiskDriveDetails.DecimalPlaces. Zero or a negative value falls back to 2.
                // nudDecimalPlaces accepts only 2 to 5, so a stored 1 or 6 throws when assigned.
                // The catch then logs it and skips every value loaded after this point.
                if (RegistrySettings.GetDecimalPlaces() > 0)
                {
                    nudDecimalPlaces.Value = RegistrySettings.GetDecimalPlaces();
                    DiskDriveDetails.DecimalPlaces = RegistrySettings.GetDecimalPlaces();
                }
                else
                {
                    nudDecimalPlaces.Value = 2;
                    DiskDriveDetails.DecimalPlaces = 2;
                }

                // The stored string is ';'-separated, and empty pieces are dropped. For example,
                // "C:\A;D:\B;" gives two list entries. Entries are appended, not replaced, which
                // is why resetToDefaultSettings clears both lists after calling this method.
                if (RegistrySettings.GetExcludedPaths() != null)
                {
                    string lstFoldersExcluded = RegistrySettings.GetExcludedPaths();

                    string[] FoldersExcluded;
                    FoldersExcluded = lstFoldersExcluded.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    
                    foreach (string i in FoldersExcluded)
                    {
                        lstExcludedFolders.Items.Add(i);
                    }
                }

                // Uses the same ';' format as the folder list. A file entry that itself contains
                // ';' comes back as several entries.
                if (RegistrySettings.GetExcludedFiles() != null)
                {
                    string lstFilesExcluded = RegistrySettings.GetExcludedFiles();

                    string[] FilesExcluded;
                    FilesExcluded = lstFilesExcluded.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string i in FilesExcluded)
                    {
                        ExludedFilesListBox.Items.Add(i);
                    }
                }

                // The stored form is "<number> <unit>". "20 X" puts 20 in nudBigFileSize and sets
                // the unit combo's text to "X". Only the first two tokens are read, and the
                // leading space written by resetToDefaultSettings is dropped by
                // RemoveEmptyEntries.
                if (RegistrySettings.GetBigSizeFilesFilter() != null)
                {
                    string[] PreSize = RegistrySettings.GetBigSizeFilesFilter().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    nudBigFileSize.Value = Convert.ToDecimal(PreSize[0]);
                    cmbBigFileUnit.Text = PreSize[1];
                }

                // The stored form is "<mode> <age> <period>", the same order btnOk_Click builds.
                // Token 1 must be numeric, and it must fall within nudOldFilesAge's range, which
                // starts at 1.
                if (RegistrySettings.GetOldFilesFilter() != null)
                {
                    string[] PreDate = RegistrySettings.GetOldFilesFilter().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    cmbOldFilesMode.Text = PreDate[0];
                    nudOldFilesAge.Value = Convert.ToDecimal(PreDate[1]);
                    cmbOldFilesPeriod.Text = PreDate[2];
                }

                // Each space-separated flag sets the checked state of the item at the same index.
                // "1 0 1 " checks item 0, unchecks item 1 and checks item 2. Items beyond the
                // number of flags keep their current state. A flag index past the last item
                // throws, and the catch ends loading there.
                if (RegistrySettings.GetFEVisibleColumns() != null)
                {
                    string[] Values = RegistrySettings.GetFEVisibleColumns().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < Values.Count(); i++)
                    {
                        if (Convert.ToInt32(Values[i]) == 1)
                        {
                            clbFileInfo.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbFileInfo.SetItemChecked(i, false);
                        }
                    }
                }

                if (RegistrySettings.GetFVVisibleColumns() != null)
                {
                    string[] FolderColumns = RegistrySettings.GetFVVisibleColumns().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < FolderColumns.Count(); i++)
                    {
                        if (Convert.ToInt32(FolderColumns[i]) == 1)
                        {
                            clbFolderInfo.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbFolderInfo.SetItemChecked(i, false);
                        }
                    }
                }


                if (RegistrySettings.GetFSFVisibleColumns() != null)
                {
                    string[] OtherColumns = RegistrySettings.GetFSFVisibleColumns().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < OtherColumns.Count(); i++)
                    {
                        if (Convert.ToInt32(OtherColumns[i]) == 1)
                        {
                            clbOtherInfo.SetItemChecked(i, true);
                        }
                        else
                        {
                            clbOtherInfo.SetItemChecked(i, false);
                        }
                    }
                }
                
                // Maps the stored separator to a radio button: the StringLookup entry 4910 selects
                // rdbSeparator3, ";" selects rdbSeparator1, and entry 4922 selects rdbSeparator2.
                // Anything else selects rdbOther and puts the text in txtOtherSeparator.
                // btnOk_Click writes the same mapping in reverse, so the two must change together.
                if (RegistrySettings.GetCsvSeparator() != null)
                {
                    if (RegistrySettings.GetCsvSeparator() == StringTable.StringLookup.GetString(4910))
                    {
                        rdbSeparator3.Checked = true;
                    }
                    else if (RegistrySettings.GetCsvSeparator() == ";")
                    {
                        rdbSeparator1.Checked = true;
                    }
                    else if (RegistrySettings.GetCsvSeparator() == StringTable.StringLookup.GetString(4922))
                    {
                        rdbSeparator2.Checked = true;
                    }
                    else
                    {
                        // Checking rdbOther raises rdbOther_CheckedChanged, which makes the custom
                        // separator box visible and enabled.
                        rdbOther.Checked = true;
                        txtOtherSeparator.Text = RegistrySettings.GetCsvSeparator();
                    }
                }
                else
                {
                    // With nothing stored, rdbSeparator3 is selected, the same choice the designer
                    // makes.
                    rdbSeparator3.Checked = true;
                }

                // An empty or missing stored path leaves the text box as the designer left it,
                // empty.
                if (!string.IsNullOrEmpty(RegistrySettings.GetExportDefaultPath()))
                {
                    txtExportPath.Text = RegistrySettings.GetExportDefaultPath();
                }

                // Only the value 1 checks the box. Any other stored number unchecks it.
                if (RegistrySettings.GetShowGettingStartedGuide() == 1)
                {
                    chkShowGettingStartedGuide.Checked = true;
                }
                else
                {
                    chkShowGettingStartedGuide.Checked = false;
                }
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->LoadValues()", ex, false);
            }
        }

        #endregion

        #region Save Settings
        
        /// <summary>
        /// save settings into the registry when user clicks on OK after doing setting change
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The status text is shown and painted at once with Refresh, because the save runs
                // synchronously on the UI thread.
                lblOpInProgress.Text = cResourceManager.LoadString("strSavingChanges");
                lblOpInProgress.Refresh();

                Cursor.Current = Cursors.WaitCursor;

                // The first item of each of the three lists must be checked. If any is not, the
                // first items are selected, the first tab is shown and the user is asked. Yes
                // checks all three and continues saving. No clears the status and returns before
                // anything is written.
                if ((clbFileInfo.GetItemChecked(0) == false || clbFolderInfo.GetItemChecked(0) == false || clbOtherInfo.GetItemChecked(0) == false))
                {
                    clbFileInfo.ClearSelected();
                    clbFolderInfo.ClearSelected();
                    clbOtherInfo.ClearSelected();

                    clbFileInfo.SetSelected(0, true);
                    clbFolderInfo.SetSelected(0, true);
                    clbOtherInfo.SetSelected(0, true);

                    tabSettings.SelectedIndex = 0;
                    DialogResult result = MessageBox.Show(cResourceManager.LoadString("strColumnNotChecked"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Stop);

                    if (result == DialogResult.Yes)
                    {
                        clbFileInfo.SetItemChecked(0, true);
                        clbFolderInfo.SetItemChecked(0, true);
                        clbOtherInfo.SetItemChecked(0, true);
                    }
                    else
                    {
                        lblOpInProgress.ResetText();
                        return;
                    }
                }

                #region Tree Configuration

                // Column flags go to the registry first. Every later write below also happens
                // before ReinitializeGlobalFunction reloads the settings.
                setColumnsVisibilityInRegistry();
                #endregion

                #region Excluded folders and files

                // Joins entries with a trailing ';'. Folders "A" and "B" become "A;B;", and
                // LoadValues drops the empty piece after the last ';'.
                string lFiles = "";
                foreach (string i in lstExcludedFolders.Items)
                {
                    lFiles += i + ";";
                }

                string exFiles = "";
                foreach (string i in ExludedFilesListBox.Items)
                {
                    exFiles += i + ";";
                }
                #endregion

                #region Filters

                // Casting the decimal value to long drops any fraction. A value of 20 with unit
                // text U becomes "20 U", the format LoadValues splits on spaces.
                long bigFileSize = (long)nudBigFileSize.Value;
                string bigFileUnit = cmbBigFileUnit.Text;
                string bigSizeFilter = bigFileSize + " " + bigFileUnit;

                string oldFilesMode = cmbOldFilesMode.Text;
                string oldFilesPeriod = cmbOldFilesPeriod.Text;
                int oldFilesAge = (int)nudOldFilesAge.Value;
                // With mode M, age 6 and period P this gives "M 6 P". The token order must match
                // what LoadValues reads.
                string oldFilesFilter = oldFilesMode + " " + oldFilesAge + " " + oldFilesPeriod;
                #endregion

                #region Launch Configuration

                int decimalPlaces = Convert.ToInt32(nudDecimalPlaces.Value);
                string summaryUnit = cmbDiskReportSummaryUnit.Text;
                #endregion

                #region Export

                // Writes the separator for the checked radio button, using the same mapping
                // LoadValues reads. If none is checked, nothing is written.
                if (rdbSeparator3.Checked)
                {
                    RegistrySettings.SetCsvSeparator(StringTable.StringLookup.GetString(4910));
                }
                else if (rdbSeparator1.Checked)
                {
                    RegistrySettings.SetCsvSeparator(";");
                }
                else if (rdbSeparator2.Checked)
                {
                    RegistrySettings.SetCsvSeparator(StringTable.StringLookup.GetString(4922));
                }
                else if (rdbOther.Checked)
                {
                    RegistrySettings.SetCsvSeparator(txtOtherSeparator.Text);
                }

                // An empty path box does not overwrite the stored default export path.
                if (!string.IsNullOrEmpty(txtExportPath.Text))
                {
                    RegistrySettings.SetExportDefaultPath(txtExportPath.Text);
                }
                #endregion

                RegistrySettings.SetBigSizeFilesFilter(bigSizeFilter);
                // decimalPlaces comes from a NumericUpDown limited to 2 through 5, so the cast to
                // short cannot overflow.
                RegistrySettings.SetDecimalPlaces((short)decimalPlaces);
                RegistrySettings.SetDiskReportSummaryUnit(summaryUnit);
                RegistrySettings.SetDiskReportUnit(Convert.ToString(cmbDiskReportUnit.SelectedItem));

                short showGuide;
                if (chkShowGettingStartedGuide.Checked)
                {
                    showGuide = 1;
                }
                else
                {
                    showGuide = 0;
                }
                RegistrySettings.SetShowGettingStartedGuide(showGuide);

                // When oldTreeUnit is set, updateTree becomes true exactly when the unit changed.
                // Moving from unit "A" to unit "B" sets it to true, and leaving "A" selected sets
                // it to false.
                string unit = cmbFolderTreeUnit.SelectedItem.ToString();
                if (!string.IsNullOrEmpty(oldTreeUnit))
                {
                    if (unit == oldTreeUnit)
                    {
                        updateTree = false;
                    }
                    else
                    {
                        updateTree = true;
                    }
                }

                RegistrySettings.SetFolderTreeUnit(unit);
                RegistrySettings.SetExcludedFiles(exFiles);
                RegistrySettings.SetExcludedPaths(lFiles);
                RegistrySettings.SetOldFilesFilter(oldFilesFilter);

                #region File Search

                // Text left in both search boxes counts as a pending filter. It is saved through
                // btnUpdate_Click, which follows the oldKey rules, before the dialog closes.
                if (!string.IsNullOrEmpty(txtSearchText.Text) && !string.IsNullOrEmpty(txtSearchDesc.Text))
                {
                    btnUpdate_Click(sender, e);
                }
                #endregion

                // Runs after all registry writes, because it reloads the program settings from the
                // registry.
                ReinitializeGlobalFunction();
                lblOpInProgress.ResetText();

                Cursor.Current = Cursors.Default;

                // Closes the dialog through the main form's Progress_Close. When updateTree was
                // set, this can happen while the tree relabel is still running.
                if (Program.oMainReference.settingsForm != null)
                {
                    //Close the progress screen
                    Program.oMainReference.Progress_Close(Program.oMainReference.settingsForm);
                }
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnOk_Click()", ex, false);
            }
        }

        /// <summary>
        ///Reinitialized the variable and tree if require
        /// </summary>
        private void ReinitializeGlobalFunction()
        {
            TreeNode _selectedNode;
            Thread backgroundThread;
            int index;

            try
            {
                // Reloads DiskDriveDetails from the registry values just written.
                DiskDriveDetails.LoadProgramSettingsFromRegitry();

                // Clearing the selection and setting the same node again counts as a selection
                // change. The tree re-raises its selection handling for that node, and any view
                // driven by the selection is rebuilt with the reloaded settings.
                _selectedNode = Program.oMainReference.treeView1.SelectedNode;
                Program.oMainReference.treeView1.SelectedNode = null;
                Program.oMainReference.treeView1.SelectedNode = _selectedNode;

                if(updateTree == true)
                {
                    // Takes the write lock before any relabeling. It is released in the cleanup
                    // queued from the worker's finally block.
                    _rwLock.EnterWriteLock();
                    //Open the progress screen
                    this.UIThread(() => { SynchronizationContext.Current.Post(OpenSettingsWindow_ProgressScreen, null); } );
                    // Turns on the main form's show_HideAvi display. The worker's finally block
                    // turns it off.
                    Program.oMainReference.show_HideAvi(true);

                    // BeginUpdate holds off tree repaints until EndUpdate in the cleanup.
                    // LabelEdit must be true while the relabel methods call TreeNode.BeginEdit,
                    // which throws when label editing is off.
                    Program.oMainReference.treeView1.BeginUpdate();
                    Program.oMainReference.treeView1.LabelEdit = true;

                    backgroundThread = new Thread(() =>
                    {
                        try
                        {
                            // The tree prefix picks the size source. "DS" uses each folder's
                            // sizeInBytes and "OD" uses sizeOnDiskInBytes. Any other prefix skips
                            // relabeling and goes straight to cleanup.
                            if (Program.oMainReference.treeViewPrefix == "DS")
                            {
                                foreach (TreeNode node in Program.oMainReference.treeView1.Nodes)
                                {
                                    EditTreeViewNode_DisplayName(node);
                                }
                            }
                            else if (Program.oMainReference.treeViewPrefix == "OD")
                            {
                                foreach (TreeNode node in Program.oMainReference.treeView1.Nodes)
                                {
                                    EditTreeViewNode_FileSizeOnDisk(node);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            //Log error message in log file
                            cGlobalSettings.oLogger.WriteLogException("frmSettings->ReinitializeGlobalFunction()", ex, false);
                        }
                        finally
                        {
                            // The cleanup is marshalled to the main form's UI thread and runs even
                            // if relabeling throws. It turns off label editing, ends the update,
                            // clears the status text, closes and nulls the wait screen, and
                            // releases the lock.
                            Program.oMainReference.UIThread(() => {
                                Program.oMainReference.treeView1.LabelEdit = false;
                                Program.oMainReference.treeView1.EndUpdate();

                                lblOpInProgress.ResetText();

                                //Close the progress screen
                                if (_progressScreen != null)
                                {
                                    _progressScreen.Close();
                                    _progressScreen = null;
                                }

                                _rwLock.ExitWriteLock();
                            });

                            // Undoes the show_HideAvi(true) call made before the thread started.
                            Program.oMainReference.show_HideAvi(false);
                        }
                    });

                    backgroundThread.Start();
                }

                // force renew summary and filtered tabs
                index = Program.oMainReference.FileTypesTabControl.SelectedIndex;
                // Setting -1 deselects every tab, and restoring the saved index makes it a change
                // again. This runs as soon as the worker is started, without waiting for
                // relabeling to finish.
                Program.oMainReference.FileTypesTabControl.SelectedIndex = -1;
                Program.oMainReference.FileTypesTabControl.SelectedIndex = index;
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->ReinitializeGlobalFunction()", ex, false);
            }
        }
        #endregion

        #region Editing TreeView Node Text

        #region STARTED
        /// <summary>
        /// Queued by ReinitializeGlobalFunction through SynchronizationContext.Post, so it runs on
        /// the UI thread. It reuses _progressScreen when it already exists, otherwise creates one.
        /// It sets a left-aligned status message, keeps the screen off the taskbar and centred on
        /// its parent, clears bScanComplete and shows it with Progress_Show.
        /// </summary>
        void OpenSettingsWindow_ProgressScreen(object state)
        {
            try
            {
                if (_progressScreen == null)
                {
                    _progressScreen = new WaitScreen();
                }

                _progressScreen.label1.TextAlign = ContentAlignment.MiddleLeft;
                _progressScreen.label1.Text = cResourceManager.LoadString("strColumnFetchingDetails");

                _progressScreen.ShowInTaskbar = false;
                _progressScreen.StartPosition = FormStartPosition.CenterParent;
                cGlobalSettings.bScanComplete = false;
                Program.oMainReference.Progress_Show(_progressScreen, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(5444), ex, false);
            }
        }
        #endregion

        /// <summary>
        /// Edit Tree_view node text
        /// </summary>
        private void EditTreeViewNode_DisplayName(TreeNode node)
        {
            // The whole body runs through the main form's UIThread, and the recursion into child
            // nodes happens inside that call. Every descendant is relabeled on the UI thread. Root
            // nodes (Parent null) keep their text, and only their children get new labels.
            try
            {
                Program.oMainReference.UIThread(() => { 
                    if (node.Parent != null)
                    {
                        // BeginEdit needs treeView1.LabelEdit to be true, which
                        // ReinitializeGlobalFunction sets before starting the walk.
                        node.BeginEdit();
                        // Every non-root node's Tag must hold a FolderInfo. Any other Tag fails
                        // the cast, and the exception is logged.
                        FolderInfo folderInfo1 = (FolderInfo)node.Tag;
                        // The label is "<size caption> - <formatted size>" plus five trailing
                        // spaces, with sizeInBytes formatted in the current
                        // DiskDriveDetails.FolderTreeUnit. The PadRight call leaves the five
                        // spaces unchanged.
                        string str1 = cResourceManager.LoadString("strColumnSize") + " - " + objDiskDriveDetails.ToFileSize(folderInfo1.sizeInBytes, DiskDriveDetails.FolderTreeUnit) + "     ".PadRight(5, ' ');
                        // PadLeft receives 35 minus the current length, so spaces are added only
                        // when that width exceeds the length. A 15-character string gets width 20
                        // and 5 leading spaces, while a 25-character string gets width 10 and
                        // stays as it is. A string longer than 35 characters gives a negative
                        // width, which String.PadLeft rejects.
                        str1 = str1.PadLeft(35 - str1.Length);
                        string oldName = folderInfo1.displayName;
                        // The new text puts the size block first, then " | ", then the FolderInfo
                        // displayName. The name comes from the Tag rather than from the current
                        // text, so running this again does not stack size prefixes.
                        node.Text = string.Format("{0} | {1}", str1, oldName);
                        // Processes pending window messages between nodes, so the form keeps
                        // repainting during a long walk. It also lets other queued handlers run in
                        // the middle of it.
                        Application.DoEvents();

                        folderInfo1 = null;
                        str1 = null;
                        oldName = null;
                        // EndEdit is called with cancel set to true, closing the edit session that
                        // BeginEdit opened.
                        node.EndEdit(true);
                    }

                    foreach (TreeNode node2 in node.Nodes)
                    {
                        //Editing Tree_view subnodes text
                        EditTreeViewNode_DisplayName(node2);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->EditTreeViewNode", ex, false);
            }
        }

        /// <summary>
        /// Edit Tree_view node text
        /// </summary>
        public void EditTreeViewNode_FileSizeOnDisk(TreeNode node)
        {
            try
            {
                // Mirrors EditTreeViewNode_DisplayName step for step but formats
                // sizeOnDiskInBytes. It is public, and the two methods must stay in step so both
                // tree modes produce the same label layout.
                Program.oMainReference.UIThread(() =>
                {
                    if (node.Parent != null)
                    {
                        node.BeginEdit();
                        FolderInfo folderInfo1 = (FolderInfo)node.Tag;
                        // Builds the same layout as the display-name variant from the on-disk
                        // size, with the same 35-character left-padding rule on the next line.
                        string str1 = cResourceManager.LoadString("strColumnSize") + " - " + objDiskDriveDetails.ToFileSize(folderInfo1.sizeOnDiskInBytes, DiskDriveDetails.FolderTreeUnit) + "     ".PadRight(5, ' ');
                        str1 = str1.PadLeft(35 - str1.Length);
                        string oldName = folderInfo1.displayName;
                        node.Text = string.Format("{0} | {1}", str1, oldName);
                        Application.DoEvents();

                        folderInfo1 = null;
                        str1 = null;
                        oldName = null;
                        node.EndEdit(true);
                    }

                    foreach (TreeNode node2 in node.Nodes)
                    {
                        //Editing Tree_view subnodes text
                        EditTreeViewNode_FileSizeOnDisk(node2);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->EditTreeViewNode", ex, false);
            }
        }
        #endregion

        /// <summary>
        /// close setting GUI on pressing close button
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Does the same as frmSettings_Close: on the UI thread it closes the main form's
                // settings form through Progress_Close and then activates the main form.
                this.UIThread(() =>
                {
                    if (Program.oMainReference.settingsForm != null)
                    {
                        Program.oMainReference.Progress_Close(Program.oMainReference.settingsForm);
                    }

                    Program.oMainReference.Activate();
                });
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->LoadValues()", ex, false);   
            }
        }

        #region Exclude Folder

        /// <summary>
        /// Open FolderSelectDialog for Selecting Excluded folder from scan
        /// </summary>
        private void btnFolderBrowse_Click(object sender, EventArgs e)
        {
            // The folder picker opens at the Desktop. ShowDialog(Handle) returns true only when a
            // folder was confirmed.
            FolderSelectDialog folderSelect = new FolderSelectDialog();
            folderSelect.Title = cResourceManager.LoadString("strAddFolderPrompt");

            folderSelect.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (folderSelect.ShowDialog(Handle))
            {
                try
                {
                    //Add folder path in the list
                    if (!lstExcludedFolders.Items.Contains(folderSelect.FileName))
                    {
                        lstExcludedFolders.Items.Add(folderSelect.FileName);
                    }
                }
                catch (Exception ex)
                {
                    //Log error message in log file
                    cGlobalSettings.oLogger.WriteLogException("frmSettings->btnFolderBrowse_Click", ex, false);
                }
                finally
                {
                    folderSelect = null;
                }
            }
        }

        /// <summary>
        /// Remove selected folder from the list of excluded folders
        /// </summary>
        private void btnExcludedFoldersDelete_Click(object sender, EventArgs e)
        {
            try
            {
                //Remove Folder path from the list
                if (lstExcludedFolders.SelectedIndex >= 0)
                {
                    lstExcludedFolders.Items.RemoveAt(lstExcludedFolders.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnExcludedFoldersDelete_Click", ex, false);
            }
        }
        #endregion

        #region Exclude File

        /// <summary>
        /// Add excluded files to local list
        /// </summary>
        private void btnExcludedFilesAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box shows an information message and adds nothing.
                if (txtExcludedFile.Text == "")
                {
                    MessageBox.Show(cResourceManager.LoadString("strAtleastOne"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    string FileName = txtExcludedFile.Text;

                    // When the text contains the StringLookup entry 4910, it is split on ',' with
                    // empty pieces dropped, and each piece becomes its own entry. Pieces are not
                    // trimmed, and no duplicate check is made here, unlike the folder list.
                    if (FileName.Contains(StringTable.StringLookup.GetString(4910)))
                    {
                        string[] Lfiles = FileName.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToArray();

                        foreach (string i in Lfiles)
                        {
                            ExludedFilesListBox.Items.Add(i);
                        }
                    }
                    else
                    {
                        ExludedFilesListBox.Items.Add(FileName);
                    }

                    // The input box is cleared only after a successful add.
                    txtExcludedFile.ResetText();
                }
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnExcludedFilesAdd_Click", ex, false);   

            }
        }

        /// <summary>
        /// Remove selected file from the list excluded file
        /// </summary>
        private void btnExcludedFilesDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the folder delete, this does nothing when no entry is selected.
                if (ExludedFilesListBox.SelectedIndex >= 0)
                {
                    ExludedFilesListBox.Items.RemoveAt(ExludedFilesListBox.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnExcludedFilesDelete_Click", ex, false);   
            }
        }

        /// <summary>
        /// Remove all Excluded Files
        /// </summary>
        private void btnExcludedFoldersRemoveAll_Click(object sender, EventArgs e)
        {
            // Wired to btnExcludedFilesRemoveAll. It clears only the excluded files list and the
            // file input box, and leaves the folder list as it is. Nothing reaches the registry
            // until OK is pressed.
            ExludedFilesListBox.Items.Clear();
            txtExcludedFile.ResetText();
        }
        #endregion

        #region Save Columns Settings in Registry

        /// <summary>
        /// Save Visible setting 
        /// </summary>
        public void setColumnsVisibilityInRegistry()
        {
            try
            {
                // Builds three strings of "1 " or "0 " per list item, in list order.
                string lvalues = string.Empty;
                string lFrom = string.Empty;
                string lChart = string.Empty;

                // With eleven file items where only the first two are checked, the result is "1 1
                // 0 0 0 0 0 0 0 0 0 ". LoadValues drops the trailing space when it splits.
                for (int i = 0; i < clbFileInfo.Items.Count; i++)
                {
                    if (clbFileInfo.GetItemChecked(i))
                    {
                        lvalues += "1 ";
                    }
                    else
                    {
                        lvalues += "0 ";
                    }
                }

                for (int i = 0; i < clbFolderInfo.Items.Count; i++)
                {
                    if (clbFolderInfo.GetItemChecked(i))
                    {
                        lFrom += "1 ";
                    }
                    else
                    {
                        lFrom += "0 ";
                    }

                }

                for (int i = 0; i < clbOtherInfo.Items.Count; i++)
                {
                    if (clbOtherInfo.GetItemChecked(i))
                    {
                        lChart += "1 ";
                    }
                    else
                    {
                        lChart += "0 ";
                    }
                }

                // The three strings are saved to separate registry values, and LoadValues reads
                // each back into the list it came from.
                RegistrySettings.SetFEVisibleColumns(lvalues);
                RegistrySettings.SetFVVisibleColumns(lFrom);
                RegistrySettings.SetFSFVisibleColumns(lChart);
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->setColumnsVisibilityInRegistry", ex, false);
            }
        }
        
        /// <summary>
        /// reset Application Setting to Default
        /// </summary>
        public static void resetToDefaultSettings()
        {
            // This static method writes every default straight to the registry, wipes the stored
            // custom filters, and then reloads the live dialog through
            // Program.oMainReference.settingsForm. That instance must exist. If it is null, the
            // registry has already been reset when the exception is logged.
            try
            {
                // Reset all setting to default.
                RegistrySettings.SetBigSizeFilesFilter(" 20 " + cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                RegistrySettings.SetDecimalPlaces(2);
                RegistrySettings.SetDiskReportSummaryUnit(cResourceManager.LoadString("strYesNo_Yes"));
                RegistrySettings.SetDiskReportUnit(cResourceManager.LoadString("strYesNo_Yes"));
                RegistrySettings.SetFolderTreeUnit(cResourceManager.LoadString("strYesNo_AlwaysUpdate"));
                RegistrySettings.SetExcludedFiles("");
                RegistrySettings.SetExcludedPaths("");
                // The defaults hold nine, eight and seven flags. LoadValues touches only that many
                // items in each list, so the remaining items keep whatever check state they had.
                RegistrySettings.SetFEVisibleColumns("1 1 1 1 1 1 1 1 1 ");
                RegistrySettings.SetFVVisibleColumns("1 1 1 1 1 1 1 1 ");
                RegistrySettings.SetFSFVisibleColumns("1 1 1 1 1 1 0 ");
                RegistrySettings.SetOldFilesFilter(StringTable.StringLookup.GetString(6638));
                RegistrySettings.SetCsvSeparator(StringTable.StringLookup.GetString(4910));
                RegistrySettings.SetExportDefaultPath(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                RegistrySettings.SetShowGettingStartedGuide(1);
                RegistrySettings.SetDecimalPlaces(2);
                // Opens the Filter subkey under HKEY_CURRENT_USER for writing. If the subkey is
                // missing, nothing is deleted.
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter", true);

                if (reg != null)
                {
                    // delete all existing stored keys here
                    foreach (string reg1 in reg.GetValueNames())
                    {
                        reg.DeleteValue(reg1);
                    }
                }

                // LoadValues appends to the excluded lists, so both lists are cleared after it
                // runs. The grid is then rebound to a freshly loaded filter table, which is now
                // empty of registry filters.
                Program.oMainReference.settingsForm.LoadValues();
                Program.oMainReference.settingsForm.lstExcludedFolders.Items.Clear();
                Program.oMainReference.settingsForm.ExludedFilesListBox.Items.Clear();
                Program.oMainReference.settingsForm.dgvFilters.DataSource = CustomFileSearch.loadFiltersDataGrid();
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->resetToDefaultSettings", ex, false);
            }
        }
        #endregion

        #region Filters 

        #region Add New Filter

        /// <summary>
        /// Reset filter value on button Add press, to entering new value.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try 
            {
                // Prepares a blank entry. With oldKey false, the next Update adds a new filter
                // instead of replacing the selected one.
                oldKey = false;
                txtSearchText.ReadOnly = false;
                txtSearchDesc.ReadOnly = false;
                txtSearchText.ResetText();
                txtSearchDesc.ResetText();
                txtSearchText.Focus();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnAdd_Click()", ex, false);
            }
        }
        #endregion

        #region Edit Filter

        /// <summary>
        /// Load the selected Filter for editing, Show error message if it is not stored.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid allows a single selection only (MultiSelect is false), so selRows[0] is
                // the one chosen row.
                System.Windows.Forms.DataGridViewSelectedRowCollection selRows = dgvFilters.SelectedRows;
            
                if (selRows.Count > 0)
                {
                    RegistryKey myReg = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter", true);

                    if (myReg != null)
                    {
                        // The registry value names are the saved search texts, so this list is
                        // used to confirm that the row exists in storage.
                        string[] subkeys = myReg.GetValueNames();
                        
                        DataGridViewRow dr = selRows[0];
                        // Copies the row's search text and description into the boxes and marks
                        // the edit with oldKey. If the text is not among the registry value names,
                        // the boxes are cleared and an error is shown.
                        txtSearchText.Text = dr.Cells[0].Value.ToString();
                        txtSearchDesc.Text = dr.Cells[1].Value.ToString();
                        oldKey = true;
                        
                        if (!subkeys.Contains(txtSearchText.Text))
                        {
                            txtSearchText.ResetText();
                            txtSearchDesc.ResetText();
                            MessageBox.Show(this, cResourceManager.LoadString("strChooseValidValue"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        txtSearchText.ResetText();
                        txtSearchDesc.ResetText();
                        MessageBox.Show(this, cResourceManager.LoadString("strChooseValidValue"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // With no row selected, only an error message is shown and nothing changes.
                    MessageBox.Show(this, cResourceManager.LoadString("strNoRowSelect"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch(Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnUpdate_Click", ex, false);
            }
        }
        #endregion

        #region Update Filter

        /// <summary>
        /// Update custom Filter in datagridview to filter tree and file view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected row is read at click time. Moving the selection after pressing Edit
                // changes which filter is removed.
                DataTable lDataGridTable = (DataTable)dgvFilters.DataSource;
                System.Windows.Forms.DataGridViewSelectedRowCollection selRows = dgvFilters.SelectedRows;
                // oldValue is null when no row is selected, which skips the remove step below even
                // if oldKey is set.
                string oldValue = selRows.Count > 0 ? selRows[0].Cells[0].Value.ToString() : null;

                txtSearchText.ReadOnly = false;

                // Both the search text and the description must be non-empty. Each missing one
                // gets its own message, and the method returns without writing anything.
                if (string.IsNullOrEmpty(txtSearchText.Text))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("strValueNotEmpty"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (string.IsNullOrEmpty(txtSearchDesc.Text))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("strDescIsq"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Opens the Filter subkey for writing, or creates it if it does not exist yet.
                RegistryKey myReg = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter", true);

                if (myReg == null)
                {
                    myReg = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter");
                }

                if (myReg != null)
                {
                    txtSearchDesc.Text.Replace(',', ' ');    

                    // During an edit, the old filter is removed from both the grid and the
                    // registry before the new one is added. Editing row "*.tmp" into "*.temp"
                    // deletes "*.tmp" and appends "*.temp" at the end of the grid.
                    if (oldKey == true && oldValue != null)
                    {
                        RemoveFilter(oldValue, myReg);
                    }

                    // Without oldKey, a search text that already exists overwrites the registry
                    // value but still adds a second grid row with the same text.
                    AddFilter(txtSearchText.Text, txtSearchDesc.Text, myReg);
                    oldKey = false;
                    
                    txtSearchText.ResetText();
                    txtSearchDesc.ResetText();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnUpdate_Click", ex, false);
            }
        }

        private void RemoveFilter(string oldValue, RegistryKey myReg)
        {
            // Searches the bound table for the first row whose column 0 equals oldValue exactly
            // and removes only that row.
            DataTable lDataGridTable = (DataTable)dgvFilters.DataSource;

            foreach (DataRow dr in lDataGridTable.Rows)
            {
                if (dr[0].ToString() == oldValue)
                {
                    lDataGridTable.Rows.Remove(dr);
                    // The break is required because removing a row changes the collection the
                    // foreach is walking, and continuing the loop would throw.
                    break;
                }
            }

            // Reassigns the same table as the source so the grid picks up the change.
            dgvFilters.DataSource = lDataGridTable;

            // Remove the old value from the registry
            myReg.DeleteValue(oldValue);
        }

        private void AddFilter(string fName, string tit, RegistryKey myReg)
        {
            // Column 0 receives the search text and column 1 the description. The row is appended
            // at the end of the table.
            DataTable lDataGridTable = (DataTable)dgvFilters.DataSource;
            DataRow row = lDataGridTable.NewRow();

            row[0] = fName;
            row[1] = tit;
            lDataGridTable.Rows.Add(row);
            dgvFilters.DataSource = lDataGridTable;

            // Save Custom Filter in Registry
            myReg.SetValue(fName, tit, RegistryValueKind.String);
        }

        #endregion

        #region Delete Filter

        /// <summary>
        /// Delete selected Filter, Show error message if unable to finalize.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewSelectedRowCollection selRows = dgvFilters.SelectedRows;

                // With no row selected, the click does nothing and shows no message, unlike
                // btnEdit_Click.
                if (selRows.Count > 0)
                {
                    DataGridViewRow dr = selRows[0];
                    string filterName = dr.Cells[0].Value.ToString();
                    RegistryKey myReg = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter", true);

                    if (myReg != null)
                    {
                        string[] subkeys = myReg.GetValueNames();

                        // The value is deleted from the registry only when its name exists there.
                        // The grid row is removed afterwards, and both boxes are cleared.
                        if (subkeys.Contains(filterName))
                        {
                            myReg.DeleteValue(filterName);

                            // Remove deleted value from datagrid
                            dgvFilters.Rows.Remove(dr);
                            txtSearchText.ResetText();
                            txtSearchDesc.ResetText();
                        }
                        else
                        {
                            MessageBox.Show(this, cResourceManager.LoadString("strChooseValidValue"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, cResourceManager.LoadString("strChooseValidValue"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and also reported to the user with the strChooseValidValue
                // message.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(7438), ex, false);
                MessageBox.Show(this, cResourceManager.LoadString("strChooseValidValue"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #endregion

        #region Export separator

        private void rdbOther_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when rdbOther is checked and when it is unchecked, so the
            // custom separator box is shown and enabled only while Other is selected. Its text is
            // kept while hidden, but btnOk_Click saves it only when rdbOther is checked.
            if (rdbOther.Checked)
            {
                txtOtherSeparator.Visible = true;
                txtOtherSeparator.Enabled = true;
                txtOtherSeparator.Focus();
            }
            else
            {
                txtOtherSeparator.Visible = false;
                txtOtherSeparator.Enabled = false;
            }
        }

        #endregion

        #region Export Location

        /// <summary>
        /// Open folder browse dialog for choosing the default export folder
        /// </summary>
        private void btnPreLocation_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The folder picker opens at the Desktop. The chosen path goes only into the text
                // box, and btnOk_Click stores it.
                FolderSelectDialog folderSelect = new FolderSelectDialog();
                folderSelect.Title = cResourceManager.LoadString("strLocateEmcryptFile");
                folderSelect.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (folderSelect.ShowDialog(Handle))
                {
                    txtExportPath.Text = folderSelect.FileName;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnPreLocation_Click", ex, false);
            }
        }
        #endregion

        #region Default Button

        /// <summary>
        /// Reset All setting to default
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the status text immediately because the reset runs synchronously on the UI
                // thread.
                lblOpInProgress.Text = cResourceManager.LoadString("strSavingChanges");
                lblOpInProgress.Refresh();

                Cursor.Current = Cursors.WaitCursor;

                // Decided from the unit stored before the reset. updateTree is false only when the
                // stored unit equals the StringLookup entry 7706. This check must run before
                // resetToDefaultSettings overwrites the stored unit.
                if (RegistrySettings.GetFolderTreeUnit() == StringTable.StringLookup.GetString(7706))
                {
                    updateTree = false;
                }
                else
                {
                    updateTree = true;
                }

                // The defaults go to the registry right away, with no confirmation.
                // ReinitializeGlobalFunction then reloads them and relabels the tree if updateTree
                // was set.
                resetToDefaultSettings();
                ReinitializeGlobalFunction();

                lblOpInProgress.ResetText();

                // Closes the dialog through the main form, just as a successful OK does.
                if (Program.oMainReference.settingsForm != null)
                {
                    // Close Progress screen.
                    Program.oMainReference.Progress_Close(Program.oMainReference.settingsForm);
                }
                
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                //Log error message in log file
                cGlobalSettings.oLogger.WriteLogException("frmSettings->btnDefault_Click", ex, false);
            }
        }
        #endregion
        #region Close settings form event

        /// <summary>
        /// Capture Close event and mark the settings form as closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes 0, pairing with the SetOpenForms(1) call in the constructor.
            RegistrySettings.SetOpenForms(0);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only for an explicit Dispose, and always
            // passes the call on to the base Form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control at base coordinates (factor 1) and wires the click,
        /// checked-change, load and close handlers. Most texts set here come from StringLookup and
        /// are replaced by LoadStrings right afterwards. updateSizeAndLocForDPI later overrides
        /// many of these positions when high-DPI scaling is on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            picSettingsIcon = new System.Windows.Forms.PictureBox();
            pnlButtons = new System.Windows.Forms.Panel();
            lblOpInProgress = new System.Windows.Forms.Label();
            btnDefault = new System.Windows.Forms.cMultiResButton();
            btnOk = new System.Windows.Forms.cMultiResButton();
            tabSettings = new UserControlTabControl();
            tabTree = new System.Windows.Forms.TabPage();
            lblTreeLine = new System.Windows.Forms.Label();
            lblOtherInfo = new System.Windows.Forms.Label();
            clbOtherInfo = new System.Windows.Forms.CheckedListBox();
            lblFolderInfo = new System.Windows.Forms.Label();
            clbFolderInfo = new System.Windows.Forms.CheckedListBox();
            lblFileInfo = new System.Windows.Forms.Label();
            clbFileInfo = new System.Windows.Forms.CheckedListBox();
            lblTreeTitle = new System.Windows.Forms.Label();
            tabLaunch = new System.Windows.Forms.TabPage();
            lblLaunchLine = new System.Windows.Forms.Label();
            cmbFolderTreeUnit = new System.Windows.Forms.ComboBox();
            lblFolderTreeUnit = new System.Windows.Forms.Label();
            nudDecimalPlaces = new System.Windows.Forms.NumericUpDown();
            lblDecimalPlaces = new System.Windows.Forms.Label();
            cmbDiskReportSummaryUnit = new System.Windows.Forms.ComboBox();
            lblDiskReportSummaryUnit = new System.Windows.Forms.Label();
            cmbDiskReportUnit = new System.Windows.Forms.ComboBox();
            lblDiskReportUnit = new System.Windows.Forms.Label();
            lblLaunchTitle = new System.Windows.Forms.Label();
            tabExclude = new System.Windows.Forms.TabPage();
            lblExcludeLine = new System.Windows.Forms.Label();
            ExludedFilesListBox = new System.Windows.Forms.ListBox();
            lstExcludedFolders = new System.Windows.Forms.ListBox();
            btnExcludedFilesRemoveAll = new System.Windows.Forms.Button();
            btnExcludedFilesDelete = new System.Windows.Forms.Button();
            btnExcludedFilesAdd = new System.Windows.Forms.Button();
            txtExcludedFile = new System.Windows.Forms.TextBox();
            lblExcludedFiles = new System.Windows.Forms.Label();
            btnExcludedFoldersDelete = new System.Windows.Forms.Button();
            btnFolderBrowse = new System.Windows.Forms.Button();
            lblExcludedFolders = new System.Windows.Forms.Label();
            lblExcludeTitle = new System.Windows.Forms.Label();
            tabFilter = new System.Windows.Forms.TabPage();
            grpGettingStarted = new System.Windows.Forms.GroupBox();
            chkShowGettingStartedGuide = new System.Windows.Forms.CheckBox();
            lblFilterLine = new System.Windows.Forms.Label();
            grpOldFiles = new System.Windows.Forms.GroupBox();
            nudOldFilesAge = new System.Windows.Forms.NumericUpDown();
            cmbOldFilesPeriod = new System.Windows.Forms.ComboBox();
            lblOldFilesBefore = new System.Windows.Forms.Label();
            cmbOldFilesMode = new System.Windows.Forms.ComboBox();
            lblOldFilesAbout = new System.Windows.Forms.Label();
            grpBigFiles = new System.Windows.Forms.GroupBox();
            nudBigFileSize = new System.Windows.Forms.NumericUpDown();
            cmbBigFileUnit = new System.Windows.Forms.ComboBox();
            lblBigFiles = new System.Windows.Forms.Label();
            lblFilterTitle = new System.Windows.Forms.Label();
            tabExport = new System.Windows.Forms.TabPage();
            lblExportLine = new System.Windows.Forms.Label();
            btnExportPathBrowse = new System.Windows.Forms.Button();
            txtExportPath = new System.Windows.Forms.TextBox();
            lblExportPath = new System.Windows.Forms.Label();
            txtOtherSeparator = new System.Windows.Forms.TextBox();
            rdbOther = new System.Windows.Forms.RadioButton();
            rdbSeparator2 = new System.Windows.Forms.RadioButton();
            rdbSeparator1 = new System.Windows.Forms.RadioButton();
            rdbSeparator3 = new System.Windows.Forms.RadioButton();
            lblSeparator = new System.Windows.Forms.Label();
            lblExportTitle = new System.Windows.Forms.Label();
            tabFileSearch = new System.Windows.Forms.TabPage();
            lblFileSearchLine = new System.Windows.Forms.Label();
            lblFileSearchTitle = new System.Windows.Forms.Label();
            dgvFilters = new System.Windows.Forms.DataGridView();
            colSearchText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSearchDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnDeleteFilter = new System.Windows.Forms.Button();
            btnUpdateFilter = new System.Windows.Forms.Button();
            btnEditFilter = new System.Windows.Forms.Button();
            btnNewFilter = new System.Windows.Forms.Button();
            txtSearchDesc = new System.Windows.Forms.TextBox();
            txtSearchText = new System.Windows.Forms.TextBox();
            lblSearchDesc = new System.Windows.Forms.Label();
            lblSearchText = new System.Windows.Forms.Label();
            mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            ((System.ComponentModel.ISupportInitialize)picSettingsIcon).BeginInit();
            pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnDefault).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnOk).BeginInit();
            tabSettings.SuspendLayout();
            tabTree.SuspendLayout();
            tabLaunch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudDecimalPlaces).BeginInit();
            tabExclude.SuspendLayout();
            tabFilter.SuspendLayout();
            grpGettingStarted.SuspendLayout();
            grpOldFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudOldFilesAge).BeginInit();
            grpBigFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudBigFileSize).BeginInit();
            tabExport.SuspendLayout();
            tabFileSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFilters).BeginInit();
            this.SuspendLayout();
            // 
            // picSettingsIcon
            // 
            picSettingsIcon.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            picSettingsIcon.Image = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(7824));
            picSettingsIcon.Location = new System.Drawing.Point(5, 5);
            picSettingsIcon.Name = "picSettingsIcon";
            picSettingsIcon.Size = new System.Drawing.Size(24, 24);
            picSettingsIcon.TabIndex = 19;
            picSettingsIcon.TabStop = false;
            // 
            // pnlButtons
            // 
            pnlButtons.BackColor = System.Drawing.Color.White;
            pnlButtons.Controls.Add(lblOpInProgress);
            pnlButtons.Controls.Add(btnDefault);
            pnlButtons.Controls.Add(btnOk);
            pnlButtons.Location = new System.Drawing.Point(145, 437);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(452, 45);
            pnlButtons.TabIndex = 21;
            // 
            // lblOpInProgress
            // 
            lblOpInProgress.AutoSize = true;
            lblOpInProgress.Location = new System.Drawing.Point(10, 17);
            lblOpInProgress.Name = "lblOpInProgress";
            lblOpInProgress.Size = new System.Drawing.Size(0, 13);
            lblOpInProgress.TabIndex = 24;
            // 
            // btnDefault
            // 
            btnDefault.BackColor = System.Drawing.Color.Transparent;
            btnDefault.DecreaseFontSizeAccordingToContent = true;
            btnDefault.DialogResult = System.Windows.Forms.DialogResult.None;
            btnDefault.DisabledFont = null;
            btnDefault.DisabledForeColor = System.Drawing.Color.Empty;
            btnDefault.DisabledIcon = null;
            btnDefault.DownFont = null;
            btnDefault.DownForeColor = System.Drawing.Color.Empty;
            btnDefault.DownIcon = null;
            btnDefault.HoverFont = null;
            btnDefault.HoverForeColor = System.Drawing.Color.Empty;
            btnDefault.HoverIcon = null;
            btnDefault.IconLeft = 0F;
            btnDefault.IconTop = 0F;
            btnDefault.ImageContainsDisableImage = false;
            btnDefault.LeftImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(7970));
            btnDefault.Location = new System.Drawing.Point(224, 6);
            btnDefault.MiddleImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(8010));
            btnDefault.MinimumFontSize = 7F;
            btnDefault.Name = "btnDefault";
            btnDefault.NormalFont = null;
            btnDefault.NormalForeColor = System.Drawing.Color.Empty;
            btnDefault.NormalIcon = null;
            btnDefault.RightImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(8074));
            btnDefault.Size = new System.Drawing.Size(100, 32);
            btnDefault.TabIndex = 23;
            btnDefault.TabStop = false;
            btnDefault.Text = StringTable.StringLookup.GetString(8116);
            btnDefault.TextLeft = 0F;
            btnDefault.TextTop = 0F;
            btnDefault.ThreePartImage = true;
            btnDefault.UseIconLeft = false;
            btnDefault.UseIconTop = false;
            btnDefault.UseTextLeft = false;
            btnDefault.UseTextTop = false;
            btnDefault.Click += new System.EventHandler(btnDefault_Click);
            // 
            // btnOk
            // 
            btnOk.BackColor = System.Drawing.Color.Transparent;
            btnOk.DecreaseFontSizeAccordingToContent = true;
            btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            btnOk.DisabledFont = null;
            btnOk.DisabledForeColor = System.Drawing.Color.Empty;
            btnOk.DisabledIcon = null;
            btnOk.DownFont = null;
            btnOk.DownForeColor = System.Drawing.Color.Empty;
            btnOk.DownIcon = null;
            btnOk.HoverFont = null;
            btnOk.HoverForeColor = System.Drawing.Color.Empty;
            btnOk.HoverIcon = null;
            btnOk.IconLeft = 0F;
            btnOk.IconTop = 0F;
            btnOk.ImageContainsDisableImage = false;
            btnOk.LeftImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(8130));
            btnOk.Location = new System.Drawing.Point(339, 6);
            btnOk.MiddleImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(8168));
            btnOk.MinimumFontSize = 7F;
            btnOk.Name = "btnOk";
            btnOk.NormalFont = null;
            btnOk.NormalForeColor = System.Drawing.Color.Empty;
            btnOk.NormalIcon = null;
            btnOk.RightImage = (System.Drawing.Image)resources.GetObject(StringTable.StringLookup.GetString(8228));
            btnOk.Size = new System.Drawing.Size(100, 32);
            btnOk.TabIndex = 21;
            btnOk.TabStop = false;
            btnOk.Text = StringTable.StringLookup.GetString(8268);
            btnOk.TextLeft = 0F;
            btnOk.TextTop = 0F;
            btnOk.ThreePartImage = true;
            btnOk.UseIconLeft = false;
            btnOk.UseIconTop = false;
            btnOk.UseTextLeft = false;
            btnOk.UseTextTop = false;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // tabSettings
            // 
            tabSettings.Alignment = System.Windows.Forms.TabAlignment.Left;
            tabSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            tabSettings.Controls.Add(tabTree);
            tabSettings.Controls.Add(tabLaunch);
            tabSettings.Controls.Add(tabExclude);
            tabSettings.Controls.Add(tabFilter);
            tabSettings.Controls.Add(tabExport);
            tabSettings.Controls.Add(tabFileSearch);
            tabSettings.ItemSize = new System.Drawing.Size(48, 138);
            tabSettings.Location = new System.Drawing.Point(5, 34);
            tabSettings.Margin = new System.Windows.Forms.Padding(0);
            tabSettings.Multiline = true;
            tabSettings.Name = "tabSettings";
            tabSettings.SelectedIndex = 0;
            tabSettings.Size = new System.Drawing.Size(592, 404);
            tabSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabSettings.TabIndex = 20;
            // 
            // tabTree
            // 
            tabTree.Controls.Add(lblTreeLine);
            tabTree.Controls.Add(lblOtherInfo);
            tabTree.Controls.Add(clbOtherInfo);
            tabTree.Controls.Add(lblFolderInfo);
            tabTree.Controls.Add(clbFolderInfo);
            tabTree.Controls.Add(lblFileInfo);
            tabTree.Controls.Add(clbFileInfo);
            tabTree.Controls.Add(lblTreeTitle);
            tabTree.Location = new System.Drawing.Point(140, 0);
            tabTree.Name = "tabTree";
            tabTree.Padding = new System.Windows.Forms.Padding(3);
            tabTree.Size = new System.Drawing.Size(452, 404);
            tabTree.TabIndex = 0;
            tabTree.Text = StringTable.StringLookup.GetString(8342);
            tabTree.UseVisualStyleBackColor = true;
            // 
            // lblTreeLine
            // 
            lblTreeLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblTreeLine.Location = new System.Drawing.Point(16, 53);
            lblTreeLine.Name = "lblTreeLine";
            lblTreeLine.Size = new System.Drawing.Size(424, 2);
            lblTreeLine.TabIndex = 12;
            // 
            // lblOtherInfo
            // 
            lblOtherInfo.AutoSize = true;
            lblOtherInfo.Location = new System.Drawing.Point(316, 72);
            lblOtherInfo.Name = "lblOtherInfo";
            lblOtherInfo.Size = new System.Drawing.Size(132, 13);
            lblOtherInfo.TabIndex = 11;
            lblOtherInfo.Text = StringTable.StringLookup.GetString(8410);
            // 
            // clbOtherInfo
            // 
            clbOtherInfo.CheckOnClick = true;
            clbOtherInfo.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(8466), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            clbOtherInfo.FormattingEnabled = true;
            clbOtherInfo.Location = new System.Drawing.Point(320, 88);
            clbOtherInfo.Name = "clbOtherInfo";
            clbOtherInfo.Size = new System.Drawing.Size(122, 242);
            clbOtherInfo.TabIndex = 10;
            // 
            // lblFolderInfo
            // 
            lblFolderInfo.AutoSize = true;
            lblFolderInfo.Location = new System.Drawing.Point(165, 72);
            lblFolderInfo.Name = "lblFolderInfo";
            lblFolderInfo.Size = new System.Drawing.Size(100, 13);
            lblFolderInfo.TabIndex = 9;
            lblFolderInfo.Text = StringTable.StringLookup.GetString(8562);
            // 
            // clbFolderInfo
            // 
            clbFolderInfo.CheckOnClick = true;
            clbFolderInfo.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(8466), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            clbFolderInfo.FormattingEnabled = true;
            clbFolderInfo.Location = new System.Drawing.Point(167, 88);
            clbFolderInfo.Name = "clbFolderInfo";
            clbFolderInfo.Size = new System.Drawing.Size(124, 242);
            clbFolderInfo.TabIndex = 8;
            // 
            // lblFileInfo
            // 
            lblFileInfo.AutoSize = true;
            lblFileInfo.Location = new System.Drawing.Point(19, 72);
            lblFileInfo.Name = "lblFileInfo";
            lblFileInfo.Size = new System.Drawing.Size(106, 13);
            lblFileInfo.TabIndex = 7;
            lblFileInfo.Text = StringTable.StringLookup.GetString(8656);
            // 
            // clbFileInfo
            // 
            clbFileInfo.CheckOnClick = true;
            clbFileInfo.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(8466), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            clbFileInfo.FormattingEnabled = true;
            clbFileInfo.Location = new System.Drawing.Point(16, 88);
            clbFileInfo.Name = "clbFileInfo";
            clbFileInfo.Size = new System.Drawing.Size(122, 242);
            clbFileInfo.TabIndex = 6;
            // 
            // lblTreeTitle
            // 
            lblTreeTitle.AutoSize = true;
            lblTreeTitle.Location = new System.Drawing.Point(30, 19);
            lblTreeTitle.Name = "lblTreeTitle";
            lblTreeTitle.Size = new System.Drawing.Size(47, 13);
            lblTreeTitle.TabIndex = 0;
            lblTreeTitle.Text = StringTable.StringLookup.GetString(8772);
            // 
            // tabLaunch
            // 
            tabLaunch.Controls.Add(lblLaunchLine);
            tabLaunch.Controls.Add(cmbFolderTreeUnit);
            tabLaunch.Controls.Add(lblFolderTreeUnit);
            tabLaunch.Controls.Add(nudDecimalPlaces);
            tabLaunch.Controls.Add(lblDecimalPlaces);
            tabLaunch.Controls.Add(cmbDiskReportSummaryUnit);
            tabLaunch.Controls.Add(lblDiskReportSummaryUnit);
            tabLaunch.Controls.Add(cmbDiskReportUnit);
            tabLaunch.Controls.Add(lblDiskReportUnit);
            tabLaunch.Controls.Add(lblLaunchTitle);
            tabLaunch.Location = new System.Drawing.Point(140, 0);
            tabLaunch.Name = "tabLaunch";
            tabLaunch.Padding = new System.Windows.Forms.Padding(3);
            tabLaunch.Size = new System.Drawing.Size(452, 404);
            tabLaunch.TabIndex = 1;
            tabLaunch.Text = StringTable.StringLookup.GetString(8790);
            tabLaunch.UseVisualStyleBackColor = true;
            // 
            // lblLaunchLine
            // 
            lblLaunchLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblLaunchLine.Location = new System.Drawing.Point(16, 53);
            lblLaunchLine.Name = "lblLaunchLine";
            lblLaunchLine.Size = new System.Drawing.Size(424, 2);
            lblLaunchLine.TabIndex = 25;
            // 
            // cmbFolderTreeUnit
            // 
            cmbFolderTreeUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbFolderTreeUnit.FormattingEnabled = true;
            cmbFolderTreeUnit.Location = new System.Drawing.Point(168, 169);
            cmbFolderTreeUnit.Name = "cmbFolderTreeUnit";
            cmbFolderTreeUnit.Size = new System.Drawing.Size(70, 21);
            cmbFolderTreeUnit.TabIndex = 24;
            // 
            // lblFolderTreeUnit
            // 
            lblFolderTreeUnit.Location = new System.Drawing.Point(16, 172);
            lblFolderTreeUnit.Name = "lblFolderTreeUnit";
            lblFolderTreeUnit.Size = new System.Drawing.Size(130, 18);
            lblFolderTreeUnit.TabIndex = 23;
            lblFolderTreeUnit.Text = StringTable.StringLookup.GetString(8886);
            // 
            // nudDecimalPlaces
            // 
            nudDecimalPlaces.Location = new System.Drawing.Point(168, 140);
            nudDecimalPlaces.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            nudDecimalPlaces.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            nudDecimalPlaces.Name = "nudDecimalPlaces";
            nudDecimalPlaces.Size = new System.Drawing.Size(70, 20);
            nudDecimalPlaces.TabIndex = 22;
            nudDecimalPlaces.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // lblDecimalPlaces
            // 
            lblDecimalPlaces.AutoSize = true;
            lblDecimalPlaces.Location = new System.Drawing.Point(16, 142);
            lblDecimalPlaces.Name = "lblDecimalPlaces";
            lblDecimalPlaces.Size = new System.Drawing.Size(80, 13);
            lblDecimalPlaces.TabIndex = 21;
            lblDecimalPlaces.Text = StringTable.StringLookup.GetString(8980);
            // 
            // cmbDiskReportSummaryUnit
            // 
            cmbDiskReportSummaryUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDiskReportSummaryUnit.FormattingEnabled = true;
            cmbDiskReportSummaryUnit.Location = new System.Drawing.Point(168, 108);
            cmbDiskReportSummaryUnit.Name = "cmbDiskReportSummaryUnit";
            cmbDiskReportSummaryUnit.Size = new System.Drawing.Size(70, 21);
            cmbDiskReportSummaryUnit.TabIndex = 20;
            // 
            // lblDiskReportSummaryUnit
            // 
            lblDiskReportSummaryUnit.AutoSize = true;
            lblDiskReportSummaryUnit.Location = new System.Drawing.Point(16, 111);
            lblDiskReportSummaryUnit.Name = "lblDiskReportSummaryUnit";
            lblDiskReportSummaryUnit.Size = new System.Drawing.Size(109, 13);
            lblDiskReportSummaryUnit.TabIndex = 19;
            lblDiskReportSummaryUnit.Text = StringTable.StringLookup.GetString(9072);
            // 
            // cmbDiskReportUnit
            // 
            cmbDiskReportUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDiskReportUnit.FormattingEnabled = true;
            cmbDiskReportUnit.Location = new System.Drawing.Point(168, 78);
            cmbDiskReportUnit.Name = "cmbDiskReportUnit";
            cmbDiskReportUnit.Size = new System.Drawing.Size(70, 21);
            cmbDiskReportUnit.TabIndex = 18;
            // 
            // lblDiskReportUnit
            // 
            lblDiskReportUnit.AutoSize = true;
            lblDiskReportUnit.Location = new System.Drawing.Point(16, 81);
            lblDiskReportUnit.Name = "lblDiskReportUnit";
            lblDiskReportUnit.Size = new System.Drawing.Size(77, 13);
            lblDiskReportUnit.TabIndex = 17;
            lblDiskReportUnit.Text = StringTable.StringLookup.GetString(9174);
            // 
            // lblLaunchTitle
            // 
            lblLaunchTitle.AutoSize = true;
            lblLaunchTitle.Location = new System.Drawing.Point(27, 16);
            lblLaunchTitle.Name = "lblLaunchTitle";
            lblLaunchTitle.Size = new System.Drawing.Size(35, 13);
            lblLaunchTitle.TabIndex = 0;
            lblLaunchTitle.Text = StringTable.StringLookup.GetString(266);
            // 
            // tabExclude
            // 
            tabExclude.Controls.Add(lblExcludeLine);
            tabExclude.Controls.Add(ExludedFilesListBox);
            tabExclude.Controls.Add(lstExcludedFolders);
            tabExclude.Controls.Add(btnExcludedFilesRemoveAll);
            tabExclude.Controls.Add(btnExcludedFilesDelete);
            tabExclude.Controls.Add(btnExcludedFilesAdd);
            tabExclude.Controls.Add(txtExcludedFile);
            tabExclude.Controls.Add(lblExcludedFiles);
            tabExclude.Controls.Add(btnExcludedFoldersDelete);
            tabExclude.Controls.Add(btnFolderBrowse);
            tabExclude.Controls.Add(lblExcludedFolders);
            tabExclude.Controls.Add(lblExcludeTitle);
            tabExclude.Location = new System.Drawing.Point(140, 0);
            tabExclude.Name = "tabExclude";
            tabExclude.Size = new System.Drawing.Size(452, 404);
            tabExclude.TabIndex = 2;
            tabExclude.Text = StringTable.StringLookup.GetString(9254);
            tabExclude.UseVisualStyleBackColor = true;
            // 
            // lblExcludeLine
            // 
            lblExcludeLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblExcludeLine.Location = new System.Drawing.Point(16, 53);
            lblExcludeLine.Name = "lblExcludeLine";
            lblExcludeLine.Size = new System.Drawing.Size(424, 2);
            lblExcludeLine.TabIndex = 22;
            // 
            // ExludedFilesListBox
            // 
            ExludedFilesListBox.FormattingEnabled = true;
            ExludedFilesListBox.Location = new System.Drawing.Point(16, 259);
            ExludedFilesListBox.Name = "ExludedFilesListBox";
            ExludedFilesListBox.Size = new System.Drawing.Size(426, 95);
            ExludedFilesListBox.TabIndex = 21;
            // 
            // lstExcludedFolders
            // 
            lstExcludedFolders.FormattingEnabled = true;
            lstExcludedFolders.Location = new System.Drawing.Point(16, 95);
            lstExcludedFolders.Name = "lstExcludedFolders";
            lstExcludedFolders.Size = new System.Drawing.Size(426, 95);
            lstExcludedFolders.TabIndex = 20;
            // 
            // btnExcludedFilesRemoveAll
            // 
            btnExcludedFilesRemoveAll.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(8466), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnExcludedFilesRemoveAll.Location = new System.Drawing.Point(372, 226);
            btnExcludedFilesRemoveAll.Name = "btnExcludedFilesRemoveAll";
            btnExcludedFilesRemoveAll.Size = new System.Drawing.Size(70, 24);
            btnExcludedFilesRemoveAll.TabIndex = 19;
            btnExcludedFilesRemoveAll.Text = StringTable.StringLookup.GetString(8116);
            btnExcludedFilesRemoveAll.UseVisualStyleBackColor = true;
            btnExcludedFilesRemoveAll.Click += new System.EventHandler(btnExcludedFoldersRemoveAll_Click);
            // 
            // btnExcludedFilesDelete
            // 
            btnExcludedFilesDelete.Location = new System.Drawing.Point(338, 226);
            btnExcludedFilesDelete.Name = "btnExcludedFilesDelete";
            btnExcludedFilesDelete.Size = new System.Drawing.Size(26, 24);
            btnExcludedFilesDelete.TabIndex = 18;
            btnExcludedFilesDelete.Text = StringTable.StringLookup.GetString(9474);
            btnExcludedFilesDelete.UseVisualStyleBackColor = true;
            btnExcludedFilesDelete.Click += new System.EventHandler(btnExcludedFilesDelete_Click);
            // 
            // btnExcludedFilesAdd
            // 
            btnExcludedFilesAdd.Location = new System.Drawing.Point(298, 226);
            btnExcludedFilesAdd.Name = "btnExcludedFilesAdd";
            btnExcludedFilesAdd.Size = new System.Drawing.Size(26, 24);
            btnExcludedFilesAdd.TabIndex = 17;
            btnExcludedFilesAdd.Text = StringTable.StringLookup.GetString(9526);
            btnExcludedFilesAdd.UseVisualStyleBackColor = true;
            btnExcludedFilesAdd.Click += new System.EventHandler(btnExcludedFilesAdd_Click);
            // 
            // txtExcludedFile
            // 
            txtExcludedFile.Location = new System.Drawing.Point(16, 229);
            txtExcludedFile.Name = "txtExcludedFile";
            txtExcludedFile.Size = new System.Drawing.Size(262, 20);
            txtExcludedFile.TabIndex = 16;
            // 
            // lblExcludedFiles
            // 
            lblExcludedFiles.AutoSize = true;
            lblExcludedFiles.Location = new System.Drawing.Point(16, 203);
            lblExcludedFiles.Name = "lblExcludedFiles";
            lblExcludedFiles.Size = new System.Drawing.Size(264, 13);
            lblExcludedFiles.TabIndex = 15;
            lblExcludedFiles.Text = StringTable.StringLookup.GetString(9596);
            // 
            // btnExcludedFoldersDelete
            // 
            btnExcludedFoldersDelete.Location = new System.Drawing.Point(411, 61);
            btnExcludedFoldersDelete.Name = "btnExcludedFoldersDelete";
            btnExcludedFoldersDelete.Size = new System.Drawing.Size(31, 25);
            btnExcludedFoldersDelete.TabIndex = 14;
            btnExcludedFoldersDelete.Text = StringTable.StringLookup.GetString(9474);
            btnExcludedFoldersDelete.UseVisualStyleBackColor = true;
            btnExcludedFoldersDelete.Click += new System.EventHandler(btnExcludedFoldersDelete_Click);
            // 
            // btnFolderBrowse
            // 
            btnFolderBrowse.Location = new System.Drawing.Point(368, 62);
            btnFolderBrowse.Name = "btnFolderBrowse";
            btnFolderBrowse.Size = new System.Drawing.Size(32, 24);
            btnFolderBrowse.TabIndex = 13;
            btnFolderBrowse.Text = StringTable.StringLookup.GetString(9526);
            btnFolderBrowse.UseVisualStyleBackColor = true;
            btnFolderBrowse.Click += new System.EventHandler(btnFolderBrowse_Click);
            // 
            // lblExcludedFolders
            // 
            lblExcludedFolders.AutoSize = true;
            lblExcludedFolders.Location = new System.Drawing.Point(16, 73);
            lblExcludedFolders.Name = "lblExcludedFolders";
            lblExcludedFolders.Size = new System.Drawing.Size(75, 13);
            lblExcludedFolders.TabIndex = 12;
            lblExcludedFolders.Text = StringTable.StringLookup.GetString(9800);
            // 
            // lblExcludeTitle
            // 
            lblExcludeTitle.AutoSize = true;
            lblExcludeTitle.Location = new System.Drawing.Point(27, 16);
            lblExcludeTitle.Name = "lblExcludeTitle";
            lblExcludeTitle.Size = new System.Drawing.Size(35, 13);
            lblExcludeTitle.TabIndex = 0;
            lblExcludeTitle.Text = StringTable.StringLookup.GetString(266);
            // 
            // tabFilter
            // 
            tabFilter.Controls.Add(grpGettingStarted);
            tabFilter.Controls.Add(lblFilterLine);
            tabFilter.Controls.Add(grpOldFiles);
            tabFilter.Controls.Add(grpBigFiles);
            tabFilter.Controls.Add(lblFilterTitle);
            tabFilter.Location = new System.Drawing.Point(140, 0);
            tabFilter.Name = "tabFilter";
            tabFilter.Size = new System.Drawing.Size(452, 404);
            tabFilter.TabIndex = 3;
            tabFilter.Text = StringTable.StringLookup.GetString(9866);
            tabFilter.UseVisualStyleBackColor = true;
            // 
            // grpGettingStarted
            // 
            grpGettingStarted.Controls.Add(chkShowGettingStartedGuide);
            grpGettingStarted.Location = new System.Drawing.Point(16, 261);
            grpGettingStarted.Name = "grpGettingStarted";
            grpGettingStarted.Size = new System.Drawing.Size(424, 59);
            grpGettingStarted.TabIndex = 15;
            grpGettingStarted.TabStop = false;
            grpGettingStarted.Text = StringTable.StringLookup.GetString(9938);
            // 
            // chkShowGettingStartedGuide
            // 
            chkShowGettingStartedGuide.AutoSize = true;
            chkShowGettingStartedGuide.Checked = true;
            chkShowGettingStartedGuide.CheckState = System.Windows.Forms.CheckState.Checked;
            chkShowGettingStartedGuide.Location = new System.Drawing.Point(13, 25);
            chkShowGettingStartedGuide.Name = "chkShowGettingStartedGuide";
            chkShowGettingStartedGuide.Size = new System.Drawing.Size(209, 17);
            chkShowGettingStartedGuide.TabIndex = 14;
            chkShowGettingStartedGuide.Text = StringTable.StringLookup.GetString(10012);
            chkShowGettingStartedGuide.UseVisualStyleBackColor = true;
            // 
            // lblFilterLine
            // 
            lblFilterLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblFilterLine.Location = new System.Drawing.Point(16, 53);
            lblFilterLine.Name = "lblFilterLine";
            lblFilterLine.Size = new System.Drawing.Size(424, 2);
            lblFilterLine.TabIndex = 13;
            // 
            // grpOldFiles
            // 
            grpOldFiles.Controls.Add(nudOldFilesAge);
            grpOldFiles.Controls.Add(cmbOldFilesPeriod);
            grpOldFiles.Controls.Add(lblOldFilesBefore);
            grpOldFiles.Controls.Add(cmbOldFilesMode);
            grpOldFiles.Controls.Add(lblOldFilesAbout);
            grpOldFiles.Location = new System.Drawing.Point(16, 144);
            grpOldFiles.Name = "grpOldFiles";
            grpOldFiles.Size = new System.Drawing.Size(425, 101);
            grpOldFiles.TabIndex = 3;
            grpOldFiles.TabStop = false;
            grpOldFiles.Text = StringTable.StringLookup.GetString(10166);
            // 
            // nudOldFilesAge
            // 
            nudOldFilesAge.Location = new System.Drawing.Point(102, 65);
            nudOldFilesAge.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudOldFilesAge.Name = "nudOldFilesAge";
            nudOldFilesAge.Size = new System.Drawing.Size(65, 20);
            nudOldFilesAge.TabIndex = 7;
            nudOldFilesAge.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // cmbOldFilesPeriod
            // 
            cmbOldFilesPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOldFilesPeriod.FormattingEnabled = true;
            cmbOldFilesPeriod.Location = new System.Drawing.Point(190, 64);
            cmbOldFilesPeriod.Name = "cmbOldFilesPeriod";
            cmbOldFilesPeriod.Size = new System.Drawing.Size(91, 21);
            cmbOldFilesPeriod.TabIndex = 6;
            // 
            // lblOldFilesBefore
            // 
            lblOldFilesBefore.AutoSize = true;
            lblOldFilesBefore.Location = new System.Drawing.Point(8, 67);
            lblOldFilesBefore.Name = "lblOldFilesBefore";
            lblOldFilesBefore.Size = new System.Drawing.Size(69, 13);
            lblOldFilesBefore.TabIndex = 4;
            lblOldFilesBefore.Text = StringTable.StringLookup.GetString(10326);
            // 
            // cmbOldFilesMode
            // 
            cmbOldFilesMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbOldFilesMode.FormattingEnabled = true;
            cmbOldFilesMode.Location = new System.Drawing.Point(149, 31);
            cmbOldFilesMode.Name = "cmbOldFilesMode";
            cmbOldFilesMode.Size = new System.Drawing.Size(120, 21);
            cmbOldFilesMode.TabIndex = 3;
            // 
            // lblOldFilesAbout
            // 
            lblOldFilesAbout.AutoSize = true;
            lblOldFilesAbout.Location = new System.Drawing.Point(8, 34);
            lblOldFilesAbout.Name = "lblOldFilesAbout";
            lblOldFilesAbout.Size = new System.Drawing.Size(95, 13);
            lblOldFilesAbout.TabIndex = 1;
            lblOldFilesAbout.Text = StringTable.StringLookup.GetString(10422);
            // 
            // grpBigFiles
            // 
            grpBigFiles.Controls.Add(nudBigFileSize);
            grpBigFiles.Controls.Add(cmbBigFileUnit);
            grpBigFiles.Controls.Add(lblBigFiles);
            grpBigFiles.Location = new System.Drawing.Point(16, 73);
            grpBigFiles.Name = "grpBigFiles";
            grpBigFiles.Size = new System.Drawing.Size(425, 55);
            grpBigFiles.TabIndex = 2;
            grpBigFiles.TabStop = false;
            grpBigFiles.Text = StringTable.StringLookup.GetString(10522);
            // 
            // nudBigFileSize
            // 
            nudBigFileSize.Location = new System.Drawing.Point(242, 21);
            nudBigFileSize.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            nudBigFileSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudBigFileSize.Name = "nudBigFileSize";
            nudBigFileSize.Size = new System.Drawing.Size(74, 20);
            nudBigFileSize.TabIndex = 3;
            nudBigFileSize.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // cmbBigFileUnit
            // 
            cmbBigFileUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBigFileUnit.FormattingEnabled = true;
            cmbBigFileUnit.Items.AddRange(new object[] {
            StringTable.StringLookup.GetString(7706),
            StringTable.StringLookup.GetString(10620)});
            cmbBigFileUnit.Location = new System.Drawing.Point(330, 21);
            cmbBigFileUnit.Name = "cmbBigFileUnit";
            cmbBigFileUnit.Size = new System.Drawing.Size(64, 21);
            cmbBigFileUnit.TabIndex = 2;
            // 
            // lblBigFiles
            // 
            lblBigFiles.AutoSize = true;
            lblBigFiles.Location = new System.Drawing.Point(8, 24);
            lblBigFiles.Name = "lblBigFiles";
            lblBigFiles.Size = new System.Drawing.Size(133, 13);
            lblBigFiles.TabIndex = 0;
            lblBigFiles.Text = StringTable.StringLookup.GetString(10694);
            // 
            // lblFilterTitle
            // 
            lblFilterTitle.AutoSize = true;
            lblFilterTitle.Location = new System.Drawing.Point(27, 16);
            lblFilterTitle.Name = "lblFilterTitle";
            lblFilterTitle.Size = new System.Drawing.Size(35, 13);
            lblFilterTitle.TabIndex = 0;
            lblFilterTitle.Text = StringTable.StringLookup.GetString(266);
            // 
            // tabExport
            // 
            tabExport.Controls.Add(lblExportLine);
            tabExport.Controls.Add(btnExportPathBrowse);
            tabExport.Controls.Add(txtExportPath);
            tabExport.Controls.Add(lblExportPath);
            tabExport.Controls.Add(txtOtherSeparator);
            tabExport.Controls.Add(rdbOther);
            tabExport.Controls.Add(rdbSeparator2);
            tabExport.Controls.Add(rdbSeparator1);
            tabExport.Controls.Add(rdbSeparator3);
            tabExport.Controls.Add(lblSeparator);
            tabExport.Controls.Add(lblExportTitle);
            tabExport.Location = new System.Drawing.Point(140, 0);
            tabExport.Name = "tabExport";
            tabExport.Size = new System.Drawing.Size(452, 404);
            tabExport.TabIndex = 4;
            tabExport.Text = StringTable.StringLookup.GetString(10796);
            tabExport.UseVisualStyleBackColor = true;
            // 
            // lblExportLine
            // 
            lblExportLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblExportLine.Location = new System.Drawing.Point(16, 53);
            lblExportLine.Name = "lblExportLine";
            lblExportLine.Size = new System.Drawing.Size(424, 2);
            lblExportLine.TabIndex = 18;
            // 
            // btnExportPathBrowse
            // 
            btnExportPathBrowse.Location = new System.Drawing.Point(363, 211);
            btnExportPathBrowse.Name = "btnExportPathBrowse";
            btnExportPathBrowse.Size = new System.Drawing.Size(75, 23);
            btnExportPathBrowse.TabIndex = 17;
            btnExportPathBrowse.Text = StringTable.StringLookup.GetString(10866);
            btnExportPathBrowse.UseVisualStyleBackColor = true;
            btnExportPathBrowse.Click += new System.EventHandler(btnPreLocation_Click);
            // 
            // txtExportPath
            // 
            txtExportPath.Location = new System.Drawing.Point(124, 170);
            txtExportPath.Name = "txtExportPath";
            txtExportPath.Size = new System.Drawing.Size(314, 20);
            txtExportPath.TabIndex = 16;
            // 
            // lblExportPath
            // 
            lblExportPath.AutoSize = true;
            lblExportPath.Location = new System.Drawing.Point(11, 173);
            lblExportPath.Name = "lblExportPath";
            lblExportPath.Size = new System.Drawing.Size(41, 13);
            lblExportPath.TabIndex = 15;
            lblExportPath.Text = StringTable.StringLookup.GetString(9286);
            // 
            // txtOtherSeparator
            // 
            txtOtherSeparator.Enabled = false;
            txtOtherSeparator.Location = new System.Drawing.Point(362, 98);
            txtOtherSeparator.Name = "txtOtherSeparator";
            txtOtherSeparator.Size = new System.Drawing.Size(64, 20);
            txtOtherSeparator.TabIndex = 14;
            txtOtherSeparator.Visible = false;
            // 
            // rdbOther
            // 
            rdbOther.AutoSize = true;
            rdbOther.Location = new System.Drawing.Point(255, 101);
            rdbOther.Name = "rdbOther";
            rdbOther.Size = new System.Drawing.Size(85, 17);
            rdbOther.TabIndex = 13;
            rdbOther.TabStop = true;
            rdbOther.Text = StringTable.StringLookup.GetString(10998);
            rdbOther.UseVisualStyleBackColor = true;
            rdbOther.CheckedChanged += new System.EventHandler(rdbOther_CheckedChanged);
            // 
            // rdbSeparator2
            // 
            rdbSeparator2.AutoSize = true;
            rdbSeparator2.Location = new System.Drawing.Point(124, 101);
            rdbSeparator2.Name = "rdbSeparator2";
            rdbSeparator2.Size = new System.Drawing.Size(85, 17);
            rdbSeparator2.TabIndex = 12;
            rdbSeparator2.TabStop = true;
            rdbSeparator2.Text = StringTable.StringLookup.GetString(11040);
            rdbSeparator2.UseVisualStyleBackColor = true;
            // 
            // rdbSeparator1
            // 
            rdbSeparator1.AutoSize = true;
            rdbSeparator1.Location = new System.Drawing.Point(255, 76);
            rdbSeparator1.Name = "rdbSeparator1";
            rdbSeparator1.Size = new System.Drawing.Size(85, 17);
            rdbSeparator1.TabIndex = 11;
            rdbSeparator1.TabStop = true;
            rdbSeparator1.Text = StringTable.StringLookup.GetString(11094);
            rdbSeparator1.UseVisualStyleBackColor = true;
            // 
            // rdbSeparator3
            // 
            rdbSeparator3.AutoSize = true;
            rdbSeparator3.Checked = true;
            rdbSeparator3.Location = new System.Drawing.Point(124, 76);
            rdbSeparator3.Name = "rdbSeparator3";
            rdbSeparator3.Size = new System.Drawing.Size(85, 17);
            rdbSeparator3.TabIndex = 10;
            rdbSeparator3.TabStop = true;
            rdbSeparator3.Text = StringTable.StringLookup.GetString(11140);
            rdbSeparator3.UseVisualStyleBackColor = true;
            // 
            // lblSeparator
            // 
            lblSeparator.AutoSize = true;
            lblSeparator.Location = new System.Drawing.Point(11, 79);
            lblSeparator.Name = "lblSeparator";
            lblSeparator.Size = new System.Drawing.Size(41, 13);
            lblSeparator.TabIndex = 9;
            lblSeparator.Text = StringTable.StringLookup.GetString(9286);
            // 
            // lblExportTitle
            // 
            lblExportTitle.AutoSize = true;
            lblExportTitle.Location = new System.Drawing.Point(27, 16);
            lblExportTitle.Name = "lblExportTitle";
            lblExportTitle.Size = new System.Drawing.Size(35, 13);
            lblExportTitle.TabIndex = 0;
            lblExportTitle.Text = StringTable.StringLookup.GetString(266);
            // 
            // tabFileSearch
            // 
            tabFileSearch.Controls.Add(lblFileSearchLine);
            tabFileSearch.Controls.Add(lblFileSearchTitle);
            tabFileSearch.Controls.Add(dgvFilters);
            tabFileSearch.Controls.Add(btnDeleteFilter);
            tabFileSearch.Controls.Add(btnUpdateFilter);
            tabFileSearch.Controls.Add(btnEditFilter);
            tabFileSearch.Controls.Add(btnNewFilter);
            tabFileSearch.Controls.Add(txtSearchDesc);
            tabFileSearch.Controls.Add(txtSearchText);
            tabFileSearch.Controls.Add(lblSearchDesc);
            tabFileSearch.Controls.Add(lblSearchText);
            tabFileSearch.Location = new System.Drawing.Point(140, 0);
            tabFileSearch.Name = "tabFileSearch";
            tabFileSearch.Size = new System.Drawing.Size(452, 404);
            tabFileSearch.TabIndex = 5;
            tabFileSearch.Text = StringTable.StringLookup.GetString(11224);
            tabFileSearch.UseVisualStyleBackColor = true;
            // 
            // lblFileSearchLine
            // 
            lblFileSearchLine.BackColor = System.Drawing.Color.FromArgb(152, 152, 152);
            lblFileSearchLine.Location = new System.Drawing.Point(16, 48);
            lblFileSearchLine.Name = "lblFileSearchLine";
            lblFileSearchLine.Size = new System.Drawing.Size(424, 2);
            lblFileSearchLine.TabIndex = 19;
            // 
            // lblFileSearchTitle
            // 
            lblFileSearchTitle.AutoSize = true;
            lblFileSearchTitle.Location = new System.Drawing.Point(27, 16);
            lblFileSearchTitle.Name = "lblFileSearchTitle";
            lblFileSearchTitle.Size = new System.Drawing.Size(41, 13);
            lblFileSearchTitle.TabIndex = 18;
            lblFileSearchTitle.Text = StringTable.StringLookup.GetString(9286);
            // 
            // dgvFilters
            // 
            dgvFilters.AllowUserToAddRows = false;
            dgvFilters.AllowUserToDeleteRows = false;
            dgvFilters.AllowUserToOrderColumns = true;
            dgvFilters.AllowUserToResizeRows = false;
            dgvFilters.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dgvFilters.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dgvFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            colSearchText,
            colSearchDesc});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(8466), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dgvFilters.DefaultCellStyle = dataGridViewCellStyle1;
            dgvFilters.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dgvFilters.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvFilters.Location = new System.Drawing.Point(16, 153);
            dgvFilters.MultiSelect = false;
            dgvFilters.Name = "dgvFilters";
            dgvFilters.ReadOnly = true;
            dgvFilters.RowHeadersVisible = false;
            dgvFilters.RowTemplate.Height = 18;
            dgvFilters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvFilters.Size = new System.Drawing.Size(425, 242);
            dgvFilters.TabIndex = 17;
            dgvFilters.VirtualMode = true;
            // 
            // colSearchText
            // 
            colSearchText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            colSearchText.DataPropertyName = StringTable.StringLookup.GetString(11362);
            colSearchText.HeaderText = StringTable.StringLookup.GetString(4446);
            colSearchText.Name = "colSearchText";
            colSearchText.ReadOnly = true;
            colSearchText.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colSearchText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colSearchText.Width = 194;
            // 
            // colSearchDesc
            // 
            colSearchDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            colSearchDesc.DataPropertyName = StringTable.StringLookup.GetString(11386);
            colSearchDesc.HeaderText = StringTable.StringLookup.GetString(4522);
            colSearchDesc.Name = "colSearchDesc";
            colSearchDesc.ReadOnly = true;
            colSearchDesc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colSearchDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colSearchDesc.Width = 42;
            // 
            // btnDeleteFilter
            // 
            btnDeleteFilter.Location = new System.Drawing.Point(382, 124);
            btnDeleteFilter.Name = "btnDeleteFilter";
            btnDeleteFilter.Size = new System.Drawing.Size(59, 23);
            btnDeleteFilter.TabIndex = 16;
            btnDeleteFilter.Text = StringTable.StringLookup.GetString(11436);
            btnDeleteFilter.UseVisualStyleBackColor = true;
            btnDeleteFilter.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnUpdateFilter
            // 
            btnUpdateFilter.Location = new System.Drawing.Point(308, 124);
            btnUpdateFilter.Name = "btnUpdateFilter";
            btnUpdateFilter.Size = new System.Drawing.Size(59, 23);
            btnUpdateFilter.TabIndex = 15;
            btnUpdateFilter.Text = StringTable.StringLookup.GetString(11484);
            btnUpdateFilter.UseVisualStyleBackColor = true;
            btnUpdateFilter.Click += new System.EventHandler(btnUpdate_Click);
            // 
            // btnEditFilter
            // 
            btnEditFilter.Location = new System.Drawing.Point(226, 124);
            btnEditFilter.Name = "btnEditFilter";
            btnEditFilter.Size = new System.Drawing.Size(59, 23);
            btnEditFilter.TabIndex = 14;
            btnEditFilter.Text = StringTable.StringLookup.GetString(11520);
            btnEditFilter.UseVisualStyleBackColor = true;
            btnEditFilter.Click += new System.EventHandler(btnEdit_Click);
            // 
            // btnNewFilter
            // 
            btnNewFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnNewFilter.Location = new System.Drawing.Point(144, 124);
            btnNewFilter.Name = "btnNewFilter";
            btnNewFilter.Size = new System.Drawing.Size(59, 23);
            btnNewFilter.TabIndex = 13;
            btnNewFilter.Text = StringTable.StringLookup.GetString(10866);
            btnNewFilter.UseVisualStyleBackColor = true;
            btnNewFilter.Click += new System.EventHandler(btnAdd_Click);
            // 
            // txtSearchDesc
            // 
            txtSearchDesc.Location = new System.Drawing.Point(114, 87);
            txtSearchDesc.Name = "txtSearchDesc";
            txtSearchDesc.Size = new System.Drawing.Size(327, 20);
            txtSearchDesc.TabIndex = 12;
            // 
            // txtSearchText
            // 
            txtSearchText.Location = new System.Drawing.Point(114, 61);
            txtSearchText.Name = "txtSearchText";
            txtSearchText.Size = new System.Drawing.Size(146, 20);
            txtSearchText.TabIndex = 11;
            // 
            // lblSearchDesc
            // 
            lblSearchDesc.AutoSize = true;
            lblSearchDesc.Location = new System.Drawing.Point(16, 94);
            lblSearchDesc.Name = "lblSearchDesc";
            lblSearchDesc.Size = new System.Drawing.Size(35, 13);
            lblSearchDesc.TabIndex = 10;
            lblSearchDesc.Text = StringTable.StringLookup.GetString(9158);
            // 
            // lblSearchText
            // 
            lblSearchText.AutoSize = true;
            lblSearchText.Location = new System.Drawing.Point(16, 68);
            lblSearchText.Name = "lblSearchText";
            lblSearchText.Size = new System.Drawing.Size(35, 13);
            lblSearchText.TabIndex = 9;
            lblSearchText.Text = StringTable.StringLookup.GetString(266);
            // 
            // mainBorder
            // 
            mainBorder.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            mainBorder.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(11694), 8.25F);
            mainBorder.Location = new System.Drawing.Point(0, 0);
            mainBorder.Name = "mainBorder";
            mainBorder.Size = new System.Drawing.Size(602, 487);
            mainBorder.TabIndex = 0;
            mainBorder.Load += new System.EventHandler(frmSettings_Load);
            // 
            // frmSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.ClientSize = new System.Drawing.Size(602, 487);
            this.Controls.Add(pnlButtons);
            this.Controls.Add(tabSettings);
            this.Controls.Add(picSettingsIcon);
            this.Controls.Add(mainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.StringLookup.GetString(11748));
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.StringLookup.GetString(11772);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmSetting_FormClosed);
            ((System.ComponentModel.ISupportInitialize)picSettingsIcon).EndInit();
            pnlButtons.ResumeLayout(false);
            pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)btnDefault).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnOk).EndInit();
            tabSettings.ResumeLayout(false);
            tabTree.ResumeLayout(false);
            tabTree.PerformLayout();
            tabLaunch.ResumeLayout(false);
            tabLaunch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudDecimalPlaces).EndInit();
            tabExclude.ResumeLayout(false);
            tabExclude.PerformLayout();
            tabFilter.ResumeLayout(false);
            tabFilter.PerformLayout();
            grpGettingStarted.ResumeLayout(false);
            grpGettingStarted.PerformLayout();
            grpOldFiles.ResumeLayout(false);
            grpOldFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudOldFilesAge).EndInit();
            grpBigFiles.ResumeLayout(false);
            grpBigFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudBigFileSize).EndInit();
            tabExport.ResumeLayout(false);
            tabExport.PerformLayout();
            tabFileSearch.ResumeLayout(false);
            tabFileSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFilters).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
