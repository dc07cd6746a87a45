/*
 * Builds a borderless 470x290 window, hidden from the taskbar and centered on its parent, that
 * shows a static progress-bar image, the app icon and "Downloading bundled software... Please
 * Wait" labels. It has no logic beyond creating these controls, and callers can change the public
 * labels and icon.
 */
using DiskAnalyzerPro.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace DiskAnalyzerPro.Forms
{
	public class OfferDownloadProgress : Form
	{
		private PictureBox PicProgress;

		public Label lblDownloading;

		public Label lblPleaseWait;

		private PictureBox PictureBox2;

		public PictureBox PicAppIcon;

		public Label lblAppName;

		private System.ComponentModel.IContainer components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OfferDownloadProgress()
		{
			InitializeComponent();
		}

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
			PicProgress = new PictureBox();
			lblDownloading = new Label();
			lblPleaseWait = new Label();
			PictureBox2 = new PictureBox();
			PicAppIcon = new PictureBox();
			lblAppName = new Label();
			((System.ComponentModel.ISupportInitialize)PicProgress).BeginInit();
			((System.ComponentModel.ISupportInitialize)PictureBox2).BeginInit();
			((System.ComponentModel.ISupportInitialize)PicAppIcon).BeginInit();
			SuspendLayout();
			PicProgress.Image = Resources.progress_bar;
			PicProgress.Location = new Point(58, 166);
			PicProgress.Name = "PicProgress";
			PicProgress.Size = new Size(350, 8);
			PicProgress.TabIndex = 0;
			PicProgress.TabStop = false;

			lblDownloading.AutoSize = true;
			lblDownloading.Font = new Font("ProximaNova", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblDownloading.ForeColor = Color.FromArgb(83, 83, 83);
			lblDownloading.Location = new Point(48, 187);
			lblDownloading.Name = "lblDownloading";
			lblDownloading.Size = new Size(182, 19);
			lblDownloading.TabIndex = 1;
			lblDownloading.Text = "Downloading bundled software...";
			lblDownloading.TextAlign = ContentAlignment.MiddleCenter;
			lblPleaseWait.AutoSize = true;
			lblPleaseWait.Font = new Font("ProximaNova", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPleaseWait.ForeColor = Color.FromArgb(17, 17, 17);
			lblPleaseWait.Location = new Point(190, 217);
			lblPleaseWait.Name = "lblPleaseWait";
			lblPleaseWait.Size = new Size(88, 19);
			lblPleaseWait.TabIndex = 2;
			lblPleaseWait.Text = "Please Wait";
			lblPleaseWait.TextAlign = ContentAlignment.MiddleCenter;
			PictureBox2.Image = Resources.bg_icon;
			PictureBox2.Location = new Point(0, 0);
			PictureBox2.Name = "PictureBox2";
			PictureBox2.Size = new Size(163, 160);
			PictureBox2.TabIndex = 3;
			PictureBox2.TabStop = false;
			PicAppIcon.Image = Resources.aip_icon;
			PicAppIcon.Location = new Point(182, 52);
			PicAppIcon.Name = "PicAppIcon";
			PicAppIcon.Size = new Size(105, 105);
			PicAppIcon.TabIndex = 4;
			PicAppIcon.TabStop = false;
			lblAppName.AutoSize = true;
			lblAppName.Font = new Font("ProximaNova", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
			lblAppName.ForeColor = Color.FromArgb(17, 17, 17);
			lblAppName.Location = new Point(226, 187);
			lblAppName.Name = "lblAppName";
			lblAppName.Size = new Size(114, 19);
			lblAppName.TabIndex = 5;
			lblAppName.Text = "Disk Analyzer Pro";
			lblAppName.TextAlign = ContentAlignment.MiddleCenter;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(470, 290);
			Controls.Add(lblAppName);
			Controls.Add(PicAppIcon);
			Controls.Add(PictureBox2);
			Controls.Add(lblPleaseWait);
			Controls.Add(lblDownloading);
			Controls.Add(PicProgress);
			FormBorderStyle = FormBorderStyle.None;
			Name = "OfferDownloadProgress";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "OfferDownloadProgress";
			((System.ComponentModel.ISupportInitialize)PicProgress).EndInit();
			((System.ComponentModel.ISupportInitialize)PictureBox2).EndInit();
			((System.ComponentModel.ISupportInitialize)PicAppIcon).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
