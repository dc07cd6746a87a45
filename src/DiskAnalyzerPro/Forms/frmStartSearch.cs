namespace DiskAnalyzerPro.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The dialog shown at every start and on "new search" (kept in Program.startSearchBrowserDlg
    /// and shown modally through DAPForm.Progress_Show). The user picks a drive from the list, or
    /// types or browses a folder, and presses Start: the path goes to
    /// Program.oMainReference.folderBrowserSelectedPath for the scan the caller starts next.
    /// Cancel, or closing the window, leaves no path, so no scan follows.
    /// </summary>
    public class frmStartSearch : Form
    {
        private const int MaxRecentItems = 10;

        private Label lblHeading;
        private Label lblInstruction;
        private Label lblDrives;
        private ListBox lstDrives;
        private Label lblTextBoxLabel;
        public ComboBox searchPathComboBox;
        private Button btnBrowse;
        private Button btnStart;
        private Button btnCancel;

        // Set once Start has handed a path over, so closing the window afterwards keeps it.
        private bool pathChosen;

        public frmStartSearch()
        {
            try
            {
                InitializeComponent();
                LoadStrings();
                SetFonts();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::frmStartSearch()", ex, false);
            }
        }

        private void LoadStrings()
        {
            Text = cResourceManager.LoadString("Title");
            lblHeading.Text = cResourceManager.LoadString("lblHeading");
            lblInstruction.Text = cResourceManager.LoadString("lblInstruction");
            lblDrives.Text = "Drives:";
            lblTextBoxLabel.Text = cResourceManager.LoadString("lblTextBoxLabel");
            btnBrowse.Text = cResourceManager.LoadString("btnBrowse");
            btnStart.Text = cResourceManager.LoadString("btnStart");
            btnCancel.Text = cResourceManager.LoadString("btnCancel");
        }

        private void SetFonts()
        {
            lblHeading.Font = cGlobalSettings.AppFontMoreBigBold;
            lblInstruction.Font = cGlobalSettings.AppFontNormalRegular;
            lblDrives.Font = cGlobalSettings.AppFontNormalRegular;
            lstDrives.Font = cGlobalSettings.AppFontNormalRegular;
            lblTextBoxLabel.Font = cGlobalSettings.AppFontNormalRegular;
            searchPathComboBox.Font = cGlobalSettings.AppFontNormalRegular;
            btnBrowse.Font = cGlobalSettings.AppFontNormalRegular;
            btnStart.Font = cGlobalSettings.AppFontNormalBold;
            btnCancel.Font = cGlobalSettings.AppFontNormalBold;
        }

        private void frmStartSearch_Load(object sender, EventArgs e)
        {
            try
            {
                // Only drives that can be read are offered; the list shows the root followed by
                // the volume label.
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if (drive.DriveType == DriveType.Unknown || drive.DriveType == DriveType.Ram || !drive.IsReady)
                    {
                        continue;
                    }
                    lstDrives.Items.Add(new DriveItem(drive));
                }

                // The recent paths are offered in the drop-down only; the box starts empty.
                searchPathComboBox.Text = "";
                foreach (string item in ReadRecentItems())
                {
                    searchPathComboBox.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::frmStartSearch_Load()", ex, false);
            }
        }

        private void lstDrives_SelectedIndexChanged(object sender, EventArgs e)
        {
            DriveItem item = lstDrives.SelectedItem as DriveItem;
            if (item != null)
            {
                searchPathComboBox.Text = item.Root;
            }
        }

        private void lstDrives_DoubleClick(object sender, EventArgs e)
        {
            if (lstDrives.SelectedItem != null)
            {
                btnStart_Click(sender, e);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                FolderSelectDialog dialog = new FolderSelectDialog();
                dialog.Title = lblHeading.Text;
                dialog.InitialDirectory = searchPathComboBox.Text.Trim();
                if (dialog.ShowDialog(Handle))
                {
                    searchPathComboBox.Text = dialog.FileName;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::btnBrowse_Click()", ex, false);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                string text = searchPathComboBox.Text.Trim().Trim('"');
                if (text == "")
                {
                    MessageBox.Show(this, cResourceManager.LoadString("NoLocationSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // A bare drive such as "C:" names the current directory on that drive, not its
                // root; the separator makes it "C:\" so the whole drive is scanned.
                if (text.Length == 2 && text.EndsWith(":"))
                {
                    text += @"\";
                }

                // Network folders are for registered copies only.
                if (Directory.Exists(text) && IsNetworkPath(text))
                {
                    if (!cGlobalSettings.cRegDetails.IsRegistered || cGlobalSettings.cRegDetails.IsExpired)
                    {
                        MessageBox.Show(this, cResourceManager.LoadString("NetworkUtilityDisabledMessage"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }

                if (!Directory.Exists(text))
                {
                    MessageBox.Show(this, cResourceManager.LoadString("EnterValidDirectoryPath"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                AddRecentItem(text);
                pathChosen = true;
                // A cancel of the last scan must not stop this one.
                DPsLWl0V48d4ysZVSQ.ScanControl.IsEnabled = false;
                Program.customSearch = false;
                Program.oMainReference.folderBrowserSelectedPath = text;
                Program.oMainReference.StartSearchButton.Enabled = true;
                DialogResult = DialogResult.OK;
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::btnStart_Click()", ex, false);
            }
        }

        /// <summary>
        /// Clearing the selected path tells the main form that no folder was chosen.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.folderBrowserSelectedPath = null;
                DialogResult = DialogResult.Cancel;
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::btnCancel_Click()", ex, false);
            }
        }

        private void frmStartSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!pathChosen && Program.oMainReference != null)
            {
                Program.oMainReference.folderBrowserSelectedPath = null;
            }
        }

        /// <summary>
        /// True for a UNC path or a path on a network drive.
        /// </summary>
        private static bool IsNetworkPath(string path)
        {
            if (path.StartsWith(@"\\"))
            {
                return true;
            }
            string full = Path.GetFullPath(path);
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => full.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault();
            return drive != null && drive.DriveType == DriveType.Network;
        }

        private static string RecentFilePath
        {
            get { return Path.Combine(Application.StartupPath, "Recent.txt"); }
        }

        /// <summary>
        /// Recent.txt holds one path a line, the newest last; this returns the newest first.
        /// </summary>
        private static List<string> ReadRecentItems()
        {
            List<string> items = new List<string>();
            if (File.Exists(RecentFilePath))
            {
                foreach (string line in Enumerable.Reverse(File.ReadAllLines(RecentFilePath)))
                {
                    if (line.Trim() != "" && !items.Contains(line))
                    {
                        items.Add(line);
                    }
                }
            }
            return items.Take(MaxRecentItems).ToList();
        }

        private static void AddRecentItem(string text)
        {
            try
            {
                List<string> items = ReadRecentItems();
                items.Remove(text);
                items.Insert(0, text);
                items = items.Take(MaxRecentItems).ToList();
                items.Reverse();
                File.WriteAllLines(RecentFilePath, items);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartSearch::AddRecentItem()", ex, false);
            }
        }

        /// <summary>One entry of the drive list.</summary>
        private sealed class DriveItem
        {
            public readonly string Root;
            private readonly string display;

            public DriveItem(DriveInfo drive)
            {
                Root = drive.RootDirectory.FullName;
                string label = "";
                try
                {
                    label = drive.VolumeLabel;
                }
                catch (Exception)
                {
                    // Some drives refuse to give a label; the root alone is shown.
                }
                display = string.IsNullOrEmpty(label) || label == Root ? Root : Root + "  (" + label + ")";
            }

            public override string ToString()
            {
                return display;
            }
        }

        private void InitializeComponent()
        {
            lblHeading = new Label();
            lblInstruction = new Label();
            lblDrives = new Label();
            lstDrives = new ListBox();
            lblTextBoxLabel = new Label();
            searchPathComboBox = new ComboBox();
            btnBrowse = new Button();
            btnStart = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblHeading.Location = new Point(12, 10);
            lblHeading.Name = "lblHeading";
            lblHeading.Size = new Size(396, 24);

            lblInstruction.Location = new Point(12, 38);
            lblInstruction.Name = "lblInstruction";
            lblInstruction.Size = new Size(396, 36);

            lblDrives.Location = new Point(12, 78);
            lblDrives.Name = "lblDrives";
            lblDrives.Size = new Size(396, 18);

            lstDrives.IntegralHeight = false;
            lstDrives.Location = new Point(12, 98);
            lstDrives.Name = "lstDrives";
            lstDrives.AccessibleName = "lstDrives";
            lstDrives.Size = new Size(396, 140);
            lstDrives.TabIndex = 0;
            lstDrives.SelectedIndexChanged += new EventHandler(lstDrives_SelectedIndexChanged);
            lstDrives.DoubleClick += new EventHandler(lstDrives_DoubleClick);

            lblTextBoxLabel.Location = new Point(12, 248);
            lblTextBoxLabel.Name = "lblTextBoxLabel";
            lblTextBoxLabel.Size = new Size(396, 18);

            searchPathComboBox.Location = new Point(12, 268);
            searchPathComboBox.Name = "searchPathComboBox";
            searchPathComboBox.AccessibleName = "searchPathComboBox";
            searchPathComboBox.Size = new Size(306, 21);
            searchPathComboBox.TabIndex = 1;

            btnBrowse.Location = new Point(324, 266);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.AccessibleName = "btnBrowse";
            btnBrowse.Size = new Size(84, 25);
            btnBrowse.TabIndex = 2;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            btnStart.Location = new Point(222, 312);
            btnStart.Name = "btnStart";
            btnStart.AccessibleName = "btnStart";
            btnStart.Size = new Size(90, 30);
            btnStart.TabIndex = 3;
            btnStart.Click += new EventHandler(btnStart_Click);

            btnCancel.Location = new Point(318, 312);
            btnCancel.Name = "btnCancel";
            btnCancel.AccessibleName = "btnCancel";
            btnCancel.Size = new Size(90, 30);
            btnCancel.TabIndex = 4;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            AcceptButton = btnStart;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(420, 354);
            Controls.Add(lblHeading);
            Controls.Add(lblInstruction);
            Controls.Add(lblDrives);
            Controls.Add(lstDrives);
            Controls.Add(lblTextBoxLabel);
            Controls.Add(searchPathComboBox);
            Controls.Add(btnBrowse);
            Controls.Add(btnStart);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStartSearch";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmStartSearch_Load);
            FormClosing += new FormClosingEventHandler(frmStartSearch_FormClosing);
            ResumeLayout(false);
        }
    }
}
