using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DiskAnalyzerPro;

namespace ASP.UserControls
{
    /// <summary>
    /// The Utility Kit panel hosted by frmUtilitiesKit: a header (icon, title, "try them", close
    /// button) over one ucProducts card per entry of cGlobalSettings.ProductSuiteList, stacked in
    /// key order and scrolled when they do not fit. The cards are direct children of this control,
    /// which they reach through Parent when a download finishes.
    /// </summary>
    public class ucUtilityKit : UserControl
    {
        private const int CardGap = 8;

        public CustomPanel customPanel2;
        public PictureBox pictureBox1;
        public Label lblMainTitle;
        public Label lbltryThem;
        public PictureBox pcCloseBtn;

        private readonly cUtils oUtils = new cUtils();

        public ucUtilityKit()
        {
            InitializeComponent();
            try
            {
                lblMainTitle.Text = "Utility Kit";
                lbltryThem.Text = "Try them now";
                lblMainTitle.Font = cGlobalSettings.AppFontMoreBigBold;
                lbltryThem.Font = cGlobalSettings.AppFontBigRegular;
                pictureBox1.Image = DiskAnalyzerPro.Properties.Resources.heading_icon;
                pcCloseBtn.Image = DiskAnalyzerPro.Properties.Resources.close_btn;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucUtilityKit::ucUtilityKit()", ex, false);
            }
        }

        /// <summary>
        /// Rebuilds the product cards from cGlobalSettings.ProductSuiteList, replacing any cards
        /// shown before.
        /// </summary>
        public void InitControl()
        {
            try
            {
                SuspendLayout();
                foreach (ucProducts oldCard in Controls.OfType<ucProducts>().ToList())
                {
                    Controls.Remove(oldCard);
                    oldCard.Dispose();
                }

                if (cGlobalSettings.ProductSuiteList != null)
                {
                    int scale = Program.scaleToHighDPI ? Math.Max(1, cGlobalSettings.dpiX) : 1;
                    // AutoScrollPosition is negative once scrolled, so adding it keeps the cards
                    // in place relative to the scrolled content.
                    int y = customPanel2.Bottom + CardGap * scale;
                    foreach (KeyValuePair<short, cUtilitiesDetails> entry in cGlobalSettings.ProductSuiteList.OrderBy(p => p.Key))
                    {
                        ucProducts card = new ucProducts(entry.Value);
                        if (Program.scaleToHighDPI)
                        {
                            Program.oMainReference.updateSizeAndLocForDPI(card);
                        }
                        card.Location = new Point(customPanel2.Left, y + AutoScrollPosition.Y);
                        Controls.Add(card);
                        y += card.Height + CardGap * scale;
                    }
                }
                ResumeLayout(true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucUtilityKit::InitControl()", ex, false);
            }
        }

        /// <summary>
        /// With bCheckInstalled, looks again at which products are installed (after a download
        /// ran an installer) and updates each entry's state, path and button text, so the next
        /// InitControl shows Run for the newly installed ones.
        /// </summary>
        public void RefreshDetails(bool bCheckInstalled)
        {
            if (!bCheckInstalled || cGlobalSettings.ProductSuiteList == null)
            {
                return;
            }
            try
            {
                string installedText = cResourceManager.LoadString("TEXT_PRODUCT_INSTALLED");
                string notInstalledText = cResourceManager.LoadString("TEXT_PRODUCT_NOT_INSTALLED");
                foreach (cUtilitiesDetails product in cGlobalSettings.ProductSuiteList.Values)
                {
                    cEnums.PBInstalledState state;
                    int version;
                    string completePath;
                    oUtils.GetProductDetails(out state, out version, product.Productkey, product.ProductFolder, product.Productexe, product.ProductkeyVal, out completePath);
                    product.IsInstalled = state == cEnums.PBInstalledState.Installed;
                    product.CompletePath = completePath;
                    product.ButtonText = product.IsInstalled ? installedText : notInstalledText;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucUtilityKit::RefreshDetails()", ex, false);
            }
        }

        private void InitializeComponent()
        {
            customPanel2 = new CustomPanel();
            pictureBox1 = new PictureBox();
            lblMainTitle = new Label();
            lbltryThem = new Label();
            pcCloseBtn = new PictureBox();
            customPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pcCloseBtn).BeginInit();
            SuspendLayout();

            customPanel2.BackColor = Color.White;
            customPanel2.BorderColor = Color.Silver;
            customPanel2.BorderWidth = 1;
            customPanel2.Curvature = 4;
            customPanel2.Controls.Add(pictureBox1);
            customPanel2.Controls.Add(lblMainTitle);
            customPanel2.Controls.Add(lbltryThem);
            customPanel2.Controls.Add(pcCloseBtn);
            customPanel2.Location = new Point(12, 7);
            customPanel2.Name = "customPanel2";
            customPanel2.Size = new Size(916, 61);

            pictureBox1.Location = new Point(12, 5);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(45, 50);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

            lblMainTitle.Location = new Point(63, 17);
            lblMainTitle.Name = "lblMainTitle";
            lblMainTitle.Size = new Size(520, 26);

            lbltryThem.Location = new Point(590, 19);
            lbltryThem.Name = "lbltryThem";
            lbltryThem.Size = new Size(260, 26);

            pcCloseBtn.Cursor = Cursors.Hand;
            pcCloseBtn.Location = new Point(886, 15);
            pcCloseBtn.Name = "pcCloseBtn";
            pcCloseBtn.AccessibleName = "pcCloseBtn";
            pcCloseBtn.Size = new Size(16, 12);
            pcCloseBtn.SizeMode = PictureBoxSizeMode.CenterImage;

            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            BackColor = Color.FromArgb(246, 246, 246);
            Controls.Add(customPanel2);
            Name = "ucUtilityKit";
            Size = new Size(940, 610);
            customPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pcCloseBtn).EndInit();
            ResumeLayout(false);
        }
    }
}
