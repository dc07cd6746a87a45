/*
 * Holds the main form's code for saving and restoring scanned folder trees, and for window
 * behaviour, registration-dependent buttons and tray handling. Generic XmlSerializer helpers write
 * any object to a file and read it back, and ConvertFromSerializable rebuilds the live FolderInfo
 * tree from the serializable copy. Form load wires the border buttons, applies the registration
 * state, writes registry values and starts the background loader, in that order. Most handlers
 * catch their own exceptions and log them through cGlobalSettings.oLogger, and some also show a
 * message box, so failures never reach the caller.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;

using Microsoft.Win32;

using DAPLibrary;
using DiskAnalyzerPro.engine;
using DiskAnalyzerPro.UserControls;
using DiskAnalyzerPro.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        #region Private Method
        /// <summary>
        /// Rebuilds a FolderInfo tree from its serializable form by copying each scalar field and
        /// recursing into subfolders. Every level has its own try/catch. If one child fails, that
        /// child shows its own message box and returns a partly filled FolderInfo, the parent adds
        /// it, and the conversion carries on with the remaining siblings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FolderInfo ConvertFromSerializable(FolderInfoSerializable fol)
        {
            FolderInfo copyFol = null;

            #region Try
            try
            {
                copyFol = new FolderInfo();
                copyFol.name = fol.name;
                copyFol.displayName = fol.displayName;
                copyFol.parent = fol.parent;
                copyFol.percentOfParent = fol.percentOfParent;
                copyFol.type = fol.type;
                copyFol.lastModified = fol.lastModified;
                copyFol.attributes = fol.attributes;
                copyFol.createdDate = fol.createdDate;
                copyFol.lastAccessedDate = fol.lastAccessedDate;
                copyFol.sidName = fol.sidName;
                copyFol.dosName = fol.dosName;
                copyFol.sizeInBytes = fol.sizeInBytes;
                copyFol.sizeOnDiskInBytes = fol.sizeOnDiskInBytes;

                copyFol.noOfFiles = fol.noOfFiles;
                copyFol.noOfFolders = fol.noOfFolders;
                copyFol.sizeOfFiles = fol.sizeOfFiles;

                // Only paths that still exist on disk become FileInfo entries, so files deleted
                // since the save are dropped without notice. The copied totals are kept as saved:
                // with three saved names and one deleted, filesInfo holds two entries while
                // noOfFiles still reads 3.
                foreach (string f in fol.fileNames)
                {
                    if (File.Exists(f))
                    {
                        FileInfo tmpFile = new FileInfo(f);
                        copyFol.filesInfo.Add(tmpFile);
                    }
                }

                // Recursion depth equals the depth of the saved tree. A null entry here fails
                // inside the child call, which catches it and returns an empty FolderInfo that
                // still gets added.
                foreach (FolderInfoSerializable subfol in fol.foldersInfo)
                {
                    copyFol.foldersInfo.Add(ConvertFromSerializable(subfol));
                }
                // The return value is taken before the finally block runs, so setting copyFol to
                // null there does not change what the caller receives.
                return copyFol;
            }
            #endregion

            #region Catch
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CPYTOFILDER, cResourceManager.CoreResourceMgr), ex, false);
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return copyFol;
            }
            #endregion

            #region Finally
            finally { copyFol = null; }
            #endregion
        }

        /// <summary>
        /// Writes any object to an XML file with XmlSerializer and then parses the written file
        /// once more. Errors are logged and shown to the user but never rethrown, so callers get no
        /// signal that the save failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SerializeObject<T>(T serializableObject, string fileName)
        {
            // A null object returns at once, and no file is created or truncated.
            if (serializableObject == null) { return; }

            #region Try
            try
            {
                XmlDocument xmlDocument;
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                // FileMode.Create replaces a file the user chose to overwrite in the save dialog.
                using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The stream is disposed before the file is reopened for reading below, so the
                    // reload does not collide with an open write handle.
                    serializer.Serialize(stream, serializableObject);
                }
                serializer = null;
                // Reloading the file with XmlResolver set to null parses it without fetching
                // external resources. Output that is not well-formed XML ends in the catch block,
                // and the written file stays on disk.
                xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileName);
            }
            #endregion

            #region Catch
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_SERIALIZE, cResourceManager.CoreResourceMgr), ex, false);
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion
        }

        /// <summary>
        /// Reads an XML file back into a T with XmlSerializer. It returns default(T), which is null
        /// for reference types, when the name is empty or when any step fails, such as a missing
        /// file, malformed XML or a root element that doesn't match T. Callers therefore have to
        /// check the result before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeSerializeObject<T>(string fileName)
        {
            #region Validate Arguments
            if (string.IsNullOrEmpty(fileName)) { return default(T); }
            #endregion

            #region Local Variables
            T objectOut = default(T);
            #endregion

            #region Try
            try
            {

                System.Xml.Serialization.XmlSerializer serializer;

                serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                // FileMode.Open throws if the file does not exist, and the catch block below turns
                // that into a log entry, a message box and a default result.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
                {

                    using (XmlReader xmlReader = XmlReader.Create(fileStream))
                    {
                        objectOut = (T)serializer.Deserialize(xmlReader);
                        xmlReader.Close();
                    }
                    fileStream.Close();
                }
            }
            #endregion

            #region Catch
            catch (Exception ex)
            {
                // objectOut keeps its default(T) value, because the cast assignment never ran when
                // deserialization threw.
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_DESERIALIZE, cResourceManager.CoreResourceMgr), ex, false);
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

            return objectOut;
        }

        /// <summary>
        /// Lets an event subscription point at this form while the work is done by OnExportClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ForwardFormEvent(object sender, EventArgs e) { OnExportClick(sender, e); }

        /// <summary>
        /// Passes the event unchanged to RemoveSelectedTreeNode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ForwardSecondaryEvent(object sender, EventArgs e) { RemoveSelectedTreeNode(sender, e); }

        /// <summary>
        /// Asks the user for a target file and saves treeView1 there through SaveTree, then reports
        /// the path. Cancelling the dialog returns without writing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportTreeClick(object sender, EventArgs e)
        {
            #region Local Variables
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            #endregion

            #region Try
            try
            {
                saveFileDialog1.Filter = cResourceManager.loadString(cResourceManager.DAP_FORM_SAVEFILEDLG_FILTER, cResourceManager.CoreResourceMgr);

                // The early return on cancel still runs the finally block, and no cursor change
                // has happened yet at that point.
                if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

                // The wait cursor covers only the SaveTree call and is reset after the
                // confirmation box is closed.
                this.Cursor = Cursors.WaitCursor;
                SaveTree(treeView1, saveFileDialog1.FileName);
                MessageBox.Show(cResourceManager.loadString(cResourceManager.DAP_FORM_SAVED_ANALYSIS_AT_PATH, cResourceManager.CoreResourceMgr) + " " + saveFileDialog1.FileName,
                    cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Cursor = Cursors.Default;
            }
            #endregion

            #region Catch
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_SAVEFILE_BUTCLICK, cResourceManager.CoreResourceMgr), ex, false);
                MessageBox.Show(ex.Message, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            #endregion

            #region Finally
            finally { saveFileDialog1 = null; }
            #endregion
        }

        /// <summary>
        /// The three tab flags are mutually exclusive. Each Select*Tab method sets exactly one of
        /// them to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectHomeTab()
        {
            isHomeSelected = true;
            isViewSelected = false;
            isToolsSelected = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectViewTab()
        {
            isHomeSelected = false;
            isViewSelected = true;
            isToolsSelected = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectToolsTab()
        {
            isHomeSelected = false;
            isViewSelected = false;
            isToolsSelected = true;
        }

        /// <summary>
        /// Runs once when the form loads. The order matters: border layout and handlers come first,
        /// then the registration-based UI, then registry settings, then the first tab. The
        /// background loader is started last, so it works against a fully wired form. Any exception
        /// only logs and skips the remaining steps, which can leave the first tab unselected and
        /// the loader not started.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormLoad(object sender, EventArgs e)
        {
            #region Try
            try
            {
                if (Program.scaleToHighDPI)
                {
                    mainBorder.Dock = DockStyle.Fill;
                    mainBorder.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                    // The title label's width fills the space up to the first tab button. For
                    // example, with FirstTabButton at X = 120 and dpiScale = 2, the width is (120
                    // - 2) * 2 = 236.
                    mainBorder.lblAppTitle.Size = new System.Drawing.Size(((FirstTabButton.Location.X) - 2) * dpiScale, mainBorder.lblAppTitle.Size.Height);
                }

                // Gives the border control this form's window handle, which it needs for window
                // operations on the form.
                mainBorder.BaseHandle = this.Handle;

                mainBorder.GetBtn_Help.Click += new EventHandler(OnHelpClick);

                mainBorder.isShowWindowsButtons(true, true, true);

                //register handler
                mainBorder.btn_close.Click += new EventHandler(OnExitClick);
                mainBorder.btn_minimized.Click += new EventHandler(MinimizeWindow);
                mainBorder.btnMaximize.Click += new EventHandler(ToggleMaximize);

                mainBorder.lnkddImage.Visible = false;

                mainBorder.pnl_header.BringToFront();
                mainBorder.lblAppTitle.SendToBack();

                ApplyButtonMargins();
                UpdateRegistrationUi();

                // Program settings are loaded from the registry before WriteRegistrySettings runs,
                // so the loader sees the values from the previous session.
                DiskDriveDetails.LoadProgramSettingsFromRegitry();

                WriteRegistrySettings();

                OnFirstTabClick(sender, e);

                // RunWorkerAsync throws if the worker is already busy, so this call relies on the
                // load handler running only once.
                backgroundLoader.RunWorkerAsync();
            }
            #endregion

            #region Catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CPYTOFILDER, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion

        }

        /// <summary>
        /// Gives the six paging and stop buttons a margin of 3 px on the left and right and 2 px on
        /// the top and bottom.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyButtonMargins()
        {
            #region Try
            try
            {
                StopBtn.Margin = new Padding(3, 2, 3, 2);
                FirstPageBtn.Margin = new Padding(3, 2, 3, 2);
                LastPageBtn.Margin = new Padding(3, 2, 3, 2);
                NextPageBtn.Margin = new Padding(3, 2, 3, 2);
                RefreshBtn.Margin = new Padding(3, 2, 3, 2);
                PrevPageBtn.Margin = new Padding(3, 2, 3, 2);
            }
            #endregion

            #region Catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CHNGMARGIN, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        /// <summary>
        /// Switches the main form's toolbar between the registered and unregistered layouts. It
        /// acts on Program.oMainReference rather than this, so it can be called again from
        /// elsewhere after the registration state changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateRegistrationUi()
        {
            // The registered layout needs both conditions: a registered but expired state falls
            // into the else branch and hides the six feature buttons.
            if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
            {
                Program.oMainReference.freeVersionLbl.Visible = true;
                Program.oMainReference.freeVersionLbl.Font = cGlobalSettings.AppFontNormalBold;
                Program.oMainReference.freeVersionLbl.Text = cResourceManager.loadString(cResourceManager.DAP_FORM_FREE_VERSION_LABEL, cResourceManager.CoreResourceMgr);

                Program.oMainReference.UpgToProBtn.Visible = false;

                Program.oMainReference.mapdriveBtn.Visible = true;
                Program.oMainReference.disconnectMappedDriveBtn.Visible = true;
                Program.oMainReference.exportDiskRptBtn.Visible = true;
                Program.oMainReference.CustomSearchBtn.Visible = true;
                Program.oMainReference.LoadAnalysisBtn.Visible = true;
                Program.oMainReference.saveAnalysisBtn.Visible = true;
            }
            else
            {
                Program.oMainReference.freeVersionLbl.Visible = false;

                Program.oMainReference.UpgToProBtn.Visible = true;
                // Places the upgrade button at (10, 6) scaled by dpiScale. At dpiScale 2 it lands
                // at (20, 12).
                Program.oMainReference.UpgToProBtn.Location = new Point(dpiScale * 10, dpiScale * 6);

                Program.oMainReference.mapdriveBtn.Visible = false;
                Program.oMainReference.disconnectMappedDriveBtn.Visible = false;
                Program.oMainReference.exportDiskRptBtn.Visible = false;
                Program.oMainReference.CustomSearchBtn.Visible = false;
                Program.oMainReference.LoadAnalysisBtn.Visible = false;
                Program.oMainReference.saveAnalysisBtn.Visible = false;
            }
        }

        /// <summary>
        /// Opens the custom file search as a modal dialog and blocks until it closes. Errors are
        /// only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenCustomSearch(object sender, EventArgs e)
        {
            #region try
            try
            {
                CustomFileSearch frmCustomSearch = new CustomFileSearch();
                frmCustomSearch.ShowDialog();
            }
            #endregion
            #region catch
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CUSTOMSEARCH_BTN, cResourceManager.CoreResourceMgr), ex, false);
            }
            #endregion
        }

        /// <summary>
        /// Deletes one named subkey under the common root key in HKEY_CURRENT_USER, opened for
        /// writing. If the root key is missing, nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveRegistryKey()
        {
            #region try
            try
            {
                RegistryKey oRegistryKey = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive, true);
                if (oRegistryKey != null)
                {
                    // DeleteSubKey throws when the subkey does not exist or has child subkeys. The
                    // catch block below logs either case.
                    oRegistryKey.DeleteSubKey(cResourceManager.loadString(cResourceManager.DAP_FORM_CLEAR_DRIVE_CACHE, cResourceManager.CoreResourceMgr));
                }
            }
            #endregion
            #region catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CACHE, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        /// <summary>
        /// Opens the versioned settings key under HKEY_CURRENT_USER, creating it if it is missing,
        /// and writes fifteen string values whose names and data all come from resources. It has no
        /// try/catch, so a registry failure propagates to OnFormLoad, which then skips the first
        /// tab and the background loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteRegistrySettings()
        {
            RegistryKey oRegistryKey = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + cResourceManager.loadString(cResourceManager.DAP_FORM_VERSION, cResourceManager.CoreResourceMgr), true);
            if (oRegistryKey == null)
            {
                oRegistryKey = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + cResourceManager.loadString(cResourceManager.DAP_FORM_VERSION, cResourceManager.CoreResourceMgr));
            }

            if (oRegistryKey != null)
            {
                // The values are rewritten on every load, so any value that other code changed
                // under these names is replaced with the resource data.
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_ORIGINAL_LAST_LOCATION, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_ORIGINALLOCATION, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_LAST_APPMODE, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_LAST_APPMODE, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_APPLICATION_PARTNUMBER, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_APPLICATION_PARTNUMBER, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_DOWNLOAD_PARTNER_NAME, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_DOWNLOAD_PARTNER_NAME, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_USER_INFORMATION, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_USER_INFO, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                // This line and the next two use the same resource string for the value name and
                // its data.
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_UUID, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_UUID, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_USER_PHONE, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_USER_PHONE, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_PHONE_SERIAL, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_PHONE_SERIAL, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_TIMEZONE, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_TIMEZONE, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_USER_TYPE_INFORMATION, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_USER_TYPE_INFORMATION, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_FOR_PROFESSIONAL, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_USER_PRO, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_AT_HOME, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_USER_HOME, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_USER_TYPE, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_USER_TYPE, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_NEW_USER, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_NEW_USER, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
                oRegistryKey.SetValue(cResourceManager.loadString(cResourceManager.DAP_FORM_MACHINE_NAME, cResourceManager.CoreResourceMgr), cResourceManager.loadString(cResourceManager.DAP_FORM_END_MACHINE_NAME, cResourceManager.CoreResourceMgr), RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Handles selecting a folder node. The node's Tag must be a FolderInfo, and any other or
        /// null Tag throws inside the try and is only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFolderNodeSelected(object sender, TreeViewEventArgs e)
        {
            #region try
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                TreeNode node = e.Node;
                FolderInfo folderInfo = (FolderInfo)node.Tag;
                // selectedPath is set before browsing, so code that the browse and refresh steps
                // reach already sees the new folder.
                selectedPath = folderInfo.name;

                //Call to browse file folder then fill list for that folder
                diskDriveDetails.BrowseFolder(folderInfo.name, folderInfo);

                // This runs after BrowseFolder because the refresh relies on the lists that
                // BrowseFolder has just filled.
                RefreshActiveTab(folderInfo.name);

                //To set no. of folders, files, total size selected folder
                updateStatusFooter(treeView1.SelectedNode);
                Cursor.Current = Cursors.Default;
            }
            #endregion
            #region catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_TREEVIEW_SELECT, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        /// <summary>
        /// A right click first selects the clicked node, so the context menu commands act on that
        /// node and not on the previous selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTreeNodeRightClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            #region try
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    treeView1.SelectedNode = e.Node;
                    // Root nodes enable items 2, 5 and 6 and disable item 7, and child nodes get
                    // the reverse. These fixed indices depend on the item order in
                    // PanelContextMenu, so reordering the menu changes which commands get toggled.
                    if (treeView1.SelectedNode.Parent == null)
                    {
                        PanelContextMenu.Items[7].Enabled = false;

                        PanelContextMenu.Items[2].Enabled = true;

                        PanelContextMenu.Items[5].Enabled = true;

                        PanelContextMenu.Items[6].Enabled = true;

                    }
                    else
                    {
                        PanelContextMenu.Items[7].Enabled = true;

                        PanelContextMenu.Items[2].Enabled = false;

                        PanelContextMenu.Items[5].Enabled = false;

                        PanelContextMenu.Items[6].Enabled = false;
                    }
                }
            }
            #endregion
            #region catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_TREEVIEW_OPEN, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToggleMaximize(object sender, EventArgs e)
        {
            #region try
            try
            {
                // Restoring uses the size saved before maximizing, or WinSize if none was saved.
                // It centers the window when no location was saved.
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.Size = cachedSize == Size.Empty ? WinSize : cachedSize;

                    if (cachedLocation == Point.Empty)
                    {
                        this.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else
                    {
                        this.Location = cachedLocation;
                    }

                    this.WindowState = FormWindowState.Normal;
                    isResizing = false;
                    bIsMaximized = false;
                }
                else
                {
                    // isResizing stays true while maximized, so a second maximize request does not
                    // overwrite the saved normal bounds with the maximized ones.
                    if (!isResizing)
                    {
                        cachedSize = this.Size;
                        cachedLocation = this.Location;
                    }
                    this.WindowState = FormWindowState.Maximized;
                    isResizing = true;
                    bIsMaximized = true;
                }
            }
            #endregion
            #region catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_MARKET_FORM, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        /// <summary>
        /// Minimizes the main form through Program.oMainReference, whichever form raised the click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MinimizeWindow(object sender, EventArgs e)
        {
            Program.oMainReference.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Registered users with an unexpired registration leave at once, after the open-form count
        /// is reset and the globals are released. Everyone else is shown the exit screen instead,
        /// and the application keeps running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExitClick(object sender, EventArgs e)
        {
            #region Try
            try
            {
                if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                {
                    Activation.RegistrySettings.SetOpenForms(0);

                    //Free all global objects
                    ReleaseGlobalVariables();

                    Application.Exit();
                }
                else
                {
                    // The scan-complete flag is cleared and the first file-type tab is selected
                    // before the exit screen opens.
                    cGlobalSettings.bScanComplete = false;
                    FileTypesTabControl.SelectedIndex = 0;
                    frmExitScreenNew frmExitScreen = new frmExitScreenNew();
                    Progress_Show(frmExitScreen, true);
                }
            }
            #endregion

            #region Catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_APPEXIT, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHelpClick(object sender, EventArgs e)
        {
            ShowUserInfoMenu();
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Builds a tray action for this form and runs it through UIThread, so it is safe to call
        /// from worker threads. bShowNotifyIcon controls whether a balloon appears.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MinimizeAppToTray(bool bShowNotifyIcon = true)
        {
            MinimizeToTrayAction trayAction = new MinimizeToTrayAction();
            trayAction.ShowBalloon = bShowNotifyIcon;
            trayAction.Form = this;

            #region Try
            try
            {
                this.UIThread(new Action(trayAction.MinimizeAllToTray));
            }
            #endregion

            #region Catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLog(string.Format(cResourceManager.loadString(cResourceManager.DAP_FORM_MINIMIZE, cResourceManager.CoreResourceMgr), this.Name, ex.Message), false); }
            #endregion
        }

        /// <summary>
        /// Passes an empty tooltip, so the tray icon's current hover text stays unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowNotifyIcon(int timeout, string sTitle, string sText, ToolTipIcon oIcon, object Tag = null)
        {
            ShowNotifyIcon(timeout, sTitle, sText, string.Empty, oIcon, Tag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowNotifyIcon(int timeout, string sTitle, string sText, string sNotifyToolTopText, ToolTipIcon oIcon, object Tag = null)
        {
            #region Try
            try
            {
                // The icon's hover text is replaced only when a non-empty value is given.
                if (!string.IsNullOrEmpty(sNotifyToolTopText)) { trayIcon.Text = sNotifyToolTopText; }
                trayIcon.BalloonTipText = sText;
                trayIcon.BalloonTipTitle = sTitle;
                trayIcon.BalloonTipIcon = oIcon;
                trayIcon.ShowBalloonTip(timeout);
                // The Tag is stored on the tray icon after the balloon is requested, so later code
                // reading trayIcon.Tag sees this call's value.
                trayIcon.Tag = Tag;
            }
            #endregion

            #region Catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLog(string.Format(cResourceManager.loadString(cResourceManager.DAP_FORM_NOTIFY, cResourceManager.CoreResourceMgr), this.Name, ex.Message), false); }
            #endregion
        }

        /// <summary>
        /// Brings the application back from the tray and restores every visible, undisposed form.
        /// When the app is not in the tray, it only shows the main window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LaunchAndRefresh()
        {
            if (minimizedToTray)
            {
                #region Try
                try
                {
                    // bSetminimizedToTray is false for the whole restore and is set back to true
                    // in finally, together with clearing minimizedToTray, even if the restore
                    // throws.
                    bSetminimizedToTray = false;

                    ShowWindow();

                    foreach (Form frm in Application.OpenForms)
                    {
                        if (!frm.IsDisposed && frm != null && frm.Visible)
                        {
                            if (frm.Name == this.Name)
                            {
                                // The main form goes back to the state it had before going to the
                                // tray: maximized if bIsMaximized, otherwise normal.
                                frm.WindowState = bIsMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
                            }
                            else if (!frm.IsDisposed && frm != null)
                            {
                                // The branches are exclusive. A minimized progress bar is only set
                                // back to normal and not resized, while one that is not minimized
                                // is resized to 803 x 136 scaled by dpiScale, which is 1606 x 272
                                // at dpiScale 2.
                                if (frm is frmShowTransDialog && !cGlobalSettings.ShowOverlayOnRestore)
                                {
                                    frm.Hide();
                                }
                                else if (frm.WindowState == FormWindowState.Minimized)
                                {
                                    frm.WindowState = FormWindowState.Normal;
                                }
                                else if (frm is DiskAnalyzerPro.Forms.frmProgressBar)
                                {
                                    frm.Size = new Size(803 * dpiScale, 136 * dpiScale);
                                }
                            }
                        }
                    }

                    // This runs after all forms are restored, so it activates the main window on
                    // top of the other restored forms.
                    cGlobalSettings.ActivateMainWindowAfterRestore();
                }
                #endregion

                #region Catch
                catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_MAXIMIZE, cResourceManager.CoreResourceMgr), ex, false); }
                #endregion

                #region Finally
                finally
                {
                    minimizedToTray = false;
                    bSetminimizedToTray = true;
                }
                #endregion
            }
            else
            {
                ShowWindow();
            }
            // Processes pending window messages so the restored windows repaint before the method
            // returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Starts a scan from the home menu. It clears the completion flag, fires a tracking event
        /// on a thread, shows the start-search dialog through Progress_Show and then calls
        /// startButtonClick. Unlike its neighbours it has no try/catch, so exceptions go to the
        /// WinForms event pipeline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStartScanClick2(object sender, EventArgs e)
        {
            cGlobalSettings.bScanComplete = false;
            Program.oMainReference.FireEventTrackingPixelInThread(cResourceManager.loadString(cResourceManager.DAP_FORM_MENUHOME, cResourceManager.CoreResourceMgr), new object[] { cEnums.eUTM_BTN_TYPE.StartScan.ToString(), cResourceManager.loadString(cResourceManager.DAP_FORM_MENUHOME, cResourceManager.CoreResourceMgr) });

            // The dialog is kept in Program.startSearchBrowserDlg so that code elsewhere can reach
            // the running instance.
            Program.startSearchBrowserDlg = new frmStartSearch();
            Progress_Show(Program.startSearchBrowserDlg, true);
            startButtonClick();
        }

        /// <summary>
        /// Opens a new custom search dialog through Progress_Show after clearing the scan flag and
        /// firing a Menu_Home tracking event. Errors are only logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomSearchClick(object sender, EventArgs e)
        {
            #region try
            try
            {
                cGlobalSettings.bScanComplete = false;
                Program.oMainReference.FireEventTrackingPixelInThread(cResourceManager.loadString(cResourceManager.DAP_FORM_MENUHOME, cResourceManager.CoreResourceMgr), new object[] { cEnums.eUTM_BTN_TYPE.Menu_Home.ToString(), cResourceManager.loadString(cResourceManager.DAP_FORM_TREEVIEWCONTEXT, cResourceManager.CoreResourceMgr) });
                CustomFileSearch newDialog = new CustomFileSearch();
                Progress_Show(newDialog, true);
            }
            #endregion
            #region catch
            catch (Exception ex) { cGlobalSettings.oLogger.WriteLogException(cResourceManager.loadString(cResourceManager.DAP_FORM_CUSTOMFILEDIALOG_CLICK, cResourceManager.CoreResourceMgr), ex, false); }
            #endregion
        }
        #endregion
    }
}
