namespace DiskAnalyzerPro
{
    partial class frmStartScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStartScreen));
            this.panelContent = new System.Windows.Forms.Panel();
            this.lnknewRepeat = new System.Windows.Forms.Label();
            this.lnkHints = new System.Windows.Forms.Label();
            this.lnkBigFiles = new System.Windows.Forms.Label();
            this.lnkDuplicateFiles = new System.Windows.Forms.Label();
            this.lnkDirectoryStructure = new System.Windows.Forms.Label();
            this.lnkOldFiles = new System.Windows.Forms.Label();
            this.lnkUnnecessaryFiles = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.pImg = new System.Windows.Forms.PictureBox();
            this.chk_doNotShow = new System.Windows.Forms.CheckBox();
            this.btn_startSearch = new System.Windows.Forms.cMultiResButton();
            this.btn_selectSearchType = new System.Windows.Forms.cMultiResButton();
            this.btn_cancel = new System.Windows.Forms.cMultiResButton();
            this.mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.panelContent.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pImg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_startSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_selectSearchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Controls.Add(this.lnknewRepeat);
            this.panelContent.Controls.Add(this.lnkHints);
            this.panelContent.Controls.Add(this.lnkBigFiles);
            this.panelContent.Controls.Add(this.lnkDuplicateFiles);
            this.panelContent.Controls.Add(this.lnkDirectoryStructure);
            this.panelContent.Controls.Add(this.lnkOldFiles);
            this.panelContent.Controls.Add(this.lnkUnnecessaryFiles);
            this.panelContent.Controls.Add(this.lblHeading);
            this.panelContent.Location = new System.Drawing.Point(5, 34);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(715, 292);
            this.panelContent.TabIndex = 1;
            // 
            // lnknewRepeat
            // 
            this.lnknewRepeat.Location = new System.Drawing.Point(7, 256);
            this.lnknewRepeat.Name = "lnknewRepeat";
            this.lnknewRepeat.Size = new System.Drawing.Size(701, 23);
            this.lnknewRepeat.TabIndex = 34;
            this.lnknewRepeat.Text = "lblnewRepeat";
            this.lnknewRepeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkHints
            // 
            this.lnkHints.AutoSize = true;
            this.lnkHints.Location = new System.Drawing.Point(26, 220);
            this.lnkHints.Name = "lnkHints";
            this.lnkHints.Size = new System.Drawing.Size(35, 13);
            this.lnkHints.TabIndex = 33;
            this.lnkHints.Text = "label3";
            // 
            // lnkBigFiles
            // 
            this.lnkBigFiles.AutoSize = true;
            this.lnkBigFiles.Location = new System.Drawing.Point(26, 188);
            this.lnkBigFiles.Name = "lnkBigFiles";
            this.lnkBigFiles.Size = new System.Drawing.Size(35, 13);
            this.lnkBigFiles.TabIndex = 32;
            this.lnkBigFiles.Text = "label2";
            // 
            // lnkDuplicateFiles
            // 
            this.lnkDuplicateFiles.AutoSize = true;
            this.lnkDuplicateFiles.Location = new System.Drawing.Point(26, 157);
            this.lnkDuplicateFiles.Name = "lnkDuplicateFiles";
            this.lnkDuplicateFiles.Size = new System.Drawing.Size(35, 13);
            this.lnkDuplicateFiles.TabIndex = 31;
            this.lnkDuplicateFiles.Text = "label2";
            // 
            // lnkDirectoryStructure
            // 
            this.lnkDirectoryStructure.AutoSize = true;
            this.lnkDirectoryStructure.Location = new System.Drawing.Point(26, 125);
            this.lnkDirectoryStructure.Name = "lnkDirectoryStructure";
            this.lnkDirectoryStructure.Size = new System.Drawing.Size(35, 13);
            this.lnkDirectoryStructure.TabIndex = 30;
            this.lnkDirectoryStructure.Text = "label2";
            // 
            // lnkOldFiles
            // 
            this.lnkOldFiles.AutoSize = true;
            this.lnkOldFiles.Location = new System.Drawing.Point(26, 94);
            this.lnkOldFiles.Name = "lnkOldFiles";
            this.lnkOldFiles.Size = new System.Drawing.Size(35, 13);
            this.lnkOldFiles.TabIndex = 29;
            this.lnkOldFiles.Text = "label2";
            // 
            // lnkUnnecessaryFiles
            // 
            this.lnkUnnecessaryFiles.AutoSize = true;
            this.lnkUnnecessaryFiles.Location = new System.Drawing.Point(25, 60);
            this.lnkUnnecessaryFiles.Name = "lnkUnnecessaryFiles";
            this.lnkUnnecessaryFiles.Size = new System.Drawing.Size(35, 13);
            this.lnkUnnecessaryFiles.TabIndex = 28;
            this.lnkUnnecessaryFiles.Text = "label1";
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Location = new System.Drawing.Point(26, 18);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(35, 13);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "label1";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.pImg);
            this.panelButtons.Controls.Add(this.chk_doNotShow);
            this.panelButtons.Controls.Add(this.btn_startSearch);
            this.panelButtons.Controls.Add(this.btn_selectSearchType);
            this.panelButtons.Controls.Add(this.btn_cancel);
            this.panelButtons.Location = new System.Drawing.Point(5, 326);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(715, 56);
            this.panelButtons.TabIndex = 2;
            // 
            // pImg
            // 
            this.pImg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pImg.BackgroundImage")));
            this.pImg.Location = new System.Drawing.Point(0, 0);
            this.pImg.Name = "pImg";
            this.pImg.Size = new System.Drawing.Size(715, 1);
            this.pImg.TabIndex = 32;
            this.pImg.TabStop = false;
            // 
            // chk_doNotShow
            // 
            this.chk_doNotShow.AutoSize = true;
            this.chk_doNotShow.Checked = true;
            this.chk_doNotShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_doNotShow.Location = new System.Drawing.Point(9, 18);
            this.chk_doNotShow.Name = "chk_doNotShow";
            this.chk_doNotShow.Size = new System.Drawing.Size(80, 17);
            this.chk_doNotShow.TabIndex = 31;
            this.chk_doNotShow.Text = "checkBox1";
            this.chk_doNotShow.UseVisualStyleBackColor = true;
            this.chk_doNotShow.CheckedChanged += new System.EventHandler(this.chk_doNotShow_CheckedChanged);
            // 
            // btn_startSearch
            // 
            this.btn_startSearch.BackColor = System.Drawing.Color.Transparent;
            this.btn_startSearch.DecreaseFontSizeAccordingToContent = true;
            this.btn_startSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_startSearch.DisabledFont = null;
            this.btn_startSearch.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_startSearch.DisabledIcon = null;
            this.btn_startSearch.DownFont = null;
            this.btn_startSearch.DownForeColor = System.Drawing.Color.Empty;
            this.btn_startSearch.DownIcon = null;
            this.btn_startSearch.HoverFont = null;
            this.btn_startSearch.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_startSearch.HoverIcon = null;
            this.btn_startSearch.IconLeft = 0F;
            this.btn_startSearch.IconTop = 0F;
            this.btn_startSearch.ImageContainsDisableImage = false;
            this.btn_startSearch.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_selectSearchType.LeftImage")));
            this.btn_startSearch.Location = new System.Drawing.Point(369, 12);
            this.btn_startSearch.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_selectSearchType.MiddleImage")));
            this.btn_startSearch.MinimumFontSize = 7F;
            this.btn_startSearch.Name = "btn_selectSearchType";
            this.btn_startSearch.NormalFont = null;
            this.btn_startSearch.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_startSearch.NormalIcon = null;
            this.btn_startSearch.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_selectSearchType.RightImage")));
            this.btn_startSearch.Size = new System.Drawing.Size(100, 32);
            this.btn_startSearch.TabIndex = 30;
            this.btn_startSearch.TabStop = false;
            this.btn_startSearch.Text = "cMultiResButton2";
            this.btn_startSearch.TextLeft = 0F;
            this.btn_startSearch.TextTop = 0F;
            this.btn_startSearch.ThreePartImage = true;
            this.btn_startSearch.UseIconLeft = false;
            this.btn_startSearch.UseIconTop = false;
            this.btn_startSearch.UseTextLeft = false;
            this.btn_startSearch.UseTextTop = false;
            this.btn_startSearch.Click += new System.EventHandler(this.btn_startSearch_Click);
            // 
            // btn_selectSearchType
            // 
            this.btn_selectSearchType.BackColor = System.Drawing.Color.Transparent;
            this.btn_selectSearchType.DecreaseFontSizeAccordingToContent = true;
            this.btn_selectSearchType.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_selectSearchType.DisabledFont = null;
            this.btn_selectSearchType.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_selectSearchType.DisabledIcon = null;
            this.btn_selectSearchType.DownFont = null;
            this.btn_selectSearchType.DownForeColor = System.Drawing.Color.Empty;
            this.btn_selectSearchType.DownIcon = null;
            this.btn_selectSearchType.HoverFont = null;
            this.btn_selectSearchType.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_selectSearchType.HoverIcon = null;
            this.btn_selectSearchType.IconLeft = 0F;
            this.btn_selectSearchType.IconTop = 0F;
            this.btn_selectSearchType.ImageContainsDisableImage = false;
            this.btn_selectSearchType.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_cancel.LeftImage")));
            this.btn_selectSearchType.Location = new System.Drawing.Point(598, 12);
            this.btn_selectSearchType.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_cancel.MiddleImage")));
            this.btn_selectSearchType.MinimumFontSize = 7F;
            this.btn_selectSearchType.Name = "btn_cancel";
            this.btn_selectSearchType.NormalFont = null;
            this.btn_selectSearchType.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_selectSearchType.NormalIcon = null;
            this.btn_selectSearchType.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_cancel.RightImage")));
            this.btn_selectSearchType.Size = new System.Drawing.Size(108, 32);
            this.btn_selectSearchType.TabIndex = 29;
            this.btn_selectSearchType.TabStop = false;
            this.btn_selectSearchType.Text = "cMultiResButton2";
            this.btn_selectSearchType.TextLeft = 0F;
            this.btn_selectSearchType.TextTop = 0F;
            this.btn_selectSearchType.ThreePartImage = true;
            this.btn_selectSearchType.UseIconLeft = false;
            this.btn_selectSearchType.UseIconTop = false;
            this.btn_selectSearchType.UseTextLeft = false;
            this.btn_selectSearchType.UseTextTop = false;
            this.btn_selectSearchType.Click += new System.EventHandler(this.btn_selectSearchType_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_cancel.DecreaseFontSizeAccordingToContent = true;
            this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_cancel.DisabledFont = null;
            this.btn_cancel.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_cancel.DisabledIcon = null;
            this.btn_cancel.DownFont = null;
            this.btn_cancel.DownForeColor = System.Drawing.Color.Empty;
            this.btn_cancel.DownIcon = null;
            this.btn_cancel.HoverFont = null;
            this.btn_cancel.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_cancel.HoverIcon = null;
            this.btn_cancel.IconLeft = 0F;
            this.btn_cancel.IconTop = 0F;
            this.btn_cancel.ImageContainsDisableImage = false;
            this.btn_cancel.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_startSearch.LeftImage")));
            this.btn_cancel.Location = new System.Drawing.Point(484, 12);
            this.btn_cancel.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_startSearch.MiddleImage")));
            this.btn_cancel.MinimumFontSize = 7F;
            this.btn_cancel.Name = "btn_startSearch";
            this.btn_cancel.NormalFont = null;
            this.btn_cancel.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_cancel.NormalIcon = null;
            this.btn_cancel.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_startSearch.RightImage")));
            this.btn_cancel.Size = new System.Drawing.Size(100, 32);
            this.btn_cancel.TabIndex = 28;
            this.btn_cancel.TabStop = false;
            this.btn_cancel.Text = "cMultiResButton1";
            this.btn_cancel.TextLeft = 0F;
            this.btn_cancel.TextTop = 0F;
            this.btn_cancel.ThreePartImage = true;
            this.btn_cancel.UseIconLeft = false;
            this.btn_cancel.UseIconTop = false;
            this.btn_cancel.UseTextLeft = false;
            this.btn_cancel.UseTextTop = false;
            this.btn_cancel.Click += new System.EventHandler(this.lnk_howItWorks_Click);
            // 
            // mainBorder
            // 
            this.mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBorder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.mainBorder.Location = new System.Drawing.Point(0, 0);
            this.mainBorder.Name = "mainBorder";
            this.mainBorder.Size = new System.Drawing.Size(725, 387);
            this.mainBorder.TabIndex = 0;
            // 
            // frmStartScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(725, 387);
            this.ControlBox = false;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.mainBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmStartScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmStartScreen_Load);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pImg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_startSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_selectSearchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_cancel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private UserControls.ucMainBorder mainBorder;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Label lnknewRepeat;
        private System.Windows.Forms.Label lnkHints;
        private System.Windows.Forms.Label lnkBigFiles;
        private System.Windows.Forms.Label lnkDuplicateFiles;
        private System.Windows.Forms.Label lnkDirectoryStructure;
        private System.Windows.Forms.Label lnkOldFiles;
        private System.Windows.Forms.Label lnkUnnecessaryFiles;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.CheckBox chk_doNotShow;
        private System.Windows.Forms.cMultiResButton btn_selectSearchType;
        private System.Windows.Forms.cMultiResButton btn_cancel;
        private System.Windows.Forms.cMultiResButton btn_startSearch;
        private System.Windows.Forms.PictureBox pImg;
    }
}
