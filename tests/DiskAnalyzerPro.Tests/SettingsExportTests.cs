/*
 * Drives the main window's export, save and load, settings and language features end to end. Each
 * test builds a small scan folder, starts the main window on it and waits for the first scan to
 * finish. It then calls private handlers by reflection and answers the modal dialogs they open,
 * from a second thread. Handlers that block in a modal dialog start through Begin, so the test
 * thread stays free to find that dialog in Application.OpenForms and fill it in. Registry values
 * the tests change are captured by SettingsRestore or LanguageKeysRestore and written back on
 * dispose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Activation;
using DAPLibrary;
using DiskAnalyzerPro;
using DiskAnalyzerPro.Forms;
using Microsoft.Win32;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// Export of a report tab, saving and loading an analysis, the settings dialog and the
    /// language choice, each started from the main window as the program starts it.
    /// </summary>
    public class SettingsExportTests
    {
        /// <summary>
        /// Covers instance and static members of any visibility, so Call and Field can reach
        /// private handlers and controls; Field adds DeclaredOnly so it can walk base types itself.
        /// </summary>
        private const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Registry value names under the program's common root key that the settings tests may
        /// change. SettingsRestore snapshots exactly these and DeleteSettings clears exactly these,
        /// so a setting left out here would carry over from one test to the next.
        /// </summary>
        private static readonly string[] SettingNames =
        {
            "DiskReportUnit", "DiskReportSummaryUnit", "FolderTreeUnit", "DecimalPlaces", "ExcludedPaths", "ExcludedFiles",
            "BigSizeFilesFilter", "OldFilesFilter", "FEVisibleColumns", "FVVisibleColumns", "FSFVisibleColumns",
            "CsvSeparator", "ExportDefaultPath", "ShowGettingStartedGuide"
        };

        #region Export

        /// <summary>
        /// Exports the first report tab through the real save dialog, choosing the format by the
        /// dialog's one-based filter index: 1 gives CSV, 2 gives HTML and 3 gives XML, as the
        /// checks below read them back.
        /// </summary>
        [Fact]
        public void ExportClick_WritesTheCurrentTabAsCsvHtmlAndXml()
        {
            string dir = NewScanFolder("export");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    // Stored before exporting, so the first CSV field is followed by ';', which
                    // the StartsWith check below relies on.
                    RegistrySettings.SetCsvSeparator(";");
                    // Selecting tab 0 makes every export below write the same tab.
                    Ui.Run(() => form.FileTypesTabControl.SelectedIndex = 0);

                    // Outputs go to the '-out' sibling folder that NewScanFolder empties, so a
                    // file left by an earlier run cannot satisfy the checks.
                    string csv = Path.Combine(dir + "-out", "report.csv");
                    string html = Path.Combine(dir + "-out", "report.html");
                    string xml1 = Path.Combine(dir + "-out", "report1.xml");
                    string xml2 = Path.Combine(dir + "-out", "report2.xml");
                    Export(form, csv, 1);
                    Export(form, html, 2);
                    Export(form, xml1, 3);
                    // The same tab a second time: its table must have been let go by the first.
                    Export(form, xml2, 3);

                    // The CSV must begin with the token and the configured separator, and must
                    // list the 300000-byte file made by NewScanFolder.
                    string csvText = File.ReadAllText(csv);
                    Assert.StartsWith("CSV_Token;", csvText);
                    Assert.Contains("big.dat", csvText);
                    string htmlText = File.ReadAllText(html);
                    Assert.Contains("<table", htmlText);
                    Assert.Contains("big.dat", htmlText);
                    // Both XML exports are parsed back into a DataSet; finding big.dat in any cell
                    // of the first table shows that the repeated export wrote the same data.
                    foreach (string xml in new[] { xml1, xml2 })
                    {
                        DataSet read = new DataSet();
                        read.ReadXml(xml);
                        Assert.Contains(read.Tables[0].Rows.Cast<DataRow>(), r => r.ItemArray.Any(v => v.ToString() == "big.dat"));
                    }
                }
                finally
                {
                    // Closing inside the using block ends the window before SettingsRestore
                    // rewrites the registry and reloads the settings.
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Starts the handler without waiting, because it blocks in a modal save dialog;
        /// AnswerFileDialog fills that dialog in, and the 15-second Join fails the test if the
        /// export never returns.
        /// </summary>
        private static void Export(DAPForm form, string file, int filterIndex)
        {
            Thread click = Begin(() => Call(form, "OnExportClick", null, EventArgs.Empty));
            AnswerFileDialog(file, filterIndex);
            Assert.True(click.Join(15000));
        }

        #endregion

        #region Save and load an analysis

        /// <summary>
        /// Saves over a file written beforehand so the overwrite prompt appears. It then loads the
        /// file into a second tree root, compares that root with the scan, and checks that a later
        /// scan still runs.
        /// </summary>
        [Fact]
        public void SaveAnalysisOverAnExistingFile_LoadItBack_AndScanAgain()
        {
            string dir = NewScanFolder("save");
            DAPForm form = StartMainWindow(dir);
            try
            {
                // Root of the first scan, kept for comparison with the tree loaded from the file.
                FolderInfo scanned = Ui.Run(() => (FolderInfo)form.treeView1.Nodes[0].Tag);
                // The name ends as the program's load check wants it.
                string file = Path.Combine(dir + "-out", "analysis." + StringTable.StringLookup.GetString(92878));
                // A file that already exists makes the save dialog ask before replacing it; that
                // question is answered Yes below.
                File.WriteAllText(file, "an older file");

                // ExportTreeClick does the save; its dialog is answered with the second file-type
                // filter.
                Thread save = Begin(() => Call(form, "ExportTreeClick", null, EventArgs.Empty));
                AnswerFileDialog(file, 2);
                // The dialog asks before replacing the file, then the program confirms the save.
                Assert.NotNull(AnswerMessageBox(DialogResult.Yes));
                // Remaining message boxes are answered OK until the save thread ends. Exactly one
                // is expected, and its text must start with the saved-at-path resource string.
                List<string> messages = AnswerMessageBoxesUntilDone(save);
                Assert.Single(messages);
                Assert.StartsWith(cResourceManager.LoadString("DAP_FORM_SAVED_ANALYSIS_AT_PATH"), messages[0]);
                // The file now holds the serialized folder list in place of the placeholder text.
                Assert.Contains("<FolderInfoSerializableList", File.ReadAllText(file));

                // Filter index 0 leaves the load dialog's file type as it opened.
                Thread load = Begin(() => Call(form, "OpenTreeFile", null, EventArgs.Empty));
                AnswerFileDialog(file, 0);
                Assert.True(load.Join(15000), "load dialog");
                // Loading adds a second root node beside the scanned one rather than replacing it,
                // so the loaded root is Nodes[1].
                Assert.True(Ui.WaitFor(() => form.treeView1.Nodes.Count == 2, 15000), "loaded tree");
                // The wait screen shown while loading goes away.
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<WaitScreen>().Any(f => f.Visible), 10000), "wait screen");
                FolderInfo loaded = Ui.Run(() => (FolderInfo)form.treeView1.Nodes[1].Tag);
                // The name, the total size and the count of child folders must survive the round
                // trip.
                Assert.Equal(scanned.name, loaded.name);
                Assert.Equal(scanned.sizeInBytes, loaded.sizeInBytes);
                Assert.Equal(scanned.foldersInfo.Count, loaded.foldersInfo.Count);
                // The loaded root's explorer tab lists its files with their sizes.
                Ui.Run(() => { form.treeView1.SelectedNode = form.treeView1.Nodes[1]; form.FileTypesTabControl.SelectedIndex = 0; form.FileTypesTabControl.SelectedIndex = 1; });
                // Tab 0 and then tab 1 make the explorer tab reload for the newly selected node.
                // Rows fill asynchronously, so this polls until big.dat shows the 300000 bytes
                // that NewScanFolder wrote.
                Assert.True(Ui.WaitFor(() => form.FileExplorerGrid.Rows.Cast<DataGridViewRow>()
                    .Any(r => Convert.ToString(r.Cells["Name"].Value) == "big.dat" && Convert.ToInt64(r.Cells["Size"].Value) == 300000), 10000), "loaded files");

                // The next scan runs after the load.
                File.WriteAllText(Path.Combine(dir, "later.txt"), new string('x', 1000));
                // Setting the selected path and calling the start handler stands in for the folder
                // browser and the start button.
                Ui.Run(() => { form.folderBrowserSelectedPath = dir; form.startButtonClick(); });
                // The new root is recognised by its size: the scanned size plus the 1000 bytes of
                // later.txt, for example 300005 + 1000 = 301005.
                Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Cast<TreeNode>()
                    .Any(n => ((FolderInfo)n.Tag).sizeInBytes == scanned.sizeInBytes + 1000), 15000), "next scan");
            }
            finally
            {
                Close(form);
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Changes one control on each settings tab and presses OK. It then checks the registry,
        /// the DiskDriveDetails statics that the reports read, and the explorer grid itself.
        /// </summary>
        [Fact]
        public void SettingsOk_StoresEachTab_AndTheProgramUsesIt()
        {
            string dir = NewScanFolder("settings-ok");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    frmSettings settings = OpenSettings(form);
                    Ui.Run(() =>
                    {
                        // Unticks the second file-info item; the stored column string then begins
                        // '1 0 1 ', one digit and a space per item.
                        Field<CheckedListBox>(settings, "clbFileInfo").SetItemChecked(1, false);
                        // The entry picked here by its resource text is expected to be stored as
                        // 'KB', as asserted below.
                        Field<ComboBox>(settings, "cmbDiskReportUnit").SelectedItem = cResourceManager.LoadString("strYesNo_DoNotUpdate");
                        Field<NumericUpDown>(settings, "nudDecimalPlaces").Value = 4;
                        Field<NumericUpDown>(settings, "nudBigFileSize").Value = 5;
                        // Mode index 1, age 3 and period index 0 together form the stored
                        // old-files filter: the 'more than' text, the age and the days text, as
                        // oldFiles builds it below.
                        Field<ComboBox>(settings, "cmbOldFilesMode").SelectedIndex = 1;
                        Field<NumericUpDown>(settings, "nudOldFilesAge").Value = 3;
                        Field<ComboBox>(settings, "cmbOldFilesPeriod").SelectedIndex = 0;
                        Field<CheckBox>(settings, "chkShowGettingStartedGuide").Checked = false;
                        // btnOk_Click runs directly on the UI thread; the dialog hides itself,
                        // which the next wait detects.
                        Call(settings, "btnOk_Click", null, EventArgs.Empty);
                    });
                    Assert.True(Ui.WaitFor(() => !settings.Visible, 10000));

                    Assert.StartsWith("1 0 1 ", RegistrySettings.GetFEVisibleColumns());
                    Assert.Equal("KB", RegistrySettings.GetDiskReportUnit());
                    Assert.Equal(4, RegistrySettings.GetDecimalPlaces());
                    Assert.Equal(0, RegistrySettings.GetShowGettingStartedGuide());
                    string oldFiles = cResourceManager.LoadString("btnMoreThan") + " 3 " + cResourceManager.LoadString("strDays");
                    Assert.Equal(oldFiles, RegistrySettings.GetOldFilesFilter());
                    // What the reports read.
                    Assert.Equal("KB", DiskDriveDetails.DiskRptDisplayUnit);
                    Assert.Equal(4, DiskDriveDetails.DecimalPlaces);
                    Assert.Equal(oldFiles, DiskDriveDetails.OldFilesFilterValue);
                    // Only the leading number of the big-file filter is checked; what follows the
                    // 5 is not asserted.
                    Assert.StartsWith("5 ", DiskDriveDetails.BigFileSizeFilterValue);

                    // The file explorer tab hides the unchecked column.
                    Ui.Run(() => form.FileTypesTabControl.SelectedIndex = 1);
                    // Waits until the grid is bound and shows its headers before column visibility
                    // is read.
                    Assert.True(Ui.WaitFor(() => form.FileExplorerGrid.DataSource != null && form.FileExplorerGrid.ColumnHeadersVisible, 10000));
                    // Column 1 matches the unticked second item, and column 0 stays shown.
                    Assert.False(Ui.Run(() => form.FileExplorerGrid.Columns[1].Visible));
                    Assert.True(Ui.Run(() => form.FileExplorerGrid.Columns[0].Visible));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Unticks items 3, 5 and 7 in one pass and checks that exactly those explorer columns are
        /// hidden, then ticks every item and expects no hidden column.
        /// </summary>
        [Fact]
        public void VisibleColumnsUnticked_HideExactlyTheirExplorerColumns_AndTickedShowThemAgain()
        {
            string dir = NewScanFolder("columns");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    // Last Modified, Size and Files: the explorer's modified, size and file-count columns.
                    Assert.Equal(new[] { "Modified", "FileSize", "No of Files" }, HiddenExplorerColumns(form, 3, 5, 7));
                    // Called with no indexes, every item is ticked again.
                    Assert.Empty(HiddenExplorerColumns(form));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>Settings with only the given file columns unticked, OK, then the explorer tab's hidden columns.</summary>
        private static string[] HiddenExplorerColumns(DAPForm form, params int[] unticked)
        {
            // Each call reopens the dialog through the title-bar link, so the settings are read
            // fresh every time.
            frmSettings settings = OpenSettings(form);
            Ui.Run(() =>
            {
                CheckedListBox list = Field<CheckedListBox>(settings, "clbFileInfo");
                // Every item is set, not only the unticked ones, so ticks left by an earlier call
                // do not carry over.
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, !unticked.Contains(i));
                Call(settings, "btnOk_Click", null, EventArgs.Empty);
                // Switching to tab 0 and then tab 1 makes the explorer tab rebuild its grid with
                // the new column settings.
                form.FileTypesTabControl.SelectedIndex = 0;
                form.FileTypesTabControl.SelectedIndex = 1;
            });
            Assert.True(Ui.WaitFor(() => !settings.Visible && form.FileExplorerGrid.ColumnHeadersVisible, 10000));
            // Only the first 11 columns are checked. Each hidden column is named by its
            // DataPropertyName, so the result lists bound field names in column order.
            return Ui.Run(() => form.FileExplorerGrid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Index < 11 && !c.Visible).Select(c => c.DataPropertyName).ToArray());
        }

        /// <summary>
        /// Excludes a folder and a file mask, then checks the stored strings, that a fresh scan
        /// leaves the folder out, and that the mask reaches the scan's static value.
        /// </summary>
        [Fact]
        public void ExcludedFolderAndFileMask_AreSkippedByTheNextScan()
        {
            string dir = NewScanFolder("exclude");
            Directory.CreateDirectory(Path.Combine(dir, "skip"));
            File.WriteAllText(Path.Combine(dir, "skip", "inside.txt"), "skipped");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    // The first scan, made before any exclusion, still has the skip folder, so its
                    // later absence comes from the setting.
                    Assert.Contains(RootFolder(form).foldersInfo, f => f.name.EndsWith("skip"));
                    frmSettings settings = OpenSettings(form);
                    Ui.Run(() =>
                    {
                        // The folder the folder dialog would give.
                        Field<ListBox>(settings, "lstExcludedFolders").Items.Add(Path.Combine(dir, "skip"));
                        // The mask goes through the Add handler, just as a typed entry does.
                        Field<TextBox>(settings, "txtExcludedFile").Text = "*.log";
                        Call(settings, "btnExcludedFilesAdd_Click", null, EventArgs.Empty);
                        Call(settings, "btnOk_Click", null, EventArgs.Empty);
                    });
                    Assert.True(Ui.WaitFor(() => !settings.Visible, 10000));
                    // Each stored list entry is followed by ';', even when there is only one.
                    Assert.Equal(Path.Combine(dir, "skip") + ";", RegistrySettings.GetExcludedPaths());
                    Assert.Equal("*.log;", RegistrySettings.GetExcludedFiles());

                    Ui.Run(() => { form.folderBrowserSelectedPath = dir; form.startButtonClick(); });
                    FolderInfo root = null;
                    // The new scan's root is the first tree node with no 'skip' child; the earlier
                    // root still has one, so it is passed over.
                    Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && (root = form.treeView1.Nodes.Cast<TreeNode>()
                        .Select(n => (FolderInfo)n.Tag).FirstOrDefault(f => !f.foldersInfo.Any(s => s.name.EndsWith("skip")))) != null, 15000), "next scan");
                    // Files outside the excluded folder are still listed.
                    Assert.Contains(root.filesInfo, f => f.Name == "big.dat");
                    // The scan is handed the mask (its matching rules are hidden strings here).
                    Assert.Equal("*.log;", DiskDriveDetails.Exfiles);
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Saves an analysis before any exclusion, then excludes a folder with no mask and loads
        /// the saved file again.
        /// </summary>
        [Fact]
        public void AnExcludedFolderWithNoFileMask_IsLeftOutOfTheReportsOfALoadedAnalysis()
        {
            string dir = NewScanFolder("exclude-folder");
            Directory.CreateDirectory(Path.Combine(dir, "skip"));
            File.WriteAllText(Path.Combine(dir, "skip", "inside.txt"), "skipped");
            // Same extension as in the save test, so the load check accepts the file.
            string file = Path.Combine(dir + "-out", "analysis." + StringTable.StringLookup.GetString(92878));
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    Thread save = Begin(() => Call(form, "ExportTreeClick", null, EventArgs.Empty));
                    AnswerFileDialog(file, 2);
                    // Answers the save confirmation; the file is new, so no overwrite question
                    // comes first.
                    AnswerMessageBoxesUntilDone(save);
                    frmSettings settings = OpenSettings(form);
                    Ui.Run(() =>
                    {
                        Field<ListBox>(settings, "lstExcludedFolders").Items.Add(Path.Combine(dir, "skip"));
                        Call(settings, "btnOk_Click", null, EventArgs.Empty);
                    });
                    Assert.True(Ui.WaitFor(() => !settings.Visible, 10000));
                    // With no mask added, the stored file mask is empty.
                    Assert.Equal("", RegistrySettings.GetExcludedFiles());

                    // The analysis saved before the folder was excluded is the first report of a
                    // process: its report tabs leave the excluded folder's files out.
                    DiskDriveDetails.ExPathsFunctionExecuted = false;
                    // The load blocks in its open dialog, so it starts through Begin and is
                    // answered with filter index 0.
                    Thread load = Begin(() => Call(form, "OpenTreeFile", null, EventArgs.Empty));
                    AnswerFileDialog(file, 0);
                    Assert.True(load.Join(15000), "load dialog");
                    Assert.True(Ui.WaitFor(() => form.treeView1.Nodes.Count == 2, 15000), "loaded tree");
                    // Tab 2 is selected for the loaded root; the file list is then read from the
                    // form's own DiskDriveDetails instance.
                    Ui.Run(() => { form.treeView1.SelectedNode = form.treeView1.Nodes[1]; form.FileTypesTabControl.SelectedIndex = 2; });
                    List<FileInfo> files = Ui.Run(() => Field<DiskDriveDetails>(form, "diskDriveDetails").AllFilesInfo);
                    // small.txt in sub is kept, while inside.txt in the excluded folder is
                    // dropped.
                    Assert.Contains(files, f => f.Name == "small.txt");
                    Assert.DoesNotContain(files, f => f.Name == "inside.txt");
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Stores values that differ from the defaults and opens the settings to see them loaded.
        /// It then presses Defaults and expects the registry, DiskDriveDetails and the dialog's
        /// list to return to the values listed below.
        /// </summary>
        [Fact]
        public void SettingsDefaults_RestoresTheStoredValues()
        {
            string dir = NewScanFolder("defaults");
            using (new SettingsRestore())
            {
                RegistrySettings.SetDecimalPlaces(5);
                RegistrySettings.SetExcludedPaths("/tmp/nowhere;");
                RegistrySettings.SetExcludedFiles("*.tmp;");
                RegistrySettings.SetShowGettingStartedGuide(0);
                RegistrySettings.SetFEVisibleColumns("1 0 0 ");
                DAPForm form = StartMainWindow(dir);
                try
                {
                    frmSettings settings = OpenSettings(form);
                    // One listed excluded folder shows that the dialog read the stored paths
                    // before the reset.
                    Assert.Equal(1, Ui.Run(() => Field<ListBox>(settings, "lstExcludedFolders").Items.Count));
                    // The Defaults handler also hides the dialog, which the wait checks.
                    Ui.Run(() => Call(settings, "btnDefault_Click", null, EventArgs.Empty));
                    Assert.True(Ui.WaitFor(() => !settings.Visible, 10000));

                    Assert.Equal(2, RegistrySettings.GetDecimalPlaces());
                    Assert.Equal("", RegistrySettings.GetExcludedPaths());
                    Assert.Equal("", RegistrySettings.GetExcludedFiles());
                    Assert.Equal(1, RegistrySettings.GetShowGettingStartedGuide());
                    // The default column string has nine ticked items, '1 ' each.
                    Assert.Equal("1 1 1 1 1 1 1 1 1 ", RegistrySettings.GetFEVisibleColumns());
                    Assert.Equal(2, DiskDriveDetails.DecimalPlaces);
                    Assert.Equal("", DiskDriveDetails.ExPaths);
                    Assert.Equal(0, Ui.Run(() => Field<ListBox>(settings, "lstExcludedFolders").Items.Count));
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Tries an empty file mask and a search filter without a description; each must show its
        /// own resource message and store nothing.
        /// </summary>
        [Fact]
        public void SettingsInvalidValues_AreRefusedWithTheCodesMessage()
        {
            string dir = NewScanFolder("invalid");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    frmSettings settings = OpenSettings(form);
                    ListBox masks = Ui.Run(() => Field<ListBox>(settings, "ExludedFilesListBox"));
                    int maskCount = Ui.Run(() => masks.Items.Count);

                    // An empty file mask.
                    Thread add = Begin(() => Call(settings, "btnExcludedFilesAdd_Click", null, EventArgs.Empty));
                    // The handler blocks on its message box, so it runs through Begin; the box
                    // must show the at-least-one text, and the mask count must not change.
                    Assert.Equal(cResourceManager.LoadString("strAtleastOne"), AnswerMessageBox(DialogResult.OK));
                    Assert.True(add.Join(10000));
                    Assert.Equal(maskCount, Ui.Run(() => masks.Items.Count));

                    // A search filter without a description (File search tab of a registered copy).
                    Ui.Run(() => Field<TextBox>(settings, "txtSearchText").Text = "*.settings-test");
                    // A filter with text but no description is refused with the description
                    // message.
                    Thread update = Begin(() => Call(settings, "btnUpdate_Click", null, EventArgs.Empty));
                    Assert.Equal(cResourceManager.LoadString("strDescIsq"), AnswerMessageBox(DialogResult.OK));
                    Assert.True(update.Join(10000));
                    // The filter key may not exist at all; either way, the test pattern must not
                    // appear among its value names.
                    using (RegistryKey filters = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter"))
                    {
                        Assert.True(filters == null || !filters.GetValueNames().Contains("*.settings-test"));
                    }
                    Ui.Run(() => Field<TextBox>(settings, "txtSearchText").Text = "");
                }
                finally
                {
                    Close(form);
                }
            }
        }

        /// <summary>
        /// Builds settings forms directly, first with only a ';' separator stored and then with an
        /// old-files rule and a '|' separator. It checks that the constructor sets each control
        /// from the store.
        /// </summary>
        [Fact]
        public void SettingsDialog_LoadsEveryTabFromTheStore()
        {
            string dir = NewScanFolder("load");
            using (new SettingsRestore())
            {
                DAPForm form = StartMainWindow(dir);
                try
                {
                    // Nothing stored yet but a separator.
                    DeleteSettings();
                    // DeleteSettings has just removed every name in SettingNames, so apart from
                    // this separator the form shows its defaults.
                    RegistrySettings.SetCsvSeparator(";");
                    Ui.Run(() =>
                    {
                        frmSettings settings = new frmSettings();
                        // A stored ';' selects the first separator option; with no old-files rule,
                        // the period combo starts at index 1.
                        Assert.True(Field<RadioButton>(settings, "rdbSeparator1").Checked);
                        Assert.Equal(1, Field<ComboBox>(settings, "cmbOldFilesPeriod").SelectedIndex);
                        settings.Dispose();
                    });

                    // The second old-file rule, as OK stores it.
                    RegistrySettings.SetOldFilesFilter(cResourceManager.LoadString("btnMoreThan") + " 3 " + cResourceManager.LoadString("strDays"));
                    // A separator other than the preset ones selects the 'other' option and fills
                    // its text box.
                    RegistrySettings.SetCsvSeparator("|");
                    Ui.Run(() =>
                    {
                        frmSettings settings = new frmSettings();
                        // The stored rule is parsed back into mode 1, age 3 and period 0, the
                        // reverse of what OK builds.
                        Assert.Equal(1, Field<ComboBox>(settings, "cmbOldFilesMode").SelectedIndex);
                        Assert.Equal(3, Field<NumericUpDown>(settings, "nudOldFilesAge").Value);
                        Assert.Equal(0, Field<ComboBox>(settings, "cmbOldFilesPeriod").SelectedIndex);
                        Assert.True(Field<RadioButton>(settings, "rdbOther").Checked);
                        Assert.Equal("|", Field<TextBox>(settings, "txtOtherSeparator").Text);
                        settings.Dispose();
                    });
                }
                finally
                {
                    Close(form);
                }
            }
        }

        #endregion

        #region Language

        /// <summary>
        /// Reads the language menu items, then takes the steps a menu choice takes before the
        /// restart and the load a restarted program does, once for German and once back to English.
        /// </summary>
        [Fact]
        public void LanguageMenu_ListsTheLanguages_AndTheChoiceIsStoredForTheRestart()
        {
            string dir = NewScanFolder("language");
            DAPForm form = StartMainWindow(dir);
            // The shared scan settings object both writes the language and reads it back.
            cScanSettings scan = cGlobalSettings.oScanSettings;
            // The restore block wraps only the language writes and begins after the window has
            // started.
            using (new LanguageKeysRestore())
            {
                try
                {
                    string[] items = Ui.Run(() => Field<ContextMenuStrip>(form, "languageContextMenu").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                    Assert.Equal(new[] { "English", "Deutsch", "Japanese" }, items);

                    // What picking "Deutsch" writes before the program restarts, then what the
                    // restarted program reads.
                    cLanguageSettings german = scan.LanguageDetails.Single(l => l.DisplayName == items[1]);
                    // The code is lower-cased and the id is taken from the chosen language entry,
                    // as the menu stores them.
                    scan.LanguageCode = german.NameAbbv.ToLower();
                    scan.LanguageID = (int)german.LangIdentifier;
                    scan.SetLanguageInRegistry();
                    // Reloads the language from the registry, as at start-up.
                    Program.LoadLanguageSettings();
                    Assert.Equal("Deutsch", scan.CurrentLangSettings.DisplayName);
                    Assert.Equal(cGlobalSettings.LANG_CODE_GERMAN, scan.LanguageCode);

                    // Back to English.
                    scan.LanguageCode = "en-US";
                    // Entry 0 of the language details is English, the first menu item.
                    scan.LanguageID = (int)scan.LanguageDetails[0].LangIdentifier;
                    scan.SetLanguageInRegistry();
                    Program.LoadLanguageSettings();
                    Assert.Equal("English", scan.CurrentLangSettings.DisplayName);
                }
                finally
                {
                    Close(form);
                }
            }
            // Once the keys are restored, the language is loaded again, so later tests see the
            // settings left in place.
            Program.LoadLanguageSettings();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Recreates a fixed folder and its '-out' sibling on every call, so nothing from earlier
        /// runs remains. The scanned tree holds big.dat with 300000 zero bytes and sub/small.txt
        /// with 5 bytes.
        /// </summary>
        private static string NewScanFolder(string name)
        {
            string dir = Path.Combine("/tmp/settings-tests", name);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            if (Directory.Exists(dir + "-out"))
            {
                Directory.Delete(dir + "-out", true);
            }
            Directory.CreateDirectory(dir + "-out");
            File.WriteAllBytes(Path.Combine(dir, "big.dat"), new byte[300000]);
            File.WriteAllText(Path.Combine(dir, "sub", "small.txt"), "hello");
            return dir;
        }

        /// <summary>
        /// Creates the main window on the UI thread with the folder to scan, then waits for the
        /// global scan-complete flag and at least one tree node.
        /// </summary>
        private static DAPForm StartMainWindow(string path)
        {
            DAPForm form = Ui.Run(() => new DAPForm(path));
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0));
            return form;
        }

        /// <summary>
        /// Tree node 0 holds the scan started with the window.
        /// </summary>
        private static FolderInfo RootFolder(DAPForm form)
        {
            return Ui.Run(() => (FolderInfo)form.treeView1.Nodes[0].Tag);
        }

        /// <summary>Opens the settings dialog as the title-bar link does.</summary>
        private static frmSettings OpenSettings(DAPForm form)
        {
            // The link handler gets null sender and arguments and starts without waiting, since it
            // may block while the dialog is open; the form's settingsForm becoming visible marks
            // the dialog as open.
            Begin(() => Call(form.mainBorder, "linklblSettings_LinkClicked", null, null));
            Assert.True(Ui.WaitFor(() => form.settingsForm != null && form.settingsForm.Visible, 10000));
            return Ui.Run(() => form.settingsForm);
        }

        private static void Close(DAPForm form)
        {
            // Modal forms still open are cancelled first; setting DialogResult ends their
            // ShowDialog, so they do not hold up the main window's close.
            Ui.Run(() =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    open.DialogResult = DialogResult.Cancel;
                }
            });
            Ui.Run(() => form.Close());
        }

        /// <summary>Runs the action on the UI thread without waiting for it (it may open a modal dialog).</summary>
        private static Thread Begin(Action action)
        {
            // The thread only hands the action to Ui.Run; IsBackground stops a dialog that is
            // still blocked from keeping the test process alive.
            Thread thread = new Thread(() => Ui.Run(action));
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Looks the method up by name on the runtime type; the arguments must match the
            // handler's parameters for Invoke to succeed.
            return target.GetType().GetMethod(method, AnyMember).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            // GetField with DeclaredOnly sees the fields of one type only, so the loop climbs the
            // base types until the name is found; a name found nowhere throws
            // MissingFieldException.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, AnyMember | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private static Form WaitForModal(Func<Form, bool> match)
        {
            Form found = null;
            // Polls for up to 10 seconds for a visible open form that passes the match; the
            // assignment inside the lambda keeps the form it found.
            Assert.True(Ui.WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f))) != null, 10000));
            return found;
        }

        /// <summary>Fills in the open file dialog as a user would and presses its Open/Save button.</summary>
        private static void AnswerFileDialog(string fileName, int filterIndex)
        {
            // The dialog's window and the dialog object are separate: the window's owner field
            // leads to the object that holds the file-type combo, the name combo and the button.
            Form dialogForm = WaitForModal(f => f.GetType().Name == "DialogForm");
            Button accept = Ui.Run(() =>
            {
                object dialog = Field<object>(dialogForm, "owner");
                // filterIndex is one-based and the combo is zero-based, hence the minus one; 0
                // keeps the current type.
                if (filterIndex > 0)
                {
                    Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
                return Field<Button>(dialog, "openSaveButton");
            });
            // The click runs on another thread, because saving over an existing file opens a
            // message box from inside the click.
            Begin(accept.PerformClick);
        }

        /// <summary>Answers the next message box and gives its text.</summary>
        private static string AnswerMessageBox(DialogResult answer)
        {
            Form box = WaitForModal(f => f.GetType().Name == "MessageBoxForm");
            return Ui.Run(() =>
            {
                // The text is read before the result is set, since setting DialogResult closes the
                // modal box.
                string text = Field<string>(box, "msgbox_text");
                box.DialogResult = answer;
                return text;
            });
        }

        /// <summary>
        /// Polls every 200 ms. Each visible message box is answered OK and its text kept, and a
        /// fifth box fails the test so that a run of boxes cannot go on forever.
        /// </summary>
        private static List<string> AnswerMessageBoxesUntilDone(Thread thread)
        {
            List<string> texts = new List<string>();
            while (!thread.Join(200))
            {
                Form box = Ui.Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm"));
                if (box != null)
                {
                    texts.Add(AnswerMessageBox(DialogResult.OK));
                }
                Assert.True(texts.Count < 5);
            }
            return texts;
        }

        private static void DeleteSettings()
        {
            // CreateSubKey opens the key, creating it if it is absent, so the loop always has a
            // key to read.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive))
            {
                // Only values that exist are deleted, since DeleteValue throws for a missing name.
                foreach (string name in SettingNames.Where(n => key.GetValue(n) != null))
                {
                    key.DeleteValue(name);
                }
            }
        }

        /// <summary>Puts the settings values back as they were before the test.</summary>
        private sealed class SettingsRestore : IDisposable
        {
            /// <summary>
            /// The value of each setting name before the test; null marks a value that did not
            /// exist.
            /// </summary>
            private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

            public SettingsRestore()
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive))
                {
                    foreach (string name in SettingNames)
                    {
                        // GetValue gives null for a missing name, which Dispose turns into a
                        // delete.
                        saved[name] = key.GetValue(name);
                    }
                }
            }

            public void Dispose()
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive))
                {
                    foreach (KeyValuePair<string, object> value in saved)
                    {
                        if (value.Value == null)
                        {
                            if (key.GetValue(value.Key) != null)
                            {
                                key.DeleteValue(value.Key);
                            }
                        }
                        else
                        {
                            // The saved object is written back under its original name.
                            key.SetValue(value.Key, value.Value);
                        }
                    }
                }
                // Reloads the program's static settings from the restored registry so that
                // DiskDriveDetails matches it again.
                DiskDriveDetails.LoadProgramSettingsFromRegitry();
            }
        }

        /// <summary>
        /// SetLanguageInRegistry also writes under HKEY_LOCAL_MACHINE, which Mono keeps for the
        /// whole machine: the keys it makes are removed again afterwards.
        /// </summary>
        private sealed class LanguageKeysRestore : IDisposable
        {
            /// <summary>
            /// Path below the hive, split on backslashes to find the first part that is missing.
            /// </summary>
            private static readonly string LanguageKey = cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(147562);
            /// <summary>
            /// Topmost key on the path that did not exist before the test; null when the whole path
            /// already existed.
            /// </summary>
            private readonly string topNewMachineKey;
            /// <summary>
            /// Values under the language key, saved only when the whole path already existed.
            /// </summary>
            private readonly Dictionary<string, object> machineValues = new Dictionary<string, object>();

            public LanguageKeysRestore()
            {
                // Walks the path one part at a time; at the first missing part it records that
                // path and stops, since everything below it will be new.
                string path = "";
                foreach (string part in LanguageKey.Split('\\'))
                {
                    path = path.Length == 0 ? part : path + "\\" + part;
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                    {
                        if (key == null)
                        {
                            topNewMachineKey = path;
                            return;
                        }
                        // Values are copied only at the last part, the language key itself.
                        if (path == LanguageKey)
                        {
                            foreach (string name in key.GetValueNames())
                            {
                                machineValues[name] = key.GetValue(name);
                            }
                        }
                    }
                }
            }

            public void Dispose()
            {
                if (topNewMachineKey != null)
                {
                    // Deleting the topmost new key also removes every key made beneath it; false
                    // suppresses an error if it is already gone.
                    Registry.LocalMachine.DeleteSubKeyTree(topNewMachineKey, false);
                }
                else
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(LanguageKey))
                    {
                        // Otherwise, values added since the snapshot are deleted and the saved
                        // ones are written back.
                        foreach (string name in key.GetValueNames().Where(n => !machineValues.ContainsKey(n)))
                        {
                            key.DeleteValue(name);
                        }
                        foreach (KeyValuePair<string, object> value in machineValues)
                        {
                            key.SetValue(value.Key, value.Value);
                        }
                    }
                }
                // The user-hive copy of the language key is deleted in both cases, without error
                // if it is absent.
                Registry.CurrentUser.DeleteSubKeyTree(LanguageKey, false);
            }
        }

        #endregion
    }
}
