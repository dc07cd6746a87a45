/*
 * Shows the getting-started screen and sends the user on from it. Start search hands this form to
 * the main form's Progress_Close, then creates the start-search dialog and shows it through
 * Progress_Show. Cancel clears the main form's chosen folder before closing. The check box writes
 * the guide setting to the registry on every change. LoadStrings and SetFonts set text and fonts
 * on controls that InitializeComponent creates, so it has to run first.
 */
namespace DiskAnalyzerPro
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Getting-started screen shown at start instead of the start-search dialog while the
    /// "show getting started guide" setting is 1. It lists what the program finds, leads to the
    /// start-search dialog, and offers "don't show again", which sets the setting to 0.
    /// </summary>
    public class frmStartScreenNew : Form
    {
        private Label lblHeading;
        private Label lblUnnecessaryFiles;
        private Label lblOldFiles;
        private Label lblDirectoryStructure;
        private Label lblDuplicateFiles;
        private Label lblLargeFiles;
        private Label lblHints;
        private Label lblSaveSearches;
        private CheckBox chkDoNotShow;
        private Button btnStartSearch;
        private Button btnCancel;

        public frmStartScreenNew()
        {
            // A setup failure is logged and the constructor still returns, with whatever controls
            // were built by then.
            try
            {
                InitializeComponent();
                LoadStrings();
                SetFonts();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreenNew::frmStartScreenNew()", ex, false);
            }
        }

        private void LoadStrings()
        {
            Text = cGlobalSettings.GetProductNameFromDesc();
            lblHeading.Text = cResourceManager.LoadString("UseCaseScreenHeading");
            lblUnnecessaryFiles.Text = "● " + cResourceManager.LoadString("UnnecessaryFiles");
            lblOldFiles.Text = "● " + cResourceManager.LoadString("OldFiles");
            lblDirectoryStructure.Text = "● " + cResourceManager.LoadString("DirectoryStructure");
            lblDuplicateFiles.Text = "● " + cResourceManager.LoadString("DuplicateFiles");
            lblLargeFiles.Text = "● " + cResourceManager.LoadString("LargeFiles");
            lblHints.Text = "● " + cResourceManager.LoadString("Hints");
            lblSaveSearches.Text = cResourceManager.LoadString("SaveSearches");
            chkDoNotShow.Text = cResourceManager.LoadString("DoNotShowAgain");
            btnStartSearch.Text = cResourceManager.LoadString("StartSearch");
            btnCancel.Text = cResourceManager.LoadString("Cancel");
        }

        private void SetFonts()
        {
            lblHeading.Font = cGlobalSettings.AppFontMoreBigBold;
            // The six bullet lines and the closing line share one font, a size below the
            // heading's.
            foreach (Label label in new Label[] { lblUnnecessaryFiles, lblOldFiles, lblDirectoryStructure, lblDuplicateFiles, lblLargeFiles, lblHints, lblSaveSearches })
            {
                label.Font = cGlobalSettings.AppFontBigRegular;
            }
            chkDoNotShow.Font = cGlobalSettings.AppFontNormalRegular;
            btnStartSearch.Font = cGlobalSettings.AppFontNormalBold;
            btnCancel.Font = cGlobalSettings.AppFontNormalBold;
        }

        /// <summary>
        /// Every change is stored at once: checked means the guide is not shown at the next start.
        /// </summary>
        private void chkDoNotShow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking writes 1 again, so the choice can be taken back before the screen
                // closes.
                Activation.RegistrySettings.SetShowGettingStartedGuide(chkDoNotShow.Checked ? 0 : 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreenNew::chkDoNotShow_CheckedChanged()", ex, false);
            }
        }

        /// <summary>
        /// Closes this screen and shows the start-search dialog in its place; the caller starts the
        /// scan once both are closed.
        /// </summary>
        private void btnStartSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // This screen is closed first. A new start-search dialog is created on every click
                // and kept in Program.startSearchBrowserDlg before it is shown; DialogResult OK is
                // set last.
                Program.oMainReference.Progress_Close(this);
                Program.startSearchBrowserDlg = new Forms.frmStartSearch();
                Program.oMainReference.Progress_Show(Program.startSearchBrowserDlg, true);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreenNew::btnStartSearch_Click()", ex, false);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the chosen folder before closing means no folder from earlier is left
                // selected after a cancel.
                Program.oMainReference.folderBrowserSelectedPath = null;
                DialogResult = DialogResult.Cancel;
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmStartScreenNew::btnCancel_Click()", ex, false);
            }
        }

        /// <summary>
        /// The six use-case labels are placed 30 pixels apart from y=56, so the last sits at y=206,
        /// above lblSaveSearches at y=240. Start search has tab index 0 and is the Accept button.
        /// </summary>
        private void InitializeComponent()
        {
            lblHeading = new Label();
            lblUnnecessaryFiles = new Label();
            lblOldFiles = new Label();
            lblDirectoryStructure = new Label();
            lblDuplicateFiles = new Label();
            lblLargeFiles = new Label();
            lblHints = new Label();
            lblSaveSearches = new Label();
            chkDoNotShow = new CheckBox();
            btnStartSearch = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblHeading.Location = new Point(20, 16);
            lblHeading.Name = "lblHeading";
            lblHeading.Size = new Size(520, 28);

            // The use-case lines are stacked one under the other.
            Label[] lines = new Label[] { lblUnnecessaryFiles, lblOldFiles, lblDirectoryStructure, lblDuplicateFiles, lblLargeFiles, lblHints };
            string[] names = new string[] { "lblUnnecessaryFiles", "lblOldFiles", "lblDirectoryStructure", "lblDuplicateFiles", "lblLargeFiles", "lblHints" };
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i].Location = new Point(28, 56 + i * 30);
                lines[i].Name = names[i];
                lines[i].Size = new Size(512, 24);
            }

            lblSaveSearches.Location = new Point(20, 240);
            lblSaveSearches.Name = "lblSaveSearches";
            lblSaveSearches.Size = new Size(520, 24);

            chkDoNotShow.Location = new Point(20, 288);
            chkDoNotShow.Name = "chkDoNotShow";
            chkDoNotShow.AccessibleName = "chkDoNotShow";
            chkDoNotShow.Size = new Size(280, 24);
            chkDoNotShow.TabIndex = 2;
            chkDoNotShow.CheckedChanged += new EventHandler(chkDoNotShow_CheckedChanged);

            btnStartSearch.Location = new Point(330, 284);
            btnStartSearch.Name = "btnStartSearch";
            btnStartSearch.AccessibleName = "btnStartSearch";
            btnStartSearch.Size = new Size(104, 30);
            btnStartSearch.TabIndex = 0;
            btnStartSearch.Click += new EventHandler(btnStartSearch_Click);

            btnCancel.Location = new Point(440, 284);
            btnCancel.Name = "btnCancel";
            btnCancel.AccessibleName = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.TabIndex = 1;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            AcceptButton = btnStartSearch;
            CancelButton = btnCancel;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(560, 328);
            Controls.Add(lblHeading);
            Controls.AddRange(lines);
            Controls.Add(lblSaveSearches);
            Controls.Add(chkDoNotShow);
            Controls.Add(btnStartSearch);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmStartScreenNew";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
