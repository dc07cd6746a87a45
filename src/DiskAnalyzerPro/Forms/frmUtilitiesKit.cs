/*
 * Provides a borderless form whose public inner panel hosts other content, framed by four hidden
 * corner picture boxes on a light gray main panel. InitializeComponent builds a 960x630 layout.
 * The constructor reads the DPI factor from global settings first, then builds the controls, and
 * when high-DPI scaling is on, updateSizeAndLocForDPI replaces that layout with a 758x436 base
 * multiplied by the factor. CreateParams picks flicker-reducing window styles by OS major version.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DiskAnalyzerPro.Forms
{
    public class frmUtilitiesKit : Form
    {
        /// <summary>
        /// Integer size multiplier for the DPI layout; for example, 2 turns the 758x436 base into a
        /// 1516x872 client area.
        /// </summary>
        int iDPISize = 1;
        private IContainer components;
        private Panel pnlMain;
        private PictureBox picRCLeftTopCorner;
        private PictureBox picRCRightTopCorner;
        private PictureBox picRCRightBottomCorner;
        private PictureBox picRCLeftBottomCorner;
        /// <summary>
        /// Public so other code can add content to it; it sits inset by the corner size inside
        /// pnlMain.
        /// </summary>
        public Panel ukChildPanel;

        protected override void Dispose(bool disposing)
        {
            //Free other state (managed objects).
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUtilitiesKit));
            pnlMain = new System.Windows.Forms.Panel();
            ukChildPanel = new System.Windows.Forms.Panel();
            picRCRightBottomCorner = new System.Windows.Forms.PictureBox();
            picRCLeftBottomCorner = new System.Windows.Forms.PictureBox();
            picRCRightTopCorner = new System.Windows.Forms.PictureBox();
            picRCLeftTopCorner = new System.Windows.Forms.PictureBox();
            pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picRCRightBottomCorner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picRCLeftBottomCorner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picRCRightTopCorner).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picRCLeftTopCorner).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            pnlMain.Controls.Add(ukChildPanel);
            pnlMain.Controls.Add(picRCRightBottomCorner);
            pnlMain.Controls.Add(picRCLeftBottomCorner);
            pnlMain.Controls.Add(picRCRightTopCorner);
            pnlMain.Controls.Add(picRCLeftTopCorner);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(960, 630);
            pnlMain.TabIndex = 0;
            // 
            // ukChildPanel
            // 
            ukChildPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            ukChildPanel.Location = new System.Drawing.Point(10, 10);
            ukChildPanel.Name = "ukChildPanel";
            ukChildPanel.Size = new System.Drawing.Size(940, 610);
            ukChildPanel.TabIndex = 4;
            // 
            // picRCRightBottomCorner
            // 
            picRCRightBottomCorner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            picRCRightBottomCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRCRightBottomCorner.BackgroundImage")));
            picRCRightBottomCorner.Location = new System.Drawing.Point(940, 610);
            picRCRightBottomCorner.Name = "picRCRightBottomCorner";
            picRCRightBottomCorner.Size = new System.Drawing.Size(10, 10);
            picRCRightBottomCorner.TabIndex = 3;
            picRCRightBottomCorner.TabStop = false;
            picRCRightBottomCorner.Visible = false;
            // 
            // picRCLeftBottomCorner
            // 
            picRCLeftBottomCorner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            picRCLeftBottomCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRCLeftBottomCorner.BackgroundImage")));
            picRCLeftBottomCorner.Location = new System.Drawing.Point(0, 610);
            picRCLeftBottomCorner.Name = "picRCLeftBottomCorner";
            picRCLeftBottomCorner.Size = new System.Drawing.Size(10, 10);
            picRCLeftBottomCorner.TabIndex = 2;
            picRCLeftBottomCorner.TabStop = false;
            picRCLeftBottomCorner.Visible = false;
            // 
            // picRCRightTopCorner
            // 
            picRCRightTopCorner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            picRCRightTopCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRCRightTopCorner.BackgroundImage")));
            picRCRightTopCorner.Location = new System.Drawing.Point(940, 0);
            picRCRightTopCorner.Name = "picRCRightTopCorner";
            picRCRightTopCorner.Size = new System.Drawing.Size(10, 10);
            picRCRightTopCorner.TabIndex = 1;
            picRCRightTopCorner.TabStop = false;
            picRCRightTopCorner.Visible = false;
            // 
            // picRCLeftTopCorner
            // 
            picRCLeftTopCorner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            picRCLeftTopCorner.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRCLeftTopCorner.BackgroundImage")));
            picRCLeftTopCorner.Location = new System.Drawing.Point(0, 0);
            picRCLeftTopCorner.Name = "picRCLeftTopCorner";
            picRCLeftTopCorner.Size = new System.Drawing.Size(10, 10);
            picRCLeftTopCorner.TabIndex = 0;
            picRCLeftTopCorner.TabStop = false;
            picRCLeftTopCorner.Visible = false;
            // 
            // frmUtilitiesKit
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(960, 630);
            Controls.Add(pnlMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "frmUtilitiesKit";
            Text = "frmUtilitiesKit";
            pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picRCRightBottomCorner).EndInit();
            ((System.ComponentModel.ISupportInitialize)picRCLeftBottomCorner).EndInit();
            ((System.ComponentModel.ISupportInitialize)picRCRightTopCorner).EndInit();
            ((System.ComponentModel.ISupportInitialize)picRCLeftTopCorner).EndInit();
            ResumeLayout(false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The style changes are applied to a fresh copy of the base parameters each time
                // the property is read.
                CreateParams cp = base.CreateParams;
                //To resolve Flickering issue on Windows XP
                if (System.Environment.OSVersion.Version.Major == 5)
                {
                    // Only OS major version 5 takes this branch; every other version gets the
                    // composited extended style instead.
                    cp.Style |= 131072;
                    cp.ClassStyle |= 8;
                }
                else cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        public frmUtilitiesKit()
        {
            iDPISize = 1;
            // The factor must be set before the scaling call below, which reads it.
            iDPISize = cGlobalSettings.dpiX;
            InitializeComponent();
            // When scaling is off, the designer's 960x630 layout stays unchanged.
            if (Program.scaleToHighDPI) { updateSizeAndLocForDPI(); }
        }

        public void updateSizeAndLocForDPI()
        {
            try
            {
                this.ClientSize = new System.Drawing.Size(758 * iDPISize, 436 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                pnlMain.Location = new System.Drawing.Point(0, 0);
                pnlMain.Size = new System.Drawing.Size(758 * iDPISize, 436 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                picRCLeftTopCorner.Location = new System.Drawing.Point(0, 0);
                picRCLeftTopCorner.Size = new System.Drawing.Size(10 * iDPISize, 10 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                picRCRightTopCorner.Location = new System.Drawing.Point(748 * iDPISize, 0);
                picRCRightTopCorner.Size = new System.Drawing.Size(10 * iDPISize, 10 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                picRCRightBottomCorner.Location = new System.Drawing.Point(748 * iDPISize, 426 * iDPISize);
                picRCRightBottomCorner.Size = new System.Drawing.Size(10 * iDPISize, 10 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                picRCLeftBottomCorner.Location = new System.Drawing.Point(0, 426 * iDPISize);
                picRCLeftBottomCorner.Size = new System.Drawing.Size(10 * iDPISize, 10 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                ukChildPanel.Location = new System.Drawing.Point(10 * iDPISize, 10 * iDPISize);
                // The inset keeps a 10-unit margin on each side: 10 + 738 + 10 = 758 and 10 + 416
                // + 10 = 436.
                ukChildPanel.Size = new System.Drawing.Size(738 * iDPISize, 416 * iDPISize);
                ///////////////////////////////////////////////////////////////////////////////
                if (iDPISize == 2)
                {
                    // Only a factor of 2 swaps in the dpi2 corner images; other factors resize the
                    // corners but keep the designer images.
                    picRCLeftTopCorner.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_left_top_dpi2;
                    picRCRightTopCorner.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_right_top_dpi2;
                    picRCRightBottomCorner.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_right_bottom_dpi2;
                    picRCLeftBottomCorner.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_left_bottom_dpi2;
                }
                ///////////////////////////////////////////////////////////////////////////////
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the layout may be only partly
                // applied.
                cGlobalSettings.oLogger.WriteLogException("Error updating utility kit conditions ", ex, false);
            }
        }
    }
}
