using DiskAnalyzerPro;
using DiskAnalyzerPro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace DiskAnalyzerPro.UserControls
{
	public partial class ucMainBorder : UserControl
	{
		private IContainer components;
		
		public PictureBox picBoxTopLeft;
		
		private ToolStripMenuItem menuItemCheckForUpdates;
		
		private ToolStripSeparator toolStripSeparator1;
		
		private ToolStripMenuItem menuItemRegistration;
		
		private ToolStripSeparator toolStripSeparator2;
		
		private ToolStripMenuItem menuItemAbout;
		
		private ContextMenuStrip contextMenuHeader;
		
		private ToolStripMenuItem menuItemHelp;
		
		private ToolStripSeparator toolStripSeparator4;
		
		public Label lblAppTitle;
		
		public LinkLabel lnkLblHelp;
		
		public Panel pnl_header;
		
		public cMultiResButton btn_close;
		
		public cMultiResButton btnMaximize;
		
		public cMultiResButton btn_minimized;
		
		public LinkLabel lnkddImage;
		
		public PictureBox picBoxTopRight;
		
		public PictureBox picBoxMainLeft;
		
		public Panel pnl_main;
		
		private ToolStripMenuItem menuItemSpare1;
		
		private ToolStripMenuItem menuItemSpare2;
		
		public PictureBox picBoxMainRight;
		
		public LinkLabel linklblSettings;
		
		private PictureBox picBoxBottom;
		
		public PictureBox pictureBox4;
		
		public PictureBox FooterLeftPictureBox;
		
		public PictureBox FooterRightPictureBox;
		
		public ToolStripMenuItem toolStripMenuItemAfterUpdate;
		
		public IntPtr BaseHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DiskAnalyzerPro.UserControls.ucMainBorder));
			toolStripSeparator1 = new ToolStripSeparator();
			toolStripSeparator2 = new ToolStripSeparator();
			contextMenuHeader = new ContextMenuStrip(components);
			menuItemCheckForUpdates = new ToolStripMenuItem();
			menuItemRegistration = new ToolStripMenuItem();
			menuItemAbout = new ToolStripMenuItem();
			menuItemSpare1 = new ToolStripMenuItem();
			menuItemSpare2 = new ToolStripMenuItem();
			toolStripMenuItemAfterUpdate = new ToolStripMenuItem();
			toolStripSeparator4 = new ToolStripSeparator();
			pnl_main = new Panel();
			picBoxBottom = new PictureBox();
			pnl_header = new Panel();
			lblAppTitle = new Label();
			btn_close = new cMultiResButton();
			btnMaximize = new cMultiResButton();
			btn_minimized = new cMultiResButton();
			lnkddImage = new LinkLabel();
			lnkLblHelp = new LinkLabel();
			linklblSettings = new LinkLabel();
			FooterRightPictureBox = new PictureBox();
			FooterLeftPictureBox = new PictureBox();
			pictureBox4 = new PictureBox();
			picBoxMainRight = new PictureBox();
			picBoxMainLeft = new PictureBox();
			picBoxTopRight = new PictureBox();
			picBoxTopLeft = new PictureBox();
			menuItemHelp = new ToolStripMenuItem();
			contextMenuHeader.SuspendLayout();
			pnl_main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(picBoxBottom)).BeginInit();
			pnl_header.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(btn_close)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(btnMaximize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(btn_minimized)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FooterRightPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(FooterLeftPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picBoxMainRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picBoxMainLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picBoxTopRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(picBoxTopLeft)).BeginInit();
			SuspendLayout();
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(167, 6);
			toolStripSeparator1.Visible = false;
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(167, 6);
			contextMenuHeader.Items.AddRange(new ToolStripItem[8]
			{
				menuItemCheckForUpdates,
				menuItemRegistration,
				toolStripSeparator2,
				menuItemAbout,
				menuItemSpare1,
				toolStripSeparator1,
				menuItemSpare2,
				toolStripMenuItemAfterUpdate
			});
			contextMenuHeader.Name = StringTable.StringLookup.GetString(13822);
			contextMenuHeader.Size = new Size(171, 170);
			menuItemCheckForUpdates.Image = DiskAnalyzerPro.Properties.Resources.update_icon;
			menuItemCheckForUpdates.Name = StringTable.StringLookup.GetString(13860);
			menuItemCheckForUpdates.Size = new Size(170, 22);
			menuItemCheckForUpdates.Text = StringTable.StringLookup.GetString(13914);
			menuItemRegistration.Image = DiskAnalyzerPro.Properties.Resources.registration_icon;
			menuItemRegistration.Name = StringTable.StringLookup.GetString(13952);
			menuItemRegistration.Size = new Size(170, 22);
			menuItemRegistration.Text = StringTable.StringLookup.GetString(13998);
			menuItemRegistration.Click += new EventHandler(menuItemRegistration_Click);
			menuItemAbout.Image = DiskAnalyzerPro.Properties.Resources.about_icon;
			menuItemAbout.Name = StringTable.StringLookup.GetString(14026);
			menuItemAbout.Size = new Size(170, 22);
			menuItemAbout.Text = "About";
			menuItemAbout.Click += new EventHandler(menuItemAbout_Click);
			menuItemSpare1.Name = StringTable.StringLookup.GetString(14080);
			menuItemSpare1.Size = new Size(170, 22);
			menuItemSpare1.Text = StringTable.StringLookup.GetString(14140);
			menuItemSpare2.Name = StringTable.StringLookup.GetString(14170);
			menuItemSpare2.Size = new Size(170, 22);
			menuItemSpare2.Text = StringTable.StringLookup.GetString(14216);
			toolStripMenuItemAfterUpdate.Name = "toolStripMenuItemAfterUpdate";
			toolStripMenuItemAfterUpdate.Size = new Size(170, 22);
			toolStripMenuItemAfterUpdate.Text = StringTable.StringLookup.GetString(14288);
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new Size(167, 6);
			pnl_main.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			pnl_main.BackColor = Color.FromArgb(83, 83, 83);
			pnl_main.Controls.Add(picBoxBottom);
			pnl_main.Location = new Point(5, 34);
			pnl_main.Name = "pnl_main";
			pnl_main.Size = new Size(598, 193);
			pnl_main.TabIndex = 25;
			picBoxBottom.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			picBoxBottom.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14378));
			picBoxBottom.Location = new Point(0, 192);
			picBoxBottom.Name = StringTable.StringLookup.GetString(14446);
			picBoxBottom.Size = new Size(598, 5);
			picBoxBottom.TabIndex = 0;
			picBoxBottom.TabStop = false;
			pnl_header.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			pnl_header.BackColor = Color.FromArgb(83, 83, 83);
			pnl_header.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14482));
			pnl_header.Controls.Add(lblAppTitle);
			pnl_header.Controls.Add(btn_close);
			pnl_header.Controls.Add(btnMaximize);
			pnl_header.Controls.Add(btn_minimized);
			pnl_header.Controls.Add(lnkddImage);
			pnl_header.Controls.Add(lnkLblHelp);
			pnl_header.Controls.Add(linklblSettings);
			pnl_header.Location = new Point(5, 0);
			pnl_header.Name = "pnl_header";
			pnl_header.Size = new Size(598, 35);
			pnl_header.TabIndex = 18;
			pnl_header.MouseDown += new MouseEventHandler(pnl_header_MouseDown);
			lblAppTitle.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
			lblAppTitle.BackColor = Color.Transparent;
			lblAppTitle.Font = new Font("Arial", 10f, FontStyle.Bold);
			lblAppTitle.ForeColor = Color.White;
			lblAppTitle.ImageAlign = ContentAlignment.MiddleLeft;
			lblAppTitle.Location = new Point(28, 1);
			lblAppTitle.MinimumSize = new Size(188, 3);
			lblAppTitle.Name = "lblAppTitle";
			lblAppTitle.Size = new Size(291, 33);
			lblAppTitle.TabIndex = 0;
			lblAppTitle.TextAlign = ContentAlignment.MiddleCenter;
			lblAppTitle.MouseDown += new MouseEventHandler(pnl_header_MouseDown);
			btn_close.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btn_close.BackColor = Color.FromArgb(102, 102, 102);
			btn_close.DecreaseFontSizeAccordingToContent = true;
			btn_close.DialogResult = DialogResult.None;
			btn_close.DisabledFont = null;
			btn_close.DisabledForeColor = Color.Empty;
			btn_close.DisabledIcon = null;
			btn_close.DownFont = null;
			btn_close.DownForeColor = Color.Empty;
			btn_close.DownIcon = null;
			btn_close.ErrorImage = null;
			btn_close.HoverFont = null;
			btn_close.HoverForeColor = Color.Empty;
			btn_close.HoverIcon = null;
			btn_close.IconLeft = 0f;
			btn_close.IconTop = 0f;
			btn_close.ImageContainsDisableImage = false;
			btn_close.LeftImage = null;
			btn_close.Location = new Point(568, 0);
			btn_close.Margin = new Padding(0);
			btn_close.MiddleImage = DiskAnalyzerPro.Properties.Resources.close_btn;
			btn_close.MinimumFontSize = 7f;
			btn_close.Name = "btn_close";
			btn_close.NormalFont = null;
			btn_close.NormalForeColor = Color.Empty;
			btn_close.NormalIcon = null;
			btn_close.RightImage = null;
			btn_close.Size = new Size(29, 20);
			btn_close.SizeMode = PictureBoxSizeMode.StretchImage;
			btn_close.TabIndex = 29;
			btn_close.TabStop = false;
			btn_close.TextLeft = 0f;
			btn_close.TextTop = 0f;
			btn_close.ThreePartImage = false;
			btn_close.UseIconLeft = false;
			btn_close.UseIconTop = false;
			btn_close.UseTextLeft = false;
			btn_close.UseTextTop = false;
			btn_close.Click += new EventHandler(btn_close_Click);
			btnMaximize.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnMaximize.BackColor = Color.FromArgb(102, 102, 102);
			btnMaximize.DecreaseFontSizeAccordingToContent = true;
			btnMaximize.DialogResult = DialogResult.None;
			btnMaximize.DisabledFont = null;
			btnMaximize.DisabledForeColor = Color.Empty;
			btnMaximize.DisabledIcon = null;
			btnMaximize.DownFont = null;
			btnMaximize.DownForeColor = Color.Empty;
			btnMaximize.DownIcon = null;
			btnMaximize.ErrorImage = null;
			btnMaximize.HoverFont = null;
			btnMaximize.HoverForeColor = Color.Empty;
			btnMaximize.HoverIcon = null;
			btnMaximize.IconLeft = 0f;
			btnMaximize.IconTop = 0f;
			btnMaximize.ImageContainsDisableImage = false;
			btnMaximize.LeftImage = null;
			btnMaximize.Location = new Point(540, 0);
			btnMaximize.Margin = new Padding(0);
			btnMaximize.MiddleImage = DiskAnalyzerPro.Properties.Resources.max_btn;
			btnMaximize.MinimumFontSize = 7f;
			btnMaximize.Name = "btnMaximize";
			btnMaximize.NormalFont = null;
			btnMaximize.NormalForeColor = Color.Empty;
			btnMaximize.NormalIcon = null;
			btnMaximize.RightImage = null;
			btnMaximize.Size = new Size(29, 20);
			btnMaximize.TabIndex = 28;
			btnMaximize.TabStop = false;
			btnMaximize.TextLeft = 0f;
			btnMaximize.TextTop = 0f;
			btnMaximize.ThreePartImage = false;
			btnMaximize.UseIconLeft = false;
			btnMaximize.UseIconTop = false;
			btnMaximize.UseTextLeft = false;
			btnMaximize.UseTextTop = false;
			btnMaximize.Click += new EventHandler(btnMaximize_Click);
			btn_minimized.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btn_minimized.BackColor = Color.FromArgb(102, 102, 102);
			btn_minimized.DecreaseFontSizeAccordingToContent = true;
			btn_minimized.DialogResult = DialogResult.None;
			btn_minimized.DisabledFont = null;
			btn_minimized.DisabledForeColor = Color.Empty;
			btn_minimized.DisabledIcon = null;
			btn_minimized.DownFont = null;
			btn_minimized.DownForeColor = Color.Empty;
			btn_minimized.DownIcon = null;
			btn_minimized.DownShiftToBottom = 0;
			btn_minimized.DownShiftToRight = 0;
			btn_minimized.HoverFont = null;
			btn_minimized.HoverForeColor = Color.Empty;
			btn_minimized.HoverIcon = null;
			btn_minimized.IconLeft = 0f;
			btn_minimized.IconTop = 0f;
			btn_minimized.ImageContainsDisableImage = false;
			btn_minimized.LeftImage = null;
			btn_minimized.Location = new Point(512, 0);
			btn_minimized.Margin = new Padding(0);
			btn_minimized.MiddleImage = DiskAnalyzerPro.Properties.Resources.mini_btn;
			btn_minimized.MinimumFontSize = 7f;
			btn_minimized.Name = "btn_minimized";
			btn_minimized.NormalFont = null;
			btn_minimized.NormalForeColor = Color.Empty;
			btn_minimized.NormalIcon = null;
			btn_minimized.RightImage = null;
			btn_minimized.Size = new Size(29, 20);
			btn_minimized.TabIndex = 27;
			btn_minimized.TabStop = false;
			btn_minimized.TextLeft = 0f;
			btn_minimized.TextTop = 0f;
			btn_minimized.ThreePartImage = false;
			btn_minimized.UseIconLeft = false;
			btn_minimized.UseIconTop = false;
			btn_minimized.UseTextLeft = false;
			btn_minimized.UseTextTop = false;
			btn_minimized.Click += new EventHandler(btn_minimized_Click);
			lnkddImage.ActiveLinkColor = Color.White;
			lnkddImage.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			lnkddImage.AutoSize = true;
			lnkddImage.BackColor = Color.Transparent;
			lnkddImage.ForeColor = Color.White;
			lnkddImage.Image = DiskAnalyzerPro.Properties.Resources.dropdown_arrow;
			lnkddImage.ImageAlign = ContentAlignment.TopLeft;
			lnkddImage.LinkArea = new LinkArea(0, 12);
			lnkddImage.LinkColor = Color.White;
			lnkddImage.Location = new Point(478, 13);
			lnkddImage.Margin = new Padding(3, 0, 0, 0);
			lnkddImage.Name = "lnkddImage";
			lnkddImage.Size = new Size(14, 18);
			lnkddImage.TabIndex = 14;
			lnkddImage.TabStop = true;
			lnkddImage.Text = ".";
			lnkddImage.TextAlign = ContentAlignment.TopRight;
			lnkddImage.UseCompatibleTextRendering = true;
			lnkddImage.VisitedLinkColor = Color.White;
			lnkddImage.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkddImage_LinkClicked);
			lnkLblHelp.ActiveLinkColor = Color.White;
			lnkLblHelp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			lnkLblHelp.BackColor = Color.Transparent;
			lnkLblHelp.Font = new Font("Arial", 8.25f);
			lnkLblHelp.ForeColor = Color.White;
			lnkLblHelp.Image = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14690));
			lnkLblHelp.ImageAlign = ContentAlignment.MiddleLeft;
			lnkLblHelp.LinkArea = new LinkArea(0, 14);
			lnkLblHelp.LinkBehavior = LinkBehavior.NeverUnderline;
			lnkLblHelp.LinkColor = Color.White;
			lnkLblHelp.Location = new Point(417, 8);
			lnkLblHelp.Margin = new Padding(0);
			lnkLblHelp.Name = "lnkLblHelp";
			lnkLblHelp.Size = new Size(60, 18);
			lnkLblHelp.TabIndex = 13;
			lnkLblHelp.TabStop = true;
			lnkLblHelp.Text = "  Help";
			lnkLblHelp.TextAlign = ContentAlignment.MiddleCenter;
			lnkLblHelp.UseCompatibleTextRendering = true;
			lnkLblHelp.VisitedLinkColor = Color.White;
			lnkLblHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkLblHelp_LinkClicked);
			linklblSettings.ActiveLinkColor = Color.White;
			linklblSettings.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			linklblSettings.BackColor = Color.Transparent;
			linklblSettings.Font = new Font("Arial", 8.25f);
			linklblSettings.ForeColor = Color.White;
			linklblSettings.Image = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14766));
			linklblSettings.ImageAlign = ContentAlignment.MiddleLeft;
			linklblSettings.LinkArea = new LinkArea(0, 15);
			linklblSettings.LinkBehavior = LinkBehavior.NeverUnderline;
			linklblSettings.LinkColor = Color.White;
			linklblSettings.Location = new Point(335, 8);
			linklblSettings.Margin = new Padding(0);
			linklblSettings.MinimumSize = new Size(14, 18);
			linklblSettings.Name = "linklblSettings";
			linklblSettings.Size = new Size(82, 18);
			linklblSettings.TabIndex = 8;
			linklblSettings.TabStop = true;
			linklblSettings.Text = StringTable.StringLookup.GetString(14846);
			linklblSettings.TextAlign = ContentAlignment.MiddleCenter;
			linklblSettings.UseCompatibleTextRendering = true;
			linklblSettings.VisitedLinkColor = Color.White;
			linklblSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(linklblSettings_LinkClicked);
			FooterRightPictureBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			FooterRightPictureBox.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14866));
			FooterRightPictureBox.Cursor = Cursors.SizeNWSE;
			FooterRightPictureBox.Location = new Point(603, 226);
			FooterRightPictureBox.Name = "FooterRightPictureBox";
			FooterRightPictureBox.Size = new Size(5, 5);
			FooterRightPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			FooterRightPictureBox.TabIndex = 23;
			FooterRightPictureBox.TabStop = false;
			FooterRightPictureBox.MouseDown += new MouseEventHandler(ResizeBorder_MouseDown);
			FooterRightPictureBox.MouseMove += new MouseEventHandler(ResizeBorder_MouseMove);
			FooterRightPictureBox.MouseUp += new MouseEventHandler(ResizeBorder_MouseUp);
			FooterLeftPictureBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			FooterLeftPictureBox.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(14990));
			FooterLeftPictureBox.Cursor = Cursors.SizeNESW;
			FooterLeftPictureBox.Location = new Point(0, 226);
			FooterLeftPictureBox.Name = "FooterLeftPictureBox";
			FooterLeftPictureBox.Size = new Size(5, 5);
			FooterLeftPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			FooterLeftPictureBox.TabIndex = 22;
			FooterLeftPictureBox.TabStop = false;
			FooterLeftPictureBox.MouseDown += new MouseEventHandler(ResizeBorder_MouseDown);
			FooterLeftPictureBox.MouseMove += new MouseEventHandler(ResizeBorder_MouseMove);
			FooterLeftPictureBox.MouseUp += new MouseEventHandler(ResizeBorder_MouseUp);
			pictureBox4.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			pictureBox4.BackColor = Color.Transparent;
			pictureBox4.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(15110));
			pictureBox4.Cursor = Cursors.Default;
			pictureBox4.Location = new Point(5, 226);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new Size(600, 5);
			pictureBox4.TabIndex = 21;
			pictureBox4.TabStop = false;
			pictureBox4.MouseDown += new MouseEventHandler(ResizeBorder_MouseDown);
			pictureBox4.MouseMove += new MouseEventHandler(ResizeBorder_MouseMove);
			pictureBox4.MouseUp += new MouseEventHandler(ResizeBorder_MouseUp);
			picBoxMainRight.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			picBoxMainRight.BackColor = Color.Transparent;
			picBoxMainRight.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(15194));
			picBoxMainRight.Cursor = Cursors.Default;
			picBoxMainRight.Location = new Point(603, 35);
			picBoxMainRight.Name = "picBoxMainRight";
			picBoxMainRight.Size = new Size(5, 191);
			picBoxMainRight.TabIndex = 20;
			picBoxMainRight.TabStop = false;
			picBoxMainRight.MouseDown += new MouseEventHandler(ResizeBorder_MouseDown);
			picBoxMainRight.MouseMove += new MouseEventHandler(ResizeBorder_MouseMove);
			picBoxMainRight.MouseUp += new MouseEventHandler(ResizeBorder_MouseUp);
			picBoxMainLeft.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			picBoxMainLeft.BackColor = Color.Transparent;
			picBoxMainLeft.BackgroundImage = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(15294));
			picBoxMainLeft.Cursor = Cursors.Default;
			picBoxMainLeft.Location = new Point(0, 35);
			picBoxMainLeft.Name = "picBoxMainLeft";
			picBoxMainLeft.Size = new Size(5, 191);
			picBoxMainLeft.TabIndex = 19;
			picBoxMainLeft.TabStop = false;
			picBoxMainLeft.MouseDown += new MouseEventHandler(ResizeBorder_MouseDown);
			picBoxMainLeft.MouseMove += new MouseEventHandler(ResizeBorder_MouseMove);
			picBoxMainLeft.MouseUp += new MouseEventHandler(ResizeBorder_MouseUp);
			picBoxTopRight.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			picBoxTopRight.BackColor = Color.FromArgb(35, 35, 35);
			picBoxTopRight.Cursor = Cursors.Default;
			picBoxTopRight.Image = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(15390));
			picBoxTopRight.Location = new Point(603, 0);
			picBoxTopRight.Margin = new Padding(0);
			picBoxTopRight.Name = "picBoxTopRight";
			picBoxTopRight.Size = new Size(5, 35);
			picBoxTopRight.TabIndex = 17;
			picBoxTopRight.TabStop = false;
			picBoxTopLeft.BackColor = Color.FromArgb(35, 35, 35);
			picBoxTopLeft.Cursor = Cursors.Default;
			picBoxTopLeft.Image = (Image)componentResourceManager.GetObject(StringTable.StringLookup.GetString(15466));
			picBoxTopLeft.Location = new Point(0, 0);
			picBoxTopLeft.Name = "picBoxTopLeft";
			picBoxTopLeft.Size = new Size(5, 35);
			picBoxTopLeft.TabIndex = 16;
			picBoxTopLeft.TabStop = false;
			menuItemHelp.Image = DiskAnalyzerPro.Properties.Resources.help_icon;
			menuItemHelp.Name = StringTable.StringLookup.GetString(15538);
			menuItemHelp.Size = new Size(170, 22);
			menuItemHelp.Text = StringTable.StringLookup.GetString(14216);
			menuItemHelp.Click += new EventHandler(menuItemHelp_Click);
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(pnl_main);
			Controls.Add(pnl_header);
			Controls.Add(FooterRightPictureBox);
			Controls.Add(FooterLeftPictureBox);
			Controls.Add(pictureBox4);
			Controls.Add(picBoxMainRight);
			Controls.Add(picBoxMainLeft);
			Controls.Add(picBoxTopRight);
			Controls.Add(picBoxTopLeft);
			Font = new Font(StringTable.StringLookup.GetString(11694), 8.25f);
			Name = "ucMainBorder";
			Size = new Size(608, 231);
			contextMenuHeader.ResumeLayout(false);
			pnl_main.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(picBoxBottom)).EndInit();
			pnl_header.ResumeLayout(false);
			pnl_header.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(btn_close)).EndInit();
			((System.ComponentModel.ISupportInitialize)(btnMaximize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(btn_minimized)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FooterRightPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(FooterLeftPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picBoxMainRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picBoxMainLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picBoxTopRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(picBoxTopLeft)).EndInit();
			ResumeLayout(false);
		}
	}
}
