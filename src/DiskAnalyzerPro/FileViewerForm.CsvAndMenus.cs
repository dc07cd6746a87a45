/*
 * Builds a comma-separated text export of a DataTable and handles mouse, keyboard and close events
 * for the file grid, its context menu and two input controls. ExportDataGridToCSV writes a
 * preamble, then a header line, one line per row and an optional totals line taken from the two
 * status labels. The preamble holds resource strings, the current time and the header label. The
 * grid handlers hide the context menu or switch its seven items on or off by selection count.
 * CellClickContext pairs the form with a clicked cell so the file behind that row can be opened by
 * the shell, and WindowStyle gathers Win32 style, class-style and message constants as one flags
 * enum.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : Form
    {
        /// <summary>
        /// Runs once before the type is first used: it clears the shared FileTypes reference and
        /// sets InitializationState to 1.
        /// </summary>
        static FileViewerForm()
        {
            FileTypes = null;
            InitializationState = 1;
        }

        /// <summary>
        /// Returns the whole export as one string, or an empty string after logging if any step
        /// throws; any non-empty result contains the preamble even when dt has no rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ExportDataGridToCSV(DataTable dt, bool showTotal)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendLine(cResourceManager.LoadString("14C:065"));
                sb.AppendLine();
                sb.AppendLine(cResourceManager.LoadString("15B:067") + 
                    " \"" + cGlobalSettings.GetProductNameFromDesc());
                sb.AppendLine();
                sb.AppendLine(cResourceManager.LoadString("16D:065") + DateTime.Now.ToString());
                sb.AppendLine();
                sb.AppendLine(this.FVHeaderLabel.Text);
                sb.AppendLine();

                // Slots for the two skipped columns stay null, and String.Join writes null as
                // empty, so every line keeps one field per DataTable column; with columns A,
                // colFileOrDir, B the header reads A,,B.
                var headerValues = new string[dt.Columns.Count];

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (dt.Columns[i].ColumnName == "colFileOrDir")
                        continue;
                    if (dt.Columns[i].ColumnName == "colFileExtension")
                        continue;

                    headerValues[i] = dt.Columns[i].ColumnName;
                }
                sb.AppendLine(String.Join(",", headerValues));

                // add the rest of the lines
                foreach (DataRow dtrow in dt.Rows)
                {
                    var fields = new string[dt.Columns.Count];
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (dt.Columns[i].ColumnName == "colFileOrDir")
                            continue;
                        if (dt.Columns[i].ColumnName == "colFileExtension")
                            continue;

                        var cellValue = dtrow[dt.Columns[i].ColumnName].ToString();
                        // Commas are removed rather than quoted, so a value such as 1,024 becomes
                        // 1024 and can never split into two fields.
                        cellValue = cellValue.Replace(",", "");
                        fields[i] = cellValue;
                    }

                    sb.AppendLine(String.Join(",", fields));

                    fields = null;
                }

                if (showTotal)
                {
                    var totalsHeaderValues = new string[dt.Columns.Count];
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (dt.Columns[i].ColumnName == "colFileOrDir")
                            continue;
                        if (dt.Columns[i].ColumnName == "colFileExtension")
                            continue;

                        // Totals go only under the columns whose names match these two localized
                        // resource strings; if the table uses other names, the totals line holds
                        // only empty fields.
                        if (dt.Columns[i].ColumnName == cResourceManager.LoadString("24M:074"))
                        {
                            totalsHeaderValues[i] = StatusLeftLabel.Text;
                        } 
                        else if (dt.Columns[i].ColumnName == cResourceManager.LoadString("26M:066"))
                        {
                            totalsHeaderValues[i] = StatusRightLabel.Text;
                        }
                        else
                        {
                            totalsHeaderValues[i] = string.Empty;
                        }
                    }

                    sb.AppendLine(String.Join(",", totalsHeaderValues));

                    totalsHeaderValues = null;
                }

                string csvData = sb.ToString();

                return csvData;
            }
            catch (Exception ex)
            {
                // Logs without rethrowing, so the caller gets an empty string instead of partial
                // output.
                cGlobalSettings.oLogger.WriteLogException("0125", ex, false);

                return "";
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Focuses the first input before sending keystrokes, because SendKeys delivers them to
        /// whichever control has focus; any failure is logged under this handler's own code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusFirstInputOnClick(object sender, MouseEventArgs e)
        {
            try
            {
                FirstInputControl.Focus();
                SendKeys.Send("KEY_SEQUENCE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FV:001", ex, false);
            }
        }

        /// <summary>
        /// Same steps as the first-input click handler, aimed at SecondInputControl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusSecondInputOnClick(object sender, MouseEventArgs e)
        {
            try
            {
                SecondInputControl.Focus();
                SendKeys.Send("KEY_SEQUENCE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FV:002", ex, false);
            }
        }

        /// <summary>
        /// Keyboard counterpart of the first-input click handler, with its own log code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusFirstInputOnKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                FirstInputControl.Focus();
                SendKeys.Send("KEY_SEQUENCE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FV:003", ex, false);
            }
        }

        /// <summary>
        /// Keyboard counterpart of the second-input click handler, with its own log code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FocusSecondInputOnKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                SecondInputControl.Focus();
                SendKeys.Send("KEY_SEQUENCE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("FV:004", ex, false);
            }
        }

        /// <summary>
        /// Hides the grid's context menu on a right-click when no row is selected or when the
        /// pointer is over a column header, and on any left-click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideGridContextMenu(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {

                    // No row is selected
                    if (FileViewerGrid.SelectedRows.Count == 0)
                    {
                        GridContextMenu.Hide();
                        return;
                    }

                    // No context menu over the column headers
                    DataGridView.HitTestInfo selected = FileViewerGrid.HitTest(e.X, e.Y);
                    // HitTest maps the mouse coordinates to the grid part under the pointer; a
                    // right-click on a cell while rows are selected falls through, and the menu is
                    // left alone.
                    if (selected.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        GridContextMenu.Hide();
                    }

                    return;
                }

                if (e.Button == MouseButtons.Left)
                {
                    GridContextMenu.Hide();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("253S:063", ex, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateContextMenuItems(object sender, MouseEventArgs e)
        {
            // Only a right-click changes the items; other buttons leave them as they were.
            if (e.Button == MouseButtons.Right)
            {
                // Two or more selected rows disable all seven items, while zero or one selected
                // row enables them all.
                if (FileViewerGrid.SelectedRows.Count > 1)
                {
                    this.ContextMenuItem1.Enabled = false;
                    this.ContextMenuItem2.Enabled = false;
                    this.ContextMenuItem3.Enabled = false;
                    this.ContextMenuItem4.Enabled = false;
                    this.ContextMenuItem5.Enabled = false;
                    this.ContextMenuItem6.Enabled = false;
                    this.ContextMenuItem7.Enabled = false;

                    return;
                }

                this.ContextMenuItem1.Enabled = true;
                this.ContextMenuItem2.Enabled = true;
                this.ContextMenuItem3.Enabled = true;
                this.ContextMenuItem4.Enabled = true;
                this.ContextMenuItem5.Enabled = true;
                this.ContextMenuItem6.Enabled = true;
                this.ContextMenuItem7.Enabled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormClosedExit(object sender, FormClosedEventArgs e)
        {
            // Passes 0 to SetOpenForms whenever the form closes, however the close was triggered.
            Activation.RegistrySettings.SetOpenForms(0);
        }

        /// <summary>
        /// Holds the form and the event arguments of a clicked cell, so OpenSelectedFile can act on
        /// that row with no other state.
        /// </summary>
        private sealed class CellClickContext
        {
            public FileViewerForm Owner;
            public DataGridViewCellEventArgs CellArgs;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OpenSelectedFile()
            {
                try
                {
                    // RowIndex is -1 for a header click, which opens nothing.
                    if (CellArgs.RowIndex >= 0)
                    {
                        // Get the values
                        string fileOrFolder = Owner.FileViewerGrid.Rows[CellArgs.RowIndex].Cells["col_name_FV"].Value.ToString();
                        // The full path joins the folder cell with the name cell; if either cell's
                        // Value is null, ToString throws and the general handler logs it.
                        string folderPath = Owner.FileViewerGrid.Rows[CellArgs.RowIndex].Cells["folder_col_FV"].Value.ToString();
                        string fileOrFolderFullPath = Path.Combine(folderPath, fileOrFolder);

                        if (fileOrFolderFullPath != null)
                        {
                            // Process.Start with a path opens the file or folder through the
                            // shell's association; a missing path or a file with no associated
                            // program raises Win32Exception.
                            Process.Start(fileOrFolderFullPath);
                        }
                    }
                }
                catch (Win32Exception ex)
                {
                    // Both handlers log under the same code and swallow the error, so no message
                    // reaches the user.
                    cGlobalSettings.oLogger.WriteLogException("BLP:189F", ex, false);
                }
                catch (Exception ex)
                {
                    cGlobalSettings.oLogger.WriteLogException("BLP:189F", ex, false);
                }
                finally
                {
                    // Runs even after a failure: the clicked row becomes the only selected row,
                    // and the wait cursor is cleared.
                    if (CellArgs.RowIndex >= 0)
                    {
                        Owner.FileViewerGrid.ClearSelection();
                        Owner.FileViewerGrid.Rows[CellArgs.RowIndex].Selected = true;
                    }

                    Cursor.Current = Cursors.Default;
                    Owner.UseWaitCursor = false;
                }
            }
        }

        /// <summary>
        /// Flags enum, so values combine with bitwise OR; the unchecked casts are needed because
        /// 0x80000000 and 0x80880000 exceed int.MaxValue.
        /// </summary>
        [Flags]
        public enum WindowStyle : int
        {
            WS_OVERLAPPED = 0x00000000,
            WS_POPUP = unchecked((int)0x80000000),
            WS_CHILD = 0x40000000,
            WS_MINIMIZE = 0x20000000,
            WS_VISIBLE = 0x10000000,
            WS_DISABLED = 0x08000000,
            WS_CLIPSIBLINGS = 0x04000000,
            WS_CLIPCHILDREN = 0x02000000,
            WS_MAXIMIZE = 0x01000000,
            WS_CAPTION = 0x00C00000,     // WS_BORDER | WS_DLGFRAME
            WS_BORDER = 0x00800000,
            WS_DLGFRAME = 0x00400000,
            WS_VSCROLL = 0x00200000,
            WS_HSCROLL = 0x00100000,
            WS_SYSMENU = 0x00080000,
            WS_THICKFRAME = 0x00040000,
            WS_GROUP = 0x00020000,
            WS_TABSTOP = 0x00010000,

            /// <summary>
            /// These reuse the bits of WS_GROUP and WS_TABSTOP, which Win32 reads as the minimize
            /// and maximize buttons on a window with a caption.
            /// </summary>
            WS_MINIMIZEBOX = 0x00020000,
            WS_MAXIMIZEBOX = 0x00010000,

            WS_TILED = 0x00000000,
            WS_ICONIC = 0x20000000,
            WS_SIZEBOX = 0x00040000,

            /// <summary>
            /// Composite value: WS_CAPTION 0x00C00000 | WS_SYSMENU 0x00080000 | WS_THICKFRAME
            /// 0x00040000 | WS_MINIMIZEBOX 0x00020000 | WS_MAXIMIZEBOX 0x00010000 gives 0x00CF0000.
            /// </summary>
            WS_TILEDWINDOW = 0x00CF0000,
            WS_OVERLAPPEDWINDOW = 0x00CF0000,
            /// <summary>
            /// WS_POPUP 0x80000000 | WS_BORDER 0x00800000 | WS_SYSMENU 0x00080000 gives 0x80880000.
            /// </summary>
            WS_POPUPWINDOW = unchecked((int)0x80880000),
            WS_CHILDWINDOW = 0x40000000

            , // Class styles
            /// <summary>
            /// Has the same value as WS_GROUP and WS_MINIMIZEBOX, so turning a combined value into
            /// text may show any of these names.
            /// </summary>
            CS_DROPSHADOW = 0x20000

            , // Window messages 
            /// <summary>
            /// These message and command codes share the enum by type only; ORing them with the
            /// style bits does not give a meaningful flag set.
            /// </summary>
            WM_NCPAINT = 0x85, WM_ACTIVATEAPP = 0x1C, WM_NCCALCSIZE = 0x83, WM_WINDOWPOSCHANGED = 0x47, CS_DBLCLKS = 0x8, WM_NCACTIVATE = 0x86, WM_SYSCOMMAND = 0x112, SC_MAXIMIZE = 0xF030
        }
    }
}
