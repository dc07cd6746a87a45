/*
 * Builds and runs a borderless About dialog. The constructor creates the controls, fills their
 * text from the string table, applies the shared application fonts and, when high-DPI scaling is
 * on, multiplies every fixed position and size by an integer scale. The Load handler then makes
 * the shared border control fill the form, hides its maximize, minimize, settings and help
 * buttons, and hooks its close button. Both close paths hand the form to Progress_Close on the
 * main reference. Each link opens its configured target through the shell only when that target is
 * non-empty. Most methods catch every exception and only log it, so a failed step leaves the
 * dialog partly set up instead of failing to open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// About DiskAnalyzer Pro modern dialog.
    /// </summary>
    public class AboutDAP : Form
    {
        /// <summary>
        /// Integer multiplier applied to every hard-coded coordinate. With a value of 2, the OK
        /// button's (356,190) becomes (712,380) and the form's 471x270 becomes 942x540.
        /// </summary>
        private int dpiScale;                  // dpi scale (derived from cGlobalSettings.dpiX)
        private IContainer components;         // components container
        private ucMainBorder mainBorder;       // main border usercontrol
        private Panel pnlContent;              // content panel
        private cMultiResButton btnOk;         // OK button
        private cMultiResButton btnWebsite;    // website button
        private Label lblCopyright;            // copyright info label
        private Label lblInfo;                 // info label
        private Label lblFramework;            // framework version label
        private Label lblVersion;              // application version label
        private Label lblCaption;              // About caption
        private cLabel lblSeparator1;
        private LinkLabel lnkEmail;            // e-mail link
        private LinkLabel lnkUninstall;        // uninstall instructions link
        private cLabel lblSeparator3;
        private LinkLabel lnkPrivacyPolicy;    // PP link
        private cLabel lblSeparator2;
        private LinkLabel lnkEula;             // EULA link

        public AboutDAP()
        {
            // Initialize local DPI scaling value from cGlobalSettings
            dpiScale = 1;
            // Read once here, so a later change to the shared setting does not move the controls
            // of a dialog that is already built.
            dpiScale = cGlobalSettings.dpiX;
            // Must run first because every later call dereferences the controls it creates. A
            // missing control there would be caught and logged, leaving that step incomplete.
            InitializeComponent();
            LoadStrings();
            setFonts();
            // Layout scaling runs only when the program-wide flag is set. Otherwise the fixed
            // designer coordinates stay as they are.
            if (Program.scaleToHighDPI)
                updateSizeAndLocForDPI(mainBorder);
        }

        /// <summary>Resize / relocate controls for high DPI.</summary>
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                // Form and border get the same scaled size. The border is undocked here and docked
                // to Fill again in the Load handler.
                ClientSize = new Size(471 * dpiScale, 270 * dpiScale);
                mainborder.Size = new Size(471 * dpiScale, 270 * dpiScale);
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                // Called on the form itself, not on the border.
                BringToFront();
                // The offset of 5 by 34 matches the designer location before scaling.
                pnlContent.Location = new Point(5 * dpiScale, 34 * dpiScale);
                btnOk.Location = new Point(356 * dpiScale, 190 * dpiScale);
                btnWebsite.Location = new Point(240 * dpiScale, 190 * dpiScale);
                lblCopyright.Location = new Point(19 * dpiScale, 171 * dpiScale);
                lblInfo.Location = new Point(19 * dpiScale, 87 * dpiScale);
                lblFramework.Location = new Point(19 * dpiScale, 59 * dpiScale);
                lblVersion.Location = new Point(19 * dpiScale, 32 * dpiScale);
                lblCaption.Location = new Point(19 * dpiScale, 17 * dpiScale);
                pnlContent.Size = new Size(461 * dpiScale, 231 * dpiScale);
                btnOk.Size = new Size(100 * dpiScale, 32 * dpiScale);
                btnWebsite.Size = new Size(100 * dpiScale, 32 * dpiScale);
                // A height of 0 leaves the height unbounded while the text wraps at 400 times the
                // scale.
                lblInfo.MaximumSize = new Size(400 * dpiScale, 0);
                // Only a scale of exactly 2 swaps in the larger button and title bitmaps. Any
                // other scale keeps the designer images at the new sizes.
                if (dpiScale == 2)
                {
                    btnOk.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_left_2;
                    btnOk.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_right_2;
                    btnOk.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_middle_2;
                    btnWebsite.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_left_2;
                    btnWebsite.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_right_2;
                    btnWebsite.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_middle_2;
                    // Uses the same registered-and-not-expired test as LoadStrings, so the larger
                    // title image matches the variant chosen there.
                    if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                        mainborder.lblAppTitle.Image = (Image)DiskAnalyzerPro.Properties.Resources.Application_name_dpi2;
                    else
                        mainborder.lblAppTitle.Image = (Image)DiskAnalyzerPro.Properties.Resources.Application_name_personal_dpi2;
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the controls handled so far scaled and the
                // rest at designer values.
                cGlobalSettings.oLogger.WriteLogException("About updateSizeAndLocForDPI", ex, false);
            }
        }

        public void setFonts()
        {
            try
            {
                lblCaption.Font = cGlobalSettings.AppFontNormalRegular;
                lblVersion.Font = cGlobalSettings.AppFontNormalRegular;
                lblFramework.Font = cGlobalSettings.AppFontNormalRegular;
                lblInfo.Font = cGlobalSettings.AppFontNormalRegular;
                lblCopyright.Font = cGlobalSettings.AppFontNormalRegular;
                // White applies to the normal state only. The hover, down and disabled colors stay
                // Color.Empty from InitializeComponent.
                btnWebsite.NormalForeColor = Color.White;
                btnOk.NormalForeColor = Color.White;
                Program.oMainReference.setMultiResBtnFont(btnWebsite, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btnOk, cGlobalSettings.AppFontNormalBold);
                mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontDAPTitleBold;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About setFonts", ex, false);
            }
        }

        public void LoadStrings()
        {
            try
            {
                // A licence that is registered but expired falls to the personal image and
                // caption, the same as an unregistered one.
                if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                    mainBorder.lblAppTitle.Image = (Image)DiskAnalyzerPro.Properties.Resources.Application_name;
                else
                    mainBorder.lblAppTitle.Image = (Image)DiskAnalyzerPro.Properties.Resources.Application_name_personal;

                // This fixed position is not multiplied by dpiScale.
                mainBorder.lblAppTitle.Location = new Point(3, 1);
                mainBorder.lnkddImage.Visible = false;

                if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                    lblCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(17986));
                else
                    lblCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18046));

                // Concatenates three parts: a loaded string, a second lookup entry used as it is
                // without LoadString, and the running application version.
                lblVersion.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18096)) + StringTable.StringLookup.GetString(5182) + cGlobalSettings.GetApplicationVersion();
                lblFramework.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18134));
                lblInfo.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18172));
                lblCopyright.Text = cGlobalSettings.GetApplicationCopyrightInfo();
                btnWebsite.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18210));
                btnOk.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18256));
                // Each link's text is replaced here, so the designer texts show only if an earlier
                // line in this method throws.
                lnkEmail.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18280));
                lnkEula.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18330));
                lnkPrivacyPolicy.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18372));
                lnkUninstall.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(18410));
            }
            catch (Exception ex)
            {
                // A failure here leaves every later control with its designer text.
                cGlobalSettings.oLogger.WriteLogException("About LoadStrings", ex, false);
            }
        }

        // OK button (close form)
        private void btnOk_Click(object c, EventArgs e)
        {
            // Same close path as the title-bar button, but without a try, so an exception here
            // reaches the WinForms event dispatch.
            Program.oMainReference.Progress_Close(this);
        }

        // open DAP web page
        private void btnWebsite_Click(object c, EventArgs e)
        {
            // Hands the product site string to the shell, which opens it with its associated
            // handler.
            Process.Start(cGlobalSettings.GetProductWebSite());
        }

        // form loaded
        private void AboutDAP_Load(object c, EventArgs e)
        {
            try
            {
                // Docking to Fill again undoes the Dock None set by updateSizeAndLocForDPI, so the
                // border tracks the already scaled form. The main form then applies its own
                // per-DPI border adjustments.
                if (Program.scaleToHighDPI)
                {
                    mainBorder.Dock = DockStyle.Fill;
                    mainBorder.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                }
                // Maximize, minimize, settings and help are hidden, leaving close as the only
                // border button this dialog uses.
                cMultiResButton g = mainBorder.GetBtn_Maximize;
                g.Visible = false;
                cMultiResButton m = mainBorder.GetBtn_Minimize;
                m.Visible = false;
                LinkLabel o = mainBorder.GetBtn_Settings;
                o.Visible = false;
                LinkLabel p = mainBorder.GetBtn_Help;
                p.Visible = false;
                // Load runs once per form instance, so one handler is attached.
                mainBorder.btn_close.Click += new EventHandler(btnClose_Click);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About form load", ex, false);
            }
        }

        // close button (title bar X)
        private void btnClose_Click(object c, EventArgs e)
        {
            try
            {
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About close click", ex, false);
            }
        }

        // e-mail link
        private void lnkEmail_LinkClicked(object c, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string link = cGlobalSettings.sEMAILLink;
                // A null or empty setting is skipped silently. Otherwise the shell opens it, and a
                // failure to start is logged.
                if (!string.IsNullOrEmpty(link))
                {
                    // A bare FileName works because .NET Framework starts processes through the
                    // shell by default, which lets a link or document open in its associated
                    // handler.
                    Process p = new Process();
                    p.StartInfo.FileName = link;
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About EMAIL link", ex, false);
            }
        }

        // EULA link
        private void lnkEula_LinkClicked(object c, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string link = cGlobalSettings.sEULALink;
                // Same empty check and shell launch as the e-mail link, reading the EULA setting.
                if (!string.IsNullOrEmpty(link))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = link;
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About EULA link", ex, false);
            }
        }

        // Privacy policy link
        private void lnkPrivacyPolicy_LinkClicked(object c, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string link = cGlobalSettings.sPPLink;
                // Same empty check and shell launch, reading the privacy-policy setting.
                if (!string.IsNullOrEmpty(link))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = link;
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About PP link", ex, false);
            }
        }

        // uninstall instructions link
        private void lnkUninstall_LinkClicked(object c, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string link = cGlobalSettings.sUninstallInstructionsLink;
                // Same empty check and shell launch, reading the uninstall-instructions setting.
                if (!string.IsNullOrEmpty(link))
                {
                    Process p = new Process();
                    p.StartInfo.FileName = link;
                    p.Start();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("About uninstall link", ex, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The base Form disposes the child
            // controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control with designer values in unscaled units. AutoScaleMode None turns
        /// off automatic scaling, which is why the constructor rescales by hand. Layout is
        /// suspended while the children are added and resumed at the end, and the two image buttons
        /// are wrapped in BeginInit and EndInit during setup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutDAP));
            pnlContent = new Panel();
            btnOk = new cMultiResButton();
            btnWebsite = new cMultiResButton();
            lblCopyright = new Label();
            lblInfo = new Label();
            lblFramework = new Label();
            lblVersion = new Label();
            lblCaption = new Label();
            mainBorder = new ucMainBorder();
            lnkEmail = new LinkLabel();
            lblSeparator1 = new cLabel();
            lblSeparator2 = new cLabel();
            lnkEula = new LinkLabel();
            lblSeparator3 = new cLabel();
            lnkPrivacyPolicy = new LinkLabel();
            lnkUninstall = new LinkLabel();
            pnlContent.SuspendLayout();
            ((ISupportInitialize)btnOk).BeginInit();
            ((ISupportInitialize)btnWebsite).BeginInit();
            SuspendLayout();
            pnlContent.BackColor = Color.White;
            pnlContent.Controls.Add(lnkUninstall);
            pnlContent.Controls.Add(lblSeparator3);
            pnlContent.Controls.Add(lnkPrivacyPolicy);
            pnlContent.Controls.Add(lblSeparator2);
            pnlContent.Controls.Add(lnkEula);
            pnlContent.Controls.Add(lblSeparator1);
            pnlContent.Controls.Add(lnkEmail);
            pnlContent.Controls.Add(btnOk);
            pnlContent.Controls.Add(btnWebsite);
            pnlContent.Controls.Add(lblCopyright);
            pnlContent.Controls.Add(lblInfo);
            pnlContent.Controls.Add(lblFramework);
            pnlContent.Controls.Add(lblVersion);
            pnlContent.Controls.Add(lblCaption);
            pnlContent.Location = new Point(5, 34);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(461, 231);
            pnlContent.TabIndex = 1;

            btnOk.BackColor = Color.Transparent;
            btnOk.DecreaseFontSizeAccordingToContent = true;
            btnOk.DialogResult = DialogResult.None;
            btnOk.DisabledFont = null;
            btnOk.DisabledForeColor = Color.Empty;
            btnOk.DisabledIcon = null;
            btnOk.DownFont = null;
            btnOk.DownForeColor = Color.Empty;
            btnOk.DownIcon = null;
            btnOk.HoverFont = null;
            btnOk.HoverForeColor = Color.Empty;
            btnOk.HoverIcon = null;
            btnOk.IconLeft = 0f;
            btnOk.IconTop = 0f;
            btnOk.ImageContainsDisableImage = false;
            btnOk.LeftImage = (Image)resources.GetObject("btnOk.LeftImage");
            btnOk.Location = new Point(266, 137);
            btnOk.MiddleImage = (Image)resources.GetObject("btnOk.MiddleImage");
            btnOk.MinimumFontSize = 7f;
            btnOk.Name = "btnOk";
            btnOk.NormalFont = null;
            btnOk.NormalForeColor = Color.Empty;
            btnOk.NormalIcon = null;
            btnOk.RightImage = (Image)resources.GetObject("btnOk.RightImage");
            btnOk.Size = new Size(100, 32);
            btnOk.TabIndex = 21;
            btnOk.TabStop = false;
            btnOk.Text = "OK";
            btnOk.TextLeft = 0f;
            btnOk.TextTop = 0f;
            btnOk.ThreePartImage = true;
            btnOk.UseIconLeft = false;
            btnOk.UseIconTop = false;
            btnOk.UseTextLeft = false;
            btnOk.UseTextTop = false;
            btnOk.Visible = false;
            btnOk.Click += new EventHandler(btnOk_Click);

            btnWebsite.BackColor = Color.Transparent;
            btnWebsite.DecreaseFontSizeAccordingToContent = true;
            btnWebsite.DialogResult = DialogResult.None;
            btnWebsite.DisabledFont = null;
            btnWebsite.DisabledForeColor = Color.Empty;
            btnWebsite.DisabledIcon = null;
            btnWebsite.DownFont = null;
            btnWebsite.DownForeColor = Color.Empty;
            btnWebsite.DownIcon = null;
            btnWebsite.HoverFont = null;
            btnWebsite.HoverForeColor = Color.Empty;
            btnWebsite.HoverIcon = null;
            btnWebsite.IconLeft = 0f;
            btnWebsite.IconTop = 0f;
            btnWebsite.ImageContainsDisableImage = false;
            btnWebsite.LeftImage = (Image)resources.GetObject("btnWebsite.LeftImage");
            btnWebsite.Location = new Point(353, 185);
            btnWebsite.MiddleImage = (Image)resources.GetObject("btnWebsite.MiddleImage");
            btnWebsite.MinimumFontSize = 7f;
            btnWebsite.Name = "btnWebsite";
            btnWebsite.NormalFont = null;
            btnWebsite.NormalForeColor = Color.Empty;
            btnWebsite.NormalIcon = null;
            btnWebsite.RightImage = (Image)resources.GetObject("btnWebsite.RightImage");
            btnWebsite.Size = new Size(100, 32);
            btnWebsite.TabIndex = 20;
            btnWebsite.TabStop = false;
            btnWebsite.Text = "X";
            btnWebsite.TextLeft = 0f;
            btnWebsite.TextTop = 0f;
            btnWebsite.ThreePartImage = true;
            btnWebsite.UseIconLeft = false;
            btnWebsite.UseIconTop = false;
            btnWebsite.UseTextLeft = false;
            btnWebsite.UseTextTop = false;
            btnWebsite.Click += new EventHandler(btnWebsite_Click);

            lblCopyright.AutoSize = true;
            lblCopyright.Location = new Point(19, 165);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new Size(175, 13);
            lblCopyright.TabIndex = 19;
            lblCopyright.Text = "Design Resource";

            lblInfo.AutoSize = true;
            lblInfo.Location = new Point(19, 82);
            lblInfo.MaximumSize = new Size(400, 0);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(394, 52);
            lblInfo.TabIndex = 18;
            lblInfo.Text = resources.GetString("lblInfo.Text");

            lblFramework.AutoSize = true;
            lblFramework.Location = new Point(19, 55);
            lblFramework.Name = "lblFramework";
            lblFramework.Size = new Size(263, 13);
            lblFramework.TabIndex = 17;
            lblFramework.Text = "Framework version=4.7.2";

            lblVersion.AutoSize = true;
            lblVersion.Location = new Point(19, 32);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(60, 13);
            lblVersion.TabIndex = 16;
            lblVersion.Text = "label3";

            lblCaption.AutoSize = true;
            lblCaption.Location = new Point(19, 17);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(231, 13);
            lblCaption.TabIndex = 15;
            lblCaption.Text = "About Disk Analyzer Pro";

            mainBorder.Dock = DockStyle.Fill;
            mainBorder.Font = new Font("Segoe UI", 8.25f);
            mainBorder.Location = new Point(0, 0);
            mainBorder.Name = "mainBorder";
            mainBorder.Size = new Size(471, 270);
            mainBorder.TabIndex = 0;

            lnkEmail.ActiveLinkColor = Color.Blue;
            lnkEmail.AutoSize = true;
            lnkEmail.Location = new Point(20, 194);
            lnkEmail.Name = "lnkEmail";
            lnkEmail.Size = new Size(48, 13);
            lnkEmail.TabIndex = 22;
            lnkEmail.TabStop = true;
            lnkEmail.Text = "Facebook info";
            lnkEmail.VisitedLinkColor = Color.Blue;
            lnkEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkEmail_LinkClicked);

            lblSeparator1.AlternateFont = null;
            lblSeparator1.AutoSize = true;
            lblSeparator1.ImeMode = ImeMode.NoControl;
            lblSeparator1.Location = new Point(70, 194);
            lblSeparator1.MainFont = null;
            lblSeparator1.Name = "lblSeparator1";
            lblSeparator1.Size = new Size(12, 13);
            lblSeparator1.TabIndex = 81;
            lblSeparator1.Text = "y";

            lblSeparator2.AlternateFont = null;
            lblSeparator2.AutoSize = true;
            lblSeparator2.ImeMode = ImeMode.NoControl;
            lblSeparator2.Location = new Point(125, 194);
            lblSeparator2.MainFont = null;
            lblSeparator2.Name = "lblSeparator2";
            lblSeparator2.Size = new Size(12, 13);
            lblSeparator2.TabIndex = 83;
            lblSeparator2.Text = "y";

            lnkEula.ActiveLinkColor = Color.Blue;
            lnkEula.AutoSize = true;
            lnkEula.Location = new Point(83, 194);
            lnkEula.Name = "lnkEula";
            lnkEula.Size = new Size(35, 13);
            lnkEula.TabIndex = 82;
            lnkEula.TabStop = true;
            lnkEula.Text = "info";
            lnkEula.VisitedLinkColor = Color.Blue;
            lnkEula.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkEula_LinkClicked);

            lblSeparator3.AlternateFont = null;
            lblSeparator3.AutoSize = true;
            lblSeparator3.ImeMode = ImeMode.NoControl;
            lblSeparator3.Location = new Point(217, 194);
            lblSeparator3.MainFont = null;
            lblSeparator3.Name = "EEEcjibxGt";
            lblSeparator3.Size = new Size(12, 13);
            lblSeparator3.TabIndex = 85;
            lblSeparator3.Text = "y";

            lnkPrivacyPolicy.ActiveLinkColor = Color.Blue;
            lnkPrivacyPolicy.AutoSize = true;
            lnkPrivacyPolicy.Location = new Point(140, 194);
            lnkPrivacyPolicy.Name = "lnkPrivacyPolicy";
            lnkPrivacyPolicy.Size = new Size(73, 13);
            lnkPrivacyPolicy.TabIndex = 84;
            lnkPrivacyPolicy.TabStop = true;
            lnkPrivacyPolicy.Text = "Privacy Policy";
            lnkPrivacyPolicy.VisitedLinkColor = Color.Blue;
            lnkPrivacyPolicy.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkPrivacyPolicy_LinkClicked);

            lnkUninstall.ActiveLinkColor = Color.Blue;
            lnkUninstall.AutoSize = true;
            lnkUninstall.Location = new Point(231, 194);
            lnkUninstall.Name = "lnkUninstall";
            lnkUninstall.Size = new Size(98, 13);
            lnkUninstall.TabIndex = 86;
            lnkUninstall.TabStop = true;
            lnkUninstall.Text = "uninstall instructions";
            lnkUninstall.VisitedLinkColor = Color.Blue;
            lnkUninstall.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkUninstall_LinkClicked);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(471, 270);
            Controls.Add(pnlContent);
            Controls.Add(mainBorder);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutDAP";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
            Load += new EventHandler(AboutDAP_Load);
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ((ISupportInitialize)btnOk).EndInit();
            ((ISupportInitialize)btnWebsite).EndInit();
            ResumeLayout(false);
        }
    }
}
