/*
 * A borderless WinForms dialog that lists files and folders in a grid and packs them into one
 * archive whose path the user picks in a save dialog. The constructor builds the controls,
 * localizes them and scales them by an integer DPI factor, and Load finishes the custom title bar.
 * Confirming the save dialog raises FileOk, which sets UseWaitCursor as a busy flag and starts a
 * worker thread. The worker copies the grid rows, builds full paths, filters hidden items, passes
 * the list and the option flags to cXceedZip.CreateArchive, and always ends by clearing the busy
 * flag and closing the form on the UI thread.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Threading;

namespace DiskAnalyzerPro
{
    public class FileCompressionTool : Form
    {
        #region Class variable
        /// <summary>
        /// Base folder used to build an item's full path when its grid row has an empty parent-path
        /// cell.
        /// </summary>
        public string SelectedPath { set; get; }
        #endregion

        #region Class constructor
        public FileCompressionTool()
        {
            // Must run first, because LoadStrings, SetProperties and the DPI scaling all
            // dereference the controls it creates.
            InitializeComponent();
            LoadStrings(); SetProperties();
            if(Program.scaleToHighDPI)
            {
                // Runs before Load, so the border is undocked here and docked again in
                // FileCompressionTool_Load.
                updateSizeAndLocForDPI(mainBorder);
            }
        }
        #endregion

        /// <summary>
        /// Multiplies every base layout value by the integer factor cGlobalSettings.dpiX, since
        /// AutoScaleMode is None and nothing else rescales the form.
        /// </summary>
        public void updateSizeAndLocForDPI(DiskAnalyzerPro.UserControls.ucMainBorder mainborder)
        {
            try
            {
                int dpiX = cGlobalSettings.dpiX;
                // With dpiX 2 the 488 by 396 client area becomes 976 by 792; with dpiX 1 every
                // value stays at its base size.
                this.ClientSize = new Size(488 * dpiX, 396 * dpiX);
                mainborder.Size = new Size(488 * dpiX, 396 * dpiX);
                // Undocked so the explicit size set above is kept rather than overridden by the
                // parent's layout.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                this.BringToFront();

                //container
                ctnr_MainControl.Location = new Point(5*dpiX, 36*dpiX);
                ctnr_MainControl.Size = new Size(478 * dpiX, 355 * dpiX);

                //label
                lbl_zipping.Location = new Point(11 * dpiX, 326 * dpiX);
                // Width 0 is only a starting size; the label is AutoSize and widens when text is
                // assigned during compression.
                lbl_zipping.Size = new Size(0 , 13 * dpiX);

                //button
                btn_CompressTo.Location = new Point(368 * dpiX, 315 * dpiX);
                btn_CompressTo.Size = new Size(100 * dpiX, 32 * dpiX);

                btn_Cancel.Location = new Point(255 * dpiX, 315 * dpiX);
                btn_Cancel.Size = new Size(100 * dpiX, 32 * dpiX);

                //gridview
                zipFileContentsGridView.Location = new Point(8 * dpiX, 139 * dpiX);
                zipFileContentsGridView.Size = new Size(464 * dpiX, 168 * dpiX);
                lbl_ZipContents.Location = new Point(8 * dpiX, 113 * dpiX);

                //groupbox
                grp_CompressionOptions.Location = new Point(8 * dpiX, 20 * dpiX);
                grp_CompressionOptions.Size = new Size(469 * dpiX, 80 * dpiX);

                //checkbox in groupbox
                hiddenFilesCheckBox.Location = new Point(279 * dpiX, 19 * dpiX);
                hiddenFilesCheckBox.Size = new Size(122 * dpiX, 17 * dpiX);

                chk_IncludeSubfolders.Location = new Point(6 * dpiX, 21 * dpiX);
                chk_IncludeSubfolders.Size = new Size(114 * dpiX, 17 * dpiX);

                chk_DeleteOriginalFiles.Location = new Point(6 * dpiX, 44 * dpiX);
                chk_DeleteOriginalFiles.Size = new Size(210 * dpiX, 17 * dpiX);

                chk_AdditionalOption.Location = new Point(279 * dpiX, 42 * dpiX);
                chk_AdditionalOption.Size = new Size(163 * dpiX, 17 * dpiX);

                //logo
                pic_Logo.Location = new Point(5 * dpiX, 5 * dpiX);
                pic_Logo.Size = new Size(24 * dpiX, 24 * dpiX);

                // Only factor 2 has separate button and logo bitmaps; any other factor keeps the
                // base images at the new sizes.
                if (dpiX == 2)
                {
                    //button
                    btn_CompressTo.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_left_2;
                    btn_CompressTo.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_right_2;
                    btn_CompressTo.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_middle_2;

                    btn_Cancel.LeftImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_left_dpi2;
                    btn_Cancel.RightImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_right_dpi2;
                    btn_Cancel.MiddleImage = DiskAnalyzerPro.Properties.Resources.default_btn_gray_middle_dpi2;

                    //logo
                    pic_Logo.Image = (System.Drawing.Image)(DiskAnalyzerPro.Properties.Resources.zip_dialog_icon_dpi2);
                }
                foreach(DataGridViewColumn col in zipFileContentsGridView.Columns)
                {
                    // Each width is multiplied in place, so a 150-pixel column becomes 300 at
                    // factor 2; calling the method twice would scale it again.
                    col.Width = col.Width * dpiX;
                }
            }
            catch(Exception ex)
            {
                // Failures are logged and swallowed, so the dialog still opens, possibly with only
                // part of the layout scaled.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(516), ex, false);
            } 
        }

        #region Methods
        //Sets all the userIntefrace objects to the desired font (not the Language Dependent Ones)
        private void SetProperties()
        {
            // Called from the constructor after LoadStrings; exceptions are logged and the dialog
            // opens with whatever fonts were already applied.
            try
            {
                this.DoubleBuffered = true;

                grp_CompressionOptions.Font = cGlobalSettings.AppFontNormalRegular;
                lbl_ZipContents.Font = cGlobalSettings.AppFontNormalRegular;
                zipFileContentsGridView.Font = cGlobalSettings.AppFontNormalRegular;

                btn_Cancel.NormalForeColor = Color.White;
                btn_CompressTo.NormalForeColor = Color.White;
                // Bold fonts on the custom buttons go through the main form's helper rather than
                // the Font property.
                Program.oMainReference.setMultiResBtnFont(btn_Cancel, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(btn_CompressTo, cGlobalSettings.AppFontNormalBold);

                mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontMainBorderTitleBold;
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(160986), exc, false);
            }
        }

        //Loads all userIntefrace strings from the resource files and based on language
        public void LoadStrings()
        {
            // Any failure stops the remaining assignments, leaving later controls with their
            // designer text, and is only logged.
            try
            {
                mainBorder.lblAppTitle.TextAlign = ContentAlignment.MiddleLeft;
                mainBorder.lblAppTitle.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161084));
                lbl_ZipContents.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161114));
                grp_CompressionOptions.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161160));
                btn_CompressTo.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161194));
                btn_Cancel.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161238));
                chk_IncludeSubfolders.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161268));
                hiddenFilesCheckBox.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161324));
                chk_AdditionalOption.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161372));
                chk_DeleteOriginalFiles.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161410));
                // Columns are found by the Name the designer assigned from the same lookup keys;
                // only the visible header text is replaced with the localized string.
                zipFileContentsGridView.Columns[StringTable.StringLookup.GetString(40062)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.GetString(161442));
                zipFileContentsGridView.Columns[StringTable.StringLookup.GetString(39898)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.GetString(161470));
                zipFileContentsGridView.Columns[StringTable.StringLookup.GetString(61470)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.GetString(161498));
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(161536), exc, false);
            }
        }

        #endregion

        #region Event handlers
        //Open folder browser for user to select target zip location
        private void Btn_CompressTo_Click(object sender, EventArgs e)
        {
            
            // UseWaitCursor doubles as a busy flag while the worker thread runs, so the click is
            // ignored then.
            if (this.UseWaitCursor)
            {
                return;
            }

            // The suggested archive name comes from the first grid row only, whatever the other
            // rows contain.
            var firstRow = zipFileContentsGridView.Rows[0];
            var firstItemName = firstRow.Cells[StringTable.StringLookup.GetString(40062)].Value.ToString();
            var firstItemType = firstRow.Cells[StringTable.StringLookup.GetString(39898)].Value.ToString();

            saveFileDiaLog_Location.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);

            // For the type string that the worker treats as a folder the name is used whole; for
            // anything else the extension is removed, so "report.txt" is suggested as "report".
            if (firstItemType == cResourceManager.LoadString(StringTable.StringLookup.GetString(35542)))
            {
                saveFileDiaLog_Location.FileName = firstItemName;
            }
            else
            {
                saveFileDiaLog_Location.FileName = Path.GetFileNameWithoutExtension(firstItemName);
            }

            // The dialog's return value is not checked here; compression starts only from its
            // FileOk event, which is raised when the user accepts a name.
            saveFileDiaLog_Location.ShowDialog();
        }

        //Close the dialog
        private void Btn_CancelScan_Click(object sender, EventArgs e)
        {
            if (this.UseWaitCursor)
            {
                return;
            }
            // Closing is delegated to the main form's Progress_Close, which receives this dialog.
            Program.oMainReference.Progress_Close(this);
        }

        //Proceed with compress
        private void Fbd_Compression_FileOk(object sender, CancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Sets the busy flag checked by the button, checkbox and close handlers; it is cleared
            // only in the worker's finally block.
            this.UseWaitCursor = true;

            //Disable all buttons on the GroupBox
            chk_IncludeSubfolders.Enabled = chk_DeleteOriginalFiles.Enabled = hiddenFilesCheckBox.Enabled = false;

            lbl_zipping.Text = cResourceManager.LoadString(StringTable.StringLookup.GetString(161640));
            // Refresh paints the status text immediately, before the new thread starts.
            lbl_zipping.Refresh();

            //Begin operation on a seperate thread
            Thread compressFilesThread = new Thread(THREAD_Compress_Files);
            // The thread is started without IsBackground being set, so a running compression is
            // not cut off by the form closing.
            compressFilesThread.Name = StringTable.StringLookup.GetString(161684);
            compressFilesThread.Start(); //Start 
        }

        //Event hander to trap check changed of the Delete Original Files option
        private void DeleteFileSwitch_CheckChanged(object sender, EventArgs e)
        {
            try
            {
                // While compression runs the prompt is suppressed so the option cannot change
                // mid-operation.
                if (this.UseWaitCursor) { return; }
                DialogResult userchoice = DialogResult.No;
                // Only checking the box prompts; unchecking needs no confirmation.
                if (chk_DeleteOriginalFiles.Checked)
                {
                    //If the user selects Yes and proceeds with delete then the button is set to the checked state (Yes = True)
                    userchoice = MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(161714)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (userchoice == DialogResult.No)
                    {
                        // Unchecking raises CheckedChanged again, but Checked is then false so no
                        // second prompt appears.
                        chk_DeleteOriginalFiles.Checked = false;
                    }
                }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(161770), exc, false);
            }
        }

        //Prepares the title bar when the dialog loads
        private void FileCompressionTool_Load(object sender, EventArgs e)
        {
            try
            {
                if(Program.scaleToHighDPI)
                {
                    // Restores the Fill docking removed in updateSizeAndLocForDPI before the main
                    // form adjusts the border for the DPI factor.
                    mainBorder.Dock = DockStyle.Fill;
                    mainBorder.Refresh();
                    Program.oMainReference.updateMainBorderPerDPI(mainBorder, this);
                }

                //Turn off maximize and Minimize buttons
                cMultiResButton btnMax = mainBorder.GetBtn_Maximize; btnMax.Visible = false;
                cMultiResButton btnMin = mainBorder.GetBtn_Minimize; btnMin.Visible = false;
                
                //Remove unused buttons from the title bar
                LinkLabel btnSettings = mainBorder.GetBtn_Settings; btnSettings.Visible = false;
                LinkLabel btnHelp = mainBorder.GetBtn_Help; btnHelp.Visible = false;
                mainBorder.lnkddImage.Visible = false;

                //BaseHalder for moving the form around
                mainBorder.BaseHandle = this.Handle;

                // The border's close button is routed to closeFileCompression so it obeys the same
                // busy check as Cancel.
                mainBorder.btn_close.Click += (exitbtn_c, exitbtn_e) => closeFileCompression(exitbtn_c, exitbtn_e);
            }
            catch(Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(161924), ex, false);
            }
        }

        /// <summary>
        /// Same behaviour as the Cancel button, with any exception from closing logged instead of
        /// raised.
        /// </summary>
        private void closeFileCompression(object sender, EventArgs e)
        {
            try
            {
                if (this.UseWaitCursor)
                {
                    return;
                }
                Program.oMainReference.Progress_Close(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(162078), ex, false);
            }
        }

        /// <summary>
        /// Wired to the include-subfolders CheckedChanged event; it returns early while busy and
        /// does nothing more in either case.
        /// </summary>
        private void buttonlostfocus(object sender, EventArgs e)
        {
            if(this.UseWaitCursor)
            {
                return;
            }
        }
        #endregion
        #region THREADS
        //THREAD AREA for file compression operation
        private void THREAD_Compress_Files()
        {
            try
            {
                var selectedItems = new List<string>();
                // The grid cell values are copied on the UI thread; the checkboxes are read
                // straight from this worker thread, not marshalled to the UI thread.
                var selectedFilesnFolders = new List<object[]>();
                // Invoke blocks until the UI thread has copied every row, so the list is complete
                // before the loop reads it.
                this.Invoke((MethodInvoker)(() =>
                {
                    foreach (DataGridViewRow row in zipFileContentsGridView.Rows)
                    {
                        // Index 0 is the item name, 1 its type, 2 the hidden column's value used
                        // as parent folder, 3 the value from the column named by key 61470.
                        selectedFilesnFolders.Add(new object[] { row.Cells[StringTable.StringLookup.GetString(40062)].Value, row.Cells[StringTable.StringLookup.GetString(39898)].Value, row.Cells[StringTable.StringLookup.GetString(39886)].Value, row.Cells[StringTable.StringLookup.GetString(61470)].Value });
                    }
                }));
                cXceedZip eXceedZip = new cXceedZip();

                // The same flag also filters hidden items in the loop below.
                if (hiddenFilesCheckBox.Checked)
                {
                    eXceedZip.IncludeHiddenFiles = true;
                }
                else
                {
                    eXceedZip.IncludeHiddenFiles = false;
                }

                // The worker reads the path confirmed in the save dialog; the dialog is not
                // reopened while the busy flag is set.
                string zipFullPath = saveFileDiaLog_Location.FileName;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (object[] srw in selectedFilesnFolders)
                    {
                        var itemName = srw[0].ToString();
                        var itemType = srw[1].ToString();
                        var itemParentPath = Convert.ToString(srw[2]);
                        var isHidden = srw[3].ToString();
                        var itemPath = "";
                        
                        // A row with a parent path is resolved against it, so "C:\Data" plus
                        // "a.txt" gives "C:\Data\a.txt"; otherwise SelectedPath is used as the
                        // base.
                        if (itemParentPath != "" && itemParentPath != null)
                        {
                            itemPath = Path.Combine(itemParentPath, itemName);
                        }
                        else
                        {
                            itemPath = Path.Combine(SelectedPath, itemName);
                        }

                        // Rejects an archive inside any selected folder: item "C:\Data" with
                        // archive "C:\Data\Sub\out.zip" matches because "C:\Data\Sub" starts with
                        // "C:\Data\", while the added separator keeps "C:\Data2" from matching.
                        if (itemPath == Path.GetDirectoryName(zipFullPath) || Path.GetDirectoryName(zipFullPath).StartsWith(itemPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))
                        {
                            MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(163200)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Returning here still runs the finally block, so the dialog closes
                            // without creating an archive.
                            return;
                        }
                        // The type text decides whether attributes are read as a directory or as a
                        // file.
                        if (itemType == cResourceManager.LoadString(StringTable.StringLookup.GetString(35542)))
                        {
                            DirectoryInfo folderInfo = new DirectoryInfo(itemPath);
                            // A hidden item is skipped unless hidden files are included; visible
                            // items are always added.
                            if (hiddenFilesCheckBox.Checked || (folderInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                selectedItems.Add(itemPath);
                            }
                        }
                        else
                        {
                            FileInfo fileInfo = new FileInfo(itemPath);
                            if (hiddenFilesCheckBox.Checked || (fileInfo.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                            {
                                selectedItems.Add(itemPath);
                            }
                        }
                    }

                    if (chk_DeleteOriginalFiles.Checked)
                    {
                        eXceedZip.DeleteAfterCompression = true;
                        // The static flag on DAPForm is set alongside the archive option so the
                        // main form can see whether originals are to be deleted.
                        DAPForm.b_deleteAfterCompression = true;
                    }
                    else
                    {
                        eXceedZip.DeleteAfterCompression = false;
                        DAPForm.b_deleteAfterCompression = false;
                    }

                    // Recursive is only ever set to true here; when unchecked, the cXceedZip
                    // instance keeps whatever value it started with.
                    if (chk_IncludeSubfolders.Checked)
                    {
                        eXceedZip.Recursive = true;
                    }

                    var result = eXceedZip.CreateArchive(zipFullPath, selectedItems);
                    Cursor.Current = Cursors.Default;
                    // A false result shows no message here and the dialog still closes in the
                    // finally block.
                    if (result) // Show informative message to the user of successfully performed action
                    {
                        MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(163262)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (PathTooLongException ptlex)
                {
                    // Path-too-long errors get the generic failure text plus an extra message
                    // joined by a separator string.
                    MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(163322)) + StringTable.StringLookup.GetString(5182) + cResourceManager.LoadString(StringTable.StringLookup.GetString(30002)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(163386), ptlex, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(cResourceManager.LoadString(StringTable.StringLookup.GetString(163322)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(163510), ex, false);
                }  
            }
            catch (Exception generalEx)
            {
                // Catches failures outside the inner try, such as copying the grid rows or
                // creating the zip object.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(163642), generalEx, false);
            }
            finally
            {
                // Cleanup goes through UIThread so the controls are touched on the thread that
                // owns them.
                this.UIThread(() => {
                    this.Cursor = Cursors.Default; this.UseWaitCursor = false;
                    //Enable all buttons on the GroupBox
                    chk_IncludeSubfolders.Enabled = chk_DeleteOriginalFiles.Enabled = hiddenFilesCheckBox.Enabled = true;

                    lbl_zipping.ResetText();
                    // The dialog closes after every outcome: success, rejection of a nested path,
                    // or any exception.
                    this.FindForm().Close();
                });
            }
        }
        #endregion THREADS

        #region FileCompressionTool_Designer_Elements
        //Designer Elements
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Custom border control that supplies the title bar, title text and window buttons for
        /// this borderless form.
        /// </summary>
        private DiskAnalyzerPro.UserControls.ucMainBorder mainBorder;
        private System.Windows.Forms.Panel ctnr_MainControl;
        /// <summary>
        /// Public so code outside the form can reach the grid; the worker and the compress button
        /// read its rows by column Name.
        /// </summary>
        public System.Windows.Forms.DataGridView zipFileContentsGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn type_Column;
        /// <summary>
        /// Its Name and header come from key 61470 while its DataPropertyName uses a different key.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn StoreHiddenFilesVal;
        /// <summary>
        /// Invisible column whose value the worker uses as the item's parent folder.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn hiddenFilesVisibility;
        private System.Windows.Forms.Label lbl_ZipContents;
        private System.Windows.Forms.GroupBox grp_CompressionOptions;
        /// <summary>
        /// Public, and read by the worker thread both to configure cXceedZip and to filter hidden
        /// items.
        /// </summary>
        public System.Windows.Forms.CheckBox hiddenFilesCheckBox;
        private System.Windows.Forms.CheckBox chk_IncludeSubfolders;
        private System.Windows.Forms.CheckBox chk_DeleteOriginalFiles;
        private System.Windows.Forms.CheckBox chk_AdditionalOption;
        private System.Windows.Forms.cMultiResButton btn_CompressTo;
        private System.Windows.Forms.cMultiResButton btn_Cancel;
        /// <summary>
        /// Its FileOk event, not ShowDialog's return value, is what starts compression.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDiaLog_Location;
        private System.Windows.Forms.PictureBox pic_Logo;
        private System.Windows.Forms.Label lbl_zipping;

        /// <summary>
        /// Disposes the designer container when disposing from code; the base Form then releases
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control at its base 96-DPI size; AutoScaleMode is None, so
        /// updateSizeAndLocForDPI alone rescales these values afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileCompressionTool));
            this.mainBorder = new DiskAnalyzerPro.UserControls.ucMainBorder();
            this.ctnr_MainControl = new System.Windows.Forms.Panel();
            this.lbl_zipping = new System.Windows.Forms.Label();
            this.btn_CompressTo = new System.Windows.Forms.cMultiResButton();
            this.btn_Cancel = new System.Windows.Forms.cMultiResButton();
            this.zipFileContentsGridView = new System.Windows.Forms.DataGridView();
            this.item_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StoreHiddenFilesVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hiddenFilesVisibility = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbl_ZipContents = new System.Windows.Forms.Label();
            this.grp_CompressionOptions = new System.Windows.Forms.GroupBox();
            this.hiddenFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.chk_IncludeSubfolders = new System.Windows.Forms.CheckBox();
            this.chk_DeleteOriginalFiles = new System.Windows.Forms.CheckBox();
            this.chk_AdditionalOption = new System.Windows.Forms.CheckBox();
            this.saveFileDiaLog_Location = new System.Windows.Forms.SaveFileDialog();
            this.pic_Logo = new System.Windows.Forms.PictureBox();
            this.ctnr_MainControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_CompressTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipFileContentsGridView)).BeginInit();
            this.grp_CompressionOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // mainBorder
            // 
            this.mainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBorder.Font = new System.Drawing.Font(StringTable.StringLookup.GetString(11694), 8.25F);
            this.mainBorder.Location = new System.Drawing.Point(0, 0);
            this.mainBorder.Name = StringTable.StringLookup.GetString(162192);
            this.mainBorder.Size = new System.Drawing.Size(488, 396);
            this.mainBorder.TabIndex = 0;
            // 
            // ctnr_MainControl
            // 
            this.ctnr_MainControl.BackColor = System.Drawing.Color.White;
            this.ctnr_MainControl.Controls.Add(this.lbl_zipping);
            this.ctnr_MainControl.Controls.Add(this.btn_CompressTo);
            this.ctnr_MainControl.Controls.Add(this.btn_Cancel);
            this.ctnr_MainControl.Controls.Add(this.zipFileContentsGridView);
            this.ctnr_MainControl.Controls.Add(this.lbl_ZipContents);
            this.ctnr_MainControl.Controls.Add(this.grp_CompressionOptions);
            this.ctnr_MainControl.Location = new System.Drawing.Point(5, 36);
            this.ctnr_MainControl.Name = StringTable.StringLookup.GetString(162230);
            this.ctnr_MainControl.Size = new System.Drawing.Size(478, 355);
            this.ctnr_MainControl.TabIndex = 1;
            // 
            // lbl_zipping
            // 
            this.lbl_zipping.AutoSize = true;
            this.lbl_zipping.Location = new System.Drawing.Point(11, 326);
            this.lbl_zipping.Name = StringTable.StringLookup.GetString(162258);
            this.lbl_zipping.Size = new System.Drawing.Size(0, 13);
            this.lbl_zipping.TabIndex = 12;
            // 
            // btn_CompressTo
            // 
            this.btn_CompressTo.BackColor = System.Drawing.Color.Transparent;
            this.btn_CompressTo.DecreaseFontSizeAccordingToContent = true;
            this.btn_CompressTo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_CompressTo.DisabledFont = null;
            this.btn_CompressTo.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_CompressTo.DisabledIcon = null;
            this.btn_CompressTo.DownFont = null;
            this.btn_CompressTo.DownForeColor = System.Drawing.Color.Empty;
            this.btn_CompressTo.DownIcon = null;
            this.btn_CompressTo.HoverFont = null;
            this.btn_CompressTo.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_CompressTo.HoverIcon = null;
            this.btn_CompressTo.IconLeft = 0F;
            this.btn_CompressTo.IconTop = 0F;
            this.btn_CompressTo.ImageContainsDisableImage = false;
            this.btn_CompressTo.LeftImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162286))));
            this.btn_CompressTo.Location = new System.Drawing.Point(368, 315);
            this.btn_CompressTo.MiddleImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162332))));
            this.btn_CompressTo.MinimumFontSize = 7F;
            this.btn_CompressTo.Name = StringTable.StringLookup.GetString(162382);
            this.btn_CompressTo.NormalFont = null;
            this.btn_CompressTo.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_CompressTo.NormalIcon = null;
            this.btn_CompressTo.RightImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162408))));
            this.btn_CompressTo.Size = new System.Drawing.Size(100, 32);
            this.btn_CompressTo.TabIndex = 11;
            this.btn_CompressTo.TabStop = false;
            this.btn_CompressTo.Text = StringTable.StringLookup.GetString(162382);
            this.btn_CompressTo.TextLeft = 0F;
            this.btn_CompressTo.TextTop = 0F;
            this.btn_CompressTo.ThreePartImage = true;
            this.btn_CompressTo.UseIconLeft = false;
            this.btn_CompressTo.UseIconTop = false;
            this.btn_CompressTo.UseTextLeft = false;
            this.btn_CompressTo.UseTextTop = false;
            this.btn_CompressTo.Click += new System.EventHandler(this.Btn_CompressTo_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.DecreaseFontSizeAccordingToContent = true;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Cancel.DisabledFont = null;
            this.btn_Cancel.DisabledForeColor = System.Drawing.Color.Empty;
            this.btn_Cancel.DisabledIcon = null;
            this.btn_Cancel.DownFont = null;
            this.btn_Cancel.DownForeColor = System.Drawing.Color.Empty;
            this.btn_Cancel.DownIcon = null;
            this.btn_Cancel.HoverFont = null;
            this.btn_Cancel.HoverForeColor = System.Drawing.Color.Empty;
            this.btn_Cancel.HoverIcon = null;
            this.btn_Cancel.IconLeft = 0F;
            this.btn_Cancel.IconTop = 0F;
            this.btn_Cancel.ImageContainsDisableImage = false;
            this.btn_Cancel.LeftImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162456))));
            this.btn_Cancel.Location = new System.Drawing.Point(255, 315);
            this.btn_Cancel.MiddleImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162496))));
            this.btn_Cancel.MinimumFontSize = 7F;
            this.btn_Cancel.Name = StringTable.StringLookup.GetString(162540);
            this.btn_Cancel.NormalFont = null;
            this.btn_Cancel.NormalForeColor = System.Drawing.Color.Empty;
            this.btn_Cancel.NormalIcon = null;
            this.btn_Cancel.RightImage = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(162560))));
            this.btn_Cancel.Size = new System.Drawing.Size(100, 32);
            this.btn_Cancel.TabIndex = 10;
            this.btn_Cancel.TabStop = false;
            this.btn_Cancel.Text = StringTable.StringLookup.GetString(162540);
            this.btn_Cancel.TextLeft = 0F;
            this.btn_Cancel.TextTop = 0F;
            this.btn_Cancel.ThreePartImage = true;
            this.btn_Cancel.UseIconLeft = false;
            this.btn_Cancel.UseIconTop = false;
            this.btn_Cancel.UseTextLeft = false;
            this.btn_Cancel.UseTextTop = false;
            this.btn_Cancel.Click += new System.EventHandler(this.Btn_CancelScan_Click);
            // 
            // zipFileContentsGridView
            // 
            this.zipFileContentsGridView.AllowUserToAddRows = false;
            this.zipFileContentsGridView.AllowUserToDeleteRows = false;
            this.zipFileContentsGridView.AllowUserToResizeRows = false;
            this.zipFileContentsGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.zipFileContentsGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zipFileContentsGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.zipFileContentsGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.zipFileContentsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.zipFileContentsGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_Column,
            this.type_Column,
            this.StoreHiddenFilesVal,
            this.hiddenFilesVisibility});
            this.zipFileContentsGridView.Location = new System.Drawing.Point(8, 139);
            this.zipFileContentsGridView.Name = StringTable.StringLookup.GetString(162602);
            this.zipFileContentsGridView.ReadOnly = true;
            this.zipFileContentsGridView.RowHeadersVisible = false;
            this.zipFileContentsGridView.Size = new System.Drawing.Size(464, 168);
            this.zipFileContentsGridView.TabIndex = 4;
            // 
            // item_Column
            // 
            this.item_Column.DataPropertyName = StringTable.StringLookup.GetString(40062);
            this.item_Column.HeaderText = StringTable.StringLookup.GetString(40062);
            this.item_Column.Name = StringTable.StringLookup.GetString(40062);
            this.item_Column.ReadOnly = true;
            this.item_Column.Width = 150;
            // 
            // type_Column
            // 
            this.type_Column.DataPropertyName = StringTable.StringLookup.GetString(39898);
            this.type_Column.HeaderText = StringTable.StringLookup.GetString(39898);
            this.type_Column.Name = StringTable.StringLookup.GetString(39898);
            this.type_Column.ReadOnly = true;
            this.type_Column.Width = 150;
            // 
            // StoreHiddenFilesVal
            // 
            this.StoreHiddenFilesVal.DataPropertyName = StringTable.StringLookup.GetString(38842);
            this.StoreHiddenFilesVal.HeaderText = StringTable.StringLookup.GetString(61470);
            this.StoreHiddenFilesVal.Name = StringTable.StringLookup.GetString(61470);
            this.StoreHiddenFilesVal.ReadOnly = true;
            this.StoreHiddenFilesVal.Width = 150;
            // 
            // hiddenFilesVisibility
            // 
            this.hiddenFilesVisibility.DataPropertyName = StringTable.StringLookup.GetString(39886);
            this.hiddenFilesVisibility.HeaderText = StringTable.StringLookup.GetString(39886);
            this.hiddenFilesVisibility.Name = StringTable.StringLookup.GetString(39886);
            this.hiddenFilesVisibility.ReadOnly = true;
            this.hiddenFilesVisibility.Visible = false;
            // 
            // lbl_ZipContents
            // 
            this.lbl_ZipContents.AutoSize = true;
            this.lbl_ZipContents.Location = new System.Drawing.Point(8, 113);
            this.lbl_ZipContents.Name = StringTable.StringLookup.GetString(9158);
            this.lbl_ZipContents.Size = new System.Drawing.Size(82, 13);
            this.lbl_ZipContents.TabIndex = 3;
            this.lbl_ZipContents.Text = StringTable.StringLookup.GetString(162652);
            // 
            // grp_CompressionOptions
            // 
            this.grp_CompressionOptions.Controls.Add(this.hiddenFilesCheckBox);
            this.grp_CompressionOptions.Controls.Add(this.chk_IncludeSubfolders);
            this.grp_CompressionOptions.Controls.Add(this.chk_DeleteOriginalFiles);
            this.grp_CompressionOptions.Controls.Add(this.chk_AdditionalOption);
            this.grp_CompressionOptions.Location = new System.Drawing.Point(8, 20);
            this.grp_CompressionOptions.Name = StringTable.StringLookup.GetString(28064);
            this.grp_CompressionOptions.Size = new System.Drawing.Size(469, 80);
            this.grp_CompressionOptions.TabIndex = 2;
            this.grp_CompressionOptions.TabStop = false;
            this.grp_CompressionOptions.Text = StringTable.StringLookup.GetString(28232);
            // 
            // hiddenFilesCheckBox
            // 
            this.hiddenFilesCheckBox.AutoSize = true;
            this.hiddenFilesCheckBox.Location = new System.Drawing.Point(279, 19);
            this.hiddenFilesCheckBox.Name = StringTable.StringLookup.GetString(162690);
            this.hiddenFilesCheckBox.Size = new System.Drawing.Size(122, 17);
            this.hiddenFilesCheckBox.TabIndex = 4;
            this.hiddenFilesCheckBox.Text = StringTable.StringLookup.GetString(162732);
            this.hiddenFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // chk_IncludeSubfolders
            // 
            this.chk_IncludeSubfolders.AutoSize = true;
            this.chk_IncludeSubfolders.Location = new System.Drawing.Point(6, 21);
            this.chk_IncludeSubfolders.Name = StringTable.StringLookup.GetString(162776);
            this.chk_IncludeSubfolders.Size = new System.Drawing.Size(114, 17);
            this.chk_IncludeSubfolders.TabIndex = 2;
            this.chk_IncludeSubfolders.Text = StringTable.StringLookup.GetString(162830);
            this.chk_IncludeSubfolders.UseVisualStyleBackColor = true;
            this.chk_IncludeSubfolders.CheckedChanged += new System.EventHandler(this.buttonlostfocus);
            // 
            // chk_DeleteOriginalFiles
            // 
            this.chk_DeleteOriginalFiles.AutoSize = true;
            this.chk_DeleteOriginalFiles.Location = new System.Drawing.Point(6, 44);
            this.chk_DeleteOriginalFiles.Name = StringTable.StringLookup.GetString(162870);
            this.chk_DeleteOriginalFiles.Size = new System.Drawing.Size(210, 17);
            this.chk_DeleteOriginalFiles.TabIndex = 1;
            this.chk_DeleteOriginalFiles.Text = StringTable.StringLookup.GetString(162918);
            this.chk_DeleteOriginalFiles.UseVisualStyleBackColor = true;
            this.chk_DeleteOriginalFiles.CheckedChanged += new System.EventHandler(this.DeleteFileSwitch_CheckChanged);
            // 
            // chk_AdditionalOption
            // 
            this.chk_AdditionalOption.AutoSize = true;
            this.chk_AdditionalOption.Checked = true;
            this.chk_AdditionalOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_AdditionalOption.Location = new System.Drawing.Point(279, 42);
            this.chk_AdditionalOption.Name = StringTable.StringLookup.GetString(162996);
            this.chk_AdditionalOption.Size = new System.Drawing.Size(163, 17);
            this.chk_AdditionalOption.TabIndex = 0;
            this.chk_AdditionalOption.TabStop = false;
            this.chk_AdditionalOption.Text = StringTable.StringLookup.GetString(163032);
            this.chk_AdditionalOption.UseVisualStyleBackColor = true;
            this.chk_AdditionalOption.Visible = false;
            // 
            // saveFileDiaLog_Location
            // 
            this.saveFileDiaLog_Location.DefaultExt = StringTable.StringLookup.GetString(163092);
            this.saveFileDiaLog_Location.Filter = StringTable.StringLookup.GetString(163102);
            this.saveFileDiaLog_Location.RestoreDirectory = true;
            this.saveFileDiaLog_Location.FileOk += new System.ComponentModel.CancelEventHandler(this.Fbd_Compression_FileOk);
            // 
            // pic_Logo
            // 
            this.pic_Logo.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.pic_Logo.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.StringLookup.GetString(17170))));
            this.pic_Logo.Location = new System.Drawing.Point(5, 5);
            this.pic_Logo.Name = StringTable.StringLookup.GetString(13392);
            this.pic_Logo.Size = new System.Drawing.Size(24, 24);
            this.pic_Logo.TabIndex = 19;
            this.pic_Logo.TabStop = false;
            // 
            // FileCompressionTool
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(488, 396);
            this.Controls.Add(this.pic_Logo);
            this.Controls.Add(this.ctnr_MainControl);
            this.Controls.Add(this.mainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringTable.StringLookup.GetString(163154);
            this.Load += new System.EventHandler(this.FileCompressionTool_Load);
            this.ctnr_MainControl.ResumeLayout(false);
            this.ctnr_MainControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_CompressTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zipFileContentsGridView)).EndInit();
            this.grp_CompressionOptions.ResumeLayout(false);
            this.grp_CompressionOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Logo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer elements
    }
}
