/*
 * Shows the start screen with an icon, a title, a message and a start button, all built by
 * InitializeComponent. updateSizeAndLocForDPI_EmptyScreenImage rescales the layout, and a button
 * click is passed on to Program.oMainReference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro.UserControls
{
    public class MainScreenImage : UserControl
    {
        private IContainer components;
        private PictureBox pictureBox1;
        public Label DAPTitleLbl;
        public Label DAP_EmptyScreenLbl;
        public cMultiResButton startSearchBtn;

        public MainScreenImage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// dpiX is an integer scale factor applied to fixed base coordinates; with 2 the control
        /// becomes 980x434 and the button sits at (290, 364). Even with 1 the title moves from the
        /// designer's (1, 103) to (137, 103) and narrows to 218 wide.
        /// </summary>
        public void updateSizeAndLocForDPI_EmptyScreenImage(int dpiX)
        {
            try
            {
                this.Size = new Size(490 * dpiX, 217 * dpiX);
                pictureBox1.Location = new Point(197 * dpiX, 0);
                pictureBox1.Size = new Size(100 * dpiX, 100 * dpiX);
                DAPTitleLbl.Location = new Point(137 * dpiX, 103 * dpiX);
                DAPTitleLbl.Size = new Size(218 * dpiX, 30 * dpiX);
                DAP_EmptyScreenLbl.Location = new Point(48 * dpiX, 136 * dpiX);
                DAP_EmptyScreenLbl.Size = new Size(400 * dpiX, 43 * dpiX);
                startSearchBtn.Location = new Point(145 * dpiX, 182 * dpiX);
                startSearchBtn.Size = new Size(200 * dpiX, 32 * dpiX);

                // Only a factor of 2 swaps in the larger icon and button images; other factors
                // keep the designer images.
                if (dpiX == 2)
                {
                    pictureBox1.Image = DiskAnalyzerPro.Properties.Resources.dap_icon_dpi2;

                    startSearchBtn.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_left_2;
                    startSearchBtn.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_right_2;
                    startSearchBtn.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_middle_2;

                }
            }

            catch (Exception ex)
            {
                // A failure is logged and not rethrown, leaving any settings made before it in
                // place.
                cGlobalSettings.oLogger.WriteLogException(ex.Source, ex, false);
            }
        }

        private void startSearchBtn_Click(object sender, EventArgs e)
        {
            Program.oMainReference.uc_startSearchBtn_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainScreenImage));
            this.pictureBox1 = new PictureBox();
            this.DAPTitleLbl = new Label();
            this.DAP_EmptyScreenLbl = new Label();
            this.startSearchBtn = new cMultiResButton();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.startSearchBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(197, 0);
            this.pictureBox1.Margin = new Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(100, 100);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // DAPTitleLbl
            // 
            this.DAPTitleLbl.Font = new Font(StringTable.StringLookup.GetString(8466), 26F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.DAPTitleLbl.ForeColor = Color.FromArgb(68, 80, 100);
            this.DAPTitleLbl.Location = new Point(1, 103);
            this.DAPTitleLbl.Name = "DAPTitleLbl";
            this.DAPTitleLbl.Size = new Size(488, 30);
            this.DAPTitleLbl.TabIndex = 1;
            this.DAPTitleLbl.Text = StringTable.StringLookup.GetString(174210);
            this.DAPTitleLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DAP_EmptyScreenLbl
            // 
            this.DAP_EmptyScreenLbl.Font = new Font(StringTable.StringLookup.GetString(8466), 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.DAP_EmptyScreenLbl.ForeColor = Color.FromArgb(68, 80, 100);
            this.DAP_EmptyScreenLbl.Location = new Point(48, 136);
            this.DAP_EmptyScreenLbl.Name = "DAP_EmptyScreenLbl";
            this.DAP_EmptyScreenLbl.Size = new Size(400, 43);
            this.DAP_EmptyScreenLbl.TabIndex = 2;
            this.DAP_EmptyScreenLbl.Text = StringTable.StringLookup.GetString(174288);
            this.DAP_EmptyScreenLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // startSearchBtn
            // 
            this.startSearchBtn.BackColor = Color.Transparent;
            this.startSearchBtn.DecreaseFontSizeAccordingToContent = true;
            this.startSearchBtn.DialogResult = DialogResult.None;
            this.startSearchBtn.DisabledFont = null;
            this.startSearchBtn.DisabledForeColor = Color.Empty;
            this.startSearchBtn.DisabledIcon = null;
            this.startSearchBtn.DownFont = null;
            this.startSearchBtn.DownForeColor = Color.Empty;
            this.startSearchBtn.DownIcon = null;
            this.startSearchBtn.DownShiftToBottom = 0;
            this.startSearchBtn.DownShiftToRight = 0;
            this.startSearchBtn.HoverFont = null;
            this.startSearchBtn.HoverForeColor = Color.Empty;
            this.startSearchBtn.HoverIcon = null;
            this.startSearchBtn.IconLeft = 0F;
            this.startSearchBtn.IconTop = 0F;
            this.startSearchBtn.ImageContainsDisableImage = false;
            this.startSearchBtn.LeftImage = (Image)resources.GetObject("startSearchBtn.LeftImage");
            this.startSearchBtn.Location = new Point(145, 182);
            this.startSearchBtn.MiddleImage = (Image)resources.GetObject("startSearchBtn.MiddleImage");
            this.startSearchBtn.MinimumFontSize = 7F;
            this.startSearchBtn.Name = "startSearchBtn";
            this.startSearchBtn.NormalFont = null;
            this.startSearchBtn.NormalForeColor = Color.Empty;
            this.startSearchBtn.NormalIcon = null;
            this.startSearchBtn.RightImage = (Image)resources.GetObject("startSearchBtn.RightImage");
            this.startSearchBtn.Size = new Size(200, 32);
            this.startSearchBtn.TabIndex = 14;
            this.startSearchBtn.TabStop = false;
            this.startSearchBtn.Text = "startSearchBtn";
            this.startSearchBtn.TextLeft = 0F;
            this.startSearchBtn.TextTop = 0F;
            this.startSearchBtn.ThreePartImage = true;
            this.startSearchBtn.UseIconLeft = false;
            this.startSearchBtn.UseIconTop = false;
            this.startSearchBtn.UseTextLeft = false;
            this.startSearchBtn.UseTextTop = false;
            this.startSearchBtn.Click += new EventHandler(this.startSearchBtn_Click);
            // 
            // MainScreenImage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.startSearchBtn);
            this.Controls.Add(this.DAP_EmptyScreenLbl);
            this.Controls.Add(this.DAPTitleLbl);
            this.Controls.Add(this.pictureBox1);
            this.Name = "MainScreenImage";
            this.Size = new Size(490, 217);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.startSearchBtn)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
