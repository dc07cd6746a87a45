/*
 * Builds and positions the main window's pop-up menus and handles what their items start. The help
 * menu is filled from a list of cHelpMenuItem entries, and each entry is stored in its menu item's
 * Tag. OnHelpMenuItemClicked reads that Tag back and passes its enum value to
 * ofrmHelp_oOpenForm_CloseMe_Event, which opens the matching document, dialog or background
 * update. Each Show*Menu method places its menu at fixed pixel offsets from a form control,
 * scaling those offsets by dpiScale when Program.scaleToHighDPI is set. The tab-button handlers
 * pick hover images from the shared isHomeSelected, isViewSelected and isToolsSelected flags, and
 * a closing path shuts every other visible form before this one closes.
 */
using DAPLibrary;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using StringTable;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Disposes the WebBrowser that raised the event once its document has finished loading.
        /// Setting sender to null clears only the local parameter, and any failure is logged rather
        /// than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                ((WebBrowser)sender).Dispose();
                sender = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("SizeUnit_Click", ex, false);
            }
        }

        /// <summary>
        /// Shows the biggest-files table for the current selection in a modal FileViewerForm. If
        /// nothing is selected, or the table has no rows, a message box is shown instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileViewer_Click(object sender, EventArgs e)
        {
            // A null selectedPath means no scan result is selected, so the method falls through to
            // the "not selected" message at the end.
            if (selectedPath != null)
            {
                FileViewerForm fileViewerForm = new FileViewerForm
                {
                    startSearchPath_FV = selectedPath,
                    StartPosition = FormStartPosition.CenterParent
                };
                // The rows come from diskDriveDetails and not from selectedPath. selectedPath only
                // becomes the viewer's startSearchPath_FV.
                DataTable dataTable =
                    diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.BiggestFiles);
                // With zero rows there is nothing to list, so the user gets the message asking for
                // a biggest-files scan, and the viewer form is never shown.
                if (dataTable.Rows.Count > 0)
                {
                    try
                    {
                        fileViewerForm.fileViewerDt = dataTable;
                        // Column headers are hidden while DataSource is assigned and shown again
                        // right after binding, so the grid ends with headers visible.
                        fileViewerForm.FileViewerGrid.ColumnHeadersVisible = false;
                        fileViewerForm.FileViewerGrid.DataSource = dataTable;
                        fileViewerForm.FileViewerGrid.ColumnHeadersVisible = true;
                        fileViewerForm.FVHeaderLabel.Text = cResourceManager.LoadString("lblFindBiggestFiles");
                        // ShowDialog blocks until the viewer closes. Both return statements then
                        // leave the method, so a failure that gets logged does not fall through to
                        // the message boxes.
                        fileViewerForm.ShowDialog();
                        return;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.oLogger.WriteLogException("FileViewer_Click", ex, false);
                    }
                    return;
                }

                System.Windows.Forms.MessageBox.Show(
                    cResourceManager.LoadString("scanForBiggestFiles"), cGlobalSettings.GetProductNameFromDesc(),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }
            System.Windows.Forms.MessageBox.Show(
                cResourceManager.LoadString("resultsContainingFilesNotSelected"), cGlobalSettings.GetProductNameFromDesc(),
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Runs when a DataGridView finishes binding. It removes any selection from DriveListGrid
        /// and disables the first dropContextMenu item; EnableFirstMenuItem turns that item back
        /// on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileViewer_Control_Enter(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                DriveListGrid.ClearSelection();
                dropContextMenu.Items[0].Enabled = false;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FVBindingComplete_Event", ex, false);
            }
        }

        /// <summary>
        /// Appends the help entries, with a separator between neighbours, to trayContextMenu
        /// without clearing what is already there. Five entries give nine menu items: five commands
        /// and four separators. Image sets exist only for normal DPI and for dpiX equal to 2. Any
        /// other high-DPI factor adds no entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowHelpMenu()
        {
            try
            {
                List<cHelpMenuItem> list = new List<cHelpMenuItem>();
                // The order of Add calls is the order shown in the menu. The same five commands
                // appear in the high-DPI branch.
                if (!Program.scaleToHighDPI)
                {
                    list.Add(new cHelpMenuItem
                    {
                        eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.UserManual,
                        image = global::DiskAnalyzerPro.Properties.Resources.userManual,
                        DisplayName = cResourceManager.LoadString("lbluDAPUserGuide")
                    });
                    list.Add(new cHelpMenuItem
                    {
                        eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.HelpFile,
                        image = global::DiskAnalyzerPro.Properties.Resources.help_icon,
                        DisplayName = cResourceManager.LoadString("lbluDAPHelpFile")
                    });
                    list.Add(new cHelpMenuItem
                    {
                        eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.Register,
                        image = global::DiskAnalyzerPro.Properties.Resources.registration_icon,
                        DisplayName = cResourceManager.LoadString("lbluDAPRegister")
                    });
                    list.Add(new cHelpMenuItem
                    {
                        eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.UpdateDialog,
                        image = global::DiskAnalyzerPro.Properties.Resources.update_icon,
                        DisplayName = cResourceManager.LoadString("lbluDAPUpdate")
                    });
                    list.Add(new cHelpMenuItem
                    {
                        eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.AboutDialog,
                        image = global::DiskAnalyzerPro.Properties.Resources.about_icon,
                        DisplayName = cResourceManager.LoadString("lbluDAPAboutContact")
                    });
                }
                else
                {
                    // This checks cGlobalSettings.dpiX, while the other sizing code in this class
                    // checks dpiScale.
                    if (cGlobalSettings.dpiX == 2)
                    {
                        list.Add(new cHelpMenuItem
                        {
                            eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.UserManual,
                            image = global::DiskAnalyzerPro.Properties.Resources.userManual_dpi2,
                            DisplayName = cResourceManager.LoadString("lbluDAPUserGuide")
                        });
                        list.Add(new cHelpMenuItem
                        {
                            eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.HelpFile,
                            image = global::DiskAnalyzerPro.Properties.Resources.help_icon_dpi2,
                            DisplayName = cResourceManager.LoadString("lbluDAPHelpFile")
                        });
                        list.Add(new cHelpMenuItem
                        {
                            eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.Register,
                            image = global::DiskAnalyzerPro.Properties.Resources.registration_icon_dpi2,
                            DisplayName = cResourceManager.LoadString("lbluDAPRegister")
                        });
                        list.Add(new cHelpMenuItem
                        {
                            eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.UpdateDialog,
                            image = global::DiskAnalyzerPro.Properties.Resources.update_icon_dpi2,
                            DisplayName = cResourceManager.LoadString("lbluDAPUpdate")
                        });
                        list.Add(new cHelpMenuItem
                        {
                            eHelpMenuItem = cClientEnum.eOpenHelpMenuItem.AboutDialog,
                            image = global::DiskAnalyzerPro.Properties.Resources.about_icon_dpi2,
                            DisplayName = cResourceManager.LoadString("lbluDAPAboutContact")
                        });
                    }
                    // Set for every high-DPI case, including a dpiX other than 2, where the list
                    // stays empty and the larger size affects no entry.
                    trayContextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
                }

                for (int i = 0; i < list.Count; i++)
                {
                    cHelpMenuItem cHelpMenuItem = list[i];
                    // Tag carries the whole cHelpMenuItem so that OnHelpMenuItemClicked can
                    // recover its eHelpMenuItem without matching on the text.
                    trayContextMenu.Items.Add(
                        new ToolStripMenuItem(cHelpMenuItem.DisplayName, cHelpMenuItem.image)
                        {
                            Font = cGlobalSettings.AppFontNormalRegular,
                            Tag = cHelpMenuItem
                        });
                    // Skipping the last index puts separators only between entries. For five
                    // entries, indices 0 to 3 get one and index 4 does not.
                    if (i != list.Count - 1)
                    {
                        ToolStripSeparator toolStripSeparator =
                            new ToolStripSeparator();
                        trayContextMenu.Items.Add(toolStripSeparator);
                        // The attached handler has an empty body, so painting a separator runs no
                        // extra code from this class.
                        toolStripSeparator.Paint += OnSeparatorPaint;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error adding help menu items: " + ex.Message, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSeparatorPaint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Opens chartContextMenu below CompareBtn. Because multiplication binds first, only the
        /// constants are scaled: with dpiScale 2 the menu opens at x 820 and y CompareBtn.Bottom +
        /// 64, and Bottom itself is used as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void showSizeUnitMenu()
        {
            try
            {
                if (!Program.scaleToHighDPI)
                {
                    chartContextMenu.Show(this, 410, CompareBtn.Bottom + 32);
                }
                else
                {
                    chartContextMenu.Show(this, 410 * dpiScale,
                                    CompareBtn.Bottom + 32 * dpiScale);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in showing filesList menu: " + ex.Message, false);
            }
        }

        /// <summary>
        /// Opens diskContextMenu under ReportBtn. At normal DPI it sits at x 280, 32 pixels below
        /// the button. With dpiScale 2 it sits at x 560 and ReportBtn.Bottom + 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void showFilesListMenu()
        {
            try
            {
                if (!Program.scaleToHighDPI)
                {
                    diskContextMenu.Show(this, 280, ReportBtn.Bottom + 32);
                }
                else
                {
                    diskContextMenu.Show(this, 280 * dpiScale,
                                    ReportBtn.Bottom + 32 * dpiScale);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in showing filesList menu: " + ex.Message, false);
            }
        }

        /// <summary>
        /// Opens the help menu measured from the form's right edge, below the help link on
        /// mainBorder. With Width 1000 and dpiScale 2 the x position is 1000 - 400 = 600. While a
        /// scan is in progress the call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowUserInfoMenu()
        {
            try
            {
                if (!cGlobalSettings.IsScanInProgress())
                {
                    if (!Program.scaleToHighDPI)
                    {
                        trayContextMenu.Show(this, Width - 200,
                                        mainBorder.lnkLblHelp.Bottom + 5);
                    }
                    else
                    {
                        trayContextMenu.Show(this, Width - 200 * dpiScale,
                                        mainBorder.lnkLblHelp.Bottom + 5 * dpiScale);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    string.Format("Error in showing help menu: {0}", ex.Message), false);
            }
        }

        /// <summary>
        /// Opens the language menu 300 pixels (600 at dpiScale 2) left of the form's right edge,
        /// below lnkLanguage. Like the help menu, it is not shown while cGlobalSettings reports a
        /// scan in progress.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowLanguageMenu()
        {
            try
            {
                if (!cGlobalSettings.IsScanInProgress())
                {
                    if (!Program.scaleToHighDPI)
                    {
                        languageContextMenu.Show(this, Width - 300, lnkLanguage.Bottom + 5);
                    }
                    else
                    {
                        languageContextMenu.Show(this, Width - 300 * dpiScale,
                                        lnkLanguage.Bottom + 5 * dpiScale);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    string.Format("Error in showing help menu: {0}", ex.Message), false);
            }
        }

        /// <summary>
        /// Clears bScanComplete before handing a new ActivateLicenseKey form to Progress_Show with
        /// true. Exceptions from either step are logged under this method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisplayEnterKeyDialog()
        {
            try
            {
                cGlobalSettings.bScanComplete = false;
                ActivateLicenseKey formSetup = new ActivateLicenseKey();
                Progress_Show(formSetup, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DisplayEnterKeyDialog", ex, false);
            }
        }

        /// <summary>
        /// Dispatches one help-menu command by its enum value. Values with no case are ignored, and
        /// any exception, such as a failed Process.Start, is logged with this form's Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ofrmHelp_oOpenForm_CloseMe_Event(cClientEnum.eOpenHelpMenuItem eFromNo)
        {
            try
            {
                switch (eFromNo)
                {
                    case cClientEnum.eOpenHelpMenuItem.CompanyWebsite:
                        Process.Start(cGlobalSettings.GetCompanyWebSite());
                        break;

                    case cClientEnum.eOpenHelpMenuItem.UserManual:
                        {
                            // A tracking call is made before the manual is opened, using the
                            // DAP_Manual button type as a string and an empty third argument.
                            Program.oMainReference.FireEventTrackingPixelInThread("clickToManual",
                                                                                  cEnums.eUTM_BTN_TYPE.DAP_Manual.ToString(), string.Empty);
                            Process manualProcess = new Process();
                            // The full path joins the application's startup folder with a lookup
                            // string. The same lookup string becomes the process FileName, and the
                            // Arguments are another lookup string placed directly in front of that
                            // full path.
                            string manualPath = Path.Combine(System.Windows.Forms.Application.StartupPath,
                                                             StringLookup.GetString(24666));
                            manualProcess.StartInfo.FileName = StringLookup.GetString(24666);
                            manualProcess.StartInfo.Arguments = StringLookup.GetString(24706) + manualPath;
                            manualProcess.Start();
                            break;
                        }

                    case cClientEnum.eOpenHelpMenuItem.HelpFile:
                        Process.Start(cGlobalSettings.GetHelpChmFileName());
                        break;

                    case cClientEnum.eOpenHelpMenuItem.AboutDialog:
                        {
                            // Same order as DisplayEnterKeyDialog: bScanComplete is cleared first,
                            // then the dialog is shown through Progress_Show.
                            cGlobalSettings.bScanComplete = false;
                            AboutDAP formSetup = new AboutDAP();
                            Progress_Show(formSetup, true);
                            break;
                        }
                    case cClientEnum.eOpenHelpMenuItem.Register:
                        // Post queues OnDisplayEnterKeyDialog on the current synchronization
                        // context, so it runs after this handler and the menu click have returned.
                        // If no context is current, the null reference is caught and logged.
                        SynchronizationContext.Current.Post(OnDisplayEnterKeyDialog, null);
                        break;

                    case cClientEnum.eOpenHelpMenuItem.UpdateDialog:
                        // RunWorkerAsync throws if the BackgroundWorker is already running, so a
                        // click during a running job is dropped. The true argument reaches the
                        // worker as its DoWork argument.
                        if (!folderWorker.IsBusy)
                        {
                            folderWorker.RunWorkerAsync(true);
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in " + Name + ": " + ex.Message, false);
            }
        }

        /// <summary>
        /// Click handler for the help menu. It maps the clicked item back to its command through
        /// the Tag set in ShowHelpMenu. An item whose Tag is not a cHelpMenuItem gives null from
        /// the as cast, and the resulting exception is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpMenuItemClicked(object sender,ToolStripItemClickedEventArgs e)
        {
            try
            {
                cHelpMenuItem cHelpMenuItem = e.ClickedItem.Tag as cHelpMenuItem;
                ofrmHelp_oOpenForm_CloseMe_Event(cHelpMenuItem.eHelpMenuItem);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in " + Name + ": " + ex.Message, false);
            }
        }

        /// <summary>
        /// This and the next two handlers all end in LaunchAndRefresh. This one goes through
        /// HandleLaunchAndRefresh, and the event arguments are not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRelaunchClicked(object sender, EventArgs e)
        {
            HandleLaunchAndRefresh(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleLaunchAndRefresh(object sender, EventArgs e)
        {
            LaunchAndRefresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLaunchAndRefreshEvent(object sender, EventArgs e)
        {
            LaunchAndRefresh();
        }

        /// <summary>
        /// Closes the first visible, undisposed form whose Name differs from this form's Name, then
        /// starts over on a fresh Application.OpenForms. It repeats until no such form remains. A
        /// null argument means all open forms of the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseIfOtherWindowsOpen(FormCollection oColl)
        {
            try
            {
                if (oColl == null)
                {
                    oColl = System.Windows.Forms.Application.OpenForms;
                }
                IEnumerator enumerator = oColl.GetEnumerator();
                try
                {
                    Action action = null;
                    while (enumerator.MoveNext())
                    {
                        // The cast assumes every element is a Form, which holds for a
                        // FormCollection. The null checks run after IsDisposed has already been
                        // read, so they only repeat the condition.
                        Form oResForm = (Form)enumerator.Current;
                        if (!oResForm.IsDisposed && oResForm != null && oResForm.Visible &&
                            oResForm.Name != Name &&
                            !oResForm.IsDisposed && oResForm != null)
                        {
                            Form form = oResForm;
                            Action action2;
                            // action is null at the start of each call, and the loop breaks after
                            // its first use, so every call builds one delegate that closes the
                            // form just found.
                            if ((action2 = action) == null)
                            {
                                action2 = (action = delegate
                                                         {
                                                             oResForm.Close();
                                                         });
                            }

                            // The close is sent through UIThread on the target form. The list is
                            // then read again and the method recurses, followed by break, so
                            // enumeration never continues over a collection that closing a form
                            // can change.
                            form.UIThread(action2);
                            oColl = System.Windows.Forms.Application.OpenForms;
                            CloseIfOtherWindowsOpen(oColl);
                            break;
                        }
                    }
                }
                finally
                {
                    // Disposes the enumerator if it implements IDisposable, even when the loop
                    // exits early or throws.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error while checking for other open forms in " + Name + ": " + ex.Message, false);
            }
        }

        /// <summary>
        /// When results are not blocked, every other form is closed first, and then this form
        /// closes. When they are blocked, a warning is shown and LaunchAndRefresh runs, so this
        /// handler does not close the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosing(object sender, EventArgs e)
        {
            if (!cGlobalSettings.bBlockResults)
            {
                CloseIfOtherWindowsOpen(null);
                // ALLOW_APPLICATION_TO_CLOSE is set only when ExitOnClose is off. With ExitOnClose
                // on, the flag is left as it was before Close is called.
                if (!cGlobalSettings.oScanSettings.ExitOnClose)
                {
                    cGlobalSettings.ALLOW_APPLICATION_TO_CLOSE = true;
                }
                Close();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, 
                                                     cResourceManager.LoadString("warningMsgPromo"),
                                                     cGlobalSettings.GetProductNameFromDesc(), System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Asterisk);
                LaunchAndRefresh();
            }
        }

        /// <summary>
        /// Undoes the disable in FileViewer_Control_Enter by turning the first dropContextMenu item
        /// back on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnableFirstMenuItem(object sender, EventArgs e)
        {
            dropContextMenu.Items[0].Enabled = true;
        }

        /// <summary>
        /// Passes the sender and arguments through unchanged to LoadDriveList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ForwardEventHandler(object sender, EventArgs e)
        {
            LoadDriveList(sender, e);
        }

        /// <summary>
        /// Makes a label transparent with white text and raises it above sibling controls, so it
        /// reads as an overlay on whatever is behind it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StyleOverlayLabel(Label oMut)
        {
            oMut.BackColor = Color.Transparent;
            oMut.ForeColor = Color.White;
            oMut.BringToFront();
        }

        /// <summary>
        /// Picks FirstTabButton's hover image for the current tab. The flags are tested in the
        /// order home, view, tools, and the first one set wins. If none is set, or high DPI is on
        /// with a dpiScale other than 2, the hover image is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFirstButtonIcon(object sender, EventArgs e)
        {
            if (!Program.scaleToHighDPI)
            {
                if (isHomeSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_select_1;
                }
                else if (isViewSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_hover_2;
                }
                else if (isToolsSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_hover_1;
                }
            }
            else if (dpiScale == 2)
            {
                if (isHomeSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_select_1_dpi2;
                }
                else if (isViewSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_hover_2_dpi2;
                }
                else if (isToolsSelected)
                {
                    FirstTabButton.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.first_hover_1_dpi2;
                }
            }

            // Runs in every case, including when no image was changed, so the button is always
            // raised in the z-order.
            FirstTabButton.BringToFront();
        }

        /// <summary>
        /// Same selection rule as UpdateFirstButtonIcon, applied to OverviewBtn. Only the view flag
        /// maps to a select image; home and tools map to different hover images.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSecondButtonIcon(object sender, EventArgs e)
        {
            if (!Program.scaleToHighDPI)
            {
                if (isHomeSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_hover_1;
                }
                else if (isViewSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_select_1;
                }
                else if (isToolsSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_hover_2;
                }
            }
            else if (dpiScale == 2)
            {
                if (isHomeSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_hover_1_dpi2;
                }
                else if (isViewSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_select_1_dpi2;
                }
                else if (isToolsSelected)
                {
                    OverviewBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources.second_hover_2_dpi2;
                }
            }

            OverviewBtn.BringToFront();
        }

        /// <summary>
        /// Same flag order and DPI rule as the other two, applied to ChartsBtn, with a second
        /// choice at each step. When Program.IsUtilityKitRequired is set, the _uk variant of each
        /// image is used. Tools maps to the select image, and home and view map to hover images.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateLastButtonIcon(object sender, EventArgs e)
        {
            if (!Program.scaleToHighDPI)
            {
                if (isHomeSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_hover_2;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_hover_2_uk;
                    }
                }
                else if (isViewSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_hover_1;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_hover_1_uk;
                    }
                }
                else if (isToolsSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_select_1;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_select_1_uk;
                    }
                }
            }
            else if (dpiScale == 2)
            {
                if (isHomeSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources
                            .last_hover_2_dpi2;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources
                            .last_hover_2_uk_dpi2;
                    }
                }
                else if (isViewSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_hover_1_dpi2;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources
                            .last_hover_1_uk_dpi2;
                    }
                }
                else if (isToolsSelected)
                {
                    if (!Program.IsUtilityKitRequired)
                    {
                        ChartsBtn.HoverIcon =
                            global::DiskAnalyzerPro.Properties.Resources.last_select_1_dpi2;
                    }
                    else
                    {
                        ChartsBtn.HoverIcon = global::DiskAnalyzerPro.Properties.Resources
                            .last_select_1_uk_dpi2;
                    }
                }
            }
            ChartsBtn.BringToFront();
        }

        /// <summary>
        /// Button handler that opens the chart menu below CompareBtn. The try here only adds a
        /// second logging layer, because showSizeUnitMenu already catches and logs its own errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSizeUnitButtonClick(object sender, EventArgs e)
        {
            try
            {
                showSizeUnitMenu();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in " + Name + ": " + ex.Message, false);
            }
        }

        /// <summary>
        /// Button handler that opens the files-list menu under ReportBtn. Its errors are logged
        /// with this form's Name, while errors inside showFilesListMenu are logged there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilesList_Click(object sender, EventArgs e)
        {
            try
            {
                showFilesListMenu();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLog(
                    "Error in " + Name + ": " + ex.Message, false);
            }
        }
    }
}
