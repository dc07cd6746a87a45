/*
 * A borderless dialog where the user ticks file types in a checked list, with one button that
 * checks every entry, one that unchecks every entry, and an OK button that joins the ticked
 * entries into FileViewerForm.FilteredFileTypes and closes the form. The constructor builds the
 * controls, sets localized texts and fonts, and, when high-DPI scaling is on, multiplies every
 * designer size and position by an integer factor. On Load the shared border control hides its
 * extra title-bar buttons, and its close button is wired to close the form. This class never adds
 * items to the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public class SelectFiletypeFV : Form
    {
        /// <summary>
        /// Released in Dispose; the null check lets Dispose run when no components were ever
        /// created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DiskAnalyzerPro.UserControls.ucMainBorder ucMainBorder1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Public because this class adds no items to it. CheckOnClick lets a single click toggle
        /// an entry's check mark.
        /// </summary>
        public System.Windows.Forms.CheckedListBox fileTypeCheckedListBox;
        private System.Windows.Forms.cMultiResButton btn_ok;
        private System.Windows.Forms.cMultiResButton cMultiResButton3;
        private System.Windows.Forms.cMultiResButton btnDeselectAll;
        private System.Windows.Forms.PictureBox pictureBox1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectFiletypeFV));
            this.ucMainBorder1 = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_ok = new System.Windows.Forms.cMultiResButton();
            this.cMultiResButton3 = new System.Windows.Forms.cMultiResButton();
            this.btnDeselectAll = new System.Windows.Forms.cMultiResButton();
            this.fileTypeCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_ok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMultiResButton3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeselectAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ucMainBorder1
            // 
            this.ucMainBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMainBorder1.Location = new System.Drawing.Point(0, 0);
            this.ucMainBorder1.Name = "ucMainBorder1";
            this.ucMainBorder1.Size = new System.Drawing.Size(350, 400);
            this.ucMainBorder1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btn_ok);
            this.panel1.Controls.Add(this.cMultiResButton3);
            this.panel1.Controls.Add(this.btnDeselectAll);
            this.panel1.Controls.Add(this.fileTypeCheckedListBox);
            this.panel1.Location = new System.Drawing.Point(5, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 360);
            this.panel1.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.BackColor = System.Drawing.Color.Transparent;
            this.btn_ok.DecreaseFontSizeAccordingToContent = true;
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_ok.DisabledFont = null;
            this.btn_ok.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_ok.DisabledIcon = null;
            this.btn_ok.DownFont = null;
            this.btn_ok.DownForeColor = System.Drawing.Color.Empty;
            this.btn_ok.DownIcon = null;
            this.btn_ok.HoverFont = null;
            this.btn_ok.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_ok.HoverIcon = null;
            this.btn_ok.IconLeft = 0F;
            this.btn_ok.IconTop = 0F;
            this.btn_ok.ImageContainsDisableImage = false;
            this.btn_ok.LeftImage = ((System.Drawing.Image)(resources.GetObject("btn_ok.LeftImage")));
            this.btn_ok.Location = new System.Drawing.Point(266, 323);
            this.btn_ok.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btn_ok.MiddleImage")));
            this.btn_ok.MinimumFontSize = 7F;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.NormalFont = null;
            this.btn_ok.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_ok.NormalIcon = null;
            this.btn_ok.RightImage = ((System.Drawing.Image)(resources.GetObject("btn_ok.RightImage")));
            this.btn_ok.Size = new System.Drawing.Size(67, 32);
            this.btn_ok.TabIndex = 16;
            this.btn_ok.TabStop = false;
            this.btn_ok.Text = "btn_ok";
            this.btn_ok.TextLeft = 0F;
            this.btn_ok.TextTop = 0F;
            this.btn_ok.ThreePartImage = true;
            this.btn_ok.UseIconLeft = false;
            this.btn_ok.UseIconTop = false;
            this.btn_ok.UseTextLeft = false;
            this.btn_ok.UseTextTop = false;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // cMultiResButton3
            // 
            this.cMultiResButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(237)))));
            this.cMultiResButton3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cMultiResButton3.DecreaseFontSizeAccordingToContent = true;
            this.cMultiResButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cMultiResButton3.DisabledFont = null;
            this.cMultiResButton3.DisabledForeColor = System.Drawing.Color.Empty;
            this.cMultiResButton3.DisabledIcon = null;
            this.cMultiResButton3.DownFont = null;
            this.cMultiResButton3.DownForeColor = System.Drawing.Color.Empty;
            this.cMultiResButton3.DownIcon = null;
            this.cMultiResButton3.HoverFont = null;
            this.cMultiResButton3.HoverForeColor = System.Drawing.Color.Empty;
            this.cMultiResButton3.HoverIcon = null;
            this.cMultiResButton3.IconLeft = 2F;
            this.cMultiResButton3.IconTop = 0F;
            this.cMultiResButton3.ImageContainsDisableImage = false;
            this.cMultiResButton3.LeftImage = null;
            this.cMultiResButton3.Location = new System.Drawing.Point(171, 9);
            this.cMultiResButton3.MiddleImage = null;
            this.cMultiResButton3.MinimumFontSize = 7F;
            this.cMultiResButton3.Name = "cMultiResButton3";
            this.cMultiResButton3.NormalFont = null;
            this.cMultiResButton3.NormalForeColor = System.Drawing.Color.Empty;
            this.cMultiResButton3.NormalIcon = ((System.Drawing.Image)(resources.GetObject("cMultiResButton3.NormalIcon")));
            this.cMultiResButton3.RightImage = null;
            this.cMultiResButton3.Size = new System.Drawing.Size(75, 26);
            this.cMultiResButton3.TabIndex = 15;
            this.cMultiResButton3.TabStop = false;
            this.cMultiResButton3.Text = "Select All";
            this.cMultiResButton3.TextLeft = 20F;
            this.cMultiResButton3.TextTop = 0F;
            this.cMultiResButton3.ThreePartImage = true;
            this.cMultiResButton3.UseIconLeft = true;
            this.cMultiResButton3.UseIconTop = false;
            this.cMultiResButton3.UseTextLeft = true;
            this.cMultiResButton3.UseTextTop = false;
            this.cMultiResButton3.Click += new System.EventHandler(this.cMultiResButton3_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(237)))));
            this.btnDeselectAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnDeselectAll.DecreaseFontSizeAccordingToContent = true;
            this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeselectAll.DisabledFont = null;
            this.btnDeselectAll.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnDeselectAll.DisabledIcon = null;
            this.btnDeselectAll.DownFont = null;
            this.btnDeselectAll.DownForeColor = System.Drawing.Color.Empty;
            this.btnDeselectAll.DownIcon = null;
            this.btnDeselectAll.HoverFont = null;
            this.btnDeselectAll.HoverForeColor = System.Drawing.Color.Empty;
            this.btnDeselectAll.HoverIcon = null;
            this.btnDeselectAll.IconLeft = 2F;
            this.btnDeselectAll.IconTop = 0F;
            this.btnDeselectAll.ImageContainsDisableImage = false;
            this.btnDeselectAll.LeftImage = null;
            this.btnDeselectAll.Location = new System.Drawing.Point(256, 9);
            this.btnDeselectAll.MiddleImage = null;
            this.btnDeselectAll.MinimumFontSize = 7F;
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.NormalFont = null;
            this.btnDeselectAll.NormalForeColor = System.Drawing.Color.Empty;
            this.btnDeselectAll.NormalIcon = ((System.Drawing.Image)(resources.GetObject("btnDeselectAll.NormalIcon")));
            this.btnDeselectAll.RightImage = null;
            this.btnDeselectAll.Size = new System.Drawing.Size(75, 26);
            this.btnDeselectAll.TabIndex = 14;
            this.btnDeselectAll.TabStop = false;
            this.btnDeselectAll.Text = "Deselect All";
            this.btnDeselectAll.TextLeft = 20F;
            this.btnDeselectAll.TextTop = 0F;
            this.btnDeselectAll.ThreePartImage = false;
            this.btnDeselectAll.UseIconLeft = true;
            this.btnDeselectAll.UseIconTop = false;
            this.btnDeselectAll.UseTextLeft = true;
            this.btnDeselectAll.UseTextTop = false;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // fileTypeCheckedListBox
            // 
            this.fileTypeCheckedListBox.CheckOnClick = true;
            this.fileTypeCheckedListBox.FormattingEnabled = true;
            this.fileTypeCheckedListBox.Location = new System.Drawing.Point(8, 43);
            this.fileTypeCheckedListBox.Name = "fileTypeCheckedListBox";
            this.fileTypeCheckedListBox.Size = new System.Drawing.Size(325, 274);
            this.fileTypeCheckedListBox.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // SelectFiletypeFV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(350, 400);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucMainBorder1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectFiletypeFV";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SelectFiletypeFV";
            this.Load += new System.EventHandler(this.SelectFiletypeFV_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_ok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cMultiResButton3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeselectAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// LoadStrings and setFonts need the controls that InitializeComponent creates. The DPI
        /// pass runs last so that its sizes replace the designer's sizes.
        /// </summary>
        public SelectFiletypeFV()
        {
            InitializeComponent();
            LoadStrings();
            setFonts();
            if (Program.scaleToHighDPI)
            {
                updateSizeAndLocForDPI(ucMainBorder1);

            }
        }

        /// <summary>
        /// Each designer coordinate is multiplied by the integer factor dpiX. For example, a factor
        /// of 2 gives a 700x800 client area and puts the OK button at (532, 646) with size 134x64.
        /// The border is undocked and sized explicitly here; SelectFiletypeFV_Load docks it to Fill
        /// again. Any exception is logged, and the steps after it are skipped.
        /// </summary>
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                int fac = cGlobalSettings.dpiX;
                this.ClientSize = new Size(350 * fac, 400 * fac);
                mainborder.Size = new Size(350 * fac, 400 * fac);
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();

                this.panel1.Location = new System.Drawing.Point(5 * fac, 35 * fac);
                this.panel1.Size = new System.Drawing.Size(340 * fac, 360 * fac);
                this.btn_ok.Location = new System.Drawing.Point(266 * fac, 323 * fac);
                this.btn_ok.Size = new System.Drawing.Size(67 * fac, 32 * fac);
                this.cMultiResButton3.Location = new System.Drawing.Point(171 * fac, 9 * fac);
                this.cMultiResButton3.Size = new System.Drawing.Size(75 * fac, 26 * fac);
                this.btnDeselectAll.Location = new System.Drawing.Point(256 * fac, 9 * fac);
                this.btnDeselectAll.Size = new System.Drawing.Size(75 * fac, 26 * fac);
                this.fileTypeCheckedListBox.Location = new System.Drawing.Point(8 * fac, 43 * fac);
                this.fileTypeCheckedListBox.Size = new System.Drawing.Size(325 * fac, 274 * fac);
                this.pictureBox1.Location = new System.Drawing.Point(5 * fac, 5 * fac);
                this.pictureBox1.Size = new System.Drawing.Size(24 * fac, 24 * fac);
                // Only a factor of 2 has its own larger images. Any other factor keeps the images
                // loaded from the form's resources.
                if (fac == 2)
                {
                    btn_ok.LeftImage = Properties.Resources.default_btn_left_2;
                    btn_ok.RightImage = Properties.Resources.default_btn_right_2;
                    btn_ok.MiddleImage = Properties.Resources.default_btn_middle_2;
                    pictureBox1.Image = Properties.Resources.fileType_icon_dpi2;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFileTypeFv.updateSizeAndLocForDPI", ex, false);
            }
        }

        /// <summary>
        /// The regular font is set on every control first, and then the buttons are passed to
        /// setMultiResBtnFont with the bold font. An exception is logged and stops the remaining
        /// font steps.
        /// </summary>
        public void setFonts()
        {
            try
            {
                fileTypeCheckedListBox.Font = cGlobalSettings.AppFontNormalRegular;
                btnDeselectAll.Font = cGlobalSettings.AppFontNormalRegular;
                cMultiResButton3.Font = cGlobalSettings.AppFontNormalRegular;
                btn_ok.Font = cGlobalSettings.AppFontNormalRegular;
                btnDeselectAll.NormalForeColor = Color.Black;
                cMultiResButton3.NormalForeColor = Color.Black;
                btn_ok.NormalForeColor = Color.White;
                Program.oMainReference.setMultiResBtnFont(btnDeselectAll, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(cMultiResButton3, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_ok, cGlobalSettings.AppFontNormalBold);

                ucMainBorder1.lblAppTitle.Font = cGlobalSettings.AppFontMainBorderTitleBold;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFileTypeFV.setFonts", ex, false);
            }
        }

        /// <summary>
        /// Replaces the designer placeholder texts, such as "btn_ok", with strings looked up by
        /// key.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                ucMainBorder1.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                ucMainBorder1.lblAppTitle.Text = cResourceManager.LoadString("tlb_filettypes");
                btnDeselectAll.Text = cResourceManager.LoadString("tlb_deselectAll");
                cMultiResButton3.Text = cResourceManager.LoadString("tlb_selectAll");
                btn_ok.Text = cResourceManager.LoadString("mainbtn_ok");

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFileTypeFV.LoadStrings", ex, false);
            }
        }
        public List<string> fileTypes { get; set; }

        private void cMultiResButton3_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks each entry by index. An empty list leaves the loop without doing
                // anything.
                for (int i = 0; i < fileTypeCheckedListBox.Items.Count; i++)
                {
                    fileTypeCheckedListBox.SetItemChecked(i, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFileTypeFV.cMultiResButton3_Click", ex, false);
            }
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecks each entry by index, the mirror of the Select All handler.
                for (int i = 0; i < fileTypeCheckedListBox.Items.Count; i++)
                {
                    fileTypeCheckedListBox.SetItemChecked(i, false);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFilteTypeFV.btnDeselectAll_Click", ex, false);
            }
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing ticked, the result stays an empty string rather than null.
                String filetype = "";
                for (int i = 0; i < fileTypeCheckedListBox.Items.Count; i++)
                {
                    if (fileTypeCheckedListBox.GetItemChecked(i))
                    {
                        // Each checked entry is wrapped in its own pair of semicolons. Ticking
                        // ".jpg" and ".png" gives ";.jpg;;.png;", so adjacent entries are
                        // separated by two semicolons.
                        filetype = filetype + ";" + fileTypeCheckedListBox.Items[i].ToString() + ";";
                    }
                }
                // The static value is set before Close, so it is already in place when the form
                // closes.
                FileViewerForm.FilteredFileTypes = filetype;
                this.FindForm().Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFileTypeFV.btn_ok_Click", ex, false);
            }
        }

        private void selectFileTypeFV_FormClosed(object sender, FormClosedEventArgs e)
        {
            FileViewerForm.FilteredFileTypes = null;
            this.FindForm().Close();
        }

        /// <summary>
        /// Runs once the form's handle exists, which is why Handle can be passed to the border here
        /// and not in the constructor.
        /// </summary>
        private void SelectFiletypeFV_Load(object sender, EventArgs e)
        {
            try
            {
                if (Program.scaleToHighDPI)
                {
                    // Docks the border to Fill again after the constructor undocked it for
                    // scaling, and then lets the main form adjust the border for the DPI.
                    ucMainBorder1.Dock = DockStyle.Fill;
                    ucMainBorder1.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(ucMainBorder1,this);
                }
                var maxbtn = this.ucMainBorder1.GetBtn_Maximize;
                maxbtn.Visible = false;
                var minbtn = this.ucMainBorder1.GetBtn_Minimize;
                minbtn.Visible = false;
                var sttbtn = this.ucMainBorder1.GetBtn_Settings;
                sttbtn.Visible = false;
                var hlpbtn = this.ucMainBorder1.GetBtn_Help;
                hlpbtn.Visible = false;
                this.ucMainBorder1.lnkddImage.Visible = false;
                this.ucMainBorder1.BaseHandle = this.Handle;
                // The close handler is attached in Load, so each time Load runs one more
                // subscription is added.
                this.ucMainBorder1.btn_close.Click += new EventHandler(ucMainBorder1_btn_close);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFiletypeFV.SelectFiletypeFV_Load", ex, false);
            }
        }

        private void ucMainBorder1_btn_close(object sender, EventArgs e)
        {
            try
            {
                FileViewerForm.FilteredFileTypes = FileViewerForm.FilteredFileTypes;
                // The form is closed first, and then the main form is activated so that focus
                // returns to it.
                this.FindForm().Close();
                Program.oMainReference.Activate();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SelectFiletypeFV.btn_close_Click", ex, false);
            }
        }
    }
}
