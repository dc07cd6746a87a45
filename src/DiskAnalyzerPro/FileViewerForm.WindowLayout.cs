/*
 * Sizes, styles and scales the file viewer window. The constructor loads its controls, strings and
 * fonts, and calls updateSizeAndLocForDPI when Program.scaleToHighDPI is set; that method
 * multiplies every hard-coded design coordinate by pageIndex. OnLoad then either sets the window
 * to the unscaled WinSize or maximizes it, depending on the screen's working area. CreateParams,
 * WndProc and SetClientSizeCore share the suppressEvents flag and m_aeroEnabled to choose window
 * style bits and skip some default message handling while desktop composition is on.
 */
using DiskAnalyzerPro.UserControls;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using View = System.Windows.Forms.View;

namespace DiskAnalyzerPro
{
    public partial class FileViewerForm : Form
    {
        /// <summary>
        /// Starts true, so any CreateParams read before the first client resize applies the style
        /// mask in that getter. SetClientSizeCore and message 71 set it true while the base call
        /// runs and leave it false afterwards.
        /// </summary>
        private bool suppressEvents = true;

        /// <summary>
        /// Captured in OnLoad, together with restoredLocation, only while isFiltering is false.
        /// </summary>
        private Size restoredSize = Size.Empty;

        private Point restoredLocation = Point.Empty;

        /// <summary>
        /// Multiplier for every design-time coordinate in updateSizeAndLocForDPI. The constructor
        /// copies it from cGlobalSettings.dpiX, so the 1 here applies only if that copy is skipped.
        /// </summary>
        private int pageIndex = 1;

        /// <summary>
        /// Unscaled design size that OnLoad compares against the screen working area. It is the
        /// same 1217 by 704 base that updateSizeAndLocForDPI multiplies.
        /// </summary>
        private Size WinSize = new Size(1217, 704);

        public DataTable fileViewerDt { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string startSearchPath_FV { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// Static, so the value is shared by every FileViewerForm instance rather than held per
        /// window.
        /// </summary>
        public static string FilePathTextBoxText { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static string FilteredFileTypes { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public static string newFileName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // isFiltering is true after a previous load ended maximized, so in that case the
            // stored restore size and location are kept.
            if (!isFiltering)
            {
                restoredSize = Size;
                restoredLocation = Location;
            }
            // The window gets WinSize only if it fits strictly inside the working area in both
            // width and height. For example, a 1366 by 768 working area gets 1217 by 704, while a
            // 1280 by 700 one fails the height test and falls through to maximize.
            Rectangle workingArea = Screen.GetWorkingArea(this);
            Size winSize = WinSize;
            if (winSize.Width < workingArea.Width)
            {
                winSize = WinSize;
                if (winSize.Height < workingArea.Height)
                {
                    Size = WinSize;
                    bIsMaximized = false;
                    WindowState = FormWindowState.Normal;
                    isFiltering = false;
                    return;
                }
            }
            // Reached when WinSize is as wide or as tall as the working area or larger.
            // bIsMaximized and isFiltering both become true, which the next OnLoad reads to skip
            // recapturing restoredSize.
            WindowState = FormWindowState.Maximized;
            isFiltering = true;
            bIsMaximized = true;
        }

        protected override CreateParams CreateParams
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The composition check runs again on every read of CreateParams, so m_aeroEnabled
                // reflects the state at the moment the window handle is built.
                m_aeroEnabled = IsAeroCompositionEnabled();
                CreateParams createParams = base.CreateParams;
                // The class and style bits differ by composition state: one class bit set and one
                // style value when composition is off, another style value when it is on. Class
                // bit 8 is added in both cases.
                if (!m_aeroEnabled)
                {
                    createParams.ClassStyle |= 131080;
                }
                if (m_aeroEnabled)
                {
                    createParams.Style |= -2134704128;
                }
                else
                {
                    createParams.Style |= 131072;
                }
                createParams.ClassStyle |= 8;
                // The final mask clears bits when composition is off, and also during the window's
                // early life while suppressEvents is still true, whatever the composition state.
                if (suppressEvents || !m_aeroEnabled)
                {
                    createParams.Style &= -12845057;
                }
                return createParams;
            }
        }

        /// <summary>
        /// Reports composition only on OS major version 6 or later. It returns true only when
        /// DwmIsCompositionEnabled sets the flag to exactly 1, so any other value, or an older OS,
        /// counts as off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsAeroCompositionEnabled()
        {
            if (Environment.OSVersion.Version.Major >= 6)
            {
                int num = 0;
                DwmIsCompositionEnabled(ref num);
                if (num != 1)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wraps the base resize so suppressEvents is true while the client size changes. It is
        /// left false afterwards, which ends the initial true state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetClientSizeCore(int x, int y)
        {
            suppressEvents = true;
            base.SetClientSizeCore(x, y);
            suppressEvents = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                switch (m.Msg)
                {
                    // While the base handler processes message 71, suppressEvents is held true.
                    case 71:
                        suppressEvents = true;
                        base.WndProc(ref m);
                        suppressEvents = false;
                        break;
                    // With composition on, message 131 returns here without ever reaching
                    // base.WndProc, so the default handling for that message is skipped. With
                    // composition off it falls through to the normal base call.
                    case 131:
                        if (m_aeroEnabled)
                        {
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures inside the switch are only logged with the message number and error
                // text. Control still reaches the base call below, so the message is not lost.
                cGlobalSettings.oLogger.WriteLog(string.Format(StringTable.StringLookup.GetString(42726), m.Msg.ToString(), ex.Message), returnFalseToCloseApp: false);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Order matters. pageIndex must be set before updateSizeAndLocForDPI multiplies by it, and
        /// controls must exist before fonts and sizes are applied. Any exception is logged and
        /// swallowed, so the form can open partly initialised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileViewerForm()
        {
            try
            {
                pageIndex = cGlobalSettings.dpiX;
                InitializeComponent();
                LoadStrings();
                // Registers one open form with the registry settings helper before the border
                // buttons are hidden.
                Activation.RegistrySettings.SetOpenForms(1);
                // Hides the settings, help, image-link and minimize buttons on the shared border
                // control, leaving its other buttons as they are.
                mainBorder.GetBtn_Settings.Visible = false;
                mainBorder.GetBtn_Help.Visible = false;
                mainBorder.lnkddImage.Visible = false;
                mainBorder.GetBtn_Minimize.Visible = false;
                setFonts();
                // Scaling runs only when Program.scaleToHighDPI is set. Otherwise every control
                // keeps its designer size and position.
                if (Program.scaleToHighDPI)
                {
                    updateSizeAndLocForDPI(mainBorder);
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(42774), e, returnFalseToCloseApp: false);
            }
        }

        /// <summary>
        /// Every design value is multiplied by pageIndex. At pageIndex 2 the client area becomes
        /// 2434 by 1408 and the splitter distance 700. If pageIndex is 0, every scaled size
        /// collapses to zero. Column widths are multiplied in place, so calling this twice
        /// compounds the scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void updateSizeAndLocForDPI(ucMainBorder mainborder)
        {
            try
            {
                base.ClientSize = new Size(1217 * pageIndex, 704 * pageIndex);
                mainborder.Size = new Size(1217 * pageIndex, 704 * pageIndex);
                // Dock and Anchor are cleared so the border keeps the explicit scaled size instead
                // of being re-laid out by its parent.
                mainborder.Dock = DockStyle.None;
                mainborder.Anchor = AnchorStyles.None;
                BringToFront();
                minSizeLabel.Location = new Point(6 * pageIndex, 22 * pageIndex);
                dateLabel.Location = new Point(171 * pageIndex, 51 * pageIndex);
                maxSizeLabel.Location = new Point(6 * pageIndex, 50 * pageIndex);
                sizeRangeLabel.Location = new Point(147 * pageIndex, 43 * pageIndex);
                pathLabel.Location = new Point(6 * pageIndex, 67 * pageIndex);
                typeLabel.Location = new Point(6 * pageIndex, 41 * pageIndex);
                fileCountLabel.Location = new Point(6 * pageIndex, 16 * pageIndex);
                mainToolStrip.Location = new Point(5 * pageIndex, 35 * pageIndex);
                headerPanel.Location = new Point(5 * pageIndex, 88 * pageIndex);
                FVHeaderLabel.Location = new Point(-1 * pageIndex, 0);
                browseButton.Location = new Point(240 * pageIndex, 496 * pageIndex);
                openFolderButton.Location = new Point(127 * pageIndex, 496 * pageIndex);
                filterLabel.Location = new Point(0, 1 * pageIndex);
                sizeGroupBox.Location = new Point(9 * pageIndex, 429 * pageIndex);
                fileTypeComboBox.Location = new Point(75 * pageIndex, 19 * pageIndex);
                contentSplitter.Location = new Point(5 * pageIndex, 120 * pageIndex);
                typeGroupBox.Location = new Point(9 * pageIndex, 318 * pageIndex);
                filterImagesCheck.Location = new Point(235 * pageIndex, 44 * pageIndex);
                filterDocumentsCheck.Location = new Point(235 * pageIndex, 21 * pageIndex);
                archiveCheckBox.Location = new Point(125 * pageIndex, 68 * pageIndex);
                attributesCheckBox.Location = new Point(125 * pageIndex, 45 * pageIndex);
                hiddenCheckBox.Location = new Point(125 * pageIndex, 22 * pageIndex);
                filterExecutablesCheck.Location = new Point(6 * pageIndex, 68 * pageIndex);
                dateCheckBox.Location = new Point(6 * pageIndex, 44 * pageIndex);
                filterAllCheck.Location = new Point(6 * pageIndex, 20 * pageIndex);
                dateGroupBox.Location = new Point(9 * pageIndex, 233 * pageIndex);
                SecondInputControl.Location = new Point(216 * pageIndex, 45 * pageIndex);
                FirstInputControl.Location = new Point(69 * pageIndex, 45 * pageIndex);
                dateAnyRadio.Location = new Point(250 * pageIndex, 19 * pageIndex);
                dateTodayRadio.Location = new Point(149 * pageIndex, 19 * pageIndex);
                dateWeekRadio.Location = new Point(71 * pageIndex, 19 * pageIndex);
                anyTypeRadioButton.Location = new Point(6 * pageIndex, 19 * pageIndex);
                sortGroupBox.Location = new Point(9 * pageIndex, 127 * pageIndex);
                DateFilterOperatorCombo.Location = new Point(267 * pageIndex, 42 * pageIndex);
                FilterFieldCombo.Location = new Point(26 * pageIndex, 69 * pageIndex);
                FilterOperatorCombo.Location = new Point(233 * pageIndex, 69 * pageIndex);
                FilterValueText.Location = new Point(109 * pageIndex, 69 * pageIndex);
                DateFilterFromText.Location = new Point(197 * pageIndex, 41 * pageIndex);
                DateFilterText.Location = new Point(89 * pageIndex, 41 * pageIndex);
                FilterEnabledRadio.Location = new Point(6 * pageIndex, 73 * pageIndex);
                scopeFolderRadio.Location = new Point(6 * pageIndex, 43 * pageIndex);
                scopeAllRadio.Location = new Point(6 * pageIndex, 19 * pageIndex);
                searchGroupBox.Location = new Point(9 * pageIndex, 28 * pageIndex);
                nameFilterTextBox.Location = new Point(89 * pageIndex, 13 * pageIndex);
                applyButton.Location = new Point(288 * pageIndex, 67 * pageIndex);
                clearFilterButton.Location = new Point(288 * pageIndex, 41 * pageIndex);
                FilePathTextBox.Location = new Point(89 * pageIndex, 67 * pageIndex);
                gridPanel.Location = new Point(0, 0);
                statusStrip.Location = new Point(5 * pageIndex, 671 * pageIndex);
                iconPictureBox.Location = new Point(5 * pageIndex, 5 * pageIndex);
                previewPictureBox.Location = new Point(0, 671 * pageIndex);
                thumbnailPictureBox.Location = new Point(1212 * pageIndex, 671 * pageIndex);
                FileTypeTextBox.Location = new Point(89 * pageIndex, 42 * pageIndex);
                DateFilterOperatorCombo.Size = new Size(52 * pageIndex, 21 * pageIndex);
                // The footer edge boxes are 5 units wide, the gap between 1212 and 1217. The right
                // one starts at x 1212, so at pageIndex 2 it spans from 2424 to the 2434 client
                // edge.
                thumbnailPictureBox.Size = new Size((1217 - 1212) * pageIndex, 33 * pageIndex);
                previewPictureBox.Size = new Size((1217 - 1212) * pageIndex, 33 * pageIndex);
                iconPictureBox.Size = new Size(24 * pageIndex, 24 * pageIndex);
                StatusRightLabel.Size = new Size(397 * pageIndex, 28 * pageIndex);
                StatusLeftLabel.Size = new Size(397 * pageIndex, 28 * pageIndex);
                ItemCountLabel.Size = new Size(397 * pageIndex, 28 * pageIndex);
                statusStrip.Size = new Size(1207 * pageIndex, 33 * pageIndex);
                ContextMenuItem7.Size = new Size(297 * pageIndex, 22 * pageIndex);
                hideItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem8.Size = new Size(297 * pageIndex, 22 * pageIndex);
                RowActionMenuItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                propertiesItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                exportItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                refreshItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem6.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem5.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem4.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem3.Size = new Size(297 * pageIndex, 22 * pageIndex);
                copyPathItem.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem2.Size = new Size(297 * pageIndex, 22 * pageIndex);
                ContextMenuItem1.Size = new Size(297 * pageIndex, 22 * pageIndex);
                GridContextMenu.Size = new Size(298 * pageIndex, 312 * pageIndex);
                FileViewerGrid.Size = new Size(853 * pageIndex, 551 * pageIndex);
                gridPanel.Size = new Size(853 * pageIndex, 551 * pageIndex);
                FileTypeTextBox.Size = new Size(193 * pageIndex, 20 * pageIndex);
                mainToolStrip.Size = new Size(1207 * pageIndex, 54 * pageIndex);
                refreshButton.Size = new Size(138 * pageIndex, 51 * pageIndex);
                openButton.Size = new Size(111 * pageIndex, 51 * pageIndex);
                closeToolButton.Size = new Size(142 * pageIndex, 51 * pageIndex);
                ExportReportBtn.Size = new Size(141 * pageIndex, 51 * pageIndex);
                helpButton.Size = new Size(84 * pageIndex, 51 * pageIndex);
                headerPanel.Size = new Size(1207 * pageIndex, 32 * pageIndex);
                // The header label width is the base width minus a 5 left margin and a 4 right
                // margin, giving 1208, or 2416 at pageIndex 2.
                FVHeaderLabel.Size = new Size((1217 - (5 + 4)) * pageIndex, 32 * pageIndex);
                contentSplitter.Size = new Size(1207 * pageIndex, 551 * pageIndex);
                // The splitter distance matches the 350-unit filterPanel width set next, so the
                // filter side and the panel agree at any scale.
                contentSplitter.SplitterDistance = 350 * pageIndex;
                filterPanel.Size = new Size(350 * pageIndex, 551 * pageIndex);
                browseButton.Size = new Size(100 * pageIndex, 32 * pageIndex);
                openFolderButton.Size = new Size(100 * pageIndex, 32 * pageIndex);
                filterLabel.Size = new Size(350 * pageIndex, 26 * pageIndex);
                sizeGroupBox.Size = new Size(328 * pageIndex, 48 * pageIndex);
                fileTypeComboBox.Size = new Size(121 * pageIndex, 21 * pageIndex);
                typeGroupBox.Size = new Size(328 * pageIndex, 96 * pageIndex);
                filterImagesCheck.Size = new Size(56 * pageIndex, 17 * pageIndex);
                filterDocumentsCheck.Size = new Size(60 * pageIndex, 17 * pageIndex);
                archiveCheckBox.Size = new Size(84 * pageIndex, 17 * pageIndex);
                attributesCheckBox.Size = new Size(60 * pageIndex, 17 * pageIndex);
                hiddenCheckBox.Size = new Size(62 * pageIndex, 17 * pageIndex);
                filterExecutablesCheck.Size = new Size(76 * pageIndex, 17 * pageIndex);
                dateCheckBox.Size = new Size(71 * pageIndex, 17 * pageIndex);
                filterAllCheck.Size = new Size(110 * pageIndex, 17 * pageIndex);
                dateGroupBox.Size = new Size(328 * pageIndex, 79 * pageIndex);
                SecondInputControl.Size = new Size(87 * pageIndex, 20 * pageIndex);
                FirstInputControl.Size = new Size(87 * pageIndex, 20 * pageIndex);
                dateAnyRadio.Size = new Size(62 * pageIndex, 17 * pageIndex);
                dateTodayRadio.Size = new Size(95 * pageIndex, 17 * pageIndex);
                dateWeekRadio.Size = new Size(65 * pageIndex, 17 * pageIndex);
                anyTypeRadioButton.Size = new Size(36 * pageIndex, 17 * pageIndex);
                sortGroupBox.Size = new Size(328 * pageIndex, 100 * pageIndex);
                FilterFieldCombo.Size = new Size(53 * pageIndex, 21 * pageIndex);
                FilterOperatorCombo.Size = new Size(57 * pageIndex, 21 * pageIndex);
                FilterValueText.Size = new Size(100 * pageIndex, 20 * pageIndex);
                DateFilterFromText.Size = new Size(53 * pageIndex, 20 * pageIndex);
                DateFilterText.Size = new Size(49 * pageIndex, 20 * pageIndex);
                FilterEnabledRadio.Size = new Size(14 * pageIndex, 13 * pageIndex);
                scopeFolderRadio.Size = new Size(67 * pageIndex, 17 * pageIndex);
                scopeAllRadio.Size = new Size(64 * pageIndex, 17 * pageIndex);
                searchGroupBox.Size = new Size(328 * pageIndex, 93 * pageIndex);
                nameFilterTextBox.Size = new Size(230 * pageIndex, 20 * pageIndex);
                applyButton.Size = new Size(31 * pageIndex, 20 * pageIndex);
                clearFilterButton.Size = new Size(31 * pageIndex, 20 * pageIndex);
                FilePathTextBox.Size = new Size(193 * pageIndex, 20 * pageIndex);
                // The columns are copied to an array first, then each current width is multiplied,
                // so any width already set elsewhere is scaled as well.
                DataGridViewColumn[] array = FileViewerGrid.Columns.OfType<DataGridViewColumn>().ToArray();
                foreach (DataGridViewColumn obj in array)
                {
                    obj.Width = obj.Width * pageIndex;
                }
                FileViewerGrid.RowTemplate.Height = 19 * pageIndex;
                FileViewerGrid.Size = new Size(853 * pageIndex, 551 * pageIndex);
                // Replacement images exist only for pageIndex 2. At any other multiplier, controls
                // are resized but keep their designer bitmaps.
                if (pageIndex == 2)
                {
                    browseButton.LeftImage = Properties.Resources.default_btn_left_2;
                    browseButton.RightImage = Properties.Resources.default_btn_right_2;
                    browseButton.MiddleImage = Properties.Resources.default_btn_middle_2;
                    openFolderButton.LeftImage = Properties.Resources.default_btn_gray_left_dpi2;
                    openFolderButton.RightImage = Properties.Resources.default_btn_gray_right_dpi2;
                    openFolderButton.MiddleImage = Properties.Resources.default_btn_gray_middle_dpi2;
                    statusStrip.BackgroundImage = Properties.Resources.bottom_middle_dpi2;
                    previewPictureBox.BackgroundImage = Properties.Resources.leftBorderFooter_dpi2;
                    thumbnailPictureBox.BackgroundImage = Properties.Resources.rightBorderFooter_dpi2;
                    iconPictureBox.Image = Properties.Resources.file_viewer_dpi2;
                    refreshButton.Image = Properties.Resources.openFile_FV_dpi2;
                    openButton.Image = Properties.Resources.commandprompt_FV_dpi2;
                    closeToolButton.Image = Properties.Resources.DeleteFile_FV_dpi2;
                    helpButton.Image = Properties.Resources.Filter_FV_dpi2;
                    ExportReportBtn.Image = Properties.Resources.ExportReport_FV_dpi2;
                }
            }
            catch (Exception e)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(516), e, returnFalseToCloseApp: false);
            }
        }

        /// <summary>
        /// Applies the shared application fonts to the panels, grid, menu, header, status strip and
        /// toolbar buttons. The constructor calls it before any DPI scaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setFonts()
        {
            try
            {
                filterPanel.Font = cGlobalSettings.AppFontNormalRegular;
                filterLabel.Font = cGlobalSettings.AppFontBigBold;
                FileViewerGrid.Font = cGlobalSettings.AppFontNormalRegular;
                GridContextMenu.Font = cGlobalSettings.AppFontNormalRegular;
                FVHeaderLabel.Font = cGlobalSettings.AppFontBigBold;
                contentSplitter.Font = cGlobalSettings.AppFontBigBold;
                statusStrip.Font = cGlobalSettings.AppFontBigBold;
                // Turns on double buffering for the grid through the extension helper.
                DataGridViewExtensioncs.DoubleBuffered(FileViewerGrid, enable: true);
                browseButton.NormalForeColor = Color.White;
                openFolderButton.NormalForeColor = Color.White;
                // The two multi-image buttons get their bold font through the main form's helper
                // rather than a direct Font assignment. This relies on Program.oMainReference
                // being set, and any failure is caught and logged below.
                Program.oMainReference.setMultiResBtnFont(browseButton, cGlobalSettings.AppFontNormalBold);
                Program.oMainReference.setMultiResBtnFont(openFolderButton, cGlobalSettings.AppFontNormalBold);
                mainBorder.lblAppTitle.Font = cGlobalSettings.AppFontMainBorderTitleBold;
                refreshButton.Font = cGlobalSettings.AppFontNormalRegular;
                openButton.Font = cGlobalSettings.AppFontNormalRegular;
                closeToolButton.Font = cGlobalSettings.AppFontNormalRegular;
                helpButton.Font = cGlobalSettings.AppFontNormalRegular;
                ExportReportBtn.Font = cGlobalSettings.AppFontNormalRegular;
            }
            catch (Exception e)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(42874), e, returnFalseToCloseApp: false);
            }
        }
    }
}
