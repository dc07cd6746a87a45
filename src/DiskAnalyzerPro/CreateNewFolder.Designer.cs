namespace DiskAnalyzerPro
{
    partial class CreateNewFolder
    {
        private System.ComponentModel.IContainer components = null;
        private DiskAnalyzerPro.UserControls.ucMainBorder ucMainBorder1;
        private System.Windows.Forms.Panel pnlCreateNewFolder;
        private System.Windows.Forms.TextBox txbFolderName;
        private System.Windows.Forms.Label lblEnterFolderName;
        private System.Windows.Forms.cMultiResButton btnOk;
        private System.Windows.Forms.cMultiResButton btnCancel;
        private System.Windows.Forms.PictureBox pbFolderIcon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewFolder));
            this.pnlCreateNewFolder = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.cMultiResButton();
            this.btnCancel = new System.Windows.Forms.cMultiResButton();
            this.txbFolderName = new System.Windows.Forms.TextBox();
            this.lblEnterFolderName = new System.Windows.Forms.Label();
            this.pbFolderIcon = new System.Windows.Forms.PictureBox();
            this.ucMainBorder1 = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.pnlCreateNewFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFolderIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCreateNewFolder
            // 
            this.pnlCreateNewFolder.BackColor = System.Drawing.Color.White;
            this.pnlCreateNewFolder.Controls.Add(this.btnOk);
            this.pnlCreateNewFolder.Controls.Add(this.btnCancel);
            this.pnlCreateNewFolder.Controls.Add(this.txbFolderName);
            this.pnlCreateNewFolder.Controls.Add(this.lblEnterFolderName);
            this.pnlCreateNewFolder.Location = new System.Drawing.Point(5, 34);
            this.pnlCreateNewFolder.Name = "pnlCreateNewFolder";
            this.pnlCreateNewFolder.Size = new System.Drawing.Size(290, 89);
            this.pnlCreateNewFolder.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DecreaseFontSizeAccordingToContent = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.DisabledFont = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnOk.DisabledIcon = null;
            this.btnOk.DownFont = null;
            this.btnOk.DownForeColor = System.Drawing.Color.Empty;
            this.btnOk.DownIcon = null;
            this.btnOk.HoverFont = null;
            this.btnOk.HoverForeColor = System.Drawing.Color.Empty;
            this.btnOk.HoverIcon = null;
            this.btnOk.IconLeft = 0F;
            this.btnOk.IconTop = 0F;
            this.btnOk.ImageContainsDisableImage = false;
            this.btnOk.LeftImage = ((System.Drawing.Image)(resources.GetObject("btnOk.LeftImage")));
            this.btnOk.Location = new System.Drawing.Point(225, 50);
            this.btnOk.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btnOk.MiddleImage")));
            this.btnOk.MinimumFontSize = 7F;
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalFont = null;
            this.btnOk.NormalForeColor = System.Drawing.Color.Empty;
            this.btnOk.NormalIcon = null;
            this.btnOk.RightImage = ((System.Drawing.Image)(resources.GetObject("btnOk.RightImage")));
            this.btnOk.Size = new System.Drawing.Size(58, 32);
            this.btnOk.TabIndex = 16;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "btnOk";
            this.btnOk.TextLeft = 0F;
            this.btnOk.TextTop = 0F;
            this.btnOk.ThreePartImage = true;
            this.btnOk.UseIconLeft = false;
            this.btnOk.UseIconTop = false;
            this.btnOk.UseTextLeft = false;
            this.btnOk.UseTextTop = false;
            this.btnOk.Click += new System.EventHandler(this.OkClicked);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DecreaseFontSizeAccordingToContent = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DisabledFont = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnCancel.DisabledIcon = null;
            this.btnCancel.DownFont = null;
            this.btnCancel.DownForeColor = System.Drawing.Color.Empty;
            this.btnCancel.DownIcon = null;
            this.btnCancel.HoverFont = null;
            this.btnCancel.HoverForeColor = System.Drawing.Color.Empty;
            this.btnCancel.HoverIcon = null;
            this.btnCancel.IconLeft = 0F;
            this.btnCancel.IconTop = 0F;
            this.btnCancel.ImageContainsDisableImage = false;
            this.btnCancel.LeftImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.LeftImage")));
            this.btnCancel.Location = new System.Drawing.Point(150, 50);
            this.btnCancel.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.MiddleImage")));
            this.btnCancel.MinimumFontSize = 7F;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalFont = null;
            this.btnCancel.NormalForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NormalIcon = null;
            this.btnCancel.RightImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.RightImage")));
            this.btnCancel.Size = new System.Drawing.Size(66, 32);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextLeft = 0F;
            this.btnCancel.TextTop = 0F;
            this.btnCancel.ThreePartImage = true;
            this.btnCancel.UseIconLeft = false;
            this.btnCancel.UseIconTop = false;
            this.btnCancel.UseTextLeft = false;
            this.btnCancel.UseTextTop = false;
            this.btnCancel.Click += new System.EventHandler(this.CancelClicked);
            // 
            // txbFolderName
            // 
            this.txbFolderName.Location = new System.Drawing.Point(100, 14);
            this.txbFolderName.Name = "txbFolderName";
            this.txbFolderName.Size = new System.Drawing.Size(173, 20);
            this.txbFolderName.TabIndex = 2;
            // 
            // lblEnterFolderName
            // 
            this.lblEnterFolderName.AutoSize = true;
            this.lblEnterFolderName.Location = new System.Drawing.Point(8, 17);
            this.lblEnterFolderName.Name = "lblEnterFolderName";
            this.lblEnterFolderName.Size = new System.Drawing.Size(67, 13);
            this.lblEnterFolderName.TabIndex = 1;
            this.lblEnterFolderName.Text = "Folder name";
            // 
            // pbFolderIcon
            // 
            this.pbFolderIcon.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.pbFolderIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbFolderIcon.Image")));
            this.pbFolderIcon.Location = new System.Drawing.Point(5, 5);
            this.pbFolderIcon.Name = "pbFolderIcon";
            this.pbFolderIcon.Size = new System.Drawing.Size(24, 24);
            this.pbFolderIcon.TabIndex = 19;
            this.pbFolderIcon.TabStop = false;
            // 
            // ucMainBorder1
            // 
            this.ucMainBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMainBorder1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ucMainBorder1.Location = new System.Drawing.Point(0, 0);
            this.ucMainBorder1.Name = "ucMainBorder1";
            this.ucMainBorder1.Size = new System.Drawing.Size(300, 128);
            this.ucMainBorder1.TabIndex = 0;
            // 
            // CreateNewFolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 128);
            this.Controls.Add(this.pbFolderIcon);
            this.Controls.Add(this.pnlCreateNewFolder);
            this.Controls.Add(this.ucMainBorder1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateNewFolder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Folder";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Formclosed);
            this.Load += new System.EventHandler(this.TheForm_Load);
            this.pnlCreateNewFolder.ResumeLayout(false);
            this.pnlCreateNewFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFolderIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
