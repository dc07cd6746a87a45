/*
 * Shows a borderless dialog that lists fifteen localized file categories and, when Open is
 * clicked, asks DiskDriveDetails for a DataTable of files in the chosen category. Those files
 * appear in a modal FileViewerForm, or a message box appears if the table has no rows. The
 * constructor builds the controls, fills the list, sets fonts, selects the first entry and, when
 * Program.scaleToHighDPI is set, multiplies the designer sizes and positions by an integer scale.
 * The Load handler then redocks the border, hides the title-bar buttons except close, and wires
 * the close button. The list order in LoadStrings and the switch in openBtn_Click are tied by
 * index, and Activation.RegistrySettings.SetOpenForms is called with 1 on construction and with 0
 * when the form closes.
 */
using DAPLibrary;
using DiskAnalyzerPro.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public class CustomTypesReport : Form
    {
        #region fields

        private IContainer components;
        private UserControls.ucMainBorder mainBorder;
        private Panel panel1;
        private cMultiResButton closeBtn;
        private cMultiResButton openBtn;
        private Label label7;
        private Label label5;
        private ListBox fileTypeSelectionListBox;
        private PictureBox pictureBox1;

        private String selectedPath;

        /// <summary>
        /// Static, so every instance of this form and any other caller share one list; the setter
        /// replaces the reference rather than the contents.
        /// </summary>
        private static List<FileInfo> _CustomFormFileInfos;

        #endregion fields

        #region methods

        /// <summary>
        /// Disposes the components container only when called with disposing true, then lets the
        /// base Form release its child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, with the base sizes and positions given at scale 1 (for example a
        /// client area of 439x346). updateSizeAndLocForDPI repeats these same numbers multiplied by
        /// the scale, so a change here must be made there too or the scaled layout will drift from
        /// this one.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTypesReport));
            this.panel1 = new System.Windows.Forms.Panel();
            this.closeBtn = new System.Windows.Forms.cMultiResButton();
            this.openBtn = new System.Windows.Forms.cMultiResButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.fileTypeSelectionListBox = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closeBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.openBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.closeBtn);
            this.panel1.Controls.Add(this.openBtn);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.fileTypeSelectionListBox);
            this.panel1.Location = new System.Drawing.Point(5, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 306);
            this.panel1.TabIndex = 1;
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.DecreaseFontSizeAccordingToContent = true;
            this.closeBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.closeBtn.DisabledFont = null;
            this.closeBtn.DisabledForeColor = System.Drawing.Color.Empty;
            this.closeBtn.DisabledIcon = null;
            this.closeBtn.DownFont = null;
            this.closeBtn.DownForeColor = System.Drawing.Color.Empty;
            this.closeBtn.DownIcon = null;
            this.closeBtn.HoverFont = null;
            this.closeBtn.HoverForeColor = System.Drawing.Color.Empty;
            this.closeBtn.HoverIcon = null;
            this.closeBtn.IconLeft = 0F;
            this.closeBtn.IconTop = 0F;
            this.closeBtn.ImageContainsDisableImage = false;
            this.closeBtn.LeftImage = ((System.Drawing.Image)(resources.GetObject("closeBtn.LeftImage")));
            this.closeBtn.Location = new System.Drawing.Point(208, 267);
            this.closeBtn.MiddleImage = ((System.Drawing.Image)(resources.GetObject("closeBtn.MiddleImage")));
            this.closeBtn.MinimumFontSize = 7F;
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.NormalFont = null;
            this.closeBtn.NormalForeColor = System.Drawing.Color.Empty;
            this.closeBtn.NormalIcon = null;
            this.closeBtn.RightImage = ((System.Drawing.Image)(resources.GetObject("closeBtn.RightImage")));
            this.closeBtn.Size = new System.Drawing.Size(100, 32);
            this.closeBtn.TabIndex = 14;
            this.closeBtn.TabStop = false;
            this.closeBtn.Text = "closeBtn";
            this.closeBtn.TextLeft = 0F;
            this.closeBtn.TextTop = 0F;
            this.closeBtn.ThreePartImage = true;
            this.closeBtn.UseIconLeft = false;
            this.closeBtn.UseIconTop = false;
            this.closeBtn.UseTextLeft = false;
            this.closeBtn.UseTextTop = false;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // openBtn
            // 
            this.openBtn.BackColor = System.Drawing.Color.Transparent;
            this.openBtn.DecreaseFontSizeAccordingToContent = true;
            this.openBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.openBtn.DisabledFont = null;
            this.openBtn.DisabledForeColor = System.Drawing.Color.Empty;
            this.openBtn.DisabledIcon = null;
            this.openBtn.DownFont = null;
            this.openBtn.DownForeColor = System.Drawing.Color.Empty;
            this.openBtn.DownIcon = null;
            this.openBtn.HoverFont = null;
            this.openBtn.HoverForeColor = System.Drawing.Color.Empty;
            this.openBtn.HoverIcon = null;
            this.openBtn.IconLeft = 0F;
            this.openBtn.IconTop = 0F;
            this.openBtn.ImageContainsDisableImage = false;
            this.openBtn.LeftImage = ((System.Drawing.Image)(resources.GetObject("openBtn.LeftImage")));
            this.openBtn.Location = new System.Drawing.Point(322, 266);
            this.openBtn.MiddleImage = ((System.Drawing.Image)(resources.GetObject("openBtn.MiddleImage")));
            this.openBtn.MinimumFontSize = 7F;
            this.openBtn.Name = "openBtn";
            this.openBtn.NormalFont = null;
            this.openBtn.NormalForeColor = System.Drawing.Color.Empty;
            this.openBtn.NormalIcon = null;
            this.openBtn.RightImage = ((System.Drawing.Image)(resources.GetObject("openBtn.RightImage")));
            this.openBtn.Size = new System.Drawing.Size(100, 32);
            this.openBtn.TabIndex = 13;
            this.openBtn.TabStop = false;
            this.openBtn.Text = "&Open";
            this.openBtn.TextLeft = 0F;
            this.openBtn.TextTop = 0F;
            this.openBtn.ThreePartImage = true;
            this.openBtn.UseIconLeft = false;
            this.openBtn.UseIconTop = false;
            this.openBtn.UseTextLeft = false;
            this.openBtn.UseTextTop = false;
            this.openBtn.Click += new System.EventHandler(this.openBtn_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(255, 253, 237);
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Location = new System.Drawing.Point(11, 243);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(337, 15);
            this.label7.TabIndex = 12;
            this.label7.Text = "Note : This might take some time depending on number of files on computer";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Select file Type :";
            // 
            // fileTypeSelectionListBox
            // 
            this.fileTypeSelectionListBox.FormattingEnabled = true;
            this.fileTypeSelectionListBox.Location = new System.Drawing.Point(11, 36);
            this.fileTypeSelectionListBox.Name = "fileTypeSelectionListBox";
            this.fileTypeSelectionListBox.Size = new System.Drawing.Size(412, 199);
            this.fileTypeSelectionListBox.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // mainBorder
            // 
            this.mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainBorder.Location = new System.Drawing.Point(0, 0);
            this.mainBorder.Name = "mainBorder";
            this.mainBorder.Size = new System.Drawing.Size(439, 346);
            this.mainBorder.TabIndex = 0;
            // 
            // CustomTypesReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(439, 346);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.mainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomTypesReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomTypesReport";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomTypesReport_FormClosed);
            this.Load += new System.EventHandler(this.CustomTypesReport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.closeBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.openBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        public string SelectedPath  
        {
            get { return selectedPath; }
            set { selectedPath = value; }
        }
        public static List<FileInfo> CustomFormFileInfos
        {
            get { return _CustomFormFileInfos; }
            set { _CustomFormFileInfos = value; }
        }
        /// <summary>
        /// Order matters: LoadStrings must fill the list before setFonts sets SelectedIndex to 0,
        /// and both run after InitializeComponent has created the controls they touch.
        /// </summary>
        public CustomTypesReport()
        {
            InitializeComponent();
            this.LoadStrings();
            Activation.RegistrySettings.SetOpenForms(1);
            this.setFonts();
            if (Program.scaleToHighDPI)
            {
                updateSizeAndLocForDPI(mainBorder);
            }
        }

        /// <summary>
        /// Multiplies each designer value by cGlobalSettings.dpiX. With a scale of 2, closeBtn
        /// moves from (208, 267) to (416, 534) and grows from 100x32 to 200x64. Docking is turned
        /// off on the border so its explicit size sticks, and CustomTypesReport_Load later docks it
        /// to Fill again. Only scale 2 swaps in the larger button and icon images; any other value
        /// keeps the images from the resources, only resized. Any exception is logged, and the
        /// steps already applied before it stay in effect.
        /// </summary>
        public void updateSizeAndLocForDPI(UserControls.ucMainBorder mainborder)
        {
            try
            {
                int selectedDPIScale = cGlobalSettings.dpiX;
                this.ClientSize = new System.Drawing.Size(439 * selectedDPIScale, 346 * selectedDPIScale);
                mainborder.Size = new System.Drawing.Size(439 * selectedDPIScale, 346 * selectedDPIScale);
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();
                this.panel1.Location = new Point(5 * selectedDPIScale, 35 * selectedDPIScale);
                this.closeBtn.Location = new Point(208 * selectedDPIScale, 267 * selectedDPIScale);
                this.openBtn.Location = new Point(322 * selectedDPIScale, 266 * selectedDPIScale);
                this.label7.Location = new Point(11 * selectedDPIScale, 243 * selectedDPIScale);
                this.label5.Location = new Point(8 * selectedDPIScale, 13 * selectedDPIScale);
                this.fileTypeSelectionListBox.Location = new Point(11 * selectedDPIScale, 36 * selectedDPIScale);
                this.pictureBox1.Location = new Point(5 * selectedDPIScale, 5 * selectedDPIScale);
                this.pictureBox1.Size = new System.Drawing.Size(24 * selectedDPIScale, 24 * selectedDPIScale);
                this.fileTypeSelectionListBox.Size = new System.Drawing.Size(412 * selectedDPIScale, 199 * selectedDPIScale);
                this.panel1.Size = new System.Drawing.Size(429 * selectedDPIScale, 306 * selectedDPIScale);
                this.closeBtn.Size = new System.Drawing.Size(100 * selectedDPIScale, 32 * selectedDPIScale);
                this.openBtn.Size = new System.Drawing.Size(100 * selectedDPIScale, 32 * selectedDPIScale);
                if (selectedDPIScale == 2)
                {
                    this.openBtn.LeftImage = Resources.default_btn_left_2;
                    this.openBtn.RightImage = Resources.default_btn_right_2;
                    this.openBtn.MiddleImage = Resources.default_btn_middle_2;
                    this.closeBtn.LeftImage = Resources.default_btn_gray_left_dpi2;
                    this.closeBtn.RightImage = Resources.default_btn_gray_right_dpi2;
                    this.closeBtn.MiddleImage = Resources.default_btn_gray_middle_dpi2;
                    pictureBox1.Image = Resources.customReport_dialog_icon_dpi2;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomTypesReport : Error occurred while updating size.", ex);
            }
        }

        /// <summary>
        /// Selecting index 0 here relies on the items added by LoadStrings; on an empty list that
        /// assignment throws and is only logged, though the fonts set before it stay applied.
        /// </summary>
        public void setFonts()
        {
            try
            {
                //Set Fonts
                this.fileTypeSelectionListBox.Font = cGlobalSettings.AppFontNormalRegular;
                this.label5.Font = cGlobalSettings.AppFontSmallBold;
                this.label7.Font = cGlobalSettings.AppFontRegular;
                this.closeBtn.NormalForeColor = Color.White;
                this.openBtn.NormalForeColor = Color.White;
                Program.oMainReference.setMultiResBtnFont(this.closeBtn, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(this.openBtn, cGlobalSettings.AppFontNormalBold);
                mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontNormalBold;
                // Preselects the first category so an immediate Open click has a valid index for
                // the switch in openBtn_Click.
                this.fileTypeSelectionListBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured while setting fonts", ex);
            }
        }

        /// <summary>
        /// The title label and text labels are filled from localized resources before the list
        /// items are added.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                mainBorder.lblAppTitle.TextAlign = ContentAlignment.MiddleCenter;
                mainBorder.lblAppTitle.Text = cResourceManager.LoadString("lblAppTitle");
                label5.Text = cResourceManager.LoadString("LSID_Scan_1");
                label7.Text = cResourceManager.LoadString("LSID_Scan_4");
                openBtn.Text = cResourceManager.LoadString("LSID_Viewer_20");
                closeBtn.Text = cResourceManager.LoadString("LSID_Close");
                
                // The string ids are added out of numeric order on purpose to the switch: the
                // position of each item is the case number in openBtn_Click that maps it to a
                // category and reuses the same id for the viewer header. Reordering, adding or
                // removing an item here needs the same change there.
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_1"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_8"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_9"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_3"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_2"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_4"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_5"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_6"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_7"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_10"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_11"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_12"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_13"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_14"));
                fileTypeSelectionListBox.Items.Add(cResourceManager.LoadString("LSID_FileType_15"));

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured while loading strings.", ex);
            }
        }

        /// <summary>
        /// FindForm on a Form returns the form itself, so this closes the dialog; unlike
        /// btn_close_Click it does not activate the main window afterwards.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.FindForm().Close();
           
        }
       
        /// <summary>
        /// Builds the viewer and an empty DataTable before the lookup, so if no case matches
        /// (SelectedIndex of -1 or beyond 14) the table stays empty and the "no files" message is
        /// shown. Example: index 3 loads ImageFiles and sets the header from LSID_FileType_3. The
        /// query runs on the UI thread, which is why the note label warns it can take time.
        /// Exceptions from the lookup or the viewer are logged and no dialog appears.
        /// </summary>
        private void openBtn_Click(object sender, EventArgs e)
        {
            //to open fileviewer form for user selected menu.
            DiskDriveDetails dav=new DiskDriveDetails();
            FileViewerForm fileViewer = new FileViewerForm();
            fileViewer.StartPosition = FormStartPosition.CenterParent;
            DataTable custTypeDatatable=new DataTable();
            try
            {
                switch (fileTypeSelectionListBox.SelectedIndex)
                {
                    case 0:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.CompressedFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_1");
                        break;
                    case 1:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.JunkFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_8");
                        break;
                    case 2:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.TemporaryFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_9");
                        break;
                    case 3:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.ImageFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_3");
                        break;
                    case 4:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.AudioFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_2");
                        break;
                    case 5:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.VideoFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_4");
                        break;
                    case 6:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.SrcCodeFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_5");
                        break;
                    case 7:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.DocFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_6");
                        break;
                    case 8:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.DBFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_7");
                        break;
                    case 9:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.TxtFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_10");
                        break;
                    case 10:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.ExeFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_11");
                        break;
                    case 11:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.AdobeFlashFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_12");
                        break;
                    case 12:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.IsoFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_13");
                        break;
                    case 13:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.CadFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_14");
                        break;
                    case 14:
                        custTypeDatatable = dav.GetFilesOfCustomType(cEnums.eCustomFileType.FontFiles);
                        fileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("LSID_FileType_15");
                        break;
                }
                // Empty results stop here with an information message; the early return still
                // passes through the finally block.
                if (!(custTypeDatatable.Rows.Count > 0))
                {
                    MessageBox.Show(cResourceManager.LoadString("LSID_MsgNoFilesFound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
              
                fileViewer.fileViewerDt = custTypeDatatable;
                // Column headers are hidden while the grid binds to the new table and shown again
                // afterwards; fileViewerDt holds the same table as the grid's data source.
                fileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                fileViewer.FileViewerGrid.DataSource = custTypeDatatable;
                fileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                // Blocks until the user closes the viewer, and the report dialog stays open behind
                // it.
                fileViewer.ShowDialog();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileTypes Report : Error occured when bouton Open Click", ex);
            }
            finally
            {
                dav = null;
                fileViewer = null;
                custTypeDatatable = null;
            }

        }
        /// <summary>
        /// The border is docked to Fill again because updateSizeAndLocForDPI set its Dock to None
        /// during construction. The maximize, minimize, settings, help and image controls are
        /// hidden, so only the close button stays usable on the title bar.
        /// </summary>
        private void CustomTypesReport_Load(object sender, EventArgs e)
        {
            try
            {
                if (Program.scaleToHighDPI)
                {
                    this.mainBorder.Dock = DockStyle.Fill;
                    this.mainBorder.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                }
                //Disable Title bar buttons
                UserControls.ucMainBorder mainBorderbtns = mainBorder;

                System.Windows.Forms.cMultiResButton maximize = mainBorderbtns.GetBtn_Maximize;
                maximize.Visible = false;
                System.Windows.Forms.cMultiResButton minimize = mainBorderbtns.GetBtn_Minimize;
                minimize.Visible = false;
                LinkLabel settings = mainBorderbtns.GetBtn_Settings;
                settings.Visible = false;
                LinkLabel help = mainBorderbtns.GetBtn_Help;
                help.Visible = false;
                mainBorderbtns.lnkddImage.Visible = false;

                // Hands the form's window handle to the border control and hooks its close button;
                // both happen in Load, after the handle exists, and the handler is attached once
                // per Load.
                mainBorder.BaseHandle = this.Handle;
                mainBorder.btn_close.Click += new EventHandler(this.btn_close_Click);
               
             }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileTypes Report : Error occured while loading form", ex);
            }
        }

        /// <summary>
        /// Closes the dialog and then brings the main window forward; a failure in either step is
        /// logged and not shown to the user.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            try
            {
                this.FindForm().Close();
                Program.oMainReference.Activate();
               
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileTypes Report : Error occured while closing form.", ex);
            }
        }

      
        /// <summary>
        /// Pairs with the SetOpenForms(1) call in the constructor, so it runs whichever button or
        /// path closed the form.
        /// </summary>
        private void CustomTypesReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            Activation.RegistrySettings.SetOpenForms(0);
        }
        #endregion methods
    }
}
