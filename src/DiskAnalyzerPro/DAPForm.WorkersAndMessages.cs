/*
 * Event handlers and window plumbing for the main analyzer form. Column-header clicks re-sort the
 * ownership and custom-type summary grids, and one shared counter flips the direction between
 * clicks. Picking a drive row, or receiving a path from a second launched instance, stores that
 * path and calls startButtonClick to start a scan. BackgroundWorker handlers verify the license
 * key and check for updates off the UI thread, marshalling dialogs back through UIThread.
 * Overrides of CreateParams and WndProc use the isInitialized and m_aeroEnabled fields to shape
 * the window's style and non-client area. The export handler writes the active tab's DataTable as
 * CSV, HTML or XML.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Timers;
using System.Resources;
using System.Threading;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using Shell32;
using Xceed.Zip;
using System.Security.Principal;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Sorts FileOwnershipGrid when the clicked header's text matches one of three localized
        /// strings. The IDS_DATETIMEC and IDS_FILES headers both sort by colFilesCount, and
        /// IDS_SIZE_MB sorts by colConvertedFileSize. Any other header leaves both the grid and
        /// sessionCounter unchanged.
        /// </summary>
        private void OnFileOwnershipHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {

                // An empty grid has nothing to sort, so the handler returns before any lookups.
                if (FileOwnershipGrid.Rows.Count == 0)
                    return;    
                DataGridViewColumn newColumn = FileOwnershipGrid.Columns["colFilesCount"];
                DataGridViewColumn newCollmb = FileOwnershipGrid.Columns["colConvertedFileSize"];
                // sessionCounter is shared with OnCustomTypesHeaderClick. An even value gives
                // descending and an odd value ascending, and each successful sort adds one.
                // Starting at 0, the first click sorts descending and sets the counter to 1, so
                // the next click sorts ascending.
                ListSortDirection direction = ListSortDirection.Ascending;
                // Invert sorting direction with individual column sorting
                if ((sessionCounter % 2) == 0)
                    direction = ListSortDirection.Descending;


                // Headers are matched by their localized text rather than by column name, so these
                // comparisons depend on the resource strings used when the columns were captioned.
                if (FileOwnershipGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("IDS_DATETIMEC"))
                {
                    FileOwnershipGrid.Sort(newColumn, direction);
                    sessionCounter++;
                }

                else if (FileOwnershipGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("IDS_SIZE_MB"))
                { 
                    FileOwnershipGrid.Sort(newCollmb, direction);
                    sessionCounter++;
                }

                else if (FileOwnershipGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("IDS_FILES"))
                {
                    FileOwnershipGrid.Sort(newColumn, direction);
                    sessionCounter++;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:globalFilesGrid_CellMouseClick", ex, false);
            }
        }

        /// <summary>
        /// Same toggle scheme as OnFileOwnershipHeaderClick, applied to CustomTypesSummaryGrid. The
        /// IDS_AVG_SIZE_KB header sorts by colAvgFileSize and IDS_SIZE_MB by colFileSizeMB. Because
        /// the two grids share sessionCounter, a sort in one grid flips the next direction in the
        /// other.
        /// </summary>
        private void OnCustomTypesHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {

                if (CustomTypesSummaryGrid.Rows.Count == 0)
                    return;
                DataGridViewColumn newColumn = CustomTypesSummaryGrid.Columns["colAvgFileSize"];
                DataGridViewColumn newCollmb = CustomTypesSummaryGrid.Columns["colFileSizeMB"];
                ListSortDirection direction = ListSortDirection.Ascending;
                // Invert sorting direction with individual column sorting
                if ((sessionCounter % 2) == 0)
                    direction = ListSortDirection.Descending;
                if (CustomTypesSummaryGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("IDS_AVG_SIZE_KB"))
                {
                    CustomTypesSummaryGrid.Sort(newColumn, direction);
                    sessionCounter++;
                }

                else if (CustomTypesSummaryGrid.Columns[e.ColumnIndex].HeaderText == cResourceManager.LoadString("IDS_SIZE_MB"))
                {
                    CustomTypesSummaryGrid.Sort(newCollmb, direction);
                    sessionCounter++;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:CustomTypesSummaryGrid_CellMouseClick", ex, false);
            }
        }

        /// <summary>
        /// A selected drive row starts a scan straight away; there is no separate confirm step. The
        /// value in the row's first cell becomes folderBrowserSelectedPath, which startButtonClick
        /// then uses as the scan root.
        /// </summary>
        private void OnFolderBrowserSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // ScanControl is disabled before the selection is checked, so it stays disabled
                // even when no row is selected.
                ScanControl.IsEnabled = false;
                var SelRows = DriveListGrid.SelectedRows;
                if (SelRows != null && SelRows.Count >= 1)
                {
                    var currRow = SelRows[0]; //since this is singleselect grid, only first row will be returned.

                    // A null first cell throws here, and the exception is logged by the catch
                    // below without starting a scan.
                    folderBrowserSelectedPath = currRow.Cells[0].Value.ToString();
                    


                    Program.oMainReference.StartSearchButton.Enabled = true;
                    // customSearch is cleared so that startButtonClick treats this as a plain path
                    // scan. The same pair of steps appears in
                    // SingleInstance_OnMessageReceivedEvent.
                    Program.customSearch = false;
                    Program.oMainReference.FireEventTrackingPixelInThread("Scan_Button_Clicked", new object[] { cEnums.eUTM_BTN_TYPE.StartScan.ToString(), StringTable.StringLookup.GetString(85282) });
                    startButtonClick();
                }
                SelRows = null;
               
               
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:window_MouseClick", ex, false);
            }
        }

        /// <summary>
        /// Rebinds DriveListGrid to the drive list returned by diskDriveDetails.GetSystemDrives. A
        /// failure is only logged, which leaves the previous data source in place.
        /// </summary>
        private void LoadDriveList(object sender, EventArgs e)
        {
            try
            {
                DriveListGrid.DataSource = diskDriveDetails.GetSystemDrives();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:folderBrowserGrid_DataSourceChanged_1", ex, false);
            }

        }

        /// <summary>
        /// Clearing the selection after binding leaves no row selected.
        /// OnFolderBrowserSelectionChanged then finds no selected row and does not start a scan
        /// until the user picks one.
        /// </summary>
        private void OnDriveDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DriveListGrid.ClearSelection();
        }

        /// <summary>
        /// Adjusts the explorer context menu to fit the selected row. Rows whose attributes include
        /// System disable ExplorerItemSeven. Folder rows enable menu items 3 and 4 and disable 2
        /// and 6, and file rows do the reverse. The item indices depend on the order of items in
        /// FileExplorerContextMenu.
        /// </summary>
        private void OnFileExplorerSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected row there is nothing to adapt, so the menu keeps its previous
                // enabled states.
                if (FileExplorerGrid.SelectedRows.Count <= 0)
                    return;

                var row = FileExplorerGrid.SelectedRows[0];

                if (row != null)
                {
                    // The attributes cell holds the text form of FileAttributes flags, so a
                    // substring check for "System" detects the System flag. For example,
                    // "ReadOnly, System" disables the item and "Archive" enables it.
                    string strAttributes = row.Cells[FileExplorerGrid.Columns["colAttributes"].Index].Value.ToString();
                    if (strAttributes.Contains(FileAttributes.System.ToString()))
                    {
                        ExplorerItemSeven.Enabled = false;
                    }
                    else
                        ExplorerItemSeven.Enabled = true;

                    string strType = row.Cells[FileExplorerGrid.Columns["colType"].Index].Value.ToString();

                    // The type cell is compared with the localized IDS_FOLDERS text to tell
                    // folders from files.
                    if (strType == cResourceManager.LoadString("IDS_FOLDERS"))
                    {
                        FileExplorerContextMenu.Items[2].Enabled = false;
                        FileExplorerContextMenu.Items[6].Enabled = false;
                        FileExplorerContextMenu.Items[3].Enabled = true;
                        FileExplorerContextMenu.Items[4].Enabled = true;
                    }
                    else
                    {
                        FileExplorerContextMenu.Items[2].Enabled = true;
                        FileExplorerContextMenu.Items[6].Enabled = true;
                        FileExplorerContextMenu.Items[3].Enabled = false;
                        FileExplorerContextMenu.Items[4].Enabled = false;
                    }

                    invalidateButton(StopBtn, true);
                    invalidateButton(FirstPageBtn, true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:overviewFilesGrid_SelectionChanged", ex, false);
            }
        }

        /// <summary>
        /// Offers to switch the UI to English and restart. It does nothing when the saved language
        /// code is already en-US. On Yes it removes a registry key, saves en-US as the language
        /// code, writes that setting to the registry, and calls RestartApplication with the current
        /// process id.
        /// </summary>
        private void PromptLanguageChange(object sender, EventArgs e)
        {
            try
            {
                if (cGlobalSettings.oScanSettings.LanguageCode == "en-US")
                    return;
                var result = System.Windows.Forms.MessageBox.Show(cResourceManager.LoadString("IDS_ENGLISH_LANGUAGE_WARNING"),
                    cGlobalSettings.GetProductNameFromDesc(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // user clicked yes
                    RemoveRegistryKey();
                    cGlobalSettings.oScanSettings.LanguageCode = "en-US";//change the lang to en.
                    cGlobalSettings.oScanSettings.SetLanguageInRegistry();

                    // The language is written to the registry before the restart so that the new
                    // process reads en-US at startup.
                    RestartApplication(System.Diagnostics.Process.GetCurrentProcess().Id);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(string.Format("!!>DAPForm:langBtn_Click ,ex:{0}", ex.Message), false);
            }
        }

        /// <summary>
        /// Kills the process based on the process id passed and launch this process
        /// the purpose of launching this process is because language setting from user setting is not removing the data if it is already
        /// exist. So, inorder to avoid it this code has been written. after setting the language in the registry we call this method to launch the current process after killing the same.
        /// </summary>
        /// <param name="iProcessId">PRocess id of this process</param>
        private static void RestartApplication(int iProcessId)
        {
            // The id passed in is the current process. WaitForExit(1000) therefore cannot see the
            // process end and returns after its one-second timeout, which works as a short pause
            // before relaunching. The new process starts before the current one is killed.
            try
            {
                string sProcessName = string.Empty;
                Process oProcess = null;
                try
                {
                    // GetProcessById throws ArgumentException when no process has that id. That
                    // case is swallowed so the relaunch still goes ahead.
                    oProcess = Process.GetProcessById(iProcessId);
                    sProcessName = oProcess.ProcessName;
                    oProcess.WaitForExit(1000);
                }
                catch (ArgumentException)
                {
                }
                // The executable to start comes from the string table, and the argument string is
                // empty. Kill ends the current process right away, without running the form's
                // normal closing path.
                Process.Start(StringTable.StringLookup.GetString(85806), "");
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:KillAndLaunchCurrentInstanceAfterLangChange", ex, false);
            }
        }
        private void OnNoOpEvent1(object sender, EventArgs e)
        {

        }

        private void OnNoOpEvent2(object sender, EventArgs e)
        {

        }

        private void OnNoOpEvent3(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Check for the license if the license is activated then we will let the user
        /// go ahead and use the application. otherwise pop up will be shown do activate.
        /// </summary>
        private void OnUpdateTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Each elapsed tick of the timer starts scanWorker on a worker thread.
            scanWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs ShowLastScanFromRegistry through RegistryValueLabel.UIThread so that the label is
        /// updated on the thread that owns it.
        /// </summary>
        public void UpdatePhoneNo()
        {
            RegistryValueLabel.UIThread(ShowLastScanFromRegistry);
        }

        /// <summary>
        /// Function to handle the actual license check.
        /// </summary>
        private void CheckLicenseOnline(object sender, DoWorkEventArgs e)
        {
            // DoWork handler that verifies the stored license key online. It acts only when the
            // registration details say the key is registered or expired; otherwise it does
            // nothing. A result code of 0 turns RefreshTimer on. Any other code turns RefreshTimer
            // off, and the key is first expired and Program.OnKeyExpired called when
            // IsKeyNeedToExpire says so for the returned action.
            try
            {
                cArmadilloHelper cArmaHelper = new cArmadilloHelper();
                if (cGlobalSettings.cRegDetails.IsRegistered || cGlobalSettings.cRegDetails.IsExpired)
                {
                    string strKey = cGlobalSettings.cRegDetails.Key;
                    IntPtr ptrHandle = IntPtr.Zero;
                    // The form's Handle is read inside UIThread so the window handle is taken on
                    // the form's thread rather than on the worker thread. The handle is passed to
                    // ActivateOnline below.
                    this.UIThread(delegate
                    {
                        ptrHandle = this.Handle;
                    });
                    cEnums.eKeyActionToTake eKeyAction = cEnums.eKeyActionToTake.KEY_RESERVED;
                    int licKeyTotalInterval = 0, licKeyExpireInterval = 0;
                    // ActivateOnline returns the action to take and two interval values through
                    // out parameters. Only the action is used afterwards, to decide whether the
                    // key must be expired.
                    int nResultCode = cArmaHelper.ActivateOnline(strKey,
                                                                    ptrHandle,
                                                                    33,
                                                                    cEnums.eVerificationTime.AppLaunch,
                                                                    out eKeyAction,
                                                                    out licKeyTotalInterval,
                                                                    out licKeyExpireInterval);

                    if (nResultCode == 0)
                    {
                        RefreshTimer.Enabled = true;
                    }
                    else
                    {
                        if (cArmaHelper.IsKeyNeedToExpire(eKeyAction))
                        {
                            cArmaHelper.SetExpireKey();

                            Program.OnKeyExpired();
                        }
                        RefreshTimer.Enabled = false;
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm::OnCheckLicenseTimerTick, ex:", ex, false);

            }
        }

        /// <summary>
        /// DoWork handler for the update check. The worker argument, read as a bool, controls
        /// whether "up to date" and "connection error" outcomes are shown to the user. e.Result
        /// becomes true only when the updater should be opened, and OnUpdateCheckCompleted acts on
        /// that flag.
        /// </summary>
        private void CheckForUpdatesWorker(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Result is set to false first, so every early return and every caught exception
                // still leaves a bool that OnUpdateCheckCompleted can unbox.
                e.Result = false;
                bool bShowMessage = false;
                if (e.Argument != null)
                    bShowMessage = Convert.ToBoolean(e.Argument);

                // With an offline license no update check is made, and Result stays false.
                if (cGlobalSettings.bIsOfflineLic())
                    return;

                cUpdator oUpdator = new cUpdator();
                cEnums.eUpdateStatus eStatus = oUpdator.CheckForUpdate(false);
                // Invalidates a fixed rectangle of the form so that area repaints after the update
                // status changes. It is invoked for the update-available and up-to-date outcomes
                // but not for ConnectionError.
                System.Action Action_Invalidate_Rect = delegate
                {
                    ControlExtensions.Invalidate(this, new Rectangle(636, 713, 80, 62));
                };
                switch (eStatus)
                {
                    case cEnums.eUpdateStatus.NewAppUpdateAvailable:
                    case cEnums.eUpdateStatus.NewAppUpDateOpenBrowser:
                    case cEnums.eUpdateStatus.NewAppUpdateAvailableMandatory:
                    case cEnums.eUpdateStatus.NewAppUpDateOpenBrowserMandatory:
                        Action_Invalidate_Rect();

                        DialogResult oRes = System.Windows.Forms.DialogResult.No;
                        bool bRunForgroundCheck = true;

                        // The two mandatory statuses skip the prompt and go straight to Result =
                        // true. The two optional statuses ask first.
                        if ((eStatus == cEnums.eUpdateStatus.NewAppUpDateOpenBrowserMandatory) || (eStatus == cEnums.eUpdateStatus.NewAppUpdateAvailableMandatory))
                            bRunForgroundCheck = false;

                        if (bRunForgroundCheck)
                        {
                            // The message box runs on the UI thread, and oRes is captured from
                            // inside the delegate. It stays No if nothing assigns it, so a missing
                            // answer counts as declining.
                            this.UIThread(delegate
                            {
                                oRes = ControlExtensions.ExecMessageBox(this, null, cEnums.ePopUpMessageType.Info, cEnums.eShowButtons.OKCancel);
                            });

                            // The prompt is shown with OK and Cancel buttons; OK accepts.
                            if (oRes == System.Windows.Forms.DialogResult.OK)
                            {
                                // Accepting clears the scan-complete flag and closes the
                                // start-search dialog before the updater is shown on completion.
                                cGlobalSettings.bScanComplete = false;
                                e.Result = true;
                                this.UIThread(CloseStartSearchDialog);
                            }
                        }
                        else
                        {
                            e.Result = true;
                        }


                        break;


                    // When the app is up to date, the info box appears only if the caller asked
                    // for messages, for example through a manual check. Otherwise the check stays
                    // silent.
                    case cEnums.eUpdateStatus.UptoDate:
                        Action_Invalidate_Rect();
                        if (bShowMessage)
                        {
                            this.UIThread(ShowFirstInfoBox);
                        }

                        break;

                    // A connection error is reported only when messages were requested. Result
                    // stays false, so no updater is opened.
                    case cEnums.eUpdateStatus.ConnectionError:

                        if (bShowMessage)
                        {
                            this.UIThread(ShowSecondInfoBox);
                        }
                        break;
                    default:
                        break;

                }


            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("btnThreadObj_UpdateCheckGoogleThread : Ex=", ex, false);
            }

        }
        /// <summary>
        /// Opens the updater form on the UI thread when the worker left Result true. The cast
        /// relies on CheckForUpdatesWorker always storing a bool, which it does as its first step.
        /// </summary>
        private void OnUpdateCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if ((bool)e.Result == true)
                {
                    this.UIThread(ShowUpdaterForm);
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(string.Format("DAPForm:btnThreadObj_UpdateCheckFinished , Name:{0}, ex:{1}", this.Name, ex.Message), false);
            }
        }

        /// <summary>
        /// The IsBusy check is needed because BackgroundWorker.RunWorkerAsync throws
        /// InvalidOperationException while a run is still in progress. A request that arrives
        /// during a run is dropped, not queued. The worker receives true as its argument.
        /// </summary>
        private void StartBackgroundWorkerIfIdle(object sender, EventArgs e)
        {
            if (!folderWorker.IsBusy)
                folderWorker.RunWorkerAsync(true);
        }
        private void OnNoOpEvent4(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// method to support aero glass enabled
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // Aero state is checked again each time the parameters are read, so m_aeroEnabled,
                // which WndProc also reads, follows the latest composition setting whenever the
                // handle is created.
                m_aeroEnabled = IsAeroEnabled();

                CreateParams cp = base.CreateParams;
                // Without composition, extra class-style bits are added. With composition, a
                // different set of window-style bits is ORed in; otherwise only the minimize box
                // is added.
                if (!m_aeroEnabled)
                    cp.ClassStyle |= 0x20008;
                if (m_aeroEnabled)
                    cp.Style |= unchecked((int)0x80C30000);
                else
                    cp.Style |= (int)cWin32APIs.WindowStyles.WS_MINIMIZEBOX;

                cp.ClassStyle |= 0x8;
                // While isInitialized is true, during SetClientSizeCore or WM_WINDOWPOSCHANGED, or
                // whenever Aero is off, these style bits are masked out of the result.
                if (isInitialized || !m_aeroEnabled) cp.Style &= ~0xc40000;
                return cp;
            }
        }
        protected override void SetClientSizeCore(int x, int y)
        {
            // isInitialized is raised only for the duration of the base call, so CreateParams
            // reads made during resizing clear the masked style bits. It is reset to false right
            // after.
            isInitialized = true;
            base.SetClientSizeCore(x, y);
            isInitialized = false;
        }
        /// <summary>
        /// Window Proc for the form.
        /// we have handled WM_NCCALCSIZE messages
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Handles three cases: window-position changes, non-client size calculation, and
                // the custom message that a second launched instance uses to pass its launch
                // parameters to this window.
                switch (m.Msg)
                {
                    case 0x47: // WM_WINDOWPOSCHANGED
                        // The same isInitialized bracket as in SetClientSizeCore, applied while
                        // the base class processes the position change.
                        isInitialized = true;
                        base.WndProc(ref m);
                        isInitialized = false;
                        break;
                    case 0x83: // WM_NCCALCSIZE
                        // When Aero is on, WM_NCCALCSIZE returns without reaching base.WndProc, so
                        // the default non-client area calculation is skipped for this window.
                        if (m_aeroEnabled)
                            return;
                        break;
                    default:
                        break;
                }

                #region "code to show the application if the application is minimized and click launch product as single instace application"
                if (m.Msg == cWin32APIs.WM_SHOWFIRSTINSTANCE)
                {
                    string sFullPath = string.Empty;
                    
                        // The launch parameters of the other instance are read from a per-user
                        // registry value named by the string table. The value defaults to an empty
                        // string when it is missing.
                        sFullPath = Convert.ToString(cGlobalSettings.GetUserAppDataRegistryValue(StringTable.StringLookup.GetString(86132), string.Empty));
                    
                    // The stored value holds '|'-separated parameters, and the first one is used
                    // as the scan path. An empty stored value still splits into one empty element.
                    cGlobalSettings.lstLaunchParams = sFullPath.Split('|').ToList();


                    SingleInstance_OnMessageReceivedEvent(cGlobalSettings.lstLaunchParams.ToArray());
                    // The custom message is fully handled here and is not passed to the base
                    // WndProc. If reading the parameters throws, the exception is logged and the
                    // message falls through to the base call below.
                    return;
                }
                #endregion

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.WndProc() ::", ex, false);
            }

            base.WndProc(ref m);
        }//END OF METHOD WndProc.

        /// <summary>
        /// Method to check if the user has enabled the Aero.
        /// </summary>
        /// <returns>True if the AERO is enabled</returns>
        private bool IsAeroEnabled()
        {
            // DwmIsCompositionEnabled is called only when the OS major version is 6 or higher,
            // since earlier versions do not provide it. Those versions always report false.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int iIsCompEnable = 0;
                // The composition flag is returned through the ref argument, and only an exact
                // value of 1 counts as enabled.
                DwmIsCompositionEnabled(ref iIsCompEnable);
                if (iIsCompEnable == 1)
                {
                    return true;
                }

                return false;
            }
            return false;
        }

        /// <summary>
        /// Handles the parameters passed on by another instance of the application.
        /// </summary>
        /// <param name="sParams"></param>
        public void SingleInstance_OnMessageReceivedEvent(string[] sParams)
        {
            // The form is brought up and refreshed on the UI thread before any parameters are
            // used. With an offline license, or with no parameters, nothing else happens.
            try
            {
                this.UIThread(LaunchAndRefreshHandler);


                // The first parameter is treated as the folder path to scan, for example one
                // passed in from the shell context menu. The scan then starts through the same
                // steps as OnFolderBrowserSelectionChanged.
                if (sParams.Length > 0 && !(cGlobalSettings.bIsOfflineLic()))
                {
                    // check for right click, context menu  integration trigger path

                    Program.customSearch = false;
                    ScanControl.IsEnabled = false;
                    Program.oMainReference.folderBrowserSelectedPath = sParams[0];
                    Program.oMainReference.StartSearchButton.Enabled = true;
                    Program.oMainReference.startButtonClick();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm.OnMessageReceivedEvent::", ex, false);
            }
        }

        private void StartBackgroundThread(object sender, EventArgs e)
        {
            // The ThreadStart delegate is created once and cached in scanThread. Each call still
            // starts a new thread that runs TryShowNetworkDialog.
            if (scanThread == null)
                scanThread = new ThreadStart(TryShowNetworkDialog);
            Thread m_currentThread = new Thread(this.scanThread);
            m_currentThread.Name = "OnConsoleMode...";
            m_currentThread.Start();
        }

        #region "Save"


        private void OnExportClick(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            try
            {
                saveFileDialog.Filter = "csv files (*.csv)|*.csv|html files (*.html)|*.html|xml files (*.xml)|*.xml";
                // The dialog opens in the saved default export folder when one is set, and on the
                // desktop otherwise.
                if (!string.IsNullOrEmpty(Activation.RegistrySettings.GetExportDefaultPath()))
                    saveFileDialog.InitialDirectory = Activation.RegistrySettings.GetExportDefaultPath();
                else
                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // FilterIndex follows the filter above: 1 is CSV, 2 is HTML, 3 is XML.
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 2:
                            {
                                // The DataTable export and its flag depend on the selected tab:
                                // tabs 0, 1 and 9 pass true and the rest pass false. Any other tab
                                // index leaves stData empty, so nothing is written.
                                string stData = string.Empty;
                                if (FileTypesTabControl.SelectedIndex == 0)
                                {
                                    stData = ExportDatatableToHtml((DataTable)OverviewFilesGrid.DataSource, true);
                                }
                                if (FileTypesTabControl.SelectedIndex == 1)
                                    stData = ExportDatatableToHtml((DataTable)FileExplorerGrid.DataSource, true);
                                else if (FileTypesTabControl.SelectedIndex == 2)
                                    stData = ExportDatatableToHtml((DataTable)fileTypesGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 3)
                                    stData = ExportDatatableToHtml((DataTable)attributesGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 4)
                                    stData = ExportDatatableToHtml((DataTable)FileSizeGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 5)
                                    stData = ExportDatatableToHtml((DataTable)FileDateGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 6)
                                    stData = ExportDatatableToHtml((DataTable)FileTimeGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 7)
                                    stData = ExportDatatableToHtml((DataTable)FileOwnershipGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 8)
                                    stData = ExportDatatableToHtml((DataTable)CustomTypesSummaryGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 9)
                                    stData = ExportDatatableToHtml((DataTable)FoldersSubFoldersGrid.DataSource, true);

                                // HTML is always written as UTF-16 (Encoding.Unicode), while CSV
                                // uses the language-dependent encoding from GetExportEncoding.
                                if (!string.IsNullOrEmpty(stData))
                                    System.IO.File.WriteAllText(saveFileDialog.FileName, stData, Encoding.Unicode);

                            }
                            break;

                        case 1:
                            {
                                string stData = string.Empty;
                                if (FileTypesTabControl.SelectedIndex == 0)
                                {
                                    stData = ExportDataGridToCSV((DataTable)OverviewFilesGrid.DataSource, true);
                                }
                                if (FileTypesTabControl.SelectedIndex == 1)
                                    stData = ExportDataGridToCSV((DataTable)FileExplorerGrid.DataSource, true);
                                else if (FileTypesTabControl.SelectedIndex == 2)
                                    stData = ExportDataGridToCSV((DataTable)fileTypesGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 3)
                                    stData = ExportDataGridToCSV((DataTable)attributesGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 4)
                                    stData = ExportDataGridToCSV((DataTable)FileSizeGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 5)
                                    stData = ExportDataGridToCSV((DataTable)FileDateGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 6)
                                    stData = ExportDataGridToCSV((DataTable)FileTimeGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 7)
                                    stData = ExportDataGridToCSV((DataTable)FileOwnershipGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 8)
                                    stData = ExportDataGridToCSV((DataTable)CustomTypesSummaryGrid.DataSource, false);
                                else if (FileTypesTabControl.SelectedIndex == 9)
                                    stData = ExportDataGridToCSV((DataTable)FoldersSubFoldersGrid.DataSource, true);

                                // An empty export string is not written, so an existing file
                                // chosen in the dialog is left unchanged.
                                if (!string.IsNullOrEmpty(stData))
                                    System.IO.File.WriteAllText(saveFileDialog.FileName, stData, GetExportEncoding());
                            }
                            break;

                        case 3:
                            {
                                // The DataSource casts assume each grid is bound directly to a
                                // DataTable. Any other source throws InvalidCastException, which
                                // the outer catch logs, and no file is written.
                                System.Data.DataSet ds = new DataSet();
                                if (FileTypesTabControl.SelectedIndex == 0)
                                {
                                    // Each tab adds its grid's table to a new DataSet and writes
                                    // it; the Clear below detaches the table again, so the tab can
                                    // be exported once more.
                                    ds.Tables.Add(((DataTable)OverviewFilesGrid.DataSource));
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                if (FileTypesTabControl.SelectedIndex == 1)
                                {
                                    ds.Tables.Add((DataTable)FileExplorerGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 2)
                                {
                                    ds.Tables.Add((DataTable)fileTypesGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }

                                else if (FileTypesTabControl.SelectedIndex == 3)
                                {
                                    ds.Tables.Add((DataTable)attributesGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 4)
                                {
                                    ds.Tables.Add((DataTable)FileSizeGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 5)
                                {
                                    ds.Tables.Add((DataTable)FileDateGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 6)
                                {
                                    ds.Tables.Add((DataTable)FileTimeGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 7)
                                {
                                    ds.Tables.Add((DataTable)FileOwnershipGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 8)
                                {
                                    ds.Tables.Add((DataTable)CustomTypesSummaryGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }
                                else if (FileTypesTabControl.SelectedIndex == 9)
                                {
                                    ds.Tables.Add((DataTable)FoldersSubFoldersGrid.DataSource);
                                    ds.WriteXml(saveFileDialog.FileName);
                                }

                                // Clearing the collection releases the grid's table from this
                                // DataSet. A DataTable can belong to only one DataSet at a time,
                                // so the next export can add it again.
                                ds.Tables.Clear();
                                ds = null;
                            }
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm:Save_Click", ex, false);
            }
            finally
            {
                saveFileDialog = null;
            }
        }
        #endregion
        /// <summary>
        /// Change text encoding according global setting value.
        /// </summary>
        /// <returns>return text encoding.</returns>
        private System.Text.Encoding GetExportEncoding()
        {
            // UTF-8 is the default. If the Shift-JIS lookup throws, that default is returned and
            // the failure is logged.
            System.Text.Encoding textEncodeFormat = System.Text.Encoding.UTF8;
            try
            {
                // Only the ja-JP language setting changes the CSV encoding, to Shift-JIS. Every
                // other language gets UTF-8.
                if (cGlobalSettings.oScanSettings.CurrentLangSettings.NameAbbv == "ja-JP")
                {
                    textEncodeFormat = System.Text.Encoding.GetEncoding("Shift-JIS");
                }
            }
            catch (Exception ex)
            {
                // log exception here
                cGlobalSettings.oLogger.WriteLogException("DAPForm.enCodingFormat EX:", ex, false);
            }

            return textEncodeFormat;
        }
    }
}
