/*
 * Shows a borderless, fixed-size Windows Forms dialog while a path search runs, with a status
 * title, a file-name label and a Cancel button framed by the shared main-border user control. The
 * constructor builds the controls, then applies localized strings and fonts. When high-DPI scaling
 * is on, it multiplies every hard-coded size and position by the integer dpiFactor. On load it
 * hides the border's maximize, settings and help items and wires the border's close and minimize
 * buttons. Cancel and close only set ScanControl.IsEnabled to true, and activation restores the
 * main window when its width has collapsed below 5.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro.Properties;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public class ProgressBar :Form
    {
        //=============================================================================================
        // Instance variables
        //=============================================================================================
        # region "Instance variables"
            private DAPForm    objDAPFormRef;
            /// <summary>
            /// Integer scale multiplier. The constructor replaces this 1 with cGlobalSettings.dpiX.
            /// It scales every designer size and location in updateSizeAndLocForDPI, and the value
            /// 2 alone selects the dpi2 images.
            /// </summary>
            private int        dpiFactor = 1;   //1, 2, 3 
        # endregion

        # region "Designer fields"
            private IContainer components;
            private ucMainBorder mainBorder;
            private Panel pnlPanelContainer;
            private cMultiResButton btn_Cancel;
            public Label lblFileName;
            public Label label1;
            private PictureBox pictureBox1;
        # endregion

        #region "app logic: is search path variable"
            private String searchPathVar;
            /// <summary>
            /// Plain get/set over searchPathVar with no validation, so null or an empty string is
            /// stored as given.
            /// </summary>
            public String searchPath
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return searchPathVar; }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set { searchPathVar = value; }
            }
        # endregion

        # region "Constructor"
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProgressBar()
            {
                //
                // The InitializeComponent() call is required for Windows Forms designer support.
                //
                dpiFactor = 1;
                dpiFactor = cGlobalSettings.dpiX;
                // Must run before LoadStrings and setFonts because both dereference designer
                // fields. Run earlier, they would throw, and their catch blocks would only log the
                // error.
                InitializeComponent();
                LoadStrings();
                setFonts();

                // Without this flag the designer's base pixel sizes stay untouched, since
                // AutoScaleMode is None and Windows does no scaling of its own.
                if (Program.scaleToHighDPI)
                {
                    updateSizeAndLocForDPI(mainBorder);
                    // updateSizeAndLocForDPI switched the border to Dock None so its explicit size
                    // could apply. It is put back to Fill here so it tracks the resized form.
                    this.mainBorder.Dock = DockStyle.Fill;
                    this.mainBorder.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void LoadStrings()
            {
                try
                {
                    //main border
                    mainBorder.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                    // Key-based lookup. If it throws, the catch below logs the error and the title
                    // keeps whatever text the border control already had.
                    mainBorder.lblAppTitle.Text = cResourceManager.LoadString("lblAppName");

                    //common items
                    label1.Text = cResourceManager.LoadString("StatusSearchForPath");
                    btn_Cancel.Text = cResourceManager.LoadString("Cancel");
                }
                catch(Exception ex)
                {
                    // Exceptions are logged, not rethrown, so a failed lookup leaves the designer
                    // defaults such as "Cancel" and "label1" visible.
                    cGlobalSettings.oLogger.WriteLogException("Error in LoadStrings", ex, false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setFonts()
            {
                try
                {
                    //panel 1
                    label1.Font = cGlobalSettings.AppFontBigBold;
                    lblFileName.Font = cGlobalSettings.AppFontNormalRegular;

                    //main border
                    mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontMainBorderTitleBold;

                    //common items
                    btn_Cancel.NormalForeColor = Color.White;
                    // The Cancel button's font goes through the main form's helper rather than a
                    // direct assignment. NormalForeColor is set just before that call.
                    Program.oMainReference.setMultiResBtnFont(btn_Cancel, cGlobalSettings.AppFontMoreBigBold);
                }
                catch(Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Error in setFonts", ex, false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProgressBar(DAPForm _dapForm)
                : this()
            {
                // this() runs first, so layout, strings, fonts and DPI scaling are done before the
                // reference is stored. The parameterless constructor leaves objDAPFormRef null.
                objDAPFormRef = _dapForm;
            }
        # endregion

        //=============================================================================================
        // All events called from the "Layout & designs"
        //=============================================================================================
        # region "Cancel button"
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void btn_Cancel_Click(object sender, EventArgs e)
            {
                try
                {
                    // Only sets the shared flag. The dialog is neither closed nor hidden here, so
                    // dismissing it is left to whatever code reads ScanControl.IsEnabled.
                    ScanControl.IsEnabled = true;
                }
                catch(Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Error in btn_Cancel_Click", ex, false);
                }
            }
        # endregion

        //=============================================================================================
        // General code related to the main border
        //=============================================================================================
        # region "main border"

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void updateSizeAndLocForDPI(ucMainBorder mainborder)
            {
                try
                {
                    //Controls resize and relocation
                    this.ClientSize = new Size(811*dpiFactor, 146*dpiFactor);
                    // Worked example with dpiFactor 2: the form and border become 1622×292, and
                    // below, Cancel moves to (1288,136) at 296×64.
                    mainborder.Size = new Size(811 * dpiFactor, 146 * dpiFactor);
                    // Dock and Anchor are cleared so the explicit Size above is not overridden by
                    // docking during this resize.
                    mainborder.Dock = DockStyle.None;
                    mainborder.Anchor = AnchorStyles.None;

                    this.BringToFront();
                    
                    //location
                    pnlPanelContainer.Location = new Point(5 * dpiFactor, 33 * dpiFactor);
                    btn_Cancel.Location = new System.Drawing.Point(644 * dpiFactor, 68 * dpiFactor);

                    lblFileName.Location = new System.Drawing.Point(10 * dpiFactor, 37 * dpiFactor);
                    label1.Location = new System.Drawing.Point(10 * dpiFactor, 13 * dpiFactor);
                    pictureBox1.Location = new System.Drawing.Point(5 * dpiFactor, 5 * dpiFactor);


                    //size
                    pnlPanelContainer.Size = new System.Drawing.Size(801 * dpiFactor, 109 * dpiFactor);
                    btn_Cancel.Size = new System.Drawing.Size(148 * dpiFactor, 32 * dpiFactor);
                    lblFileName.Size = new System.Drawing.Size(787 * dpiFactor, 25 * dpiFactor);
                    label1.Size = new System.Drawing.Size(468 * dpiFactor, 15 * dpiFactor);
                    pictureBox1.Size = new System.Drawing.Size(24 * dpiFactor, 24 * dpiFactor);

                    // Only factor 2 swaps in high-resolution images. At factor 3 the controls
                    // grow, but the button and search images keep their designer bitmaps.
                    if (dpiFactor == 2)
                    {
                        btn_Cancel.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                        btn_Cancel.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                        btn_Cancel.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;
                        pictureBox1.Image = Properties.Resources.search_dpi2;
                    }
                }
                catch(Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Error in updateSizeAndLocForDPI", ex, false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ProgressBar_Load(object sender, EventArgs e)
            {
                try
                {
                    // 1. show/hide additional buttons here
                    cMultiResButton refButton_Maximize = mainBorder.GetBtn_Maximize;
                    // The minimize button takes over the hidden maximize button's location, so no
                    // empty slot is left in the header.
                    cMultiResButton refButton_Minimize = mainBorder.GetBtn_Minimize;
                    
                    // a. maximize button
                    refButton_Maximize.Visible = false;

                    // b. minimized button
                    refButton_Minimize.Location = refButton_Maximize.Location;

                    // c. settings & help links & label and links images
                    LinkLabel link_Settings = mainBorder.GetBtn_Settings;
                    link_Settings.Visible = false;
                    LinkLabel link_Help = mainBorder.GetBtn_Help;
                    link_Help.Visible = false;
                    mainBorder.lnkddImage.Visible = false;

                    // 2. close button code added
                    mainBorder.btn_close.Click += new EventHandler(btn_close_Click);

                    // 3. minimized button code added
                    mainBorder.btn_minimized.Click += new EventHandler(btn_Minimized_Click);

                    // 4. bring common panel to front
                    mainBorder.pnl_header.BringToFront();
                    // The header panel is brought forward and the title label pushed back so the
                    // header's buttons stay above the title in z-order.
                    mainBorder.lblAppTitle.SendToBack();
                }
                catch(Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Error in ProgressBar_Load", ex, false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void btn_close_Click(object sender, EventArgs e)
            {
                try
                {
                    // The border's close button behaves exactly like Cancel: it only sets the
                    // flag.
                    ScanControl.IsEnabled = true;
                }
                catch(Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("Error in btn_close_Click", ex, false);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void btn_Minimized_Click(object sender, EventArgs e)
            {
                // Minimizing this dialog minimizes the whole application through the main form's
                // tray helper instead of minimizing just this form.
                Program.oMainReference.MinimizeAppToTray(true);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ProgressBar_Activated(object sender, EventArgs e)
            {
                // A main-window width under 5 is treated as collapsed or hidden. Activating this
                // dialog brings the main window back into the taskbar and view.
                if (Program.oMainReference.Size.Width < 5)
                {
                    Program.oMainReference.ShowInTaskbar = true;
                    Program.oMainReference.Show();
                    if(Program.oMainReference.bIsMaximized)
                    {
                        // A previously maximized main window is maximized again through its border
                        // control. Otherwise it is reset to 1008×720 and set to center on screen.
                        Program.oMainReference.mainBorder.MaxmizeWindow();
                    }
                    else
                    {
                        Program.oMainReference.Size = new Size(1008, 720);
                        Program.oMainReference.StartPosition = FormStartPosition.CenterScreen;
                    }
                }
            }
        # endregion

        //=============================================================================================
        // All border movement and dispose event handles
        //=============================================================================================
        # region "Border movement, Dispose and other code"
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                // The standard designer dispose pattern: the component container is released only
                // on explicit disposal, then the base form cleans up its controls.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        # endregion

        # region "Windows Form Designer generated code"
            /// <summary>
            /// Lays out the controls at base pixel sizes. These literals must stay in step with the
            /// unscaled numbers in updateSizeAndLocForDPI, which multiplies them by dpiFactor.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void InitializeComponent()
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressBar));
                this.pnlPanelContainer = new Panel();
                this.btn_Cancel = new cMultiResButton();
                this.lblFileName = new Label();
                this.label1 = new Label();
                this.pictureBox1 = new PictureBox();
                this.mainBorder = new ucMainBorder();
                this.pnlPanelContainer.SuspendLayout();
                ((ISupportInitialize)(this.btn_Cancel)).BeginInit();
                ((ISupportInitialize)(this.pictureBox1)).BeginInit();
                this.SuspendLayout();
                // 
                // pnlPanelContainer
                // 
                this.pnlPanelContainer.BackColor = Color.White;
                this.pnlPanelContainer.Controls.Add(this.btn_Cancel);
                this.pnlPanelContainer.Controls.Add(this.lblFileName);
                this.pnlPanelContainer.Controls.Add(this.label1);
                this.pnlPanelContainer.Location = new Point(5, 33);
                this.pnlPanelContainer.Name = "pnlPanelContainer";
                this.pnlPanelContainer.Size = new Size(801, 109);
                this.pnlPanelContainer.TabIndex = 1;
                // 
                // btn_Cancel
                // 
                this.btn_Cancel.BackColor = Color.Transparent;
                this.btn_Cancel.DecreaseFontSizeAccordingToContent = true;
                this.btn_Cancel.DialogResult = DialogResult.None;
                this.btn_Cancel.DisabledFont = null;
                this.btn_Cancel.DisabledForeColor = Color.Empty;
                this.btn_Cancel.DisabledIcon = null;
                this.btn_Cancel.DownFont = null;
                this.btn_Cancel.DownForeColor = Color.Empty;
                this.btn_Cancel.DownIcon = null;
                this.btn_Cancel.DownShiftToBottom = 0;
                this.btn_Cancel.DownShiftToRight = 0;
                this.btn_Cancel.HoverFont = null;
                this.btn_Cancel.HoverForeColor = Color.Empty;
                this.btn_Cancel.HoverIcon = null;
                this.btn_Cancel.IconLeft = 0F;
                this.btn_Cancel.IconTop = 0F;
                this.btn_Cancel.ImageContainsDisableImage = false;
                this.btn_Cancel.LeftImage = ((Image)(resources.GetObject("btn_Cancel.LeftImage")));
                this.btn_Cancel.Location = new Point(644, 68);
                this.btn_Cancel.MiddleImage = ((Image)(resources.GetObject("btn_Cancel.MiddleImage")));
                this.btn_Cancel.MinimumFontSize = 7F;
                this.btn_Cancel.Name = "btn_Cancel";
                this.btn_Cancel.NormalFont = null;
                this.btn_Cancel.NormalForeColor = Color.Empty;
                this.btn_Cancel.NormalIcon = null;
                this.btn_Cancel.RightImage = ((Image)(resources.GetObject("btn_Cancel.RightImage")));
                this.btn_Cancel.Size = new Size(148, 32);
                this.btn_Cancel.TabIndex = 10;
                this.btn_Cancel.TabStop = false;
                this.btn_Cancel.Text = "Cancel";
                this.btn_Cancel.TextLeft = 0F;
                this.btn_Cancel.TextTop = 0F;
                this.btn_Cancel.ThreePartImage = true;
                this.btn_Cancel.UseIconLeft = false;
                this.btn_Cancel.UseIconTop = false;
                this.btn_Cancel.UseTextLeft = false;
                this.btn_Cancel.UseTextTop = false;
                this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
                // 
                // lblFileName
                // 
                this.lblFileName.AutoEllipsis = true;
                this.lblFileName.Location = new Point(10, 37);
                this.lblFileName.Name = "lblFileName";
                this.lblFileName.Size = new Size(787, 25);
                this.lblFileName.TabIndex = 9;
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new Point(10, 13);
                this.label1.Name = "label1";
                this.label1.Size = new Size(468, 15);
                this.label1.TabIndex = 7;
                this.label1.Text = "label1";
                // 
                // pictureBox1
                // 
                this.pictureBox1.BackColor = Color.FromArgb(83, 83, 83);
                this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
                this.pictureBox1.Location = new Point(5, 5);
                this.pictureBox1.Name = "pictureBox1";
                this.pictureBox1.Size = new Size(24, 24);
                this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
                this.pictureBox1.TabIndex = 18;
                this.pictureBox1.TabStop = false;
                // 
                // mainBorder
                // 
                this.mainBorder.BackColor = Color.White;
                this.mainBorder.Dock = DockStyle.Fill;
                this.mainBorder.Location = new Point(0, 0);
                this.mainBorder.Name = "mainBorder";
                this.mainBorder.Size = new Size(811, 146);
                this.mainBorder.TabIndex = 0;
                // 
                // ProgressBar
                // 
                this.AutoScaleDimensions = new SizeF(6F, 13F);
                this.AutoScaleMode = AutoScaleMode.None;
                this.ClientSize = new Size(811, 146);
                this.ControlBox = false;
                this.Controls.Add(this.pictureBox1);
                this.Controls.Add(this.pnlPanelContainer);
                this.Controls.Add(this.mainBorder);
                this.FormBorderStyle = FormBorderStyle.None;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "ProgressBar";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.SizeGripStyle = SizeGripStyle.Hide;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.Text = "ProgressBar";
                this.Activated += new EventHandler(this.ProgressBar_Activated);
                this.Load += new EventHandler(this.ProgressBar_Load);
                this.pnlPanelContainer.ResumeLayout(false);
                this.pnlPanelContainer.PerformLayout();
                ((ISupportInitialize)(this.btn_Cancel)).EndInit();
                ((ISupportInitialize)(this.pictureBox1)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        # endregion
    }
}
