/*
 * Downloads, runs and then deletes an update installer on a background worker, and switches the
 * main form between its empty start screen and its scan results. DownloadAndRunUpdate runs off the
 * UI thread and reads three cGlobalSettings request flags, serving only the first one set. It
 * resumes any partial file through DownloadFile, runs the installer silently and waits for it to
 * exit. OnDownloadCompleted then closes the progress form and clears one flag. The constructor
 * binds the drive list and starts a scan; the other methods toggle panels and turn on double
 * buffering to cut flicker.
 */
using DiskAnalyzerPro.Forms;
using DiskAnalyzerPro.UserControls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DAPLibrary;
using System.Configuration;
using System.IO;
using System.Net;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Worker body (its DoWorkEventArgs signature marks it as a BackgroundWorker DoWork
        /// handler). The three branches differ only in the app-settings URL key, the notice shown
        /// on failure and the flag they clear. Priority order is online-dialog update, then
        /// scheduled update, then auto-install upgrade; a later flag is ignored while an earlier
        /// one is set.
        /// </summary>
        private void DownloadAndRunUpdate(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (cGlobalSettings.UpdateFromOnlineDAPDlg)
                {
                    // Checks free space on the root of the drive that holds the app-data folder,
                    // because the installer is saved under the update path before it runs.
                    if (cWin32APIs.IsMinDiskAvalaible(Directory.GetDirectoryRoot(oUtils.getAppDataApplicationPath())))
                    {
                        cEnums.eDownloadStatus OEDownloadStatus = cEnums.eDownloadStatus.DownloadSucessFull;
                        string urlToDownload = Convert.ToString(ConfigurationManager.AppSettings[KeysConstant.WINDOWS_UPDATE_URL]);
                        // Uses the last URL segment as the local file name, so a URL ending in
                        // "/setup.exe" saves as "setup.exe"; with no '/' at all, LastIndexOf
                        // returns -1 and the whole string is used.
                        string fileName = urlToDownload.Substring(urlToDownload.LastIndexOf('/') + 1);
                        string PathTosave = oUtils.GetUpdatePath();
                        // The folder must exist before DownloadFile opens a FileStream in it, or
                        // that open throws and the download reports an error.
                        if (!Directory.Exists(PathTosave))
                        {
                            Directory.CreateDirectory(PathTosave);
                        }
                        PathTosave = Path.Combine(PathTosave, fileName);
                        int rVal = 0;
                        // rVal receives the bytes read in this session only; nothing here reads it
                        // after the call.
                        OEDownloadStatus = DownloadFile(urlToDownload, PathTosave, ref rVal);
                        if (OEDownloadStatus == cEnums.eDownloadStatus.DownloadError)
                        {
                            // The worker runs off the UI thread, so the failure notice is
                            // marshalled through UIThread before the form is touched.
                            this.UIThread(() =>
                            {
                                ShowNoticeOne();
                            });
                            // Clearing the flag before returning stops this request from being
                            // served again.
                            cGlobalSettings.UpdateFromOnlineDAPDlg = false;
                            return;
                        }
                        else
                        {
                            ProcessStartInfo OprocessStartInfo = new ProcessStartInfo();
                            OprocessStartInfo.CreateNoWindow = false;
                            // With UseShellExecute false the downloaded file is started directly
                            // as an executable, and the process handle stays available for
                            // WaitForExit.
                            OprocessStartInfo.UseShellExecute = false;
                            OprocessStartInfo.FileName = PathTosave;
                            // The argument is "/" followed by the localized silent-install switch
                            // text from the resources.
                            OprocessStartInfo.Arguments = "" + @"/" + cResourceManager.LoadString("lblSilentInstall");

                            try
                            {
                                using (Process oProcess = Process.Start(OprocessStartInfo))
                                {
                                    // Blocks the worker until the installer exits, so the delete
                                    // below never runs while the installer still holds the file.
                                    oProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex) { }

                            try
                            {
                                // Removing the installer matters because DownloadFile treats any
                                // file left at this path as a partial download and appends to it
                                // on the next run.
                                File.Delete(PathTosave);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // Low disk space: the request is dropped with a Stop-icon message box and
                        // its flag cleared, so no download is attempted.
                        System.Windows.Forms.MessageBox.Show(cResourceManager.LoadString("strERROR_NODISKSPACE"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        cGlobalSettings.UpdateFromOnlineDAPDlg = false;
                    }
                }
                else if (cGlobalSettings.DAPScheduleDlgUpdate)
                {
                    if (cWin32APIs.IsMinDiskAvalaible(Directory.GetDirectoryRoot(oUtils.getAppDataApplicationPath())))
                    {
                        cEnums.eDownloadStatus OEDownloadStatus = cEnums.eDownloadStatus.DownloadSucessFull;
                        // Scheduled-update branch; same steps as above, with the schedule URL key
                        // and ShowNoticeTwo on failure.
                        string urlToDownload = Convert.ToString(ConfigurationManager.AppSettings[KeysConstant.SCHEDULE_WINDOWS_UPDATE_URL]);
                        string fileName = urlToDownload.Substring(urlToDownload.LastIndexOf('/') + 1);
                        string PathTosave = oUtils.GetUpdatePath();
                        if (!Directory.Exists(PathTosave))
                        {
                            Directory.CreateDirectory(PathTosave);
                        }
                        PathTosave = Path.Combine(PathTosave, fileName);
                        int rVal = 0;
                        OEDownloadStatus = DownloadFile(urlToDownload, PathTosave, ref rVal);
                        if (OEDownloadStatus == cEnums.eDownloadStatus.DownloadError)
                        {
                            this.UIThread(() =>
                            {
                                ShowNoticeTwo();
                            });
                            cGlobalSettings.DAPScheduleDlgUpdate = false;
                            return;
                        }
                        else
                        {
                            ProcessStartInfo OprocessStartInfo = new ProcessStartInfo();
                            OprocessStartInfo.CreateNoWindow = false;
                            OprocessStartInfo.UseShellExecute = false;
                            OprocessStartInfo.FileName = PathTosave;
                            OprocessStartInfo.Arguments = "" + @"/" + cResourceManager.LoadString("lblSilentInstall");

                            try
                            {
                                using (Process oProcess = Process.Start(OprocessStartInfo))
                                {
                                    oProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex) { }

                            try
                            {
                                File.Delete(PathTosave);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(cResourceManager.LoadString("strERROR_NODISKSPACE"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        cGlobalSettings.DAPScheduleDlgUpdate = false;
                    }
                }
                else if (cGlobalSettings.ShowAutoInstallScheduleResultDlg)
                {
                    if (cWin32APIs.IsMinDiskAvalaible(Directory.GetDirectoryRoot(oUtils.getAppDataApplicationPath())))
                    {
                        cEnums.eDownloadStatus OEDownloadStatus = cEnums.eDownloadStatus.DownloadSucessFull;
                        // Auto-install branch; same steps, with the upgrade URL key and
                        // ShowNoticeThree on failure.
                        string urlToDownload = Convert.ToString(ConfigurationManager.AppSettings[KeysConstant.UPGRADE_WINDOWS_URL]);
                        string fileName = urlToDownload.Substring(urlToDownload.LastIndexOf('/') + 1);
                        string PathTosave = oUtils.GetUpdatePath();
                        if (!Directory.Exists(PathTosave))
                        {
                            Directory.CreateDirectory(PathTosave);
                        }
                        PathTosave = Path.Combine(PathTosave, fileName);
                        int rVal = 0;
                        OEDownloadStatus = DownloadFile(urlToDownload, PathTosave, ref rVal);
                        if (OEDownloadStatus == cEnums.eDownloadStatus.DownloadError)
                        {
                            this.UIThread(() =>
                            {
                                ShowNoticeThree();
                            });
                            cGlobalSettings.ShowAutoInstallScheduleResultDlg = false;
                            return;
                        }
                        else
                        {
                            ProcessStartInfo OprocessStartInfo = new ProcessStartInfo();
                            OprocessStartInfo.CreateNoWindow = false;
                            OprocessStartInfo.UseShellExecute = false;
                            OprocessStartInfo.FileName = PathTosave;
                            OprocessStartInfo.Arguments = "" + @"/" + cResourceManager.LoadString("lblSilentInstall");

                            try
                            {
                                using (Process oProcess = Process.Start(OprocessStartInfo))
                                {
                                    oProcess.WaitForExit();
                                }
                            }
                            catch (Exception ex) { }

                            try
                            {
                                File.Delete(PathTosave);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(cResourceManager.LoadString("strERROR_NODISKSPACE"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        cGlobalSettings.ShowAutoInstallScheduleResultDlg = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping the branches, such as a failed directory creation, is
                // logged, and the worker then finishes normally.
                cGlobalSettings.oLogger.WriteLogException("downloadUpdate exception ", ex, false);
            }
        }

        /// <summary>
        /// Streams urlToDownload into PathTosave, resuming from the existing file length with an
        /// HTTP Range request. Any exception maps to DownloadError; only a loop that ends with no
        /// exception returns DownloadSucessFull. totalBytesRead is increased by each chunk written,
        /// so a caller that passes 0 gets the bytes fetched in this call, not the file size.
        /// </summary>
        private cEnums.eDownloadStatus DownloadFile(string urlToDownload, string PathTosave, ref int totalBytesRead)
        {
            // Set only for HTTP protocol errors; the finally block then deletes the partial file,
            // while other failures leave it in place for a later resume.
            bool DoNotDownload = false;
            System.IO.Stream rs = null;
            System.IO.Stream ws = null;
            HttpWebRequest oHttpWebRequest = null;
            HttpWebResponse oHttpWebResponse = null;

            try
            {
                // Resume offset. If 40,000 bytes are already on disk, from is 40,000, the file
                // opens in Append mode and the request asks for bytes from offset 40,000 onward.
                long from = 0;
                if (File.Exists(PathTosave))
                {
                    FileInfo fi = new FileInfo(PathTosave);
                    from = fi.Length;
                    fi = null;
                }

                if (from > 0)
                {
                    ws = new FileStream(PathTosave, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    // No usable partial file, so the file is created or truncated and locked
                    // against other writers for the whole download.
                    ws = new FileStream(PathTosave, FileMode.Create, FileAccess.Write, FileShare.None);
                }

                oHttpWebRequest = (HttpWebRequest)WebRequest.Create(urlToDownload);
                if (from > 0)
                {
                    // Asks the server to send only the missing tail of the file; without it the
                    // full body would be appended after the bytes already on disk.
                    oHttpWebRequest.AddRange((int)from);
                }

                oHttpWebResponse = (HttpWebResponse)oHttpWebRequest.GetResponse();

                rs = oHttpWebResponse.GetResponseStream();

                // On a ranged response ContentLength is the length of the remaining part, not of
                // the whole file.
                long fileSize = oHttpWebResponse.ContentLength;

                int bytesSize = 0;
                double currentBytes = 0;
                // Copies in 16 KB chunks until Read returns 0 at end of stream.
                var downBuffer = new byte[1024 * 16];

                while ((bytesSize = rs.Read(downBuffer, 0, downBuffer.Length)) > 0)
                {
                    if (currentBytes > 0)
                    {
                        double prog = Math.Round(totalBytesRead * (100d / fileSize), 1);
                    }

                    ws.Write(downBuffer, 0, bytesSize);
                    currentBytes += bytesSize;
                    totalBytesRead += bytesSize;
                }
            }
            catch (WebException wEx)
            {
                // ProtocolError means the server answered with an HTTP error status, so the
                // partial file is marked for deletion instead of being kept for a resume.
                if (wEx.Status == WebExceptionStatus.ProtocolError) DoNotDownload = true;
                cGlobalSettings.oLogger.WriteLogException("Download WebException ", wEx, false);

                // The finally block still runs before this value reaches the caller, so the
                // streams are closed and any delete is done first.
                return cEnums.eDownloadStatus.DownloadError;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Download exception ", ex, false);
                return cEnums.eDownloadStatus.DownloadError;
            }
            finally
            {
                // Closes the response, then the network stream, then the file stream; each check
                // covers a failure before that object was created.
                if (oHttpWebResponse != null)
                {
                    oHttpWebResponse.Close();

                }

                if (rs != null)
                {
                    rs.Close();

                }

                if (ws != null)
                {
                    ws.Close();

                }

                // The file is deleted only after ws is closed, because the open write handle would
                // block the delete.
                if (DoNotDownload && File.Exists(PathTosave))
                    File.Delete(PathTosave);
            }            
            return cEnums.eDownloadStatus.DownloadSucessFull;
        }

        /// <summary>
        /// Completion handler for the worker: closes the progress form if one exists and clears one
        /// pending update flag. It checks the online-dialog flag first, then the auto-install flag,
        /// then the schedule flag, so only the first set flag in that order is reset.
        /// </summary>
        private void OnDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (downloadProgressForm != null)
                {
                    downloadProgressForm.Close();
                }

                if (cGlobalSettings.UpdateFromOnlineDAPDlg)
                {                    
                    cGlobalSettings.UpdateFromOnlineDAPDlg = false;
                }
                else if (cGlobalSettings.ShowAutoInstallScheduleResultDlg)
                { 
                    cGlobalSettings.ShowAutoInstallScheduleResultDlg = false;                    
                }
                else if (cGlobalSettings.DAPScheduleDlgUpdate)
                {                    
                    cGlobalSettings.DAPScheduleDlgUpdate = false;
                }


            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("downloadCompleted exception ", ex, false);
            }
        }

        /// <summary>
        /// Opens the analyzer on a given path and starts a scan right away. The drive grid is bound
        /// before startButtonClick runs. Any exception is logged, and the form is still created in
        /// whatever state it reached.
        /// </summary>
        public DAPForm(string path)
        {
            try
            {
                InitializeDAPComponents();
                // Fires a tracking event for the start-scan action on a separate thread through
                // the main form reference.
                Program.oMainReference.FireEventTrackingPixelInThread("DAPForm", cEnums.eUTM_BTN_TYPE.StartScan.ToString(),"000000000000000-22222");

                // Stored so the scan started by startButtonClick can read the chosen path.
                folderBrowserSelectedPath = path;
                Program.oMainReference.StartSearchButton.Enabled = true;
                // Resets the custom-search mode before the scan starts.
                Program.customSearch = false;
                DriveListGrid.DataSource = diskDriveDetails.GetSystemDrives();
                startButtonClick();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DAPForm exception ", ex, false);
            }
        }

        /// <summary>
        /// Hides the results pane and shows the start screen, with the MainScreenImage control
        /// centred in EmptyScreenPanel. The control is created once and reused, so later calls only
        /// refresh its size, fonts, position and texts.
        /// </summary>
        private void ShowEmptyScreen()
        {
            try
            {
                MainSplitContainer.Panel2Collapsed = true;
                MainSplitContainer.Panel2.Hide();
                EmptyScreenSplitContainer.IsSplitterFixed = true;
                EmptyScreenPanel.Show();
                EmptyScreenPanel.BringToFront();

                // Load User control onto the form
                if (uc_emptyScreenImage == null)
                {
                    uc_emptyScreenImage = new UserControls.MainScreenImage();
                }

                if (Program.scaleToHighDPI)
                {
                    // DPI resizing runs before the centring below, because the centring reads the
                    // control's final Size.
                    uc_emptyScreenImage.updateSizeAndLocForDPI_EmptyScreenImage(dpiScale);
                }

                uc_emptyScreenImage.DAPTitleLbl.Font = cGlobalSettings.AppFontMoreBiggerBold;
                uc_emptyScreenImage.DAP_EmptyScreenLbl.Font = cGlobalSettings.AppFontNormalRegular;
                Size parentSize = EmptyScreenPanel.Size; ;
                Size size = uc_emptyScreenImage.Size;

                // Calculate the X and Y coordinates to center the control horizontally and vertically
                int x = (parentSize.Width - size.Width) / 2;
                // Centres the control: a 800x600 panel and a 400x300 control give (200, 150). If
                // the control is larger than the panel, the coordinates turn negative and it is
                // clipped on both sides.
                int y = (parentSize.Height - size.Height) / 2;
                uc_emptyScreenImage.Location = new Point(x, y);

                // Anchor it to the center of the form
                uc_emptyScreenImage.Anchor = AnchorStyles.None;

                // Add the control to the form
                EmptyScreenPanel.Controls.Add(uc_emptyScreenImage);
                uc_emptyScreenImage.DAPTitleLbl.Text = cResourceManager.LoadString("dapTitle");
                uc_emptyScreenImage.DAP_EmptyScreenLbl.Text = cResourceManager.LoadString("emptyScreenDesc");
                uc_emptyScreenImage.startSearchBtn.Text = cResourceManager.LoadString("btnStart");
                // Applies the font through setMultiResBtnFont instead of setting it directly on
                // the start button.
                setMultiResBtnFont(uc_emptyScreenImage.startSearchBtn, cGlobalSettings.AppFontMoreBigBold);
                uc_emptyScreenImage.startSearchBtn.NormalForeColor = System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("showEmptyScreen exception ", ex, false);
            }
        }

        /// <summary>
        /// Start button on the empty screen: clears the scan-complete flag and records a tracking
        /// event. It then shows a new frmStartSearch dialog through Progress_Show and calls
        /// startButtonClick. A new dialog instance replaces the one stored in
        /// Program.startSearchBrowserDlg on each click.
        /// </summary>
        public void uc_startSearchBtn_Click(object sender, EventArgs e)
        {
            try
            {
                cGlobalSettings.bScanComplete = false;
                // Event Tracking
                Program.oMainReference.FireEventTrackingPixelInThread("DAPForm", cEnums.eUTM_BTN_TYPE.StartScan.ToString(),
                    "bnvnbbbbbbbbbbbb-22222");


                Program.startSearchBrowserDlg = new DiskAnalyzerPro.Forms.frmStartSearch();
                Progress_Show(Program.startSearchBrowserDlg, true);
                startButtonClick();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("uc_startSearchBtn_Click exception ", ex, false);
            }
        }

        private void ShowScanResults()
        {
            try
            {
                // Reverses ShowEmptyScreen: expands and shows the results pane, frees the splitter
                // and hides the empty-screen panel.
                MainSplitContainer.Panel2Collapsed = false;
                MainSplitContainer.Panel2.Show();
                EmptyScreenSplitContainer.IsSplitterFixed = false;
                EmptyScreenPanel.Hide();


            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("showSplitContainer exception ", ex, false);
            }
        }

        /// <summary>
        /// Enables double buffering on the result grids, the content panels and this form to cut
        /// flicker during redraws. Grids use the DoubleBuffered(true) helper and panels use
        /// SetDoubleBuffered, both called as extension-style methods on the controls.
        /// </summary>
        public void doubleBufferControls()
        {
            try
            {
                OverviewLegendGrid.DoubleBuffered(true);
                OverviewFilesGrid.DoubleBuffered(true);
                FileExplorerGrid.DoubleBuffered(true);
                fileTypesGrid.DoubleBuffered(true);
                FileSizeGrid.DoubleBuffered(true);
                FileTimeGrid.DoubleBuffered(true);
                FileDateGrid.DoubleBuffered(true);
                FileOwnershipGrid.DoubleBuffered(true);
                attributesGrid.DoubleBuffered(true);
                FoldersSubFoldersGrid.DoubleBuffered(true);
                CustomTypesSummaryGrid.DoubleBuffered(true);
                // Sets DoubleBuffered on the main form held in Program.oMainReference, which may
                // be a different instance from this one.
                Program.oMainReference.DoubleBuffered = true;
                // AllPaintingInWmPaint with OptimizedDoubleBuffer and UserPaint makes painting
                // happen off-screen in one pass, and ResizeRedraw forces a full repaint on every
                // resize.
                this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true);

                ContentPanel09.SetDoubleBuffered();
                ContentPanel03.SetDoubleBuffered();
                ContentPanel02.SetDoubleBuffered();
                ContentPanel04.SetDoubleBuffered();
                ContentPanel06.SetDoubleBuffered();
                ContentPanel05.SetDoubleBuffered();
                ContentPanel08.SetDoubleBuffered();
                ContentPanel07.SetDoubleBuffered();
                ContentPanel12.SetDoubleBuffered();
                ContentPanel11.SetDoubleBuffered();
                ContentPanel14.SetDoubleBuffered();
                ContentPanel13.SetDoubleBuffered();
                foldersPanel.SetDoubleBuffered();
                ContentPanel01.SetDoubleBuffered();
                ContentPanel17.SetDoubleBuffered();
                ContentPanel10.SetDoubleBuffered();
                ContentPanel21.SetDoubleBuffered();
                ContentPanel20.SetDoubleBuffered();
                ContentPanel22.SetDoubleBuffered();
                ContentPanel23.SetDoubleBuffered();
                ContentPanel24.SetDoubleBuffered();
                ContentPanel25.SetDoubleBuffered();
                ContentPanel26.SetDoubleBuffered();
                ContentPanel27.SetDoubleBuffered();
                ContentPanel16.SetDoubleBuffered();
                ContentPanel18.SetDoubleBuffered();
                fileTimePanel.SetDoubleBuffered();

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("doubleBufferControls exception ", ex, false);
            }
        }
    }
}
