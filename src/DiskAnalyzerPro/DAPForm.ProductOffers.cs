/*
 * Builds the main window at startup, scales its custom border and buttons for high DPI and
 * Japanese text, and offers one companion product after an update. The constructor runs
 * InitializeDAPComponents, which creates the controls, starts the scan and folder workers and
 * fills the menus. When asked to, it then runs Show_OfferOnUpdate, which checks for three products
 * in a fixed order and shows the offer for the first one not found. Accepting an offer leads to
 * InstallNowLink, which checks connectivity and starts a download worker. Layout helpers multiply
 * design-time pixel values by the shared dpiScale field, and most steps log failures with their
 * own error code instead of rethrowing.
 */
namespace DiskAnalyzerPro
{
    #region Using Directives

    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.PieChart;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Timers;
    using System.Windows.Forms;
    using Activation;
    using DAPLibrary;
    using DiskAnalyzerPro.Forms;
    using DiskAnalyzerPro.UserControls;
    using Microsoft.Win32;
    using Xceed.FileSystem;

    #endregion

    /// <summary>
    /// Represents the base form of Disk Analyzer PRO app. 
    /// </summary>
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Acts only when the UI language is Japanese. It gives the file-type tab headers, the Help
        /// link and the two link labels fixed design sizes, multiplied by dpiScale when
        /// Program.scaleToHighDPI is set. For example, with dpiScale 2 the tab item size becomes
        /// 176 by 58. For any other language the controls keep their current layout. Failures are
        /// logged under JAPANESE_ADJUST_A and are not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateSizeForJapanese(ucMainBorder mainborder)
        {
            try
            {
                if (cGlobalSettings.oScanSettings.LanguageCode == cCoreConstants.LANG_JAPANESE)
                {

                    if (Program.scaleToHighDPI)
                    {
                        FileTypesTabControl.ItemSize = new System.Drawing.Size(88 * (dpiScale), 29 * (dpiScale));
                        mainborder.lnkLblHelp.Size = new System.Drawing.Size(80 * (dpiScale), 18 * (dpiScale));
                        FirstLinkLabel.Size = new System.Drawing.Size(60 * (dpiScale), 13 * (dpiScale));
                        FirstLinkLabel.Location = new System.Drawing.Point(90 * (dpiScale), 179 * (dpiScale));
                        SecondLinkLabel.Size = new System.Drawing.Size(60 * (dpiScale), 13 * (dpiScale));
                        SecondLinkLabel.Location = new System.Drawing.Point(186 * (dpiScale), 179 * (dpiScale));
                    }
                    else
                    {
                        FileTypesTabControl.ItemSize = new System.Drawing.Size(88, 29);
                        mainborder.lnkLblHelp.Size = new System.Drawing.Size(80, 18);
                        FirstLinkLabel.Size = new System.Drawing.Size(60, 13);
                        FirstLinkLabel.Location = new System.Drawing.Point(90, 179);
                        SecondLinkLabel.Size = new System.Drawing.Size(60, 13);
                        SecondLinkLabel.Location = new System.Drawing.Point(186, 179);
                    }
                    // The smaller font is applied in both DPI branches, after the sizes are set.
                    FileTypesTabControl.Font = cGlobalSettings.AppFontSmallRegular;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.JAPANESE_ADJUST_A, ex, false);
            }
        }
        /// <summary>
        /// Gives a top-panel button its background slices and the supplied normal and disabled
        /// icons, and scales the text and icon offsets. For example, textLeft 10 at dpiScale 2
        /// gives 20. The background slices are always the dpi2 set, whatever dpiScale is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateTopPanelBtnImages(cMultiResButton btn, Bitmap normalImage, Bitmap disabledImage, int textLeft, int iconLeft)
        {
            btn.LeftImage = Properties.Resources.top_button_bg_left_dpi2;
            btn.RightImage = Properties.Resources.top_button_bg_right_dpi2;
            btn.MiddleImage = Properties.Resources.top_button_bg_middle_dpi2;
            btn.NormalIcon = normalImage;
            btn.DisabledIcon = disabledImage;
            btn.TextLeft = textLeft * (dpiScale);
            btn.IconLeft = iconLeft * (dpiScale);

        }
        /// <summary>
        /// Gives an explorer button the supplied icons and the dpi2 background slices. textLeft is
        /// a float here, so the scaled text offset can carry a fraction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateExplorerBtnImages(cMultiResButton btn, Bitmap normalImage, Bitmap disabledImage, float textLeft)
        {
            btn.NormalIcon = normalImage;
            btn.DisabledIcon = disabledImage;
            btn.TextLeft = textLeft * (dpiScale);
            btn.LeftImage = Properties.Resources.ExplorerBtn_LeftImage_dpi2;
            btn.RightImage = Properties.Resources.ExplorerBtn_RightImage_dpi2;
            btn.MiddleImage = Properties.Resources.ExplorerBtn_MidImage_dpi2;
        }
        /// <summary>
        /// Lays out the custom window border of activeForm. At dpiScale 2 it first swaps in the
        /// dpi2 images. Then, for any scale, it sizes the header, main panel, side strips, corners
        /// and title-bar buttons and positions them from the form's current size. Sizes are
        /// assigned before locations because the locations read those sizes back. Call it after
        /// activeForm has its final size. Failures are logged under BORER_ADJ_A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateMainBorderPerDPI(ucMainBorder mainborder, Form activeForm)
        {
            try
            {
                // Border thickness in design pixels; every edge piece uses sideWidth * dpiScale,
                // so 10 pixels at dpiScale 2.
                int sideWidth = 5;
                if (dpiScale == 2)
                {
                    // The registered title image is used only when the registration exists and has
                    // not expired; otherwise the personal variant is shown.
                    if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                    {
                        mainBorder.lblAppTitle.Image = Properties.Resources.Application_name_dpi2;
                    }
                    else
                    {
                        mainBorder.lblAppTitle.Image = Properties.Resources.Application_name_personal_dpi2;
                    }
                    mainborder.pnl_header.BackgroundImage = Properties.Resources.top_mid_dpi2;
                    mainborder.picBoxTopLeft.Image = Properties.Resources.top_left_dpi2;
                    mainborder.picBoxTopRight.Image = Properties.Resources.top_right_dpi2;
                    mainborder.pictureBox4.BackgroundImage = Properties.Resources.footer_popup_dpi2;
                    mainborder.FooterRightPictureBox.BackgroundImage = Properties.Resources.popup_bottom_right_dpi2;
                    mainborder.FooterLeftPictureBox.BackgroundImage = Properties.Resources.popup_bottom_left__dpi2;
                    mainborder.picBoxMainLeft.BackgroundImage = Properties.Resources.left_dpi2;
                    mainborder.picBoxMainRight.BackgroundImage = Properties.Resources.right_dpi2;

                    mainborder.btn_minimized.MiddleImage = Properties.Resources.mini_btn_2;
                    mainborder.btn_close.MiddleImage = Properties.Resources.close_btn_2;
                    mainborder.btnMaximize.MiddleImage = Properties.Resources.max_btn_2;
                    mainborder.GetBtn_Settings.Image = Properties.Resources.setting_icon_sm_dpi2;
                    mainborder.lnkLblHelp.Image = Properties.Resources.help_dpi2;
                }

                // The three window buttons share one size, 29 by 20 scaled, so the right-to-left
                // placement below steps by equal widths.
                mainborder.btn_close.Size = new System.Drawing.Size(29 * (dpiScale), 20 * (dpiScale));
                mainborder.btnMaximize.Size = new System.Drawing.Size(29 * (dpiScale), 20 * (dpiScale));
                mainborder.btn_minimized.Size = new System.Drawing.Size(29 * (dpiScale), 20 * (dpiScale));
                mainborder.lnkddImage.Size = new System.Drawing.Size(14 * (dpiScale), 18 * (dpiScale));
                mainborder.lnkLblHelp.Size = new System.Drawing.Size(60 * (dpiScale), 18 * (dpiScale));
                mainborder.linklblSettings.MinimumSize = new System.Drawing.Size(14 * (dpiScale), 18 * (dpiScale));
                mainborder.linklblSettings.Size = new System.Drawing.Size(82 * (dpiScale), 18 * (dpiScale));

                // The header spans the form width minus both side strips. For example, an 800-wide
                // form at dpiScale 2 gives 800 - 20 = 780 wide and 70 high.
                mainborder.pnl_header.Size = new System.Drawing.Size(activeForm.Size.Width - (sideWidth * 2) * (dpiScale), 35 * (dpiScale));
                // The main panel's height is the form height minus the header height and the
                // bottom strip, and it reads the header height just set. For example, a 600-high
                // form gives 600 - (70 + 10) = 520.
                mainborder.pnl_main.Size = new System.Drawing.Size(activeForm.Size.Width - (sideWidth * 2) * (dpiScale), (activeForm.Size.Height) - (mainborder.pnl_header.Size.Height + sideWidth * (dpiScale)));
                mainborder.pnl_main.Location = new Point(sideWidth * (dpiScale), 34 * (dpiScale));

                mainborder.lblAppTitle.MinimumSize = new System.Drawing.Size(188 * (dpiScale), 3 * (dpiScale));

                mainborder.FooterRightPictureBox.Size = new System.Drawing.Size(sideWidth * (dpiScale), sideWidth * (dpiScale));
                mainborder.FooterLeftPictureBox.Size = new System.Drawing.Size(sideWidth * (dpiScale), sideWidth * (dpiScale));
                // The side strips take the same height as the main panel, so they run from under
                // the header to the bottom strip.
                mainborder.picBoxMainRight.Size = new System.Drawing.Size(sideWidth * (dpiScale), (activeForm.Size.Height - (mainborder.pnl_header.Size.Height + sideWidth * (dpiScale))));
                mainborder.picBoxMainLeft.Size = new System.Drawing.Size(sideWidth * (dpiScale), (activeForm.Size.Height - (mainborder.pnl_header.Size.Height + sideWidth * (dpiScale))));
                mainborder.picBoxTopRight.Size = new System.Drawing.Size(sideWidth * (dpiScale), mainborder.pnl_header.Size.Height);
                mainborder.picBoxTopLeft.Size = new System.Drawing.Size(sideWidth * (dpiScale), mainborder.pnl_header.Size.Height);
                mainborder.pictureBox4.Size = new System.Drawing.Size((activeForm.Size.Width - (sideWidth * 2) * (dpiScale)), sideWidth * (dpiScale));
                // Title-bar controls are right-aligned by subtracting the running sum of widths
                // from the header width. With a 780-wide header and 58-wide buttons, close lands
                // at 722, maximize at 664 and minimize at 606. The help and settings links
                // continue the same chain.
                mainborder.btn_close.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - mainborder.btn_close.Size.Width, 0);
                mainborder.btnMaximize.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - (mainborder.btn_close.Size.Width + mainborder.btnMaximize.Size.Width), 0);
                mainborder.btn_minimized.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - (mainborder.btn_close.Size.Width + mainborder.btnMaximize.Size.Width + mainborder.btn_minimized.Size.Width), 0);
                // lnkddImage keeps a slot in the chain even though it is hidden below, so the help
                // and settings links stay shifted left by its width.
                mainborder.lnkddImage.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - (mainborder.btn_close.Size.Width + mainborder.btnMaximize.Size.Width + mainborder.btn_minimized.Size.Width + mainborder.lnkddImage.Width), 13 * (dpiScale));
                mainborder.lnkLblHelp.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - (mainborder.btn_close.Size.Width + mainborder.btnMaximize.Size.Width + mainborder.btn_minimized.Size.Width + mainborder.lnkddImage.Width + mainborder.lnkLblHelp.Size.Width), 8 * (dpiScale));
                mainborder.linklblSettings.Location = new System.Drawing.Point(mainborder.pnl_header.Size.Width - (mainborder.btn_close.Size.Width + mainborder.btnMaximize.Size.Width + mainborder.btn_minimized.Size.Width + mainborder.lnkddImage.Width + mainborder.lnkLblHelp.Size.Width + mainborder.linklblSettings.Size.Width), 8 * (dpiScale));
                mainborder.pnl_header.Location = new System.Drawing.Point(sideWidth * (dpiScale), 0);
                // The side strips start at the header's bottom edge, and the right-hand pieces sit
                // one scaled side width in from the form's right edge.
                mainborder.picBoxMainRight.Location = new Point(activeForm.Size.Width - sideWidth * (dpiScale), mainborder.pnl_header.Size.Height);
                mainborder.picBoxMainLeft.Location = new Point(0, mainborder.pnl_header.Size.Height);
                mainborder.picBoxTopRight.Location = new Point(activeForm.Size.Width - sideWidth * (dpiScale), 0);
                mainborder.FooterRightPictureBox.Location = new Point(activeForm.Size.Width - sideWidth * (dpiScale), activeForm.Size.Height - sideWidth * (dpiScale));
                mainborder.FooterLeftPictureBox.Location = new Point(0, activeForm.Size.Height - sideWidth * (dpiScale));
                mainborder.pictureBox4.Location = new Point(sideWidth * (dpiScale), (activeForm.Size.Height - sideWidth * (dpiScale)));

                // The settings form gets a fixed scaled title position. Other forms multiply the
                // title's current location, so each call scales it again: X 30 becomes 60 at
                // dpiScale 2, and 120 on a second call.
                if (activeForm is frmSettings)
                {
                    mainborder.lblAppTitle.Location = new Point(28 * (dpiScale), 1 * (dpiScale));
                }
                else
                {
                    mainborder.lblAppTitle.Location = new Point(mainborder.lblAppTitle.Location.X * (dpiScale), mainborder.lblAppTitle.Location.Y * (dpiScale));
                }
                mainborder.lnkddImage.Visible = false;
                // Raises the header above the other border pieces and sends the title label to the
                // back of its own container.
                mainborder.pnl_header.BringToFront();
                mainborder.lblAppTitle.SendToBack();

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.BORER_ADJ_A, ex, false);
            }
        }

        /// <summary>
        /// Builds and starts the main form in a fixed order: designer controls, the pie chart,
        /// worker settings, the global form reference, fonts and strings, DPI and Japanese layout,
        /// showing the form, and then starting the timer and workers. Later steps read controls and
        /// sizes set by earlier ones. Any exception is logged under INITIALIZE_DAP_COMPONENTS, and
        /// the form is left as far as it got.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeDAPComponents()
        {
            try
            {
                // Designer controls must exist before any of the code below touches them.
                InitializeComponent();

                // The pie chart is created in code and added into panel3, so it is not part of the
                // designer layout.
                m_panelDrawing = new PieChartControl();

                this.panel3.Controls.Add(m_panelDrawing);

                // These flags must be set before the worker starts. BackgroundWorker throws when
                // ReportProgress or CancelAsync is called without them.
                this.folderWorker.WorkerReportsProgress = true;
                this.folderWorker.WorkerSupportsCancellation = true;
                // Settings up reference (any windows program which want to use application properties)
                // should have handle on main form

                Program.oMainReference = this;
                //app fonts initialization ,these fonts has to be used for the app
                cGlobalSettings.InitFonts();

                // set string from resource file
                LoadStrings();


                // With the utility kit the tab strip is widened from 304 to 402 design pixels and
                // uses its own background, which makes room for the now-visible language button.
                if (Program.IsUtilityKitRequired)
                {
                    LanguageBtn.Visible = true;
                    ContentPanel16.Size = new System.Drawing.Size(402 * (dpiScale), 30 * (dpiScale));
                    ContentPanel16.BackgroundImage = DiskAnalyzerPro.Properties.Resources.tab_bg_uk;
                }
                else
                {
                    LanguageBtn.Visible = false;
                    ContentPanel16.Size = new System.Drawing.Size(304 * (dpiScale), 30 * (dpiScale));
                    ContentPanel16.BackgroundImage = DiskAnalyzerPro.Properties.Resources.tab_bg;
                }

                // The DPI pass runs before the empty screen and fonts are applied, so those steps
                // see scaled controls.
                if (Program.scaleToHighDPI) updateSizeAndLocForDPI(mainBorder);
                ShowEmptyScreen();
                setFonts();

                // The progress label sits 6 pixels right of the registry value label and 1 pixel
                // lower. It is placed after the DPI pass, so it follows the scaled label. The 6
                // and 1 are not scaled.
                ProgressLabel.Location = new Point(RegistryValueLabel.Location.X + RegistryValueLabel.Size.Width + 6, RegistryValueLabel.Location.Y + 1);

                doubleBufferControls();


                // The Japanese adjustment runs after the DPI pass so that its sizes overwrite the
                // ones set there.
                updateSizeForJapanese(mainBorder);

                // showing the main form
                this.Show();
                //sets the continuos modification time interval
                RefreshTimer.Interval = cGlobalSettings.UpdateTimerInterval;

                //subscribes the elapsed event of the RefreshTimer
                RefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnUpdateTimerElapsed);
                // RunWorkerAsync throws if a worker is already busy. scanWorker is started without
                // a check, while folderWorker is started only when idle and receives false as its
                // argument.
                scanWorker.RunWorkerAsync();
                if (!folderWorker.IsBusy)
                    folderWorker.RunWorkerAsync(false);

                // Flags and tooltips are applied after the workers start and while the form is
                // already visible.
                SetBooleanValues();
                ApplyToolTips();

                // Adds one language menu item for each entry in LanguageDetails, in list order.
                cGlobalSettings.oScanSettings.LanguageDetails.ForEach(AddLanguageMenuItem);
                // The help menu (title-bar Help) is filled once, as the language menu is.
                ShowHelpMenu();

                if (cGlobalSettings.oScanSettings.LanguageCode == cCoreConstants.LANG_JAPANESE)
                {
                    // The flag icon is a 14 by 11 region cropped from a strip image: x 98 for
                    // Japanese, x 0 for every other language.
                    lnkLanguage.Image = cGlobalSettings.cropImage(DiskAnalyzerPro.Properties.Resources.flags_strip, new Rectangle(98, 0, 14, 11));
                }
                else
                {
                    lnkLanguage.Image = cGlobalSettings.cropImage(DiskAnalyzerPro.Properties.Resources.flags_strip, new Rectangle(0, 0, 14, 11));
                }
                lnkLanguage2.Image = DiskAnalyzerPro.Properties.Resources.down_arrow;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.INITIALIZE_DAP_COMPONENTS, ex, false);
            }
        }

        /// <summary>
        /// Initializes a new instance of the DAPForm class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DAPForm(bool showAfterUpdateFrm = false)
        {
            try
            {
                // The main form is built and shown first, so the offer and start dialogs below
                // appear over it.
                InitializeDAPComponents();

                // After an update, bScanComplete is cleared and the offer flow runs before the
                // usual start dialog.
                if (showAfterUpdateFrm)
                {
                    cGlobalSettings.bScanComplete = false;
                    Show_OfferOnUpdate();
                }

                // A stored value of 1 shows the getting-started screen; any other value shows the
                // search dialog, which is kept in Program.startSearchBrowserDlg.
                if (RegistrySettings.GetShowGettingStartedGuide() == 1)
                {
                    cGlobalSettings.bScanComplete = false;
                    frmStartScreenNew startScreen = new frmStartScreenNew();
                    Progress_Show(startScreen, true);
                }
                else
                {
                    Program.startSearchBrowserDlg = new frmStartSearch();
                    Progress_Show(Program.startSearchBrowserDlg, true);
                }

                // The drive list is bound and the scan is started only after the start dialog call
                // returns.
                DriveListGrid.DataSource = diskDriveDetails.GetSystemDrives();
                startButtonClick();
            }
            catch (Exception ex)
            {
                // Failures anywhere in construction are logged under DAP_FORM_CONSTRUCTOR, so the
                // form object still exists even if setup stopped partway.
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.DAP_FORM_CONSTRUCTOR, ex, false);
            }
        }

        /// <summary>
        /// Offers at most one product. AIP is checked first under the x32 path and then the x64
        /// path; if it is found, ASP is checked, and then PR. The first product that is missing
        /// gets its offer dialog; if all three are found, a no-offers message is shown instead. The
        /// empty catch ends the flow silently on any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show_OfferOnUpdate()
        {
            try
            {
                cEnums.PBInstalledState InstalledState;

                GetProductDetails_AIP(out InstalledState, cConstants.AIP_X32_INSTALLED_PATH);
                // The x64 path is probed only when the x32 path finds nothing, and its result
                // replaces the first one.
                if (InstalledState == cEnums.PBInstalledState.NotInstalled)
                    GetProductDetails_AIP(out InstalledState, cConstants.AIP_X64_INSTALLED_PATH);

                if (InstalledState == cEnums.PBInstalledState.NotInstalled)
                {
                    aipUpdateOffer = new DiskAnalyzerPro.Forms.frmUpdateOffer_AIP();
                    // DownloadOffer is cleared before the dialog opens, so the value read
                    // afterwards reflects only this dialog's outcome.
                    aipUpdateOffer.DownloadOffer = false;
                    Progress_Show(aipUpdateOffer, true);

                    if (aipUpdateOffer.DownloadOffer == true)
                    {
                        downloadProgressForm = new DiskAnalyzerPro.Forms.OfferDownloadProgress();
                        downloadProgressForm.lblDownloading.Text = cResourceManager.LoadString("strItemstoDownload");
                        downloadProgressForm.lblAppName.Text = cResourceManager.LoadString("strAIPAppTitle");
                        downloadProgressForm.lblPleaseWait.Text = cResourceManager.LoadString("strAmountofTime");
                        downloadProgressForm.PicAppIcon.Image = DiskAnalyzerPro.Properties.Resources.aip_icon;
                        // The progress form is shown only when InstallNowLink has started the
                        // download worker. When offline, InstallNowLink shows its own message and
                        // the prepared form is never shown.
                        if (InstallNowLink() == true)
                        {
                            Progress_Show(downloadProgressForm, true);
                        }
                    }
                }
                else
                {
                    GetProductDetails_ASP(out InstalledState);

                    if (InstalledState == cEnums.PBInstalledState.NotInstalled)
                    {
                        aspUpdateOffer = new DiskAnalyzerPro.Forms.frmUpdateOffer_ASP();
                        aspUpdateOffer.DownloadOffer = false;
                        Progress_Show(aspUpdateOffer, true);

                        if (aspUpdateOffer.DownloadOffer == true)
                        {
                            downloadProgressForm = new DiskAnalyzerPro.Forms.OfferDownloadProgress();
                            downloadProgressForm.lblDownloading.Text = cResourceManager.LoadString("strItemstoDownload");
                            downloadProgressForm.lblAppName.Text = cResourceManager.LoadString("strASPAppTitle");
                            downloadProgressForm.lblPleaseWait.Text = cResourceManager.LoadString("strAmountofTime");
                            downloadProgressForm.PicAppIcon.Image = DiskAnalyzerPro.Properties.Resources.asp_icon;
                            if (InstallNowLink() == true)
                            {                                
                                Progress_Show(downloadProgressForm, true);
                            }
                        }
                    }
                    else
                    {
                        // PR is checked only after both AIP and ASP are found installed.
                        GetProductDetails_PR(out InstalledState);
                        if (InstalledState == cEnums.PBInstalledState.NotInstalled)
                        {
                            
                            prUpdateOfferDialog = new DiskAnalyzerPro.Forms.frmUpdateOffer_PR();
                            prUpdateOfferDialog.DownloadOffer = false;
                            Progress_Show(prUpdateOfferDialog, true);

                            if (prUpdateOfferDialog.DownloadOffer == true)
                            {
                                downloadProgressForm = new DiskAnalyzerPro.Forms.OfferDownloadProgress();
                                downloadProgressForm.lblDownloading.Text = cResourceManager.LoadString("strItemstoDownload");
                                // Only the PR variant moves its labels, to fixed unscaled
                                // coordinates.
                                downloadProgressForm.lblDownloading.Location = new Point(80, 187);
                                downloadProgressForm.lblAppName.Text = cResourceManager.LoadString("strPRAppTitle");
                                downloadProgressForm.lblAppName.Location = new Point(260, 187);
                                downloadProgressForm.lblPleaseWait.Text = cResourceManager.LoadString("strAmountofTime");

                                downloadProgressForm.PicAppIcon.Image = DiskAnalyzerPro.Properties.Resources.pr_icon;

                                if (InstallNowLink() == true)
                                {
                                    Progress_Show(downloadProgressForm, true);
                                }
                            }
                        }
                        else
                        {
                            // Reached only when all three products were found.
                            MessageBox.Show(cResourceManager.LoadString("strNoOffers"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports Installed only when the product's executable exists under Program Files, or
        /// under the x86 Program Files folder on 64-bit Windows. The out value starts as
        /// NotInstalled, so an exception still leaves a defined result. Failures are logged under
        /// CHECK_UPDATE_INSTALLATION_DETAILS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetProductDetails_ASP(out cEnums.PBInstalledState InstalledState)
        {
            string InstalledPath = string.Empty;
            InstalledState = cEnums.PBInstalledState.NotInstalled;

            try
            {
                if (cWin32APIs.GetPlatform() == cEnums.Platform.X64)
                {
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILESX86), @"AlwaysBackUp\AlwaysBackUp.exe");
                }
                else
                {
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILES), @"AlwaysBackUp\AlwaysBackUp.exe");
                }
                
                // File.Exists returns false for a missing file or an unusable path instead of
                // throwing, so absence and bad paths both give NotInstalled.
                if (!string.IsNullOrEmpty(InstalledPath) && File.Exists((string)InstalledPath))
                {
                    InstalledState = cEnums.PBInstalledState.Installed;
                }
                else
                {
                    InstalledState = cEnums.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.CHECK_UPDATE_INSTALLATION_DETAILS, ex, false);
                InstalledState = cEnums.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Same check as GetProductDetails_ASP, for a different executable and logged under
        /// CHECK_UPDATE_INSTALLATION_DETAILS_A.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetProductDetails_PR(out cEnums.PBInstalledState InstalledState)
        {
            string InstalledPath = string.Empty;
            InstalledState = cEnums.PBInstalledState.NotInstalled;

            try
            {
                if (cWin32APIs.GetPlatform() == cEnums.Platform.X64)
                {
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILESX86), @"PCRegistryCleaner\PCRegistryCleaner.exe");
                }
                else
                {
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILES), @"PCRegistryCleaner\PCRegistryCleaner.exe");
                }
                if (!string.IsNullOrEmpty(InstalledPath) && File.Exists((string)InstalledPath))
                {
                    InstalledState = cEnums.PBInstalledState.Installed;
                }
                else
                {
                    InstalledState = cEnums.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.CHECK_UPDATE_INSTALLATION_DETAILS_A, ex, false);
                InstalledState = cEnums.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Like the other probes, but the caller supplies the subfolder. The path is built as the
        /// Program Files folder, a backslash, sInstalledPath, then AIP.exe. Show_OfferOnUpdate
        /// calls it with the x32 path and then the x64 path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetProductDetails_AIP(out cEnums.PBInstalledState InstalledState, string sInstalledPath)
        {
            string InstalledPath = string.Empty;
            InstalledState = cEnums.PBInstalledState.NotInstalled;
            try
            {
                if (cWin32APIs.GetPlatform() == cEnums.Platform.X64)
                {
                    // The folder and subfolder are joined by string concatenation, so a leading
                    // separator in sInstalledPath would give a doubled backslash.
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILESX86) + @"\" + sInstalledPath, @"AIP.exe");
                }
                else
                {
                    InstalledPath = Path.Combine(cWin32APIs.GetShFolderPath(cEnums.CSIDL.CSIDL_PROGRAM_FILES) + @"\" + sInstalledPath, @"AIP.exe");
                }
                if (!string.IsNullOrEmpty(InstalledPath) && File.Exists((string)InstalledPath))
                {
                    InstalledState = cEnums.PBInstalledState.Installed;
                }
                else
                {
                    InstalledState = cEnums.PBInstalledState.NotInstalled;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.CHECK_UPDATE_INSTALLATION_DETAILS_AA, ex, false);
                InstalledState = cEnums.PBInstalledState.NotInstalled;
            }
        }

        /// <summary>
        /// Wraps the Win32 InternetGetConnectedState call and returns its result. The
        /// connection-type flags it fills in are ignored. There is no exception handling here, so a
        /// failed call reaches the caller; InstallNowLink catches and logs it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInternetConnected()
        {

            ConnectionFlags Description = 0;
            // Internet connection using win id functions
            return InternetGetConnectedState(ref Description, 0);

        }

        /// <summary>
        /// Returns true only when a connection is reported and the download worker was started.
        /// Each call replaces installWorker with a new BackgroundWorker. DownloadAndRunUpdate runs
        /// on the worker thread, and OnDownloadCompleted runs when it finishes. When offline it
        /// shows a message and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InstallNowLink()
        {
            bool rtn = false;

            try
            {
                if (IsInternetConnected() == true)
                {
                    installWorker = new System.ComponentModel.BackgroundWorker();
                    // Check whether the backgroundworker is busy

                    if (!installWorker.IsBusy)
                    {
                        rtn = true;
                        // Allow for progress reporting and setup the backgroundworker
                        installWorker.WorkerReportsProgress = true;

                        // Create the event handlers and run the worker async
                        installWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(DownloadAndRunUpdate);
                        // Both handlers are attached before RunWorkerAsync, so the work and
                        // completion events are not missed.
                        installWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnDownloadCompleted);

                        installWorker.RunWorkerAsync();
                    }
                }
                else
                {
                    rtn = false;
                    // The false result tells Show_OfferOnUpdate not to show the download progress
                    // form.
                    MessageBox.Show(cResourceManager.LoadString("strConnectInternet"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under NOW_LINK_INSTALLER and not rethrown.
                cGlobalSettings.oLogger.WriteLogException(cErrorTable.NOW_LINK_INSTALLER, ex, false);
            }
            return rtn;
        }
    }
}
