namespace DiskAnalyzerPro.Forms
{
    partial class frmProgressBar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgressBar));
            this.pnlBackground = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btn_minimized = new System.Windows.Forms.cMultiResButton();
            this.lblScanProgress = new System.Windows.Forms.Label();
            this.picScanIcon = new System.Windows.Forms.PictureBox();
            this.picTopRight = new System.Windows.Forms.PictureBox();
            this.picTopLeft = new System.Windows.Forms.PictureBox();
            this.picBottomRight = new System.Windows.Forms.PictureBox();
            this.picBottomLeft = new System.Windows.Forms.PictureBox();
            this.pBChildPanel = new System.Windows.Forms.Panel();
            this.btnCancelScan = new System.Windows.Forms.cMultiResButton();
            this.lblFileName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBackground.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScanIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomLeft)).BeginInit();
            this.pBChildPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelScan)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.BackColor = System.Drawing.Color.White;
            this.pnlBackground.Controls.Add(this.pnlHeader);
            this.pnlBackground.Controls.Add(this.picBottomRight);
            this.pnlBackground.Controls.Add(this.picBottomLeft);
            this.pnlBackground.Controls.Add(this.pBChildPanel);
            this.pnlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Size = new System.Drawing.Size(803, 136);
            this.pnlBackground.TabIndex = 1;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(147, 205, 240);
            this.pnlHeader.Controls.Add(this.btn_minimized);
            this.pnlHeader.Controls.Add(this.lblScanProgress);
            this.pnlHeader.Controls.Add(this.picScanIcon);
            this.pnlHeader.Controls.Add(this.picTopRight);
            this.pnlHeader.Controls.Add(this.picTopLeft);
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(803, 35);
            this.pnlHeader.TabIndex = 5;
            // 
            // btn_minimized
            // 
            this.btn_minimized.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_minimized.DecreaseFontSizeAccordingToContent = true;
            this.btn_minimized.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_minimized.DisabledFont = null;
            this.btn_minimized.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_minimized.DisabledIcon = null;
            this.btn_minimized.DownFont = null;
            this.btn_minimized.DownForeColor = System.Drawing.Color.Empty;
            this.btn_minimized.DownIcon = null;
            this.btn_minimized.DownShiftToBottom = 0;
            this.btn_minimized.DownShiftToRight = 0;
            this.btn_minimized.HoverFont = null;
            this.btn_minimized.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_minimized.HoverIcon = null;
            this.btn_minimized.IconLeft = 0F;
            this.btn_minimized.IconTop = 0F;
            this.btn_minimized.ImageContainsDisableImage = false;
            this.btn_minimized.LeftImage = null;
            this.btn_minimized.Location = new System.Drawing.Point(758, 8);
            this.btn_minimized.Margin = new System.Windows.Forms.Padding(0);
            this.btn_minimized.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_minimized.MiddleImage")));
            this.btn_minimized.MinimumFontSize = 7F;
            this.btn_minimized.Name = "btn_minimized";
            this.btn_minimized.NormalFont = null;
            this.btn_minimized.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_minimized.NormalIcon = null;
            this.btn_minimized.RightImage = null;
            this.btn_minimized.Size = new System.Drawing.Size(29, 19);
            this.btn_minimized.TabIndex = 28;
            this.btn_minimized.TabStop = false;
            this.btn_minimized.TextLeft = 0F;
            this.btn_minimized.TextTop = 0F;
            this.btn_minimized.ThreePartImage = false;
            this.btn_minimized.UseIconLeft = false;
            this.btn_minimized.UseIconTop = false;
            this.btn_minimized.UseTextLeft = false;
            this.btn_minimized.UseTextTop = false;
            this.btn_minimized.Click += new System.EventHandler(this.btn_minimized_Click);
            // 
            // lblScanProgress
            // 
            this.lblScanProgress.AutoSize = true;
            this.lblScanProgress.Location = new System.Drawing.Point(39, 10);
            this.lblScanProgress.Name = "lblScanProgress";
            this.lblScanProgress.Size = new System.Drawing.Size(83, 13);
            this.lblScanProgress.TabIndex = 4;
            this.lblScanProgress.Text = string.Empty;
            // 
            // picScanIcon
            // 
            this.picScanIcon.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picScanIcon.BackgroundImage")));
            this.picScanIcon.Location = new System.Drawing.Point(11, 7);
            this.picScanIcon.Name = "picScanIcon";
            this.picScanIcon.Size = new System.Drawing.Size(25, 25);
            this.picScanIcon.TabIndex = 3;
            this.picScanIcon.TabStop = false;
            // 
            // picTopRight
            // 
            this.picTopRight.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.picTopRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTopRight.BackgroundImage")));
            this.picTopRight.Location = new System.Drawing.Point(793, 0);
            this.picTopRight.Name = "picTopRight";
            this.picTopRight.Size = new System.Drawing.Size(10, 10);
            this.picTopRight.TabIndex = 2;
            this.picTopRight.TabStop = false;
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.picTopLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTopLeft.BackgroundImage")));
            this.picTopLeft.Location = new System.Drawing.Point(0, 0);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new System.Drawing.Size(10, 10);
            this.picTopLeft.TabIndex = 0;
            this.picTopLeft.TabStop = false;
            // 
            // picBottomRight
            // 
            this.picBottomRight.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.picBottomRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBottomRight.BackgroundImage")));
            this.picBottomRight.Location = new System.Drawing.Point(793, 128);
            this.picBottomRight.Name = "picBottomRight";
            this.picBottomRight.Size = new System.Drawing.Size(10, 10);
            this.picBottomRight.TabIndex = 3;
            this.picBottomRight.TabStop = false;
            // 
            // picBottomLeft
            // 
            this.picBottomLeft.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.picBottomLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBottomLeft.BackgroundImage")));
            this.picBottomLeft.Location = new System.Drawing.Point(0, 128);
            this.picBottomLeft.Name = "picBottomLeft";
            this.picBottomLeft.Size = new System.Drawing.Size(10, 10);
            this.picBottomLeft.TabIndex = 2;
            this.picBottomLeft.TabStop = false;
            // 
            // pBChildPanel
            // 
            this.pBChildPanel.BackColor = System.Drawing.Color.White;
            this.pBChildPanel.Controls.Add(this.btnCancelScan);
            this.pBChildPanel.Controls.Add(this.lblFileName);
            this.pBChildPanel.Controls.Add(this.label1);
            this.pBChildPanel.Location = new System.Drawing.Point(10, 35);
            this.pBChildPanel.Name = "pBChildPanel";
            this.pBChildPanel.Size = new System.Drawing.Size(786, 94);
            this.pBChildPanel.TabIndex = 4;
            // 
            // btnCancelScan
            // 
            this.btnCancelScan.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelScan.DecreaseFontSizeAccordingToContent = true;
            this.btnCancelScan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancelScan.DisabledFont = null;
            this.btnCancelScan.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnCancelScan.DisabledIcon = null;
            this.btnCancelScan.DownFont = null;
            this.btnCancelScan.DownForeColor = System.Drawing.Color.Empty;
            this.btnCancelScan.DownIcon = null;
            this.btnCancelScan.DownShiftToBottom = 0;
            this.btnCancelScan.DownShiftToRight = 0;
            this.btnCancelScan.HoverFont = null;
            this.btnCancelScan.HoverForeColor = System.Drawing.Color.Empty;
            this.btnCancelScan.HoverIcon = null;
            this.btnCancelScan.IconLeft = 0F;
            this.btnCancelScan.IconTop = 0F;
            this.btnCancelScan.ImageContainsDisableImage = false;
            this.btnCancelScan.LeftImage = ((System.Drawing.Image)(resources.GetObject("btnCancelScan.LeftImage")));
            this.btnCancelScan.Location = new System.Drawing.Point(630, 59);
            this.btnCancelScan.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btnCancelScan.MiddleImage")));
            this.btnCancelScan.MinimumFontSize = 7F;
            this.btnCancelScan.Name = "btnCancelScan";
            this.btnCancelScan.NormalFont = null;
            this.btnCancelScan.NormalForeColor = System.Drawing.Color.Empty;
            this.btnCancelScan.NormalIcon = null;
            this.btnCancelScan.RightImage = ((System.Drawing.Image)(resources.GetObject("btnCancelScan.RightImage")));
            this.btnCancelScan.Size = new System.Drawing.Size(148, 32);
            this.btnCancelScan.TabIndex = 13;
            this.btnCancelScan.TabStop = false;
            this.btnCancelScan.Text = string.Empty;
            this.btnCancelScan.TextLeft = 0F;
            this.btnCancelScan.TextTop = 0F;
            this.btnCancelScan.ThreePartImage = true;
            this.btnCancelScan.UseIconLeft = false;
            this.btnCancelScan.UseIconTop = false;
            this.btnCancelScan.UseTextLeft = false;
            this.btnCancelScan.UseTextTop = false;
            this.btnCancelScan.Click += new System.EventHandler(this.btnCancelScan_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoEllipsis = true;
            this.lblFileName.Location = new System.Drawing.Point(4, 34);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(774, 25);
            this.lblFileName.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(388, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = string.Empty;
            // 
            // frmProgressBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(803, 136);
            this.ControlBox = false;
            this.Controls.Add(this.pnlBackground);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmProgressBar";
            this.Text = string.Empty;
            this.Activated += new System.EventHandler(this.frmProgressBar_Activated);
            this.pnlBackground.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_minimized)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScanIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottomLeft)).EndInit();
            this.pBChildPanel.ResumeLayout(false);
            this.pBChildPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelScan)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlBackground;
        public System.Windows.Forms.Panel pBChildPanel;
        private System.Windows.Forms.PictureBox picBottomRight;
        private System.Windows.Forms.PictureBox picBottomLeft;
        private System.Windows.Forms.PictureBox picTopLeft;
        private System.Windows.Forms.cMultiResButton btnCancelScan;
        public System.Windows.Forms.Label lblFileName;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox picTopRight;
        private System.Windows.Forms.Label lblScanProgress;
        private System.Windows.Forms.PictureBox picScanIcon;
        public System.Windows.Forms.cMultiResButton btn_minimized;
    }
}
