/*
 * Shows a borderless dialog where the user enters a license key, checks it locally and then
 * activates and installs it on a background worker. The constructor builds the controls, applies
 * fonts and localized strings, and rescales everything by an integer multiplier when the program
 * requests high-DPI scaling. The Load handler hides the border's extra buttons so that only a
 * close button is left. Clicking the register button runs RegisterNow, which rejects an empty or
 * locally invalid key and then passes the key to backgroundWorker1. Its DoWork calls the helper's
 * online activation and branches on the result. On success it sets RestartApplication and closes
 * the progress display and the form through UI-thread calls, so the owner reads RestartApplication
 * after the dialog ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Security.Principal;
using DiskAnalyzerPro.Properties;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Xceed.FileSystem;
using Xceed.Zip;
using Xceed.Compression;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using Shell32;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace DiskAnalyzerPro
{
    //------------------------------------------------------------------------
    /// <summary>
    /// This Class is used to activate license keys
    /// </summary>
    public class ActivateLicenseKey : System.Windows.Forms.Form
    {
        #region Member variables

        #region Fields
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UserControls.ucMainBorder ucBorder1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.cMultiResButton btnActivateOnline;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.cMultiResButton btnRegister;
        private System.Windows.Forms.TextBox txtKeys;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Created in the constructor before anything else. RegisterNow uses it on the UI thread
        /// for the local key check, and DoWork uses the same instance on the worker thread for
        /// activation and installation.
        /// </summary>
        private cArmadilloHelper oArmadilloHelper;
        /// <summary>
        /// Backing field for RestartApplication; it stays false unless a DoWork branch installs a
        /// key or finds the product not expired.
        /// </summary>
        private bool IsRestartApplication = false;

        #endregion Fields

        #endregion Member variables
        /// <summary>
        /// Written from the worker thread inside DoWork and meant to be read by the owner after the
        /// dialog closes, to decide whether to restart.
        /// </summary>
        public bool RestartApplication
        {
            get { return IsRestartApplication; }
            set { IsRestartApplication = value; }
        }        

        /// <summary>
        /// Releases the designer container, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls at base coordinates that updateSizeAndLocForDPI later multiplies.
        /// Layout is suspended so controls are arranged once at ResumeLayout. The texts assigned
        /// here are replaced by LoadStrings in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtKeys = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnActivateOnline = new System.Windows.Forms.cMultiResButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnRegister = new System.Windows.Forms.cMultiResButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ucBorder1 = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivateOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.txtKeys);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.btnActivateOnline);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.btnRegister);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(5, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 432);
            this.panel1.TabIndex = 1;
            // 
            // txtKeys
            // 
            this.txtKeys.Location = new System.Drawing.Point(80, 154);
            this.txtKeys.MaxLength = 100;
            this.txtKeys.Name = "txtKeys";
            this.txtKeys.Size = new System.Drawing.Size(386, 20);
            this.txtKeys.TabIndex = 34;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(86, 394);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(397, 17);
            this.label5.TabIndex = 50;
            this.label5.Text = "Activation help";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label2.Location = new System.Drawing.Point(77, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Activate";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label6.Location = new System.Drawing.Point(77, 285);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.label6.MaximumSize = new System.Drawing.Size(400, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(400, 39);
            this.label6.TabIndex = 47;
            this.label6.Text = "Activation information";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.key_ico;
            this.pictureBox1.Location = new System.Drawing.Point(23, 237);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 44);
            this.pictureBox1.TabIndex = 46;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.LockIcon;
            this.pictureBox2.Location = new System.Drawing.Point(23, 28);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(44, 41);
            this.pictureBox2.TabIndex = 45;
            this.pictureBox2.TabStop = false;
            // 
            // btnActivateOnline
            // 
            this.btnActivateOnline.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnActivateOnline.BackColor = System.Drawing.SystemColors.Control;
            this.btnActivateOnline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActivateOnline.DecreaseFontSizeAccordingToContent = true;
            this.btnActivateOnline.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnActivateOnline.DisabledFont = null;
            this.btnActivateOnline.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnActivateOnline.DisabledIcon = null;
            this.btnActivateOnline.DownFont = null;
            this.btnActivateOnline.DownForeColor = System.Drawing.Color.Empty;
            this.btnActivateOnline.DownIcon = null;
            this.btnActivateOnline.DownShiftToBottom = 0;
            this.btnActivateOnline.DownShiftToRight = 0;
            this.btnActivateOnline.ForeColor = System.Drawing.Color.White;
            this.btnActivateOnline.HoverFont = null;
            this.btnActivateOnline.HoverForeColor = System.Drawing.Color.Empty;
            this.btnActivateOnline.HoverIcon = null;
            this.btnActivateOnline.IconLeft = 0F;
            this.btnActivateOnline.IconTop = 0F;
            this.btnActivateOnline.ImageContainsDisableImage = false;
            this.btnActivateOnline.LeftImage = Properties.Resources.upgrade_btn_left;
            this.btnActivateOnline.Location = new System.Drawing.Point(160, 352);
            this.btnActivateOnline.MiddleImage = Properties.Resources.upgrade_btn_mid;
            this.btnActivateOnline.MinimumFontSize = 7F;
            this.btnActivateOnline.MinimumSize = new System.Drawing.Size(240, 35);
            this.btnActivateOnline.Name = "btnActivateOnline";
            this.btnActivateOnline.NormalFont = null;
            this.btnActivateOnline.NormalForeColor = System.Drawing.Color.White;
            this.btnActivateOnline.NormalIcon = null;
            this.btnActivateOnline.RightImage = Properties.Resources.upgrade_btn_right;
            this.btnActivateOnline.Size = new System.Drawing.Size(240, 35);
            this.btnActivateOnline.TabIndex = 0;
            this.btnActivateOnline.TabStop = false;
            this.btnActivateOnline.Text = "Buy Now";
            this.btnActivateOnline.TextLeft = 0F;
            this.btnActivateOnline.TextTop = 0F;
            this.btnActivateOnline.ThreePartImage = true;
            this.btnActivateOnline.UseIconLeft = false;
            this.btnActivateOnline.UseIconTop = false;
            this.btnActivateOnline.UseTextLeft = false;
            this.btnActivateOnline.UseTextTop = false;
            this.btnActivateOnline.Click += new System.EventHandler(this.btnActivateOnline_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(9)))));
            this.label7.Location = new System.Drawing.Point(77, 262);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 39;
            this.label7.Text = "Have a key?";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panel4.Location = new System.Drawing.Point(76, 252);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(420, 1);
            this.panel4.TabIndex = 38;
            // 
            // btnRegister
            // 
            this.btnRegister.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegister.DecreaseFontSizeAccordingToContent = true;
            this.btnRegister.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRegister.DisabledFont = null;
            this.btnRegister.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnRegister.DisabledIcon = null;
            this.btnRegister.DownFont = null;
            this.btnRegister.DownForeColor = System.Drawing.Color.Empty;
            this.btnRegister.DownIcon = null;
            this.btnRegister.DownShiftToBottom = 0;
            this.btnRegister.DownShiftToRight = 0;
            this.btnRegister.ForeColor = System.Drawing.Color.White;
            this.btnRegister.HoverFont = null;
            this.btnRegister.HoverForeColor = System.Drawing.Color.Empty;
            this.btnRegister.HoverIcon = null;
            this.btnRegister.IconLeft = 0F;
            this.btnRegister.IconTop = 0F;
            this.btnRegister.ImageContainsDisableImage = false;
            this.btnRegister.LeftImage = Properties.Resources.register_btn_left;
            this.btnRegister.Location = new System.Drawing.Point(160, 196);
            this.btnRegister.MiddleImage = Properties.Resources.register_btn_mid;
            this.btnRegister.MinimumFontSize = 7F;
            this.btnRegister.MinimumSize = new System.Drawing.Size(240, 35);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.NormalFont = null;
            this.btnRegister.NormalForeColor = System.Drawing.Color.White;
            this.btnRegister.NormalIcon = null;
            this.btnRegister.RightImage = Properties.Resources.register_btn_right;
            this.btnRegister.Size = new System.Drawing.Size(240, 35);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.TabStop = false;
            this.btnRegister.Text = "Activate";
            this.btnRegister.TextLeft = 0F;
            this.btnRegister.TextTop = 0F;
            this.btnRegister.ThreePartImage = true;
            this.btnRegister.UseIconLeft = false;
            this.btnRegister.UseIconTop = false;
            this.btnRegister.UseTextLeft = false;
            this.btnRegister.UseTextTop = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(77, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "License key:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Location = new System.Drawing.Point(77, 96);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 10, 0);
            this.label3.MaximumSize = new System.Drawing.Size(450, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(363, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Registration information";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(9)))));
            this.label9.Location = new System.Drawing.Point(77, 71);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(145, 13);
            this.label9.TabIndex = 30;
            this.label9.Text = "Register now";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panel2.Location = new System.Drawing.Point(77, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 1);
            this.panel2.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(75, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(229, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Register";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // ucBorder1
            // 
            this.ucBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBorder1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucBorder1.Location = new System.Drawing.Point(0, 0);
            this.ucBorder1.Name = "ucBorder1";
            this.ucBorder1.Size = new System.Drawing.Size(520, 472);
            this.ucBorder1.TabIndex = 0;
            // 
            // ActivateLicenseKey
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(520, 472);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBorder1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivateLicenseKey";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate License Key";
            this.Load += new System.EventHandler(this.ActivateLicenseKey_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivateOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegister)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Read by WinForms when the window handle is created, so the style bits below apply from
        /// the first paint.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // Starts from the base parameters so that OR-ing only adds bits and keeps the
                // styles the form already requests.
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                //Windows XP
                if (System.Environment.OSVersion.Version.Major == 5)
                {
                    cp.Style |= 0x00020000; // minimizebox 
                    cp.ClassStyle |= 0x00000008; //CS_DBLCLKS
                }
                else
                    cp.ExStyle |= 0x02000000;    // WS_EX_COMPOSITED 
                // Any other major version gets WS_EX_COMPOSITED, which has Windows paint the form
                // and its children off-screen together to cut flicker.
                return cp;
            }
        }
        #region Constructor & Functions

        /// <summary>
        /// Order matters: controls must exist before fonts, texts and DPI sizes are applied to
        /// them.
        /// </summary>
        public ActivateLicenseKey()
        {
            oArmadilloHelper = new cArmadilloHelper();
            // Any failure during setup is logged and swallowed, so the form can still be shown
            // partly initialized.
            try
            {
                InitializeComponent();

                // Runs before LoadStrings, so AutoSize labels are measured with their final fonts
                // when their texts are set.
                setFonts();

                this.LoadStrings();
                // Avoid flickering.
                this.DoubleBuffered = true;

                if (Program.scaleToHighDPI)
                {
                    // Rescales only when the program-wide flag is set; otherwise the designer
                    // sizes stay.
                    this.updateSizeAndLocForDPI(ucBorder1);
                }
            }
            catch (Exception oEx)
            {
                cGlobalSettings.oLogger.WriteLogException(" ActivateLicenseKey() -> ", oEx);
            }
        }

        /// <summary>
        /// This function is used to update the settings of the form
        /// depending upon the DPI
        /// </summary>
        /// <param name="mainborder"></param>
        public void updateSizeAndLocForDPI(UserControls.ucMainBorder mainborder)
        {
            try
            {
                // An integer multiplier, so only whole scales are possible. At 2 the client area
                // 520x472 becomes 1040x944 and every base coordinate doubles.
                int dpiValue = cGlobalSettings.dpiX;
                this.ClientSize = new Size(520 * dpiValue, 472 * dpiValue);

                //mainborder setting
                mainborder.Size = new Size(520 * dpiValue, 472 * dpiValue);
                // Undocking lets the explicit size take effect; the Load handler docks the border
                // to Fill again when scaling is on.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();

                //Adjusting the Location of subcontrols
                panel1.Location = new Point(5 * dpiValue, 35 * dpiValue);
                label5.Location = new Point(86 * dpiValue, 394 * dpiValue);
                label2.Location = new Point(77 * dpiValue, 110 * dpiValue);
                label6.Location = new Point(77 * dpiValue, 285 * dpiValue);
                pictureBox1.Location = new Point(23 * dpiValue, 237 * dpiValue);
                pictureBox2.Location = new Point(23 * dpiValue, 28 * dpiValue);                
                // X stays at 50 for any multiplier; only Y scales, e.g. 352 becomes 704 at 2.
                btnActivateOnline.Location = new Point(50 , 352 * dpiValue);                
                label7.Location = new Point(77 * dpiValue, 262 * dpiValue);                
                panel4.Location = new Point(76 * dpiValue, 252 * dpiValue);                
                // Same as the other button: fixed X of 50, with Y scaled from 196.
                btnRegister.Location = new Point(50 , 196 * dpiValue);
                txtKeys.Location = new Point(80 * dpiValue, 154 * dpiValue);
                label4.Location = new Point(77 * dpiValue, 137 * dpiValue);
                label3.Location = new Point(77 * dpiValue, 96 * dpiValue);
                label9.Location = new Point(77 * dpiValue, 71 * dpiValue);
                panel2.Location = new Point(77 * dpiValue, 61 * dpiValue);
                label1.Location = new Point(75 * dpiValue, 33 * dpiValue);
                ucBorder1.Location = new Point(0, 0);

                //Adjusting the Size of the subcontrols
                panel2.Size = new Size(420 * dpiValue, 1 * dpiValue);
                // A height of 0 in MaximumSize means no height limit, so the AutoSize label wraps
                // at the scaled width and grows downward.
                label3.MaximumSize = new Size(450 * dpiValue, 0);
                panel1.Size = new Size(510 * dpiValue, 432 * dpiValue);
                label5.Size = new Size(397 * dpiValue, 17 * dpiValue);
                label6.MaximumSize = new Size(400 * dpiValue, 0);
                pictureBox1.Size = new Size(41 * dpiValue, 44 * dpiValue);
                pictureBox2.Size = new Size(44 * dpiValue, 41 * dpiValue);
                
                // The minimum is raised together with the size so the scaled button cannot shrink
                // back to its base size.
                btnActivateOnline.MinimumSize = new Size(240 * dpiValue, 35 * dpiValue);
                btnActivateOnline.Size = new Size(240 * dpiValue, 35 * dpiValue);                

                panel4.Size = new Size(420 * dpiValue, 1 * dpiValue);
                
                btnRegister.MinimumSize = new Size(240 * dpiValue, 35 * dpiValue);
                btnRegister.Size = new Size(240 * dpiValue, 35 * dpiValue);

                txtKeys.Size = new Size(386 * dpiValue, 19 * dpiValue);

                // Only a multiplier of exactly 2 switches to the dedicated image set; any other
                // value keeps the base images.
                if (dpiValue == 2)
                {
                    this.btnRegister.LeftImage = Properties.Resources.register_btn_left_dpi2;
                    this.btnRegister.RightImage = Properties.Resources.register_btn_right_dpi2;
                    this.btnRegister.MiddleImage = Properties.Resources.register_btn_mid_dpi2;

                    this.btnActivateOnline.LeftImage = Properties.Resources.upgrade_btn_left_dpi2; ;
                    this.btnActivateOnline.RightImage = Properties.Resources.upgrade_btn_right_dpi2; ;
                    this.btnActivateOnline.MiddleImage = Properties.Resources.upgrade_btn_mid_dpi2; ;

                    pictureBox2.Image = Properties.Resources.lock_dpi2;
                    pictureBox1.Image = Properties.Resources.key_ico_dpi2;

                    // Picks the title image from the same registered-and-not-expired test that
                    // LoadStrings uses, so the scaled title matches the state.
                    if (cGlobalSettings.cRegDetails.IsRegistered && (!cGlobalSettings.cRegDetails.IsExpired))
                        mainborder.lblAppTitle.Image = Properties.Resources.Application_name_dpi2;
                    else
                        mainborder.lblAppTitle.Image = Properties.Resources.Application_name_personal_dpi2;
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed; controls already moved keep their new values.
                cGlobalSettings.oLogger.WriteLogException("updateSizeAndLocForDPI -> ", ex);
            }
        }

        /// <summary>
        /// This function is used to set fonts of different controls
        /// </summary>
        public void setFonts()
        {
            try
            {
                // Fonts come from shared global settings, so this form matches the rest of the
                // application.
                this.label1.Font = cGlobalSettings.AppFontBold;
                this.label9.Font = cGlobalSettings.AppFontMoreBigRegular;

                // German gets the smaller regular font for the registration text; label2 receives
                // the same bold font in both branches.
                if (cGlobalSettings.oScanSettings.LanguageCode == cGlobalSettings.LANG_CODE_GERMAN)
                {
                    this.label3.Font = cGlobalSettings.AppFontMoreSmallRegular;
                    this.label2.Font = cGlobalSettings.AppFontSmallBold;
                }
                else
                {
                    this.label3.Font = cGlobalSettings.AppFontSmallRegular;
                    this.label2.Font = cGlobalSettings.AppFontSmallBold;
                }

                this.label4.Font = cGlobalSettings.AppFontSmallBold;
                this.label7.Font = cGlobalSettings.AppFontMoreBigRegular;
                this.label6.Font = cGlobalSettings.AppFontSmallRegular;
                this.label5.Font = cGlobalSettings.AppFontSmallRegular;

                // Three-state buttons take their fonts through the extension helper rather than
                // through Font directly.
                ExtMethods.SetThreeStateButtonFonts(btnActivateOnline, cGlobalSettings.AppFontMoreBiggerBold);
                ExtMethods.SetThreeStateButtonFonts(btnRegister, cGlobalSettings.AppFontMoreBiggerBold);

                this.txtKeys.Font = cGlobalSettings.gfntSegoeUI11;
            }
            catch (Exception oEx)
            {
                cGlobalSettings.oLogger.WriteLogException(" setFonts() -> ", oEx);
            }
        }

        /// <summary>
        /// This function is used to load all the string
        /// and set them to controls
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                // A registration that has expired counts as unregistered here and gets the
                // personal title image.
                if (cGlobalSettings.cRegDetails.IsRegistered && (!cGlobalSettings.cRegDetails.IsExpired))
                    ucBorder1.lblAppTitle.Image = Properties.Resources.Application_name;
                else
                    ucBorder1.lblAppTitle.Image = Properties.Resources.Application_name_personal;

                // Pins the title image to the top-left corner of the border.
                ucBorder1.lblAppTitle.Location = new Point(3, 1);

                // The product name is inserted at the {0} placeholder. A resource string with a
                // higher placeholder would throw a FormatException, which the catch logs, leaving
                // the labels after it with their designer texts.
                this.label1.Text = string.Format(cResourceManager.LoadString("RegisterString"),
                    cGlobalSettings.GetProductNameFromDesc());

                this.label9.Text = cResourceManager.LoadString("strRegisterNow");
                this.label3.Text = cResourceManager.LoadString("strRegisterInfo");
                this.label4.Text = cResourceManager.LoadString("strEnterRegKey");
                this.btnRegister.Text = cResourceManager.LoadString("strActivate");
                this.label7.Text = cResourceManager.LoadString("strHaveRegKey");

                this.label6.Text = string.Format(cResourceManager.LoadString("strActivateInfo"),
                    cGlobalSettings.GetProductNameFromDesc());

                // Both buttons and label2 read the same resource key, so they always show
                // identical text.
                this.btnActivateOnline.Text = cResourceManager.LoadString("strActivate");

                this.label5.Text = cResourceManager.LoadString("strActivateLine");

                this.label2.Text = cResourceManager.LoadString("strActivate");

            }
            catch (Exception oEx)
            {
                cGlobalSettings.oLogger.WriteLogException(" LoadStrings() -> ", oEx);
            }
        }

        public void RegisterNow()
        {
            try
            {
                // Stays empty and is passed as the first worker argument; DoWork reads it but
                // activation and installation use only the typed key.
                string sKey = string.Empty;

                // Trimming makes a whitespace-only entry count as empty.
                string sPasteKeysHere = txtKeys.Text.Trim();

                if (string.IsNullOrEmpty(sPasteKeysHere))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("ProvideRegistrattionKey"),
                                                cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Local format check before any network work. An invalid key shows the same
                // message as an empty one.
                if (!oArmadilloHelper.IsValidKey(string.Empty, sPasteKeysHere, false))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("ProvideRegistrattionKey"),
                                               cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The argument order, an empty key first and then the typed key, is what DoWork
                // unpacks. RunWorkerAsync throws if the worker is still busy, so a second click
                // during activation is only logged.
                backgroundWorker1.RunWorkerAsync(new string[] { sKey, sPasteKeysHere });
            }
            catch (Exception oEx)
            {
                cGlobalSettings.oLogger.WriteLogException(" RegisterNow() -> ", oEx);
            }
        }


        #endregion Constructor & Functions

        #region Form Events

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Starts as zero so the hourglass and activation calls have a value even if the
                // UI-thread call does not set it.
                IntPtr hWnd = IntPtr.Zero;

                // The handle is read on the UI thread because touching this.Handle from the worker
                // thread would be a cross-thread call.
                ControlExtensions.UIThread(this, delegate
                {
                    hWnd = this.Handle;
                });

                // The hourglass is tied to the using block, so it is disposed on every return
                // path, including the early returns.
                using (HourGlass hourGlass = new HourGlass(ref hWnd))
                {
                    // Unpacks the two strings in the order RegisterNow packed them.
                    string[] args = (string[])e.Argument;
                    string sKey = args[0];
                    string sRegKey = args[1];

                    // Defaults for the out values. The call below overwrites them, but they must
                    // be assigned for the compiler.
                    cEnums.eKeyActionToTake eKeyActionToTake = cEnums.eKeyActionToTake.KEY_RESERVED;
                    int iActivationsLeft = 0;
                    int iExpirationCountLeft = 0;

                    // Only results 1 and 0 are handled below; any other value leaves the method
                    // with no message and RestartApplication still false.
                    int iLicenseResult = oArmadilloHelper.ActivateOnline(sRegKey, hWnd, 33, cEnums.eVerificationTime.Register
                                            , out eKeyActionToTake, out iActivationsLeft, out iExpirationCountLeft);

                    if (iLicenseResult == 1)
                    {
                        // A result of 1 comes with an action code; only actions the helper allows
                        // lead to installation, and all others show a message.
                        if (oArmadilloHelper.IsKeyAllowedToRegister(eKeyActionToTake))
                        {
                            // Installs the key; this branch passes true as the last argument,
                            // while the branch for result 0 passes false.
                            if (oArmadilloHelper.InstallKey(string.Empty, sRegKey, true, true))
                            {
                                // Set before the message box, so the flag is already true even if
                                // the later close steps fail.
                                this.RestartApplication = true;

                                MessageBox.Show(this, cResourceManager.LoadString("RegisterSuccess") + "\n\n" + cGlobalSettings.GetProductNameFromDesc(), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK);

                                ControlExtensions.UIThread(this, delegate
                                {
                                    // The progress display is closed first, then the form, each
                                    // through its own UI-thread call.
                                    Program.CloseProgress();
                                });

                                ControlExtensions.UIThread(this, delegate
                                {
                                    this.Close();
                                });

                                return;
                            }
                            else
                            {
                                // After a failed install, a fresh helper checks expiry; if the
                                // product is not expired the form closes as a success, without the
                                // success message.
                                cArmadilloHelper oArmHelper = new cArmadilloHelper();

                                if (!(oArmHelper.Expired()))
                                {
                                    this.RestartApplication = true;

                                    ControlExtensions.UIThread(this, delegate
                                    {
                                        Program.CloseProgress();
                                    });

                                    ControlExtensions.UIThread(this, delegate
                                    {
                                        this.Close();
                                    });
                                    return;
                                }
                                else
                                {
                                    ControlExtensions.UIThread(this, delegate
                                    {
                                        MessageBox.Show(this, cResourceManager.LoadString("InvalidMsgRegisteringY"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    });
                                }
                            }
                        }
                        else
                        {
                            // Two separate delegates, one per branch, each showing the same
                            // localized message on the UI thread.
                            Action showMessageOnUIThread = null;
                            Action showMessage = null;

                            // Get localized message for action to take
                            cEnums.ACTIVATION_MESSAGES eActivationMessage = (cEnums.ACTIVATION_MESSAGES)Enum.Parse(typeof(cEnums.ACTIVATION_MESSAGES), ((int)eKeyActionToTake).ToString());
                            // The message enum is parsed from the action's integer value, so both
                            // enums must share numeric values. A number missing from
                            // ACTIVATION_MESSAGES still parses to that raw value rather than
                            // throwing.
                            string sMessage = oArmadilloHelper.GetActivationMessege(eActivationMessage);

                            // For an expire action, an install that is already registered and
                            // expired gets the generic invalid-key message instead of the
                            // action-specific one.
                            if (eKeyActionToTake == cEnums.eKeyActionToTake.KEY_BAD_EXPIRE_IT)
                            {
                                if (oArmadilloHelper.IsRegistered() && oArmadilloHelper.Expired())
                                {
                                    ControlExtensions.UIThread(this, delegate
                                    {
                                        MessageBox.Show(this, cResourceManager.LoadString("InvalidMsgRegisteringY"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    });
                                }
                                else
                                {
                                    showMessageOnUIThread = delegate { MessageBox.Show(this, sMessage, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information); };
                                    ControlExtensions.UIThread(this, showMessageOnUIThread);
                                }
                            }
                            else
                            {
                                showMessage = delegate { MessageBox.Show(this, sMessage, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information); };
                                ControlExtensions.UIThread(this, showMessage);
                            }
                        }

                        // Every result-1 path ends here unless an earlier branch already returned
                        // after closing the form.
                        return;
                    }
                    else if (iLicenseResult == 0)
                    {
                        // A result of 0 skips the action check and goes straight to installation,
                        // with false as the last argument.
                        if (oArmadilloHelper.InstallKey(string.Empty, sRegKey, true, false))
                        {
                            this.RestartApplication = true;

                            MessageBox.Show(this, cResourceManager.LoadString("RegisterSuccess") + "\n\n" + cGlobalSettings.GetProductNameFromDesc(), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK);

                            ControlExtensions.UIThread(this, delegate
                            {
                                Program.CloseProgress();
                            });

                            ControlExtensions.UIThread(this, delegate
                            {
                                this.Close();
                            });

                            return;
                        }
                        else
                        {
                            // Same expiry fallback as in the result-1 path: if not expired, the
                            // form closes as a success without a message.
                            cArmadilloHelper oArmHelper = new cArmadilloHelper();

                            if (!(oArmHelper.Expired()))
                            {
                                this.RestartApplication = true;

                                ControlExtensions.UIThread(this, delegate
                                {
                                    Program.CloseProgress();
                                });

                                ControlExtensions.UIThread(this, delegate
                                {
                                    this.Close();
                                });
                                return;
                            }
                            else
                            {
                                ControlExtensions.UIThread(this, delegate
                                {
                                    MessageBox.Show(this, cResourceManager.LoadString("InvalidMsgRegisteringY"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                // Any exception is only logged; the user sees no message and the form stays open.
                cGlobalSettings.oLogger.WriteLogException("backgroundWorker1_DoWork(): ->", oEx);
            }
        }

        /// <summary>
        /// Closes the progress display when called as a worker-completion handler.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Program.CloseProgress();
        }

        /// <summary>
        /// Runs on the UI thread, so RegisterNow can read the text box and show message boxes
        /// directly.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            this.RegisterNow();
        }

        private void btnActivateOnline_Click(object sender, EventArgs e)
        {
            // Opens the buy URL with the shell's default handler for it.
            Process.Start(cGlobalSettings.BuyNowURL);
        }

        private void ActivateLicenseKey_Load(object sender, EventArgs e)
        {
            // Scaling undocked the border, so it is docked again and refreshed before the main
            // form adjusts it for this DPI.
            if (Program.scaleToHighDPI)
            {
                ucBorder1.Dock = DockStyle.Fill;
                ucBorder1.Refresh();
                Program.oMainReference.updateMainBorderPerDPI(ucBorder1, this);
            }

            // Maximize and minimize are hidden because the dialog is a fixed-size window.
            cMultiResButton btnMaximize = ucBorder1.GetBtn_Maximize;
            btnMaximize.Visible = false;
            cMultiResButton btnMinimize = ucBorder1.GetBtn_Minimize;
            btnMinimize.Visible = false;

            // The settings and help items are cast to LinkLabel; if the border returned a
            // different type, the cast would throw out of Load.
            LinkLabel lnkSetting = (LinkLabel)ucBorder1.GetBtn_Settings;
            lnkSetting.Visible = false;

            LinkLabel lnkHelp = (LinkLabel)ucBorder1.GetBtn_Help;
            lnkHelp.Visible = false;

            ucBorder1.lnkddImage.Visible = false;
            ucBorder1.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;

            // The close handler is attached in Load, which runs once per form instance, so the
            // click is handled once.
            ucBorder1.btn_close.Click += new EventHandler(btn_close_Click);
        }

        /// <summary>
        /// Closing goes through the main form's Progress_Close with this dialog as the argument
        /// rather than a direct Close.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure while closing is logged and the dialog stays open.
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("btn_close_Click(): ->", ex);
            }
        }

        #endregion Form Events

        //----------------------------------------------------------------------------
    }    // cClass ActivateLicenseKey
}    // cNameSpace
