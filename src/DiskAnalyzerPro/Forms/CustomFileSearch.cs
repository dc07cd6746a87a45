/*
 * Collects a custom search from the user and turns it into the static filter fields plus a start
 * of the scan. On Load the controls are filled back from those same static fields, so the form
 * reopens with the previous search, and the saved-filter drop-down is filled from
 * loadFiltersDataGrid. On Start the folder is checked, each filter is normalized or reset to null,
 * Program.customSearch and the main form's folder are set, the dialog is closed and
 * startButtonClick is queued with BeginInvoke. Combo box indexes map straight onto the static
 * arrays below, so the order of each array must match the items in its control.
 */
namespace DiskAnalyzerPro
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Custom search: a folder plus filters on extension, size, one of the three dates and file
    /// attributes. Start puts the filters in the static fields below, which the scan engine
    /// (DiskDriveDetails.MatchesCustomFilters) reads, sets Program.customSearch and starts the
    /// scan of the folder. The saved filters of the settings' File search tab (values under
    /// HKCU\...\Filter: name = extension pattern, data = description) can be picked as the
    /// extension filter.
    /// </summary>
    public class CustomFileSearch : Form
    {
        #region Filter read by the scan

        /// <summary>Extensions as a run of "*"-prefixed entries, e.g. "*.txt*.log"; null for any.</summary>
        public static string filteredExtensions;

        /// <summary>"=", "&gt;", "&lt;", "&gt;=" or "&lt;="; null for any size.</summary>
        public static string sizeOpr;

        /// <summary>Size as "&lt;number&gt; &lt;unit&gt;", e.g. "10 MB" (unit bytes, KB, MB or GB).</summary>
        public static string size;

        /// <summary>"cr" (created), "la" (last accessed) or "lm" (last modified); null for any date.</summary>
        public static string dateOpr;

        /// <summary>Start of the date range, inclusive.</summary>
        public static DateTime startDate;

        /// <summary>End of the date range, exclusive.</summary>
        public static DateTime endDate;

        /// <summary>FileAttributes names a file must all have; null for any.</summary>
        public static List<string> attributesList;

        #endregion

        /// <summary>
        /// Index 0 of each combo array is the empty "any" entry. btnStart_Click turns index 0 into
        /// a null filter, and Load maps a null filter back to index 0 through Array.IndexOf with
        /// Math.Max, which also sends an unknown stored value to 0.
        /// </summary>
        private static readonly string[] SizeOperators = new string[] { "", "=", ">", "<", ">=", "<=" };
        private static readonly string[] SizeUnits = new string[] { "bytes", "KB", "MB", "GB" };
        /// <summary>
        /// Same order as the captions added to cmbDateOpr in LoadStrings; drop-down index i selects
        /// DateOperators[i], so reordering one without the other changes which date the scan tests.
        /// </summary>
        private static readonly string[] DateOperators = new string[] { "", "cr", "la", "lm" };
        /// <summary>
        /// Item i of clbAttributes is Attributes[i].ToString(), so checked indices map back to this
        /// array and the scan receives enum names such as "Hidden".
        /// </summary>
        private static readonly FileAttributes[] Attributes = new FileAttributes[]
        {
            FileAttributes.ReadOnly, FileAttributes.Hidden, FileAttributes.System, FileAttributes.Archive,
            FileAttributes.Compressed, FileAttributes.Encrypted, FileAttributes.Temporary
        };

        private Label lblFolder;
        public TextBox txtFolder;
        private Button btnBrowse;
        private Label lblSavedFilters;
        private ComboBox cmbSavedFilters;
        private Label lblExtensions;
        public TextBox txtExtensions;
        private Label lblSize;
        public ComboBox cmbSizeOpr;
        public NumericUpDown numSize;
        public ComboBox cmbSizeUnit;
        private Label lblDate;
        public ComboBox cmbDateOpr;
        public CustomDateTimePicker dtpFrom;
        public CustomDateTimePicker dtpTo;
        private Label lblAttributes;
        public CheckedListBox clbAttributes;
        private Button btnStart;
        private Button btnCancel;

        public CustomFileSearch()
        {
            // A failure while building the form is logged and the constructor still returns, with
            // whatever controls were set up by then.
            try
            {
                InitializeComponent();
                LoadStrings();
                SetFonts();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::CustomFileSearch()", ex, false);
            }
        }

        /// <summary>
        /// The saved filters of the File search settings tab: one row per value under the Filter
        /// key, the value name (the extension pattern) in the first column and its description in
        /// the second. Column names match the DataPropertyName of the settings grid.
        /// </summary>
        public static DataTable loadFiltersDataGrid()
        {
            // The table always has both columns, so a missing Filter key or a registry error gives
            // an empty table rather than null, and callers can loop over its rows directly.
            DataTable table = new DataTable();
            table.Columns.Add(StringTable.StringLookup.GetString(11362), typeof(string));
            table.Columns.Add(StringTable.StringLookup.GetString(11386), typeof(string));
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive + @"\Filter"))
                {
                    if (key != null)
                    {
                        // Each value name becomes the pattern column and its data, passed through
                        // Convert.ToString, becomes the description; value data of null gives an
                        // empty string.
                        foreach (string name in key.GetValueNames())
                        {
                            table.Rows.Add(name, Convert.ToString(key.GetValue(name)));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::loadFiltersDataGrid()", ex, false);
            }
            return table;
        }

        /// <summary>
        /// Turns what the user typed ("*.txt; *.log", ".txt,.log", "txt log") into the "*.txt*.log"
        /// form the scan splits on "*"; null when nothing was typed.
        /// </summary>
        private static string NormalizeExtensions(string text)
        {
            // Splits on '*', ';', ',' and space and drops empty pieces: "*.txt; *.log" gives
            // ".txt" and ".log", and "txt log" gives "txt" and "log"; input of only spaces gives
            // no pieces.
            string[] parts = (text ?? "").Split(new char[] { '*', ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return null;
            }
            // Each piece gets a leading dot if it lacks one and a "*" in front, so both examples
            // above become "*.txt*.log".
            return string.Concat(parts.Select(p => "*" + (p.StartsWith(".") ? p : "." + p)));
        }

        private void LoadStrings()
        {
            Text = cGlobalSettings.GetProductNameFromDesc();
            lblFolder.Text = "Folder:";
            btnBrowse.Text = cResourceManager.LoadString("btnBrowse");
            lblSavedFilters.Text = cResourceManager.LoadString("strFileSearch");
            lblExtensions.Text = "Extensions:";
            lblSize.Text = "Size:";
            lblDate.Text = "Date:";
            lblAttributes.Text = "Attributes:";
            btnStart.Text = cResourceManager.LoadString("btnStart");
            btnCancel.Text = cResourceManager.LoadString("btnCancel");
            // These four captions line up index for index with DateOperators; only their position,
            // not their text, reaches the scan.
            cmbDateOpr.Items.AddRange(new object[] { "", "Created", "Last accessed", "Last modified" });
        }

        private void SetFonts()
        {
            // Only top-level controls are set here; the two buttons are then overridden with the
            // bold font.
            foreach (Control control in Controls)
            {
                control.Font = cGlobalSettings.AppFontNormalRegular;
            }
            btnStart.Font = cGlobalSettings.AppFontNormalBold;
            btnCancel.Font = cGlobalSettings.AppFontNormalBold;
        }

        private void CustomFileSearch_Load(object sender, EventArgs e)
        {
            try
            {
                // The folder field starts with the main form's last chosen folder, when there is
                // one.
                if (Program.oMainReference != null && !string.IsNullOrEmpty(Program.oMainReference.folderBrowserSelectedPath))
                {
                    txtFolder.Text = Program.oMainReference.folderBrowserSelectedPath;
                }

                cmbSavedFilters.Items.Add("");
                foreach (DataRow row in loadFiltersDataGrid().Rows)
                {
                    cmbSavedFilters.Items.Add(new SavedFilter(Convert.ToString(row[0]), Convert.ToString(row[1])));
                }
                // Setting index 0 fires SelectedIndexChanged, but the empty entry is not a
                // SavedFilter, so the handler changes nothing.
                cmbSavedFilters.SelectedIndex = 0;

                // The form opens with the filter of the last custom search.
                txtExtensions.Text = filteredExtensions ?? "";
                // For example a stored ">=" gives index 4; null maps to "" and index 0.
                cmbSizeOpr.SelectedIndex = Math.Max(0, Array.IndexOf(SizeOperators, sizeOpr ?? ""));
                // MB is the default unit, kept when no size was stored or its unit is not one of
                // SizeUnits.
                cmbSizeUnit.SelectedIndex = 2;
                if (!string.IsNullOrEmpty(size))
                {
                    // The stored size is split at the space btnStart_Click wrote between number
                    // and unit; both sides use the current culture, so the number parses back.
                    string[] sizeParts = size.Split(' ');
                    decimal number;
                    if (decimal.TryParse(sizeParts[0], out number))
                    {
                        // Clamped because a NumericUpDown throws when Value is set outside
                        // Minimum..Maximum, and the maximum here is 1048576.
                        numSize.Value = Math.Min(numSize.Maximum, Math.Max(numSize.Minimum, number));
                    }
                    if (sizeParts.Length > 1 && Array.IndexOf(SizeUnits, sizeParts[1]) >= 0)
                    {
                        cmbSizeUnit.SelectedIndex = Array.IndexOf(SizeUnits, sizeParts[1]);
                    }
                }
                cmbDateOpr.SelectedIndex = Math.Max(0, Array.IndexOf(DateOperators, dateOpr ?? ""));
                // Dates are restored only while a date filter is active; otherwise the pickers
                // keep their initial values.
                if (dateOpr != null)
                {
                    dtpFrom.Value = startDate;
                    // endDate is stored one day past the last chosen day, so a day is taken off to
                    // show the day the user picked: a stored end of day N+1 shows day N.
                    dtpTo.Value = endDate.AddDays(-1);
                }
                for (int i = 0; i < Attributes.Length; i++)
                {
                    // Each box is checked when the stored list holds its enum name; a null list
                    // clears them all.
                    clbAttributes.SetItemChecked(i, attributesList != null && attributesList.Contains(Attributes[i].ToString()));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::CustomFileSearch_Load()", ex, false);
            }
        }

        private void cmbSavedFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a saved filter copies its pattern into the extension box as plain text; it
            // is normalized only at Start.
            SavedFilter filter = cmbSavedFilters.SelectedItem as SavedFilter;
            if (filter != null)
            {
                txtExtensions.Text = filter.Pattern;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderSelectDialog dialog = new FolderSelectDialog();
                dialog.Title = lblFolder.Text;
                // FolderSelectDialog opens at this folder only when it exists.
                dialog.InitialDirectory = txtFolder.Text.Trim();
                if (dialog.ShowDialog(Handle))
                {
                    txtFolder.Text = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::btnBrowse_Click()", ex, false);
            }
        }

        /// <summary>
        /// Stores the filter, hands the folder to the main form and starts the custom scan.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Surrounding spaces and quotes are removed, so a pasted quoted path is accepted.
                string folder = txtFolder.Text.Trim().Trim('"');
                if (folder == "")
                {
                    MessageBox.Show(this, cResourceManager.LoadString("NoLocationSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A bare drive such as "D:" gets a backslash, making it the drive root rather than
                // that drive's current directory.
                if (folder.Length == 2 && folder.EndsWith(":"))
                {
                    folder += @"\";
                }
                if (!Directory.Exists(folder))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("EnterValidDirectoryPath"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Every filter is rewritten here; an "any" choice becomes null, so no value from
                // an earlier search survives into this one.
                filteredExtensions = NormalizeExtensions(txtExtensions.Text);

                sizeOpr = null;
                size = null;
                if (cmbSizeOpr.SelectedIndex > 0)
                {
                    sizeOpr = SizeOperators[cmbSizeOpr.SelectedIndex];
                    // Gives the "<number> <unit>" form that Load parses back; Math.Max makes an
                    // unselected unit (index -1) fall back to bytes.
                    size = numSize.Value.ToString(System.Globalization.CultureInfo.CurrentCulture) + " " + SizeUnits[Math.Max(0, cmbSizeUnit.SelectedIndex)];
                }

                dateOpr = null;
                // With no date filter, startDate and endDate are left untouched and keep their
                // earlier values.
                if (cmbDateOpr.SelectedIndex > 0)
                {
                    dateOpr = DateOperators[cmbDateOpr.SelectedIndex];
                    // The scan's end date is exclusive; the day after the chosen one keeps that
                    // whole day in the range.
                    startDate = dtpFrom.Value.Date;
                    endDate = dtpTo.Value.Date.AddDays(1);
                }

                attributesList = null;
                if (clbAttributes.CheckedIndices.Count > 0)
                {
                    // Checked indices map back through Attributes: checking the first and third
                    // boxes gives "ReadOnly" and "System".
                    attributesList = clbAttributes.CheckedIndices.Cast<int>().Select(i => Attributes[i].ToString()).ToList();
                }

                // The flag and the folder are set before the scan is queued, because the scan
                // reads them when it starts.
                Program.customSearch = true;
                Program.oMainReference.folderBrowserSelectedPath = folder;
                // DialogResult is set before the form is handed to Progress_Close, so the code
                // that showed the dialog sees OK.
                DialogResult = DialogResult.OK;
                Program.oMainReference.Progress_Close(this);
                // The scan starts once this dialog's modal loop has ended and its caller has
                // returned, as it does after the start-search dialog.
                Program.oMainReference.BeginInvoke(new MethodInvoker(Program.oMainReference.startButtonClick));
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::btnStart_Click()", ex, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves every static filter as it was, so the next opening shows the
                // previous search again.
                DialogResult = DialogResult.Cancel;
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("CustomFileSearch::btnCancel_Click()", ex, false);
            }
        }

        /// <summary>One saved filter of the drop-down.</summary>
        private sealed class SavedFilter
        {
            public readonly string Pattern;
            private readonly string description;

            public SavedFilter(string pattern, string description)
            {
                Pattern = pattern;
                this.description = description;
            }

            public override string ToString()
            {
                // Without a description only the pattern is shown; description "Logs" with pattern
                // "*.log" shows "Logs (*.log)".
                return string.IsNullOrEmpty(description) ? Pattern : description + " (" + Pattern + ")";
            }
        }

        /// <summary>
        /// cmbSizeOpr, cmbSizeUnit and clbAttributes take their items from the static arrays, so
        /// their index mapping holds by construction; cmbDateOpr gets its captions later, in
        /// LoadStrings.
        /// </summary>
        private void InitializeComponent()
        {
            lblFolder = new Label();
            txtFolder = new TextBox();
            btnBrowse = new Button();
            lblSavedFilters = new Label();
            cmbSavedFilters = new ComboBox();
            lblExtensions = new Label();
            txtExtensions = new TextBox();
            lblSize = new Label();
            cmbSizeOpr = new ComboBox();
            numSize = new NumericUpDown();
            cmbSizeUnit = new ComboBox();
            lblDate = new Label();
            cmbDateOpr = new ComboBox();
            dtpFrom = new CustomDateTimePicker();
            dtpTo = new CustomDateTimePicker();
            lblAttributes = new Label();
            clbAttributes = new CheckedListBox();
            btnStart = new Button();
            btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)numSize).BeginInit();
            SuspendLayout();

            lblFolder.Location = new Point(12, 15);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new Size(100, 20);
            txtFolder.Location = new Point(118, 12);
            txtFolder.Name = "txtFolder";
            txtFolder.AccessibleName = "txtFolder";
            txtFolder.Size = new Size(250, 21);
            txtFolder.TabIndex = 0;
            btnBrowse.Location = new Point(374, 10);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(84, 25);
            btnBrowse.TabIndex = 1;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            lblSavedFilters.Location = new Point(12, 49);
            lblSavedFilters.Name = "lblSavedFilters";
            lblSavedFilters.Size = new Size(100, 20);
            cmbSavedFilters.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSavedFilters.Location = new Point(118, 46);
            cmbSavedFilters.Name = "cmbSavedFilters";
            cmbSavedFilters.Size = new Size(340, 21);
            cmbSavedFilters.TabIndex = 2;
            cmbSavedFilters.SelectedIndexChanged += new EventHandler(cmbSavedFilters_SelectedIndexChanged);

            lblExtensions.Location = new Point(12, 83);
            lblExtensions.Name = "lblExtensions";
            lblExtensions.Size = new Size(100, 20);
            txtExtensions.Location = new Point(118, 80);
            txtExtensions.Name = "txtExtensions";
            txtExtensions.AccessibleName = "txtExtensions";
            txtExtensions.Size = new Size(340, 21);
            txtExtensions.TabIndex = 3;

            lblSize.Location = new Point(12, 117);
            lblSize.Name = "lblSize";
            lblSize.Size = new Size(100, 20);
            cmbSizeOpr.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSizeOpr.Items.AddRange(SizeOperators);
            cmbSizeOpr.Location = new Point(118, 114);
            cmbSizeOpr.Name = "cmbSizeOpr";
            cmbSizeOpr.Size = new Size(60, 21);
            cmbSizeOpr.TabIndex = 4;
            numSize.DecimalPlaces = 2;
            numSize.Maximum = 1048576;
            numSize.Location = new Point(184, 114);
            numSize.Name = "numSize";
            numSize.Size = new Size(110, 21);
            numSize.TabIndex = 5;
            cmbSizeUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSizeUnit.Items.AddRange(SizeUnits);
            cmbSizeUnit.Location = new Point(300, 114);
            cmbSizeUnit.Name = "cmbSizeUnit";
            cmbSizeUnit.Size = new Size(68, 21);
            cmbSizeUnit.TabIndex = 6;

            lblDate.Location = new Point(12, 151);
            lblDate.Name = "lblDate";
            lblDate.Size = new Size(100, 20);
            cmbDateOpr.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDateOpr.Location = new Point(118, 148);
            cmbDateOpr.Name = "cmbDateOpr";
            cmbDateOpr.Size = new Size(110, 21);
            cmbDateOpr.TabIndex = 7;
            dtpFrom.Location = new Point(234, 148);
            dtpFrom.Name = "dtpFrom";
            dtpFrom.Size = new Size(108, 21);
            dtpFrom.TabIndex = 8;
            dtpTo.Location = new Point(350, 148);
            dtpTo.Name = "dtpTo";
            dtpTo.Size = new Size(108, 21);
            dtpTo.TabIndex = 9;

            lblAttributes.Location = new Point(12, 185);
            lblAttributes.Name = "lblAttributes";
            lblAttributes.Size = new Size(100, 20);
            clbAttributes.CheckOnClick = true;
            clbAttributes.IntegralHeight = false;
            clbAttributes.Location = new Point(118, 182);
            clbAttributes.MultiColumn = true;
            clbAttributes.ColumnWidth = 110;
            clbAttributes.Name = "clbAttributes";
            clbAttributes.Size = new Size(340, 64);
            clbAttributes.TabIndex = 10;
            foreach (FileAttributes attribute in Attributes)
            {
                clbAttributes.Items.Add(attribute.ToString());
            }

            btnStart.Location = new Point(272, 262);
            btnStart.Name = "btnStart";
            btnStart.AccessibleName = "btnStart";
            btnStart.Size = new Size(90, 30);
            btnStart.TabIndex = 11;
            btnStart.Click += new EventHandler(btnStart_Click);
            btnCancel.Location = new Point(368, 262);
            btnCancel.Name = "btnCancel";
            btnCancel.AccessibleName = "btnCancel";
            btnCancel.Size = new Size(90, 30);
            btnCancel.TabIndex = 12;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            AcceptButton = btnStart;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(470, 304);
            Controls.AddRange(new Control[]
            {
                lblFolder, txtFolder, btnBrowse, lblSavedFilters, cmbSavedFilters, lblExtensions, txtExtensions,
                lblSize, cmbSizeOpr, numSize, cmbSizeUnit, lblDate, cmbDateOpr, dtpFrom, dtpTo,
                lblAttributes, clbAttributes, btnStart, btnCancel
            });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomFileSearch";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(CustomFileSearch_Load);
            ((System.ComponentModel.ISupportInitialize)numSize).EndInit();
            ResumeLayout(false);
        }
    }
}
