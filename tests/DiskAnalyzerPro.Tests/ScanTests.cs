/*
 * Runs the real main window against a temporary folder of known sizes and checks what a user would
 * see. The window is started with a path or through the start-search dialog, and controls are
 * driven through reflection by invoking protected OnClick, OnCellClick or WndProc. A scan is
 * finished once cGlobalSettings.bScanComplete is set and the tree has a selected node. Modal
 * dialogs are opened on a background task through Begin, so the test thread can find them in
 * Application.OpenForms, fill or close them, and then wait on that task. Static settings such as
 * the excluded paths, the report unit and DiskRptDisplayUnit are restored in finally blocks, and
 * every test ends with CloseAll.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DAPLibrary;
using DiskAnalyzerPro.Forms;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// Scanning a folder or drive, the folder tree and the overview tab, each started as the
    /// program starts them: the main window, its buttons, menus and dialogs.
    /// </summary>
    public class ScanTests
    {
        /// <summary>
        /// Binding flags for instance fields and methods of any visibility, used by every
        /// reflective lookup below.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // root: a/ (big.bin 100000, b/x.txt 3), c/ (pic.jpg 5000, song.mp3 20000), doc.docx 4
        private static string MakeFolder()
        {
            // A fresh directory name per call, so tests never share files. The tree builds its top
            // node name by appending "/" to this path.
            string root = Path.Combine(Path.GetTempPath(), "scan-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "a", "b"));
            Directory.CreateDirectory(Path.Combine(root, "c"));
            // The five files total 100000 + 3 + 5000 + 20000 + 4 = 125007 bytes in three folders
            // (a, a/b and c). The size, file and folder assertions below all rest on these
            // figures.
            File.WriteAllBytes(Path.Combine(root, "a", "big.bin"), new byte[100000]);
            File.WriteAllBytes(Path.Combine(root, "a", "b", "x.txt"), new byte[3]);
            File.WriteAllBytes(Path.Combine(root, "c", "pic.jpg"), new byte[5000]);
            File.WriteAllBytes(Path.Combine(root, "c", "song.mp3"), new byte[20000]);
            File.WriteAllBytes(Path.Combine(root, "doc.docx"), new byte[4]);
            return root;
        }

        private static T Get<T>(object o, string name)
        {
            // GetField returns null for a name the type does not declare, so a misspelt field name
            // fails here with a NullReferenceException rather than an assertion.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>Clicks a control through its own Click wiring.</summary>
        private static void Click(Control c)
        {
            // Invoking the protected OnClick raises the control's Click event exactly as its
            // handlers expect, with no mouse input. ToolStrip items are driven through
            // PerformClick instead.
            typeof(Control).GetMethod("OnClick", Any).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Runs an action on the UI thread without waiting, for one that opens a modal window.</summary>
        private static Task Begin(Action action)
        {
            // The task ends only when the action returns, which is after any modal window it
            // opened has closed, so callers wait on it once they have dealt with that window.
            return Task.Run(() => Ui.Run(action));
        }

        /// <summary>The text of the open message box, which is then closed; null when none opens.</summary>
        private static string TakeMessageBox()
        {
            Form box = null;
            // A message box is matched by its type name and a non-empty msgbox_text field. The
            // search is retried until one appears or the wait gives up.
            Ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !string.IsNullOrEmpty(Get<string>(f, "msgbox_text")))) != null, 10000);
            if (box == null) return null;
            // Setting DialogResult on a modal form closes it, which lets the blocked Begin task
            // return.
            return Ui.Run(() => { string text = Get<string>(box, "msgbox_text"); box.DialogResult = DialogResult.OK; return text; });
        }

        /// <summary>Starts the main window on a folder, as Program.Main does with an argument, and waits for the tree.</summary>
        private static DAPForm StartOn(string path)
        {
            ScanControl.IsEnabled = false; // a new process starts uncancelled
            // A path given to the constructor starts the scan at once, with no start-search
            // dialog, so this does not need Begin.
            DAPForm form = Ui.Run(() => new DAPForm(path));
            // Waiting for a selected node as well as bScanComplete ensures the tree has been
            // filled and focused, not just that the scan flag was set.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0 && form.treeView1.SelectedNode != null));
            return form;
        }

        private static void CloseAll(DAPForm form)
        {
            Ui.Run(() =>
            {
                // ToList takes a snapshot, because closing a form changes Application.OpenForms
                // while it is being enumerated. Reverse closes the most recently opened forms
                // first, and the main window is closed last.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).Reverse().ToList()) f.Close();
                form.Close();
            });
        }

        private static DataRow OtherRow(DAPForm form)
        {
            // Row 6 is the seventh and last legend row, the one the overview tests expect to hold
            // all five files of the sample folder.
            return ((DataTable)form.OverviewLegendGrid.DataSource).Rows[6];
        }

        [Fact]
        public void Start_search_dialog_scans_the_chosen_folder_into_the_size_sorted_tree_and_footer()
        {
            string root = MakeFolder();
            // The getting-started guide setting is written as 0 before the parameterless
            // constructor runs.
            Activation.RegistrySettings.SetShowGettingStartedGuide(0);
            cGlobalSettings.bScanComplete = false; // as at a program start
            ScanControl.IsEnabled = true; // a cancel of an earlier scan must not stop this one
            DAPForm form = null;
            // Without a path the constructor shows frmStartSearch modally and returns only after
            // it closes, so it must run through Begin.
            Task start = Begin(() => form = new DAPForm());
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<frmStartSearch>().Any(f => f.Visible)));
            Ui.Run(() =>
            {
                frmStartSearch dialog = Application.OpenForms.OfType<frmStartSearch>().First();
                dialog.searchPathComboBox.Text = root;
                // In this dialog the control found as btnBrowse is the one that starts the scan of
                // the typed path.
                Click(dialog.Controls.Find("btnBrowse", true)[0]);
            });
            // The construction task ends once the dialog has closed and the constructor has
            // returned.
            Assert.True(start.Wait(20000));
            // The progress window must exist and be hidden again, which proves it was shown for
            // this scan and then taken down.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count == 1 && form.treeView1.SelectedNode != null
                && form.progressForm != null && !form.progressForm.Visible));
            Ui.Run(() =>
            {
                TreeNode node = form.treeView1.Nodes[0];
                // The child folders are listed by size: a holds 100003 bytes and c holds 25000, so
                // a comes first. The subfolder b lies below a, not at this level.
                Assert.Equal(new[] { "a", "c" }, node.Nodes.Cast<TreeNode>().Select(n => ((FolderInfo)n.Tag).displayName));
                // Five files lie under the root, and the footer label named DriveTypeLabel carries
                // the file count.
                Assert.Equal("Files: 5", Get<Label>(form, "DriveTypeLabel").Text);
                Assert.True(Get<Label>(form, "DriveTypeLabel").Height >= Get<Label>(form, "DriveTypeLabel").Font.Height); // else Mono draws no line
                // Three folders are counted: a, a/b and c.
                Assert.Equal("Folders: 3", Get<Label>(form, "DriveFreeLabel").Text);
                // 125007 bytes divided by 1024 is about 122.08, so only the leading digits are
                // checked.
                Assert.StartsWith("File size: 122", Get<Label>(form, "DrivePathLabel").Text);
                Assert.True(Get<Control>(form, "statusPanel").Visible);
                Assert.True(form.Enabled); // the main window takes input again once the progress window is gone
            });
            CloseAll(form);
        }

        [Fact]
        public void A_scan_is_refused_for_an_empty_a_missing_or_an_excluded_path()
        {
            string root = MakeFolder();
            DAPForm form = StartOn(root);
            // The start-search button opens the dialog modally, so the click runs through Begin.
            Task open = Begin(() => Click(form.StartSearchButton));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<frmStartSearch>().Any(f => f.Visible)));
            frmStartSearch dialog = Ui.OpenForm<frmStartSearch>();
            Control start = Ui.Run(() => dialog.Controls.Find("btnBrowse", true)[0]);

            // With the path box still empty, the start button must raise the NoLocationSelected
            // message.
            Task click = Begin(() => Click(start));
            Assert.Equal(cResourceManager.LoadString("NoLocationSelected"), TakeMessageBox());
            // The click task is waited on but not asserted, because it ends once the message box
            // has closed.
            click.Wait(5000);
            // A path that does not exist gives a different message, EnterValidDirectoryPath.
            Ui.Run(() => dialog.searchPathComboBox.Text = Path.Combine(root, "missing"));
            click = Begin(() => Click(start));
            Assert.Equal(cResourceManager.LoadString("EnterValidDirectoryPath"), TakeMessageBox());
            click.Wait(5000);
            // Cancelling closes the dialog, so the open task from the start-search click can
            // finish.
            Ui.Run(() => Click(dialog.Controls.Find("btnCancel", true)[0]));
            Assert.True(open.Wait(10000));

            // the selected folder is in the excluded list: a rescan is refused
            string excluded = Path.Combine(root, "a");
            // Child nodes are named by their full path, so the node for a can be found by name.
            Ui.Run(() => form.treeView1.SelectedNode = form.treeView1.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Name == excluded));
            // Excluded paths are stored as one string ending in ";". The settings are reloaded
            // after each write so DiskDriveDetails sees the new list.
            Activation.RegistrySettings.SetExcludedPaths(excluded + ";");
            try
            {
                DiskDriveDetails.LoadProgramSettingsFromRegitry();
                // TitleBtn rescans the selected folder. Here it must only show the excluded-path
                // message.
                Task rescan = Begin(() => Click(Get<Control>(form, "TitleBtn")));
                Assert.Equal(cResourceManager.LoadString("strMsgPathExcluded"), TakeMessageBox());
                Assert.True(rescan.Wait(5000));
                // A refused rescan leaves the tree as it was, with one top node.
                Assert.Equal(1, Ui.Run(() => form.treeView1.Nodes.Count));
            }
            finally
            {
                // The exclusion is cleared even when an assertion fails, so later tests can scan
                // this folder.
                Activation.RegistrySettings.SetExcludedPaths("");
                DiskDriveDetails.LoadProgramSettingsFromRegitry();
            }
            CloseAll(form);
        }

        [Fact]
        public void An_excluded_root_is_not_rescanned_and_a_new_search_of_a_root_replaces_it()
        {
            string root = MakeFolder(); // its tree node is named root + "/"
            DAPForm form = StartOn(root);
            // This time the scanned root itself is excluded, not one of its folders.
            Activation.RegistrySettings.SetExcludedPaths(root + ";");
            try
            {
                DiskDriveDetails.LoadProgramSettingsFromRegitry();
                Task rescan = Begin(() => Click(Get<Control>(form, "TitleBtn")));
                Assert.Equal(cResourceManager.LoadString("strMsgPathExcluded"), TakeMessageBox());
                Assert.True(rescan.Wait(5000));
            }
            finally
            {
                Activation.RegistrySettings.SetExcludedPaths("");
                DiskDriveDetails.LoadProgramSettingsFromRegitry();
            }

            Task open = Begin(() => Click(form.StartSearchButton));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<frmStartSearch>().Any(f => f.Visible)));
            Ui.Run(() =>
            {
                // A new search of the same root after the exclusion is cleared.
                Ui.OpenForm<frmStartSearch>().searchPathComboBox.Text = root;
                Click(Ui.OpenForm<frmStartSearch>().Controls.Find("btnBrowse", true)[0]);
            });
            Assert.True(open.Wait(10000));
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.SelectedNode != null && form.Enabled));
            // The tree still holds a single node named root + "/", so the search replaced the
            // earlier node for that root and did not add a second one.
            Assert.Equal(new[] { root + "/" }, Ui.Run(() => form.treeView1.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray()));
            CloseAll(form);
        }

        [Fact]
        public void A_folder_argument_scans_at_once_and_the_message_of_a_second_start_scans_its_path()
        {
            string first = MakeFolder();
            string second = MakeFolder();
            DAPForm form = StartOn(first);
            Assert.Equal(first + "/", Ui.Run(() => form.treeView1.Nodes[0].Name));

            // what WinSingleInstance.ShowFirstInstance leaves for the running copy (the test host has
            // no entry assembly to name the mutex by), then its message to the running copy
            cGlobalSettings.SetUserAppDataRegistryValue(StringTable.StringLookup.GetString(86132), second, Microsoft.Win32.RegistryValueKind.String);
            // The window handle is read on the UI thread, which creates the handle if it does not
            // exist yet.
            Message m = Message.Create(Ui.Run(() => form.Handle), cWin32APIs.WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
            // WndProc is protected, so the message is delivered through reflection instead of the
            // Windows message queue.
            Ui.Run(() => typeof(DAPForm).GetMethod("WndProc", Any).Invoke(form, new object[] { m }));
            // The path left under that setting is scanned as an extra top node next to the first
            // folder.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Cast<TreeNode>().Any(n => n.Name == second + "/")));
            Assert.Equal(2, Ui.Run(() => form.treeView1.Nodes.Count));
            CloseAll(form);
        }

        [Fact]
        public void A_drive_picked_in_the_drive_list_is_scanned_and_the_scan_can_be_cancelled()
        {
            // This test scans "/", so it expects a file system whose first drive row shows "/".
            DAPForm form = StartOn(MakeFolder());
            Ui.Run(() =>
            {
                DataGridView drives = Get<DataGridView>(form, "DriveListGrid");
                Assert.Equal("/", drives.Rows[0].Cells[0].Value.ToString());
                drives.Rows[0].Selected = true;
                // Selecting the row alone starts nothing. The cell click at column 0, row 0 starts
                // the scan of that drive.
                typeof(DataGridView).GetMethod("OnCellClick", Any).Invoke(drives, new object[] { new DataGridViewCellEventArgs(0, 0) });
            });
            // A scan of / may end before the progress window is seen; a running one is cancelled.
            Func<bool> scanned = () => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Cast<TreeNode>().Any(n => n.Name == "/");
            // The progress window shows the file being read, so a name starting with "/" means the
            // drive scan, not an earlier one, is running.
            Assert.True(Ui.WaitFor(() => scanned() || form.progressForm != null && form.progressForm.Visible && form.progressForm.lblFileName.Text.StartsWith("/")));
            // The cancel is clicked only when the progress window is still up. A scan that has
            // already finished needs no cancel.
            Ui.Run(() => { if (form.progressForm.Visible) Click(form.progressForm.Controls.Find("btnCancelScan", true)[0]); });
            // Whether finished or cancelled, the drive must end up as a top node. The longer wait
            // allows for a slow drive.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Cast<TreeNode>().Any(n => n.Name == "/"), 20000));
            Ui.Run(() =>
            {
                // The drive just scanned becomes the form's selected path.
                Assert.Equal("/", form.selectedPath);
                Assert.True(form.Enabled);
            });
            CloseAll(form);
        }

        [Fact]
        public void A_running_scan_goes_to_the_tray_comes_back_and_is_cancelled()
        {
            // Clears any earlier cancel, as StartOn does, so this scan of "/" runs long enough to
            // be sent to the tray.
            ScanControl.IsEnabled = false;
            DAPForm form = Ui.Run(() => new DAPForm("/"));
            Assert.True(Ui.WaitFor(() => form.progressForm != null && form.progressForm.Visible));
            // The minimize button of the progress window hides the main window and sets
            // minimizedToTray.
            Ui.Run(() => Click(form.progressForm.btn_minimized));
            Assert.True(Ui.WaitFor(() => form.minimizedToTray && !form.Visible, 5000));
            // Invokes the handler that brings the window back from the tray, with a null sender.
            Ui.Run(() => typeof(DAPForm).GetMethod("OnLaunchAndRefreshEvent", Any).Invoke(form, new object[] { null, EventArgs.Empty }));
            Assert.True(Ui.Run(() => form.Visible && form.WindowState == FormWindowState.Normal));
            // Returning from the tray does not end the scan, which is still running here.
            Assert.False(cGlobalSettings.bScanComplete);
            Ui.Run(() => Click(form.progressForm.Controls.Find("btnCancelScan", true)[0]));
            // A cancelled scan still finishes and leaves one top node for "/".
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count == 1, 20000));
            // The main window takes input again once the progress window has been hidden.
            Assert.True(Ui.Run(() => form.Enabled && !form.progressForm.Visible));
            CloseAll(form);
        }

        [Fact]
        public void Rescan_reads_the_folder_again_and_a_new_search_adds_the_next_folder()
        {
            string root = MakeFolder();
            string next = MakeFolder();
            DAPForm form = StartOn(root);
            // Adds a sixth file after the first scan, so only a fresh read can count it.
            File.WriteAllBytes(Path.Combine(root, "new.txt"), new byte[10]);
            // TitleBtn rescans the selected root without a dialog, so no Begin is needed.
            Ui.Run(() => Click(Get<Control>(form, "TitleBtn")));
            // After the rescan there is still one top node, now with 6 files, so it was refreshed
            // and not added.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count == 1
                && ((FolderInfo)form.treeView1.Nodes[0].Tag).noOfFiles == 6));

            Task open = Begin(() => Click(form.StartSearchButton));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<frmStartSearch>().Any(f => f.Visible)));
            Ui.Run(() =>
            {
                frmStartSearch dialog = Application.OpenForms.OfType<frmStartSearch>().First();
                dialog.searchPathComboBox.Text = next;
                Click(dialog.Controls.Find("btnBrowse", true)[0]);
            });
            Assert.True(open.Wait(10000));
            // The second folder is added beside the first and selected, giving two top nodes.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count == 2 && form.treeView1.SelectedNode != null
                && form.treeView1.SelectedNode.Name == next + "/"));
            Assert.True(Ui.Run(() => form.Enabled));
            CloseAll(form);
        }

        [Fact]
        public void Selecting_a_folder_refreshes_the_overview_and_the_tree_toolbar_relabels_sorts_goes_up_and_removes()
        {
            string root = MakeFolder();
            DAPForm form = StartOn(root);
            Ui.Run(() =>
            {
                TreeNode top = form.treeView1.Nodes[0];
                TreeNode a = top.Nodes[0];
                form.treeView1.SelectedNode = a;
                // Folder a holds big.bin and b/x.txt, so its overview counts 2 files and lists 2
                // of the largest files.
                Assert.Equal(2L, OtherRow(form)["Count"]);
                Assert.Equal(2, form.OverviewFilesGrid.Rows.Count);
                // back to a folder already shown: its own figures, not the last folder's
                form.treeView1.SelectedNode = top;
                // The root again counts all five files.
                Assert.Equal(5L, OtherRow(form)["Count"]);
                Assert.Equal(5, form.OverviewFilesGrid.Rows.Count);

                // ToolButton05 labels each node as "count | name". Folder a shows 2.
                Click(Get<Control>(form, "ToolButton05")); // file count
                Assert.EndsWith("| a", a.Text);
                Assert.Equal("2", a.Text.Split('|')[0].Trim());
                Click(Get<Control>(form, "ToolButton04")); // percent of parent
                // 100000 * 100 / 125007 is 79.9955…, which Math.Round to two places makes 80, so
                // the label reads "80 %".
                Assert.Equal(Math.Round(100000.0 * 100 / 125007, 2) + " %", a.Text.Split('|')[0].Trim());
                Click(Get<Control>(form, "ToolButton03")); // plain name
                Assert.Equal("a", a.Text);
                // Tab 2 shows fileTypesGrid, and tab 0 is selected again for the overview checks
                // that follow.
                form.FileTypesTabControl.SelectedIndex = 2;
                Assert.True(Get<Control>(form, "fileTypesGrid").Visible);
                form.FileTypesTabControl.SelectedIndex = 0;

                ((FolderInfo)top.Nodes[1].Tag).displayName = "0c"; // c sorts before a by name only
                // ToolButton09 sorts by name, so "0c" comes before "a".
                Click(Get<Control>(form, "ToolButton09"));
                Assert.Equal(new[] { "0c", "a" }, top.Nodes.Cast<TreeNode>().Select(n => ((FolderInfo)n.Tag).displayName));
                // ToolButton08 sorts by size again, so a (100003 bytes) comes before 0c (25000).
                Click(Get<Control>(form, "ToolButton08"));
                Assert.Equal(new[] { "a", "0c" }, top.Nodes.Cast<TreeNode>().Select(n => ((FolderInfo)n.Tag).displayName));

                form.treeView1.SelectedNode = top.Nodes[0];
                // LicenseBtn moves the selection from a child to its parent.
                Click(Get<Control>(form, "LicenseBtn")); // up one folder
                Assert.Same(top, form.treeView1.SelectedNode);

                // Removing the only top node empties the tree, which shows the empty screen and
                // collapses the right panel.
                Get<ToolStripItem>(form, "folderSendToItem").PerformClick(); // remove from the list
                Assert.Empty(form.treeView1.Nodes);
                Assert.True(Get<Control>(form, "EmptyScreenPanel").Visible);
                Assert.True(Get<SplitContainer>(form, "MainSplitContainer").Panel2Collapsed);
            });
            CloseAll(form);
        }

        [Fact]
        public void Overview_shows_the_categories_the_pie_from_their_percents_the_largest_files_and_opens_a_category()
        {
            DAPForm form = StartOn(MakeFolder());
            Ui.Run(() =>
            {
                DataTable legend = (DataTable)form.OverviewLegendGrid.DataSource;
                // The legend has seven rows. All sample files fall in the last one, which
                // therefore holds 100% and all 125007 bytes.
                Assert.Equal(7, legend.Rows.Count);
                Assert.Equal("100%", OtherRow(form)["Percent"]);
                Assert.Equal(125007L, OtherRow(form)["Size"]);
                // The pie takes the legend percents in row order, so only its last slice is
                // non-zero.
                Assert.Equal(new decimal[] { 0, 0, 0, 0, 0, 0, 100 }, form.m_panelDrawing.Values);
                Assert.False(Get<Control>(form, "picBoxEmptyPieChart").Visible);
                DataTable top = (DataTable)form.OverviewFilesGrid.DataSource;
                // The largest files are listed in descending size: 100000, 20000, 5000, 4, 3.
                Assert.Equal(new[] { "big.bin", "song.mp3", "pic.jpg", "doc.docx", "x.txt" },
                    top.Rows.Cast<DataRow>().Select(r => (string)r["JalraNo_FonTcleaner_XXL_Provider_Test_File"]));
            });
            // A double-click on the last legend row opens a modal FileViewerForm, so it runs
            // through Begin.
            Task open = Begin(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", Any)
                .Invoke(form.OverviewLegendGrid, new object[] { new DataGridViewCellEventArgs(0, 6) }));
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<FileViewerForm>().Any(f => f.Visible)));
            Ui.Run(() =>
            {
                FileViewerForm viewer = Application.OpenForms.OfType<FileViewerForm>().First();
                // The viewer lists the five files of that category. Closing it lets the open task
                // finish.
                Assert.Equal(5, ((DataTable)viewer.FileViewerGrid.DataSource).Rows.Count);
                viewer.Close();
            });
            Assert.True(open.Wait(10000));
            CloseAll(form);
        }

        [Fact]
        public void Size_unit_menu_rewrites_the_overview_sizes_and_rows_are_selected_and_deselected()
        {
            DAPForm form = StartOn(MakeFolder());
            // DiskRptDisplayUnit is static and the menu items change it, so it is saved here and
            // restored in finally.
            string before = DiskDriveDetails.DiskRptDisplayUnit;
            try
            {
                Ui.Run(() =>
                {
                    form.FileTypesTabControl.SelectedIndex = 0;
                    DiskDriveDetails details = new DiskDriveDetails();
                    Get<ToolStripMenuItem>(form, "FileExplorerMenuItem").PerformClick(); // MB
                    // Both the legend size and the first largest-file size must match the
                    // converter's MB text for the same byte count.
                    Assert.Equal(details.convertFileSizeToDesiredUnit(125007, "MB"), OtherRow(form)["SizeString"]);
                    Assert.Equal(details.convertFileSizeToDesiredUnit(100000, "MB"), ((DataTable)form.OverviewFilesGrid.DataSource).Rows[0]["JalraNo_DriveDetails_Size"]);
                    // automatic, the settings unit and the two units named by hidden strings (which read as automatic here)
                    foreach (string item in new[] { "FileMenuItem", "AttributesMenuItem", "BoldViewMenuItem", "FileDateMenuItem" })
                    {
                        // The cell is blanked before each click, so a value left by the previous
                        // item cannot pass the check.
                        OtherRow(form)["SizeString"] = "";
                        Get<ToolStripMenuItem>(form, item).PerformClick();
                        // Each of these four items is expected to give the same text as an empty
                        // unit, which the converter treats as automatic.
                        Assert.Equal(details.convertFileSizeToDesiredUnit(125007, ""), OtherRow(form)["SizeString"]);
                    }

                    form.FileTypesTabControl.SelectedIndex = 1;
                    DataGridView explorer = Get<DataGridView>(form, "FileExplorerGrid");
                    // At least two rows are needed for selecting all rows to differ from selecting
                    // one.
                    Assert.True(explorer.Rows.Count > 1);
                    // StopBtn selects every row of the explorer grid, and FirstPageBtn clears the
                    // selection.
                    Click(Get<Control>(form, "StopBtn"));
                    Assert.Equal(explorer.Rows.Count, explorer.SelectedRows.Count);
                    Click(Get<Control>(form, "FirstPageBtn"));
                    Assert.Empty(explorer.SelectedRows);
                });
            }
            finally
            {
                DiskDriveDetails.DiskRptDisplayUnit = before;
            }
            CloseAll(form);
        }

        [Fact]
        public void Size_unit_menu_rewrites_the_sizes_of_tabs_1_to_9_from_the_raw_bytes_their_builders_write()
        {
            DAPForm form = StartOn(MakeFolder());
            // GetString looks up column names for the file date grid, which are given by number
            // instead of as literals.
            Func<int, string> hidden = StringTable.StringLookup.GetString;
            // per tab: its grid, then each raw byte column followed by its shown column
            string[][] tabs = {
                new[] { "FileExplorerGrid", "SIZE_BYTES", "FileSize", "RawAllocated", "Allocated" },
                new[] { "fileTypesGrid", "SIZE_BYTES", "FileSize", "RawAllocated", "Allocated" },
                new[] { "attributesGrid", "SIZE_BYTES", "FileSize", "RawAllocated", "Allocated" },
                new[] { "FileSizeGrid", "SIZE_BYTES", "FileSize", "RawAllocated", "Allocated" },
                new[] { "FileDateGrid", hidden(40306), hidden(11798), hidden(40332), hidden(52812) },
                new[] { "FileTimeGrid", "Size_2", "Size", "SizeOnDisk_2", "SizeOnDisk" },
                new[] { "FileOwnershipGrid", "Size_2", "SizeOnDisk", "SizeOnDisk_2", "Size" },
                new[] { "CustomTypesSummaryGrid", "FileSizeRaw", "FileSize", "FileSizeOnDiskRaw", "FileSizeOnDisk" },
                new[] { "FoldersSubFoldersGrid", "FSLB", "FSL", "FSODB", "FSOD" } };
            string before = DiskDriveDetails.DiskRptDisplayUnit, settingsUnit = Activation.RegistrySettings.GetDiskReportUnit();
            // KB is stored as the settings unit so the settings item gives a unit of its own,
            // distinct from MB and automatic.
            Activation.RegistrySettings.SetDiskReportUnit("KB");
            try
            {
                Ui.Run(() =>
                {
                    DiskDriveDetails details = new DiskDriveDetails();
                    for (int tab = 1; tab <= 9; tab++)
                    {
                        string[] t = tabs[tab - 1];
                        // Selecting a tab makes its builder fill the grid, so the table is read
                        // only after the switch.
                        form.FileTypesTabControl.SelectedIndex = tab;
                        DataTable table = (DataTable)Get<DataGridView>(form, t[0]).DataSource;
                        foreach (string item in new[] { "FileExplorerMenuItem", "FileMenuItem", "FileDateMenuItem", "AttributesMenuItem" }) // MB, automatic, a hidden unit, the settings unit (KB)
                        {
                            // Both shown columns are blanked first, so only a rewrite by the
                            // clicked item can fill them again.
                            foreach (DataRow row in table.Rows) row[t[2]] = row[t[4]] = "";
                            Get<ToolStripMenuItem>(form, item).PerformClick();
                            // i takes 1 and 3, pairing each raw byte column with the shown column
                            // after it. The shown text must equal the converter's text for the
                            // unit the click left in DiskRptDisplayUnit.
                            foreach (DataRow row in table.Rows)
                                for (int i = 1; i < 5; i += 2)
                                    Assert.Equal(details.convertFileSizeToDesiredUnit(Convert.ToInt64(row[t[i]]), DiskDriveDetails.DiskRptDisplayUnit), row[t[i + 1]]);
                        }
                    }
                });
            }
            finally
            {
                // Both the static unit and the stored settings unit go back to their earlier
                // values, even when an assertion fails.
                DiskDriveDetails.DiskRptDisplayUnit = before;
                Activation.RegistrySettings.SetDiskReportUnit(settingsUnit);
            }
            // Each click queued a usage pixel. Under Mono a burst of HttpWebRequests holds the pool's
            // threads for many seconds, so the next test's pool work would wait: let the queue drain.
            Ui.WaitForThreadPool();
            CloseAll(form);
        }
    }
}
