/*
 * Drives the main form's tab strip, a looping scanning animation, recycle-bin and network-dialog
 * helpers, the utility-kit window and click-tracking pixels. The tab handlers call a SelectXTab
 * method, restyle the tab buttons with one image set chosen from Program.scaleToHighDPI and
 * dpiScale, and then show exactly one of the three tab panels. The animation methods share the
 * IsScanningAvi flag and the MCI alias "movie", so StopScanningAvi only closes what
 * PlayScanningAvi opened. Tracking goes from a thread-pool item, which formats the label, to a
 * BeginInvoke on the UI thread, which creates the web agent. Nearly every method catches its own
 * exceptions and logs them instead of letting them reach the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;

using ASP.UserControls;
using DiskAnalyzerPro.Forms;
using System.Diagnostics;


namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region PlayScanningAvi
        /// <summary>
        /// Plays the default animation file from the application folder; the other overload does
        /// the work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayScanningAvi(IntPtr PictureBoxHandle)
        {
            PlayScanningAvi(PictureBoxHandle, "Scanning.avi");
        }

        /// <summary>
        /// Sends four MCI string commands in order (open, window, put, play), because each later
        /// command refers to the alias that "open" creates. Any exception is logged and
        /// IsScanningAvi keeps its old value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PlayScanningAvi(IntPtr PictureBoxHandle, string sAviName)
        {
            // Centres the picture box in its host panel using integer division: a host 300 wide
            // and a box 100 wide give x = (300 - 100) / 2 = 100.
            AviPictureBox.Location = new Point((AviHostPanel.Width - AviPictureBox.Width) / 2, (AviHostPanel.Height - AviPictureBox.Height) / 2);
            string sCmd = string.Empty;
            try
            {
                // Opens the file from the application's startup folder as AVI video under the
                // alias "movie". The alias is what the following commands and StopScanningAvi
                // refer to.
                sCmd = string.Format("open \"{0}\" type avivideo alias {1}", Path.Combine(Application.StartupPath, sAviName), "movie");
                SendMciCommand(sCmd, IntPtr.Zero);

                // Binds playback to the window handle the caller passed, which can differ from
                // AviPictureBox's own handle.
                sCmd = string.Format("window {0} handle {1}", "movie", PictureBoxHandle);
                SendMciCommand(sCmd, IntPtr.Zero);

                // The destination rectangle starts at 0,0 and takes its size from AviPictureBox,
                // whatever handle was passed, so the video is scaled to fill that box.
                sCmd = "put {0} destination at {1} {2} {3} {4}";
                sCmd = string.Format(sCmd, "movie", 0, 0, AviPictureBox.Width, AviPictureBox.Height);
                SendMciCommand(sCmd, IntPtr.Zero);

                // "repeat" loops playback until StopScanningAvi pauses and closes the alias.
                sCmd = string.Format("play {0} repeat", "movie");
                SendMciCommand(sCmd, IntPtr.Zero);

                // Set only after all four commands return without throwing, so a failed start
                // leaves StopScanningAvi with nothing to close.
                IsScanningAvi = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(string.Format("Error:{0} \r\nMethod:{1}.", this.Name, ex.Message), false);
            }
        }

        /// <summary>
        /// Stops the animation only when IsScanningAvi is set, so repeated calls, or a call without
        /// a prior play, send no MCI commands.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopScanningAvi()
        {
            try
            {
                if (IsScanningAvi)
                {
                    string sCmd = string.Format("pause {0}", "movie");
                    SendMciCommand(sCmd, IntPtr.Zero);

                    // Closing releases the "movie" alias, so a later PlayScanningAvi can open it
                    // again.
                    sCmd = string.Format("close  {0}", "movie");
                    SendMciCommand(sCmd, IntPtr.Zero);

                    IsScanningAvi = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(string.Format("Error:{0} \r\nMethod:{1}.", this.Name, ex.Message), false);
            }
        }

        /// <summary>
        /// Counts the items in a Shell special folder through the Shell32 COM interface. Any
        /// exception makes it return 1, which callers cannot tell apart from a real count of one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCount()
        {
            int ret = 0;
            try
            {
                Shell32.Shell shell = new Shell32.Shell();
                // Asks the Shell for special folder number 10, the folder this code holds as the
                // recycle bin, and counts its Items collection.
                Shell32.Folder recyclebin = shell.NameSpace(10);
                ret = recyclebin.Items().Count;
            }
            catch (Exception Ex)
            {
                ret = 1;
                cGlobalSettings.oLogger.WriteLogException("DAPForm.GetCount", Ex, false);
            }

            return ret;
        }
        #endregion PlayScanningAvi

        #region checkRecycleBin
        /// <summary>
        /// Starts a new thread for each call that runs UpdateCountOnUIThread. Thread creation and
        /// start failures are logged, not thrown. The thread is not marked as background, so it can
        /// keep the process alive until it finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void checkRecycleBin()
        {
            Thread checkRecycleBinThread;
            try
            {
                checkRecycleBinThread = new Thread(new ThreadStart(UpdateCountOnUIThread));
                checkRecycleBinThread.Start();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.checkRecycleBin", ex, false);
            }
        }
        #endregion checkRecycleBin
        #region OnHelpLinkClick
        /// <summary>
        /// Opens a fixed web address through Process.Start, which hands it to the system's default
        /// handler. Failures are logged only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpLinkClick(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://help.example/");
            }
            catch (Exception Ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.BuyProLink_Click", Ex, false);
            }
        }
        #endregion OnHelpLinkClick;
        #region OnToolsMenuClick
        /// <summary>
        /// Records a tracking event, then runs TryShowNetworkDialogAlt on a new thread for each
        /// click so the UI thread is not held while it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnToolsMenuClick(object sender, EventArgs e)
        {
            Thread checkAppThreadDU;
            Program.oMainReference.FireEventTrackingPixelInThread(cConstants.UTM_BTN_LINK, cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), cConstants.UTM_Action_Under_Mouse);
            // The ThreadStart delegate is created on the first click and kept in a field, so later
            // clicks reuse the same delegate for each new thread.
            if (RecycleBinThreadStart == null)
            {
                RecycleBinThreadStart = new ThreadStart(TryShowNetworkDialogAlt);
            }
            checkAppThreadDU = new Thread(RecycleBinThreadStart);
            checkAppThreadDU.Name = "DuplicateExperts.exe";
            checkAppThreadDU.Start();
        }
        #endregion OnToolsMenuClick
        #region OnExitClick2;
        /// <summary>
        /// Records a tracking event, then calls WNetDisconnectDialog with this form's handle as the
        /// owner window. Unlike the other handlers it has no try/catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExitClick2(object sender, EventArgs e)
        {
            Program.oMainReference.FireEventTrackingPixelInThread(cConstants.UTM_BTN_LINK, cEnums.eUTM_BTN_TYPE.Menu_Tools.ToString(), cConstants.UTM_Action_Button_Click);
            WNetDisconnectDialog(this.Handle, 1);
        }
        #endregion OnExitClick2
        #region OnFirstTabClick
        /// <summary>
        /// Switches to the first tab. It calls SelectHomeTab, restyles the buttons so
        /// FirstTabButton looks active and the others inactive, then shows only FirstTabPanel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFirstTabClick(object sender, EventArgs e)
        {
            try
            {
                SelectHomeTab();

                // Image set choice: base images when high-DPI scaling is off, _dpi2 images when
                // dpiScale is 2. At any other scale no icons change, but the panels still switch.
                if (!Program.scaleToHighDPI)
                {
                    SetHoverIcon(FirstTabButton, Properties.Resources.first_select_1);
                    SetActiveStyle(FirstTabButton, Properties.Resources.first_select_1);

                    SetInactiveStyle(OverviewBtn, Properties.Resources.second_normal_2);

                    // With the utility kit enabled, ChartsBtn gets the _uk image variant and
                    // LanguageBtn is also restyled with dark text.
                    if (!Program.IsUtilityKitRequired)
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_3);
                    }
                    else
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_3_uk);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_1);
                    }
                }
                else if (dpiScale == 2)
                {
                    // Same layout as the standard branch, using the double-resolution images.
                    SetHoverIcon(FirstTabButton, Properties.Resources.first_select_1_dpi2);
                    SetActiveStyle(FirstTabButton, Properties.Resources.first_select_1_dpi2);

                    SetInactiveStyle(OverviewBtn, Properties.Resources.second_normal_2_dpi2);

                    if (!Program.IsUtilityKitRequired)
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_3_dpi2);
                    }
                    else
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_3_uk_dpi2);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_1_dpi2);
                    }
                }

                // Exactly one panel is visible at a time. Each tab handler sets all three so no
                // earlier tab stays shown.
                FirstTabPanel.Visible = true;
                SecondTabPanel.Visible = false;
                LastTabPanel.Visible = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.FADUMouseDown", ex, false);
            }
        }

        /// <summary>
        /// Marks a tab as selected with black text and the given icon. Bringing it to the top of
        /// its parent's z-order keeps it above the inactive tabs, which are sent to the back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetActiveStyle(cMultiResButton ctrl, Bitmap image)
        {
            ctrl.NormalIcon = image;
            ctrl.NormalForeColor = Color.Black;
            ctrl.BringToFront();
        }

        /// <summary>
        /// Marks a tab as unselected with white text and sends it to the bottom of the z-order,
        /// beneath the active tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInactiveStyle(cMultiResButton ctrl, Bitmap image)
        {
            ctrl.NormalForeColor = Color.White;
            ctrl.NormalIcon = image;
            ctrl.SendToBack();
        }

        /// <summary>
        /// Same as SetInactiveStyle but with black text. It is used for LanguageBtn, whose images
        /// need dark text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInactiveDarkStyle(cMultiResButton ctrl, Bitmap image)
        {
            ctrl.NormalForeColor = Color.Black;
            ctrl.NormalIcon = image;
            ctrl.SendToBack();
        }

        /// <summary>
        /// Sets only the hover image. Callers pass the same bitmap as the active icon, so hovering
        /// over the selected tab does not change its look.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetHoverIcon(cMultiResButton ctrl, Bitmap image)
        {
            ctrl.HoverIcon = image;
        }
        #endregion OnFirstTabClick
        #region OnSecondTabClick
        /// <summary>
        /// Switches to the second tab: calls SelectViewTab, makes OverviewBtn active and the others
        /// inactive, then shows only SecondTabPanel. Image choice follows the same DPI and
        /// utility-kit rules as OnFirstTabClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSecondTabClick(object sender, EventArgs e)
        {
            try
            {
                SelectViewTab();
                if (!Program.scaleToHighDPI)
                {
                    SetHoverIcon(OverviewBtn, Properties.Resources.second_select_1);
                    SetActiveStyle(OverviewBtn, Properties.Resources.second_select_1);

                    SetInactiveStyle(FirstTabButton, Properties.Resources.first_normal_3);

                    if (!Program.IsUtilityKitRequired)
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_2);
                    }
                    else
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_2_uk);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_1);
                    }
                }
                else if (dpiScale == 2)
                {
                    SetHoverIcon(OverviewBtn, Properties.Resources.second_select_1_dpi2);
                    SetActiveStyle(OverviewBtn, Properties.Resources.second_select_1_dpi2);

                    SetInactiveStyle(FirstTabButton, Properties.Resources.first_normal_3_dpi2);

                    if (!Program.IsUtilityKitRequired)
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_2_dpi2);
                    }
                    else
                    {
                        SetInactiveStyle(ChartsBtn, Properties.Resources.last_normal_2_uk_dpi2);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_1_dpi2);
                    }
                }

                // Hide the other two panels and show the second.
                FirstTabPanel.Visible = false;
                SecondTabPanel.Visible = true;
                LastTabPanel.Visible = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.bcollectionBtn_MouseDown", ex, false);
            }
        }
        #endregion OnSecondTabClick
        #region OnLastTabClick
        /// <summary>
        /// Switches to the last tab. First it starts the background recycle-bin check, then calls
        /// SelectToolsTab. ChartsBtn becomes active, using the _uk image when the utility kit is
        /// enabled, and only LastTabPanel is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLastTabClick(object sender, EventArgs e)
        {
            try
            {
                // Runs before the restyling, so the check thread starts even if a later step
                // throws.
                checkRecycleBin();
                SelectToolsTab();
                if (!Program.scaleToHighDPI)
                {
                    // Here the utility-kit flag picks the active ChartsBtn image. LanguageBtn uses
                    // its second dark image, unlike the first-tab and second-tab handlers.
                    if (!Program.IsUtilityKitRequired)
                    {
                        SetHoverIcon(ChartsBtn, Properties.Resources.last_select_1);
                        SetActiveStyle(ChartsBtn, Properties.Resources.last_select_1);
                    }
                    else
                    {
                        SetHoverIcon(ChartsBtn, Properties.Resources.last_select_1_uk);
                        SetActiveStyle(ChartsBtn, Properties.Resources.last_select_1_uk);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_2);
                    }

                    SetInactiveStyle(FirstTabButton, Properties.Resources.first_normal_1);
                    SetInactiveStyle(OverviewBtn, Properties.Resources.second_normal_1);

                    
                }
                else if (dpiScale == 2)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        SetHoverIcon(ChartsBtn, Properties.Resources.last_select_1_dpi2);
                        SetActiveStyle(ChartsBtn, Properties.Resources.last_select_1_dpi2);
                    }
                    else
                    {
                        SetHoverIcon(ChartsBtn, Properties.Resources.last_select_1_uk_dpi2);
                        SetActiveStyle(ChartsBtn, Properties.Resources.last_select_1_uk_dpi2);
                        SetInactiveDarkStyle(LanguageBtn, Properties.Resources.uk_normal_2_dpi2);
                    }

                    SetInactiveStyle(FirstTabButton, Properties.Resources.first_normal_1_dpi2);
                    SetInactiveStyle(OverviewBtn, Properties.Resources.second_normal_1_dpi2);

                    
                }
                // Show only the last panel.
                FirstTabPanel.Visible = false;
                SecondTabPanel.Visible = false;
                LastTabPanel.Visible = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.fc_RecycleBin_MouseDown", ex, false);
            }

        }
        #endregion OnLastTabClick;
        #region OnUtilityKitClick;
        /// <summary>
        /// Opens the utility-kit window, but only when IsInternetConnected reports a connection;
        /// otherwise it shows a localized message box. A missing kit executable is fetched first,
        /// then a fresh ucUtilityKit is placed in the shared form and shown through Progress_Show.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUtilityKitClick(object sender, EventArgs e)
        {
            try
            {
                if (IsInternetConnected())
                {
                    cUpdator uKit;
                    // The update check runs synchronously on the UI thread, and only when the
                    // executable is absent from the app-data application path.
                    if (!File.Exists(System.IO.Path.Combine(oUtils.getAppDataApplicationPath(), "UCP.exe")))
                    {
                        uKit = new cUpdator();
                        uKit.Check_Utility_kit();
                        uKit = null;
                    }

                    // Clears the global scan-complete flag before the kit view is opened.
                    cGlobalSettings.bScanComplete = false;
                    // The host form is created once and reused on later clicks.
                    if (UtilitiesKitForm == null)
                    {
                        UtilitiesKitForm = new frmUtilitiesKit();
                    }

                    // A new control is created and wired to the close handler on each click.
                    oUtilityKit = new ucUtilityKit();
                    oUtilityKit.pcCloseBtn.Click += new EventHandler(OnUtilityKitCloseClick);

                    // The DPI layout is applied before the control is added and initialized, so
                    // InitControl works with the scaled sizes.
                    if (Program.scaleToHighDPI)
                    {
                        updateSizeAndLocForDPI(oUtilityKit);
                    }

                    // Added, made visible, initialized, then brought to the front of ukChildPanel,
                    // above any control already there.
                    UtilitiesKitForm.ukChildPanel.Controls.Add(oUtilityKit);
                    oUtilityKit.Visible = true;
                    oUtilityKit.InitControl();
                    oUtilityKit.BringToFront();

                    Program.oMainReference.FireEventTrackingPixelInThread(cConstants.UTM_BTN_LINK, cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), cConstants.UTM_Action_Button_Click);
                    // Shows the shared form through Progress_Show after the tracking event is
                    // queued.
                    Progress_Show(UtilitiesKitForm, true);
                }
                else
                {
                    // With no connection nothing is created and the flags are left unchanged.
                    MessageBox.Show(cResourceManager.LoadString("InternetConnection_Failed"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.bUtilityKitBtn_MouseUp", ex, false);
            }

        }
        #endregion OnUtilityKitClick;
        /// <summary>
        /// Rescales the utility-kit header from fixed base coordinates by multiplying each by the
        /// integer dpiScale. For example, with dpiScale 2 the control grows from 758×436 to
        /// 1516×872 and the close button moves from 691,15 to 1382,30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateSizeAndLocForDPI(ucUtilityKit ucUtilityKit) {
            try
            {
                // Every size and position is a base value times dpiScale, so at scale 1 the layout
                // is left at its base values.
                ucUtilityKit.Size = new Size(758 * dpiScale, 436 * dpiScale);
                ucUtilityKit.customPanel2.Location = new Point(19 * dpiScale, 7 * dpiScale );
                ucUtilityKit.customPanel2.Size = new Size(719 * dpiScale, 61 * dpiScale);
                ucUtilityKit.pcCloseBtn.Location = new Point(691 * dpiScale, 15 * dpiScale);
                ucUtilityKit.pcCloseBtn.Size = new Size(16 * dpiScale, 12 * dpiScale);
                ucUtilityKit.lbltryThem.Location = new Point(422 * dpiScale, 9 * dpiScale);
                ucUtilityKit.lbltryThem.Size = new Size(159 * dpiScale, 26 * dpiScale);
                ucUtilityKit.lblMainTitle.Location = new Point(53 * dpiScale, 8 * dpiScale);
                ucUtilityKit.lblMainTitle.Size = new Size(419 * dpiScale, 26 * dpiScale);
                ucUtilityKit.pictureBox1.Location = new Point(12 * dpiScale, 2 * dpiScale);
                ucUtilityKit.pictureBox1.Size = new Size(45 * dpiScale, 50 * dpiScale);
                // Double-resolution bitmaps exist only for scale 2. At other scales the images
                // keep their original resolution and are simply placed in larger boxes.
                if (dpiScale == 2)
                {

                    ucUtilityKit.pcCloseBtn.Image = Properties.Resources.close_2dpi;
                    ucUtilityKit.pictureBox1.Image = Properties.Resources.heading_icon_dpi2;
                }

            }
            catch (Exception ex)  {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.updateSizeAndLocForDPI", ex, false);
            }
        }

        /// <summary>
        /// Rescales a product tile the same way, multiplying base coordinates by dpiScale. Labels
        /// get a MaximumSize cap so their text can wrap instead of widening the tile.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateSizeAndLocForDPI(ucProducts ucProduct)
        {
            try
            {
                ucProduct.Size = new Size(716 * dpiScale, 163 * dpiScale);
                // The inner panel stays at the origin and fills the whole tile, so its size
                // matches the tile's 716×163 base.
                ucProduct.customPanel1.Location = new Point(0, 0);
                ucProduct.customPanel1.Size = new Size(716 * dpiScale, 163 * dpiScale);
                ucProduct.pnlPrivacyPolicy.Location = new Point(129 * dpiScale, 130 * dpiScale);
                ucProduct.pnlPrivacyPolicy.Size = new Size(360 * dpiScale, 19 * dpiScale);
                ucProduct.pnlKeybenifit.Location = new Point(129 * dpiScale, 63 * dpiScale);
                ucProduct.pnlKeybenifit.Size = new Size(438 * dpiScale, 71 * dpiScale);
                ucProduct.pictureBox3.Location = new Point(5 * dpiScale, 31 * dpiScale);
                ucProduct.pictureBox3.Size = new Size(10 * dpiScale, 10 * dpiScale);
                ucProduct.lblKeyBenifits2.Location = new Point(15 * dpiScale, 25 * dpiScale);
                ucProduct.lblKeyBenifits2.Size = new Size(254 * dpiScale, 19 * dpiScale);
                ucProduct.pictureBox2.Location = new Point(4 * dpiScale, 31 * dpiScale);
                ucProduct.pictureBox2.Size = new Size(10 * dpiScale, 10 * dpiScale);
                ucProduct.lblKeyBenifits1.Location = new Point(15 * dpiScale, 1 * dpiScale);
                ucProduct.lblKeyBenifits1.Size = new Size(254 * dpiScale, 19 * dpiScale);
                ucProduct.pictureBox1.Location = new Point(4 * dpiScale, 8 * dpiScale);
                ucProduct.pictureBox1.Size = new Size(10 * dpiScale, 10 * dpiScale);
                ucProduct.cBtnInstall.Location = new Point(569 * dpiScale, 67 * dpiScale);
                ucProduct.cBtnInstall.Size = new Size(132 * dpiScale, 41 * dpiScale);
                ucProduct.imgProduct.Location = new Point(19 * dpiScale, 36 * dpiScale);
                ucProduct.imgProduct.Size = new Size(90 * dpiScale, 90 * dpiScale);
                ucProduct.lblTitle.Location = new Point(180 * dpiScale, 64 * dpiScale);
                ucProduct.lblTitle.MaximumSize = new Size(440 * dpiScale, 50 * dpiScale);
                ucProduct.lblKeybenefits.Location = new Point(129 * dpiScale, 37 * dpiScale);
                ucProduct.lblKeybenefits.MaximumSize = new Size(440 * dpiScale, 50 * dpiScale);
                ucProduct.lblKeybenefits.Size = new Size(101 * dpiScale, 20 * dpiScale);
                // The progress bar shares the install button's base position, 569,67, so at any
                // scale the two occupy the same spot.
                ucProduct.pProgressbar.Location = new Point(569 * dpiScale, 67 * dpiScale);
                ucProduct.pProgressbar.Size = new Size(131 * dpiScale, 38 * dpiScale);
                ucProduct.lblname.Location = new Point(128 * dpiScale, 6 * dpiScale);
                ucProduct.lblname.MaximumSize = new Size(440 * dpiScale, 50 * dpiScale);
                ucProduct.lblname.Size = new Size(134 * dpiScale, 28 * dpiScale);
                ucProduct.lblKeyBenifits3.Location = new Point(15 * dpiScale, 48 * dpiScale);
                ucProduct.lblKeyBenifits3.Size = new Size(254 * dpiScale, 19 * dpiScale);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.updateSizeAndLocForDPI", ex, false);
            }
        }
        #region OnUtilityKitCloseClick
        /// <summary>
        /// Closes the utility-kit form only while cGlobalSettings.bUKScanningComplete is false.
        /// When that flag is true it shows the localized "Abort_Uk" message and leaves the form
        /// open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUtilityKitCloseClick(object sender, EventArgs e)
        {
            try
            {
                // Progress_Close receives the same shared form that OnUtilityKitClick showed.
                if (!cGlobalSettings.bUKScanningComplete)
                    Progress_Close(UtilitiesKitForm);
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("Abort_Uk"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.FH_PCCloseBtn", ex, false);
            }

        }
        #endregion OnUtilityKitCloseClick

        #region Tracking Pixel
        /// <summary>
        /// Queues a tracking event on the thread pool and returns at once. The format string and
        /// arguments are captured and formatted later on the pool thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEventTrackingPixelInThread(string format, params Object[] args)
        {
            try
            {
                // Only queuing failures are caught here. Errors while formatting or sending are
                // logged inside TrackFormattedEvent and SendTrackingPixelOnUiThread.
                ThreadPool.QueueUserWorkItem(delegate {
                    TrackFormattedEvent(format, args);
                });
            }catch(Exception ex){
                cGlobalSettings.oLogger.WriteLogException("DAPForm.FireEventTrackingPixelInThread", ex, false);
            }
        }

        /// <summary>
        /// Builds the final tracking string with string.Format and passes it on to be sent from the
        /// UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TrackFormattedEvent(string  format, params Object[] args)
        {
            try
            {
                // A format string whose placeholders do not match the arguments throws
                // FormatException, which is logged, and nothing is sent.
                string ParsedFormattedTrackingPixel = string.Format(format, args);
                SendTrackingPixelOnUiThread(ParsedFormattedTrackingPixel, "dapwinapp", "btnclick", 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.TrackFormattedEvent", ex, false);
            }
        }

        /// <summary>
        /// Sends the already formatted tracking string by creating a web agent on the UI thread
        /// through BeginInvoke. The category, action and value parameters are not used in the body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendTrackingPixelOnUiThread(string FormattedFireEventTrackingPixel, string eventCategory = "dapwinapp", string eventAction="btnclick", int eventValue = 1)
        {
            try
            {
                // BeginInvoke needs the form's window handle to exist. If it does not, the call
                // throws, and the outer catch logs the error.
                this.BeginInvoke((Action)((delegate
                {
                    try
                    {
                        DAPFormWebAgent.DAPFormWebAgent oWebAgent = new DAPFormWebAgent.DAPFormWebAgent(FormattedFireEventTrackingPixel);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.oLogger.WriteLogException("DAPForm.BeginInvoke.Action", ex, false);
                        // A failed first attempt is logged and retried exactly once. If the retry
                        // also fails, that failure is logged and the event is dropped.
                        try
                        {
                            DAPFormWebAgent.DAPFormWebAgent oWebAgent = new DAPFormWebAgent.DAPFormWebAgent(FormattedFireEventTrackingPixel);
                        }
                        catch (Exception exx) { cGlobalSettings.oLogger.WriteLogException("DAPForm.BeginInvoke.Action.Try#2", exx, false); }
                    }
                })));
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.SendTrackingPixelOnUiThread", ex, false);
            }
        }

        /// <summary>
        /// Fills the placeholder tokens of the tracking template in order: client id (from the MAC
        /// address), category, action, label and value. For example, with label "X" and the
        /// defaults, the category token becomes "dapwinapp", the action token "btnclick" and the
        /// value token "1".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReturnFormattedPixelURL(string eventLabel, string eventCategory = "dapwinapp", string eventAction="btnclick", int eventValue = 1)
        {
            try
            {
                string FormattedFireEventTrackingPixel = Constants.trackingPixelData;
                // Each Replace runs on the result of the previous one, so a value that itself
                // contained a later token would be replaced again.
                FormattedFireEventTrackingPixel = FormattedFireEventTrackingPixel.Replace(Constants.eventClientID, cUtils.MacAddress)
                                                                .Replace(Constants.eventCategory, eventCategory)
                                                                .Replace(Constants.eventAction, eventAction)
                                                                .Replace(Constants.eventLabel, eventLabel)
                                                                .Replace(Constants.eventValue, eventValue.ToString());

                return FormattedFireEventTrackingPixel;
            }catch(Exception){}
            // Any exception during substitution is discarded and an empty string is returned.
            return string.Empty;
        }
        #endregion Tracking Pixel
    }
}
