/*
 * Shows a borderless dialog with a tree view for picking a folder, and writes the chosen node's
 * text to FileViewerForm.FilePathTextBoxText. The constructor builds the controls, replaces their
 * texts with localized strings and applies the app fonts. On Load, the form hides the shared
 * border's extra buttons and wires the border's close button. Every failure is logged under a
 * fixed key instead of being thrown. This form adds no nodes to the tree view itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public class FolderBrowser : System.Windows.Forms.Form
    {		
        private System.ComponentModel.IContainer components;
        private DiskAnalyzerPro.UserControls.ucMainBorder mainBorder;
        private System.Windows.Forms.Panel contentPanel;
        public  System.Windows.Forms.TreeView folderBrowserTreeView;
        private System.Windows.Forms.Label selectFolderLabel;
        private System.Windows.Forms.cMultiResButton okButton;
        private System.Windows.Forms.cMultiResButton cancelButton;
        private System.Windows.Forms.PictureBox titleIconPictureBox;

        // clean up
        protected override void Dispose( bool disposing )
        {
            // Container components are released only on an explicit Dispose; the null check skips
            // this when no container exists.
            if(disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        // init ui
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderBrowser));
            this.mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.cMultiResButton();
            this.cancelButton = new System.Windows.Forms.cMultiResButton();
            this.folderBrowserTreeView = new System.Windows.Forms.TreeView();
            this.selectFolderLabel = new System.Windows.Forms.Label();
            this.titleIconPictureBox = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mainBorder
            // 
            this.mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBorder.Location = new System.Drawing.Point(0, 0);
            this.mainBorder.Name = "mainBorder";
            this.mainBorder.Size = new System.Drawing.Size(397, 382);
            this.mainBorder.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.BackColor = System.Drawing.Color.White;
            this.contentPanel.Controls.Add(this.okButton);
            this.contentPanel.Controls.Add(this.cancelButton);
            this.contentPanel.Controls.Add(this.folderBrowserTreeView);
            this.contentPanel.Controls.Add(this.selectFolderLabel);
            this.contentPanel.Location = new System.Drawing.Point(5, 35);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(387, 342);
            this.contentPanel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.DecreaseFontSizeAccordingToContent = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.okButton.DisabledFont = null;
            this.okButton.DisabledForeColor = System.Drawing.Color.Empty;
            this.okButton.DisabledIcon = null;
            this.okButton.DownFont = null;
            this.okButton.DownForeColor = System.Drawing.Color.Empty;
            this.okButton.DownIcon = null;
            this.okButton.HoverFont = null;
            this.okButton.HoverForeColor = System.Drawing.Color.Empty;
            this.okButton.HoverIcon = null;
            this.okButton.IconLeft = 0F;
            this.okButton.IconTop = 0F;
            this.okButton.ImageContainsDisableImage = false;
            this.okButton.LeftImage = ((System.Drawing.Image)(resources.GetObject("okButton.LeftImage")));
            this.okButton.Location = new System.Drawing.Point(280, 304);
            this.okButton.MiddleImage = ((System.Drawing.Image)(resources.GetObject("okButton.MiddleImage")));
            this.okButton.MinimumFontSize = 7F;
            this.okButton.Name = "Ok";
            this.okButton.NormalFont = null;
            this.okButton.NormalForeColor = System.Drawing.Color.Empty;
            this.okButton.NormalIcon = null;
            this.okButton.RightImage = ((System.Drawing.Image)(resources.GetObject("okButton.RightImage")));
            this.okButton.Size = new System.Drawing.Size(100, 32);
            this.okButton.TabIndex = 15;
            this.okButton.TabStop = false;
            this.okButton.Text = "Ok";
            this.okButton.TextLeft = 0F;
            this.okButton.TextTop = 0F;
            this.okButton.ThreePartImage = true;
            this.okButton.UseIconLeft = false;
            this.okButton.UseIconTop = false;
            this.okButton.UseTextLeft = false;
            this.okButton.UseTextTop = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.DecreaseFontSizeAccordingToContent = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cancelButton.DisabledFont = null;
            this.cancelButton.DisabledForeColor = System.Drawing.Color.Empty;
            this.cancelButton.DisabledIcon = null;
            this.cancelButton.DownFont = null;
            this.cancelButton.DownForeColor = System.Drawing.Color.Empty;
            this.cancelButton.DownIcon = null;
            this.cancelButton.HoverFont = null;
            this.cancelButton.HoverForeColor = System.Drawing.Color.Empty;
            this.cancelButton.HoverIcon = null;
            this.cancelButton.IconLeft = 0F;
            this.cancelButton.IconTop = 0F;
            this.cancelButton.ImageContainsDisableImage = false;
            this.cancelButton.LeftImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.LeftImage")));
            this.cancelButton.Location = new System.Drawing.Point(165, 304);
            this.cancelButton.MiddleImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.MiddleImage")));
            this.cancelButton.MinimumFontSize = 7F;
            this.cancelButton.Name = "Cancel";
            this.cancelButton.NormalFont = null;
            this.cancelButton.NormalForeColor = System.Drawing.Color.Empty;
            this.cancelButton.NormalIcon = null;
            this.cancelButton.RightImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.RightImage")));
            this.cancelButton.Size = new System.Drawing.Size(100, 32);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.TextLeft = 0F;
            this.cancelButton.TextTop = 0F;
            this.cancelButton.ThreePartImage = true;
            this.cancelButton.UseIconLeft = false;
            this.cancelButton.UseIconTop = false;
            this.cancelButton.UseTextLeft = false;
            this.cancelButton.UseTextTop = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // folderBrowserTreeView
            // 
            this.folderBrowserTreeView.Location = new System.Drawing.Point(8, 27);
            this.folderBrowserTreeView.Name = "folderBrowserTreeView";
            this.folderBrowserTreeView.Size = new System.Drawing.Size(373, 271);
            this.folderBrowserTreeView.TabIndex = 2;
            // 
            // selectFolderLabel
            // 
            this.selectFolderLabel.AutoSize = true;
            this.selectFolderLabel.Location = new System.Drawing.Point(8, 11);
            this.selectFolderLabel.Name = "selectFolderLabel";
            this.selectFolderLabel.Size = new System.Drawing.Size(84, 13);
            this.selectFolderLabel.TabIndex = 1;
            this.selectFolderLabel.Text = "Select Folder";
            // 
            // titleIconPictureBox
            // 
            this.titleIconPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.titleIconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("BnVun32Jfy.Image")));
            this.titleIconPictureBox.Location = new System.Drawing.Point(5, 5);
            this.titleIconPictureBox.Name = "titleIconPictureBox";
            this.titleIconPictureBox.Size = new System.Drawing.Size(24, 24);
            this.titleIconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.titleIconPictureBox.TabIndex = 19;
            this.titleIconPictureBox.TabStop = false;
            // 
            // FolderBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(397, 382);
            this.Controls.Add(this.titleIconPictureBox);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.mainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderBrowser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Browse For Folder";
            this.Load += new System.EventHandler(this.FolderBrowser_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // ctor
        public FolderBrowser()
        {
            // InitializeComponent has to run first, because LoadStrings writes into the controls
            // it creates and overwrites their design-time texts.
            InitializeComponent();
            LoadStrings();

            // A failure here is logged and the dialog still opens, keeping its default fonts.
            try
            {
                selectFolderLabel.Font = cGlobalSettings.AppFontNormalRegular;
                folderBrowserTreeView.Font = cGlobalSettings.AppFontNormalRegular;
                // ok cancel
                okButton.NormalForeColor = Color.White;
                cancelButton.NormalForeColor = Color.White;

                // These calls need Program.oMainReference to be set; if it is null, the exception
                // is caught and logged.
                Program.oMainReference.setMultiResBtnFont(okButton, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(cancelButton, cGlobalSettings.AppFontNormalBold);
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("FORM_BROWSEFOLDER_1", exception, false);
            }           
        }

        // localization
        public void LoadStrings()
        {
            try
            {
                this.mainBorder.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                this.mainBorder.lblAppTitle.Text = cResourceManager.LoadString("FORM_BROWSEFOLDER_2");
                this.selectFolderLabel.Text = cResourceManager.LoadString("FORM_BROWSEFOLDER_6");
                this.okButton.Text = cResourceManager.LoadString("FORM_BROWSEFOLDER_3");
                this.cancelButton.Text = cResourceManager.LoadString("FORM_BROWSEFOLDER_4");
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("FORM_BROWSEFOLDER_5", exception, false);
            }
        }

        // close
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Cancel closes the dialog without touching FilePathTextBoxText, so the previous path
            // stays.
            this.FindForm().Close();
        }
 
        // create path string from tree view and return
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SelectedNode is null when nothing is selected; the exception is then logged and
                // the dialog stays open. The value is only the node's display text, not a path
                // built from its ancestors.
                string strPath = folderBrowserTreeView.SelectedNode.Text;	// build path

                // Close does not end this method, so the assignment below still runs after the
                // dialog closes.
                this.FindForm().Close();
                FileViewerForm.FilePathTextBoxText = strPath;
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("FORM_BROWSEFOLDER_7", exception, false);
            }
        }

        // initialize
        private void FolderBrowser_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog has a fixed size and no settings or help, so these border controls
                // are hidden.
                System.Windows.Forms.cMultiResButton btnMaximize = mainBorder.GetBtn_Maximize;
                btnMaximize.Visible = false;

                System.Windows.Forms.cMultiResButton btnMinimize = mainBorder.GetBtn_Minimize;
                btnMinimize.Visible = false;

                System.Windows.Forms.LinkLabel settingsLink = mainBorder.GetBtn_Settings;
                settingsLink.Visible = false;

                System.Windows.Forms.LinkLabel helpLink = mainBorder.GetBtn_Help;
                helpLink.Visible = false;

                mainBorder.lnkddImage.Visible = false;

                // Reading Handle creates the window handle if it does not exist yet, so the border
                // gets a valid one.
                mainBorder.BaseHandle = this.Handle;
                mainBorder.btn_close.Click += new System.EventHandler(this.CloseButton_Click);
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("FORM_BROWSEFOLDER_8", exception, false);
            }
        }
        
        // close the dialog
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Once the dialog closes, the main form is activated so focus returns to it.
                this.FindForm().Close();
                // Restore focus to initial control: 
                Program.oMainReference.Activate();
            }
            catch (System.Exception exception)
            {
                cGlobalSettings.oLogger.WriteLogException("FORM_BROWSEFOLDER_9", exception, false);
            }
        }
    }
}
