/*
 * Sets up and drives the file viewer window: it fills captions from resources, prepares controls
 * when the window loads, handles maximize and restore, and opens files, folders or a command
 * prompt for the chosen grid row. InitializeViewer attaches CloseViewer and ToggleMaximizeRestore
 * to the title bar buttons, so those two respond to the title bar only after it has run.
 * ToggleMaximizeRestore, OnResize, MaxmizeWindow and MinimizeWindow share the bIsMaximized flag,
 * and the first two also share isFiltering and the saved restoredSize and restoredLocation. Row
 * actions build a full path from the name and folder cells of a row. Many handlers catch
 * exceptions and only log them through cGlobalSettings.oLogger.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using System.Threading;
using System.Linq;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro.Properties;
using System.Diagnostics;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills every caption, tooltip, grid column header and context menu entry from
        /// cResourceManager by key. One try block covers all of them, so the first failing lookup
        /// stops the method. Controls after that point keep their designer text, and the failure is
        /// only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadStrings()
        {
            try
            {
                this.titleBar.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                this.titleBar.lblAppTitle.Text = cResourceManager.LoadString("strFileViewerTitle");

                this.refreshButton.Text = cResourceManager.LoadString("strRefresh");
                this.openButton.Text = cResourceManager.LoadString("strOpen");
                this.closeToolButton.Text = cResourceManager.LoadString("strClose");
                this.helpButton.Text = cResourceManager.LoadString("strHelp");
                this.ExportReportBtn.Text = cResourceManager.LoadString("strExportReport");

                // Each tooltip uses the same key as its button's caption, so the two always match.
                this.refreshButton.ToolTipText = cResourceManager.LoadString("strRefresh");
                this.openButton.ToolTipText = cResourceManager.LoadString("strOpen");
                this.closeToolButton.ToolTipText = cResourceManager.LoadString("strClose");
                this.helpButton.ToolTipText = cResourceManager.LoadString("strHelp");
                this.ExportReportBtn.ToolTipText = cResourceManager.LoadString("strExportReport");

                this.FVHeaderLabel.Text = cResourceManager.LoadString("strFileViewerHeader");
                this.filterLabel.Text = cResourceManager.LoadString("strFilter");
                this.searchGroupBox.Text = cResourceManager.LoadString("strSearch");
                this.fileCountLabel.Text = cResourceManager.LoadString("strFileCountLabel");
                this.typeLabel.Text = cResourceManager.LoadString("strType");
                this.pathLabel.Text = cResourceManager.LoadString("strPath");
                this.sortGroupBox.Text = cResourceManager.LoadString("strSortBy");
                this.scopeAllRadio.Text = cResourceManager.LoadString("strScopeAll");
                this.scopeFolderRadio.Text = cResourceManager.LoadString("strScopeFolder");
                this.sizeRangeLabel.Text = cResourceManager.LoadString("strSizeRange");

                this.dateGroupBox.Text = cResourceManager.LoadString("strDate");
                this.anyTypeRadioButton.Text = cResourceManager.LoadString("strAnyType");
                this.dateWeekRadio.Text = cResourceManager.LoadString("strLastWeek");
                this.dateTodayRadio.Text = cResourceManager.LoadString("strToday");
                this.dateAnyRadio.Text = cResourceManager.LoadString("strAnyDate");
                // These two reuse the keys of scopeFolderRadio and sizeRangeLabel, so changing
                // either resource changes both controls.
                this.dateFolderRadio.Text = cResourceManager.LoadString("strScopeFolder");
                this.dateLabel.Text = cResourceManager.LoadString("strSizeRange");
                this.typeGroupBox.Text = cResourceManager.LoadString("strFileType");
                this.chk_IncludeRefreshAll.Text = cResourceManager.LoadString("strIncludeAll");
                this.chkIncludeExts.Text = cResourceManager.LoadString("strIncludeExtensions");
                this.filterDocumentsCheck.Text = cResourceManager.LoadString("strDocuments");
                this.dateCheckBox.Text = cResourceManager.LoadString("strDateFilter");
                this.attributesCheckBox.Text = cResourceManager.LoadString("strAttributes");
                this.filterImagesCheck.Text = cResourceManager.LoadString("strImages");
                this.filterExecutablesCheck.Text = cResourceManager.LoadString("strExecutables");
                this.archiveCheckBox.Text = cResourceManager.LoadString("strArchives");
                this.sizeGroupBox.Text = cResourceManager.LoadString("strSize");
                this.minSizeLabel.Text = cResourceManager.LoadString("strMinSize");
                this.browseButton.Text = cResourceManager.LoadString("strBrowse");
                this.openFolderButton.Text = cResourceManager.LoadString("strOpenFolder");

                // Columns are found by name. A name the grid doesn't hold makes the indexer return
                // null, and the HeaderText assignment then throws into the catch below.
                FileViewerGrid.Columns["col_name_FV"].HeaderText = cResourceManager.LoadString("strColName");
                FileViewerGrid.Columns["folder_col_FV"].HeaderText = cResourceManager.LoadString("strColFolder");
                FileViewerGrid.Columns["size_col_FV"].HeaderText = cResourceManager.LoadString("strColSize");
                FileViewerGrid.Columns["type_col_FV"].HeaderText = cResourceManager.LoadString("strColType");
                FileViewerGrid.Columns["ext_col_FV"].HeaderText = cResourceManager.LoadString("strColExtension");
                FileViewerGrid.Columns["created_col_FV"].HeaderText = cResourceManager.LoadString("strColCreated");
                FileViewerGrid.Columns["modified_col_FV"].HeaderText = cResourceManager.LoadString("strColModified");
                FileViewerGrid.Columns["accessed_col_FV"].HeaderText = cResourceManager.LoadString("strColAccessed");
                FileViewerGrid.Columns["attributes_col_FV"].HeaderText = cResourceManager.LoadString("strColAttributes");

                this.ContextMenuItem1.Text = cResourceManager.LoadString("strCtxOpen");
                this.ContextMenuItem2.Text = cResourceManager.LoadString("strCtxOpenWith");
                this.copyPathItem.Text = cResourceManager.LoadString("strCtxCopyPath");
                this.ContextMenuItem3.Text = cResourceManager.LoadString("strCtxOpenFolder");
                this.ContextMenuItem4.Text = cResourceManager.LoadString("strCtxCommandPrompt");
                this.ContextMenuItem5.Text = cResourceManager.LoadString("strCtxRename");
                this.ContextMenuItem6.Text = cResourceManager.LoadString("strCtxDelete");
                this.refreshItem.Text = cResourceManager.LoadString("strCtxRefresh");
                this.exportItem.Text = cResourceManager.LoadString("strCtxExport");
                this.propertiesItem.Text = cResourceManager.LoadString("strCtxProperties");
                this.RowActionMenuItem.Text = cResourceManager.LoadString("strCtxRowAction");
                this.ContextMenuItem8.Text = cResourceManager.LoadString("strCtxMore");
                this.hideItem.Text = cResourceManager.LoadString("strCtxHide");
                this.ContextMenuItem7.Text = cResourceManager.LoadString("strCtxClose");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.LoadStrings() error:", ex, false);
            }
        }

        /// <summary>
        /// Prepares the window in order: title bar and DPI border, title bar button wiring, export
        /// button gating, toolbar enabling, sort types, footer, default combo selections,
        /// type-filter locking, and finally saved column visibility. Any exception ends the method
        /// at that step and is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeViewer(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle creates the window handle if it doesn't exist yet, so the title
                // bar always receives a real handle.
                this.titleBar.BaseHandle = this.Handle;

                // Only under high-DPI scaling does the title bar fill its host and the main form
                // redraw the border for this window.
                if (Program.scaleToHighDPI == true)
                {
                    this.titleBar.Dock = DockStyle.Fill;
                    this.titleBar.Refresh();

                    Program.oMainReference.updateMainBorderPerDPI(this.titleBar, this);
                }

                // These are added with += each time this method runs, so running it twice would
                // make one click call each handler twice.
                this.titleBar.btn_close.Click += new System.EventHandler(this.CloseViewer);
                this.titleBar.btnMaximize.Click += new System.EventHandler(this.ToggleMaximizeRestore);

                // The export button shows only for a registration that is active and not expired.
                // Every other combination hides it.
                if (cGlobalSettings.cRegDetails.IsRegistered == true && cGlobalSettings.cRegDetails.IsExpired == false)
                {
                    this.ExportReportBtn.Visible = true;
                }
                else
                {
                    this.ExportReportBtn.Visible = false;
                }

                // This only turns buttons on. With an empty grid the buttons keep whatever state
                // the designer gave them.
                if (FileViewerGrid.Rows.Count > 0)
                {
                    this.refreshButton.Enabled = true;
                    this.openButton.Enabled = true;
                    this.closeToolButton.Enabled = true;
                    this.browseButton.Enabled = true;
                    this.clearFilterButton.Enabled = true;
                    this.applyButton.Enabled = true;
                }

                // Sort types and the footer are set before the combo defaults below, so a failure
                // in either one also skips those defaults.
                LoadSortTypes();

                updateFooterText();
                // The unit combos must already hold their items before this runs. On an empty
                // combo, SelectedIndex = 0 throws, and the catch then skips the rest of this
                // method, including the saved column visibility.
                this.DateFilterOperatorCombo.SelectedIndex = 0;
                this.FilterOperatorCombo.SelectedIndex = 0;
                this.FilterFieldCombo.SelectedIndex = 0;

                // With "include all" checked the individual type filters are locked. Nothing here
                // unlocks them when it is unchecked.
                if (this.chk_IncludeRefreshAll.Checked == true)
                {
                    this.chkIncludeExts.Enabled = false;
                    this.filterDocumentsCheck.Enabled = false;
                    this.dateCheckBox.Enabled = false;
                    this.attributesCheckBox.Enabled = false;
                    this.filterImagesCheck.Enabled = false;
                    this.filterExecutablesCheck.Enabled = false;
                    this.archiveCheckBox.Enabled = false;
                }

                // The saved value is a space-separated list of flags, where position i controls
                // column i. For example, "1 0 1" shows column 0, hides column 1 and shows column
                // 2. A flag other than 1, such as "2", hides its column.
                if (Activation.RegistrySettings.GetFVVisibleColumns() != null)
                {
                    string st = Activation.RegistrySettings.GetFVVisibleColumns();
                    string[] substr = st.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                    // Columns past the end of the list keep their current visibility. More flags
                    // than columns, or a flag that isn't a number, throws and is caught below.
                    for (int i = 0; i < substr.Count(); i++)
                    {
                        if (Convert.ToInt32(substr[i]) == 1)
                        {
                            FileViewerGrid.Columns[i].Visible = true;
                        }
                        else
                        {
                            FileViewerGrid.Columns[i].Visible = false;
                        }
                    }

                    substr = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.InitializeViewer() error:", ex, false);
            }
        }

        /// <summary>
        /// Toggles between maximized and normal. On maximize it saves the normal bounds, but only
        /// while isFiltering is false, so bounds already saved are not overwritten. Restoring
        /// clears both flags, and maximizing sets both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleMaximizeRestore(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    // If nothing has been saved yet, restoredSize is Size.Empty and the form falls
                    // back to WinSize. Otherwise it gets back the size it had before maximizing.
                    this.Size = (this.restoredSize == Size.Empty) ? this.WinSize : this.restoredSize;

                    // With no saved location, the code asks for a centered start position instead
                    // of moving the window.
                    if (this.restoredLocation == Point.Empty)
                        this.StartPosition = FormStartPosition.CenterScreen;
                    else
                        this.Location = this.restoredLocation;
                    this.WindowState = FormWindowState.Normal;
                    this.isFiltering = false;
                    this.bIsMaximized = false;

                }
                else
                {
                    // The size and location are read before WindowState changes, so they hold the
                    // normal bounds and not the maximized ones.
                    if (!this.isFiltering)
                    {
                        this.restoredSize = this.Size;
                        this.restoredLocation = this.Location;
                    }

                    this.WindowState = FormWindowState.Maximized;
                    this.isFiltering = true;
                    this.bIsMaximized = true;
                }
            }
            catch(Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs Form_Maximize() error:", ex, false);
            }
        }

        /// <summary>
        /// Drops the form's cached table, paths and type lists, forces a collection, then closes
        /// and disposes the form. Any code that runs after this must not rely on those fields,
        /// because they are now null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseViewer(object sender, EventArgs e)
        {
            fileViewerDt = null;
            startSearchPath_FV = null;
            FilePathTextBoxText = null;
            FilteredFileTypes = null;
            newFileName = null;
            FileTypes = null;
            fileTypeDialog = null;

            GC.Collect();

            this.Close();

            this.Dispose();
        }

        /// <summary>
        /// Path.Combine returns reportFolderPath unchanged when it is absolute. Otherwise it is
        /// resolved under the application folder, and the result is handed to the shell to open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenHelpFile(object sender, EventArgs e)
        {
            string tempFolderPath = Path.Combine(Application.StartupPath, reportFolderPath);

            Process.Start(tempFolderPath);
        }

        /// <summary>
        /// Does nothing without a selected row. Otherwise it passes the same sender and arguments
        /// on to OpenFileContainingFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSelectedRow(object sender, EventArgs e)
        {
            if (FileViewerGrid.SelectedRows.Count <= 0)
                return;

            OpenFileContainingFolder(sender, e);
        }

        /// <summary>
        /// Starts cmd.exe from the system directory with the selected row's folder cell as its
        /// working directory. Only the first selected row is used. An empty folder cell throws on
        /// ToString, and that is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenFolderInSystemTool(object sender, EventArgs e)
        {
            if (FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewRow oRow = FileViewerGrid.SelectedRows[0];
            if (oRow != null)
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                try
                {
                    string sFolder = oRow.Cells["folder_col_FV"].Value.ToString();

                    startInfo.WorkingDirectory = sFolder;
                    startInfo.FileName = Path.Combine(Environment.SystemDirectory, @"cmd.exe");

                    Process.Start(startInfo);
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.opnInCmdWin_btn_Click() error:", ex, false);
                }
                finally
                {
                    startInfo = null;
                    oRow = null;
                }
            }      

        }

        /// <summary>
        /// Asks the shell to open the file named by the first selected row, using its default
        /// handler. A file with no associated program, or a missing file, typically raises
        /// Win32Exception. Both catch blocks log the same message, so the two cases look alike in
        /// the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSelectedFile2(object sender, EventArgs e)
        {
            if(FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewRow oRow = FileViewerGrid.SelectedRows[0];

            try
            {
                if (oRow != null)
                {
                    string fileName = oRow.Cells["col_name_FV"].Value.ToString();
                    string folder = oRow.Cells["folder_col_FV"].Value.ToString();
                    // For example, folder "C:\Docs" and name "a.txt" give "C:\Docs\a.txt". If the
                    // name cell held a rooted path, Combine would return the name alone.
                    string fullFilePath = Path.Combine(folder, fileName);

                    Process.Start(fullFilePath);
                }
            }
            catch (Win32Exception ex2)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.openFile_btn_Click() error:", ex2, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.openFile_btn_Click() error:", ex, false);
            }
            finally
            {
                oRow = null;
            }            
        }

        /// <summary>
        /// Launches the selected file through the shell with the "properties" verb, using the
        /// file's folder as the working directory. If the shell can't run that verb for the file,
        /// the user sees the strFileOpenErr message and the error is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenSelectedFileWithVerb(object sender, EventArgs e)
        {
            if (FileViewerGrid.SelectedRows.Count <= 0)
                return;

            DataGridViewRow oRow = FileViewerGrid.SelectedRows[0];

            try
            {
                if (oRow != null)
                {
                    string fileName = oRow.Cells["col_name_FV"].Value.ToString();
                    string folder = oRow.Cells["folder_col_FV"].Value.ToString();
                    string fullFilePath = Path.Combine(folder, fileName);
                    ProcessStartInfo startInfo = new ProcessStartInfo();

                    startInfo.Verb = "properties";
                    startInfo.FileName = fullFilePath;
                    startInfo.WorkingDirectory = folder;
                    Process.Start(startInfo);
                }
            }
            catch (Exception ex)
            {
                // The user is told first; the log entry is written after the message box is
                // dismissed.
                MessageBox.Show(cResourceManager.LoadString("strFileOpenErr"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.viewProp_btn_Click() error:", ex, false);
            }
            finally
            {
                oRow = null;
            }
        }
         
        /// <summary>
        /// Each call flips whether the left panel is collapsed, and shows or hides Panel1 to match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleLeftPanel(object sender, EventArgs e)
        {
            try
            {
                if (contentSplitter.Panel1Collapsed == false)
                {
                    contentSplitter.Panel1Collapsed = true;
                    contentSplitter.Panel1.Hide();
                }
                else
                {
                    contentSplitter.Panel1Collapsed = false;
                    contentSplitter.Panel1.Show();
                }
            }
            catch(Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.toggleSearchPanel_btn_Click() error:", ex, false);
            }
        }

        /// <summary>
        /// Hides the filter panel and lets the grid panel fill the space it leaves. Nothing in this
        /// method brings the panel back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HidePanelAndDockContent(object sender, EventArgs e)
        {
            filterPanel.Visible = false;
            filterPanel.Hide();
            gridPanel.Dock = DockStyle.Fill;
        }
         
        /// <summary>
        /// Shows a wait cursor, then opens the clicked row's file on a new thread, so the window
        /// stays responsive while the shell launches the file. The thread always posts the cursor
        /// reset back, even when nothing was opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunCellActionAsync(object sender, DataGridViewCellEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.UseWaitCursor = true;

            Thread openFileThread = new Thread(() =>
            {
                if (this.FileViewerGrid.CurrentRow != null)
                {
                    // A header click has RowIndex below zero and gives empty strings.
                    // Path.Combine("", "") is "", and File.Exists("") is false, so nothing is
                    // launched.
                    string sFileName = e.RowIndex < 0 ? "" : this.FileViewerGrid.Rows[e.RowIndex].Cells["col_name_FV"].Value.ToString();
                    string sFolder = e.RowIndex < 0 ? "" : this.FileViewerGrid.Rows[e.RowIndex].Cells["folder_col_FV"].Value.ToString();

                    // Three fixed folder labels are swapped for the user document path held in
                    // UserDocPathStringFV before the path is built.
                    if (sFolder.Equals("Documents") || sFolder.Equals("ganwg-") || sFolder.Equals("Desktop"))
                    {
                        sFolder = UserDocPathStringFV;
                    }

                    string sFilePath = Path.Combine(sFolder, sFileName);

                    // A missing file is skipped without any message; only a failed launch is
                    // reported.
                    if (File.Exists(sFilePath))
                    {
                        try
                        {
                            Process.Start(new ProcessStartInfo(sFilePath) { WorkingDirectory = Path.GetDirectoryName(sFilePath), Verb = "open" });
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.oLogger.WriteLogException("FileViewerForm.cs.FileViewerGrid_CellDoubleClick() error:", ex, false);
                            // After logging, the user is shown the strExecutableFile message.
                            DiskAnalyzerPro.ControlsMessageBox.Show(cResourceManager.LoadString("strExecutableFile"), cGlobalSettings.GetProductNameFromDesc());
                        }
                    }
                }
                // The wait cursor set above is cleared on the window's thread once the launch is
                // done.
                this.BeginInvoke(new MethodInvoker(() => { Cursor.Current = Cursors.Default; this.UseWaitCursor = false; }));
            });

            // The thread gets a name and is left as a foreground thread, so the process can't end
            // until the launch call returns.
            openFileThread.Name = "openFileThread";
            openFileThread.Start();
        }

        /// <summary>
        /// Does the same cleanup as CloseViewer. FindForm walks up to the first Form it finds,
        /// starting with this control, so here it returns this form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseFromParentAndDispose(object sender, EventArgs e)
        {
            fileViewerDt = null;
            startSearchPath_FV = null;
            FilePathTextBoxText = null;
            FilteredFileTypes = null;
            newFileName = null;
            FileTypes = null;
            fileTypeDialog = null;

            GC.Collect();

            this.FindForm().Close();

            this.Dispose();
        }

        /// <summary>
        /// When the window ends up maximized by any route, both flags are set. Other states clear
        /// nothing here; only ToggleMaximizeRestore and MinimizeWindow reset bIsMaximized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (this.WindowState == FormWindowState.Maximized)
            {
                this.isFiltering = true;
                this.bIsMaximized = true;
            }
        }

        /// <summary>
        /// Fills the primary screen's working area by setting size and location directly and leaves
        /// WindowState alone, so OnResize never sets isFiltering for this path. Under high DPI the
        /// restore image changes only when pageIndex is 2; otherwise the button keeps its image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MaxmizeWindow()
        {
            bIsMaximized = true;

            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Location = Screen.PrimaryScreen.WorkingArea.Location;

            if (Program.scaleToHighDPI == false)
            {
                this.titleBar.btnMaximize.MiddleImage = Properties.Resources.Restore_btn;
            }
            else
            {
                if (this.pageIndex == 2)
                    this.titleBar.btnMaximize.MiddleImage = Properties.Resources.Restore_btn_2;
            }
        }

        /// <summary>
        /// Resets this form to 1217 by 704, then minimizes the main form held in
        /// Program.oMainReference, not this one. With dpiX equal to 2 the size doubles to 2434 by
        /// 1408. Under high DPI with any other dpiX, the size and image stay unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MinimizeWindow()
        {
            // Suspending layout turns the height and width changes into a single layout pass when
            // ResumeLayout runs.
            this.SuspendLayout();
            bIsMaximized = false;

            if (Program.scaleToHighDPI == false)
            {
                this.Height = 704;
                this.Width = 1217;
                this.titleBar.btnMaximize.MiddleImage = Properties.Resources.max_btn;
            }
            else if (cGlobalSettings.dpiX == 2)
            {
                this.Height = 704 * cGlobalSettings.dpiX;
                this.Width = 1217 * cGlobalSettings.dpiX;
                this.titleBar.btnMaximize.MiddleImage = Properties.Resources.max_btn_2;
            }           
            this.ResumeLayout();
            Program.oMainReference.WindowState = FormWindowState.Minimized;
        }
    }
}
