/*
 * A borderless dialog that renames a file or folder by moving it to a new name inside the same
 * parent folder. Before showing it, the caller sets OldFileName (the item's full path), FullPath
 * (its parent folder) and Type. OK moves the item using the Visual Basic FileSystem calls with
 * system dialogs and publishes the new name through Program.oMainReference.newFileName; Cancel and
 * the border's close button set that field to null instead. The constructor sets text, fonts and,
 * on high-DPI screens, the scaled layout. RegistrySettings.SetOpenForms is set to 1 on
 * construction and back to 0 in FormClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DiskAnalyzerPro.UserControls;
using DiskAnalyzerPro.Properties;
using Microsoft.VisualBasic.FileIO;
using System.IO;
using System.Drawing.Drawing2D;
using Activation;

namespace DiskAnalyzerPro
{
    /// <summary>
    ///     Summary description for RenameDialog.
    /// </summary>
    public class RenameFileDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private DiskAnalyzerPro.UserControls.ucMainBorder ucMainBorder1;
        private System.Windows.Forms.Panel bottomPanel;
        public System.Windows.Forms.TextBox folderNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.cMultiResButton btnOK;
        private System.Windows.Forms.cMultiResButton btnCancel;
        /// <summary>
        /// Parent folder that the typed name is joined to in btnOK_Click.
        /// </summary>
        private string _fullPath;
        /// <summary>
        /// Full source path passed to MoveDirectory or MoveFile.
        /// </summary>
        private string oldFileName;
        /// <summary>
        /// Compared with the localized "String_Folder" text to choose a directory or a file move;
        /// any other value, including null, takes the file branch.
        /// </summary>
        private string type;
        private PictureBox pictureBox1;
        #region " Properties "

        /// <summary>
        ///     Gets/Sets the folder that holds the item
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        /// <summary>
        /// Gets/Sets the full path of the item to rename
        /// </summary>
        public string OldFileName
        {
            get { return oldFileName; }
            set { oldFileName = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because LoadStrings, setFonts and the DPI layout all
        /// use the controls it creates.
        /// </summary>
        public RenameFileDialog()
        {
            InitializeComponent();
            LoadStrings();
            RegistrySettings.SetOpenForms(1);
             
            this.setFonts();

            if (Program.scaleToHighDPI)
            {
                updateSizeAndLocForDPI(ucMainBorder1);
            }
        }

        /// <summary>
        /// Multiplies the designer's coordinates by the integer factor dpiX. For example, with dpiX
        /// 2 the client area becomes 624x272 and OK moves to (474,110) with size 116x64. Docking is
        /// turned off here so the border keeps this explicit size; RenameDialog_Load docks it to
        /// Fill again on high-DPI screens.
        /// </summary>
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                int dpiX = cGlobalSettings.dpiX ;        
                this.ClientSize = new Size(312 * dpiX, 136 * dpiX);
                mainborder.Size = new Size(312 * dpiX, 136 * dpiX);
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;  
                this.BringToFront();
                                                                        
                bottomPanel.Location = new Point(5 * dpiX, 34 * dpiX);
                btnOK.Location =  new Point(237 * dpiX, 55 * dpiX);
                btnCancel.Location =  new Point(160 * dpiX, 55 * dpiX);
                folderNameTextBox.Location =  new Point(113 * dpiX, 20 * dpiX);
                label1.Location =  new Point(8 * dpiX, 23 * dpiX);
                pictureBox1.Location = new Point(5 * dpiX, 5 * dpiX);
                pictureBox1.Size = new Size(24 * dpiX, 24 * dpiX);
                folderNameTextBox.Size = new Size(183 * dpiX, 20 * dpiX);
                btnOK.Size = new Size(58 * dpiX, 32 * dpiX);
                bottomPanel.Size = new Size(302 * dpiX, 97 * dpiX);
                btnCancel.Size =  new Size(66 * dpiX, 32 * dpiX);

                // High-resolution button and icon images are swapped in only at factor 2; any
                // other factor keeps the designer images.
                if (dpiX == 2)
                {     
                    btnOK.LeftImage = Properties.Resources.default_btn_left_2;
                    btnOK.RightImage = Properties.Resources.default_btn_right_2;
                    btnOK.MiddleImage = Properties.Resources.default_btn_middle_2;
                    btnCancel.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    btnCancel.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                    btnCancel.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;
                    pictureBox1.Image = Resources.file_rename_dpi2;
                   
                }
            }

            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("RenameFileDialog.updateSizeAndLocForDPI", ex, false);
            }
        }
     
        /// <summary>
        /// Applies the shared application fonts. The bold button font goes through
        /// setMultiResBtnFont after the regular Font assignment, so those two steps run in that
        /// order.
        /// </summary>
        public void setFonts()
        {
            try
            {
                btnCancel.Font = cGlobalSettings.AppFontNormalRegular;
                btnOK.Font = cGlobalSettings.AppFontNormalRegular;
                folderNameTextBox.Font = cGlobalSettings.AppFontNormalRegular;
                label1.Font = cGlobalSettings.AppFontNormalRegular;
                btnOK.NormalForeColor = System.Drawing.Color.White;
                btnCancel.NormalForeColor = System.Drawing.Color.White;
                Program.oMainReference.setMultiResBtnFont(btnOK, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btnCancel, cGlobalSettings.AppFontNormalBold);                                     
                ucMainBorder1.lblAppTitle.Font = cGlobalSettings.AppFontBigBold;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("RenameDialog.setFonts", ex, false);
            }
        }

         

        /// <summary>
        /// Replaces the designer's default English texts with localized strings from
        /// cResourceManager.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                ucMainBorder1.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                ucMainBorder1.lblAppTitle.Text = cResourceManager.LoadString("String_RenameItem_Title"); // "Rename Item";
                label1.Text = cResourceManager.LoadString("String_RenameItem_LocationPrompt");
                btnOK.Text = cResourceManager.LoadString("String_cMultiResButton.MnuOK.Text");
                btnCancel.Text = cResourceManager.LoadString("String_cMultiResButton.mnuCancel.Text");
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("RenameDialog.LoadStrings", ex, false);
            }
        }

        #region " UI Events "

        /// <summary>
        ///     Rename the item to the entered name
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // If the text is empty, no move happens but the dialog still closes, and
                // newFileName keeps whatever value it already had rather than being cleared.
                string newFolderPath = folderNameTextBox.Text ;

                if (newFolderPath != "")
                {
                    // For example, FullPath "C:\Data" and text "report.txt" give
                    // "C:\Data\report.txt". If the typed text is an absolute path, Path.Combine
                    // returns that path unchanged.
                    string fullName = Path.Combine(FullPath, newFolderPath); ;

                    if (type == cResourceManager.LoadString("String_Folder")) // "Folder")
                    { 
                        // AllDialogs shows the system progress and confirm dialogs. With
                        // UICancelOption.ThrowException a user cancel throws, so
                        // newFileName is not set.
                        Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(oldFileName, fullName,
                        UIOption.AllDialogs, UICancelOption.ThrowException);
                        Program.oMainReference.newFileName = newFolderPath;
                    }

                    else
                    {
                        Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(oldFileName, fullName,
                        UIOption.AllDialogs, UICancelOption.ThrowException);
                        Program.oMainReference.newFileName = newFolderPath;

                        // Only the file branch also updates the static FileViewerForm.newFileName.
                        FileViewerForm.newFileName = newFolderPath;                       
                    }                      
                }
                // This point is reached only after a successful move or empty input, so any
                // exception leaves the dialog open and the user can edit the name again.
                this.FindForm().Close();
            }
            catch (PathTooLongException ex)
            {
                // This handler must stay before the IOException one because PathTooLongException
                // derives from IOException; in the other order the in-use message would be shown
                // instead.
                MessageBox.Show(cResourceManager.LoadString("String_Error_NewPathTooLong"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                cGlobalSettings.oLogger.WriteLogException("RenameFileDialog.btnOK_Click", ex, false); 
            }
            catch (IOException ex)
            {
                // Every other IOException shows the same in-use message.
                MessageBox.Show(cResourceManager.LoadString("String_Error_Renameing_File_InUse"), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                cGlobalSettings.oLogger.WriteLogException("RenameFileDialog.btnOK_Click", ex, false);
            }
            catch (Exception ex)
            {
                // Any other failure, including the exception raised when the user cancels a system
                // dialog, is only logged; no message appears and the dialog stays open.
                cGlobalSettings.oLogger.WriteLogException("RenameDialog.btnOK_Click", ex, false);
            }
        }

        /// <summary>
        ///     Close the dialog box
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Null tells the caller that no rename took place.
            Program.oMainReference.newFileName = null;
            this.FindForm().Close();
        }

        /// <summary>
        ///     Hide the unneeded buttons of the border and hook up the close button
        /// </summary>
        private void RenameDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // On high-DPI screens the border docks to Fill again after updateSizeAndLocForDPI
                // set it to None, and the main form then applies its own DPI adjustments to the
                // border.
                if (Program.scaleToHighDPI)
                {
                    ucMainBorder1.Dock = DockStyle.Fill;
                    ucMainBorder1.Refresh();

                    Program.oMainReference.updateMainBorderPerDPI(ucMainBorder1, this);
                }

                // The maximize, minimize, settings, help and image links of the shared border are
                // hidden, leaving only close.
                cMultiResButton b = ucMainBorder1.GetBtn_Maximize;
                b.Visible = false;
                cMultiResButton a = ucMainBorder1.GetBtn_Minimize;
                a.Visible = false;
                LinkLabel c = ucMainBorder1.GetBtn_Settings;
                c.Visible = false;
                LinkLabel d = ucMainBorder1.GetBtn_Help;
                d.Visible = false;
                ucMainBorder1.lnkddImage.Visible = false;

                // Gives the border the form's window handle and routes its close button to
                // btn_close_Click. Because the handler is attached in Load, it is added once per
                // form instance.
                ucMainBorder1.BaseHandle = this.Handle;
                ucMainBorder1.btn_close.Click += new EventHandler(btn_close_Click);
                // Focus on folder name
                folderNameTextBox.Focus();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("RenameDialog.RenameDialog_Load", ex, false);
            }
        }

        /// <summary>
        /// Like Cancel this clears newFileName, but it also brings the main form back to the front.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oMainReference.newFileName = null;
                this.FindForm().Close();
                Program.oMainReference.Activate();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("RenameFileDialog.btn_close_Click", ex, false);
            }
        }

        private void RenameDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Pairs with SetOpenForms(1) in the constructor, so the value returns to 0 however the
            // dialog was closed.
            RegistrySettings.SetOpenForms(0);
        }

        #endregion

#region " Windows Form Designer generated code "

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose handles the controls
            // added to the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameFileDialog));
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.cMultiResButton();
            this.btnCancel = new System.Windows.Forms.cMultiResButton();
            this.folderNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucMainBorder1 = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.White;
            this.bottomPanel.Controls.Add(this.btnOK);
            this.bottomPanel.Controls.Add(this.btnCancel);
            this.bottomPanel.Controls.Add(this.folderNameTextBox);
            this.bottomPanel.Controls.Add(this.label1);
            this.bottomPanel.Location = new System.Drawing.Point(5, 34);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(302, 97);
            this.bottomPanel.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DecreaseFontSizeAccordingToContent = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DisabledFont = null;
            this.btnOK.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnOK.DisabledIcon = null;
            this.btnOK.DownFont = null;
            this.btnOK.DownForeColor = System.Drawing.Color.Empty;
            this.btnOK.DownIcon = null;
            this.btnOK.HoverFont = null;
            this.btnOK.HoverForeColor = System.Drawing.Color.Empty;
            this.btnOK.HoverIcon = null;
            this.btnOK.IconLeft = 0F;
            this.btnOK.IconTop = 0F;
            this.btnOK.ImageContainsDisableImage = false;
            this.btnOK.LeftImage = ((System.Drawing.Image)(resources.GetObject("btnOK.LeftImage")));
            this.btnOK.Location = new System.Drawing.Point(237, 55);
            this.btnOK.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btnOK.MiddleImage")));
            this.btnOK.MinimumFontSize = 7F;
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalFont = null;
            this.btnOK.NormalForeColor = System.Drawing.Color.Empty;
            this.btnOK.NormalIcon = null;
            this.btnOK.RightImage = ((System.Drawing.Image)(resources.GetObject("btnOK.RightImage")));
            this.btnOK.Size = new System.Drawing.Size(58, 32);
            this.btnOK.TabIndex = 18;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.TextLeft = 0F;
            this.btnOK.TextTop = 0F;
            this.btnOK.ThreePartImage = true;
            this.btnOK.UseIconLeft = false;
            this.btnOK.UseIconTop = false;
            this.btnOK.UseTextLeft = false;
            this.btnOK.UseTextTop = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DecreaseFontSizeAccordingToContent = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.DisabledFont = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Empty;
            this.btnCancel.DisabledIcon = null;
            this.btnCancel.DownFont = null;
            this.btnCancel.DownForeColor = System.Drawing.Color.Empty;
            this.btnCancel.DownIcon = null;
            this.btnCancel.HoverFont = null;
            this.btnCancel.HoverForeColor = System.Drawing.Color.Empty;
            this.btnCancel.HoverIcon = null;
            this.btnCancel.IconLeft = 0F;
            this.btnCancel.IconTop = 0F;
            this.btnCancel.ImageContainsDisableImage = false;
            this.btnCancel.LeftImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.LeftImage")));
            this.btnCancel.Location = new System.Drawing.Point(160, 55);
            this.btnCancel.MiddleImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.MiddleImage")));
            this.btnCancel.MinimumFontSize = 7F;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalFont = null;
            this.btnCancel.NormalForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NormalIcon = null;
            this.btnCancel.RightImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.RightImage")));
            this.btnCancel.Size = new System.Drawing.Size(66, 32);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextLeft = 0F;
            this.btnCancel.TextTop = 0F;
            this.btnCancel.ThreePartImage = true;
            this.btnCancel.UseIconLeft = false;
            this.btnCancel.UseIconTop = false;
            this.btnCancel.UseTextLeft = false;
            this.btnCancel.UseTextTop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // folderNameTextBox
            // 
            this.folderNameTextBox.Location = new System.Drawing.Point(113, 20);
            this.folderNameTextBox.Name = "folderNameTextBox";
            this.folderNameTextBox.Size = new System.Drawing.Size(183, 20);
            this.folderNameTextBox.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Rename item to:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // ucMainBorder1
            // 
            this.ucMainBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMainBorder1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ucMainBorder1.Location = new System.Drawing.Point(0, 0);
            this.ucMainBorder1.Name = "ucMainBorder1";
            this.ucMainBorder1.Size = new System.Drawing.Size(312, 136);
            this.ucMainBorder1.TabIndex = 1;
            // 
            // RenameFileDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 136);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.ucMainBorder1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameFileDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RenameFileDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RenameDialog_FormClosed);
            this.Load += new System.EventHandler(this.RenameDialog_Load);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
