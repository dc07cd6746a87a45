/*
 * Supplies the main form's owner-drawn grid cells and its UI-thread helpers. Two column and cell
 * pairs paint an integer percentage as a framed bar with "%" text. Small context classes pair a
 * form reference with the one node, name or form they act on, so a single delegate can carry both.
 * The rest are handlers that show message boxes, enable controls, rescan under dataLock's write
 * lock, and post callbacks to the current SynchronizationContext. Both scan methods end the same
 * way in finally: set bScanComplete, call onScanCompleted, clear globalUserInControl, and release
 * the write lock only if it is held.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DiskAnalyzerPro.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Setting CellTemplate here means new cells created for this column are
        /// DataGridViewProgressCell instances rather than plain image cells.
        /// </summary>
        public class DataGridViewProgressColumn : DataGridViewImageColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataGridViewProgressColumn()
            {
                this.CellTemplate = new DataGridViewProgressCell();
            }
        }

        /// <summary>
        /// Image cell that never shows an image: it paints a gray frame, an orange fill scaled to
        /// the cell's integer value, and the value followed by "%".
        /// </summary>
        private class DataGridViewProgressCell : DataGridViewImageCell
        {
            // Used to make custom cell consistent with a DataGridViewImageCell
            static Image BlankImage;
            /// <summary>
            /// One 1x1 32bpp ARGB bitmap is created once and shared by every progress cell, so
            /// formatting never allocates per cell.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static DataGridViewProgressCell()
            {
                BlankImage = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataGridViewProgressCell()
            {
                // Declares the cell value as Int32, so the grid stores percentages as integers
                // instead of expecting an Image like the base image cell.
                this.ValueType = typeof(Int32);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Whatever the value, the blank bitmap is returned, so the grid never tries to
                // turn the integer into an Image; Paint draws the real content itself.
                return BlankImage;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
            {
                Font fnt = cGlobalSettings.AppFontNormalRegular;
                string percentText = Convert.ToString(value);
                Brush foreBrush;
                Brush backBrush;
                float percentWidth = string.IsNullOrEmpty(percentText) ? 0f : (float)(System.Convert.ToDouble(percentText) / 100);
                backBrush = new SolidBrush(cellStyle.BackColor);
                foreBrush = new SolidBrush(cellStyle.ForeColor);
                // The base cell paints background, borders and selection, but ContentForeground is
                // masked out so the blank image is not drawn over the bar.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                     value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                     paintParts & ~DataGridViewPaintParts.ContentForeground);

                // The bar is inset one pixel at left and top and is three pixels narrower and
                // shorter than the cell; a 100x20 cell at (0,0) gives a bar at (1,1) of 97x17.
                int barWidth = cellBounds.Width - 3;
                int barHeight = cellBounds.Height - 3;
                int left = cellBounds.X + 1;
                int top = cellBounds.Y + 1;

                // Background of bar is always the same regardless of progress bar value
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(188, 188, 188)), left, top, barWidth, barHeight);
                // The lighter fill is two pixels smaller in each direction, leaving a one-pixel
                // gray border; for the 97x17 bar it covers (2,2) at 95x15.
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(230, 230, 230)), left + 1, top + 1, barWidth - 2, barHeight - 2);

                // The fill width is the fraction of the full bar width minus 2. At 45% of 97 that
                // is 43.65 - 2 = 41.65, which becomes 42. At 100% it is 95, exactly the inner
                // area.
                if (percentWidth > 0)
                {
                    // Color #ffce9c  (255, 206, 156)
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 206, 156)), left + 1, top + 1, Convert.ToInt32(percentWidth * barWidth - 2), barHeight - 2);
                    // The text starts six pixels into the bar at the bar's top and uses the
                    // style's fore color.
                    graphics.DrawString(percentText.ToString() + "%", fnt, foreBrush, left + 6, top);
                }
                else
                {
                    // At zero or with no value, the text uses SelectionForeColor when this cell's
                    // row is the grid's current row, otherwise the fore color. An empty value
                    // shows "%" alone.
                    if (this.DataGridView.CurrentRow != null && this.DataGridView.CurrentRow.Index == rowIndex)
                    {
                        graphics.DrawString(percentText.ToString() + "%", fnt, new SolidBrush(cellStyle.SelectionForeColor), left + 6, top);
                    }
                    else
                    {
                        graphics.DrawString(percentText.ToString() + "%", fnt, foreBrush, left + 6, top);
                    }
                }
            }
        }

        /// <summary>
        /// Same as DataGridViewProgressColumn but builds DataGridViewDriveProgressCell cells.
        /// </summary>
        public class DataGridViewDriveProgressColumn : DataGridViewImageColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataGridViewDriveProgressColumn()
            {
                this.CellTemplate = new DataGridViewDriveProgressCell();
            }
        }

        /// <summary>
        /// Draws the same bar as DataGridViewProgressCell, but the text always uses the style's
        /// fore color, whatever the value or current row.
        /// </summary>
        private class DataGridViewDriveProgressCell : DataGridViewImageCell
        {
            // Used to make custom cell consistent with a DataGridViewImageCell
            static Image BlankBitmap;
            /// <summary>
            /// One shared 1x1 ARGB bitmap for all drive cells, returned by GetFormattedValue.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static DataGridViewDriveProgressCell()
            {
                BlankBitmap = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DataGridViewDriveProgressCell()
            {
                this.ValueType = typeof(Int32);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Returning the blank bitmap keeps the base image cell from converting the integer
                // value into an image.
                return BlankBitmap;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
                DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
                DataGridViewPaintParts paintParts)
            {
                Font fnt = cGlobalSettings.AppFontNormalRegular;
                string percentText = Convert.ToString(value);
                Brush foreBrush;
                Brush backBrush;
                // Same conversion as the progress cell: null or empty gives 0, and "80" gives 0.8.
                float percentWidth = string.IsNullOrEmpty(percentText) ? 0f : (float)(System.Convert.ToDouble(percentText) / 100);
                backBrush = new SolidBrush(cellStyle.BackColor);
                foreBrush = new SolidBrush(cellStyle.ForeColor);
                // ContentForeground is left out so only background, borders and selection come
                // from the base cell.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                    value, formattedValue, errorText, cellStyle, advancedBorderStyle,
                    paintParts & ~DataGridViewPaintParts.ContentForeground);

                // Same geometry as the progress cell: one-pixel inset, bar three pixels smaller
                // than the cell.
                int barWidth = cellBounds.Width - 3;
                int barHeight = cellBounds.Height - 3;
                int left = cellBounds.X + 1;
                int top = cellBounds.Y + 1;

                // Background of bar is always the same regardless of progress bar value
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(188, 188, 188)), left, top, barWidth, barHeight);
                graphics.FillRectangle(new SolidBrush(Color.FromArgb(230, 230, 230)), left + 1, top + 1, barWidth - 2, barHeight - 2);

                // A fill is drawn only for a positive fraction; at zero only the gray frame and
                // the text appear.
                if (percentWidth > 0)
                {
                    // Color #ffce9c  (255, 206, 156)
                    graphics.FillRectangle(new SolidBrush(Color.FromArgb(255, 206, 156)), left + 1, top + 1, Convert.ToInt32(percentWidth * barWidth - 2), barHeight - 2);

                }
                // The text is drawn after any fill so it sits on top of the orange area.
                graphics.DrawString(percentText.ToString() + "%", fnt, foreBrush, left + 6, top);
            }
        }

/*------------------------------------------------
 * LANGUAGE RELATED STUFF
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddLanguageMenuItem(cLanguageSettings langEntry)
        {
            // The item gets the language's display name and flag image; no click handler is
            // attached here.
            ToolStripMenuItem langMenuItem = new ToolStripMenuItem(langEntry.DisplayName, langEntry.ImageFlag);
            languageContextMenu.Items.Add(langMenuItem);
        }

/*------------------------------------------------
 * NESTED CLASSES
 * ------------------------------------------------*/
        public class cHelpMenuItem
        {
            /// <summary>
            /// Plain data holder for one help menu entry: which help item it opens, the text shown
            /// and its image.
            /// </summary>
            public cClientEnum.eOpenHelpMenuItem eHelpMenuItem { get; set; }
            public string DisplayName { get; set; }
            public Image image { get; set; }
        }

        /// <summary>
        /// Carries the form and the name of a root node so RemoveNodeFromTree can run later as a
        /// single delegate.
        /// </summary>
        private sealed class TreeNodeRemovalContext
        {
            public DAPForm ParentForm;
            public string NodeNameToRemove;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void RemoveNodeFromTree()
            {
                // ShowProgress is posted rather than called, so it runs after this method returns
                // and the message loop processes it. This needs a current SynchronizationContext,
                // such as the UI thread's.
                SynchronizationContext.Current.Post(new SendOrPostCallback(ShowProgressCallback), null);
                ParentForm.fileExplorerRadio.Checked = true;
                // Drawing is held back from here until EndUpdate, so the image-list swap and
                // removals show as one repaint.
                ParentForm.treeView1.BeginUpdate();
                // The high-DPI image list is used when Program.scaleToHighDPI is set, otherwise
                // the normal one.
                if (!Program.scaleToHighDPI)
                {
                    ParentForm.treeView1.ImageList = DAPForm.TreeViewImageList;
                }
                else
                {
                    ParentForm.treeView1.ImageList = DAPForm.TreeViewImageList_dpi2;
                }
                foreach (TreeNode node in ParentForm.treeView1.Nodes)
                {
                    // A null entry ends the scan of root nodes; nodes after it are not checked.
                    if (node == null)
                    {
                        break;
                    }
                    // Nodes are removed only when the current search is not a custom search, and
                    // only when the node's Name matches, a trailing separator aside.
                    if (Program.customSearch == false && node.Name.TrimEnd('\\', System.IO.Path.DirectorySeparatorChar) == NodeNameToRemove.TrimEnd('\\', System.IO.Path.DirectorySeparatorChar))
                    {
                        ParentForm.treeView1.Nodes.Remove(node);
                        // Once the removal leaves nothing selected, the form drops its lists and
                        // details and goes back to the empty pie chart with the title hidden.
                        if (ParentForm.treeView1.SelectedNode == null)
                        {
                            ParentForm.clearAllLists();
                            ParentForm.clearAll();
                            ParentForm.picBoxEmptyPieChart.Visible = true;
                            ParentForm.AppTitleLabel.Visible = false;
                        }
                    }
                }
                ParentForm.treeView1.EndUpdate();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ShowProgressCallback(object state)
            {
                ParentForm.ShowProgress();
            }
        }

        /// <summary>
        /// Selection helper that reaches the form through RemovalContext, so RemovalContext and its
        /// ParentForm must be set first.
        /// </summary>
        private sealed class NodeSelectionContext
        {
            public TreeNodeRemovalContext RemovalContext;
            public TreeNode NodeToSelect;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SelectNodeAndFocus()
            {
                // The node is selected before Focus so the tree receives focus with that node
                // already current.
                RemovalContext.ParentForm.treeView1.SelectedNode = NodeToSelect;
                RemovalContext.ParentForm.treeView1.Focus();
            }
        }

        /// <summary>
        /// Pairs the owner form with a progress form held as object, so one delegate can activate
        /// the owner and close the progress form.
        /// </summary>
        private sealed class ProgressCloseContext
        {
            public DAPForm OwnerForm;
            public object ProgressFormObject;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ActivateAndCloseProgress()
            {
                // The owner is activated even when there is no progress form to close.
                OwnerForm.Activate();
                // ProgressFormObject must be a Form or null; any other type makes this cast throw
                // InvalidCastException.
                Form progress = (Form)ProgressFormObject;
                if (progress == null || progress.IsDisposed)
                {
                    return;
                }
                // The local variable is passed by ref, so any change CloseShowedForm makes to the
                // reference reaches only this local, not ProgressFormObject.
                OwnerForm.oShowProgressTrans.CloseShowedForm(ref progress);
            }
        }

        /// <summary>
        /// Carries a built root node and the form so the node can be added on the UI thread in one
        /// call.
        /// </summary>
        private sealed class NodeAddContext
        {
            public TreeNode RootNode;
            public DAPForm OwnerForm;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddAndExpandNode()
            {
                // The node is added before Expand so it expands as part of the tree.
                OwnerForm.treeView1.Nodes.Add(RootNode);
                RootNode.Expand();
            }
        }

/*------------------------------------------------
 * METHOD:  ShowNoticeOne
 * PURPOSE: Preferences Updated Dialog
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowNoticeOne()
        {
            // Shows the preferences-updated notice, the same text and caption as ShowNoticeTwo and
            // ShowNoticeThree.
            MessageBox.Show(cResourceManager.LoadString("PREFERENCES_HAVE_BEEN_UPDATED"),
                cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

/*------------------------------------------------
 * METHOD:  ShowNoticeTwo
 * PURPOSE: Preferences Updated Dialog
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowNoticeTwo()
        {
            // Identical box to ShowNoticeOne.
            MessageBox.Show(cResourceManager.LoadString("PREFERENCES_HAVE_BEEN_UPDATED"),
                cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

/*------------------------------------------------
 * METHOD:  ShowNoticeThree
 * PURPOSE: Preferences Updated Dialog
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ShowNoticeThree()
        {
            // Identical box to ShowNoticeOne.
            MessageBox.Show(cResourceManager.LoadString("PREFERENCES_HAVE_BEEN_UPDATED"),
                cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

/*------------------------------------------------
 * METHOD:  InitializeControlStates
 * PURPOSE: Apply ContextMenuStrips
 * RETURNS: Tab button state sets
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeControlStates()
        {
            // The file explorer grid gets its own menu, the detail grids share DetailsContextMenu,
            // the folders grid uses ExplorerContextMenu and the tree uses PanelContextMenu.
            FileExplorerGrid.ContextMenuStrip = FileExplorerContextMenu;
            FileSizeGrid.ContextMenuStrip = DetailsContextMenu;
            attributesGrid.ContextMenuStrip = DetailsContextMenu;
            FileDateGrid.ContextMenuStrip = DetailsContextMenu;
            fileTypesGrid.ContextMenuStrip = DetailsContextMenu;
            FileTimeGrid.ContextMenuStrip = DetailsContextMenu;
            FileOwnershipGrid.ContextMenuStrip = DetailsContextMenu;
            CustomTypesSummaryGrid.ContextMenuStrip = DetailsContextMenu;
            FoldersSubFoldersGrid.ContextMenuStrip = ExplorerContextMenu;
            treeView1.ContextMenuStrip = PanelContextMenu;

            // Enable buttons
            ReportBtn.Enabled = true;
            CompareBtn.Enabled = true;
            saveAnalysisBtn.Enabled = true;
            exportDiskRptBtn.Enabled = true;
            FileMenuItem.Enabled = true;
            FileExplorerMenuItem.Enabled = true;
            AttributesMenuItem.Enabled = true;
            BoldViewMenuItem.Enabled = true;
            FileDateMenuItem.Enabled = true;
            // Each paging and toolbar button goes through invalidateButton with true instead of
            // having Enabled set directly.
            invalidateButton(NextPageBtn, true);
            invalidateButton(PrevPageBtn, true);
            invalidateButton(RefreshBtn, true);
            invalidateButton(LastPageBtn, true);
            invalidateButton(StopBtn, true);
            invalidateButton(FirstPageBtn, true);
            invalidateButton(ToolButton09, true);
            invalidateButton(ToolButton08, true);
            invalidateButton(ToolButton06, true);
            invalidateButton(ToolButton04, true);
            invalidateButton(ToolButton05, true);
            invalidateButton(ToolButton07, true);
            invalidateButton(ToolButton03, true);
            invalidateButton(LicenseBtn, true);
            FirstLinkLabel.Enabled = true;
            SecondLinkLabel.Enabled = true;
            saveAnalysisBtn.Enabled = true;
            exportDiskRptBtn.Enabled = true;
            exportDiskRptBtn.Enabled = true;
            // Results are shown only after every menu and button above has been switched on.
            ShowScanResults();
        }

/*------------------------------------------------
 * METHOD:  ScanSelectedFolder
 * PURPOSE: Handles Event From Main Search
 * RETURNS: Clears Tree, Runs Search
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ScanSelectedFolder()
        {
            try
            {
                // With no selected path, nothing runs in try, but finally still marks the scan
                // complete, calls onScanCompleted and clears the in-control flag.
                if (!string.IsNullOrEmpty(folderBrowserSelectedPath))
                {
                    // Flag a search in progress
                    cGlobalSettings.globalUserInControl = true;

                    // The write lock is held through the whole population of the tree, so code
                    // that takes dataLock waits until the scan ends.
                    dataLock.EnterWriteLock();
                    selectedPath = folderBrowserSelectedPath;
                    populateTreeViewAndShowProgressBar(folderBrowserSelectedPath);
                    cGlobalSettings.bScanComplete = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown; finally still runs the completion steps.
                cGlobalSettings.oLogger.WriteLogException("", ex, false);
            }
            finally
            {
                cGlobalSettings.bScanComplete = true;
                onScanCompleted();
                // Flag Done For Now
                cGlobalSettings.globalUserInControl = false;
                // The lock is released only when this thread holds it, so a failure before
                // EnterWriteLock does not try to release a lock that was never taken.
                if (dataLock.IsWriteLockHeld)
                {
                    dataLock.ExitWriteLock();
                }
            }
        }

/*------------------------------------------------
 * METHOD:  RestoreAndCloseProgress
 * PURPOSE: Reset and Activate this form
 * RETURNS: Closes the progress form
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void RestoreAndCloseProgress()
        {
            // A form minimized to the tray is restored first. Then an existing, undisposed
            // progress form is closed, with the scan marked complete before closing.
            if (Program.oMainReference.minimizedToTray)
            {
                Program.oMainReference.LaunchAndRefresh();
            }
            if (Program.oMainReference.progressForm != null
                 && !Program.oMainReference.progressForm.IsDisposed)
            {
                cGlobalSettings.bScanComplete = true;
                Program.oMainReference.Progress_Close(Program.oMainReference.progressForm);
            }
        }

/*------------------------------------------------
 * METHOD:  EnableTrayMenuItem
 * PURPOSE: Enable the third system tray menu item
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EnableTrayMenuItem()
        {
            // Index 2 is the third item; with fewer than three items nothing changes.
            if (NotifyIconContextMenu.Items.Count > 2)
            {
                NotifyIconContextMenu.Items[2].Enabled = true;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static long GetFolderSize(FolderInfo v)
        {
            // Returns the folder's byte count, the same result as GetFolderSizeAlt.
            return v.sizeInBytes;
        }

/*------------------------------------------------
 * METHOD:  ResetViewIfEmpty
 * PURPOSE: Initialize Start Screen for Scanner
 * RETURNS: No TreeView Nodes - Clear All
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResetViewIfEmpty()
        {
            // A null tree or one with no root nodes puts the form back to its start screen with
            // actions disabled and all lists cleared.
            if (treeView1 == null || treeView1.Nodes.Count == 0)
            {
                ShowEmptyScreen();
                picBoxEmptyPieChart.Visible = true;
                AppTitleLabel.Visible = false;
                DisableActionButtons();
                clearAllLists();
                clearAll();
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static long GetFolderSizeAlt(FolderInfo v)
        {
            // Returns sizeInBytes, identical to GetFolderSize.
            return v.sizeInBytes;
        }

/*------------------------------------------------
 * METHOD:  ShowLastScanFromRegistry
 * PURPOSE: Set Last Search in the New Scanner
 * RETURNS: Last Search Pulled from Registry
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowLastScanFromRegistry()
        {
            // An empty string is the default when LastSearch is absent, and Convert.ToString turns
            // a null object into an empty string, so the label never gets null.
            RegistryValueLabel.Text = Convert.ToString(cGlobalSettings.GetUserAppDataRegistryValue("LastSearch", string.Empty));
        }

/*------------------------------------------------
 * METHOD:  CloseStartSearchDialog
 * PURPOSE: Close the start search dialog
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CloseStartSearchDialog()
        {
            // The selected path is cleared before the dialog closes, so a later ScanSelectedFolder
            // on that form sees an empty path and skips the scan.
            if (Program.startSearchBrowserDlg != null)
            {
                Program.oMainReference.folderBrowserSelectedPath = null;
                Program.oMainReference.Progress_Close(Program.startSearchBrowserDlg);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowFirstInfoBox()
        {
            MessageBox.Show(this, cResourceManager.LoadString("RESEARCHING_ARTICLES_ONLINE"), cGlobalSettings.GetProductNameFromDesc(),
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowSecondInfoBox()
        {
            MessageBox.Show(this, cResourceManager.LoadString("QUARANTINING_FILE"), cGlobalSettings.GetProductNameFromDesc(),
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowUpdaterForm()
        {
            // The updater form is shown through Progress_Show with true, then passed to
            // Progress_Close once that call returns.
            frmUpdator scan = new frmUpdator();
            Progress_Show(scan, true);
            Progress_Close(scan);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LaunchAndRefreshHandler()
        {
            // Wraps LaunchAndRefresh as a parameterless method of this form.
            LaunchAndRefresh();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void TryShowNetworkDialog()
        {
            try
            {
                // Runs the Windows network connection dialog owned by the desktop window; any
                // exception from the native call is logged and not rethrown.
                WNetConnectionDialog(GetDesktopWindow(), 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("", ex, false);
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PostScanCompletion()
        {
            SynchronizationContext context = SynchronizationContext.Current;
            // The callback is created once and cached in the static PostScanCallback, so repeated
            // calls post the same delegate. ShowWaitScreen then runs later through the current
            // SynchronizationContext, which must not be null.
            if (PostScanCallback == null)
                PostScanCallback = _ => Program.oMainReference.ShowWaitScreen();
            context.Post(PostScanCallback, null);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RescanFromHome()
        {
            try
            {
                DAPForm mr = Program.oMainReference;
                string trackingEvent = "DoNewSearch: {0} {1}";
                // A tracking event is fired with the Menu_Home button type name.
                mr.FireEventTrackingPixelInThread(trackingEvent, new object[] { cEnums.eUTM_BTN_TYPE.Menu_Home.ToString(), "i1hGqObAug" });

                cGlobalSettings.globalUserInControl = true;
                // Same locking and finally steps as ScanSelectedFolder, but lists are cleared
                // first and selectedPath is rescanned without checking that it is empty.
                dataLock.EnterWriteLock();
                clearAllLists();
                populateTreeViewAndShowProgressBar(selectedPath);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("", ex, false);
            }
            finally
            {
                cGlobalSettings.bScanComplete = true;
                onScanCompleted();
                cGlobalSettings.globalUserInControl = false;
                if (dataLock.IsWriteLockHeld)
                {
                    dataLock.ExitWriteLock();
                }
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateCountOnUIThread()
        {
            // The count comes from GetCount on the calling thread and is stored in scope before
            // the delegate exists, so ApplyEnabled uses the value from call time.
            DAPForm.ButtonEnabledToggle scope = new DAPForm.ButtonEnabledToggle();
            scope.Form = this;
            scope.State = GetCount();
            // ApplyEnabled is passed to ControlExtensions.UIThread instead of being called
            // directly on this thread.
            ControlExtensions.UIThread(this, delegate { scope.ApplyEnabled(); });
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void TryShowNetworkDialogAlt()
        {
            try
            {
                // Same dialog call and logging as TryShowNetworkDialog.
                WNetConnectionDialog(GetDesktopWindow(), 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("", ex, false);
            }
        }

/*------------------------------------------------
 * METHOD:  OnDisplayEnterKeyDialog
 * PURPOSE: Shows the enter key dialog
 * ------------------------------------------------*/
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnDisplayEnterKeyDialog(object sender)
        {
            // The sender is ignored; this only forwards to DisplayEnterKeyDialog.
            DisplayEnterKeyDialog();
        }
    }
}
