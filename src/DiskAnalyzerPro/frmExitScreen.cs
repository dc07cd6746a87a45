/*
 * Shows a borderless dialog with a headline, a list of feature lines and three buttons, for users
 * whose licence state can be read from cGlobalSettings.cRegDetails. The constructor builds the
 * controls, fills their text from string resources, applies the shared application fonts, and
 * rescales the layout when high-DPI scaling is on. The Load handler hides the border control's
 * extra buttons and hooks up its close button. The three buttons offer three ways out: "Continue
 * Evaluation" ends the whole application, "Enter Key" closes this form and opens the key dialog,
 * and "Buy Now" first opens the purchase URL and then does the same as "Enter Key".
 */
using DiskAnalyzerPro.UserControls;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using DiskAnalyzerPro.Properties;
using Activation;
using System.Resources;

namespace DiskAnalyzerPro
{
    public class frmExitScreen : Form
    {
        /// <summary>
        /// Nothing in the shown code assigns this container, so the null check in Dispose keeps
        /// components.Dispose from running.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DiskAnalyzerPro.UserControls.ucMainBorder defContainer;
        private System.Windows.Forms.Panel pnlError;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox picTopLine;
        private System.Windows.Forms.cMultiResButton btn_Continue_Evaluation;
        private System.Windows.Forms.cMultiResButton btn_Buy_Now;
        private System.Windows.Forms.cMultiResButton linklblEnterKey;
        /// <summary>
        /// An integer factor that multiplies every designer coordinate in updateSizeAndLocForDPI.
        /// The constructor copies it from cGlobalSettings.dpiX. For example, a factor of 2 turns
        /// the 581x367 client area into 1162x734.
        /// </summary>
        private int iDpiSetting = 1;
        #region Overridden Methods
        /// <summary>
        /// Overridden Dispose.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed child components are released only when disposing is true, meaning the call
            // came from Dispose() and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overridden Methods

        #region Designer Generated Code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExitScreen));
            this.pnlError = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_Continue_Evaluation = new System.Windows.Forms.cMultiResButton();
            this.btn_Buy_Now = new System.Windows.Forms.cMultiResButton();
            this.linklblEnterKey = new System.Windows.Forms.cMultiResButton();
            this.picTopLine = new System.Windows.Forms.PictureBox();
            this.defContainer = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.pnlError.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Continue_Evaluation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Buy_Now)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linklblEnterKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLine)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlError
            // 
            this.pnlError.BackColor = System.Drawing.Color.White;
            this.pnlError.Controls.Add(this.label8);
            this.pnlError.Controls.Add(this.label7);
            this.pnlError.Controls.Add(this.label6);
            this.pnlError.Controls.Add(this.label5);
            this.pnlError.Controls.Add(this.label4);
            this.pnlError.Controls.Add(this.label3);
            this.pnlError.Controls.Add(this.label2);
            this.pnlError.Controls.Add(this.label1);
            this.pnlError.Controls.Add(this.lblLine);
            this.pnlError.Location = new System.Drawing.Point(5, 34);
            this.pnlError.Name = "pnlError";
            this.pnlError.Size = new System.Drawing.Size(571, 272);
            this.pnlError.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(38, 234);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 31;
            this.label8.Text = "label8";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 207);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "label7";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(38, 180);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 29;
            this.label6.Text = "label6";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "label5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "label4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 26;
            this.label3.Text = "label3";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // lblLine
            // 
            this.lblLine.AutoSize = true;
            this.lblLine.ForeColor = System.Drawing.Color.Maroon;
            this.lblLine.Location = new System.Drawing.Point(19, 13);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(35, 13);
            this.lblLine.TabIndex = 0;
            this.lblLine.Text = "label9";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Continue_Evaluation);
            this.panel2.Controls.Add(this.btn_Buy_Now);
            this.panel2.Controls.Add(this.linklblEnterKey);
            this.panel2.Controls.Add(this.picTopLine);
            this.panel2.Location = new System.Drawing.Point(5, 306);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(571, 56);
            this.panel2.TabIndex = 3;
            // 
            // btn_Continue_Evaluation
            // 
            this.btn_Continue_Evaluation.BackColor = System.Drawing.Color.Transparent;
            this.btn_Continue_Evaluation.DecreaseFontSizeAccordingToContent = true;
            this.btn_Continue_Evaluation.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Continue_Evaluation.DisabledFont = null;
            this.btn_Continue_Evaluation.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_Continue_Evaluation.DisabledIcon = null;
            this.btn_Continue_Evaluation.DownFont = null;
            this.btn_Continue_Evaluation.DownForeColor = System.Drawing.Color.Empty;
            this.btn_Continue_Evaluation.DownIcon = null;
            this.btn_Continue_Evaluation.HoverFont = null;
            this.btn_Continue_Evaluation.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_Continue_Evaluation.HoverIcon = null;
            this.btn_Continue_Evaluation.IconLeft = 0F;
            this.btn_Continue_Evaluation.IconTop = 0F;
            this.btn_Continue_Evaluation.ImageContainsDisableImage = false;
            this.btn_Continue_Evaluation.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_Continue_Evaluation.LeftImage")));
            this.btn_Continue_Evaluation.Location = new System.Drawing.Point(11, 13);
            this.btn_Continue_Evaluation.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_Continue_Evaluation.MiddleImage")));
            this.btn_Continue_Evaluation.MinimumFontSize = 7F;
            this.btn_Continue_Evaluation.Name = "btn_Continue_Evaluation";
            this.btn_Continue_Evaluation.NormalFont = null;
            this.btn_Continue_Evaluation.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_Continue_Evaluation.NormalIcon = null;
            this.btn_Continue_Evaluation.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_Continue_Evaluation.RightImage")));
            this.btn_Continue_Evaluation.Size = new System.Drawing.Size(66, 32);
            this.btn_Continue_Evaluation.TabIndex = 35;
            this.btn_Continue_Evaluation.TabStop = false;
            this.btn_Continue_Evaluation.Text = "label1";
            this.btn_Continue_Evaluation.TextLeft = 0F;
            this.btn_Continue_Evaluation.TextTop = 0F;
            this.btn_Continue_Evaluation.ThreePartImage = true;
            this.btn_Continue_Evaluation.UseIconLeft = false;
            this.btn_Continue_Evaluation.UseIconTop = false;
            this.btn_Continue_Evaluation.UseTextLeft = false;
            this.btn_Continue_Evaluation.UseTextTop = false;
            this.btn_Continue_Evaluation.Click += new System.EventHandler(this.btn_Continue_Evaluation_Click);
            // 
            // btn_Buy_Now
            // 
            this.btn_Buy_Now.BackColor = System.Drawing.Color.Transparent;
            this.btn_Buy_Now.DecreaseFontSizeAccordingToContent = true;
            this.btn_Buy_Now.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Buy_Now.DisabledFont = null;
            this.btn_Buy_Now.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_Buy_Now.DisabledIcon = null;
            this.btn_Buy_Now.DownFont = null;
            this.btn_Buy_Now.DownForeColor = System.Drawing.Color.Empty;
            this.btn_Buy_Now.DownIcon = null;
            this.btn_Buy_Now.HoverFont = null;
            this.btn_Buy_Now.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_Buy_Now.HoverIcon = null;
            this.btn_Buy_Now.IconLeft = 0F;
            this.btn_Buy_Now.IconTop = 0F;
            this.btn_Buy_Now.ImageContainsDisableImage = false;
            this.btn_Buy_Now.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_Buy_Now.LeftImage")));
            this.btn_Buy_Now.Location = new System.Drawing.Point(452, 13);
            this.btn_Buy_Now.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_Buy_Now.MiddleImage")));
            this.btn_Buy_Now.MinimumFontSize = 7F;
            this.btn_Buy_Now.Name = "btn_Buy_Now";
            this.btn_Buy_Now.NormalFont = null;
            this.btn_Buy_Now.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_Buy_Now.NormalIcon = null;
            this.btn_Buy_Now.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_Buy_Now.RightImage")));
            this.btn_Buy_Now.Size = new System.Drawing.Size(108, 32);
            this.btn_Buy_Now.TabIndex = 34;
            this.btn_Buy_Now.TabStop = false;
            this.btn_Buy_Now.Text = "Buy Now";
            this.btn_Buy_Now.TextLeft = 0F;
            this.btn_Buy_Now.TextTop = 0F;
            this.btn_Buy_Now.ThreePartImage = true;
            this.btn_Buy_Now.UseIconLeft = false;
            this.btn_Buy_Now.UseIconTop = false;
            this.btn_Buy_Now.UseTextLeft = false;
            this.btn_Buy_Now.UseTextTop = false;
            this.btn_Buy_Now.Click += new System.EventHandler(this.btn_Buy_Now_Click);
            // 
            // linklblEnterKey
            // 
            this.linklblEnterKey.BackColor = System.Drawing.Color.Transparent;
            this.linklblEnterKey.DecreaseFontSizeAccordingToContent = true;
            this.linklblEnterKey.DialogResult = System.Windows.Forms.DialogResult.None;
            this.linklblEnterKey.DisabledFont = null;
            this.linklblEnterKey.DisabledForeColor = System.Drawing.Color.Empty;
            this.linklblEnterKey.DisabledIcon = null;
            this.linklblEnterKey.DownFont = null;
            this.linklblEnterKey.DownForeColor = System.Drawing.Color.Empty;
            this.linklblEnterKey.DownIcon = null;
            this.linklblEnterKey.HoverFont = null;
            this.linklblEnterKey.HoverForeColor = System.Drawing.Color.Empty;
            this.linklblEnterKey.HoverIcon = null;
            this.linklblEnterKey.IconLeft = 0F;
            this.linklblEnterKey.IconTop = 0F;
            this.linklblEnterKey.ImageContainsDisableImage = false;
            this.linklblEnterKey.LeftImage = ((System.Drawing.Image)(resources.GetObject("linklblEnterKey.LeftImage")));
            this.linklblEnterKey.Location = new System.Drawing.Point(85, 13);
            this.linklblEnterKey.MiddleImage = ((System.Drawing.Image)(resources.GetObject("linklblEnterKey.MiddleImage")));
            this.linklblEnterKey.MinimumFontSize = 7F;
            this.linklblEnterKey.Name = "linklblEnterKey";
            this.linklblEnterKey.NormalFont = null;
            this.linklblEnterKey.NormalForeColor = System.Drawing.Color.Empty;
            this.linklblEnterKey.NormalIcon = null;
            this.linklblEnterKey.RightImage = ((System.Drawing.Image)(resources.GetObject("linklblEnterKey.RightImage")));
            this.linklblEnterKey.Size = new System.Drawing.Size(100, 32);
            this.linklblEnterKey.TabIndex = 33;
            this.linklblEnterKey.TabStop = false;
            this.linklblEnterKey.Text = "Enter Key";
            this.linklblEnterKey.TextLeft = 0F;
            this.linklblEnterKey.TextTop = 0F;
            this.linklblEnterKey.ThreePartImage = true;
            this.linklblEnterKey.UseIconLeft = false;
            this.linklblEnterKey.UseIconTop = false;
            this.linklblEnterKey.UseTextLeft = false;
            this.linklblEnterKey.UseTextTop = false;
            this.linklblEnterKey.Click += new System.EventHandler(this.linklblEnterKey_Click);
            // 
            // picTopLine
            // 
            this.picTopLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTopLine.BackgroundImage")));
            this.picTopLine.Location = new System.Drawing.Point(0, 0);
            this.picTopLine.Name = "picTopLine";
            this.picTopLine.Size = new System.Drawing.Size(571, 1);
            this.picTopLine.TabIndex = 32;
            this.picTopLine.TabStop = false;
            // 
            // defContainer
            // 
            this.defContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defContainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.defContainer.Location = new System.Drawing.Point(0, 0);
            this.defContainer.Name = "defContainer";
            this.defContainer.Size = new System.Drawing.Size(581, 367);
            this.defContainer.TabIndex = 0;
            // 
            // frmExitScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(581, 367);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlError);
            this.Controls.Add(this.defContainer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmExitScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmenterProductKey_Load);
            this.pnlError.ResumeLayout(false);
            this.pnlError.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_Continue_Evaluation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Buy_Now)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linklblEnterKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLine)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Windows reads this property when it creates the window handle, so the style bits chosen
        /// here apply from the very first paint.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // When the OS major version is 5, the extra style and class-style bits are ORed
                // in. Every other version gets the composited extended style instead.
                if (Environment.OSVersion.Version.Major == 5)
                {
                    cp.Style |= 0X20000; // Minimize Box
                    cp.ClassStyle |= 0X00000008; // CS_DropShadow
                }
                else
                {
                    // With this style, Windows paints all child windows bottom to top in one
                    // double-buffered pass, which cuts flicker on this borderless form.
                    cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                }
                return cp;
            }
        }
        #endregion
        #region Defined Constructor
        public frmExitScreen()
        {

            iDpiSetting = 1;
            iDpiSetting = cGlobalSettings.dpiX;
            // LoadStrings and setFonts write to the controls, so they must run after
            // InitializeComponent has created them. The DPI step runs last so that it overrides
            // the designer positions and the title image that LoadStrings has just set.
            InitializeComponent();
            LoadStrings();
            setFonts();

            if (Program.scaleToHighDPI == true)
            {
                updateSizeAndLocForDPI(defContainer);
            }
        }
        /// <summary>
        /// Replaces every designer location and size with the same numbers multiplied by
        /// iDpiSetting. For example, at factor 2, btn_Buy_Now moves from (452,13) at 108x32 to
        /// (904,26) at 216x64. Any exception is logged and not rethrown, so the layout can be left
        /// half scaled.
        /// </summary>
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                this.ClientSize = new Size(581 * iDpiSetting, 367 * iDpiSetting);
                mainborder.Size = new Size(581 * iDpiSetting, 367 * iDpiSetting);
                // Undocking lets the explicit size set above take effect. The Load handler docks
                // the border to Fill again before it calls updateMainBorderPerDPI.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();
                pnlError.Location = new Point(5 * iDpiSetting, 34 * iDpiSetting);
                pnlError.Size = new Size(571 * iDpiSetting, 272 * iDpiSetting);

                label8.Location = new Point(38 * iDpiSetting, 234 * iDpiSetting);
                label7.Location = new Point(38 * iDpiSetting, 207 * iDpiSetting);
                label6.Location = new Point(38 * iDpiSetting, 180 * iDpiSetting);
                label5.Location = new Point(38 * iDpiSetting, 153 * iDpiSetting);
                label4.Location = new Point(38 * iDpiSetting, 127 * iDpiSetting);
                label3.Location = new Point(38 * iDpiSetting, 101 * iDpiSetting);
                label2.Location = new Point(38 * iDpiSetting, 75 * iDpiSetting);
                label1.Location = new Point(21 * iDpiSetting, 45 * iDpiSetting);
                lblLine.Location = new Point(19 * iDpiSetting, 13 * iDpiSetting);

                btn_Continue_Evaluation.Location = new Point(11 * iDpiSetting, 13 * iDpiSetting);
                btn_Continue_Evaluation.Size = new Size(66 * iDpiSetting, 32 * iDpiSetting);
                btn_Buy_Now.Location = new Point(452 * iDpiSetting, 13 * iDpiSetting);
                btn_Buy_Now.Size = new Size(108 * iDpiSetting, 32 * iDpiSetting);
                linklblEnterKey.Location = new Point(85 * iDpiSetting, 13 * iDpiSetting);
                linklblEnterKey.Size = new Size(100 * iDpiSetting, 32 * iDpiSetting);

                panel2.Location = new Point(5 * iDpiSetting, 306 * iDpiSetting);
                panel2.Size = new Size(571 * iDpiSetting, 56 * iDpiSetting);
                picTopLine.Location = new Point(0, 0);
                // The separator line keeps a height of 1 pixel at every factor; only its width
                // scales.
                picTopLine.Size = new Size(571 * iDpiSetting, 1);

                // Only factor 2 has dedicated double-size button and title bitmaps. Any other
                // factor keeps the images loaded from the form's resources.
                if (iDpiSetting == 2)
                {
                    linklblEnterKey.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    linklblEnterKey.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                    linklblEnterKey.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;

                    btn_Buy_Now.LeftImage = Properties.Resources.default_btn_left_2;
                    btn_Buy_Now.RightImage = Properties.Resources.default_btn_right_2;
                    btn_Buy_Now.MiddleImage = Properties.Resources.default_btn_middle_2;

                    btn_Continue_Evaluation.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    btn_Continue_Evaluation.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                    btn_Continue_Evaluation.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;

                    // This repeats the licence test in LoadStrings: registered and not expired
                    // gets the full title image, anything else gets the personal variant. It
                    // replaces the image that LoadStrings set.
                    if (cGlobalSettings.cRegDetails.IsRegistered == true && cGlobalSettings.cRegDetails.IsExpired == false)
                    {
                        mainborder.lblAppTitle.Image = (Image)Properties.Resources.Application_name_dpi2;
                    }
                    else
                    {
                        mainborder.lblAppTitle.Image = (Image)Properties.Resources.Application_name_personal_dpi2;
                    }
                }
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in updateSizeAndLocForDPI(), class-frmSE_ShowDetails.cs :", eX, false);
            }
        }
        /// <summary>
        /// Method Name: setFonts();
        /// </summary>
        public void setFonts()
        {
            try
            {
                // All fonts come from shared cGlobalSettings values, so changing them there
                // changes this form as well.
                lblLine.Font = cGlobalSettings.AppFontMoreBigBold;
                label1.Font = cGlobalSettings.AppFontBigRegular;
                label2.Font = cGlobalSettings.AppFontBigRegular;
                label3.Font = cGlobalSettings.AppFontBigRegular;
                label4.Font = cGlobalSettings.AppFontBigRegular;
                label5.Font = cGlobalSettings.AppFontBigRegular;
                label6.Font = cGlobalSettings.AppFontBigRegular;
                label7.Font = cGlobalSettings.AppFontBigRegular;
                label8.Font = cGlobalSettings.AppFontBigRegular;
                

                linklblEnterKey.NormalForeColor = Color.White;
                btn_Continue_Evaluation.NormalForeColor = Color.White;
                btn_Buy_Now.NormalForeColor = Color.White;

                // Button fonts go through the main form's helper rather than a direct assignment.
                // Errors in any step are logged, and the steps after the failing one are skipped.
                Program.oMainReference.setMultiResBtnFont(linklblEnterKey, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_Continue_Evaluation, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_Buy_Now, cGlobalSettings.AppFontNormalBold);
                defContainer.lblAppTitle.Font = cGlobalSettings.AppFontDAPTitleBold;
                
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in method setFonts() - frmEnterKey", eX, false);
            }
        }
        /// <summary>
        /// Method Name: LoadStrings()
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                // Picks the title artwork from the licence state. A registered but expired licence
                // falls to the personal image.
                if (cGlobalSettings.cRegDetails.IsRegistered == true && cGlobalSettings.cRegDetails.IsExpired == false)
                {
                    defContainer.lblAppTitle.Image = (Image)Properties.Resources.Application_name;
                }
                else
                {
                    defContainer.lblAppTitle.Image = (Image)Properties.Resources.Application_name_personal;
                }

                // This position is not multiplied by iDpiSetting.
                defContainer.lblAppTitle.Location = new Point(3, 1);
                defContainer.lnkddImage.Visible = false;

                // Each label has AutoSize on, so it grows to fit the resource string that
                // LoadString returns for its key.
                lblLine.Text = cResourceManager.LoadString("LABEL_CONTINUE_TRIAL_OR_BUY");
                label1.Text = cResourceManager.LoadString("LABEL_ENJOY"); 
                label2.Text = cResourceManager.LoadString("LABEL_SCAN_ANY_DISK"); 
                label3.Text = cResourceManager.LoadString("LABEL_VIEW_FILE_SIZE_WISE"); 
                label4.Text = cResourceManager.LoadString("LABEL_VIEW_DATE_WISE"); 
                label5.Text = cResourceManager.LoadString("LABEL_VIEW_FREQ_USED_FILES"); 
                label6.Text = cResourceManager.LoadString("LABEL_SEE_FILE_DETAILS"); 
                label7.Text = cResourceManager.LoadString("LABEL_SMART_EXPLORER");
                label8.Text = cResourceManager.LoadString("LABEL_SENT_EMAIL_NOTIFICATION");
                linklblEnterKey.Text = cResourceManager.LoadString("MENU_ENTER_KEY");
                btn_Continue_Evaluation.Text = cResourceManager.LoadString("BUTTON_CONTINUE_TRIAL_VERSION");
                btn_Buy_Now.Text = cResourceManager.LoadString("MENU_BUY_NOW");
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in method LoadStrings() - frmEnterKey", eX, false);
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Runs once, after the constructor, before the form is first shown. When scaling is on,
        /// the border is docked to Fill and refreshed before the main form adjusts it for DPI.
        /// </summary>
        private void frmenterProductKey_Load(object sender, EventArgs e)
        {
            try
            {
                if (Program.scaleToHighDPI == true)
                {
                    defContainer.Dock = DockStyle.Fill;
                    defContainer.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(defContainer, this);
                }

                //Disable User Defined Maxmize, Minimize buttons
                cMultiResButton btnMax = defContainer.GetBtn_Maximize;
                // Hides the border's maximize, minimize, settings and help buttons.
                btnMax.Visible = false;
                cMultiResButton btnMin = defContainer.GetBtn_Minimize;
                btnMin.Visible = false;
                LinkLabel btnsettings = defContainer.GetBtn_Settings;
                btnsettings.Visible = false;
                LinkLabel btnHelp = defContainer.GetBtn_Help;
                btnHelp.Visible = false;

                // Load is raised once per form instance, so this subscription is added only once.
                defContainer.btn_close.Click += new EventHandler(btn_close_Click);
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in method frmEnterKey_Load() :", eX, false);
            }

        }
        void btn_close_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes this form through the main form's Progress_Close, the same call the other
                // two buttons use, but opens no further dialog.
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in method btn_Ok_Click() :", eX, false);
            }
        }
        private void btn_Continue_Evaluation_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes zero through RegistrySettings.SetOpenForms, then releases the globals,
                // and only then calls Application.Exit. Exit closes every open form and ends the
                // message loops, so nothing can run after it in this handler.
                RegistrySettings.SetOpenForms(0);
                Program.oMainReference.ReleaseGlobalVariables();
                System.Windows.Forms.Application.Exit(); 
            }
            catch (Exception eX)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in method btn_Cancel_Click(): ", eX, false);
            }

        }

        #endregion

        private void linklblEnterKey_Click(object sender, EventArgs e)
        {
            try
            {
                // This form is closed before the key dialog opens, so the two are never shown
                // together.
                Program.oMainReference.Progress_Close(this);
                Program.oMainReference.DisplayEnterKeyDialog();
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in method linklblEnterKey_Click()", exx, false);
            }
        }

        private void btn_Buy_Now_Click(object sender, EventArgs e)
        {
            try
            {
                // If Process.Start throws, for example when no program handles the URL, the catch
                // skips both the close and the key dialog, and this form stays open.
                Process.Start(cGlobalSettings.BuyNowURL);
                Program.oMainReference.Progress_Close(this);
                Program.oMainReference.DisplayEnterKeyDialog();
            }
            catch (Exception exx)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in method btn_Buy_Now_Click()", exx, false);
            }
        }
    }


}
