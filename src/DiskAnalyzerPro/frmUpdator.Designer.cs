namespace DiskAnalyzerPro
{
    partial class frmUpdator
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUpdator));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.lblSubHeading = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbTotalStatus = new System.Windows.Forms.ProgressBar();
            this.btnAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "image0");
            // 
            // lblSubHeading
            // 
            this.lblSubHeading.AutoSize = true;
            this.lblSubHeading.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lblSubHeading.Location = new System.Drawing.Point(12, 21);
            this.lblSubHeading.Name = "lblSubHeading";
            this.lblSubHeading.Size = new System.Drawing.Size(0, 19);
            this.lblSubHeading.TabIndex = 24;
            // 
            // lblProgress
            // 
            this.lblProgress.Location = new System.Drawing.Point(9, 9);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(483, 23);
            this.lblProgress.TabIndex = 33;
            // 
            // pbTotalStatus
            // 
            this.pbTotalStatus.Location = new System.Drawing.Point(12, 35);
            this.pbTotalStatus.Name = "pbTotalStatus";
            this.pbTotalStatus.Size = new System.Drawing.Size(486, 23);
            this.pbTotalStatus.TabIndex = 37;
            // 
            // btnAbort
            // 
            this.btnAbort.Location = new System.Drawing.Point(403, 64);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(95, 23);
            this.btnAbort.TabIndex = 34;
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // frmUpdator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(507, 91);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.pbTotalStatus);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblSubHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmUpdator_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label lblSubHeading;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.ProgressBar pbTotalStatus;
    }
}
