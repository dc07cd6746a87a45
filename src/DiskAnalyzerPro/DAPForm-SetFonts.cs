/*
 * Applies the shared fonts held in cGlobalSettings to this form's tab control, labels, menu items,
 * buttons, context menus, panels and grids. Most controls get their Font property set directly,
 * but buttons are passed with a font to setMultiResBtnFont instead. The language button is the one
 * control whose font depends on runtime state: the current language settings' NameAbbv. The whole
 * method body sits in one try block. An exception from any assignment is logged and swallowed, and
 * no later assignment runs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Utils.LicenseChecking;
using Xceed.Zip;

namespace DiskAnalyzerPro
{
    public partial class DAPForm :System.Windows.Forms.Form
    {
        #region UI Support Stuff
        #region Set Fonts to screen components
        /// <summary>
        /// Sets fonts to screen components.
        /// </summary>
        /// <remarks>Font is set from XML file loaded at startup</remarks>
        public void setFonts()
        {
            // There is no rollback. If an assignment throws, fonts already applied stay on their
            // controls, and every control after that line keeps whatever font it had before.
            try
            {
                // BaseForm fonts
                this.FileTypesTabControl.Font = cGlobalSettings.AppFontNormalRegular;
                this.freeVersionLbl.Font = cGlobalSettings.AppFontNormalBold;
                // UpgToProBtn goes through the helper like every other button here, rather than
                // having its Font property set directly.
                setMultiResBtnFont(this.UpgToProBtn, cGlobalSettings.AppFontBigBold);
                this.mainBorder.lnkLblHelp.Font = cGlobalSettings.AppFontNormalBold;
                this.mainBorder.linklblSettings.Font = cGlobalSettings.AppFontNormalBold;


                // The title button shares the big bold font with UpgToProBtn, HeadingLabel and
                // RegistryValueLabel.
                setMultiResBtnFont(this.TitleBtn, cGlobalSettings.AppFontBigBold);

                setMultiResBtnFont(this.FirstTabButton, cGlobalSettings.AppFontNormalBold);
                setMultiResBtnFont(this.OverviewBtn, cGlobalSettings.AppFontNormalBold);
                setMultiResBtnFont(this.ChartsBtn, cGlobalSettings.AppFontNormalBold);
                // The C# == on strings is an exact, case-sensitive comparison, so any other value,
                // including a different casing, takes the else branch. If oScanSettings or
                // CurrentLangSettings is null, the NullReferenceException goes to the catch below
                // and every menu, button and grid after this point is left untouched.
                if (cGlobalSettings.oScanSettings.CurrentLangSettings.NameAbbv ==
                    "BP")
                {
                    // Only this language abbreviation gets the very small regular font. Every
                    // other language gets the normal bold used by the neighbouring tab buttons.
                    setMultiResBtnFont(this.LanguageBtn, cGlobalSettings.AppFontVerySmallRegular);
                }
                else
                {
                    setMultiResBtnFont(this.LanguageBtn, cGlobalSettings.AppFontNormalBold);
                }
                // These label fonts are assigned after the language check, so a null-reference
                // failure in that check also leaves these labels unchanged.
                this.HeadingLabel.Font = cGlobalSettings.AppFontBigBold;
                this.RegistryValueLabel.Font = cGlobalSettings.AppFontBigBold;
                this.ProgressLabel.Font = cGlobalSettings.AppFontNormalBold;

                // Menu 

                this.FileMenuItem.Font = cGlobalSettings.AppFontNormalBold;
                // Individual menu entries get the regular font, while FileMenuItem just above is
                // bold.
                this.FileExplorerMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.AttributesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.BoldViewMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.FileDateMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SortByNameMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SortBySizeMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SortByDateMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SortByOwnerMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ExpandAllMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.CollapseAllMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SelectAllMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.InvertSelectionMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ShowHiddenMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ShowSystemMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.RefreshMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.PropertiesMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ExplorerOpenMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ExplorerDeleteMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ExplorerRenameMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ExportMenuItem.Font = cGlobalSettings.AppFontNormalRegular;

                // Buttons
                setMultiResBtnFont(this.NextPageBtn, cGlobalSettings.AppFontSmallBold);
                // The page-navigation, refresh and stop buttons all use the small bold font.
                setMultiResBtnFont(this.RefreshBtn, cGlobalSettings.AppFontSmallBold);
                setMultiResBtnFont(this.PrevPageBtn, cGlobalSettings.AppFontSmallBold);
                setMultiResBtnFont(this.LastPageBtn, cGlobalSettings.AppFontSmallBold);
                setMultiResBtnFont(this.StopBtn, cGlobalSettings.AppFontSmallBold);
                setMultiResBtnFont(this.FirstPageBtn, cGlobalSettings.AppFontSmallBold);

                // The action buttons (search, compare, report, load/save, export, scan, drive
                // mapping) share the normal regular font.
                setMultiResBtnFont(this.CustomSearchBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.StartSearchButton, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.CompareBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.ReportBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.LoadAnalysisBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.saveAnalysisBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.exportDiskRptBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.ScanBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.mapdriveBtn, cGlobalSettings.AppFontNormalRegular);
                setMultiResBtnFont(this.disconnectMappedDriveBtn, cGlobalSettings.AppFontNormalRegular);
                
                

                // LicenseBtn uses small bold, the same as the navigation group above rather than
                // the action buttons.
                setMultiResBtnFont(this.LicenseBtn, cGlobalSettings.AppFontSmallBold);
                // Context menus
                this.FileExplorerContextMenu.Font = cGlobalSettings.AppFontNormalRegular;
                // Context menus get the normal regular font, matching the menu entries they
                // mirror.
                this.ExplorerContextMenu.Font = cGlobalSettings.AppFontNormalRegular;
                this.DetailsContextMenu.Font = cGlobalSettings.AppFontNormalRegular;
                this.PanelContextMenu.Font = cGlobalSettings.AppFontNormalRegular;
                // In WinForms, Font is an ambient property, so child controls of these panels that
                // have no font of their own pick up this value.
                this.LeftPanel.Font = cGlobalSettings.AppFontNormalRegular;
                this.AviHostPanel.Font = cGlobalSettings.AppFontNormalRegular;
                this.GridMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.DriveListGrid.Font = cGlobalSettings.AppFontNormalRegular;
                
                // Drive captions
                this.pathLabel.Font = cGlobalSettings.AppFontNormalBold;
                // The drive detail labels are regular, while pathLabel above and DriveNameLabel
                // below are bold.
                this.DriveTypeLabel.Font = cGlobalSettings.AppFontNormalRegular;
                this.DriveFreeLabel.Font = cGlobalSettings.AppFontNormalRegular;
                this.DrivePathLabel.Font = cGlobalSettings.AppFontNormalRegular;
                this.DriveUsedLabel.Font = cGlobalSettings.AppFontNormalRegular;
                this.DriveNameLabel.Font = cGlobalSettings.AppFontNormalBold;

                this.AppTitleLabel.Font = cGlobalSettings.AppFontBigRegular;
                // Small summary tabs - Captions
                this.FileCountCaption.Font = cGlobalSettings.AppFontSmallRegular;
                // The summary captions use the small regular font, one step below the rest of the
                // body text.
                this.FolderCountCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.TotalSizeCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.FreeSpaceCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.UsedSpaceCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.ScanTimeCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.ElapsedCaption.Font = cGlobalSettings.AppFontSmallRegular;
                this.ErrorCountCaption.Font = cGlobalSettings.AppFontSmallRegular;
                // Alignment is reset to MiddleCenter for all eight captions every time this method
                // runs, whatever the designer or earlier code set.
                this.FileCountCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.FolderCountCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.TotalSizeCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.FreeSpaceCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.UsedSpaceCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.ScanTimeCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.ElapsedCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.ErrorCountCaption.TextAlign = ContentAlignment.MiddleCenter;
                this.FirstLinkLabel.Font = cGlobalSettings.AppFontNormalRegular;
                this.SecondLinkLabel.Font = cGlobalSettings.AppFontNormalRegular;
                // NoticeLabel is bold, while the two link labels before it are regular.
                this.NoticeLabel.Font = cGlobalSettings.AppFontNormalBold;

                // These top-level menu items are regular, unlike FileMenuItem, which was set bold
                // earlier.
                this.LanguageMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.AboutMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.SettingsMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.HelpMenuItem.Font = cGlobalSettings.AppFontNormalRegular;
                this.ViewMenuItem.Font = cGlobalSettings.AppFontNormalRegular;

                // GRIDS
                this.OverviewFilesGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // Both overview grids use the normal regular font, as do all the grids that
                // follow.
                this.OverviewLegendGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // Grid - File_Explorer
                this.FileExplorerGrid.Font = cGlobalSettings.AppFontNormalRegular;
                this.fileTypesGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // Grid - Other
                this.attributesGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // The size, date and ownership grids share the font given to the explorer grid
                // above.
                this.FileSizeGrid.Font = cGlobalSettings.AppFontNormalRegular;
                this.FileDateGrid.Font = cGlobalSettings.AppFontNormalRegular;
                this.fileTypesGrid.Font = cGlobalSettings.AppFontNormalRegular;
                this.FileOwnershipGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // Grid - Specific File Types
                this.CustomTypesSummaryGrid.Font = cGlobalSettings.AppFontNormalRegular;
                // Grid - Folders
                this.FoldersSubFoldersGrid.Font = cGlobalSettings.AppFontNormalRegular;

            }
            catch (Exception e1)
            {
                // The log call takes a fixed code string, the caught exception and false. No
                // exception leaves this method, so callers cannot tell whether every control was
                // styled.
                cGlobalSettings.oLogger.WriteLogException(
                   "7ORO6BPZMP", e1, false);
            }
        }
        #endregion
        #endregion
    }
}
