/*
 * Turns context-menu clicks on the main window's grids and folder tree into shell actions: copying
 * paths to the clipboard, opening files and folders, showing the shell Properties sheet, starting
 * a command prompt, moving the tree selection, and listing matching files in a modal
 * FileViewerForm. Explorer-grid handlers join the file name cell to pathLabel.Text, while
 * folder-grid handlers use the "Name" cell directly as a full path. Category listings ask
 * diskDriveDetails for a DataTable keyed on the selected summary row and on which
 * FileTypesTabControl tab is active. Navigation handlers write treeView1.SelectedNode and the
 * selectedPath field, then switch to the tab at index 1. Most failures are caught and passed to
 * cGlobalSettings.oLogger rather than shown.
 */
namespace DiskAnalyzerPro
{
    using System;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.IO;
    using System.Globalization;
    using DAPLibrary;

    public partial class DAPForm : Form
    {
        /// <summary>
        /// Builds one full path per selected explorer row by joining pathLabel.Text with the file
        /// name cell, then puts them on the clipboard as one string with each path followed by a
        /// newline. For example, pathLabel "C:\Data" with rows "a.txt" and "b.txt" yields
        /// "C:\Data\a.txt", newline, "C:\Data\b.txt", newline. Nothing is copied when no row is
        /// selected, and a failure anywhere, such as a null cell value, is only logged.
        /// </summary>
        private void CopyExplorerPathsToClipboard(object sender, System.EventArgs e)
        {
            try
            {
                if (this.FileExplorerGrid.SelectedRows.Count > 0)
                {
                    Program.oMainReference.FireEventTrackingPixelInThread("EventTracking.aspx", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "user_clicked_open_explorer" });

                    DataGridViewSelectedRowCollection newrows = this.FileExplorerGrid.SelectedRows;

                    String SelectedFileOrFoldersWithDirPath = "";
                    // Paths come out in the order of the SelectedRows collection, which need not
                    // match the order the rows appear in the grid.
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String cf = dataGridViewRow.Cells[cGlobalSettings.FileName_Index_DataTable].Value.ToString();
                        String owner = dataGridViewRow.Cells[cGlobalSettings.FileCreationTime_Index_DataTable].Value.ToString();
                        String FilePath = Path.Combine(this.pathLabel.Text, cf);

                        SelectedFileOrFoldersWithDirPath = SelectedFileOrFoldersWithDirPath + FilePath + Environment.NewLine;
                    }

                    Clipboard.SetText(SelectedFileOrFoldersWithDirPath);
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Error in Copy Path of Explorer Menu", err,false);            
            }          
        }

        /// <summary>
        /// Opens only SelectedRows[0] through the "open" verb, with pathLabel.Text as the working
        /// directory, so with several rows selected just one file opens. Any exception while
        /// building the path or starting the process shows the "Error_File_Locked" message,
        /// whatever its cause, and is then logged. The tracking call sits before the try, so an
        /// exception from it leaves this method.
        /// </summary>
        private void OpenSelectedExplorerFile(object sender, System.EventArgs e)
        {
            if (this.FileExplorerGrid.SelectedRows.Count > 0)
            {
                Program.oMainReference.FireEventTrackingPixelInThread("EventTracking.aspx", new object[] { cEnums.eUTM_BTN_TYPE.Explorer_ContextMenu.ToString(), "user_clicked_open_file" });

                DataGridViewRow dataGridViewRow = this.FileExplorerGrid.SelectedRows[0];

                try
                {
                    String cf = dataGridViewRow.Cells[cGlobalSettings.FileName_Index_DataTable].Value.ToString();
                    String FilePath = Path.Combine(this.pathLabel.Text, cf);

                    ProcessStartInfo StartInfo = new ProcessStartInfo();
                    StartInfo.Verb = "open";
                    StartInfo.FileName = FilePath;
                    StartInfo.WorkingDirectory = this.pathLabel.Text;
                    Process.Start(StartInfo);
                }
                catch (Exception err)
                {
                    MessageBox.Show(cResourceManager.LoadString("Error_File_Locked"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException("Failed to open selected file in Application", err,false);
                }
            }
        }

        /// <summary>
        /// Shows the shell Properties sheet for a file or folder path through ShellExecuteEx.
        /// cbSize must carry the marshaled size of the struct for the shell to accept it.
        /// SEE_MASK_INVOKEIDLIST makes the "properties" verb run through the item's shell context
        /// menu rather than through a file association. Returns the ShellExecuteEx result, which is
        /// false when the shell could not carry out the request. There is no try block, so
        /// exceptions reach the caller; both callers here catch and log them.
        /// </summary>
        public static bool ShowFileProperties(string Filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = (int)ShellAPI.ShowWindowStyles.SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            return ShellExecuteEx(ref info);

        }

        /// <summary>
        /// Resolves the first selected explorer row to a full path, in the same way as the
        /// clipboard handler, and opens its Properties sheet. The bool result is not checked, so
        /// only thrown exceptions reach the log.
        /// </summary>
        private void ShowSelectedFileProperties(object sender, System.EventArgs e)
        {
            try
            {
                if (this.FileExplorerGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = this.FileExplorerGrid.SelectedRows[0];
                    if (dataGridViewRow != null)
                    {
                        String cf = dataGridViewRow.Cells[cGlobalSettings.FileName_Index_DataTable].Value.ToString();
                        String owner = dataGridViewRow.Cells[cGlobalSettings.FileCreationTime_Index_DataTable].Value.ToString();
                        String FilePath = Path.Combine(this.pathLabel.Text, cf);
                        ShowFileProperties(FilePath);
                    }
                }

                
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to File properties", err,false);
            }
        }

        /// <summary>
        /// Starts rundll32 with "&lt;system folder&gt;\SHELL32.dll,OpenAs_RunDLL &lt;path&gt;",
        /// which shows the shell's Open With chooser for the path. For example, with a system
        /// folder of C:\Windows\system32 and a path of D:\x.log, the argument is
        /// "C:\Windows\system32\SHELL32.dll,OpenAs_RunDLL D:\x.log". The method returns once
        /// rundll32 has been started; a failure to start it is logged, not rethrown.
        /// </summary>
        public static void ShowOpenWithDialog(string path)
        {
            try
            {
                string shellDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"SHELL32.dll");

                shellDir = shellDir + ",OpenAs_RunDLL " + path;

                Process.Start("rundll32.exe", shellDir);
            }
            catch (Exception err)
            {
                
                cGlobalSettings.oLogger.WriteLogException("Failed to launch open with dialogue", err,false);
            }
        }

        /// <summary>
        /// Lists the files behind each selected row of the summary grid on the active tab, showing
        /// one modal FileViewerForm per row in turn. Tabs 2 to 8 map to extension, attribute, size
        /// range, year, time slot, owner and custom type; on any other tab nothing is queried. A
        /// row whose query returns no rows is skipped without a message. The same form instance is
        /// reused, which works because a form closed after ShowDialog is hidden, not disposed. The
        /// first exception ends the loop and is logged, so later selected rows are not shown.
        /// </summary>
        private void ShowFilesByCategory(object sender, System.EventArgs e)
        {
            FileViewerForm objFileViewer = new FileViewerForm();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                objFileViewer.startSearchPath_FV = this.selectedPath;
                if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[2]) //get all file types
                {
                    DataGridViewSelectedRowCollection newrows = this.fileTypesGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String strExtension = dataGridViewRow.Cells["Extension"].Value.ToString();
                        DataTable dataTableForFilesOfExtension = diskDriveDetails.GetFilesOfExtension(strExtension);
                        if (dataTableForFilesOfExtension.Rows.Count > 0)
                        {
                            // fileViewerDt and the grid's DataSource are given the same DataTable,
                            // so the viewer keeps a reference to exactly the rows its grid
                            // displays.
                            objFileViewer.fileViewerDt = dataTableForFilesOfExtension;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfExtension;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_Files") + " : " + strExtension;
                            objFileViewer.ShowDialog();
                        }
                        dataTableForFilesOfExtension = null;
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[3])
                {
                    DataGridViewSelectedRowCollection newrows = this.attributesGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String strValue = dataGridViewRow.Cells["Attribute Type"].Value.ToString();
                        // ParseFileAttributes turns the "Attribute Type" label into a
                        // FileAttributes value for the query, and the raw label becomes the header
                        // text.
                        FileAttributes attributeToshow = ParseFileAttributes(strValue);
                        DataTable dataTableForFilesOfType = diskDriveDetails.GetFilesOfAttribute(attributeToshow);
                        if (dataTableForFilesOfType.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = strValue;
                            objFileViewer.ShowDialog();
                        }
                        dataTableForFilesOfType = null;
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[4]) // get all file size
                {
                    DataGridViewSelectedRowCollection newrows = this.FileSizeGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String grpSize = dataGridViewRow.Cells["File Size"].Value.ToString();
                        string[] separator = { " - " };
                        // The "File Size" label is split on " - " into a lower and an upper bound,
                        // and each is converted by ToBytes before GetFilesOfSize. A label "A - B"
                        // gives "A" and "B". A label without " - " yields one element, so
                        // splitGrpSize[1] throws IndexOutOfRangeException and the outer catch ends
                        // the handler.
                        String[] splitGrpSize = grpSize.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                        DataTable dataTableForFilesOfType = diskDriveDetails.GetFilesOfSize(ToBytes(splitGrpSize[0]), ToBytes(splitGrpSize[1]));
                        if (dataTableForFilesOfType.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_Files_of_size")+" : " + grpSize;
                            objFileViewer.ShowDialog();
                        }
                        dataTableForFilesOfType = null;
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[5]) // get all file date
                {
                    DataGridViewSelectedRowCollection newrows = this.FileDateGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        // The year passed to the query comes from the "Date Year " column, whose
                        // name ends in a space, while the "Year" column supplies only the header
                        // text.
                        int yearSelected = Convert.ToInt32(dataGridViewRow.Cells["Date Year "].Value);
                        String strDate = Convert.ToString(dataGridViewRow.Cells["Year"].Value);
                        String fileDateCategory;
                        // The radio buttons pick which timestamp the year is taken from. When
                        // neither of the first two is checked, "Last Access Time" is used.
                        if (createdDateRadio.Checked) fileDateCategory = "Creation Time";
                        else if (dateDescendingRadio.Checked) fileDateCategory = "Last Write Time";
                        else fileDateCategory = "Last Access Time";

                        DataTable dataTableForFilesOfType = diskDriveDetails.GetFilesOfDate(yearSelected, fileDateCategory);
                        if (dataTableForFilesOfType.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_Files_from_Year") +" : "+ strDate;
                            objFileViewer.ShowDialog();
                        }
                        dataTableForFilesOfType = null;
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[6]) // get all file time
                {
                    DataGridViewSelectedRowCollection newrows = this.FileTimeGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String strTime = dataGridViewRow.Cells["Time Group"].Value.ToString();
                        String fileTimeCategory;
                        // The same three-way choice as on the date tab, driven by this tab's own
                        // radio buttons, in the names GetFilesOfTimeRange tests. "LastAccessTime"
                        // is used when neither of the first two is checked.
                        if (fileTimeAllRadio.Checked) fileTimeCategory = "CreationTime";
                        else if (fileTimeAfterRadio.Checked) fileTimeCategory = "LastWriteTime";
                        else fileTimeCategory = "LastAccessTime";

                        string[] separator = { " to " };
                        String[] splittedGrp = strTime.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                        // The time group label is expected as "start to end", each part in 12-hour
                        // form with an AM/PM designator as the installed UI culture writes it. For
                        // example, "08:00:00 am to 09:00:00 am" yields 08:00:00 and 09:00:00 as
                        // times of day. A label in any other shape throws FormatException, and the
                        // outer catch then ends the whole handler.
                        DateTime startTime = DateTime.ParseExact(splittedGrp[0], "hh:mm:ss tt".ToLower(), CultureInfo.InstalledUICulture);
                        TimeSpan grpStartTime = startTime.TimeOfDay;
                        DateTime endTime = DateTime.ParseExact(splittedGrp[1], "hh:mm:ss tt".ToLower(), CultureInfo.InstalledUICulture);
                        // An end that reads as midnight ("12:00:00 am") is 24:00, as in the
                        // double-click handler, so the last slot covers 23:00 up to 24:00.
                        TimeSpan grpEndTime = endTime.TimeOfDay == TimeSpan.Zero ? new TimeSpan(1, 0, 0, 0) : endTime.TimeOfDay;

                        DataTable dataTableForFilesOfType = diskDriveDetails.GetFilesOfTimeRange(grpStartTime, grpEndTime, fileTimeCategory);
                        if (dataTableForFilesOfType.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_Files_of_timeslot") + " : " + strTime;
                            objFileViewer.ShowDialog();
                        }                        
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[7]) // get all file owners
                {
                    DataGridViewSelectedRowCollection newrows = this.FileOwnershipGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String strName = dataGridViewRow.Cells["File Owner"].Value.ToString();
                        String strDomain = dataGridViewRow.Cells["Domain"].Value.ToString();

                        String strDomNameConcat = strDomain + "\\" + strName;
                        DataTable dataTableForFilesOfOwner = diskDriveDetails.GetFilesOfOwner(strDomNameConcat, (FolderInfo)treeView1.SelectedNode.Tag);
                        if (dataTableForFilesOfOwner.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dataTableForFilesOfOwner;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfOwner;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_Files_of_owner") + " : " + strName;
                            objFileViewer.ShowDialog();
                        }
                        dataTableForFilesOfOwner = null;
                    }
                    newrows = null;
                }
                else if (this.FileTypesTabControl.SelectedTab == this.FileTypesTabControl.TabPages[8]) // get all of custom types
                {
                    DataGridViewSelectedRowCollection newrows = this.CustomTypesSummaryGrid.SelectedRows;
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String strTypeOrName = dataGridViewRow.Cells["File Type"].Value.ToString();
                        // The "customType" cell holds the enum's integer value, which is cast back
                        // to eCustomFileType for GetFilesOfCustomType; the "File Type" text is
                        // used only as the header.
                        cEnums.eCustomFileType customType = (cEnums.eCustomFileType)Convert.ToInt32(dataGridViewRow.Cells["customType"].Value);

                        DataTable dt = diskDriveDetails.GetFilesOfCustomType(customType);

                        if (dt.Rows.Count > 0)
                        {
                            objFileViewer.fileViewerDt = dt;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dt;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            objFileViewer.FVHeaderLabel.Text = strTypeOrName;
                            dt = null;
                            objFileViewer.ShowDialog();
                        }
                    }
                    newrows = null;
                }

                Cursor.Current = Cursors.Default;


            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to show file details.", err,false);
            }
            finally
            {
                objFileViewer = null;
            }
        }



        /// <summary>
        /// Lists every file under the folder of the first selected folder-grid row, recursively
        /// through GetAllFilesRecursively, in a new modal FileViewerForm. The "Name" cell holds the
        /// folder's full path, which also becomes the header suffix. An empty result opens nothing.
        /// </summary>
        private void ShowAllFilesInFolder(object sender, EventArgs e)
        {
            try
            {
                if (FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];

                    FileViewerForm objFileViewer = new FileViewerForm();
                    objFileViewer.startSearchPath_FV = this.selectedPath;

                    if (dataGridViewRow != null)
                    {
                        String dirPath = dataGridViewRow.Cells["Name"].Value.ToString();
                        DataTable dataTableForFilesOfType = diskDriveDetails.GetAllFilesRecursively(dirPath);
                        if (dataTableForFilesOfType.Rows.Count > 0)
                        {
                            objFileViewer.FVHeaderLabel.Text = cResourceManager.LoadString("All_FilesOfFolder") + " : " + dirPath;

                            objFileViewer.fileViewerDt = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = false;
                            objFileViewer.FileViewerGrid.DataSource = dataTableForFilesOfType;
                            objFileViewer.FileViewerGrid.ColumnHeadersVisible = true;
                            dataTableForFilesOfType = null;
                            objFileViewer.ShowDialog();
                        }
                        objFileViewer = null;
                    }

                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to show all files", err,false);
            }
        }


        /// <summary>
        /// Moves the tree selection to the node that FileViewerForm.getTreeViewNode finds from the
        /// current node and the first selected row's path. It then records that path in
        /// selectedPath and switches FileTypesTabControl to index 1. Setting SelectedNode raises
        /// the tree's selection events, so any handlers on them run before selectedPath changes.
        /// The tab switch happens even when the row is null.
        /// </summary>
        private void NavigateToFolder(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];
                    if (dataGridViewRow != null)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();
                        TreeNode treenode = this.treeView1.SelectedNode;
                        treenode = FileViewerForm.getTreeViewNode(this.treeView1.SelectedNode, subDirPath);
                        this.treeView1.SelectedNode = treenode;
                        this.treeView1.Focus();
                        this.selectedPath = subDirPath;
                    }
                    this.FileTypesTabControl.SelectedIndex = 1;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to show files in Folder Tab from Main Window", err,false);
            }
        }

        /// <summary>
        /// Follows the same flow as NavigateToFolder, but for the parent of the row's path taken
        /// from DirectoryInfo.Parent. For "D:\Work\Logs" the target is "D:\Work". For a root such
        /// as "D:\", Parent is null and reading FullName throws NullReferenceException. The catch
        /// logs it, and the tree, selectedPath and the tab are all left unchanged.
        /// </summary>
        private void NavigateToParentFolder(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];
                    if (dataGridViewRow != null)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();
                        DirectoryInfo objDirInfo = new DirectoryInfo(subDirPath);
                        string parentPath = objDirInfo.Parent.FullName;
                        TreeNode treenode = this.treeView1.SelectedNode;
                        treenode = FileViewerForm.getTreeViewNode(this.treeView1.SelectedNode, parentPath);
                        this.treeView1.SelectedNode = treenode;
                        this.treeView1.Focus();
                        this.selectedPath = parentPath;
                        objDirInfo = null;
                    }
                    this.FileTypesTabControl.SelectedIndex = 1;

                    dataGridViewRow = null;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to show Parent Folder in Folder Tab from Main Window", err,false);
            }
        }

        /// <summary>
        /// Starts the row's folder path with the "open" verb and UseShellExecute set, so the shell
        /// opens the folder with its default handler instead of trying to run the path as a
        /// program.
        /// </summary>
        private void OpenFolderInShell(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];

                    if (dataGridViewRow != null)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();

                        ProcessStartInfo StartInfo = new ProcessStartInfo();
                        StartInfo.FileName = subDirPath;
                        StartInfo.UseShellExecute = true;
                        StartInfo.Verb = "open";
                        Process.Start(StartInfo);
                    }

                    dataGridViewRow = null;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to open directory selected from Main Window", err,false);
            }
        }

        /// <summary>
        /// Starts cmd.exe from the system directory with the selected folder as its working
        /// directory, so the prompt opens in that folder. The full path ties the start to the
        /// system's own cmd.exe rather than whichever one a search would find first.
        /// </summary>
        private void OpenCommandPromptHere(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];

                    if (dataGridViewRow != null)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();

                        ProcessStartInfo StartInfo = new ProcessStartInfo();
                        StartInfo.WorkingDirectory = subDirPath;
                        StartInfo.FileName = Path.Combine(Environment.SystemDirectory, "cmd.exe");
                        Process.Start(StartInfo);
                    }

                    dataGridViewRow = null;
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to open dos prompt from Main Window", err,false);
            }
        }

        /// <summary>
        /// Copies the "Name" cell of every selected folder row, which is already a full path, one
        /// per line with a trailing newline, in SelectedRows order. For example, rows "D:\A" and
        /// "D:\B" give "D:\A", newline, "D:\B", newline.
        /// </summary>
        private void CopyFolderPathsToClipboard(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewSelectedRowCollection newrows = this.FoldersSubFoldersGrid.SelectedRows;


                    String SelectedFileOrFoldersWithDirPath = "";
                    foreach (DataGridViewRow dataGridViewRow in newrows)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();
                        SelectedFileOrFoldersWithDirPath = SelectedFileOrFoldersWithDirPath + subDirPath + Environment.NewLine;
                    }

                    Clipboard.SetText(SelectedFileOrFoldersWithDirPath);
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to Copy Path in folder tab of main window", err,false);
            }
        }


        /// <summary>
        /// Opens the Properties sheet for the first selected folder row through ShowFileProperties,
        /// which accepts folder paths as well as file paths. A false return is not checked, so only
        /// thrown exceptions are logged.
        /// </summary>
        private void ShowFolderProperties(object sender, EventArgs e)
        {
            try
            {
                if (this.FoldersSubFoldersGrid.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = FoldersSubFoldersGrid.SelectedRows[0];

                    if (dataGridViewRow != null)
                    {
                        String subDirPath = dataGridViewRow.Cells["Name"].Value.ToString();
                        ShowFileProperties(subDirPath);
                    }
                }
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to show properties of folder from Main Window", err,false);
            }
        }

        /// <summary>
        /// Opens the selected tree node in the shell, using the node's Name as the path to open,
        /// through the "open" verb with UseShellExecute. With no selected node it returns before
        /// the tracking call, so nothing is recorded or started.
        /// </summary>
        private void OpenTreeNodeInShell(object sender, EventArgs e)
        {
            try
            {
                if (treeView1.SelectedNode == null)
                    return;
                Program.oMainReference.FireEventTrackingPixelInThread("EventTracking.aspx", new object[] { cEnums.eUTM_BTN_TYPE.Tree_ContextMenu.ToString(), "user_clicked_open_file_loc" });
                string driveCharacter = treeView1.SelectedNode.Name;


                ProcessStartInfo StartInfo = new ProcessStartInfo();
                StartInfo.FileName = driveCharacter;
                StartInfo.UseShellExecute = true;
                StartInfo.Verb = "open";
                Process.Start(StartInfo);
            }
            catch (Exception err)
            {
                cGlobalSettings.oLogger.WriteLogException("Failed to open Tree file location in Tree window of Main", err,false);
            }
        }

      

    }
}
