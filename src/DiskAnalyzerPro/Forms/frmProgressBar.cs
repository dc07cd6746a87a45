/*
 * Runs a borderless scan-progress window. The constructor calls InitializeComponent first, then
 * fills the label and button text from cResourceManager, applies the shared application fonts and,
 * in high-DPI mode, multiplies every designer position and size by an integer DPI factor; each
 * later step writes to controls that InitializeComponent creates. The cancel button sets the
 * static ScanControl.IsEnabled flag, the minimize button calls the main form's MinimizeAppToTray,
 * and activation shows the main form again when its width has dropped below 5 pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;

namespace DiskAnalyzerPro.Forms
{
    public partial class frmProgressBar : Form
    {
        /// <summary>
        /// Assigned only by the DAPForm constructor, so it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private DAPForm dapForm;
        private string _searchPath;

        public string searchPath
        {
            get { return _searchPath; }
            set { _searchPath = value; }
        }

        public frmProgressBar()
        {
            InitializeComponent();
            // Strings and fonts are applied before DPI scaling, so the AutoSize labels measure
            // their final text at the base layout.
            LoadStrings();
            setFonts();
            if (Program.scaleToHighDPI)
            {
                updateSizeAndLocForDPI();
            }
        }
        #region " *************************** Public functions ********************************"
        /// <summary>
        /// Each step is inside one try, so an exception from LoadString stops the rest. If the
        /// second lookup throws, lblScanProgress already has its text, while label1 and the button
        /// keep the designer's string.Empty; the exception is logged and not rethrown.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                this.lblScanProgress.Text = cResourceManager.LoadString("lblScanProgress");
                this.label1.Text = cResourceManager.LoadString("lblFileName2");
                this.btnCancelScan.Text = cResourceManager.LoadString("strCancel");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("error in [frmProgressBar] [LoadStrings],  error is : ", ex, false);
            }
        }
        /// <summary>
        /// The cancel button's font goes through the main form's setMultiResBtnFont rather than a
        /// direct assignment. A failure at any line skips the lines after it and is only logged.
        /// </summary>
        public void setFonts()
        {
            try
            {
                this.label1.Font = cGlobalSettings.AppFontBigBold;
                this.lblFileName.Font = cGlobalSettings.AppFontNormalRegular;
                this.lblScanProgress.Font = cGlobalSettings.AppFontBigBold;
                this.btnCancelScan.NormalForeColor = Color.Black;
                Program.oMainReference.setMultiResBtnFont(btnCancelScan, cGlobalSettings.AppFontBigRegular);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("error in [frmProgressBar] [setFonts],  error is : ", ex, false);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all layout, text and fonts are in place
        /// before dapForm is stored.
        /// </summary>
        public frmProgressBar(DAPForm _dapForm)
            : this()
        {
            dapForm = _dapForm;
        }
        private void btnCancelScan_Click(object sender, EventArgs e)
        {
            try
            {
                // This flag change is the button's only effect here; the form neither closes nor
                // changes its own state.
                ScanControl.IsEnabled = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("error in [frmProgressBar] [btnCancelScan_Click],  error is : ", ex, false);
            }
        }
        /// <summary>
        /// dpi is an integer multiplier, not a DPI reading. With dpi 2 the client area becomes
        /// 1606x272, the header 1606x70 and the minimize button sits at 1516,16. The AutoSize
        /// labels get new locations only, and the cancel button uses 632,61 as its base point
        /// instead of the designer's 630,59. The try block is shared, so a failure partway leaves
        /// the controls set before it scaled and the rest at designer values.
        /// </summary>
        public void updateSizeAndLocForDPI()
        {
            try
            {
                int dpi = cGlobalSettings.dpiX;
                this.ClientSize = new Size(803 * dpi, 136 * dpi);
                this.pnlBackground.Location = new Point(0, 0);
                this.pnlBackground.Size = new Size(803 * dpi, 136 * dpi);
                this.pnlHeader.Location = new Point(0, 0);
                this.pnlHeader.Size = new Size(803 * dpi, 35 * dpi);
                this.btn_minimized.Location = new Point(758 * dpi, 8 * dpi);
                this.btn_minimized.Size = new Size(29 * dpi, 19 * dpi);
                this.lblScanProgress.Location = new Point(39 * dpi, 10 * dpi);
                this.picScanIcon.Location = new Point(11 * dpi, 7 * dpi);
                this.picScanIcon.Size = new Size(25 * dpi, 25 * dpi);
                this.picTopRight.Location = new Point(793 * dpi, 0);
                this.picTopRight.Size = new Size(10 * dpi, 10 * dpi);
                this.picTopLeft.Location = new Point(0, 0);
                this.picTopLeft.Size = new Size(10 * dpi, 10 * dpi);
                this.picBottomRight.Location = new Point(793 * dpi, 128 * dpi);
                this.picBottomRight.Size = new Size(10 * dpi, 10 * dpi);
                this.picBottomLeft.Location = new Point(0, 128 * dpi);
                this.picBottomLeft.Size = new Size(10 * dpi, 10 * dpi);
                this.pBChildPanel.Location = new Point(10 * dpi, 35 * dpi);
                this.pBChildPanel.Size = new Size(786 * dpi, 94 * dpi);
                this.btnCancelScan.Size = new Size(148 * dpi, 32 * dpi);
                this.btnCancelScan.Location = new Point(632 * dpi, 61 * dpi);
                this.lblFileName.Location = new Point(5 * dpi, 34 * dpi);
                this.lblFileName.Size = new Size(774 * dpi, 25 * dpi);
                this.label1.Location = new Point(4 * dpi, 11 * dpi);
                // Only a factor of 2 has dedicated bitmaps; any other factor keeps the designer
                // images at the larger control sizes.
                if (dpi == 2)
                {
                    this.btnCancelScan.LeftImage = DiskAnalyzerPro.Properties.Resources.stop_btn_bg_left_dpi2;
                    this.btnCancelScan.RightImage = DiskAnalyzerPro.Properties.Resources.stop_btn_bg_right_dpi2;
                    this.btnCancelScan.MiddleImage = DiskAnalyzerPro.Properties.Resources.stop_btn_bg_middle_dpi2;
                    this.picTopLeft.BackgroundImage = DiskAnalyzerPro.Properties.Resources.blue_round_ract_left_top_dpi2;
                    this.picTopRight.BackgroundImage = DiskAnalyzerPro.Properties.Resources.blue_round_ract_right_top_dpi2;
                    this.picBottomRight.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_right_bottom_dpi2;
                    this.picBottomLeft.BackgroundImage = DiskAnalyzerPro.Properties.Resources.uk_round_ract_left_bottom_dpi2;
                    this.picScanIcon.BackgroundImage = DiskAnalyzerPro.Properties.Resources.scan_icon_dpi2;
                    this.btn_minimized.MiddleImage = DiskAnalyzerPro.Properties.Resources.minimize_blue_button_dpi2;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("error in [frmProgressBar] [updateSizeAndLocForDPI] ", ex, false);
            }
        }
        #endregion

        private void btn_minimized_Click(object sender, EventArgs e)
        {
            Program.oMainReference.MinimizeAppToTray(true);
        }

        private void frmProgressBar_Activated(object sender, EventArgs e)
        {
            // A width below 5 is the signal that the main form is collapsed. Restoring it either
            // maximizes it through mainBorder when bIsMaximized is set, or gives it a fixed
            // 1008x720 size.
            if (Program.oMainReference.Size.Width < 5)
            {
                Program.oMainReference.ShowInTaskbar = true;
                Program.oMainReference.Show();
                if (Program.oMainReference.bIsMaximized)
                {
                    Program.oMainReference.mainBorder.MaxmizeWindow();
                }
                else
                {
                    Program.oMainReference.Size = new Size(1008, 720);
                    Program.oMainReference.StartPosition = FormStartPosition.CenterScreen;
                }
            }
        }
    }
}
