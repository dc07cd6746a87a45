/*
 * Shows a borderless start screen with a heading, a set of bulleted localized labels, a
 * do-not-show checkbox and three buttons. The constructor reads the DPI factor, builds the
 * controls, fills their text and fonts, and rescales the layout when Program.scaleToHighDPI is
 * set. Load then hides the unused border buttons, hooks the border's close button and sets the
 * checkbox from a registry value, which chk_doNotShow_CheckedChanged writes back on every change.
 * The border close button and the change-search button both close this form and show a new
 * frmStartSearch through Program.oMainReference.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace DiskAnalyzerPro
{
    public partial class frmStartScreen : Form
    {
        /// <summary>
        /// Order matters here: scaleLevel must be set before any layout code uses it, and
        /// LoadStrings and setFonts touch controls that exist only after InitializeComponent.
        /// </summary>
        public frmStartScreen()
        {
            // Overwrites the field initializer value of 1, which runs before this constructor
            // body.
            scaleLevel = cGlobalSettings.dpiX;
            InitializeComponent();

            this.DoubleBuffered = true;
            // Runs before updateSizeAndLocForDPI, so at scale 2 the high-DPI title image set there
            // replaces the normal one set here.
            LoadStrings();
            setFonts();

            if (Program.scaleToHighDPI)
            {   
                // Also sets mainBorder.Dock to None; frmStartScreen_Load restores Fill later when
                // high DPI is on.
                updateSizeAndLocForDPI(mainBorder);
            }  
            
        }

        /// <summary>
        /// Integer multiplier applied to the designer coordinates, so only whole scale factors are
        /// representable.
        /// </summary>
        private int scaleLevel = 1;


        /// <summary>
        /// Adjusts the window styles before the handle is created, choosing the flags by the major
        /// OS version.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                //Windows XP
                if (Environment.OSVersion.Version.Major == 5)
                {
                    cp.Style |= 0x00020000; //WS_MINIMIZEBOX
                    cp.ClassStyle |= 0x00000008; //CS_DBLCLKS
                }
                else
                {
                    // On any major version other than 5, composited painting double-buffers the
                    // whole window with its children, which reduces flicker on this borderless
                    // form.
                    cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED = &H2000000;             
                }
                return cp;
            }

        }


        /// <summary>
        /// Scales the layout of the form by the current DPI factor.
        /// </summary>    
        /// <param name="mainborder">The border control of the form.</param>
        public void updateSizeAndLocForDPI(UserControls.ucMainBorder mainborder)
        {
            // Any exception is logged and swallowed, so a failure can leave the layout partly
            // scaled.
            try
            {
                // The designer values are multiplied by scaleLevel; at scale 2 the client area
                // becomes 1450 by 774.
                this.ClientSize = new Size(725 * scaleLevel, 387 * scaleLevel);
                mainborder.Size = new Size(725 * scaleLevel, 387 * scaleLevel);

                // Undocking keeps the docking layout from overriding the explicit size set just
                // above.
                mainborder.Dock = System.Windows.Forms.DockStyle.None;
                mainborder.Anchor = System.Windows.Forms.AnchorStyles.None;
                this.BringToFront();


                panelContent.Location = new Point(5 * scaleLevel, 34 * scaleLevel);
                panelContent.Size = new Size(715 * scaleLevel, 292 * scaleLevel);

                panelButtons.Location = new Point(5 * scaleLevel, 326 * scaleLevel);
                panelButtons.Size = new Size(715 * scaleLevel, 56 * scaleLevel);

                // The separator line keeps a height of 1 pixel at every scale and only its width
                // grows.
                pImg.Location = new Point(0, 0);
                pImg.Size = new Size(715 * scaleLevel, 1);

                // Most positions here copy the designer values times scaleLevel, but this label's
                // Y is 261 rather than the designer's 256.
                lnknewRepeat.Location = new Point(7 * scaleLevel, 261 * scaleLevel);
                lnknewRepeat.Size = new Size(701 * scaleLevel, 23 * scaleLevel);

                lnkHints.Location = new Point(26 * scaleLevel, 220 * scaleLevel);

                lnkBigFiles.Location = new Point(26 * scaleLevel, 188 * scaleLevel);

                lnkDuplicateFiles.Location = new Point(26 * scaleLevel, 157 * scaleLevel);

                lnkDirectoryStructure.Location = new Point(26 * scaleLevel, 125 * scaleLevel);

                lnkOldFiles.Location = new Point(26 * scaleLevel, 94 * scaleLevel);

                lnkUnnecessaryFiles.Location = new Point(25 * scaleLevel, 60 * scaleLevel);

                chk_doNotShow.Location = new Point(9 * scaleLevel, 18 * scaleLevel);

                btn_startSearch.Location = new Point(369 * scaleLevel, 12 * scaleLevel);
                btn_startSearch.Size = new Size(100 * scaleLevel, 32 * scaleLevel);


                btn_selectSearchType.Location = new Point(598 * scaleLevel, 12 * scaleLevel);
                btn_selectSearchType.Size = new Size(108 * scaleLevel, 32 * scaleLevel);

                btn_cancel.Location = new Point(484 * scaleLevel, 12 * scaleLevel);
                btn_cancel.Size = new Size(100 * scaleLevel, 32 * scaleLevel);


                lblHeading.Location = new Point(26 * scaleLevel, 18 * scaleLevel);


              

                // The three-part button images and the title image are swapped for larger
                // resources only when the factor is exactly 2; other factors keep the designer
                // images at the new sizes.
                if (scaleLevel == 2)
                {
                    btn_startSearch.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    btn_startSearch.RightImage = Properties.Resources.default_btn_gray_right_dpi2; ;
                    btn_startSearch.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2; ;

                    btn_selectSearchType.LeftImage = Properties.Resources.default_btn_left_2;
                    btn_selectSearchType.RightImage = Properties.Resources.default_btn_right_2;
                    btn_selectSearchType.MiddleImage = Properties.Resources.default_btn_middle_2;

                    btn_cancel.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    btn_cancel.RightImage = Properties.Resources.default_btn_gray_right_dpi2; ;
                    btn_cancel.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;

                    // Same registered-and-not-expired test as LoadStrings, picking the dpi2
                    // variant of each title image.
                    if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired) //application is registered
                    {
                        mainborder.lblAppTitle.Image = (System.Drawing.Image)global::DiskAnalyzerPro.Properties.Resources.Application_name_dpi2;   
                    }
                    else //application is not registered
                    {
                        mainborder.lblAppTitle.Image = (System.Drawing.Image)global::DiskAnalyzerPro.Properties.Resources.Application_name_personal_dpi2;
                    }
                    


                }
                
             }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucStartScreen - updateSizeAndLocForDPI :", ex, false);
            }

        }

        /// <summary>
        /// Assigns shared fonts from cGlobalSettings; button fonts go through
        /// Program.oMainReference, so that reference must be set before this form is constructed.
        /// </summary>
        public void setFonts()
        {
            try
            {
                lblHeading.Font = cGlobalSettings.AppFontMoreBigBold;
                chk_doNotShow.Font = cGlobalSettings.AppFontNormalRegular;

                lnkUnnecessaryFiles.Font = cGlobalSettings.AppFontBigRegular;
                lnkOldFiles.Font = cGlobalSettings.AppFontBigRegular;
                lnkDirectoryStructure.Font = cGlobalSettings.AppFontBigRegular;
                lnkDuplicateFiles.Font = cGlobalSettings.AppFontBigRegular;
                lnkBigFiles.Font = cGlobalSettings.AppFontBigRegular;
                lnkHints.Font = cGlobalSettings.AppFontBigRegular;
                lnknewRepeat.Font = cGlobalSettings.AppFontBigRegular;


                // White text for the normal state only; the other states stay at the Color.Empty
                // set in the designer.
                btn_selectSearchType.NormalForeColor= Color.White;
                btn_startSearch.NormalForeColor = Color.White;
                btn_cancel.NormalForeColor = Color.White;

                Program.oMainReference.setMultiResBtnFont(btn_selectSearchType, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_startSearch, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_cancel, cGlobalSettings.AppFontNormalBold);

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucStartScreen - setFonts :", ex, false);
            }
        }

        /// <summary>
        /// Fills every visible text from cResourceManager and picks the title image by registration
        /// state.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired) //application is registered
                {
                    mainBorder.lblAppTitle.Image = (System.Drawing.Image)global::DiskAnalyzerPro.Properties.Resources.Application_name; 
                }
                else //application is not registered
                {
                    mainBorder.lblAppTitle.Image = (System.Drawing.Image)global::DiskAnalyzerPro.Properties.Resources.Application_name_personal;
                }

                // Pins the title image to the top left of the border.
                mainBorder.lblAppTitle.Location = new Point(3, 1);

                mainBorder.lnkddImage.Visible = false;


                lblHeading.Text = cResourceManager.LoadString("UseCaseScreenHeading");
                // Each feature label gets a bullet prefix; the heading, the save-searches line and
                // the buttons do not.
                lnkUnnecessaryFiles.Text = ("● " + cResourceManager.LoadString("UnnecessaryFiles"));
                lnkOldFiles.Text = ("● " + cResourceManager.LoadString("OldFiles"));
                lnkDirectoryStructure.Text = ("● " + cResourceManager.LoadString("DirectoryStructure"));
                lnkDuplicateFiles.Text = ("● " + cResourceManager.LoadString("DuplicateFiles"));
                lnkBigFiles.Text = ("● " + cResourceManager.LoadString("LargeFiles"));
                lnkHints.Text = ("● " + cResourceManager.LoadString("Hints"));
                lnknewRepeat.Text = cResourceManager.LoadString("SaveSearches");

                chk_doNotShow.Text = cResourceManager.LoadString("DoNotShowAgain");
                btn_startSearch.Text = cResourceManager.LoadString("StartSearch");
                btn_selectSearchType.Text = cResourceManager.LoadString("ChangeSearch");
                btn_cancel.Text = cResourceManager.LoadString("Cancel");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("URL Stater - LoadStrings :", ex, false);
            }
        }

        /// <summary>
        /// Attached to the border's close button in frmStartScreen_Load, not in the designer.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            try
            {
                // FindForm on a form returns the form itself, so this closes the start screen
                // before the next dialog opens.
                this.FindForm().Close();
                // Stores the new dialog in Program.startSearchBrowserDlg, replacing any earlier
                // instance held there.
                Program.startSearchBrowserDlg = new Forms.frmStartSearch();

                Program.oMainReference.Progress_Show(Program.startSearchBrowserDlg,true);

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreen-->btn_cancel_Click", ex, false);
            }
        }

        private void frmStartScreen_Load(object sender, EventArgs e)
        {
            try
            {
                // Redocks the border to Fill after the constructor undocked it for sizing, then
                // lets the main form apply its own DPI adjustments.
                if (Program.scaleToHighDPI)
                {
                    mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
                    mainBorder.Refresh();

                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                   
                }

                // The border's maximize, minimize, settings and help controls are hidden, which
                // leaves close as the only title-bar action.
                cMultiResButton btn_maximize = mainBorder.GetBtn_Maximize;
                btn_maximize.Visible = false;
                cMultiResButton btn_minimize = mainBorder.GetBtn_Minimize;
                btn_minimize.Visible = false;

                LinkLabel btn_settings = mainBorder.GetBtn_Settings;
                btn_settings.Visible = false;

                LinkLabel btn_help = mainBorder.GetBtn_Help;
                btn_help.Visible = false;


                // Subscribes on each Load; Load normally fires once per form, so the handler runs
                // once per click.
                mainBorder.btn_close.Click += new System.EventHandler(this.CloseButton_Click);

                // The designer starts the box checked, so a stored 1 fires no CheckedChanged,
                // while any other value unchecks it and the handler writes 0 back.
                if (Activation.RegistrySettings.GetShowGettingStartedGuide() == 1)
                {
                    chk_doNotShow.Checked = true;
                }
                else
                {
                    chk_doNotShow.Checked = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreen_Load :", ex, false);
            }          
        }

        /// <summary>
        /// Starts an executable from the application's startup folder; a missing file throws and is
        /// only logged.
        /// </summary>
        private void btn_startSearch_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();
                string path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "packernotepad.exe");
                p.StartInfo.FileName = path;
                // The argument is the same full path prefixed with a space.
                p.StartInfo.Arguments = " " + path;
                p.Start();
                p = null;              
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucStartSearch->btn_startSearch_Click", ex, false);
            }
        }

        /// <summary>
        /// Wired to the Click of the btn_cancel button in InitializeComponent; opens a web address
        /// through the shell's default handler.
        /// </summary>
        private void lnk_howItWorks_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.fennerix.com/store");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ucAutoClean - lnk_howItWorks_Click :", ex, false);
            }
        }



        /// <summary>
        /// Does the same steps as CloseButton_Click: closes this form and shows a fresh
        /// frmStartSearch.
        /// </summary>
        private void btn_selectSearchType_Click(object sender, EventArgs e)
        {
            try
            {
                this.FindForm().Close(); 
                Program.startSearchBrowserDlg = new Forms.frmStartSearch();
                Program.oMainReference.Progress_Show(Program.startSearchBrowserDlg, true);

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreen-->btn_selectSearchType_Click", ex, false);
            }
        }

        /// <summary>
        /// Persists the checkbox each time it changes, also when frmStartScreen_Load sets it from
        /// the registry.
        /// </summary>
        private void chk_doNotShow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked stores 1 and unchecked stores 0, the same values frmStartScreen_Load
                // compares against.
                if (chk_doNotShow.Checked)
                {
                    Activation.RegistrySettings.SetShowGettingStartedGuide(1);
                }
                else
                {
                    Activation.RegistrySettings.SetShowGettingStartedGuide(0);
                }
            }
            catch (Exception ex)
            {
                 cGlobalSettings.oLogger.WriteLogException("frmStartScreen-->btn_selectSearchType_Click", ex, false);
            }
        }
    }
}
