/*
 * Drives the program's file viewer end to end, mostly through reflection. Each test builds a fresh
 * folder of sized and dated files, starts DAPForm on it, waits for the scan, and opens
 * FileViewerForm from the folder tree's menu item. It then sets private controls and raises clicks
 * so the forms' own handlers run. Step posts an action to a form and, until the action ends,
 * answers each new window: message boxes get Yes or OK and their texts are returned, and other
 * dialogs go to a handler the test supplies. Results are checked against the grid's name column,
 * the disk, the main tree's FolderInfo lists, the clipboard and exported files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DiskAnalyzerPro;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// The file viewer (shared/JOBS.md §5) as the program opens it: the main window scans a folder
    /// made for the test, the folder tree's "all files" item opens the viewer on it, and each
    /// filter, action and export is run through the viewer's own controls and handlers.
    /// </summary>
    public class FileViewerTests
    {
        /// <summary>
        /// Takes in both public and non-public instance members, because the controls and handlers
        /// reached here are private fields of the forms and protected methods of WinForms classes.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// These are the names every full listing must show, in ordinal order. Uppercase 'R' sorts
        /// before every lowercase letter, so the file with the apostrophe comes first.
        /// </summary>
        private static readonly string[] AllFiles = { "Report O'Neil.txt", "alpha.txt", "beta.log", "big.bin", "huge.dat", "tiny.txt" };

        #region Helpers

        /// <summary>
        /// Looks at one level of the hierarchy at a time, from the runtime type up through each
        /// base type. GetField never returns a private field declared on a base class, so without
        /// the walk, fields inherited from a base form would not be found.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            // Gets here only when no level of the hierarchy declares the name; the exception names
            // the runtime type, not the level where the search stopped.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invokes a named instance method shaped like an event handler, with a null sender and
        /// EventArgs.Empty. This fits handlers such as ExportReport and OnCustomSearchClick, which
        /// are reached while their buttons are hidden.
        /// </summary>
        private static void Call(object o, string method)
        {
            o.GetType().GetMethod(method, Members).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Raises the control's Click, so the handler wired to it runs.</summary>
        private static void Click(Control c)
        {
            // Control has no public way to raise Click that works for every kind of control, so
            // the protected OnClick is invoked instead. This also works for a TextBox, as the type
            // picker test uses it.
            typeof(Control).GetMethod("OnClick", Members).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A folder under /tmp with six files: alpha.txt (5000 bytes, modified 1 June 2021),
        /// big.bin (200000), sub1/beta.log (1200, modified 5 March 2020 10:00, accessed 1 January
        /// 2019 12:00), sub1/Report O'Neil.txt (3), sub2/huge.dat (3000000), sub2/tiny.txt (10).
        /// </summary>
        private static string MakeFolder(string name)
        {
            // Each test gets its own subfolder name. Any leftover from an earlier run is deleted
            // first, so the scan sees exactly the files made here plus those the test adds.
            string root = Path.Combine("/tmp/viewer-jobs-tests", name);
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "sub1"));
            Directory.CreateDirectory(Path.Combine(root, "sub2"));
            // Sizes range from 3 bytes to 3000000 bytes, so the size-range, larger-than and top-N
            // filters each have files on both sides of their limits.
            File.WriteAllBytes(Path.Combine(root, "alpha.txt"), new byte[5000]);
            File.WriteAllBytes(Path.Combine(root, "big.bin"), new byte[200000]);
            File.WriteAllBytes(Path.Combine(root, "sub1", "beta.log"), new byte[1200]);
            File.WriteAllBytes(Path.Combine(root, "sub1", "Report O'Neil.txt"), new byte[3]);
            File.WriteAllBytes(Path.Combine(root, "sub2", "huge.dat"), new byte[3000000]);
            File.WriteAllBytes(Path.Combine(root, "sub2", "tiny.txt"), new byte[10]);
            // Only alpha.txt and beta.log get fixed times. The other files keep the times of their
            // creation, which the date test reads back from the viewer's table instead of setting.
            File.SetLastWriteTime(Path.Combine(root, "alpha.txt"), new DateTime(2021, 6, 1));
            File.SetLastWriteTime(Path.Combine(root, "sub1", "beta.log"), new DateTime(2020, 3, 5, 10, 0, 0));
            File.SetLastAccessTime(Path.Combine(root, "sub1", "beta.log"), new DateTime(2019, 1, 1, 12, 0, 0));
            return root;
        }

        /// <summary>Starts the main window on the folder as Program.Main does.</summary>
        private static DAPForm StartProgram(string folder)
        {
            // The wait ends only once cGlobalSettings.bScanComplete is set and the tree has a root
            // node, so the viewer is always opened on a finished scan.
            DAPForm main = Ui.Run(() => new DAPForm(folder));
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && main.treeView1.Nodes.Count > 0));
            return main;
        }

        /// <summary>Opens the viewer from the folder tree's "all files" item on the scanned folder.</summary>
        private static FileViewerForm OpenViewer(DAPForm main)
        {
            // The menu item's click is posted with BeginInvoke, so the lambda returns at once and
            // the click runs later on the main window's thread. The wait that follows polls for up
            // to 15000 ms until a FileViewerForm is visible.
            Ui.Run(() => { main.BeginInvoke(new Action(() => Field<ToolStripMenuItem>(main, "folderPropertiesItem").PerformClick())); });
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<FileViewerForm>().Any(f => f.Visible), 15000));
            return Ui.OpenForm<FileViewerForm>();
        }

        private static void Close(FileViewerForm viewer, DAPForm main)
        {
            // A step may already have closed the viewer, so it is disposed-checked first. The main
            // window is closed after the viewer.
            Ui.Run(() => { if (!viewer.IsDisposed) viewer.Close(); });
            Ui.Run(() => main.Close());
        }

        /// <summary>
        /// Runs a step that may open modal windows and waits until it has ended. A message box is
        /// answered Yes (or OK) and its text kept; any other new window goes to the handler, which
        /// must close it.
        /// </summary>
        private static List<string> Step(Control on, Action step, Action<Form> handler = null)
        {
            // Collects each message box's text in the order the boxes appeared.
            List<string> messages = new List<string>();
            // Snapshots the forms already open, so only windows the step itself opens count as
            // new. Each handled form is added to this list as well, so it is not answered a second
            // time while it is closing.
            List<Form> seen = Ui.Run(() => Application.OpenForms.Cast<Form>().ToList());
            bool done = false;
            Exception error = null;
            // The step is posted with BeginInvoke, so a modal dialog it opens blocks the step but
            // not this polling loop. An exception from the step is kept in error, and done is set
            // in finally so the loop ends whether the step succeeds or throws.
            Ui.Run(() => { on.BeginInvoke(new Action(() => { try { step(); } catch (Exception e) { error = e; } finally { done = true; } })); });
            Stopwatch watch = Stopwatch.StartNew();
            while (!Ui.Run(() => done))
            {
                // The step has 20000 ms to finish; after that the test fails instead of hanging on
                // a dialog nobody answers.
                Assert.True(watch.ElapsedMilliseconds < 20000, "step did not end");
                // Takes the first visible form not seen before; when there is none, the loop
                // sleeps 50 ms and polls again.
                Form modal = Ui.Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !seen.Contains(f)));
                if (modal == null)
                {
                    System.Threading.Thread.Sleep(50);
                    continue;
                }
                seen.Add(modal);
                // MessageBoxForm is matched by its type name, and its private msgbox_text and
                // msgbox_buttons fields are read. A YesNo box is answered Yes and any other box
                // OK. Setting DialogResult closes the modal form, which lets the step go on.
                if (modal.GetType().Name == "MessageBoxForm")
                {
                    Ui.Run(() =>
                    {
                        messages.Add(Field<string>(modal, "msgbox_text"));
                        MessageBoxButtons buttons = Field<MessageBoxButtons>(modal, "msgbox_buttons");
                        modal.DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                    });
                }
                else
                {
                    // Any other window fails the test when no handler is given. The handler must
                    // close the window or set its DialogResult, or the step stays blocked until
                    // the time limit.
                    Assert.True(handler != null, "unexpected window " + modal.GetType().FullName);
                    handler(modal);
                }
            }
            // The step's own exception is wrapped as InnerException, so the failure shows where
            // inside the step it was thrown.
            if (error != null) throw new TargetInvocationException(error);
            return messages;
        }

        /// <summary>Answers a folder picker (FolderSelectDialog) with the given folder.</summary>
        private static void ChooseFolder(Form dialogForm, string folder)
        {
            Ui.Run(() =>
            {
                // The picker form keeps its dialog object in the field owner, and that object is a
                // FolderBrowserDialog. The folder is written straight into its private
                // selectedPath field before the form closes with OK, so the code that reads the
                // chosen path gets this folder.
                object dialog = Field<object>(dialogForm, "owner");
                typeof(FolderBrowserDialog).GetField("selectedPath", Members).SetValue(dialog, folder);
                dialogForm.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>Answers a save dialog with a file name and a filter choice (1-based).</summary>
        private static void SaveAs(Form dialogForm, string file, int filterIndex)
        {
            Ui.Run(() =>
            {
                object dialog = Field<object>(dialogForm, "owner");
                // filterIndex counts from 1 and SelectedIndex from 0. For example, filterIndex 2
                // selects the combo's second entry, which is CSV in the export test.
                Field<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                // The dialog's own save button is clicked, so the dialog closes itself with the
                // typed name as the chosen file.
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        private static string[] Names(FileViewerForm v)
        {
            // The names are sorted ordinally, so assertions do not depend on the grid's current
            // sort order or column.
            return Ui.Run(() => v.FileViewerGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["col_name_FV"].Value.ToString()).OrderBy(n => n, StringComparer.Ordinal).ToArray());
        }

        private static List<string> Apply(FileViewerForm v)
        {
            // Returns the texts of the message boxes shown while applying. An empty list means the
            // filter ran without showing any message.
            return Step(v, () => Click(Field<Button>(v, "applyButton")));
        }

        private static List<string> Clear(FileViewerForm v)
        {
            return Step(v, () => Click(Field<Button>(v, "clearFilterButton")));
        }

        private static void SelectRows(FileViewerForm v, params string[] names)
        {
            Ui.Run(() =>
            {
                // The selection is cleared first, so only the named rows end up selected. A name
                // that matches no row simply adds nothing.
                v.FileViewerGrid.ClearSelection();
                foreach (DataGridViewRow r in v.FileViewerGrid.Rows)
                {
                    r.Selected = names.Contains(r.Cells["col_name_FV"].Value.ToString());
                }
            });
        }

        private static List<string> MenuClick(FileViewerForm v, string item, Action<Form> handler = null)
        {
            // The item is given by its private field name, such as ContextMenuItem5 for rename or
            // ContextMenuItem6 for delete, as the tests below use them.
            return Step(v, () => Field<ToolStripMenuItem>(v, item).PerformClick(), handler);
        }

        /// <summary>Renames the selected file through the row menu's rename dialog and its OK.</summary>
        private static void RenameSelected(FileViewerForm v, string newName)
        {
            // The rename dialog arrives in the handler because Step passes on every window that is
            // not a message box. The handler fills in the new name and confirms with OK before the
            // step can end.
            MenuClick(v, "ContextMenuItem5", f => Ui.Run(() =>
            {
                ((RenameFileDialog)f).folderNameTextBox.Text = newName;
                Click(Field<Control>(f, "btnOK"));
            }));
        }

        #endregion

        /// <summary>
        /// The name filter matches regardless of case and with an apostrophe in it. Clear empties
        /// the box and brings back all six rows. A folder chosen through Browse then combines with
        /// a name filter.
        /// </summary>
        [Fact]
        public void Name_and_folder_filters_combine_and_Clear_restores_the_list()
        {
            string root = MakeFolder("name");
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                Assert.Equal(AllFiles, Names(v));

                // An apostrophe and another case still match: the name is a LIKE '*…*' on the name column.
                Ui.Run(() => Field<TextBox>(v, "nameFilterTextBox").Text = "o'neil");
                // An empty result from Apply means no message box appeared, so the filter found at
                // least one file.
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "Report O'Neil.txt" }, Names(v));

                Assert.Empty(Clear(v));
                Assert.Equal(AllFiles, Names(v));
                Assert.Equal("", Ui.Run(() => Field<TextBox>(v, "nameFilterTextBox").Text));

                // Browse picks the folder; with the name it keeps only the .txt files under sub2.
                Step(v, () => Click(Field<Control>(v, "browseButton")), f => ChooseFolder(f, Path.Combine(root, "sub2")));
                Assert.Equal(Path.Combine(root, "sub2"), Ui.Run(() => v.FilePathTextBox.Text));
                Ui.Run(() => Field<TextBox>(v, "nameFilterTextBox").Text = ".txt");
                Assert.Empty(Apply(v));
                // Under sub2 only tiny.txt contains .txt. huge.dat is dropped by the name filter,
                // and the other .txt files are dropped because they lie outside sub2.
                Assert.Equal(new[] { "tiny.txt" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        /// <summary>
        /// The name sub10 begins with the text of sub1, so a plain prefix test on the path would
        /// also keep other.txt. The expected list holds only the two files of sub1.
        /// </summary>
        [Fact]
        public void Folder_filter_leaves_out_a_sibling_whose_name_starts_the_same()
        {
            string root = MakeFolder("sibling");
            Directory.CreateDirectory(Path.Combine(root, "sub10"));
            File.WriteAllBytes(Path.Combine(root, "sub10", "other.txt"), new byte[7]);
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                Ui.Run(() => v.FilePathTextBox.Text = Path.Combine(root, "sub1"));
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "Report O'Neil.txt", "beta.log" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Type_picker_selects_and_filters_by_the_chosen_types()
        {
            DAPForm main = StartProgram(MakeFolder("types"));
            FileViewerForm v = OpenViewer(main);
            try
            {
                // Clicking the type text box opens SelectFiletypeFV. Inside the handler, the
                // cMultiResButton3 button must check every item and btnDeselectAll must clear them
                // all; then only LOG and BIN are checked before OK.
                Step(v, () => Click(v.FileTypeTextBox), f =>
                {
                    SelectFiletypeFV picker = Assert.IsType<SelectFiletypeFV>(f);
                    CheckedListBox list = picker.fileTypeCheckedListBox;
                    Ui.Run(() => Click(Field<Control>(picker, "cMultiResButton3")));
                    Assert.Equal(Ui.Run(() => list.Items.Count), Ui.Run(() => list.CheckedIndices.Count));
                    Ui.Run(() => Click(Field<Control>(picker, "btnDeselectAll")));
                    Assert.Equal(0, Ui.Run(() => list.CheckedIndices.Count));
                    Ui.Run(() =>
                    {
                        list.SetItemChecked(list.Items.IndexOf("LOG file"), true);
                        list.SetItemChecked(list.Items.IndexOf("BIN file"), true);
                        Click(Field<Control>(picker, "btn_ok"));
                    });
                });
                // The chosen types are stored with each name wrapped in semicolons, one after
                // another. Here BIN file comes before LOG file.
                Assert.Equal(";BIN file;;LOG file;", Ui.Run(() => v.FileTypeTextBox.Text));
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "beta.log", "big.bin" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Size_range_and_size_compare_use_the_chosen_unit()
        {
            DAPForm main = StartProgram(MakeFolder("size"));
            FileViewerForm v = OpenViewer(main);
            try
            {
                // The unit lists hold units only.
                Assert.Equal(new[] { "Bytes", "KB", "MB", "GB" }, Ui.Run(() => Field<ComboBox>(v, "DateFilterOperatorCombo").Items.Cast<string>().ToArray()));
                Assert.Equal(new[] { "Bytes", "KB", "MB", "GB" }, Ui.Run(() => Field<ComboBox>(v, "FilterOperatorCombo").Items.Cast<string>().ToArray()));

                // scopeFolderRadio switches on the size range, and its two boxes hold 1 and 5 in
                // KB. This keeps alpha.txt at 5000 bytes and beta.log at 1200 bytes. It drops the
                // 3-byte and 10-byte files below the range and big.bin and huge.dat above it.
                Ui.Run(() =>
                {
                    Field<RadioButton>(v, "scopeFolderRadio").Checked = true;
                    Field<TextBox>(v, "DateFilterText").Text = "1";
                    Field<TextBox>(v, "DateFilterFromText").Text = "5";
                    Field<ComboBox>(v, "DateFilterOperatorCombo").SelectedItem = "KB";
                });
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "alpha.txt", "beta.log" }, Names(v));

                // The texts Clear returns are not checked here; the call only resets the filters
                // before the next case.
                Clear(v);
                Ui.Run(() =>
                {
                    // The larger-than filter with 100 in KB sets a limit between 5000 and 200000
                    // bytes. Only big.bin at 200000 bytes and huge.dat at 3000000 bytes pass it.
                    Field<RadioButton>(v, "FilterEnabledRadio").Checked = true;
                    Field<ComboBox>(v, "FilterFieldCombo").SelectedItem = "Larger than";
                    Field<TextBox>(v, "FilterValueText").Text = "100";
                    Field<ComboBox>(v, "FilterOperatorCombo").SelectedItem = "KB";
                });
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "big.bin", "huge.dat" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Date_filters_keep_the_files_of_the_range_including_its_last_day()
        {
            DAPForm main = StartProgram(MakeFolder("dates"));
            FileViewerForm v = OpenViewer(main);
            try
            {
                // Sets one date radio and both date pickers. As the expectations below show,
                // dateWeekRadio filters on modification time, dateTodayRadio on access time and
                // dateAnyRadio on creation time.
                Action<string, DateTime, DateTime> range = (radio, from, to) => Ui.Run(() =>
                {
                    Field<RadioButton>(v, radio).Checked = true;
                    Field<CustomDateTimePicker>(v, "FirstInputControl").Value = from;
                    Field<CustomDateTimePicker>(v, "SecondInputControl").Value = to;
                });

                // Modified: 5 March 2020 10:00 and 1 June 2021 00:00, the last day of the range.
                range("dateWeekRadio", new DateTime(2020, 3, 5), new DateTime(2021, 6, 1));
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "alpha.txt", "beta.log" }, Names(v));

                Clear(v);
                // With both ends on the same day, beta.log is still kept, though its access time
                // is midday of that day. This shows the upper end of the range covers the whole
                // day, not just its first moment.
                range("dateTodayRadio", new DateTime(2019, 1, 1), new DateTime(2019, 1, 1));
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "beta.log" }, Names(v));

                Clear(v);
                // MakeFolder does not set creation times, so huge.dat's creation time is read from
                // column 7 of the viewer's DataTable. Only its date is used, for both ends of the
                // range.
                DateTime created = Ui.Run(() => (DateTime)v.fileViewerDt.Rows.Cast<DataRow>().First(r => (string)r[0] == "huge.dat")[7]);
                range("dateAnyRadio", created.Date, created.Date);
                Assert.Empty(Apply(v));
                // Contains is used instead of Equal because other files made on the same day share
                // that creation date and may also be kept.
                Assert.Contains("huge.dat", Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Attribute_boxes_and_top_N_keep_the_matching_files()
        {
            string root = MakeFolder("attributes");
            // A name starting with a dot makes the file report the Hidden attribute on this
            // platform. That is how the hidden-file filter finds it.
            File.WriteAllBytes(Path.Combine(root, ".hidden.txt"), new byte[7]);
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                Ui.Run(() =>
                {
                    // "All" off turns every box on; only Hidden is kept.
                    Field<CheckBox>(v, "filterAllCheck").Checked = false;
                    foreach (string box in new[] { "dateCheckBox", "filterImagesCheck", "filterDocumentsCheck", "hiddenCheckBox", "filterExecutablesCheck", "archiveCheckBox" })
                    {
                        Field<CheckBox>(v, box).Checked = false;
                    }
                });
                Assert.Empty(Apply(v));
                // Only the dot file is kept; none of the six files made by MakeFolder is hidden.
                Assert.Equal(new[] { ".hidden.txt" }, Names(v));

                Clear(v);
                // fileTypeComboBox holds the count for the top-N filter. Setting it to 2 keeps the
                // two largest files, huge.dat and big.bin.
                Ui.Run(() => Field<ComboBox>(v, "fileTypeComboBox").Text = "2");
                Assert.Empty(Apply(v));
                Assert.Equal(new[] { "big.bin", "huge.dat" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void A_filter_matching_nothing_or_a_missing_folder_shows_the_codes_message()
        {
            DAPForm main = StartProgram(MakeFolder("nothing"));
            FileViewerForm v = OpenViewer(main);
            try
            {
                Ui.Run(() => Field<TextBox>(v, "nameFilterTextBox").Text = "no-such-name");
                // Apply must show exactly one message box, with the resource text for a filter
                // that finds no files, and it must leave the grid empty.
                Assert.Equal(new[] { cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_NO_FILES_FOUND) }, Apply(v));
                Assert.Empty(Names(v));

                Clear(v);
                Ui.Run(() => v.FilePathTextBox.Text = "/tmp/viewer-jobs-tests/no-such-folder");
                // A folder that does not exist gives a different resource text; the grid is not
                // checked after it.
                Assert.Equal(new[] { cResourceManager.LoadString(cEnums.eResourceString.IDS_MSG_VIEWER_FILTERS_LOCATION_DOESNT_EXIST) }, Apply(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Rename_renames_the_file_on_disk_and_in_the_list()
        {
            string root = MakeFolder("rename");
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                SelectRows(v, "alpha.txt");
                // ContextMenuItem5 opens RenameFileDialog. The new name is typed and OK is clicked
                // inside the handler, while the step is still waiting.
                MenuClick(v, "ContextMenuItem5", f =>
                {
                    RenameFileDialog dialog = Assert.IsType<RenameFileDialog>(f);
                    Ui.Run(() =>
                    {
                        dialog.folderNameTextBox.Text = "renamed.txt";
                        Click(Field<Control>(dialog, "btnOK"));
                    });
                });
                // The file is renamed in place in the scan root, so the old path is gone and the
                // new one exists.
                Assert.False(File.Exists(Path.Combine(root, "alpha.txt")));
                Assert.True(File.Exists(Path.Combine(root, "renamed.txt")));
                Assert.Contains("renamed.txt", Names(v));
                // The scanned folder's file list in the tree follows the new name.
                Assert.Contains(Path.Combine(root, "renamed.txt"), Ui.Run(() => ((FolderInfo)main.treeView1.Nodes[0].Tag).filesInfo.Select(f => f.FullName).ToList()));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Rename_cancelled_after_a_rename_changes_nothing()
        {
            string root = MakeFolder("rename-cancel");
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                SelectRows(v, "alpha.txt");
                RenameSelected(v, "renamed.txt");
                SelectRows(v, "beta.log");
                // The second rename dialog is closed with Cancel. beta.log must keep its name, and
                // the earlier rename must still show in the list.
                MenuClick(v, "ContextMenuItem5", f => Ui.Run(() => Click(Field<Control>(f, "btnCancel"))));
                Assert.Equal(new[] { "Report O'Neil.txt", "beta.log", "big.bin", "huge.dat", "renamed.txt", "tiny.txt" }, Names(v));
                // Every FileInfo held by the tree's child folders must still exist on disk. This
                // shows that neither the finished rename nor the cancelled one leaves a stale
                // entry behind.
                Assert.DoesNotContain(Ui.Run(() => main.treeView1.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => ((FolderInfo)n.Tag).filesInfo).ToList()), f => !f.Exists);
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Rename_and_delete_reach_the_main_tree_beside_a_folder_whose_name_starts_the_same()
        {
            string root = MakeFolder("tree-sibling");
            // sub2/inner2 is found inside sub2; the smaller sibling sub, searched after it, is part of its path.
            string inner2 = Path.Combine(root, "sub2", "inner2");
            Directory.CreateDirectory(inner2);
            File.WriteAllBytes(Path.Combine(inner2, "deep.dat"), new byte[100]);
            File.WriteAllBytes(Path.Combine(inner2, "gone.txt"), new byte[100]);
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllBytes(Path.Combine(root, "sub", "small.txt"), new byte[1]);
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                SelectRows(v, "deep.dat");
                RenameSelected(v, "deep renamed.dat");
                SelectRows(v, "gone.txt");
                // The delete shows a confirmation message box, which Step answers Yes, so no
                // handler is needed.
                MenuClick(v, "ContextMenuItem6");
                // Find, with searchAllChildren set, looks up inner2's node by its full path as the
                // key, and Single requires exactly one match. The node's list must hold only the
                // renamed file: gone.txt is removed and deep.dat is replaced.
                Assert.Equal(new[] { Path.Combine(inner2, "deep renamed.dat") }, Ui.Run(() => ((FolderInfo)main.treeView1.Nodes[0].Nodes.Find(inner2, true).Single().Tag).filesInfo.Select(f => f.FullName).ToArray()));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Delete_removes_the_selected_files_from_disk_and_list()
        {
            string root = MakeFolder("delete");
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                // Two rows at once: each file goes and exactly its row leaves the list.
                SelectRows(v, "tiny.txt", "alpha.txt");
                // Deleting two rows shows a single confirmation box with the
                // MsgBoxDeleteFileConfirmation text, and Step answers it Yes.
                Assert.Equal(new[] { cResourceManager.LoadString("MsgBoxDeleteFileConfirmation") }, MenuClick(v, "ContextMenuItem6"));
                Assert.False(File.Exists(Path.Combine(root, "sub2", "tiny.txt")));
                Assert.False(File.Exists(Path.Combine(root, "alpha.txt")));
                Assert.Equal(new[] { "Report O'Neil.txt", "beta.log", "big.bin", "huge.dat" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Copy_to_and_move_to_put_the_files_in_the_chosen_folder()
        {
            string root = MakeFolder("copymove");
            string target = Path.Combine("/tmp/viewer-jobs-tests", "copymove-target");
            // The target folder is recreated empty, so the size check below reads the copy made in
            // this run.
            if (Directory.Exists(target)) Directory.Delete(target, true);
            Directory.CreateDirectory(target);
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                SelectRows(v, "big.bin");
                // Copying asks one question, built from the FilePathPrefix text, the target folder
                // and the FileCopyConfirmation text. After Yes, big.bin is copied with all 200000
                // bytes and the original stays in place.
                List<string> asked = MenuClick(v, "copyToItem", f => ChooseFolder(f, target));
                Assert.Equal(new[] { cResourceManager.LoadString("FilePathPrefix") + target + cResourceManager.LoadString("FileCopyConfirmation") }, asked);
                Assert.True(File.Exists(Path.Combine(root, "big.bin")));
                Assert.Equal(200000, new FileInfo(Path.Combine(target, "big.bin")).Length);

                SelectRows(v, "beta.log");
                // Moving also asks a question, whose text is not checked here. Afterwards beta.log
                // is gone from sub1 and its row is gone from the list.
                MenuClick(v, "moveToItem", f => ChooseFolder(f, target));
                Assert.False(File.Exists(Path.Combine(root, "sub1", "beta.log")));
                Assert.True(File.Exists(Path.Combine(target, "beta.log")));
                Assert.Equal(new[] { "Report O'Neil.txt", "alpha.txt", "big.bin", "huge.dat", "tiny.txt" }, Names(v));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Selection_copy_path_panel_toggle_and_size_header_sort()
        {
            string root = MakeFolder("misc");
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                // RowActionMenuItem selects all six rows. copyPathItem then puts their full paths
                // on the clipboard, and SelectNoneMenuItem clears the selection again.
                MenuClick(v, "RowActionMenuItem");
                Assert.Equal(6, Ui.Run(() => v.FileViewerGrid.SelectedRows.Count));
                MenuClick(v, "copyPathItem");
                string copied = Ui.Run(() => Clipboard.GetText());
                Assert.Contains(Path.Combine(root, "sub2/huge.dat"), copied);
                Assert.Contains(Path.Combine(root, "alpha.txt"), copied);
                MenuClick(v, "SelectNoneMenuItem");
                Assert.Equal(0, Ui.Run(() => v.FileViewerGrid.SelectedRows.Count));

                SplitContainer split = Field<SplitContainer>(v, "contentSplitter");
                // hideItem collapses the filter panel (Panel1), and filterToggleButton brings it
                // back.
                MenuClick(v, "hideItem");
                Assert.True(Ui.Run(() => split.Panel1Collapsed));
                Step(v, () => Field<ToolStripButton>(v, "filterToggleButton").PerformClick());
                Assert.False(Ui.Run(() => split.Panel1Collapsed));

                // A click on the size header sorts by the bytes behind the size texts.
                Func<string[]> order = () => Ui.Run(() => v.FileViewerGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["col_name_FV"].Value.ToString()).ToArray());
                Action sizeHeader = () => Ui.Run(() =>
                {
                    int column = v.FileViewerGrid.Columns["size_col_FV"].Index;
                    // OnColumnHeaderMouseClick is protected on DataGridView, so it is invoked to
                    // act as a left click on the header cell, which is row -1.
                    typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", Members).Invoke(v.FileViewerGrid,
                        new object[] { new DataGridViewCellMouseEventArgs(column, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
                });
                sizeHeader();
                string[] first = order();
                sizeHeader();
                string[] second = order();
                // This is the ascending order by bytes: 3, 10, 1200, 5000, 200000 and 3000000.
                string[] bySize = { "Report O'Neil.txt", "tiny.txt", "beta.log", "alpha.txt", "big.bin", "huge.dat" };
                // The first click may sort in either direction, so both are accepted. The second
                // click must give exactly the reverse of the first.
                Assert.True(first.SequenceEqual(bySize) || first.SequenceEqual(bySize.Reverse()), string.Join(",", first));
                Assert.Equal(first.Reverse(), second);
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Open_and_double_click_start_the_file_and_clear_the_wait_cursor()
        {
            string root = MakeFolder("open");
            string marker = Path.Combine("/tmp/viewer-jobs-tests", "open-marker");
            File.Delete(marker);
            string script = Path.Combine(root, "run.sh");
            // The script appends its own path to the marker file, so the marker's line count tells
            // how many times the script was started.
            File.WriteAllText(script, "#!/bin/sh\necho $0 >> " + marker + "\n");
            // The script is made executable so that opening it from the viewer runs it.
            Process.Start("chmod", "+x " + script).WaitForExit();
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                SelectRows(v, "run.sh");
                // ContextMenuItem1 opens the selected file; the wait is for the marker's first
                // line.
                MenuClick(v, "ContextMenuItem1");
                Assert.True(SpinWait.SpinUntil(() => File.Exists(marker) && File.ReadAllLines(marker).Length == 1, 10000));

                int row = Ui.Run(() => v.FileViewerGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["col_name_FV"].Value == "run.sh").Index);
                // A double click on column 0 of run.sh's row starts the script a second time. The
                // viewer must also end with UseWaitCursor turned off.
                Step(v, () => typeof(DataGridView).GetMethod("OnCellDoubleClick", Members).Invoke(v.FileViewerGrid, new object[] { new DataGridViewCellEventArgs(0, row) }));
                Assert.True(SpinWait.SpinUntil(() => File.ReadAllLines(marker).Length == 2, 10000));
                Assert.True(Ui.WaitFor(() => !v.UseWaitCursor, 10000));
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Export_is_hidden_unregistered_and_writes_HTML_CSV_and_XML()
        {
            string root = MakeFolder("export");
            string outDir = Path.Combine("/tmp/viewer-jobs-tests", "export-out");
            if (Directory.Exists(outDir)) Directory.Delete(outDir, true);
            Directory.CreateDirectory(outDir);
            DAPForm main = StartProgram(root);
            FileViewerForm v = OpenViewer(main);
            try
            {
                // ExportReportBtn is not visible, so ExportReport is called directly as the
                // button's handler.
                Assert.False(Ui.Run(() => v.ExportReportBtn.Visible));

                string[] files = { "list.html", "list.csv", "list.xml" };
                for (int i = 0; i < 3; i++)
                {
                    string file = Path.Combine(outDir, files[i]);
                    int index = i + 1;
                    // Filter indexes 1, 2 and 3 of the save dialog select HTML, CSV and XML, in
                    // the same order as the names in files.
                    Step(v, () => Call(v, "ExportReport"), f => SaveAs(f, file, index));
                }

                string html = File.ReadAllText(Path.Combine(outDir, "list.html"));
                // The HTML report writes each value in a right-aligned cell, and the status bar's
                // left text is written into one as well.
                Assert.Contains("<td align='right'>Report O'Neil.txt</td>", html);
                Assert.Contains("<td align='right'>" + Ui.Run(() => Field<ToolStripStatusLabel>(v, "StatusLeftLabel").Text) + "</td>", html);

                string[] csv = File.ReadAllLines(Path.Combine(outDir, "list.csv"));
                // The CSV line for a file starts with its name, followed by its folder with a
                // trailing slash.
                Assert.Contains(csv, l => l.StartsWith("huge.dat," + Path.Combine(root, "sub2") + "/,"));

                DataSet xml = new DataSet();
                xml.ReadXml(Path.Combine(outDir, "list.xml"));
                // The XML reads back into a DataSet whose first table has one row per file, with
                // the name in column 0.
                Assert.Equal(AllFiles, xml.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            }
            finally
            {
                Close(v, main);
            }
        }

        [Fact]
        public void Custom_search_scans_only_the_matching_files()
        {
            string root = MakeFolder("custom");
            // A link back to the searched folder is not followed, so each file is found once.
            Process.Start("ln", "-s " + root + " " + Path.Combine(root, "back")).WaitForExit();
            DAPForm main = StartProgram(root);
            FileViewerForm v = null;
            try
            {
                // CustomSearchBtn is not visible, so its handler OnCustomSearchClick is called
                // directly.
                Assert.False(Ui.Run(() => main.CustomSearchBtn.Visible));
                Step(main, () => Call(main, "OnCustomSearchClick"), f =>
                {
                    // The search's own progress window may show before the handler returns; it closes itself.
                    if (f is DiskAnalyzerPro.Forms.frmProgressBar) return;
                    // The search window is filled with the scan root and the extension txt, and
                    // then btnStart starts the search.
                    CustomFileSearch search = Assert.IsType<CustomFileSearch>(f);
                    Ui.Run(() =>
                    {
                        search.txtFolder.Text = root;
                        search.txtExtensions.Text = "txt";
                        Field<Button>(search, "btnStart").PerformClick();
                    });
                });
                // Waits until Program.customSearch is set, the scan has finished and the tree has
                // a root node.
                Assert.True(Ui.WaitFor(() => Program.customSearch && cGlobalSettings.bScanComplete && main.treeView1.Nodes.Count > 0));
                v = OpenViewer(main);
                // Only the three .txt files are listed, each of them once, even though the link
                // named back leads to the root.
                Assert.Equal(new[] { "Report O'Neil.txt", "alpha.txt", "tiny.txt" }, Names(v));
            }
            finally
            {
                // v stays null if the test failed before the viewer opened, so only the main
                // window is closed in that case.
                if (v != null) Ui.Run(() => v.Close());
                Ui.Run(() => main.Close());
            }
        }
    }
}
