/*
 * Drives the main window's file operations end to end. Each test builds a small, fresh folder tree
 * under /tmp with MakeData, opens DAPForm on it through Start, and selects a grid row or tree
 * node. It then fires a menu item with Click, answers any dialog or message box, and checks the
 * disk, the FolderInfo data on the tree nodes, the clipboard, or the text appended to the
 * program's log. Menu items, dialog controls and handlers are private, so they are reached by
 * reflection with the Any flags, and a renamed field fails a test at run time rather than at
 * compile time. Log checks take the log length before an action and read only what was appended
 * after it, and checks that depend on a desktop opener on PATH are gated by OpenerInstalled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DiskAnalyzerPro;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// The file operations of the main window (explorer grid, folders grid, folder tree, overview
    /// top files, Tools tab), each started from the main window as the program starts it, on files
    /// made for the test under /tmp.
    /// </summary>
    public class FileOperationTests : IDisposable
    {
        /// <summary>
        /// Wide enough to find public or private, instance or static members; Field and the
        /// GetMethod calls use it to reach controls and handlers that the forms keep private.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Looks the field up on the object's runtime type and casts it. A wrong name makes
        /// GetField return null, so GetValue throws; a wrong T throws InvalidCastException. Either
        /// way the test fails. Private fields declared only on a base class are not found this way.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        // ---- data and main window ----------------------------------------------------------

        /// <summary>A fresh folder: a.txt, big.bin, .hidden.txt, sub1/b.txt, sub1/deep/c.log, sub2/d.dat.</summary>
        private static string MakeData()
        {
            // Each call gets its own folder, named from the first 8 hex digits of a new GUID.
            // Tests therefore never share files, even though they all sit under the same
            // /tmp/fileops-t parent.
            string root = Path.Combine("/tmp/fileops-t", Guid.NewGuid().ToString("N").Substring(0, 8));
            // Creating sub1/deep also creates sub1. The tree is three levels deep, so tests can
            // tell top-level-only behaviour from recursive behaviour.
            Directory.CreateDirectory(Path.Combine(root, "sub1", "deep"));
            Directory.CreateDirectory(Path.Combine(root, "sub2"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "hello");
            // 20000 zero bytes make big.bin by far the largest file. The text files hold between 1
            // and 5 characters.
            File.WriteAllBytes(Path.Combine(root, "big.bin"), new byte[20000]);
            // The leading dot makes the file hidden on Unix. It stays in root, so tests that pick
            // single items never select it.
            File.WriteAllText(Path.Combine(root, ".hidden.txt"), "h");
            File.WriteAllText(Path.Combine(root, "sub1", "b.txt"), "bb");
            File.WriteAllText(Path.Combine(root, "sub1", "deep", "c.log"), "ccc");
            File.WriteAllText(Path.Combine(root, "sub2", "d.dat"), "dddd");
            return root;
        }

        /// <summary>Starts the main window on the folder as Program.Main does and shows the given report tab.</summary>
        private static DAPForm Start(string root, int tab)
        {
            // The wait needs three things before the tab is switched: the global scan-complete
            // flag, a root tree node whose name (trailing slash removed) equals root, and a
            // selected node. Tab 0 is the overview, 1 the file explorer grid and 9 the folders
            // grid, as the test sections use them.
            DAPForm form = Ui.Run(() => new DAPForm(root));
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0
                && form.treeView1.Nodes[0].Name.TrimEnd('/') == root && form.treeView1.SelectedNode != null));
            Ui.Run(() => form.FileTypesTabControl.SelectedIndex = tab);
            return form;
        }

        private static void Close(DAPForm form)
        {
            Ui.Run(() => form.Close());
        }

        /// <summary>Closes what a failed test left open: its dialogs and message boxes (each may
        /// lead its handler on to another), then its main windows.</summary>
        public void Dispose()
        {
            // Each pass closes the most recently opened visible form. Closing a message box can
            // let its handler go on to open another box or dialog, so the list is read again every
            // pass and the 100 ms sleep gives that handler time to run. The 20-pass limit stops a
            // handler that keeps opening boxes from looping forever. Main windows, opened first,
            // are closed last.
            for (int i = 0; i < 20; i++)
            {
                Form open = Ui.Run(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible));
                if (open == null)
                    break;
                Ui.Run(() => open.Close());
                Thread.Sleep(100);
            }
        }

        /// <summary>Selects the one row of the grid whose cell column holds the value.</summary>
        private static void SelectRow(DataGridView grid, string column, string value)
        {
            // The wait allows 10 s for a matching row, because a grid can still be filling after
            // Start or after a previous action. Convert.ToString turns a null cell into "" so it
            // simply doesn't match. The message names the value that was looked for.
            Assert.True(Ui.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[column].Value) == value), 10000), "row " + value);
            Ui.Run(() =>
            {
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
                grid.ClearSelection();
                // Setting CurrentCell moves the grid's current row to this row, so the current row
                // and the selected row agree whichever one a handler reads. It must be a visible
                // cell, because setting CurrentCell to a hidden one throws. Setting it also
                // selects that cell, which is why the selection is cleared again before only the
                // row is marked.
                grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                grid.ClearSelection();
                row.Selected = true;
            });
        }

        /// <summary>Clicks the menu item as the user does; a modal dialog it opens does not block the test.</summary>
        private static void Click(DAPForm form, string item)
        {
            ToolStripMenuItem menuItem = Field<ToolStripMenuItem>(form, item);
            // BeginInvoke only queues the click, so this call returns before the handler runs. A
            // handler that then shows a modal dialog or message box leaves the test free to find
            // it with WaitForm, Answer or PickFolder. Calling PerformClick directly would wait
            // until the dialog closed.
            Ui.Run(() => form.BeginInvoke(new Action(() => menuItem.PerformClick())));
        }

        /// <summary>
        /// Sleeps first so that queued handlers and timers have had time to post their work, then
        /// processes pending messages once.
        /// </summary>
        private static void Idle(int ms = 300)
        {
            Thread.Sleep(ms);
            Ui.Run(() => Application.DoEvents());
        }

        // ---- dialogs --------------------------------------------------------------------------

        private static T WaitForm<T>(int ms = 10000) where T : Form
        {
            T form = null;
            // The predicate stores the form it finds, so the form returned is the one that made
            // the wait succeed. Only visible forms count, because a hidden form stays in
            // Application.OpenForms.
            Assert.True(Ui.WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, ms), typeof(T).Name + " did not open");
            return form;
        }

        private static Form WaitForm(string typeName, int ms = 10000)
        {
            Form form = null;
            // Matches on the full type name string, for internal nested form types such as the
            // message-box form and the common-dialog form, which the test cannot name as types.
            Assert.True(Ui.WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == typeName)) != null, ms), typeName + " did not open");
            return form;
        }

        private static bool MessageBoxOpen()
        {
            // A visible message-box form means some handler reported an error or asked a question.
            // Tests that expect a silent result assert this is false.
            return Ui.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm"));
        }

        /// <summary>Waits for a message box, answers it with the button of that result and returns its text.</summary>
        private static string Answer(DialogResult answer)
        {
            // Waits for the next visible message box, whichever handler showed it.
            Form box = WaitForm("System.Windows.Forms.MessageBox+MessageBoxForm");
            return Ui.Run(() =>
            {
                string text = Field<string>(box, "msgbox_text");
                // Matches either the button's DialogResult or its caption against the enum name.
                // For example, Answer(DialogResult.Yes) on a Yes/No box clicks Yes, so the waiting
                // handler's MessageBox.Show returns Yes.
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer || b.Text == answer.ToString());
                // When no button matches, setting the form's DialogResult still closes the modal
                // box with that result.
                if (button != null)
                    button.PerformClick();
                else
                    box.DialogResult = answer;
                return text;
            });
        }

        /// <summary>Chooses the folder in the folder picker (FolderSelectDialog) and presses OK.</summary>
        private static void PickFolder(string folder)
        {
            // The folder picker shows up as a common-dialog form whose private owner field holds
            // the FolderBrowserDialog.
            Form dialogForm = WaitForm("System.Windows.Forms.CommonDialog+DialogForm");
            Ui.Run(() =>
            {
                FolderBrowserDialog dialog = Field<FolderBrowserDialog>(dialogForm, "owner");
                // Setting SelectedPath and clicking the dialog's private OK button returns OK with
                // that path to the handler that opened the picker.
                dialog.SelectedPath = folder;
                Field<Button>(dialog, "okButton").PerformClick();
            });
        }

        // ---- log ------------------------------------------------------------------------------

        private static long LogLength()
        {
            // The log's size in bytes right now, or 0 if it hasn't been created yet. Tests use it
            // as the start offset for LogSince.
            FileInfo log = new FileInfo(cGlobalSettings.oLogger.LogFile);
            return log.Exists ? log.Length : 0;
        }

        private static string LogSince(long start)
        {
            string file = cGlobalSettings.oLogger.LogFile;
            if (!File.Exists(file))
                return "";
            byte[] all = File.ReadAllBytes(file);
            // Decodes only the bytes appended after start. Math.Min keeps the offset inside the
            // file and Math.Max keeps the count from going negative. For example, start 1000 on a
            // 1200-byte log decodes bytes 1000 to 1199, while start 1300 on the same log gives "".
            return System.Text.Encoding.UTF8.GetString(all, (int)Math.Min(start, all.Length), (int)Math.Max(0, all.Length - start));
        }

        private static bool OpenerInstalled()
        {
            // Looks for xdg-open, gnome-open or kfmclient in every PATH directory, split on ':'.
            // When one exists, the program may really open the item, so tests only insist on the
            // failure or fallback log text when none is found.
            return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':')
                .Any(d => new[] { "xdg-open", "gnome-open", "kfmclient" }.Any(n => File.Exists(Path.Combine(d, n))));
        }

        private static TreeNode Child(DAPForm form, string name)
        {
            // Finds a direct child of the root node by the last segment of its Name, trailing
            // slash removed, and returns null when there is none. The '/' in the suffix keeps
            // "sub1" from matching "sub1new", because "/sub1new" does not end with "/sub1".
            return Ui.Run(() => form.treeView1.Nodes[0].Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Name.TrimEnd('/').EndsWith("/" + name)));
        }

        // ==== File-explorer grid menu (tab 1) ====================================================

        [Fact]
        public void ExplorerOpen_FolderRow_GoesIntoTheFolder()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            Click(form, "ExplorerItemOne");
            // Opening a folder row moves the tree selection to that folder's node. Node names may
            // end in '/', hence the TrimEnd before comparing.
            Assert.True(Ui.WaitFor(() => form.treeView1.SelectedNode != null && form.treeView1.SelectedNode.Name.TrimEnd('/') == root + "/sub1", 5000), "tree selection");
            Close(form);
        }

        [Fact]
        public void ExplorerOpen_FileRow_WithoutOpenerFallsBackToOpenWith()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            long log = LogLength();
            Click(form, "ExplorerItemOne");
            // 800 ms leaves time for a process start to be tried and for its outcome to be logged.
            Idle(800);
            Assert.False(MessageBoxOpen(), "no error box");
            string written = LogSince(log);
            // Whatever the opener does, opening a.txt must neither show a box nor log the
            // open-file error. The open-with fallback text is only required when no opener is on
            // PATH.
            Assert.DoesNotContain("Open File Exception", written);
            if (!OpenerInstalled())
                Assert.Contains("First Use Open with Dialog", written);
            Close(form);
        }

        [Fact]
        public void ExplorerOpenWith_StartsTheOpenWithCommand()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            long log = LogLength();
            Click(form, "ExplorerItemThree");
            Idle(800);
            // There is no rundll32 here, so the start fails and is logged by ShowOpenWithDialog.
            string written = LogSince(log);
            // The failed start is caught and logged inside the open-with path, and no "Open with
            // Context Menu" entry is written.
            Assert.Contains("Failed to launch open with dialogue", written);
            Assert.DoesNotContain("Open with Context Menu", written);
            Close(form);
        }

        [Fact]
        public void ExplorerRunAsAdministrator_StartsOnlyForAFolder()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            long log = LogLength();
            Click(form, "ExplorerItemFour");
            Idle(500);
            // On a file row this item must not try the start that logs the context-menu error.
            Assert.DoesNotContain("Open with Context Menu", LogSince(log));

            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            Click(form, "ExplorerItemFour");
            Idle(800);
            // The offset taken before the first click is kept, so this search covers the output of
            // both clicks. Without an opener, the folder row's start fails with Win32Exception and
            // is logged.
            if (!OpenerInstalled())
                Assert.Contains("Open with Context Menu in the file explorer System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void ExplorerCommandPrompt_StartsTheShellInTheFolder()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            long log = LogLength();
            Click(form, "ExplorerItemFive");
            Idle(800);
            // No cmd.exe here: the start is tried and its failure logged.
            Assert.Contains("CMD Prompt Context Menu in the file explorer System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void ExplorerNewFolder_CreatesItAndAddsTheTreeNode()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            // A file row is selected, yet the new folder must appear under root, the folder
            // selected in the tree.
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Click(form, "ExplorerItemTwo");
            CreateNewFolder dialog = WaitForm<CreateNewFolder>();
            Ui.Run(() =>
            {
                // The dialog's controls are private. btnOk is read as IButtonControl so that
                // PerformClick works whatever button class it is.
                Field<TextBox>(dialog, "txbFolderName").Text = "made";
                Field<IButtonControl>(dialog, "btnOk").PerformClick();
            });
            // Both the tree node and the directory must appear; creating only one of them fails
            // the test.
            Assert.True(Ui.WaitFor(() => Child(form, "made") != null, 5000), "new tree node");
            Assert.True(Directory.Exists(Path.Combine(root, "made")));
            Close(form);
        }

        [Fact]
        public void ExplorerRename_File_RenamesOnDiskAndInTheFolderData()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Click(form, "renameItem");
            RenameFileDialog dialog = WaitForm<RenameFileDialog>();
            Ui.Run(() =>
            {
                dialog.folderNameTextBox.Text = "renamed.txt";
                Field<IButtonControl>(dialog, "btnOK").PerformClick();
            });
            // Waits for the dialog to close, then lets the main window process its messages before
            // checking the results.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<RenameFileDialog>().Any(), 5000), "dialog closed");
            Idle();
            Assert.True(File.Exists(Path.Combine(root, "renamed.txt")));
            Assert.False(File.Exists(Path.Combine(root, "a.txt")));
            Ui.Run(() =>
            {
                // The root node's Tag is the FolderInfo of root, and its filesInfo lists root's
                // files. The rename must update this list as well as the disk.
                FolderInfo info = (FolderInfo)form.treeView1.Nodes[0].Tag;
                Assert.Contains(info.filesInfo, f => f.Name == "renamed.txt");
                Assert.DoesNotContain(info.filesInfo, f => f.Name == "a.txt");
            });
            Close(form);
        }

        [Fact]
        public void ExplorerRename_Folder_RenamesTheTreeNode()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            Click(form, "renameItem");
            RenameFileDialog dialog = WaitForm<RenameFileDialog>();
            Ui.Run(() =>
            {
                dialog.folderNameTextBox.Text = "sub1new";
                Field<IButtonControl>(dialog, "btnOK").PerformClick();
            });
            Assert.True(Ui.WaitFor(() => Child(form, "sub1new") != null, 5000), "renamed tree node");
            // The contents move with the folder: deep/c.log is now under sub1new.
            Assert.True(File.Exists(Path.Combine(root, "sub1new", "deep", "c.log")));
            Assert.False(Directory.Exists(Path.Combine(root, "sub1")));
            // The old node must be gone, not just a new one added.
            Assert.Null(Child(form, "sub1"));
            Close(form);
        }

        [Fact]
        public void ExplorerNewFolderAndRename_EmptyNameAfterAnEarlierOne_ChangesNothing()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            // The dialog runs twice: once with a valid name, then with an empty one. The empty
            // pass must not repeat the earlier action.
            foreach (string name in new[] { "made", "" })
            {
                SelectRow(form.FileExplorerGrid, "Name", "a.txt");
                Click(form, "ExplorerItemTwo");
                CreateNewFolder dialog = WaitForm<CreateNewFolder>();
                Ui.Run(() =>
                {
                    Field<TextBox>(dialog, "txbFolderName").Text = name;
                    Field<IButtonControl>(dialog, "btnOk").PerformClick();
                });
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<CreateNewFolder>().Any(), 5000), "dialog closed");
                Idle();
            }
            // Exactly one "made" node proves the empty name did not create a second folder or node
            // from the previous name.
            Assert.Equal(1, Ui.Run(() => form.treeView1.Nodes[0].Nodes.Cast<TreeNode>().Count(n => n.Name.TrimEnd('/').EndsWith("/made"))));
            // A valid rename of a.txt comes first; the empty name on big.bin must then leave
            // big.bin's name unchanged.
            foreach (string[] rename in new[] { new[] { "a.txt", "renamed.txt" }, new[] { "big.bin", "" } })
            {
                SelectRow(form.FileExplorerGrid, "Name", rename[0]);
                Click(form, "renameItem");
                RenameFileDialog dialog = WaitForm<RenameFileDialog>();
                Ui.Run(() =>
                {
                    dialog.folderNameTextBox.Text = rename[1];
                    Field<IButtonControl>(dialog, "btnOK").PerformClick();
                });
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<RenameFileDialog>().Any(), 5000), "dialog closed");
                Idle();
            }
            // big.bin must still be listed in root's file data under its own name.
            Ui.Run(() => Assert.Contains(((FolderInfo)form.treeView1.Nodes[0].Tag).filesInfo, f => f.Name == "big.bin"));
            // Exactly one big.bin row in the grid means the empty rename neither dropped nor
            // duplicated the row.
            Assert.True(Ui.WaitFor(() => form.FileExplorerGrid.Rows.Cast<DataGridViewRow>().Count(r => (string)r.Cells["Name"].Value == "big.bin") == 1, 5000), "big.bin row");
            Close(form);
        }

        [Fact]
        public void ExplorerDelete_FileAndFolder_LeaveDiskAndTree()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Click(form, "ExplorerItemSeven");
            // Yes answers the delete confirmation.
            Answer(DialogResult.Yes);
            Assert.True(Ui.WaitFor(() => !File.Exists(Path.Combine(root, "a.txt")), 5000), "file deleted");
            Ui.Run(() => Assert.DoesNotContain(((FolderInfo)form.treeView1.Nodes[0].Tag).filesInfo, f => f.Name == "a.txt"));

            SelectRow(form.FileExplorerGrid, "Name", "sub2");
            Click(form, "ExplorerItemSeven");
            Answer(DialogResult.Yes);
            // Deleting a folder row must remove both the directory and its tree node.
            Assert.True(Ui.WaitFor(() => !Directory.Exists(Path.Combine(root, "sub2")) && Child(form, "sub2") == null, 5000), "folder deleted");
            Close(form);
        }

        [Fact]
        public void ExplorerDelete_AnsweredNo_KeepsTheFile()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Click(form, "ExplorerItemSeven");
            // No must leave the file in place.
            Answer(DialogResult.No);
            Idle();
            Assert.True(File.Exists(Path.Combine(root, "a.txt")));
            Close(form);
        }

        [Fact]
        public void ExplorerCopy_CopiesFileAndFolderIntoTheChosenFolder()
        {
            string root = MakeData();
            // The target is a sibling of root, so the scanned tree never contains it.
            string target = root + "-target";
            Directory.CreateDirectory(target);
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            // SelectRow made sub1 current and selected; this adds a.txt to the selection without
            // clearing it, so both items are copied.
            Ui.Run(() => form.FileExplorerGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "a.txt").Selected = true);
            Click(form, "expandItem");
            PickFolder(target);
            // Yes answers the confirmation that follows the folder choice.
            Answer(DialogResult.Yes);
            // The folder is copied with everything below it, including deep/c.log.
            Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(target, "a.txt")) && File.Exists(Path.Combine(target, "sub1", "deep", "c.log")), 5000), "copies");
            // A copy leaves the original in place.
            Assert.True(File.Exists(Path.Combine(root, "a.txt")));
            Close(form);
        }

        [Fact]
        public void ExplorerMove_MovesTheItemAndDropsItFromTheTree()
        {
            string root = MakeData();
            string target = root + "-target";
            Directory.CreateDirectory(target);
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Click(form, "cutItem");
            PickFolder(target);
            Answer(DialogResult.Yes);
            Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(target, "a.txt")), 5000), "file moved");
            Assert.False(File.Exists(Path.Combine(root, "a.txt")));
            // After a move, the file must be gone from root's file data as well as from disk.
            Ui.Run(() => Assert.DoesNotContain(((FolderInfo)form.treeView1.Nodes[0].Tag).filesInfo, f => f.Name == "a.txt"));

            SelectRow(form.FileExplorerGrid, "Name", "sub2");
            Click(form, "cutItem");
            PickFolder(target);
            Answer(DialogResult.Yes);
            // A folder move carries its contents and drops the folder's tree node.
            Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(target, "sub2", "d.dat")) && Child(form, "sub2") == null, 5000), "folder moved");
            Close(form);
        }

        [Fact]
        public void ExplorerCopyPath_PutsTheFullPathsOnTheClipboard()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            Ui.Run(() => form.FileExplorerGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == "a.txt").Selected = true);
            // collapseItem puts the paths of the selected rows on the clipboard.
            Click(form, "collapseItem");
            Idle();
            string text = Ui.Run(() => Clipboard.GetText());
            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Lines are split on the platform newline and sorted, so the check doesn't depend on
            // the order the rows are listed in.
            Assert.Equal(new[] { root + "/a.txt", root + "/sub1" }, lines.OrderBy(l => l).ToArray());
            Close(form);
        }

        // The compression dialog (FileCompressionTool) cannot be opened here (its save dialog's
        // filter is a hidden-string token, which FileDialog refuses), so the archive rules are
        // tested on cXceedZip, which the dialog's worker calls with the chosen items.

        private static string[] Entries(string zip)
        {
            // Keeps only file entries by full name. Names ending in '/' are folder entries and are
            // dropped before sorting.
            using (ZipArchive archive = ZipFile.OpenRead(zip))
                return archive.Entries.Select(en => en.FullName).Where(n => !n.EndsWith("/")).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void Compress_SubFoldersAndHiddenFilesAsTicked()
        {
            string root = MakeData();
            // Items are a folder and a file at root level. Entry names come out relative to root,
            // such as sub1/b.txt.
            List<string> items = new List<string> { Path.Combine(root, "sub1"), Path.Combine(root, "a.txt") };
            // .h.txt starts with a dot, so it counts as hidden.
            File.WriteAllText(Path.Combine(root, "sub1", ".h.txt"), "h");

            cXceedZip plain = new cXceedZip();
            Assert.True(plain.CreateArchive(root + "-plain.zip", items));
            // With neither flag set, only sub1's top-level, non-hidden file goes in: sub1/b.txt
            // but not sub1/deep/c.log or sub1/.h.txt.
            Assert.Equal(new[] { "a.txt", "sub1/b.txt" }, Entries(root + "-plain.zip"));

            cXceedZip all = new cXceedZip { Recursive = true, IncludeHiddenFiles = true };
            Assert.True(all.CreateArchive(root + "-all.zip", items));
            // With Recursive and IncludeHiddenFiles set, all four files appear.
            Assert.Equal(new[] { "a.txt", "sub1/.h.txt", "sub1/b.txt", "sub1/deep/c.log" }, Entries(root + "-all.zip"));
            // DeleteAfterCompression is not set, so the originals stay.
            Assert.True(File.Exists(Path.Combine(root, "a.txt")), "originals kept");
        }

        [Fact]
        public void Compress_DeletesTheOriginalsWhenAsked()
        {
            string root = MakeData();
            cXceedZip withSubFolders = new cXceedZip { Recursive = true, DeleteAfterCompression = true };
            Assert.True(withSubFolders.CreateArchive(root + "-1.zip", new List<string> { Path.Combine(root, "sub1"), Path.Combine(root, "a.txt") }));
            // Recursive without IncludeHiddenFiles: the whole sub1 tree is archived, and sub1
            // holds no hidden file in this test.
            Assert.Equal(new[] { "a.txt", "sub1/b.txt", "sub1/deep/c.log" }, Entries(root + "-1.zip"));
            // After archiving, the selected folder itself is removed, not only its files.
            Assert.False(Directory.Exists(Path.Combine(root, "sub1")), "folder deleted");
            Assert.False(File.Exists(Path.Combine(root, "a.txt")), "file deleted");

            // Without sub-folders only the archived top-level files go; a folder that still holds
            // sub-folders stays.
            Directory.CreateDirectory(Path.Combine(root, "sub2", "inner"));
            // sub2 holds d.dat and the empty inner folder; only d.dat can be archived and deleted.
            cXceedZip topOnly = new cXceedZip { DeleteAfterCompression = true };
            Assert.True(topOnly.CreateArchive(root + "-2.zip", new List<string> { Path.Combine(root, "sub2") }));
            Assert.Equal(new[] { "sub2/d.dat" }, Entries(root + "-2.zip"));
            Assert.False(File.Exists(Path.Combine(root, "sub2", "d.dat")), "top-level file deleted");
            Assert.True(Directory.Exists(Path.Combine(root, "sub2", "inner")), "sub-folder kept");

            // Hidden files left out of the archive stay on disk; the archived ones go.
            Directory.CreateDirectory(Path.Combine(root, "sub3", "deep"));
            File.WriteAllText(Path.Combine(root, "sub3", "deep", "e.txt"), "e");
            File.WriteAllText(Path.Combine(root, "sub3", "deep", ".h.txt"), "h");
            // The same instance is reused, so Recursive and DeleteAfterCompression carry over to
            // this archive.
            Assert.True(withSubFolders.CreateArchive(root + "-3.zip", new List<string> { Path.Combine(root, "sub3") }));
            Assert.Equal(new[] { "sub3/deep/e.txt" }, Entries(root + "-3.zip"));
            Assert.True(File.Exists(Path.Combine(root, "sub3", "deep", ".h.txt")), "hidden file kept");
            Assert.False(File.Exists(Path.Combine(root, "sub3", "deep", "e.txt")), "archived file deleted");
        }

        [Fact]
        public void ExplorerProperties_ReachesTheShellWithoutError()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            long log = LogLength();
            // ExplorerItemSix is the properties item; success means the log lacks its failure
            // text.
            Click(form, "ExplorerItemSix");
            Idle(500);
            Assert.DoesNotContain("Failed to File properties", LogSince(log));
            Assert.False(MessageBoxOpen(), "no error box");
            Close(form);
        }

        [Fact]
        public void ExplorerMenu_FolderRowGetsTheFolderItems()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            // The grid's private mouse-up handler is invoked directly with a right-button event at
            // (5, 30). It sets the menu items' enabled state for the current row without a real
            // click.
            MethodInfo mouseUp = typeof(DAPForm).GetMethod("dataGridView5_MouseUp", Any);
            ContextMenuStrip menu = Field<ContextMenuStrip>(form, "FileExplorerContextMenu");
            SelectRow(form.FileExplorerGrid, "Name", "sub1");
            Ui.Run(() => mouseUp.Invoke(form, new object[] { form.FileExplorerGrid, new MouseEventArgs(MouseButtons.Right, 1, 5, 30, 0) }));
            Ui.Run(() =>
            {
                // Items are checked by index: 2, 3 and 4 are open with, run as administrator and
                // command prompt, as the assertion messages name them.
                Assert.False(menu.Items[2].Enabled, "open with on a folder");
                Assert.True(menu.Items[3].Enabled, "run as administrator on a folder");
                Assert.True(menu.Items[4].Enabled, "command prompt on a folder");
            });
            // After the file row is selected, the same handler must flip items 2 and 3.
            SelectRow(form.FileExplorerGrid, "Name", "a.txt");
            Ui.Run(() => mouseUp.Invoke(form, new object[] { form.FileExplorerGrid, new MouseEventArgs(MouseButtons.Right, 1, 5, 30, 0) }));
            Ui.Run(() =>
            {
                Assert.True(menu.Items[2].Enabled, "open with on a file");
                Assert.False(menu.Items[3].Enabled, "run as administrator on a file");
            });
            Close(form);
        }

        // ==== Folders grid menu (tab 9) ==========================================================

        [Fact]
        public void FoldersAllFiles_ShowsTheFilesUnderTheFolder()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            // In the folders grid the Name column holds full paths, unlike the explorer grid's
            // plain names.
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            Click(form, "AttributesItemOne");
            FileViewerForm viewer = WaitForm<FileViewerForm>();
            // Rows are read before the viewer is closed.
            int rows = Ui.Run(() => viewer.fileViewerDt.Rows.Count);
            Ui.Run(() => viewer.Close());
            // Two rows, b.txt and deep/c.log: the viewer lists files in nested folders too.
            Assert.Equal(2, rows);
            Close(form);
        }

        [Fact]
        public void FoldersGoToFolder_SelectsItInTheTree()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            Click(form, "AttributesItemTwo");
            // Going to the folder selects its tree node and switches to the explorer tab, index 1.
            Assert.True(Ui.WaitFor(() => form.treeView1.SelectedNode == Child(form, "sub1") && form.FileTypesTabControl.SelectedIndex == 1, 5000), "tree selection");
            Close(form);
        }

        [Fact]
        public void FoldersGoToParent_SelectsTheParentInTheTree()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            // The grid lists the sub-folders of the folder selected in the tree: that folder is the parent.
            SelectNode(form, "sub1");
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1/deep");
            Click(form, "AttributesItemThree");
            // The parent of root/sub1/deep is sub1, so the selection must land on sub1's node.
            Assert.True(Ui.WaitFor(() => form.treeView1.SelectedNode == Child(form, "sub1") && form.FileTypesTabControl.SelectedIndex == 1, 5000), "tree selection");
            Close(form);
        }

        [Fact]
        public void FoldersOpenInShell_HandsTheFolderToTheShell()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            long log = LogLength();
            Click(form, "AttributesItemFour");
            Idle(800);
            if (!OpenerInstalled())
                Assert.Contains("Failed to open directory selected from Main Window System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void FoldersCommandPrompt_StartsTheShellInTheFolder()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            long log = LogLength();
            Click(form, "AttributesItemFive");
            Idle(800);
            // The log text shows the prompt start was tried for the selected folder and failed
            // with Win32Exception.
            Assert.Contains("Failed to open dos prompt from Main Window System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void FoldersCopyPath_PutsTheFolderPathsOnTheClipboard()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            // Adds root/sub2 to the selection so that two paths are copied.
            Ui.Run(() => form.FoldersSubFoldersGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == root + "/sub2").Selected = true);
            Click(form, "AttributesItemSix");
            Idle();
            string text = Ui.Run(() => Clipboard.GetText());
            Assert.Equal(new[] { root + "/sub1", root + "/sub2" }, text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).OrderBy(l => l).ToArray());
            Close(form);
        }

        [Fact]
        public void FoldersProperties_ReachesTheShellWithoutError()
        {
            string root = MakeData();
            DAPForm form = Start(root, 9);
            SelectRow(form.FoldersSubFoldersGrid, "Name", root + "/sub1");
            long log = LogLength();
            Click(form, "AttributesItemSeven");
            Idle(500);
            // Success means the log lacks the properties failure text.
            Assert.DoesNotContain("Failed to show properties", LogSince(log));
            Close(form);
        }

        // ==== Folder-tree menu ===================================================================

        private static void SelectNode(DAPForm form, string name)
        {
            // Fails the test at once if the node is missing, rather than setting a null selection.
            TreeNode node = Child(form, name);
            Assert.NotNull(node);
            Ui.Run(() => form.treeView1.SelectedNode = node);
        }

        [Fact]
        public void TreeOpen_HandsTheFolderToTheShell()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectNode(form, "sub1");
            long log = LogLength();
            // GridMenuItem is the tree menu's open item.
            Click(form, "GridMenuItem");
            Idle(800);
            if (!OpenerInstalled())
                Assert.Contains("Failed to open Tree file location in Tree window of Main System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void TreeOpenInExplorer_StartsExplorer()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectNode(form, "sub1");
            long log = LogLength();
            // folderOpenItem tries to start the file explorer on the selected folder.
            Click(form, "folderOpenItem");
            Idle(800);
            // No explorer.exe here: the start is tried and its failure logged.
            Assert.Contains("UI - FullOverview_GridOverview_CellDoubleClick System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void TreeProperties_ReachesTheShellWithoutError()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectNode(form, "sub1");
            long log = LogLength();
            // folderCutItem is the tree menu's properties item.
            Click(form, "folderCutItem");
            Idle(500);
            Assert.DoesNotContain("DAP_Tree_BtnOpenFile_Click", LogSince(log));
            Close(form);
        }

        [Fact]
        public void TreeDeleteFolder_RemovesItFromDiskAndTree()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectNode(form, "sub1");
            // folderSelectAllItem deletes the selected folder after a Yes/No confirmation.
            Click(form, "folderSelectAllItem");
            Answer(DialogResult.Yes);
            Assert.True(Ui.WaitFor(() => !Directory.Exists(Path.Combine(root, "sub1")), 5000), "folder on disk");
            Assert.True(Ui.WaitFor(() => Child(form, "sub1") == null, 5000), "tree node");
            // Root's foldersInfo must drop sub1 too; names are compared without a trailing slash.
            Ui.Run(() => Assert.DoesNotContain(((FolderInfo)form.treeView1.Nodes[0].Tag).foldersInfo, f => f.name.TrimEnd('/') == root + "/sub1"));
            Close(form);
        }

        [Fact]
        public void TreeDeleteFolder_SystemFolderIsRefused()
        {
            string root = MakeData();
            DAPForm form = Start(root, 1);
            SelectNode(form, "sub1");
            // Only the attributes string in the node's FolderInfo changes, to the enum text
            // "Directory, System"; the folder on disk is untouched.
            Ui.Run(() => ((FolderInfo)form.treeView1.SelectedNode.Tag).attributes = (FileAttributes.Directory | FileAttributes.System).ToString());
            Click(form, "folderSelectAllItem");
            // The refusal is a box answered with OK, and its text must equal the access-denied
            // resource string.
            string text = Answer(DialogResult.OK);
            Assert.Equal(cResourceManager.LoadString("UI_FILEVIEWERFORM_FOLDER_ACCESS_DENIED"), text);
            Assert.True(Directory.Exists(Path.Combine(root, "sub1")), "folder kept");
            Assert.NotNull(Child(form, "sub1"));
            Close(form);
        }

        // ==== Overview top-files menu ============================================================

        [Fact]
        public void OverviewOpen_WithoutOpenerFallsBackToOpenWith()
        {
            string root = MakeData();
            // Tab 0 is the overview, whose top-files grid names files in the FileNames column.
            DAPForm form = Start(root, 0);
            SelectRow(form.OverviewFilesGrid, "FileNames", "a.txt");
            long log = LogLength();
            // SettingsMenuItem is the open item of the top-files menu.
            Click(form, "SettingsMenuItem");
            Idle(800);
            Assert.False(MessageBoxOpen(), "no error box");
            // With no opener on PATH, the fallback to open-with is tried and its failure logged.
            if (!OpenerInstalled())
                Assert.Contains("Failed to launch open with dialogue", LogSince(log));
            Close(form);
        }

        [Fact]
        public void OverviewShowInFolder_StartsExplorerWithTheFile()
        {
            string root = MakeData();
            DAPForm form = Start(root, 0);
            SelectRow(form.OverviewFilesGrid, "FileNames", "a.txt");
            long log = LogLength();
            // LanguageMenuItem shows the file in its folder.
            Click(form, "LanguageMenuItem");
            // No explorer.exe here: the failure is shown and logged.
            Answer(DialogResult.OK);
            Idle();
            Assert.Contains("lbToBeDeleted_DoubleClick System.ComponentModel.Win32Exception", LogSince(log));
            Close(form);
        }

        [Fact]
        public void OverviewDelete_RemovesTheFileFromDiskAndFolderData()
        {
            string root = MakeData();
            DAPForm form = Start(root, 0);
            SelectRow(form.OverviewFilesGrid, "FileNames", "a.txt");
            // AboutMenuItem deletes the selected top file after a Yes/No confirmation.
            Click(form, "AboutMenuItem");
            Answer(DialogResult.Yes);
            Assert.True(Ui.WaitFor(() => !File.Exists(Path.Combine(root, "a.txt")), 5000), "file on disk");
            // The deleted file must also leave root's file data.
            Ui.Run(() => Assert.DoesNotContain(((FolderInfo)form.treeView1.Nodes[0].Tag).filesInfo, f => f.Name == "a.txt"));
            Close(form);
        }

        // ==== Tools tab ==========================================================================

        [Fact]
        public void ToolsEmptyRecycleBin_EmptiesTheTrash()
        {
            // The trash location follows the freedesktop layout: $XDG_DATA_HOME/Trash, or
            // ~/.local/share/Trash when the variable is unset or empty.
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            if (string.IsNullOrEmpty(dataHome))
                dataHome = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share");
            string trash = Path.Combine(dataHome, "Trash");
            Directory.CreateDirectory(Path.Combine(trash, "files"));
            Directory.CreateDirectory(Path.Combine(trash, "info"));
            File.WriteAllText(Path.Combine(trash, "files", "old.txt"), "old");
            // A files entry plus a matching info record make up one trashed item.
            File.WriteAllText(Path.Combine(trash, "info", "old.txt.trashinfo"), "[Trash Info]\nPath=/tmp/old.txt\n");
            string root = MakeData();
            DAPForm form = Start(root, 0);
            Control button = Field<Control>(form, "ScanBtn");
            // Clicking ChartsBtn is what enables ScanBtn, as the wait message says, once it counts
            // a non-empty bin.
            Ui.Run(() => ((IButtonControl)Field<Control>(form, "ChartsBtn")).PerformClick());
            Assert.True(Ui.WaitFor(() => button.Enabled, 5000), "button enabled by the count");
            // Queued with BeginInvoke so that the confirmation box and the result box can both be
            // answered below.
            Ui.Run(() => form.BeginInvoke(new Action(() => ((IButtonControl)button).PerformClick())));
            // Yes confirms emptying; the second box reports the result and takes OK.
            Answer(DialogResult.Yes);
            Answer(DialogResult.OK);
            // Both the files and info folders must end up empty.
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "files")));
            Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(trash, "info")));
            // The handler disables the button once the message box has returned.
            Assert.True(Ui.WaitFor(() => !button.Enabled, 5000), "button disabled for an empty bin");
            Close(form);
        }

        [Fact]
        public void ToolsMapDrive_HiddenWhenUnregisteredAndFailsWithoutNetwork()
        {
            string root = MakeData();
            DAPForm form = Start(root, 0);
            // The map-drive button is not visible here, so its handler is invoked directly through
            // reflection with the button as sender.
            Assert.False(Ui.Run(() => form.mapdriveBtn.Visible), "map drive hidden");
            long log = LogLength();
            Ui.Run(() => typeof(DAPForm).GetMethod("OnToolsMenuClick", Any).Invoke(form, new object[] { form.mapdriveBtn, EventArgs.Empty }));
            // The handler's work may continue on another thread, so the test waits before reading
            // the log.
            Thread.Sleep(500);
            // The connect dialog answers "no network" from the native stand-in; a failed call
            // would be logged from the handler's thread.
            Assert.DoesNotContain("WNetConnectionDialog", LogSince(log));
            Close(form);
        }

        [Fact]
        public void ToolsDisconnectDrive_HiddenWhenUnregisteredAndFailsWithoutNetwork()
        {
            string root = MakeData();
            DAPForm form = Start(root, 0);
            // The disconnect button is likewise hidden, and its handler is called directly with
            // the button as sender.
            Assert.False(Ui.Run(() => form.disconnectMappedDriveBtn.Visible), "disconnect hidden");
            // The handler has no catch: a failed native call would throw here.
            Ui.Run(() => typeof(DAPForm).GetMethod("OnExitClick2", Any).Invoke(form, new object[] { form.disconnectMappedDriveBtn, EventArgs.Empty }));
            Close(form);
        }
    }
}
