/*
 * Builds and shows the folder tree for a scanned path, and drives the progress overlay and footer
 * that go with a scan. startButtonClick starts ScanSelectedFolder on a new thread.
 * populateTreeViewAndShowProgressBar removes the old node for a path, builds a TreeNode hierarchy
 * on the calling thread through populateTreeView and the recursive addChildNodes, then hands
 * adding, selecting and refreshing back to the UI thread through UIThread. ShowWindow,
 * Progress_Show and Progress_Close bring the main window forward and open or close the progress
 * form inside a transparent overlay dialog. The overview grid caches one table per path in
 * Program.OverviewDtList, and ScanControl.CloseRequested is checked so a closing form stops
 * further tree work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using DiskAnalyzerPro.Forms;
using DiskAnalyzerPro.Properties;
using DAPLibrary;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Gives seven toolbar buttons localized tooltip text, each through its own ToolTip
        /// component; if one lookup or assignment throws, the rest are skipped and the error is
        /// logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyToolTips() { 
			try { 
				this.mainToolTip.SetToolTip(this.ToolButton08, cResourceManager.LoadString("ReScanClick"));
				this.scanToolTip.SetToolTip(this.ToolButton09, cResourceManager.LoadString("SettingsClick"));
				this.gridToolTip.SetToolTip(this.ToolButton07, cResourceManager.LoadString("MinimizeToTrayClick"));
				this.statusToolTip.SetToolTip(this.ToolButton04, cResourceManager.LoadString("OptimizeDBClick"));
				this.chartToolTip.SetToolTip(this.ToolButton05, cResourceManager.LoadString("ViewReportsClick"));
				this.diskToolTip.SetToolTip(this.ToolButton03, cResourceManager.LoadString("MoreInformationClick"));
				this.buttonToolTip.SetToolTip(this.ToolButton06, cResourceManager.LoadString("AboutClick"));
			} catch (Exception ex) { 
				cGlobalSettings.oLogger.WriteLogException(MethodInfo.GetCurrentMethod().Name, ex);
			}
		}
		
        /// <summary>
        /// Sets one font for the normal, pressed and hover states so the button keeps the same
        /// typeface as its state changes, and gives it a hand cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void setMultiResBtnFont(cMultiResButton btn, Font font)
		{
			btn.Font = font;
			btn.NormalFont = font;
			btn.DownFont = font;
			btn.HoverFont = font;
			btn.Cursor = Cursors.Hand;
		}
		
        /// <summary>
        /// Runs InitializeControlStates through UIThread, so it can be called from the worker
        /// thread in populateTreeViewAndShowProgressBar; failures are logged under "_Scan".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ScheduleUIRefresh()
		{
			try
			{
				this.UIThread(this.InitializeControlStates);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("_Scan", ex);
			}
		}
		
        /// <summary>
        /// Invalidate forces a repaint, so the new enabled state is drawn at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void invalidateButton(cMultiResButton btn, bool bEnabled)
		{
			btn.Enabled = bEnabled;
			btn.Invalidate();
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void startButtonClick()
		{
			try
			{
				// Cleared before the scan thread starts, so Progress_Show treats this scan as
				// still running and shows the overlay.
				cGlobalSettings.bScanComplete = false;
				DiskDriveDetails.LoadProgramSettingsFromRegitry();
				// The scan runs on a separate named thread, so the click handler returns at once
				// and the form stays responsive.
				Thread startMainScreenThread = new Thread(this.ScanSelectedFolder);
				startMainScreenThread.Name = "StartMainScreen";
				startMainScreenThread.Start();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("startButtonClick", ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void onScanCompleted()
		{
            // Marshals RestoreAndCloseProgress onto the UI thread, so the scan thread can call
            // this directly.
            this.UIThread(RestoreAndCloseProgress);
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void populateTreeViewAndShowProgressBar(string path)
		{
			// The removal context carries the path and the form. populateTreeView reads the path
			// back from NodeNameToRemove after RemoveNodeFromTree has run.
			TreeNodeRemovalContext removalContext = new TreeNodeRemovalContext();
			removalContext.NodeNameToRemove = path;
			removalContext.ParentForm = this;
			try
			{
				NodeSelectionContext selectionContext = new NodeSelectionContext();
				selectionContext.RemovalContext = removalContext;
				// The old node is removed before the new one is built, so the tree does not show
				// two nodes for one path.
				this.UIThread(removalContext.RemoveNodeFromTree);
				// Returning here skips building, selection and the control refresh once a close is
				// requested.
				if (ScanControl.CloseRequested) { return; }
				// Node building runs here on the calling thread. If a close is requested
				// meanwhile, populateTreeView returns null and that null becomes the node to
				// select.
				selectionContext.NodeToSelect = this.populateTreeView(removalContext.NodeNameToRemove);
				this.UIThread(selectionContext.SelectNodeAndFocus);
				this.ScheduleUIRefresh();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("populateTreeViewAndShowProgressBar", ex);
			}
		}
		
        /// <summary>
        /// Creates the progress form on first use and reuses it afterwards, then shows it modally
        /// through Progress_Show.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowProgress()
		{
			try
			{
				if (Program.oMainReference.progressForm == null)
				{
					Program.oMainReference.progressForm = new frmProgressBar();
				}
				Program.oMainReference.Progress_Show(Program.oMainReference.progressForm, true);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("ShowProgress", ex);
			}
		}

		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Progress_Show(Object frmObject, bool ShowAsDialog)
		{
			try
			{
				//Show it
                ShowWindow();
				// Once the scan is complete, no overlay is built; only the activation below can
				// run.
				if (!cGlobalSettings.bScanComplete)
				{
					//Center it
					this.CenterToScreen();
					Form tempForm = (Form)frmObject;
					if (tempForm is frmProgressBar)
					{
						// The progress form's base size of 803 by 138 is scaled by dpiScale, e.g.
						// dpiScale 2 gives 1606 by 276.
						tempForm.Size = new Size(803 * dpiScale, 138 * dpiScale);
					}
					tempForm.ShowInTaskbar = false;
					tempForm.StartPosition = FormStartPosition.CenterParent;

					//ShowTransDialog
					if (oShowProgressTrans == null || oShowProgressTrans.IsDisposed)
					{
						oShowProgressTrans = new frmShowTransDialog();
					}
					oShowProgressTrans.Size = this.Size;
					oShowProgressTrans.Owner = this;
					oShowProgressTrans.Show(this, ref tempForm, ShowAsDialog);
				}

				//Activate the progress
				if (ShowAsDialog)
				{
					this.Activate();
					if (!oShowProgressTrans.IsDisposed)
					{
						oShowProgressTrans.Hide();
					}
				}

			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLog(string.Format("{0}:{1}", this.Name, ex.Message));
			}

		}
		
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowWindow()
		{
			try
			{
                bool bPreventBackGroundScan = true;
                if (!bPreventBackGroundScan) { return; }
				// From a worker thread, the method calls itself again on the UI thread through a
				// blocking Invoke and returns, so the window code below runs on the UI thread.
				if (InvokeRequired)
				{
					this.Invoke(new MethodInvoker(delegate { this.ShowWindow(); }));
					return;
				}
                this.ShowInTaskbar = true;
				// The minimized or tray-hidden branch sets TopMost before Show and clears it after
				// restoring to Normal. This raises the window above others without leaving it
				// pinned on top. The tray flag is cleared only when bSetminimizedToTray is set.
				if (minimizedToTray || this.WindowState == FormWindowState.Minimized)
				{
					//when form is minimized to tray
					if (!this.trayIcon.Visible)
					{ this.trayIcon.Visible = true; }
					trayIcon.Text = cGlobalSettings.GetProductNameFromDesc();
					this.TopMost = true;
					this.Show();
					this.WindowState = FormWindowState.Normal;
					if (this.bSetminimizedToTray)
					{ this.minimizedToTray = false; }
					this.TopMost = false;
				}
				else
				{
                    this.TopMost = true;
                    this.Show();
                    this.TopMost = false;
					if (!this.trayIcon.Visible)
					{ this.trayIcon.Visible = true; }
					trayIcon.Text = cGlobalSettings.GetProductNameFromDesc();
					// An already visible window is brought to the front through ShowToFront, which
					// is passed whether the window is maximized.
					cWin32APIs.ShowToFront(this.Handle, this.WindowState == FormWindowState.Maximized);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLog(string.Format("{0}:{1}", this.Name, ex.Message));
			}
		}

		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Progress_Close(Object frmObject)
		{
			// The context carries the progress form and this form, so closing happens on the UI
			// thread. The tray menu item is then re-enabled on the context menu's own thread.
			ProgressCloseContext closeContext = new ProgressCloseContext();
			closeContext.ProgressFormObject = frmObject;
			closeContext.OwnerForm = this;
			try
			{
				this.UIThread(closeContext.ActivateAndCloseProgress);
				this.NotifyIconContextMenu.UIThread(this.EnableTrayMenuItem);
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("Progress_Close", ex);
			}
		}

		
        /// <summary>
        /// Expects the node's Tag to hold a FolderInfo and its Name to hold the folder path. A node
        /// with any other Tag throws at the cast before any label changes, and the error is logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void updateStatusFooter(TreeNode selectedNode)
		{
			try
			{
				FolderInfo fInfo = (FolderInfo)selectedNode.Tag;
				string folder = selectedNode.Name;
				DirectoryInfo dInfo = new DirectoryInfo(folder);
				this.warningIconImage.Visible = true;
				this.folderIconImage.Visible = true;
				this.pathLabel.Visible = true;
				this.statusPanel.Visible = true;
				this.AppTitleLabel.Visible = true;
				pathLabel.Text = dInfo.FullName;
				// The drive labels are reused here to show file count, folder count, size on disk
				// and file size. The title label repeats the file size.
				DriveTypeLabel.Text = cResourceManager.LoadString("Files") + ": " + fInfo.noOfFiles.ToString();
				DriveFreeLabel.Text = cResourceManager.LoadString("Folders") + ": " + fInfo.noOfFolders.ToString();
				DriveUsedLabel.Text = cResourceManager.LoadString("SizeOnDisk") + ": " + diskDriveDetails.ToFooterFileSize(fInfo.sizeOnDiskInBytes);
				DrivePathLabel.Text = cResourceManager.LoadString("FileSize") + ": " + diskDriveDetails.ToFooterFileSize(fInfo.sizeInBytes);
				AppTitleLabel.Text = diskDriveDetails.ToFooterFileSize(fInfo.sizeInBytes);
				dInfo = null;
				fInfo = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("updateStatusFooter", ex);
			}
		}




        
        /// <summary>
        /// Returns true only for an existing directory with no parent, e.g. "C:\" gives true and
        /// "C:\Users" gives false. A missing path or an exception gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsRootDirectory(string directoryName)
		{
			bool bVMPath = false;
			try
			{
				DirectoryInfo info = new DirectoryInfo(directoryName);
				if (!info.Exists) { return false; }
				// If the parent of a directory is null then this means that the passed in directory is the root
				if (info.Parent == null)
				{ bVMPath = true; }
				else
				{ bVMPath = false; }
				info = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("isVirtualPath", ex);
			}
			return bVMPath;
		}
		
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TreeNode populateTreeView(string path)
		{
			NodeAddContext addContext = new NodeAddContext();
			addContext.OwnerForm = this;
			// Returns null before any disk work once a close is requested; the other paths below
			// return a node.
			if (ScanControl.CloseRequested) { return null; }
			bool isVM = this.IsRootDirectory(path);
            bool bVM1 = false;
			FolderInfo rootFolder = new FolderInfo(); List<FolderInfo> FoldersListFromMFT;
			// A custom search loads through getCustomDetailsOfRootDirectory. Otherwise the folder
			// data comes from getAllDetailsOfRootDirectory for both root and non-root paths.
			if (!Program.customSearch)
			{
				if (isVM)
				{
					if (bVM1)
					{
						FoldersListFromMFT = diskDriveDetails.getDriveDetailsFromMFTScan(path);
						rootFolder = diskDriveDetails.groupFolderInfoObjects(FoldersListFromMFT, path); FoldersListFromMFT = null;
					}
					else
					{
						rootFolder = diskDriveDetails.getAllDetailsOfRootDirectory(path);
					}
				}
				else
				{
					rootFolder = diskDriveDetails.getAllDetailsOfRootDirectory(path);
				}
			}
			else
			{
				rootFolder = diskDriveDetails.getCustomDetailsOfRootDirectory(path);
			}

			addContext.RootNode = new TreeNode();
			try
			{
				if (rootFolder != null)
				{
					// Children are sorted largest first. The sorted list is written back into
					// rootFolder, so every holder of that FolderInfo sees the new order.
					rootFolder.foldersInfo = rootFolder.foldersInfo.OrderByDescending(x => x.sizeInBytes).ToList();
					addContext.RootNode.Tag = rootFolder;
					// The root node shows its plain name. Child nodes get a size prefix in
					// addChildNodes.
					addContext.RootNode.Text = rootFolder.name;
					addContext.RootNode.Name = rootFolder.name;
					SetNodeImageKeys(addContext.RootNode, true);
                    foreach (FolderInfo childFolder in rootFolder.foldersInfo)
                    {
                        // A child with a null name is skipped together with its whole subtree.
                        if (childFolder.name != null)
                        {
                            TreeNode childNode = new TreeNode();
                            this.addChildNodes(childFolder, childNode);
                            addContext.RootNode.Nodes.Add(childNode);
							childNode = null;
						}
					}
					// Only attaching the finished hierarchy to the TreeView is marshalled to the
					// UI thread; every node above was built off it.
					this.UIThread(addContext.AddAndExpandNode);
				}
				else
				{
					// With no folder data, the view is reset and an empty TreeNode is still
					// returned.
					this.UIThread(this.ResetViewIfEmpty);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("populateTreeView", ex);
			}
			rootFolder = null;
			return addContext.RootNode;
		}

		
        
        /// <summary>
        /// Fills one node from a folder and recurses into its subfolders, so recursion depth equals
        /// nesting depth. An exception inside one child's call is logged there, and that child node
        /// is still added to its parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void addChildNodes(FolderInfo folder, TreeNode node)
		{
			try
			{
				folder.foldersInfo = folder.foldersInfo.OrderByDescending(x => x.sizeInBytes).ToList();
				node.Tag = folder;
				// PadRight applies only to the "]" literal, making it "]" plus four spaces. For a
				// 6-character size string, nodeName is 12 characters long. PadLeft(23) then adds
				// 11 leading spaces, so the size column lines up before the display name.
				string nodeName = "[" + diskDriveDetails.ToFileSize(folder.sizeInBytes, DiskDriveDetails.FolderTreeUnit) + "]".PadRight(5, ' ');
				nodeName = nodeName.PadLeft(35 - nodeName.Length);
				string folderName = folder.displayName;
				node.Text = String.Format("{0}{1}", nodeName, folderName);
				node.Name = folder.name;
				SetNodeImageKeys(node, false);
				foreach (FolderInfo subFolder in folder.foldersInfo)
				{
					if (subFolder.name != null)
					{
                        TreeNode childNode = new TreeNode();
                        this.addChildNodes(subFolder, childNode);
                        node.Nodes.Add(childNode);
						childNode = null;
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("addChildNodes", ex);
			}
		}

		
        
        /// <summary>
        /// Picks the icon key by role. A root node with no parent folder is a drive, and all other
        /// nodes get the folder icon. The root case reads Tag, so Tag must be set first, as both
        /// callers do.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void SetNodeImageKeys(TreeNode node, bool isRootNode)
		{
			if (isRootNode)
			{
				FolderInfo finfo = (FolderInfo)node.Tag;
				if (finfo.parent == null)
				{
					// The drive holding the system directory gets its own icon. For example, a
					// system directory of "C:\Windows\system32" has root "C:\", so a node named
					// "C:\" gets windows_driveIcon and "D:\" gets driveIcon. An empty system
					// directory falls back to "/".
					DirectoryInfo systemRootDir = new DirectoryInfo(string.IsNullOrEmpty(Environment.SystemDirectory) ? "/" : Environment.SystemDirectory);
					string driveRoot = systemRootDir.Root.ToString();
					if (finfo.name == driveRoot)
					{
						node.ImageKey = "windows_driveIcon";
						node.SelectedImageKey = "windows_driveIcon";
					}
					else
					{
						node.ImageKey = "driveIcon";
						node.SelectedImageKey = "driveIcon";
					}
					systemRootDir = null;
				}
				else
				{
					node.ImageKey = "folder_icon_new";
					node.SelectedImageKey = "folder_icon_new";
				}
				finfo = null;
			}
			else
			{
				node.ImageKey = "folder_icon_new";
				node.SelectedImageKey = "folder_icon_new";
			}
		}

		
        
		/// <summary>
		/// Builds the image list on first access and reuses it; its keys match the ones
		/// SetNodeImageKeys assigns.
		/// </summary>
		public static ImageList TreeViewImageList
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                if (treeIcons == null)
                {
                    treeIcons = new ImageList();
                    treeIcons.Images.Add("windows_driveIcon", DiskAnalyzerPro.Properties.Resources.windows_driveIcon);
                    treeIcons.Images.Add("driveIcon", DiskAnalyzerPro.Properties.Resources.drive_icon);
                    treeIcons.Images.Add("folder_icon_new", DiskAnalyzerPro.Properties.Resources.folder_icon_new);
                }
                return treeIcons;
			}
		}

		

		public static ImageList TreeViewImageList_dpi2
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                // The 32x32 list is built only when dpiX is 2; at other settings this returns
                // whatever listIcons already holds.
                if (listIcons == null && cGlobalSettings.dpiX == 2)
                {
                    listIcons = new ImageList();
                    listIcons.ImageSize = new System.Drawing.Size(32, 32);
                    listIcons.Images.Add("windows_driveIcon", DiskAnalyzerPro.Properties.Resources.windows_driveIcon_dpi2);
                    listIcons.Images.Add("driveIcon", DiskAnalyzerPro.Properties.Resources.driveIcon_dpi2);
                    listIcons.Images.Add("folder_icon_new", DiskAnalyzerPro.Properties.Resources.folder_icon_new_dpi2);
                }
                return listIcons;
			}
		}

		
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void ReleaseGlobalVariables()
		{
			try
			{
				// The progress form is cleared before oMainReference, because the next line nulls
				// the reference this line goes through.
				Program.oMainReference.progressForm = null;
				Program.oMainReference = null;
                Program.allRunningThreads = null;
				Program.FileAttributesDtList = null;
				Program.FileCustomSummaryDtList = null;
				Program.FileDateDtList = null;
				Program.FileOnwershipDtList = null;
				Program.FileSizeDtList = null;
				Program.FileTimeDtList = null;
				Program.FileTypesDtList = null;
				Program.FoldersSubFoldersDtList = null;
				Program.groupedFilesWithOwnerNames = null;
				Program.startSearchBrowserDlg = null;
				diskDriveDetails = null;
				folderBrowserSelectedPath = null;
				newFileName = null;
				newFolderFullName = null;
				selectedPath = null;
				FileExplorerDT = null;
				cachedDataTable = null;
				settingsForm = null;
				dataLock = null;
				FileExpShownCol = null;
				FoldersSubFoldersShownCol = null;
				treeViewPrefix = null;
				oShowProgressTrans = null;
				RefreshTimer = null;
				Program.otherFInfosDict = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("ReleaseGlobalVariables", ex);
			}
		}


		
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void OnOldestFilesClick(object sender, EventArgs e)
		{
			try
			{
				// Requires a completed search (selectedPath set); otherwise the user is told to
				// start one first.
				if (selectedPath != null)
				{
					FileViewerForm oFileView2 = new FileViewerForm();
					oFileView2.startSearchPath_FV = selectedPath;
					oFileView2.StartPosition = FormStartPosition.CenterParent;
					DataTable dTable = diskDriveDetails.GetFilesOfCustomType(cEnums.eCustomFileType.OldestFiles);
					if (dTable.Rows.Count > 0)
					{
						oFileView2.fileViewerDt = dTable;
						// Headers are hidden while the table is bound and shown again after, so
						// the grid does not draw them during binding.
						oFileView2.FileViewerGrid.ColumnHeadersVisible = false;
						oFileView2.FileViewerGrid.DataSource = dTable;
						oFileView2.FileViewerGrid.ColumnHeadersVisible = true;
                        oFileView2.FVHeaderLabel.Text = cResourceManager.LoadString("OldestFilesWithPath");
						oFileView2.ShowDialog();
					}
					else
					{
						// An empty result shows a message instead of an empty viewer.
						MessageBox.Show(cResourceManager.LoadString("FilesNotfound"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					dTable = null;
					oFileView2 = null;
				}
				else
				{
					MessageBox.Show(cResourceManager.LoadString("StartSearchFirst"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("viewOldestFilesWithNameToolStripMenuItem_Click", ex);
			}

		}

		

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void rightTree_MouseClick(object sender, EventArgs e)
		{
			// The path comes from pathLabel, which updateStatusFooter sets from the selected node.
			string currentSelection = pathLabel.Text;
			try
			{
				if (currentSelection != null)
				{
					// A wait cursor is shown while the active tab reloads for that path.
					Cursor.Current = Cursors.WaitCursor;
					RefreshActiveTab(currentSelection);
					Cursor.Current = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(MethodInfo.GetCurrentMethod().Name, ex);
			}
			finally
			{
				currentSelection = null;
			}
		}

		
        
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void waitForBackgroundThreadToComplete()
		{
			try
			{
				// Blocks the caller until each still-running thread in the list has finished, one
				// after another in list order.
				foreach (Thread th in Program.allRunningThreads)
                {
					if (th.IsAlive)
					{
						th.Join();
					}
				}
				// Runs only after all the joins, so the exclusion works on the complete results of
				// those threads.
				diskDriveDetails.ExcludeFilesFoldersFromAllFiles();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("waitForBackgroundThreadToComplete", ex);
			}
		}

		

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void populateOverviewDT(string path, long parentSize)
		{
			try
			{
				// Custom searches skip the cache both ways: they never read from OverviewDtList
				// and never add to it.
				bool bOverviewTabAlreadyExists = false;
				OverviewGridView.ColumnHeadersVisible = false;
				if (!Program.customSearch)
				{
					foreach (OverviewTabInfo ovt in Program.OverviewDtList)
					{
						// The first cached entry whose path matches exactly is used. For example,
						// a second visit to the same folder reuses the table stored on the first
						// visit instead of calling PopulateOverviewTab again.
						if (ovt.path == path)
						{
							// A copy of the cached overview table is recalculated from the "Long
							// Value" byte count whenever a fixed display unit is chosen, so a
							// change of unit takes effect without a rescan; AUTO uses the cached
							// values as they are.
							if (!string.IsNullOrEmpty(DiskDriveDetails.DiskRptDisplayUnit))
							{
								// The cached table is left unchanged, so a later switch back to
								// AUTO still shows its original SizeString values.
								DataTable tmpTable = ovt.gridviewTable.Copy();
								foreach (DataRow dr in tmpTable.Rows)
								{
									// The Size column must hold integer text, because it is
									// converted through ToString and Convert.ToInt64.
									long rowLonValue = Convert.ToInt64(dr["Size"].ToString());
									dr["SizeString"] = diskDriveDetails.convertFileSizeToDesiredUnit(rowLonValue, DiskDriveDetails.DiskRptDisplayUnit);
								}
								OverviewGridView.DataSource = tmpTable;
								tmpTable = null;
							}
							else
							{
								OverviewGridView.DataSource = ovt.gridviewTable;
							}
							bOverviewTabAlreadyExists = true;
							break;
						}
					}
				}
				if (!bOverviewTabAlreadyExists)
				{
					// On a cache miss, the table is computed for the path with parentSize passed
					// along. Outside a custom search, it is then stored under that path for later
					// visits.
					DataTable m_DataTable = diskDriveDetails.PopulateOverviewTab(path, parentSize);
                    OverviewGridView.DataSource = m_DataTable;
					if (!Program.customSearch)
					{
						OverviewTabInfo ovt = new OverviewTabInfo();
						ovt.path = path;
						ovt.gridviewTable = m_DataTable;
						Program.OverviewDtList.Add(ovt);
						ovt = null;
						m_DataTable = null;
					}
				}
				OverviewGridView.ColumnHeadersVisible = true;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException("populateOverviewDT", ex);
			}
		}
    }
}
