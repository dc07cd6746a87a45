/*
 * Checks the main window's report tabs, drill-downs and quick file lists against folders whose
 * contents are fully known. MakeTree and MakeEdges write files of fixed sizes, extensions,
 * attributes and write or access times, and Start opens a DAPForm on one and waits until the tree
 * and overview grid are filled. Each test selects a tab with Tab, finds a row with RowWhere and
 * calls the private click handler by reflection with Call. It then reads the sorted file names out
 * of the FileViewerForm that opens, through Viewer or Modals. WithTypeFilters writes the registry
 * lists the custom-type tests need and removes them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DiskAnalyzerPro;
using Microsoft.Win32;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// The report tabs, their drill-downs, the Details menu and the quick file lists, each started
    /// on the main window as Program.Main starts it with a folder to scan.
    /// </summary>
    public class ReportTests
    {
        // The other files are made, written and read now, and pic.jpg is written at 12:00, so
        // large.dat's hours keep clear of this hour, the next one and noon.
        private static readonly DateTime Old = new DateTime(2020, 1, 5, ClearHour(10, 16), 30, 0);
        /// <summary>
        /// Access time for large.dat: hour 3, or hour 6 when 3 is the current or next hour, so the
        /// access-time row for this hour holds large.dat alone.
        /// </summary>
        private static readonly DateTime OldAccess = new DateTime(2020, 1, 5, ClearHour(3, 6), 30, 0);

        /// <summary>
        /// Returns hour unless it equals the current hour or the one after it (23 wraps to 0),
        /// where files written during the run may land; then other is used. At 10:xx, ClearHour(10,
        /// 16) gives 16, and at 9:xx it also gives 16, since 10 is then the next hour.
        /// </summary>
        private static int ClearHour(int hour, int other)
        {
            int now = DateTime.Now.Hour;
            return hour == now || hour == (now + 1) % 24 ? other : hour;
        }

        /// <summary>The time tab's row name of the hour that holds the given time.</summary>
        private static string Slot(DateTime time)
        {
            // Truncates to the start of the hour: a time of 22:30 gives the hour from 22:00 to
            // 23:00.
            DateTime start = time.Date.AddHours(time.Hour);
            // Twelve-hour times with seconds in lower case, so 22:30 becomes "10:00:00 pm to
            // 11:00:00 pm", and the 23:00 hour ends at "12:00:00 am".
            return start.ToString("hh:mm:ss tt").ToLower() + " to " + start.AddHours(1).ToString("hh:mm:ss tt").ToLower();
        }

        /// <summary>A fresh folder with files of known sizes, extensions, attributes and dates.</summary>
        private static string MakeTree(string name)
        {
            // Under /tmp with the test's name and the first 8 hex digits of a GUID, so each test
            // gets its own tree.
            string root = Path.Combine("/tmp/reports-tests", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(root, "sub1", "deep"));
            Directory.CreateDirectory(Path.Combine(root, "sub2"));
            // Ten files in all: six at the root, three under sub1 (one in deep) and one in sub2.
            // Eight keep the write time they get now, pic.jpg is moved to noon yesterday and
            // large.dat back to Old.
            Write(root, "big.bin", 5000);
            Write(root, "a.txt", 100);
            Write(root, "empty.txt", 0);
            Write(root, "pic.jpg", 2000);
            Write(root, "x.tmp", 300);
            Write(root, "arc.zip", 700);
            Write(root, "sub1/a.txt", 50);
            Write(root, "sub1/deep/d.log", 1500);
            Write(root, "sub2/a.txt", 100);
            // At 200000 bytes, large.dat is the largest file and the only one with both an old
            // write time and an old access time.
            string large = Write(root, "sub1/large.dat", 200000);
            File.SetLastWriteTime(large, Old);
            File.SetLastAccessTime(large, OldAccess);
            // Noon yesterday puts pic.jpg on the yesterday row of the date tab.
            File.SetLastWriteTime(Path.Combine(root, "pic.jpg"), DateTime.Today.AddDays(-1).AddHours(12));
            // sub2/a.txt is the only read-only file, which the attributes test depends on.
            File.SetAttributes(Path.Combine(root, "sub2/a.txt"), FileAttributes.ReadOnly);
            return root;
        }

        /// <summary>
        /// Files on band and hour edges: empty.txt (0 bytes, 23:30), k16.bin (16 KB, 10:00:00
        /// exactly), m1.bin (1 MB), media/m10.bin (10 MB), media/g.bin (1010 MB, sparse) and
        /// media_old/clip2.mkv (100 bytes, 10:30); the big ones are sparse.
        /// </summary>
        private static string MakeEdges(string name)
        {
            string root = Path.Combine("/tmp/reports-tests", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(Path.Combine(root, "media"));
            Directory.CreateDirectory(Path.Combine(root, "media_old"));
            // Each tuple holds the path, the length in bytes, and the hour and minute of the write
            // time on one fixed day; lengths sit on 16 KB, 1 MB, 10 MB and 1010 MB so the size
            // bands' edges are crossed.
            var files = new[] { Tuple.Create("empty.txt", 0L, 23, 30), Tuple.Create("k16.bin", 16384L, 10, 0), Tuple.Create("m1.bin", 1048576L, 14, 15),
                Tuple.Create("media/m10.bin", 10485760L, 15, 15), Tuple.Create("media/g.bin", 1010L * 1048576, 16, 15), Tuple.Create("media_old/clip2.mkv", 100L, 10, 30) };
            foreach (var f in files)
            {
                string path = Path.Combine(root, f.Item1);
                // SetLength sets the file's length without writing any data.
                using (FileStream s = File.Create(path)) s.SetLength(f.Item2);
                File.SetLastWriteTime(path, new DateTime(2019, 5, 4, f.Item3, f.Item4, 0));
            }
            return root;
        }

        private static string Write(string root, string name, int size)
        {
            string path = Path.Combine(root, name);
            // A zero-filled file of exactly size bytes; 0 gives an empty file.
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        private static T Field<T>(object o, string name)
        {
            // A single GetField on the runtime type, at any visibility; when nothing matches, the
            // null result makes GetValue throw NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException if the type has more than one
            // method of that name, and the null result throws NullReferenceException if it has
            // none.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>Starts the main window on the folder as Program.Main does and waits for the scan.</summary>
        private static DAPForm Start(string path)
        {
            DAPForm form = Ui.Run(() => new DAPForm(path));
            // The report tabs are read only once the scan flag is set, the tree has a selected
            // node and the overview grid has rows.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0
                && form.treeView1.SelectedNode != null && Field<DataGridView>(form, "OverviewFilesGrid").Rows.Count > 0));
            return form;
        }

        private static void Close(DAPForm form)
        {
            // The close is not waited for; each test works on its own tree and form.
            Ui.Run(() => form.Close());
        }

        private static DataGridView Tab(DAPForm form, int index, string grid)
        {
            // The tab is selected first, as a user would show it, and its grid is then read by
            // field name.
            Ui.Run(() => form.FileTypesTabControl.SelectedIndex = index);
            return Ui.Run(() => Field<DataGridView>(form, grid));
        }

        /// <summary>
        /// Runs a handler that may open modal windows; each viewer's table (file names) or the
        /// type name of any other modal window is collected, and the window closed.
        /// </summary>
        private static List<string[]> Modals(Action action)
        {
            var seen = new List<string[]>();
            // Forms already open are remembered, so only windows the action itself opens are
            // collected.
            List<Form> before = Ui.Run(() => Application.OpenForms.Cast<Form>().ToList());
            Func<Form> next = () => Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !before.Contains(x));
            // The action runs in Ui.Run from a pool thread, so this loop can keep finding and
            // closing the windows it opens while it has not returned.
            Task task = Task.Run(() => Ui.Run(action));
            while (true)
            {
                // Stops waiting once the action has finished or a new visible modal window is
                // open; its result is ignored because the loop below decides when to stop.
                Ui.WaitFor(() => task.IsCompleted || next() != null, 10000);
                bool any = Ui.Run(() =>
                {
                    Form f = next();
                    if (f == null) return false;
                    FileViewerForm v = f as FileViewerForm;
                    // A viewer is recorded as its first-column values sorted, so tests compare
                    // names regardless of row order; any other modal is recorded only as "modal:"
                    // plus its type name.
                    seen.Add(v != null ? v.fileViewerDt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).OrderBy(n => n).ToArray()
                                       : new[] { "modal:" + f.GetType().Name });
                    f.Close();
                    return true;
                });
                // Leaves only when no new modal is open and the action has finished, so windows
                // opened one after another, as for several selected rows, are each collected.
                if (!any && task.IsCompleted) break;
            }
            // Wait rethrows any exception the action raised, wrapped in an AggregateException.
            task.Wait();
            return seen;
        }

        private static string[] Viewer(Action action)
        {
            List<string[]> seen = Modals(action);
            // Exactly one modal window must have opened, and its entry is returned.
            Assert.Single(seen);
            return seen[0];
        }

        private static DataGridViewCellEventArgs Row(int index)
        {
            // A cell event for column 0 of the given row, the argument every cell-click handler
            // here is called with.
            return new DataGridViewCellEventArgs(0, index);
        }

        private static int RowWhere(DataGridView grid, Func<DataGridViewRow, bool> match)
        {
            // Index of the first row that matches; First throws if none does.
            return Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().First(match).Index);
        }

        [Fact]
        public void File_explorer_radios_filter_rows_and_a_folder_row_selects_its_node()
        {
            DAPForm form = Start(MakeTree("explorer"));
            try
            {
                DataGridView grid = Tab(form, 1, "FileExplorerGrid");
                Func<string[]> types = () => Ui.Run(() => ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => Convert.ToString(r["ItemType"])).ToArray());
                // The explorer starts with eight rows: the two subfolders and the six root files.
                Assert.Equal(8, types().Length);
                Ui.Run(() => Field<RadioButton>(form, "summaryTopRadio").Checked = true);
                // The top radio leaves only the two folder rows.
                Assert.Equal(new[] { "Folder", "Folder" }, types());
                Ui.Run(() => Field<RadioButton>(form, "summaryAllRadio").Checked = true);
                // The all radio leaves six rows and none of them is a folder.
                Assert.Equal(6, types().Count(t => t != "Folder"));
                Assert.Equal(6, types().Length);
                Ui.Run(() => Field<RadioButton>(form, "fileExplorerRadio").Checked = true);
                Assert.Equal(8, types().Length);

                int sub1 = RowWhere(grid, r => Convert.ToString(r.Cells["FileName"].Value) == "sub1");
                // Clicking the sub1 row must move the tree's selection to the sub1 node; trailing
                // slashes are dropped before comparing.
                Ui.Run(() => Call(form, "OnFileExplorerCellClick", null, Row(sub1)));
                Assert.EndsWith("sub1", Ui.Run(() => form.treeView1.SelectedNode.Name).TrimEnd('/', '\\'));
            }
            finally { Close(form); }
        }

        [Fact]
        public void File_types_row_opens_the_files_of_its_extension()
        {
            DAPForm form = Start(MakeTree("types"));
            try
            {
                DataGridView types = Tab(form, 2, "fileTypesGrid");
                int txt = RowWhere(types, r => Convert.ToString(r.Cells["Extension"].Value) == ".txt");
                // The .txt row covers every .txt in the tree: the three a.txt files in the root,
                // sub1 and sub2, and empty.txt.
                Assert.Equal(new[] { "a.txt", "a.txt", "a.txt", "empty.txt" }, Viewer(() => Call(form, "OnFileTypeCellClick", null, Row(txt))));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Attributes_row_opens_the_files_with_that_attribute()
        {
            DAPForm form = Start(MakeTree("attributes"));
            try
            {
                DataGridView attributes = Tab(form, 3, "attributesGrid");
                int readOnly = RowWhere(attributes, r => Convert.ToString(r.Cells["Column1"].Value).Contains("ReadOnly"));
                // Only sub2/a.txt was made read-only, so the viewer lists that single a.txt.
                Assert.Equal(new[] { "a.txt" }, Viewer(() => Call(form, "OnAttributeCellClick", null, Row(readOnly))));
            }
            finally { Close(form); }
        }

        [Fact]
        public void File_sizes_row_opens_the_files_of_its_size_range()
        {
            DAPForm form = Start(MakeTree("sizes"));
            try
            {
                // The size range text is "<low> - <high>" as the sizes tab writes it.
                DataGridView sizes = Tab(form, 4, "FileSizeGrid");
                // The row whose Size holds exactly 200000 must be large.dat's alone.
                int large = RowWhere(sizes, r => Convert.ToInt64(r.Cells["Size"].Value) == 200000);
                Assert.Equal(new[] { "large.dat" }, Viewer(() => Call(form, "OnFileSizeCellClick", null, Row(large))));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Date_tab_fills_for_each_radio_and_its_rows_open_the_files_of_that_date()
        {
            DAPForm form = Start(MakeTree("dates"));
            try
            {
                DataGridView grid = Tab(form, 5, "FileDateGrid");
                // DateVal is the date range GetFilesOfDate takes: 0 today, 1 yesterday, 7 this
                // year, 9 two or more years old.
                Func<int, string[]> open = range =>
                {
                    int row = RowWhere(grid, r => Convert.ToInt32(r.Cells["DateVal"].Value) == range);
                    return Viewer(() => Call(form, "FileDateGridCellClick", null, Row(row)));
                };
                // The eight files written during the run; pic.jpg was moved to yesterday and
                // large.dat to Old.
                string[] today = { "a.txt", "a.txt", "a.txt", "arc.zip", "big.bin", "d.log", "empty.txt", "x.tmp" };
                Assert.Equal(today, open(0));
                Assert.Equal(new[] { "pic.jpg" }, open(1));
                string[] recent = today.Concat(new[] { "pic.jpg" }).OrderBy(n => n).ToArray();
                // Range 5 takes both today's files and yesterday's pic.jpg.
                Assert.Equal(recent, open(5));
                // Range 7 includes pic.jpg only when yesterday falls in the current year; on the
                // first day of a year it drops out.
                Assert.Equal(DateTime.Today.AddDays(-1).Year == DateTime.Today.Year ? recent : today, open(7));
                Assert.Equal(new[] { "large.dat" }, open(9));

                // Last write time: the third radio.
                Ui.Run(() => Field<RadioButton>(form, "dateDescendingRadio").Checked = true);
                // By last write time the ranges must split the same way: pic.jpg alone yesterday,
                // large.dat alone in the oldest range.
                Assert.Equal(new[] { "pic.jpg" }, open(1));
                Assert.Equal(new[] { "large.dat" }, open(9));

                // Last access time: the second radio; large.dat was last read in 2020, pic.jpg today.
                Ui.Run(() => Field<RadioButton>(form, "fileDateBeforeRadio").Checked = true);
                // By access time every file except large.dat counts as today, pic.jpg included,
                // since only its write time was moved.
                Assert.Equal(today.Concat(new[] { "pic.jpg" }).OrderBy(n => n).ToArray(), open(0));
                Assert.Equal(new[] { "large.dat" }, open(9));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Time_tab_fills_for_each_radio_and_its_rows_open_the_files_of_that_hour()
        {
            DAPForm form = Start(MakeTree("times"));
            try
            {
                DataGridView grid = Tab(form, 6, "FileTimeGrid");
                Func<string, string[]> open = slot =>
                {
                    int row = RowWhere(grid, r => Convert.ToString(r.Cells["Time Group"].Value) == slot);
                    // The slot must hold exactly one file, which ClearHour guarantees by keeping
                    // large.dat's hours apart from the other files'.
                    Assert.Equal(1L, Ui.Run(() => Convert.ToInt64(((DataRowView)grid.Rows[row].DataBoundItem)["FileCount"])));
                    return Viewer(() => Call(form, "OnFileTimeCellClick", null, Row(row)));
                };
                // large.dat was written at Old (on Mono its creation time is that too) and read
                // at OldAccess.
                Assert.Equal(new[] { "large.dat" }, open(Slot(Old)));
                Ui.Run(() => Field<RadioButton>(form, "fileTimeAfterRadio").Checked = true);
                // The after radio still puts large.dat in Old's hour, while the before radio below
                // uses OldAccess's hour.
                Assert.Equal(new[] { "large.dat" }, open(Slot(Old)));
                Ui.Run(() => Field<RadioButton>(form, "fileTimeBeforeRadio").Checked = true);
                Assert.Equal(new[] { "large.dat" }, open(Slot(OldAccess)));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Ownership_tab_is_built_behind_the_wait_screen()
        {
            DAPForm form = Start(MakeTree("owners"));
            try
            {
                DataGridView grid = Tab(form, 7, "FileOwnershipGrid");
                // Mono gives no access control lists, so no owner is found; the table still comes
                // with its columns and the wait screen is closed again.
                DataTable table = Ui.Run(() => (DataTable)grid.DataSource);
                Assert.Contains("Owner", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // No WaitScreen may be left open once the ownership table has been built.
                Assert.Null(Ui.OpenForm<WaitScreen>());
            }
            finally { Close(form); }
        }

        [Fact]
        public void Custom_types_tab_row_opens_the_files_of_its_type()
        {
            DAPForm form = Start(MakeTree("custom"));
            try
            {
                DataGridView grid = Tab(form, 8, "CustomTypesSummaryGrid");
                // The row is chosen by the numeric custom type value; ZeroSizeFiles must match
                // only empty.txt.
                int zero = RowWhere(grid, r => Convert.ToInt32(r.Cells["customType"].Value) == (int)cEnums.eCustomFileType.ZeroSizeFiles);
                Assert.Equal(new[] { "empty.txt" }, Viewer(() => Call(form, "OnCustomTypeCellClick", null, Row(zero))));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Folders_tab_radios_pick_first_level_or_deeper_folders_and_a_row_opens_its_files()
        {
            DAPForm form = Start(MakeTree("folders"));
            try
            {
                DataGridView grid = Tab(form, 9, "FoldersSubFoldersGrid");
                Func<string[]> names = () => Ui.Run(() => ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => Convert.ToString(r["FND"])).OrderBy(n => n).ToArray());
                // The default radio lists the first-level folders, sub1 and sub2.
                Assert.Equal(new[] { "sub1", "sub2" }, names());
                Tab(form, 2, "fileTypesGrid");
                // Leaving for another tab and coming back must show the same rows, not an emptied
                // or different set.
                Tab(form, 9, "FoldersSubFoldersGrid");
                Assert.Equal(new[] { "sub1", "sub2" }, names());
                Ui.Run(() => Field<RadioButton>(form, "foldersTopRadio").Checked = true);
                // The top radio lists only the deeper folder, deep.
                Assert.Equal(new[] { "deep" }, names());
                Ui.Run(() => Field<RadioButton>(form, "foldersAllRadio").Checked = true);
                Assert.Equal(new[] { "deep", "sub1", "sub2" }, names());

                int sub1 = RowWhere(grid, r => Convert.ToString(r.Cells["Folder Path"].Value).EndsWith("sub1"));
                // sub1's drill-down includes files in its nested folder: a.txt and large.dat
                // directly, d.log from deep.
                Assert.Equal(new[] { "a.txt", "d.log", "large.dat" }, Viewer(() => Call(form, "OnFoldersCellClick", null, Row(sub1))));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Details_menu_opens_a_viewer_for_each_selected_row()
        {
            DAPForm form = Start(MakeTree("details"));
            try
            {
                DataGridView sizes = Tab(form, 4, "FileSizeGrid");
                // With every size row selected, one viewer opens per row; the two rows hold 1 and
                // 9 files, all ten between them.
                Ui.Run(() => { foreach (DataGridViewRow r in sizes.Rows) r.Selected = true; });
                List<string[]> seen = Modals(() => Call(form, "ShowFilesByCategory", null, EventArgs.Empty));
                Assert.Equal(new[] { 1, 9 }, seen.Select(s => s.Length).OrderBy(n => n).ToArray());

                DataGridView dates = Tab(form, 5, "FileDateGrid");
                // Only the yesterday row is selected, so Details opens a single viewer.
                Ui.Run(() => { dates.ClearSelection(); dates.Rows[RowWhere(dates, r => Convert.ToInt32(r.Cells["DateVal"].Value) == 1)].Selected = true; });
                Assert.Equal(new[] { "pic.jpg" }, Viewer(() => Call(form, "ShowFilesByCategory", null, EventArgs.Empty)));

                DataGridView times = Tab(form, 6, "FileTimeGrid");
                Ui.Run(() => { times.ClearSelection(); times.Rows[RowWhere(times, r => Convert.ToString(r.Cells["Time Group"].Value) == Slot(Old))].Selected = true; });
                Assert.Equal(new[] { "large.dat" }, Viewer(() => Call(form, "ShowFilesByCategory", null, EventArgs.Empty)));
            }
            finally { Close(form); }
        }

        [Fact]
        public void A_tab_shown_again_for_an_earlier_folder_shows_that_folders_rows()
        {
            DAPForm form = Start(MakeTree("revisit"));
            try
            {
                Tab(form, 2, "fileTypesGrid");
                TreeNode root = Ui.Run(() => form.treeView1.SelectedNode);
                // sub1 is found among the root node's children by name, with trailing slashes
                // dropped.
                TreeNode sub1 = Ui.Run(() => root.Nodes.Cast<TreeNode>().First(n => n.Name.TrimEnd('/', '\\').EndsWith("sub1")));
                Func<int> files = () => Ui.Run(() => ((DataTable)Field<DataGridView>(form, "fileTypesGrid").DataSource).Rows.Cast<DataRow>().Sum(r => Convert.ToInt32(r["No of Files"])));
                Ui.Run(() => form.treeView1.SelectedNode = sub1);
                // sub1 holds three files (a.txt, large.dat and deep/d.log) and the root ten; going
                // back to the root must not keep sub1's counts.
                Assert.Equal(3, files());
                Ui.Run(() => form.treeView1.SelectedNode = root);
                Assert.Equal(10, files());
            }
            finally { Close(form); }
        }

        [Fact]
        public void Biggest_oldest_zero_size_and_all_files_lists_open_the_viewer()
        {
            string path = MakeTree("lists");
            // At 25000000 bytes, huge.iso is expected to be the only file on the biggest-files
            // list.
            using (FileStream s = File.Create(Path.Combine(path, "huge.iso"))) s.SetLength(25000000);
            DAPForm form = Start(path);
            try
            {
                Assert.Equal(new[] { "huge.iso" }, Viewer(() => Call(form, "FileViewer_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "large.dat" }, Viewer(() => Call(form, "OnOldestFilesClick", null, EventArgs.Empty)));
                Assert.Equal(new[] { "empty.txt" }, Viewer(() => Call(form, "zeroSizeFilesLabel_LinkClicked", null, EventArgs.Empty)));
                // The recursive list holds all eleven files: MakeTree's ten and huge.iso.
                Assert.Equal(11, Viewer(() => Call(form, "ShowAllFilesRecursive", null, EventArgs.Empty)).Length);

                DataGridView explorer = Tab(form, 1, "FileExplorerGrid");
                // sub1 is selected by the explorer row's Name cell before the subfolder search is
                // run.
                Ui.Run(() => { explorer.ClearSelection(); explorer.Rows[RowWhere(explorer, r => Convert.ToString(r.Cells["Name"].Value) == "sub1")].Selected = true; });
                Assert.Equal(new[] { "a.txt", "d.log", "large.dat" }, Viewer(() => Call(form, "OnSearchSubfoldersClick", null, EventArgs.Empty)));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Duplicate_lists_and_the_three_tree_menu_sets_find_their_duplicates()
        {
            string path = MakeTree("dups");
            // Two copies of one file with the same size and times: duplicates by name, by name and
            // size, and by name and creation time.
            File.WriteAllBytes(Path.Combine(path, "sub2", "same.txt"), new byte[10]);
            File.WriteAllBytes(Path.Combine(path, "sub1", "same.txt"), new byte[10]);
            File.SetLastWriteTime(Path.Combine(path, "sub1", "same.txt"), Old);
            File.SetLastWriteTime(Path.Combine(path, "sub2", "same.txt"), Old);
            // The sub1 and sub2 a.txt files get write times a day apart, and the root a.txt keeps
            // the time it was written, so no a.txt pair matches by date. Root and sub2 a.txt are
            // both 100 bytes and match by size.
            File.SetLastWriteTime(Path.Combine(path, "sub1", "a.txt"), Old.AddDays(1));
            File.SetLastWriteTime(Path.Combine(path, "sub2", "a.txt"), Old.AddDays(2));
            DAPForm form = Start(path);
            try
            {
                string[] byName = Viewer(() => Call(form, "duplicateFilesLabel_LinkClicked", null, EventArgs.Empty));
                Assert.Equal(new[] { "a.txt", "a.txt", "a.txt", "same.txt", "same.txt" }, byName);
                string[] bySize = Viewer(() => Call(form, "duplicateFilesSizeLabel_LinkClicked", null, EventArgs.Empty));
                Assert.Equal(new[] { "a.txt", "a.txt", "same.txt", "same.txt" }, bySize);
                string[] byDate = Viewer(() => Call(form, "OnDuplicateFilesClick", null, EventArgs.Empty));
                Assert.Equal(new[] { "same.txt", "same.txt" }, byDate);

                // The tree menu's three sets must give the same files as the matching quick lists.
                Assert.Equal(byName, Viewer(() => Call(form, "ShowDuplicateFilesSetOne", null, EventArgs.Empty)));
                Assert.Equal(bySize, Viewer(() => Call(form, "ShowDuplicateFilesSetTwo", null, EventArgs.Empty)));
                Assert.Equal(byDate, Viewer(() => Call(form, "ShowDuplicateFilesSetThree", null, EventArgs.Empty)));
            }
            finally { Close(form); }
        }

        /// <summary>
        /// The custom file types come from extension lists in the settings store, under the key and
        /// value names the code reads (string-table names; the temporary files under their own).
        /// </summary>
        private static void WithTypeFilters(Action action)
        {
            // The key names come from the string table by number, and the extension lists are
            // joined with no separator, as in "*.tmp*.temp".
            string filterKey = cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + StringTable.StringLookup.GetString(88226);
            string tempKey = cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + "Filters";
            // Each entry pairs a string-table number, which gives a value name, with the extension
            // list stored under it.
            var lists = new Dictionary<int, string> { { 74408, "*.zip" }, { 74624, "*.log" }, { 75228, "*.jpg" }, { 75424, "*.mp3" }, { 75620, "*.avi" } };
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(filterKey))
                    foreach (var list in lists)
                        key.SetValue(cResourceManager.LoadString(StringTable.StringLookup.GetString(list.Key)), list.Value);
                // Filters is opened once for each value, and both values end up under the same
                // key.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(tempKey))
                    key.SetValue(cResourceManager.LoadString("prpTemporaryTemp"), "*.tmp*.temp");
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(tempKey))
                    key.SetValue(cResourceManager.LoadString("prpTemporaryAdobeFlas"), "*.swf*.flv");
                action();
            }
            finally
            {
                // DeleteSubKeyTree with false does not throw when a key was never made, so a
                // failure part-way through still leaves no keys behind.
                Registry.CurrentUser.DeleteSubKeyTree(filterKey, false);
                Registry.CurrentUser.DeleteSubKeyTree(tempKey, false);
            }
        }

        [Fact]
        public void Compressed_junk_temporary_image_audio_and_video_lists_open_their_files()
        {
            string path = MakeTree("typelists");
            // Extra files for the audio, video and second temporary extension lists.
            Write(path, "song.mp3", 3000);
            Write(path, "movie.avi", 4000);
            Write(path, "y.temp", 10);
            DAPForm form = Start(path);
            try
            {
                WithTypeFilters(() =>
                {
                    Assert.Equal(new[] { "arc.zip" }, Viewer(() => Call(form, "compressedFilesLabel_LinkClicked", null, EventArgs.Empty)));
                    Assert.Equal(new[] { "d.log" }, Viewer(() => Call(form, "unnecessaryFilesLabel_LinkClicked", null, EventArgs.Empty)));
                    Assert.Equal(new[] { "d.log" }, Viewer(() => Call(form, "ShowJunkFiles", null, EventArgs.Empty)));
                    // Both extensions in the temporary list are matched, giving x.tmp and y.temp.
                    Assert.Equal(new[] { "x.tmp", "y.temp" }, Viewer(() => Call(form, "temporaryFilesLabel_LinkClicked", null, EventArgs.Empty)));
                    Assert.Equal(new[] { "pic.jpg" }, Viewer(() => Call(form, "imageFilesLabel_LinkClicked", null, EventArgs.Empty)));
                    Assert.Equal(new[] { "song.mp3" }, Viewer(() => Call(form, "audioFilesLabel_LinkClicked", null, EventArgs.Empty)));
                    Assert.Equal(new[] { "movie.avi" }, Viewer(() => Call(form, "videoFilesLabel_LinkClicked", null, EventArgs.Empty)));
                });
            }
            finally { Close(form); }
        }

        [Fact]
        public void Custom_types_report_dialog_opens_the_files_of_the_chosen_type()
        {
            string path = MakeTree("report");
            Write(path, "a.swf", 10);
            Write(path, "b.flv", 10);
            DAPForm form = Start(path);
            try
            {
                WithTypeFilters(() =>
                {
                    // The handler is started from a pool thread so the test can work on the report
                    // window before the handler returns.
                    Task dialog = Task.Run(() => Ui.Run(() => Call(form, "OnCustomTypesReportClick", null, EventArgs.Empty)));
                    Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<CustomTypesReport>().Any(f => f.Visible), 10000));
                    CustomTypesReport report = Ui.OpenForm<CustomTypesReport>();
                    // The item named for images must open the images.
                    Ui.Run(() => { ListBox list = Field<ListBox>(report, "fileTypeSelectionListBox"); list.SelectedIndex = list.Items.IndexOf("Image Files"); });
                    Assert.Equal(new[] { "pic.jpg" }, Viewer(() => Call(report, "openBtn_Click", null, EventArgs.Empty)));
                    // The Flash item lists the files of each extension in its filter, not the first alone.
                    Ui.Run(() => { ListBox list = Field<ListBox>(report, "fileTypeSelectionListBox"); list.SelectedIndex = list.Items.IndexOf(cResourceManager.LoadString("LSID_FileType_12")); });
                    Assert.Equal(new[] { "a.swf", "b.flv" }, Viewer(() => Call(report, "openBtn_Click", null, EventArgs.Empty)));
                    // Closing the report lets the handler return; the wait is capped at 10 seconds
                    // and its result is not asserted.
                    Ui.Run(() => report.Close());
                    dialog.Wait(10000);
                });
            }
            finally { Close(form); }
        }

        [Fact]
        public void File_size_bands_meet_and_hold_each_file_once()
        {
            DAPForm form = Start(MakeEdges("bands"));
            try
            {
                DataGridView sizes = Tab(form, 4, "FileSizeGrid");
                // Column 1 of each size row holds its file count; together the rows must count
                // MakeEdges' six files exactly once.
                int[] counts = Ui.Run(() => sizes.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(((DataRowView)r.DataBoundItem)[1])).ToArray());
                Assert.Equal(6, counts.Sum());
                // Opening every row and merging the names must list each file once, none lost or
                // doubled at a band edge.
                string[] opened = Enumerable.Range(0, counts.Length).SelectMany(i => Viewer(() => Call(form, "OnFileSizeCellClick", null, Row(i)))).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "clip2.mkv", "empty.txt", "g.bin", "k16.bin", "m1.bin", "m10.bin" }, opened);
            }
            finally { Close(form); }
        }

        [Fact]
        public void Recent_day_rows_open_their_own_range_for_each_radio()
        {
            // Only two files, both written during the run, so every recent-day row holds both.
            string root = Path.Combine("/tmp/reports-tests", "recent-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(root);
            Write(root, "a.txt", 10);
            Write(root, "b.txt", 20);
            DAPForm form = Start(root);
            try
            {
                DataGridView grid = Tab(form, 5, "FileDateGrid");
                foreach (string radio in new[] { "dateDescendingRadio", "fileDateBeforeRadio", "createdDateRadio" })
                {
                    Ui.Run(() => Field<RadioButton>(form, radio).Checked = true);
                    // In build order (column 6) the rows are today, the last 7 days, the last 15
                    // days, then the months and the year: no two open the same range.
                    DataGridViewRow[] rows = Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().OrderBy(r => Convert.ToInt32(((DataRowView)r.DataBoundItem)[6])).ToArray());
                    int[] ranges = Ui.Run(() => rows.Select(r => Convert.ToInt32(r.Cells["DateVal"].Value)).ToArray());
                    // Every row's DateVal must be distinct, so no two rows share a range.
                    Assert.Equal(ranges.Length, ranges.Distinct().Count());
                    // The second row in build order, the last seven days, must open both files
                    // under each radio.
                    Assert.Equal(new[] { "a.txt", "b.txt" }, Viewer(() => Call(form, "FileDateGridCellClick", null, Row(rows[1].Index))));
                }
            }
            finally { Close(form); }
        }

        [Fact]
        public void A_folders_drill_down_leaves_out_a_sibling_with_the_same_start()
        {
            DAPForm form = Start(MakeEdges("siblings"));
            try
            {
                DataGridView folders = Tab(form, 9, "FoldersSubFoldersGrid");
                // media and media_old share the start of their path; matching the end "/media"
                // picks the right row.
                int media = RowWhere(folders, r => Convert.ToString(r.Cells["Folder Path"].Value).TrimEnd('/').EndsWith("/media"));
                // Only media's two files: clip2.mkv in media_old must be left out.
                Assert.Equal(new[] { "g.bin", "m10.bin" }, Viewer(() => Call(form, "OnFoldersCellClick", null, Row(media))));

                DataGridView explorer = Tab(form, 1, "FileExplorerGrid");
                Ui.Run(() => { explorer.ClearSelection(); explorer.Rows[RowWhere(explorer, r => Convert.ToString(r.Cells["Name"].Value) == "media")].Selected = true; });
                Assert.Equal(new[] { "g.bin", "m10.bin" }, Viewer(() => Call(form, "OnSearchSubfoldersClick", null, EventArgs.Empty)));
            }
            finally { Close(form); }
        }

        [Fact]
        public void Time_slots_hold_each_file_once_show_size_in_its_column_and_Details_opens_the_last_slot()
        {
            DAPForm form = Start(MakeEdges("slots"));
            try
            {
                DataGridView grid = Tab(form, 6, "FileTimeGrid");
                // Shown again from its kept table after the automatic unit is chosen: each size
                // stays in its own column (the 10 am hour's differ).
                string unit = DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit;
                try
                {
                    Ui.Run(() => Field<ToolStripMenuItem>(form, "FileMenuItem").PerformClick());
                    Func<object[]> sizes = () => Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { ((DataRowView)r.DataBoundItem)["Size"], ((DataRowView)r.DataBoundItem)["SizeOnDisk"] }).ToArray());
                    object[] shown = sizes();
                    Tab(form, 5, "FileDateGrid");
                    Tab(form, 6, "FileTimeGrid");
                    // After leaving the tab and coming back, Size and SizeOnDisk must match what
                    // was shown before, value for value and in order.
                    Assert.Equal(shown, sizes());
                }
                finally { DAPLibrary.DiskDriveDetails.DiskRptDisplayUnit = unit; }
                Ui.Run(() => Field<RadioButton>(form, "fileTimeAfterRadio").Checked = true);
                Func<string, int> slot = time => RowWhere(grid, r => Convert.ToString(r.Cells["Time Group"].Value) == time);
                DataRowView[] rows = Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().Select(r => (DataRowView)r.DataBoundItem).ToArray());
                // Under the after radio the six files are counted once across all the slots.
                Assert.Equal(6L, rows.Sum(r => Convert.ToInt64(r["FileCount"])));
                // k16.bin is written at exactly 10:00:00, so the 9 am slot is empty and clicking
                // it opens no window.
                Assert.Empty(Modals(() => Call(form, "OnFileTimeCellClick", null, Row(slot("09:00:00 am to 10:00:00 am")))));

                // k16.bin and clip2.mkv: 16484 bytes, more on disk.
                DataRowView ten = Ui.Run(() => (DataRowView)grid.Rows[slot("10:00:00 am to 11:00:00 am")].DataBoundItem);
                // 16384 plus 100 bytes: Size_2 holds the raw total, and Size must be that total as
                // ToFileSize formats it.
                Assert.Equal(16484L, ten["Size_2"]);
                Assert.Equal(Ui.Run(() => Field<DAPLibrary.DiskDriveDetails>(form, "diskDriveDetails").ToFileSize(16484)), ten["Size"]);
                Assert.Equal(Ui.Run(() => Field<DAPLibrary.DiskDriveDetails>(form, "diskDriveDetails").ToFileSize((long)ten["SizeOnDisk_2"])), ten["SizeOnDisk"]);

                // empty.txt, written at 23:30, falls in the last slot, which ends at 12:00:00 am.
                Ui.Run(() => { grid.ClearSelection(); grid.Rows[slot("11:00:00 pm to 12:00:00 am")].Selected = true; });
                Assert.Equal(new[] { "empty.txt" }, Viewer(() => Call(form, "ShowFilesByCategory", null, EventArgs.Empty)));
            }
            finally { Close(form); }
        }
    }
}
