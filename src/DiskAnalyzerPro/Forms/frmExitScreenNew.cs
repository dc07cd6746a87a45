/*
 * Shows a borderless dialog with localized text and three buttons: exit the application, enter a
 * key, or open the purchase link and then go to key entry. The constructor builds the controls,
 * sets an open-form flag in the registry settings, fills in text and fonts, and, when high-DPI
 * scaling is on, rescales the layout by a whole-number factor. The close image and the FormClosed
 * event both reset that flag to 0. Every method except Dispose and InitializeComponent wraps its
 * work in a try block and logs any exception through the global logger instead of rethrowing it.
 */
namespace DiskAnalyzerPro.Forms
{
    using DiskAnalyzerPro.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmExitScreenNew : Form
    {
        /// <summary>
        /// Whole-number multiplier applied to every designer pixel value when the layout is
        /// rescaled for high DPI. Its value of 2 also selects the alternate button, corner and
        /// title images.
        /// </summary>
        private int dpiScale;
        private IContainer components;
        private PictureBox DivLine;
        private Panel pnlBtns;
        private Label lblWeb;
        private Label lblPurchase;
        private Label lblInfo;
        private Label lblChoose;
        private Label lblLicensed;
        private Label lblTrial;
        private Label lblProduct;
        private Label lblUninstall;
        private Label lblThankYou;
        private cMultiResButton btnPurchase;
        private cMultiResButton btnEnterKey;
        private PictureBox bottom_left;
        private PictureBox bottom_right;
        private Panel pnl_top;
        private Panel pnlTitle;
        private PictureBox top_right;
        private PictureBox top_left;
        private Panel pnl_bottom;
        private PictureBox imgTitle;
        private PictureBox imgClose;
        private cMultiResButton btnExit;

        /// <summary>
        /// Adds window-style bits when the window handle is created. One pair of bits is used when
        /// the OS major version is exactly 5, and a single extended-style bit is used on every
        /// other version.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                if (Environment.OSVersion.Version.Major == 5)
                {
                    createParams.Style |= 0x20000;
                    createParams.ClassStyle |= 8;
                    return createParams;
                }
                createParams.ExStyle |= 0x2000000;
                return createParams;
            }
        }

        /// <summary>
        /// InitializeComponent has to run before LoadStrings, setFonts and updateSizeAndLocForDPI,
        /// because it creates the controls they change. Running them earlier would dereference null
        /// fields. Text and fonts are set before rescaling, so the labels keep the designer
        /// locations unless scaling is on.
        /// </summary>
        public frmExitScreenNew()
        {
            // The first assignment of 1 is replaced straight away by the global horizontal DPI
            // factor.
            this.dpiScale = 1;
            this.dpiScale = cGlobalSettings.dpiX;
            this.InitializeComponent();
            Activation.RegistrySettings.SetOpenForms(1);
            this.LoadStrings();
            this.setFonts();
            if (Program.scaleToHighDPI)
            {
                this.updateSizeAndLocForDPI();
            }
        }

        /// <summary>
        /// Multiplies each designer location and size by dpiScale, because AutoScaleMode is None
        /// and WinForms won't scale this form. For example, at dpiScale 2 the client area of 0x245
        /// by 0x16f (581 by 367) becomes 1162 by 734. The label column at x 0x21 (33) moves to 66.
        /// If an exception occurs partway through, the controls already moved stay moved and the
        /// rest keep their designer values.
        /// </summary>
        public void updateSizeAndLocForDPI()
        {
            try
            {
                base.ClientSize = new Size(0x245 * this.dpiScale, 0x16f * this.dpiScale);
                base.BringToFront();
                this.lblWeb.Location = new Point(0x21 * this.dpiScale, 0x115 * this.dpiScale);
                this.lblPurchase.Location = new Point(0x21 * this.dpiScale, 0xfb * this.dpiScale);
                this.lblInfo.Location = new Point(0x21 * this.dpiScale, 0xe2 * this.dpiScale);
                this.lblChoose.Location = new Point(0x21 * this.dpiScale, 0xc9 * this.dpiScale);
                this.lblLicensed.Location = new Point(0x21 * this.dpiScale, 0xb1 * this.dpiScale);
                this.lblTrial.Location = new Point(0x21 * this.dpiScale, 0x98 * this.dpiScale);
                this.lblProduct.Location = new Point(0x21 * this.dpiScale, 0x80 * this.dpiScale);
                this.lblUninstall.Location = new Point(0x21 * this.dpiScale, 0x65 * this.dpiScale);
                this.lblThankYou.Location = new Point(30 * this.dpiScale, 0x45 * this.dpiScale);
                this.btnExit.Location = new Point(0x13 * this.dpiScale, 14 * this.dpiScale);
                this.btnExit.Size = new Size(0x60 * this.dpiScale, 0x21 * this.dpiScale);
                this.btnPurchase.Location = new Point(0x1a8 * this.dpiScale, 14 * this.dpiScale);
                this.btnPurchase.Size = new Size(0x7c * this.dpiScale, 0x21 * this.dpiScale);
                this.btnEnterKey.Location = new Point(0x7f * this.dpiScale, 14 * this.dpiScale);
                this.btnEnterKey.Size = new Size(0x5e * this.dpiScale, 0x21 * this.dpiScale);
                this.pnlBtns.Location = new Point(7 * this.dpiScale, 0);
                this.pnlBtns.Size = new Size(0x237 * this.dpiScale, 0x3d * this.dpiScale);
                this.DivLine.Location = new Point(0, 0x3b * this.dpiScale);
                // The divider's height stays at 1 pixel at every scale. Only its width follows
                // dpiScale.
                this.DivLine.Size = new Size(0x245 * this.dpiScale, 1);
                this.bottom_left.Location = new Point(0, 0);
                this.bottom_left.Size = new Size(8 * this.dpiScale, 0x3d * this.dpiScale);
                this.bottom_right.Location = new Point(0x23d * this.dpiScale, 0);
                this.bottom_right.Size = new Size(8 * this.dpiScale, 0x3d * this.dpiScale);
                this.pnl_top.Location = new Point(0, 0);
                this.pnl_top.Size = new Size(0x245 * this.dpiScale, 0x3b * this.dpiScale);
                this.pnlTitle.Location = new Point(7 * this.dpiScale, this.dpiScale);
                this.pnlTitle.Size = new Size(0x237 * this.dpiScale, 0x3a * this.dpiScale);
                this.imgClose.Location = new Point(0x213 * this.dpiScale, 0x17 * this.dpiScale);
                this.imgClose.Size = new Size(0x10 * this.dpiScale, 12 * this.dpiScale);
                this.imgTitle.Location = new Point(0x10 * this.dpiScale, 13 * this.dpiScale);
                this.imgTitle.Size = new Size(0xff * this.dpiScale, 0x25 * this.dpiScale);
                this.top_right.Location = new Point(0x23d * this.dpiScale, this.dpiScale);
                this.top_right.Size = new Size(8 * this.dpiScale, 0x3a * this.dpiScale);
                this.top_left.Location = new Point(0, this.dpiScale);
                this.top_left.Size = new Size(8 * this.dpiScale, 0x3a * this.dpiScale);
                this.pnl_bottom.Location = new Point(0, 0x132 * this.dpiScale);
                this.pnl_bottom.Size = new Size(0x245 * this.dpiScale, 0x3d * this.dpiScale);
                // Higher-resolution artwork exists only for a factor of exactly 2. Any other
                // factor keeps the designer images and only stretches the controls around them.
                if (this.dpiScale == 2)
                {
                    this.btnEnterKey.LeftImage = Resources.Enter_default_btn_left_2;
                    this.btnEnterKey.RightImage = Resources.Enter_default_btn_right_2;
                    this.btnEnterKey.MiddleImage = Resources.Enter_default_btn_middle_2;
                    this.btnPurchase.LeftImage = Resources.purchase_default_btn_left_2;
                    this.btnPurchase.RightImage = Resources.purchase_default_btn_right_2;
                    this.btnPurchase.MiddleImage = Resources.purchase_default_btn_middle_2;
                    this.btnExit.LeftImage = Resources.stop_btn_bg_left_dpi2;
                    this.btnExit.RightImage = Resources.stop_btn_bg_right_dpi2;
                    this.btnExit.MiddleImage = Resources.stop_btn_bg_middle_dpi2;
                    this.top_left.BackgroundImage = Resources.new_top_left_2;
                    this.top_right.BackgroundImage = Resources.new_top_right_2;
                    this.bottom_left.BackgroundImage = Resources.new_bottom_left_2;
                    this.bottom_right.BackgroundImage = Resources.new_bottom_right_2;
                    this.imgClose.Image = Resources.close_2dpi;
                    this.imgTitle.Image = Resources.dap_title_personal_2dpi;
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(124262), exception, false);
            }
        }

        /// <summary>
        /// Gives the thank-you heading a larger font than the body labels. It sets white button
        /// text, then applies the button font through the main form's helper rather than by
        /// assigning Font directly.
        /// </summary>
        public void setFonts()
        {
            try
            {
                this.lblThankYou.Font = cGlobalSettings.AppFontMoreBiggerRegular;
                this.lblUninstall.Font = cGlobalSettings.AppFontBigRegular;
                this.lblProduct.Font = cGlobalSettings.AppFontBigRegular;
                this.lblTrial.Font = cGlobalSettings.AppFontBigRegular;
                this.lblLicensed.Font = cGlobalSettings.AppFontBigRegular;
                this.lblChoose.Font = cGlobalSettings.AppFontBigRegular;
                this.lblInfo.Font = cGlobalSettings.AppFontBigRegular;
                this.lblPurchase.Font = cGlobalSettings.AppFontBigRegular;
                this.lblWeb.Font = cGlobalSettings.AppFontBigRegular;
                this.btnEnterKey.NormalForeColor = Color.White;
                this.btnExit.NormalForeColor = Color.White;
                this.btnPurchase.NormalForeColor = Color.White;
                Program.oMainReference.setMultiResBtnFont(this.btnEnterKey, cGlobalSettings.AppFontBigRegular);
                Program.oMainReference.setMultiResBtnFont(this.btnExit, cGlobalSettings.AppFontBigRegular);
                Program.oMainReference.setMultiResBtnFont(this.btnPurchase, cGlobalSettings.AppFontBigRegular);
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(124378), exception, false);
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder text with localized strings. Each resource key is
        /// first looked up by a numeric id, then resolved through the resource manager. If one
        /// lookup throws, that label and every later one keep their placeholder text.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                this.lblThankYou.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124476));
                this.lblUninstall.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124530));
                this.lblProduct.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124570));
                this.lblTrial.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124612));
                this.lblLicensed.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124654));
                this.lblChoose.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124696));
                this.lblInfo.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124738));
                this.lblPurchase.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124780));
                this.lblWeb.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124822));
                this.btnExit.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124864));
                this.btnPurchase.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124892));
                this.btnEnterKey.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(124936));
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(124974), exception, false);
            }
        }

        /// <summary>
        /// The close image stands in for the title-bar close button, because the form has no border
        /// or control box. It hands the form to the main form's Progress_Close and then clears the
        /// open-form flag.
        /// </summary>
        private void imgClose_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.Progress_Close(this);
                Activation.RegistrySettings.SetOpenForms(0);
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(125066), exception, false);
            }
        }

        /// <summary>
        /// Releases the main form's global state before Application.Exit, so the release runs while
        /// the forms still exist.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.ReleaseGlobalVariables();
                Application.Exit();
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(125168), exception, false);
            }
        }

        /// <summary>
        /// Closes this dialog before showing the key-entry dialog, so the two are never on screen
        /// together.
        /// </summary>
        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.Progress_Close(this);
                Program.oMainReference.DisplayEnterKeyDialog();
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(125266), exception, false);
            }
        }

        /// <summary>
        /// Opens the purchase URL with Process.Start and then follows the same close-and-enter-key
        /// path as btnEnterKey. All three calls share one try block, so if starting the URL throws,
        /// the dialog stays open and no key dialog appears.
        /// </summary>
        private void btnPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(cGlobalSettings.BuyNowURL);
                Program.oMainReference.Progress_Close(this);
                Program.oMainReference.DisplayEnterKeyDialog();
            }
            catch (Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(125372), exception, false);
            }
        }

        /// <summary>
        /// Clears the open-form flag however the form closes. This also covers closes that don't
        /// come from imgClose_Click.
        /// </summary>
        private void frmExitScreenNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Activation.RegistrySettings.SetOpenForms(0);
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose() and the container
        /// exists. The base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree while layout is suspended on every panel and the form. The top
        /// panel is docked to the top and holds the title panel, with the title and close images,
        /// plus two corner images. The bottom panel is docked to the bottom and holds two corner
        /// images and the button panel with the three buttons. The labels and divider sit directly
        /// on the form. The click and FormClosed handlers are wired here, and the images come from
        /// the form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmExitScreenNew));
            this.DivLine = new PictureBox();
            this.pnlBtns = new Panel();
            this.btnPurchase = new cMultiResButton();
            this.btnEnterKey = new cMultiResButton();
            this.lblWeb = new Label();
            this.lblPurchase = new Label();
            this.lblInfo = new Label();
            this.lblChoose = new Label();
            this.lblLicensed = new Label();
            this.lblTrial = new Label();
            this.lblProduct = new Label();
            this.lblUninstall = new Label();
            this.lblThankYou = new Label();
            this.bottom_left = new PictureBox();
            this.bottom_right = new PictureBox();
            this.pnl_top = new Panel();
            this.pnlTitle = new Panel();
            this.imgClose = new PictureBox();
            this.imgTitle = new PictureBox();
            this.top_right = new PictureBox();
            this.top_left = new PictureBox();
            this.pnl_bottom = new Panel();
            this.btnExit = new cMultiResButton();
            ((ISupportInitialize) this.DivLine).BeginInit();
            this.pnlBtns.SuspendLayout();
            ((ISupportInitialize) this.btnPurchase).BeginInit();
            ((ISupportInitialize) this.btnEnterKey).BeginInit();
            ((ISupportInitialize) this.bottom_left).BeginInit();
            ((ISupportInitialize) this.bottom_right).BeginInit();
            this.pnl_top.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((ISupportInitialize) this.imgClose).BeginInit();
            ((ISupportInitialize) this.imgTitle).BeginInit();
            ((ISupportInitialize) this.top_right).BeginInit();
            ((ISupportInitialize) this.top_left).BeginInit();
            this.pnl_bottom.SuspendLayout();
            ((ISupportInitialize) this.btnExit).BeginInit();
            base.SuspendLayout();
            this.DivLine.BackgroundImage = (Image) manager.GetObject("DivLine.Image");
            this.DivLine.Location = new Point(0, 0x3b);
            this.DivLine.Name = "DivLine";
            this.DivLine.Size = new Size(0x245, 1);
            this.DivLine.TabIndex = 0x21;
            this.DivLine.TabStop = false;
            this.pnlBtns.Anchor = AnchorStyles.Bottom | AnchorStyles.Top;
            this.pnlBtns.BackColor = Color.White;
            this.pnlBtns.Controls.Add(this.btnExit);
            this.pnlBtns.Controls.Add(this.btnPurchase);
            this.pnlBtns.Controls.Add(this.btnEnterKey);
            this.pnlBtns.Location = new Point(7, 0);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new Size(0x237, 0x3d);
            this.pnlBtns.TabIndex = 0x22;
            this.btnPurchase.BackColor = Color.Transparent;
            this.btnPurchase.DecreaseFontSizeAccordingToContent = true;
            this.btnPurchase.DialogResult = DialogResult.None;
            this.btnPurchase.DisabledFont = null;
            this.btnPurchase.DisabledForeColor = Color.Empty;
            this.btnPurchase.DisabledIcon = null;
            this.btnPurchase.DownFont = null;
            this.btnPurchase.DownForeColor = Color.Empty;
            this.btnPurchase.DownIcon = null;
            this.btnPurchase.DownShiftToBottom = 0;
            this.btnPurchase.DownShiftToRight = 0;
            this.btnPurchase.HoverFont = null;
            this.btnPurchase.HoverForeColor = Color.Empty;
            this.btnPurchase.HoverIcon = null;
            this.btnPurchase.IconLeft = 0f;
            this.btnPurchase.IconTop = 0f;
            this.btnPurchase.ImageContainsDisableImage = false;
            this.btnPurchase.LeftImage = (Image) manager.GetObject("btnPurchase.LeftImage");
            this.btnPurchase.Location = new Point(0x1a8, 14);
            this.btnPurchase.MiddleImage = (Image) manager.GetObject("btnPurchase.MiddleImage");
            this.btnPurchase.MinimumFontSize = 7f;
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.NormalFont = null;
            this.btnPurchase.NormalForeColor = Color.Empty;
            this.btnPurchase.NormalIcon = null;
            this.btnPurchase.RightImage = (Image) manager.GetObject("btnPurchase.RightImage");
            this.btnPurchase.Size = new Size(0x7c, 0x21);
            this.btnPurchase.TabIndex = 0x25;
            this.btnPurchase.TabStop = false;
            this.btnPurchase.Text = "Purchase";
            this.btnPurchase.TextLeft = 0f;
            this.btnPurchase.TextTop = 0f;
            this.btnPurchase.ThreePartImage = true;
            this.btnPurchase.UseIconLeft = false;
            this.btnPurchase.UseIconTop = false;
            this.btnPurchase.UseTextLeft = false;
            this.btnPurchase.UseTextTop = false;
            this.btnPurchase.Click += new EventHandler(this.btnPurchase_Click);
            this.btnEnterKey.BackColor = Color.Transparent;
            this.btnEnterKey.DecreaseFontSizeAccordingToContent = true;
            this.btnEnterKey.DialogResult = DialogResult.None;
            this.btnEnterKey.DisabledFont = null;
            this.btnEnterKey.DisabledForeColor = Color.Empty;
            this.btnEnterKey.DisabledIcon = null;
            this.btnEnterKey.DownFont = null;
            this.btnEnterKey.DownForeColor = Color.Empty;
            this.btnEnterKey.DownIcon = null;
            this.btnEnterKey.DownShiftToBottom = 0;
            this.btnEnterKey.DownShiftToRight = 0;
            this.btnEnterKey.HoverFont = null;
            this.btnEnterKey.HoverForeColor = Color.Empty;
            this.btnEnterKey.HoverIcon = null;
            this.btnEnterKey.IconLeft = 0f;
            this.btnEnterKey.IconTop = 0f;
            this.btnEnterKey.ImageContainsDisableImage = false;
            this.btnEnterKey.LeftImage = (Image) manager.GetObject("btnEnterKey.LeftImage");
            this.btnEnterKey.Location = new Point(0x7f, 14);
            this.btnEnterKey.MiddleImage = (Image) manager.GetObject("btnEnterKey.MiddleImage");
            this.btnEnterKey.MinimumFontSize = 7f;
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.NormalFont = null;
            this.btnEnterKey.NormalForeColor = Color.Empty;
            this.btnEnterKey.NormalIcon = null;
            this.btnEnterKey.RightImage = (Image) manager.GetObject("btnEnterKey.RightImage");
            this.btnEnterKey.Size = new Size(0x5e, 0x21);
            this.btnEnterKey.TabIndex = 0x24;
            this.btnEnterKey.TabStop = false;
            this.btnEnterKey.Text = "Enter Key";
            this.btnEnterKey.TextLeft = 0f;
            this.btnEnterKey.TextTop = 0f;
            this.btnEnterKey.ThreePartImage = true;
            this.btnEnterKey.UseIconLeft = false;
            this.btnEnterKey.UseIconTop = false;
            this.btnEnterKey.UseTextLeft = false;
            this.btnEnterKey.UseTextTop = false;
            this.btnEnterKey.Click += new EventHandler(this.btnEnterKey_Click);
            this.lblWeb.AutoSize = true;
            this.lblWeb.Location = new Point(0x21, 0x115);
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Size = new Size(0x23, 13);
            this.lblWeb.TabIndex = 0x2b;
            this.lblWeb.Text = "Web : ";
            this.lblPurchase.AutoSize = true;
            this.lblPurchase.Location = new Point(0x21, 0xfb);
            this.lblPurchase.Name = "lblPurchase";
            this.lblPurchase.Size = new Size(0x23, 13);
            this.lblPurchase.TabIndex = 0x2a;
            this.lblPurchase.Text = "- info :";
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(0x21, 0xe2);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(0x23, 13);
            this.lblInfo.TabIndex = 0x29;
            this.lblInfo.Text = "- info :";
            this.lblChoose.AutoSize = true;
            this.lblChoose.Location = new Point(0x21, 0xc9);
            this.lblChoose.Name = "lblChoose";
            this.lblChoose.Size = new System.Drawing.Size(35, 13);
            this.lblChoose.TabIndex = 0x28;
            this.lblChoose.Text = "to run the";
            this.lblLicensed.AutoSize = true;
            this.lblLicensed.Location = new Point(0x21, 0xb1);
            this.lblLicensed.Name = "lblLicensed";
            this.lblLicensed.Size = new System.Drawing.Size(35, 13);
            this.lblLicensed.TabIndex = 0x27;
            this.lblLicensed.Text = "as a";
            this.lblTrial.AutoSize = true;
            this.lblTrial.Location = new Point(0x21, 0x98);
            this.lblTrial.Name = "lblTrial";
            this.lblTrial.Size = new System.Drawing.Size(35, 13);
            this.lblTrial.TabIndex = 0x26;
            this.lblTrial.Text = "as free";
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new Point(0x21, 0x80);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(35, 13);
            this.lblProduct.TabIndex = 0x25;
            this.lblProduct.Text = "Product";
            this.lblUninstall.AutoSize = true;
            this.lblUninstall.Location = new Point(0x21, 0x65);
            this.lblUninstall.Name = "lblUninstall";
            this.lblUninstall.Size = new System.Drawing.Size(35, 13);
            this.lblUninstall.TabIndex = 0x24;
            this.lblUninstall.Text = "Product";
            this.lblThankYou.AutoSize = true;
            this.lblThankYou.ForeColor = Color.FromArgb(0xa8, 0, 0x1a);
            this.lblThankYou.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblThankYou.Location = new Point(30, 0x45);
            this.lblThankYou.Name = "lblThankYou";
            this.lblThankYou.Size = new System.Drawing.Size(35, 13);
            this.lblThankYou.TabIndex = 0x23;
            this.lblThankYou.Text = "Product";
            this.bottom_left.BackColor = Color.Transparent;
            this.bottom_left.BackgroundImage = (Image) manager.GetObject("bottom_left.BackgroundImage");
            this.bottom_left.Location = new Point(0, 0);
            this.bottom_left.Name = "bottom_left";
            this.bottom_left.Size = new Size(8, 0x3d);
            this.bottom_left.TabIndex = 0x2e;
            this.bottom_left.TabStop = false;
            this.bottom_right.BackColor = Color.Transparent;
            this.bottom_right.BackgroundImage = (Image) manager.GetObject("bottom_right.BackgroundImage");
            this.bottom_right.Location = new Point(0x23d, 0);
            this.bottom_right.Name = "bottom_right";
            this.bottom_right.Size = new Size(8, 0x3d);
            this.bottom_right.TabIndex = 0x2f;
            this.bottom_right.TabStop = false;
            this.pnl_top.BackColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.pnl_top.Controls.Add(this.pnlTitle);
            this.pnl_top.Controls.Add(this.top_right);
            this.pnl_top.Controls.Add(this.top_left);
            this.pnl_top.Dock = DockStyle.Top;
            this.pnl_top.Location = new Point(0, 0);
            this.pnl_top.Name = "pnl_top";
            this.pnl_top.Size = new Size(0x245, 0x3b);
            this.pnl_top.TabIndex = 0x30;
            this.pnlTitle.BackColor = Color.White;
            this.pnlTitle.Controls.Add(this.imgClose);
            this.pnlTitle.Controls.Add(this.imgTitle);
            this.pnlTitle.Location = new Point(7, 1);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(0x237, 0x3a);
            this.pnlTitle.TabIndex = 0x2f;
            this.imgClose.Cursor = Cursors.Hand;
            this.imgClose.Image = (Image) manager.GetObject("imgClose.Image");
            this.imgClose.Location = new Point(0x213, 0x17);
            this.imgClose.Name = "imgClose";
            this.imgClose.Size = new Size(0x10, 12);
            this.imgClose.TabIndex = 1;
            this.imgClose.TabStop = false;
            this.imgClose.Click += new EventHandler(this.imgClose_Click);
            this.imgTitle.Image = (Image) manager.GetObject("imgTitle.Image");
            this.imgTitle.Location = new Point(0x10, 13);
            this.imgTitle.Name = "imgTitle";
            this.imgTitle.Size = new Size(0xff, 0x25);
            this.imgTitle.TabIndex = 0;
            this.imgTitle.TabStop = false;
            this.top_right.BackColor = Color.Transparent;
            this.top_right.BackgroundImage = (Image) manager.GetObject("top_right.BackgroundImage");
            this.top_right.BackgroundImageLayout = ImageLayout.None;
            this.top_right.Location = new Point(0x23d, 1);
            this.top_right.Name = "top_right";
            this.top_right.Size = new Size(8, 0x3a);
            this.top_right.TabIndex = 0x2e;
            this.top_right.TabStop = false;
            this.top_left.BackColor = Color.Transparent;
            this.top_left.BackgroundImage = (Image) manager.GetObject("top_left.BackgroundImage");
            this.top_left.BackgroundImageLayout = ImageLayout.None;
            this.top_left.Location = new Point(0, 1);
            this.top_left.Name = "top_left";
            this.top_left.Size = new Size(8, 0x3a);
            this.top_left.TabIndex = 0x2d;
            this.top_left.TabStop = false;
            this.pnl_bottom.BackColor = Color.FromArgb(0x66, 0x66, 0x66);
            this.pnl_bottom.Controls.Add(this.bottom_left);
            this.pnl_bottom.Controls.Add(this.bottom_right);
            this.pnl_bottom.Controls.Add(this.pnlBtns);
            this.pnl_bottom.Dock = DockStyle.Bottom;
            this.pnl_bottom.Location = new Point(0, 0x132);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new Size(0x245, 0x3d);
            this.pnl_bottom.TabIndex = 0x31;
            this.btnExit.BackColor = Color.Transparent;
            this.btnExit.DecreaseFontSizeAccordingToContent = true;
            this.btnExit.DialogResult = DialogResult.None;
            this.btnExit.DisabledFont = null;
            this.btnExit.DisabledForeColor = Color.Empty;
            this.btnExit.DisabledIcon = null;
            this.btnExit.DownFont = null;
            this.btnExit.DownForeColor = Color.Empty;
            this.btnExit.DownIcon = null;
            this.btnExit.DownShiftToBottom = 0;
            this.btnExit.DownShiftToRight = 0;
            this.btnExit.HoverFont = null;
            this.btnExit.HoverForeColor = Color.Empty;
            this.btnExit.HoverIcon = null;
            this.btnExit.IconLeft = 0f;
            this.btnExit.IconTop = 0f;
            this.btnExit.ImageContainsDisableImage = false;
            this.btnExit.LeftImage = (Image) manager.GetObject("btnExit.LeftImage");
            this.btnExit.Location = new Point(0x13, 14);
            this.btnExit.MiddleImage = (Image) manager.GetObject("btnExit.MiddleImage");
            this.btnExit.MinimumFontSize = 7f;
            this.btnExit.Name = "btnExit";
            this.btnExit.NormalFont = null;
            this.btnExit.NormalForeColor = Color.Empty;
            this.btnExit.NormalIcon = null;
            this.btnExit.RightImage = (Image) manager.GetObject("btnExit.RightImage");
            this.btnExit.Size = new Size(0x5e, 0x21);
            this.btnExit.TabIndex = 0x27;
            this.btnExit.TabStop = false;
            this.btnExit.Text = "Exit";
            this.btnExit.TextLeft = 0f;
            this.btnExit.TextTop = 0f;
            this.btnExit.ThreePartImage = true;
            this.btnExit.UseIconLeft = false;
            this.btnExit.UseIconTop = false;
            this.btnExit.UseTextLeft = false;
            this.btnExit.UseTextTop = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xef, 0xf3, 0xf4);
            base.ClientSize = new Size(0x245, 0x16f);
            base.ControlBox = false;
            base.Controls.Add(this.pnl_bottom);
            base.Controls.Add(this.pnl_top);
            base.Controls.Add(this.lblWeb);
            base.Controls.Add(this.lblPurchase);
            base.Controls.Add(this.lblInfo);
            base.Controls.Add(this.lblChoose);
            base.Controls.Add(this.lblLicensed);
            base.Controls.Add(this.lblTrial);
            base.Controls.Add(this.lblProduct);
            base.Controls.Add(this.lblUninstall);
            base.Controls.Add(this.lblThankYou);
            base.Controls.Add(this.DivLine);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmExitKey";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmExitKey";
            base.FormClosed += new FormClosedEventHandler(this.frmExitScreenNew_FormClosed);
            ((ISupportInitialize) this.DivLine).EndInit();
            this.pnlBtns.ResumeLayout(false);
            ((ISupportInitialize) this.btnPurchase).EndInit();
            ((ISupportInitialize) this.btnEnterKey).EndInit();
            ((ISupportInitialize) this.bottom_left).EndInit();
            ((ISupportInitialize) this.bottom_right).EndInit();
            this.pnl_top.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            ((ISupportInitialize) this.imgClose).EndInit();
            ((ISupportInitialize) this.imgTitle).EndInit();
            ((ISupportInitialize) this.top_right).EndInit();
            ((ISupportInitialize) this.top_left).EndInit();
            this.pnl_bottom.ResumeLayout(false);
            ((ISupportInitialize) this.btnExit).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
