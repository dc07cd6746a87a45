/*
 * Asks for a folder name, creates that folder under folderPath and stores the full path in
 * Program.oMainReference.newFolderFullName for the main form to read; Cancel and the border's
 * close button set that field to null instead. The constructor applies strings, fonts and the
 * open-form flag, and under high DPI rescales the designer layout; Load then finishes the border
 * setup and wires its close button. Formclosed clears the open-form flag set in the constructor.
 * Exceptions in these handlers are logged rather than rethrown, so a failing step leaves the form
 * open and usable.
 */
using DAPLibrary;
using DiskAnalyzerPro.UserControls;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class CreateNewFolder : Form
    {
        /// <summary>
        /// Parent directory for the new folder; it must be set before OK is pressed with a name,
        /// since Path.Combine throws on null and that is only logged.
        /// </summary>
        public string folderPath { get; set; }
        /// <summary>
        /// InitializeComponent must run first because LoadStrings, setFonts and the DPI scaling all
        /// touch designer controls; a failure anywhere is logged and the form is still constructed.
        /// </summary>
        public CreateNewFolder()
        {
            try
            {
                InitializeComponent();
                LoadStrings();
                Activation.RegistrySettings.SetOpenForms(1);
                setFonts();
                if (Program.scaleToHighDPI)
                {
                    updateSizeAndLocForDPI(ucMainBorder1);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }

        /// <summary>
        /// Multiplies every designer coordinate by the integer dpiX, e.g. a factor of 2 gives a
        /// 600x256 client area with OK at (450,100) sized 116x64.
        /// </summary>
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                int dpiFactor = cGlobalSettings.dpiX;
                this.ClientSize = new Size(300 * dpiFactor, 128 * dpiFactor);
                mainborder.Size = new Size(300 * dpiFactor, 128 * dpiFactor);
                // Docking is dropped so the explicit Size sticks; TheForm_Load sets Fill again.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();
                // These literals repeat the designer values, so a designer layout change must be
                // copied here as well.
                pnlCreateNewFolder.Location = new Point(5 * dpiFactor, 34 * dpiFactor);
                btnOk.Location = new Point(225 * dpiFactor, 50 * dpiFactor);
                btnCancel.Location = new Point(150 * dpiFactor, 50 * dpiFactor);
                txbFolderName.Location = new Point(100 * dpiFactor, 14 * dpiFactor);
                lblEnterFolderName.Location = new Point(8 * dpiFactor, 17 * dpiFactor);
                pbFolderIcon.Location = new Point(5 * dpiFactor, 5 * dpiFactor);
                pbFolderIcon.Size = new Size(24 * dpiFactor, 24 * dpiFactor);
                txbFolderName.Size = new Size(173 * dpiFactor, 20 * dpiFactor);
                btnOk.Size = new Size(58 * dpiFactor, 32 * dpiFactor);
                pnlCreateNewFolder.Size = new Size(290 * dpiFactor, 89 * dpiFactor);
                btnCancel.Size = new Size(66 * dpiFactor, 32 * dpiFactor);
                // Only a factor of exactly 2 swaps in larger button and icon images; other factors
                // keep the designer images stretched to the new sizes.
                if (dpiFactor == 2)
                {
                    btnOk.LeftImage = Properties.Resources.default_btn_left_2;
                    btnOk.RightImage = Properties.Resources.default_btn_right_2;
                    btnOk.MiddleImage = Properties.Resources.default_btn_middle_2;
                    btnCancel.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    btnCancel.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                    btnCancel.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;
                    pbFolderIcon.Image = Properties.Resources.create_new_folder_icon_dpi2;

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }
        /// <summary>
        /// Replaces the designer placeholder texts, such as "btnOk", with localized resource
        /// strings.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                ucMainBorder1.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                ucMainBorder1.lblAppTitle.Text = cResourceManager.LoadString("CreateNewFolderTitle");
                lblEnterFolderName.Text = cResourceManager.LoadString("lblFolderCaption");
                btnOk.Text = cResourceManager.LoadString("btnOk");
                btnCancel.Text = cResourceManager.LoadString("btnCancel");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CreateNewFolder", ex, false);
            }


        }
        public void setFonts()
        {
            try
            {
                lblEnterFolderName.Font = cGlobalSettings.AppFontNormalRegular;
                txbFolderName.Font = cGlobalSettings.AppFontNormalRegular;
                btnOk.Font = cGlobalSettings.AppFontNormalRegular;
                btnCancel.Font = cGlobalSettings.AppFontNormalRegular;
                btnCancel.NormalForeColor = Color.White;
                btnOk.NormalForeColor = Color.White;

                // Regular fonts are assigned first, then both buttons are passed the bold font
                // through the main form's helper.
                Program.oMainReference.setMultiResBtnFont(btnCancel, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btnOk, cGlobalSettings.AppFontNormalBold);

                ucMainBorder1.lblAppTitle.Font = cGlobalSettings.AppFontBigBold;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }
        private void OkClicked(object sender, EventArgs e)
        {
            try
            {
                new DiskDriveDetails();
                string FldName = txbFolderName.Text;
                string strNewPath = "";
                // An empty name skips creation and leaves newFolderFullName untouched, but the
                // form still closes.
                if (FldName != "")
                {
                    // For example "C:\Data" plus "Reports" gives "C:\Data\Reports";
                    // CreateDirectory does not fail if that folder already exists.
                    strNewPath = Path.Combine(folderPath, FldName);
                    Directory.CreateDirectory(strNewPath);
                    Program.oMainReference.newFolderFullName = strNewPath;
                }
                this.FindForm().Close();
            }
            catch (PathTooLongException ptle)
            {
                // The form stays open after this message, so the user can enter a shorter name and
                // try again.
                MessageBox.Show(cResourceManager.LoadString("errPathIsTooLongForNewFolder"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ptle, false);

            }
            catch (Exception ex)
            {
                // Other errors, such as an invalid name or denied access, are only logged and the
                // form stays open.
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }

        /// <summary>
        /// Clearing the field tells the main form that no folder was created.
        /// </summary>
        private void CancelClicked(object sender, EventArgs e)
        {
            Program.oMainReference.newFolderFullName = null;
            this.FindForm().Close();
        }

        private void TheForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Restores Fill docking removed by updateSizeAndLocForDPI before the main form
                // adjusts the border for DPI.
                if (Program.scaleToHighDPI)
                {
                    ucMainBorder1.Dock = DockStyle.Fill;
                    ucMainBorder1.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(ucMainBorder1, this);
                }
                // This dialog cannot be maximized or minimized and has no settings or help, so
                // those border controls are hidden.
                cMultiResButton btn_max = this.ucMainBorder1.GetBtn_Maximize;
                btn_max.Visible = false;
                cMultiResButton btn_min = this.ucMainBorder1.GetBtn_Minimize;
                btn_min.Visible = false;
                LinkLabel settings = this.ucMainBorder1.GetBtn_Settings;
                settings.Visible = false;
                LinkLabel help_ = this.ucMainBorder1.GetBtn_Help;
                help_.Visible = false;
                ucMainBorder1.lnkddImage.Visible = false;
                // The border gets this form's handle, and its close button is routed to
                // newcloseForm so closing also clears the result.
                ucMainBorder1.BaseHandle = this.Handle;
                ucMainBorder1.btn_close.Click += new EventHandler(newcloseForm);
                txbFolderName.Focus();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }
        /// <summary>
        /// Same as Cancel, but also reactivates the main form after this dialog closes.
        /// </summary>
        private void newcloseForm(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.newFolderFullName = null;
                this.FindForm().Close();
                Program.oMainReference.Activate();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cHelpFrm", ex, false);
            }
        }

        /// <summary>
        /// Paired with SetOpenForms(1) in the constructor; runs whichever path closed the form.
        /// </summary>
        private void Formclosed(object sender, FormClosedEventArgs e)
        {
            Activation.RegistrySettings.SetOpenForms(0);
        }
    }
}
