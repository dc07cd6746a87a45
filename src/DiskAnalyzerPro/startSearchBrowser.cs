/*
 * A borderless dialog where the user types or picks a folder path and confirms it for the main
 * window, which it reaches through Program.oMainReference. On Load it hides the border's extra
 * buttons and fills the combo box from Recent.txt in the startup folder. Typing a path enables
 * Browse only when the path is rooted. Confirming normalises bare drive letters and blocks network
 * folders on unregistered or expired installs. It then appends the path to Recent.txt and, if the
 * directory exists, stores it and closes. Cancel and the border's close button store null instead.
 */
namespace DiskAnalyzerPro
{
    using DiskAnalyzerPro.UserControls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class startSearchBrowser : Form
    {
        private IContainer components = null;
        private ucMainBorder ucMainBorder1;
        private Panel pContainer;
        private cMultiResButton btnBrowse;
        private cMultiResButton btnCancel;
        private ExplorerTreeView explorertreeview;
        /// <summary>
        /// Its Text is the path read by Textbox_TextChanged and btnBrowse_Click; its items are
        /// recent paths loaded in startSearchBrowser_Load.
        /// </summary>
        public ComboBox searchPathComboBox;
        private Label lblTextBoxLabel;
        private Label lblInstruction;
        private Label lblHeading;
        private PictureBox pictureBox3;
        /// <summary>
        /// A Windows shell call that reports whether a path is a network path (UNC or mapped
        /// drive); btnBrowse_Click uses it to gate network folders on registration.
        /// </summary>
        [DllImport("shlwapi.dll")]
        public static extern bool PathIsNetworkPath(string pszPath);

        /// <summary>
        /// Fonts and colours are applied after InitializeComponent and LoadStrings because the
        /// controls must exist first; any failure is logged and the form keeps whatever was already
        /// set.
        /// </summary>
        public startSearchBrowser()
        {
            try
            {
                InitializeComponent();
                LoadStrings();
                lblHeading.Font = Theme.CreateFont(12f, FontStyle.Bold);
                lblInstruction.Font = cGlobalSettings.AppFontNormalRegular;
                lblTextBoxLabel.Font = cGlobalSettings.AppFontNormalRegular;
                searchPathComboBox.Font = cGlobalSettings.AppFontNormalRegular;
                btnBrowse.NormalForeColor = Color.White;
                btnCancel.NormalForeColor = Color.White;
                Program.oMainReference.setMultiResBtnFont(btnBrowse, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btnCancel, cGlobalSettings.AppFontNormalBold);
                DoubleBuffered = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::startSearchBrowser() :      ", ex, false);
            }
        }
        /// <summary>
        /// Replaces the designer's placeholder texts with localised resource strings looked up by
        /// key.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                ucMainBorder1.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                ucMainBorder1.lblAppTitle.Text = cResourceManager.LoadString("Title");
                lblHeading.Text = cResourceManager.LoadString("lblHeading");
                lblInstruction.Text = cResourceManager.LoadString("lblInstruction");
                lblTextBoxLabel.Text = cResourceManager.LoadString("lblTextBoxLabel");
                btnCancel.Text = cResourceManager.LoadString("btnCancel");
                btnBrowse.Text = cResourceManager.LoadString("btnBrowse");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::LoadStrings() :      ", ex, false);
            }
        }
        private void startSearchBrowser_Load(object sender, EventArgs e)
        {
            try
            {
                // The dialog is fixed-size and single-purpose, so maximise, minimise, settings,
                // help and the image link are hidden.
                cMultiResButton btn_Maximize = ucMainBorder1.GetBtn_Maximize;
                btn_Maximize.Visible = false;
                cMultiResButton btn_Minimize = ucMainBorder1.GetBtn_Minimize;
                btn_Minimize.Visible = false;
                LinkLabel btn_Settings = ucMainBorder1.GetBtn_Settings;
                btn_Settings.Visible = false;
                LinkLabel btn_Help = ucMainBorder1.GetBtn_Help;
                btn_Help.Visible = false;
                ucMainBorder1.lnkddImage.Visible = false;
                // Routes the border's close button through btnCancel_Click, so closing the window
                // clears the selected path the same way Cancel does.
                ucMainBorder1.btn_close.Click += new EventHandler(btnCancel_Click);
                // The box starts empty, so Browse starts disabled until Textbox_TextChanged sees a
                // rooted path.
                searchPathComboBox.Text = "";
                if (searchPathComboBox.Text == "")
                {
                    btnBrowse.Enabled = false;
                }
                string path = Path.Combine(Application.StartupPath, "Recent.txt");
                if (File.Exists(path))
                {
                    string[] items = (from x in File.ReadAllLines(path).Reverse<string>()
                                      select x).Take<string>(10).ToArray<string>();
                    foreach (string item in items)
                    {
                        if (!searchPathComboBox.Items.Contains(item))
                        {
                            searchPathComboBox.Items.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::startSearchBrowser_Load() :      ", ex, false);
            }
        }
        /// <summary>
        /// Setting folderBrowserSelectedPath to null before closing leaves the main form with no
        /// selected path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.folderBrowserSelectedPath = null;
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::btnCancel_Click() :      ", ex, false);
            }
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // An OK-only message box returns OK, so empty text always returns here; non-empty
                // text keeps Cancel and continues.
                DialogResult dialogResult = DialogResult.Cancel;
                if (searchPathComboBox.Text == "")
                {
                    dialogResult = MessageBox.Show(cResourceManager.LoadString("NoLocationSelected"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                if (dialogResult == DialogResult.OK)
                {
                    return;
                }
                // This is set before any validation, so it stays false even when a check below
                // returns early.
                ScanControl.IsEnabled = false;
                string text = searchPathComboBox.Text.TrimEnd();
                // A bare "C:" names the current directory on drive C, so it becomes the root
                // "C:\"; e.g. "D: " trims to "D:" and becomes "D:\".
                if (text.Length == 2 && text.EndsWith(@":"))
                    text += @"\";

                // The network check runs only for existing directories; paths that do not exist
                // fall through to the invalid-path message below.
                if (Directory.Exists(text) && PathIsNetworkPath(text))
                {
                    if (!cGlobalSettings.cRegDetails.IsRegistered || cGlobalSettings.cRegDetails.IsExpired)
                    {
                        MessageBox.Show(this, cResourceManager.LoadString("NetworkUtilityDisabledMessage"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The path is recorded before it is validated, so invalid entries also reach
                // Recent.txt and show up in the list next time.
                AddRecentItem(text);
                if (Directory.Exists(text))
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(text);
                    if (!directoryInfo.Exists)
                    {
                        MessageBox.Show(cResourceManager.LoadString("EnterValidDirectoryPath"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // On success the path is handed to the main form, both this dialog and
                    // Program.startSearchBrowserDlg are closed, and the main Start Search button
                    // is enabled.
                    Program.customSearch = false;
                    Program.oMainReference.folderBrowserSelectedPath = text;
                    Program.oMainReference.Progress_Close(this);
                    Program.oMainReference.Progress_Close(Program.startSearchBrowserDlg);
                    Program.oMainReference.StartSearchButton.Enabled = true;
                }
                else
                {
                    MessageBox.Show(cResourceManager.LoadString("EnterValidDirectoryPath"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::btnBrowse_Click() :      ", ex, false);
            }
        }
        /// <summary>
        /// Appends one line, creating the file if needed, so the file grows on every confirm while
        /// Load reads only its last ten lines. Write errors are logged and not rethrown.
        /// </summary>
        private void AddRecentItem(string text)
        {
            try
            {
                string path = Path.Combine(Application.StartupPath, "Recent.txt");
                StreamWriter streamWriter = new StreamWriter(path, true);
                streamWriter.WriteLine(text);
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::AddRecentItem() :      ", ex, false);
            }
        }
        /// <summary>
        /// Wired to the Cancel button in InitializeComponent; it clears the path and closes like
        /// btnCancel_Click, but without its exception logging.
        /// </summary>
        private void btnDisable_Click(object sender, EventArgs e)
        {
            Program.oMainReference.folderBrowserSelectedPath = null;
            Program.oMainReference.Progress_Close(this);
        }
        /// <summary>
        /// Quotes are swapped for spaces only in this local copy used for the rooted check;
        /// btnBrowse_Click still reads the unchanged Text. For example, "C:\Data" enables Browse
        /// and "Data" disables it.
        /// </summary>
        private void Textbox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string s = searchPathComboBox.Text;

                if (s.Contains('"'))
                {
                    s = s.Replace('"', ' ');
                }
                bool flag = Path.IsPathRooted(s);
                if (!flag)
                {
                    btnBrowse.Enabled = false;
                }
                else
                {
                    btnBrowse.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("Error occured in startSearchBrowser::Textbox_TextChanged() :      ", ex, false);
            }
        }
        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. It wires Cancel to btnDisable_Click, Browse to btnBrowse_Click, the
        /// combo box's TextChanged to Textbox_TextChanged and Load to startSearchBrowser_Load; its
        /// texts are placeholders that LoadStrings replaces. pictureBox3 and pContainer are added
        /// before the docked ucMainBorder1, so they sit in front of it in z-order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(startSearchBrowser));

            ucMainBorder1 = new DiskAnalyzerPro.UserControls.ucMainBorder();
            pContainer = new Panel();
            btnCancel = new cMultiResButton();
            btnBrowse = new cMultiResButton();
            explorertreeview = new ExplorerTreeView();
            searchPathComboBox = new ComboBox();
            lblTextBoxLabel = new Label();
            lblInstruction = new Label();
            lblHeading = new Label();
            pictureBox3 = new PictureBox();

            pContainer.SuspendLayout();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnBrowse).BeginInit();
            ((ISupportInitialize)pictureBox3).BeginInit();
            base.SuspendLayout();

            ucMainBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            ucMainBorder1.Location = new System.Drawing.Point(0, 0);
            ucMainBorder1.Name = "ucMainBorder1";
            ucMainBorder1.Size = new System.Drawing.Size(366, 463);
            ucMainBorder1.TabIndex = 0;

            pContainer.BackColor = System.Drawing.Color.White;
            pContainer.Controls.Add(btnCancel);
            pContainer.Controls.Add(btnBrowse);
            pContainer.Controls.Add(explorertreeview);
            pContainer.Controls.Add(searchPathComboBox);
            pContainer.Controls.Add(lblTextBoxLabel);
            pContainer.Controls.Add(lblInstruction);
            pContainer.Controls.Add(lblHeading);
            pContainer.Location = new System.Drawing.Point(5, 35);
            pContainer.Name = "pContainer";
            pContainer.Size = new System.Drawing.Size(356, 423);
            pContainer.TabIndex = 1;

            btnCancel.BackColor = System.Drawing.Color.Transparent;
            btnCancel.DecreaseFontSizeAccordingToContent = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            btnCancel.DisabledFont = null;
            btnCancel.DisabledForeColor = System.Drawing.Color.Empty;
            btnCancel.DisabledIcon = null;
            btnCancel.DownFont = null;
            btnCancel.DownForeColor = System.Drawing.Color.Empty;
            btnCancel.DownIcon = null;
            btnCancel.HoverFont = null;
            btnCancel.HoverForeColor = System.Drawing.Color.Empty;
            btnCancel.HoverIcon = null;
            btnCancel.IconLeft = 0f;
            btnCancel.IconTop = 0f;
            btnCancel.ImageContainsDisableImage = false;
            btnCancel.LeftImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnCancel.LeftImage"));
            btnCancel.Location = new System.Drawing.Point(139, 385);
            btnCancel.MiddleImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnCancel.MiddleImage"));
            btnCancel.MinimumFontSize = 7f;
            btnCancel.Name = "btnCancel";
            btnCancel.NormalFont = null;
            btnCancel.NormalForeColor = System.Drawing.Color.Empty;
            btnCancel.NormalIcon = null;
            btnCancel.RightImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnCancel.RightImage"));
            btnCancel.Size = new System.Drawing.Size(100, 32);
            btnCancel.TabIndex = 13;
            btnCancel.TabStop = false;
            btnCancel.Text = "btnCancel";
            btnCancel.TextLeft = 0f;
            btnCancel.TextTop = 0f;
            btnCancel.ThreePartImage = true;
            btnCancel.UseIconLeft = false;
            btnCancel.UseIconTop = false;
            btnCancel.UseTextLeft = false;
            btnCancel.UseTextTop = false;
            btnCancel.Click += new System.EventHandler(btnDisable_Click);

            btnBrowse.BackColor = System.Drawing.Color.Transparent;
            btnBrowse.DecreaseFontSizeAccordingToContent = true;
            btnBrowse.DialogResult = System.Windows.Forms.DialogResult.None;
            btnBrowse.DisabledFont = null;
            btnBrowse.DisabledForeColor = System.Drawing.Color.Empty;
            btnBrowse.DisabledIcon = null;
            btnBrowse.DownFont = null;
            btnBrowse.DownForeColor = System.Drawing.Color.Empty;
            btnBrowse.DownIcon = null;
            btnBrowse.HoverFont = null;
            btnBrowse.HoverForeColor = System.Drawing.Color.Empty;
            btnBrowse.HoverIcon = null;
            btnBrowse.IconLeft = 0f;
            btnBrowse.IconTop = 0f;
            btnBrowse.ImageContainsDisableImage = false;
            btnBrowse.LeftImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnBrowse.LeftImage"));
            btnBrowse.Location = new System.Drawing.Point(249, 385);
            btnBrowse.MiddleImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnBrowse.MiddleImage"));
            btnBrowse.MinimumFontSize = 7f;
            btnBrowse.Name = "btnBrowse";
            btnBrowse.NormalFont = null;
            btnBrowse.NormalForeColor = System.Drawing.Color.Empty;
            btnBrowse.NormalIcon = null;
            btnBrowse.RightImage = ((System.Drawing.Image)componentResourceManager.GetObject("btnBrowse.RightImage"));
            btnBrowse.Size = new System.Drawing.Size(100, 32);
            btnBrowse.TabIndex = 12;
            btnBrowse.TabStop = false;
            btnBrowse.Text = "btnBrowse";
            btnBrowse.TextLeft = 0f;
            btnBrowse.TextTop = 0f;
            btnBrowse.ThreePartImage = true;
            btnBrowse.UseIconLeft = false;
            btnBrowse.UseIconTop = false;
            btnBrowse.UseTextLeft = false;
            btnBrowse.UseTextTop = false;
            btnBrowse.Click += new System.EventHandler(btnBrowse_Click);

            explorertreeview.Location = new System.Drawing.Point(8, 124);
            explorertreeview.Name = "explorertreeview";
            explorertreeview.Size = new System.Drawing.Size(344, 255);
            explorertreeview.TabIndex = 8;

            searchPathComboBox.FormattingEnabled = true;
            searchPathComboBox.Location = new System.Drawing.Point(79, 97);
            searchPathComboBox.Name = "searchPathComboBox";
            searchPathComboBox.Size = new System.Drawing.Size(271, 21);
            searchPathComboBox.TabIndex = 4;
            searchPathComboBox.TextChanged += new System.EventHandler(Textbox_TextChanged);

            lblTextBoxLabel.AutoSize = true;
            lblTextBoxLabel.Location = new System.Drawing.Point(8, 100);
            lblTextBoxLabel.Name = "lblTextBoxLabel";
            lblTextBoxLabel.Size = new System.Drawing.Size(65, 13);
            lblTextBoxLabel.TabIndex = 3;
            lblTextBoxLabel.Text = "Network Path :";

            lblInstruction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lblInstruction.Location = new System.Drawing.Point(5, 37);
            lblInstruction.Name = "lblInstruction";
            lblInstruction.Size = new System.Drawing.Size(345, 52);
            lblInstruction.TabIndex = 2;
            lblInstruction.Text = "Type the network path to duplicate search";

            lblHeading.AutoSize = true;
            lblHeading.Location = new System.Drawing.Point(3, 11);
            lblHeading.Name = "lblHeading";
            lblHeading.Size = new System.Drawing.Size(347, 17);
            lblHeading.TabIndex = 1;
            lblHeading.Text = "Select the network location to duplicate search";

            pictureBox3.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            pictureBox3.Image = ((System.Drawing.Image)componentResourceManager.GetObject("pictureBox3.Image"));
            pictureBox3.Location = new System.Drawing.Point(5, 5);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(24, 24);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 18;
            pictureBox3.TabStop = false;

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(366, 463);
            ControlBox = false;
            base.Controls.Add(pictureBox3);
            base.Controls.Add(pContainer);
            base.Controls.Add(ucMainBorder1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            base.Name = "startSearchBrowser";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Network Browse Location";
            Load += new System.EventHandler(startSearchBrowser_Load);
            pContainer.ResumeLayout(false);
            pContainer.PerformLayout();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnBrowse).EndInit();
            ((ISupportInitialize)pictureBox3).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
