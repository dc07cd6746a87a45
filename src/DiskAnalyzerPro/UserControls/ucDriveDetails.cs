/*
 * A WinForms row that shows one drive, with a selection radio button, an icon, name and capacity
 * labels, a fill bar, a free-space label and a thin strip along the bottom. The constructor builds
 * the layout at base pixel values and then multiplies every size and position by the integer
 * cGlobalSettings.dpiX. It then applies the shared application font to the three labels. Failures
 * in either step are logged, not thrown.
 */
namespace DiskAnalyzerPro.UserControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    public class ucDriveDetails : UserControl
    {
        #region windows form designer generated code

        /// <summary>
        /// Disposed only when it is non-null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Label driveNameLbl;
        public Label driveCapacityLbl;
        public PictureBox drivePictureBox;
        public Label freeSpaceLbl;
        public TSmartProgressBar tSmartProgressBar1;
        /// <summary>
        /// A 782 by 1 strip at y 64 along the bottom edge, painted with a background image from the
        /// resource file.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// AutoCheck is false, so a click does not toggle it; its checked state changes only when
        /// code sets it.
        /// </summary>
        public RadioButton driveRadioButton;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name= "disposing" >true if managed resources should be disposed; otherwise, false.</param>


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDriveDetails));
            this.driveNameLbl = new System.Windows.Forms.Label();
            this.driveCapacityLbl = new System.Windows.Forms.Label();
            this.freeSpaceLbl = new System.Windows.Forms.Label();
            this.drivePictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.driveRadioButton = new System.Windows.Forms.RadioButton();

            this.tSmartProgressBar1 = new TSmartProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.drivePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            // 
            // driveNameLbl
            // 
            this.driveNameLbl.AutoEllipsis = true;
			this.driveNameLbl.Location = new System.Drawing.Point(110, 13);
			this.driveNameLbl.Name = "driveNameLbl";
			this.driveNameLbl.Size = new System.Drawing.Size(100, 17);
			this.driveNameLbl.TabIndex = 1;
			this.driveNameLbl.Text = "-";

			// 
            // driveCapacityLbl
            // 
            this.driveCapacityLbl.AutoSize = true;
			this.driveCapacityLbl.Location = new System.Drawing.Point(110, 38);
            this.driveCapacityLbl.Name = "driveCapacityLbl";
            this.driveCapacityLbl.Size = new System.Drawing.Size(35, 13);
            this.driveCapacityLbl.TabIndex = 2;
            this.driveCapacityLbl.Text = "label2";

			// 
            // freeSpaceLbl
            // 
            this.freeSpaceLbl.AutoSize = true;
			this.freeSpaceLbl.Location = new System.Drawing.Point(656, 25);
            this.freeSpaceLbl.Name = "itemsLbl";
            this.freeSpaceLbl.Size = new System.Drawing.Size(35, 13);
            this.freeSpaceLbl.TabIndex = 4;
            this.freeSpaceLbl.Text = "-";

			// 
			// drivePictureBox
			// 
			this.drivePictureBox.Location = new System.Drawing.Point(54, 12);
            this.drivePictureBox.Name = "drivePictureBox";
			this.drivePictureBox.Size = new System.Drawing.Size(40, 40); ;
            this.drivePictureBox.TabIndex = 0;
            this.drivePictureBox.TabStop = false;

			this.pictureBox1.BackgroundImage = (Image)resources.GetObject("pictureBox1.BackgroundImage");
            this.pictureBox1.Location = new System.Drawing.Point(0, 64);
            this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(782, 1);
            this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;

            this.driveRadioButton.AutoCheck = false;
            this.driveRadioButton.AutoSize = true;
            this.driveRadioButton.Location = new System.Drawing.Point(24, 25);
            this.driveRadioButton.Name = "driveRadioButton";
            this.driveRadioButton.Size = new System.Drawing.Size(14, 13);
            this.driveRadioButton.TabIndex = 7;
            this.driveRadioButton.UseVisualStyleBackColor = true;

			this.tSmartProgressBar1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
			this.tSmartProgressBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tSmartProgressBar1.ForeColor = System.Drawing.Color.Black;
			this.tSmartProgressBar1.Location = new System.Drawing.Point(229, 20);
			this.tSmartProgressBar1.Name = "tSmartProgressBar1";
			this.tSmartProgressBar1.ProgressBarBlockSpace = 0;
			this.tSmartProgressBar1.ProgressBarBoderStyle = TProgressBarBorderStyle.Single;
			this.tSmartProgressBar1.ProgressBarFillColor = Color.FromArgb(38, 165, 216);
			this.tSmartProgressBar1.ProgressBarMarginOffset = false;
			this.tSmartProgressBar1.Size = new System.Drawing.Size(367, 23);
			this.tSmartProgressBar1.TabIndex = 5;
			this.tSmartProgressBar1.Value = 0F;
			// 
			// ucDriveDetails
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = Color.FromArgb(229,229,229);
			this.Controls.Add(this.driveRadioButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tSmartProgressBar1);
            this.Controls.Add(this.freeSpaceLbl);
            this.Controls.Add(this.driveCapacityLbl);
            this.Controls.Add(this.driveNameLbl);
            this.Controls.Add(this.drivePictureBox);
			this.Name = "ucDriveDetails";
			this.Size = new System.Drawing.Size(762, 65);
            ((System.ComponentModel.ISupportInitialize)(this.drivePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		
		}

        #endregion

		public ucDriveDetails()
        {
        InitializeComponent();
            // InitializeComponent must run first so the controls exist before they are resized,
            // and the fonts are applied after that.
            adjustControls();
			setFonts();
		}

        /// <summary>
        /// Multiplies the base layout by an integer factor. For example, with dpiX 2 the control
        /// becomes 1524 by 130 and the bar sits at (458, 40). Some sizes differ from the first
        /// layout, such as the radio button at 21 by 20.
        /// </summary>
        private void adjustControls()
        {
            try
            {
                int dpiXSelected = cGlobalSettings.dpiX;
                this.Size = new Size(762 * (dpiXSelected), 65 * (dpiXSelected));
                driveRadioButton.Size = new Size(21 * (dpiXSelected), 20 * (dpiXSelected));
                tSmartProgressBar1.Size = new Size(367 * (dpiXSelected), 23 * (dpiXSelected));
                driveNameLbl.Size = new Size(100 * (dpiXSelected), 17 * (dpiXSelected));
                driveCapacityLbl.Size = new Size((70) * (dpiXSelected), 25 * (dpiXSelected));
                freeSpaceLbl.Size = new Size(70 * (dpiXSelected), 25 * (dpiXSelected));
                drivePictureBox.Size = new Size(40 * (dpiXSelected), 40 * (dpiXSelected));

				// The strip's height equals the factor, so it stays one pixel tall for each scale
				// step.
				pictureBox1.Size = new Size((782) * dpiXSelected, (dpiXSelected));
				// 
				// driveRadioButton
				// 
				driveRadioButton.Location = new Point((24) * dpiXSelected, 25 * dpiXSelected);

				// 
				// driveNameLbl
				// 
				driveNameLbl.Location = new Point((110) * dpiXSelected, (13) * dpiXSelected);

				// 
				// driveCapacityLbl
				// 
				driveCapacityLbl.Location = new Point(110 * dpiXSelected, 38 * dpiXSelected);
				// 
				// freeSpaceLbl
				// 
				freeSpaceLbl.Location = new Point(656 * dpiXSelected, 25 * dpiXSelected);

				// 
				// pictureBox1
				// 
				pictureBox1.Location = new Point(0, 64 * dpiXSelected); 
				// 
				// tSmartProgressBar1
				// 
				tSmartProgressBar1.Location = new Point(229 * dpiXSelected, 20 * dpiXSelected);
				// 
				// drivePictureBox
				// 
				drivePictureBox.Location = new Point((54) * dpiXSelected, (12) * dpiXSelected);
				// 
				// pictureBox1
				// 
				pictureBox1.Location = new Point(0, (64) * (dpiXSelected));
			}
            catch(Exception Ex )
            {
                // An exception is logged and swallowed, so any controls after the failing line
                // keep their unscaled values.
                cGlobalSettings.oLogger.WriteLogException("1222 " + cLogIDStrings.ucDriveDetails99999, Ex, false);
            }
		}

		/// <summary>
		/// Public so it can be called again to reapply the shared fonts; only the three labels are
		/// changed.
		/// </summary>
		public void setFonts()
        {
            try
            {
				driveNameLbl.Font = cGlobalSettings.AppFontNormalRegular;
                driveCapacityLbl.Font = cGlobalSettings.AppFontNormalRegular;
				freeSpaceLbl.Font = cGlobalSettings.AppFontNormalRegular;
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("1222 " + cLogIDStrings.ucDriveDetails1000, Ex, false);
            }
        }
    }
}
