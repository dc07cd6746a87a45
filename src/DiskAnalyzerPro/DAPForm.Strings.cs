/*
 * Replaces the main window's visible text with strings loaded through cResourceManager: the
 * caption, tray menu, buttons, tab pages, menu items, radio buttons, labels and grid column
 * headers. Each string comes from a numeric key passed to StringTable.StringLookup.Get, and that
 * result is then passed to LoadString. One branch picks the title image from the registration
 * state, and one label shows a value read from the user's application-data registry area instead
 * of a resource. All assignments sit in a single try block, so a failure at any step skips the
 * rest and is only logged. Some controls are assigned twice, so the later statement decides what
 * they show.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm
    {
        /// <summary>
        /// NoInlining keeps LoadStrings as its own call frame, so it appears by name in stack
        /// traces such as the one logged in the catch. The method is public, so it can be called
        /// more than once. Each call overwrites the Text and HeaderText values it touches, and
        /// leaves every control it does not touch unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadStrings()
        {
            // One try wraps every assignment. An exception from any lookup, load or column access
            // skips all later statements. Controls set before the failure already show their new
            // text, and controls after it keep their earlier text.
            try
            {
                // Window caption. Every text line below follows the same two steps: Get maps a
                // numeric key to a string, and LoadString maps that string to the text the control
                // shows.
                Text = cResourceManager.LoadString(StringTable.StringLookup.Get(34590));

                // The tray's show and exit items are set next to the caption and do not depend on
                // the registration check that follows.
                trayShowItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(56736));
                trayExitItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(56764));
                // The first image needs both conditions: a registered copy whose registration has
                // not expired. An unregistered copy, or a registered one that has expired, goes to
                // the else branch and gets the personal image.
                if (cGlobalSettings.cRegDetails.IsRegistered && !cGlobalSettings.cRegDetails.IsExpired)
                {
                    mainBorder.lblAppTitle.Image = Properties.Resources.Application_name;
                }
                else
                {
                    mainBorder.lblAppTitle.Image = Properties.Resources.Application_name_personal;
                }

                // The location is set after the image in both branches and is the same fixed
                // point, x 3 and y 1, relative to the label's container, whichever image was
                // chosen.
                mainBorder.lblAppTitle.Location = new Point(3, 1);

                // The Get(56804) result is concatenated as is, without passing through LoadString,
                // and only the part after it is loaded. The help link on the next line uses the
                // same unloaded prefix.
                mainBorder.linklblSettings.Text = StringTable.StringLookup.Get(56804) + cResourceManager.LoadString(StringTable.StringLookup.Get(56812));
                mainBorder.lnkLblHelp.Text = StringTable.StringLookup.Get(56804) + cResourceManager.LoadString(StringTable.StringLookup.Get(56878));

                // Running this method again resets both labels to this text, replacing anything
                // written to them in between.
                ProgressLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(56936));
                HeadingLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(56966));

                // This text is not a resource string. It is whatever GetUserAppDataRegistryValue
                // returns for this key, with string.Empty passed as the default. Convert.ToString
                // turns the returned object into text, and a null result becomes an empty string.
                RegistryValueLabel.Text = Convert.ToString(cGlobalSettings.GetUserAppDataRegistryValue(StringTable.StringLookup.Get(56986), string.Empty));

                // The free-version label and upgrade button get their text whichever image branch
                // was taken above. This method changes only their text, not whether they are
                // shown.
                freeVersionLbl.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57000));
                UpgToProBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57050));

                // Navigation and action buttons. Each uses a key that appears nowhere else in this
                // method.
                FirstTabButton.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57110));
                OverviewBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57140));
                ChartsBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57170));
                LanguageBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57202));
                TitleBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(21664));
                CustomSearchBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57246));
                StartSearchButton.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57304));
                StopBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57360));
                FirstPageBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57412));

                LicenseBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57454));

                // The load, save and export buttons are set together. The export button's text
                // here does not last, because the button is assigned again with a different key
                // further down.
                LoadAnalysisBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57482));
                saveAnalysisBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57536));
                exportDiskRptBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57590));

                CompareBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57648));
                // From here on, menu items are only given text. Their order, shortcuts, checked
                // state and enabled state are not changed by this method.
                FileMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57698));
                FileExplorerMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57758));
                AttributesMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57812));
                BoldViewMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57868));
                FileDateMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57924));
                ReportBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(57980));
                // The four sort items each take their own key. Only their captions change, not
                // which one is checked.
                SortByNameMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58020));
                SortBySizeMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58068));
                SortByDateMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58116));
                SortByOwnerMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58164));
                ExpandAllMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58226));
                CollapseAllMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58276));
                SelectAllMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58336));
                InvertSelectionMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58386));
                ShowHiddenMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58454));
                ShowSystemMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58506));
                RefreshMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58558));
                PropertiesMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58610));
                ExplorerOpenMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58672));
                ExplorerDeleteMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58754));
                ExplorerRenameMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58846));
                // These three disk menu items reuse the keys just used for the explorer open,
                // delete and rename items, so each pair shows the same text at this point. The
                // explorer items get new text later in the method, while these three keep this
                // text.
                diskExportItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58672));
                diskReportItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58754));
                diskHistoryItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58846));
                ExportMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(58936));
                ScanBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59016));

                // The map and disconnect drive buttons get text whether or not they are currently
                // visible, because setting Text does not depend on visibility.
                mapdriveBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59062));
                disconnectMappedDriveBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59108));

                // This is the second assignment to exportDiskRptBtn. It replaces the text set with
                // the other file buttons above, so this key decides the button's final caption.
                exportDiskRptBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59166));
                treeLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59226));
                // Ten tab page captions, each with its own key. The summary and file-types keys
                // are used again for two link labels further down.
                overviewTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59258));
                summaryTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59294));
                fileTypesTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59340));
                attributesTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59380));
                fileSizeTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59420));
                fileDateTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59458));
                fileTimeTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59496));
                fileOwnershipTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59534));
                customTypesTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59582));
                foldersTab.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59608));
                DriveNameLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59674));

                // Grid columns are found by name, not by index. One Get result is the column name
                // and a second key supplies the header text. A name that matches no column in the
                // grid fails at this step and, through the catch, ends the method.
                DriveListGrid.Columns[StringTable.StringLookup.Get(59708)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(59722));
                DriveListGrid.Columns[StringTable.StringLookup.Get(59768)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(59788));
                DriveListGrid.Columns[StringTable.StringLookup.Get(20484)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(59840));
                DriveListGrid.Columns[StringTable.StringLookup.Get(20324)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(59886));

                HelpMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59930));
                ViewMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59980));
                // The paging buttons are set here, while the first-page button was set with the
                // other buttons above. Each statement writes a different control, so their order
                // does not change the result.
                NextPageBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60024));
                RefreshBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60054));
                PrevPageBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60080));
                LastPageBtn.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60106));
                summaryLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60130));
                fileExplorerRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60156));
                summaryTopRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60218));
                summaryAllRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60256));
                // summaryGrid gets four headers by the same name-then-header pattern.
                summaryGrid.Columns[StringTable.StringLookup.Get(60298)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60328));
                summaryGrid.Columns[StringTable.StringLookup.Get(60354)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60394));
                summaryGrid.Columns[StringTable.StringLookup.Get(60434)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60464));
                summaryGrid.Columns[StringTable.StringLookup.Get(60490)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60526));
                // OverviewFilesGrid gets four headers. Each grid is handled in turn, so a failure
                // in one grid leaves every later grid with its old headers.
                OverviewFilesGrid.Columns[StringTable.StringLookup.Get(60558)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60588));
                OverviewFilesGrid.Columns[StringTable.StringLookup.Get(60616)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60646));
                OverviewFilesGrid.Columns[StringTable.StringLookup.Get(60674)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60710));
                OverviewFilesGrid.Columns[StringTable.StringLookup.Get(60744)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(60774));

                LanguageMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60802));
                AboutMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60854));
                SettingsMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60940));
                // FirstLinkLabel and SecondLinkLabel reuse the summary and file-types tab keys, so
                // each shows the same text as that tab.
                FirstLinkLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59294));
                SecondLinkLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(59340));
                NoticeLabel.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60996));
                // FileExplorerGrid gets eleven headers. Each column name key is paired with its
                // own header key.
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(61040)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2604));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(61058)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2630));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(61092)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2662));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(11810)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2688));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(61110)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2730));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(38092)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2762));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(39898)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2790));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(40166)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2816));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(38842)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2860));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(40224)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2898));
                FileExplorerGrid.Columns[StringTable.StringLookup.Get(40278)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(2940));

                // fileTypesGrid gets six headers by the same pattern.
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61128)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61148));
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61174)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61196));
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61232)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61250));
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61282)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61306));
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61334)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61352));
                fileTypesGrid.Columns[StringTable.StringLookup.Get(61378)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61408));

                // The same key is loaded here and for ScanTimeCaption, ElapsedCaption,
                // FreeSpaceCaption, UsedSpaceCaption, ErrorCountCaption, FolderCountCaption,
                // ContentPanel20 and TotalSizeCaption. All nine get identical text, so changing
                // that one resource changes all of them.
                FileCountCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // attributesGrid gets four headers.
                attributesGrid.Columns[StringTable.StringLookup.Get(61470)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61492));
                attributesGrid.Columns[StringTable.StringLookup.Get(61528)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61548));
                attributesGrid.Columns[StringTable.StringLookup.Get(61576)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61594));
                attributesGrid.Columns[StringTable.StringLookup.Get(61620)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61650));

                ScanTimeCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // FileSizeGrid gets five headers.
                FileSizeGrid.Columns[StringTable.StringLookup.Get(61692)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61714));
                FileSizeGrid.Columns[StringTable.StringLookup.Get(61742)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61762));
                FileSizeGrid.Columns[StringTable.StringLookup.Get(61790)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61814));
                FileSizeGrid.Columns[StringTable.StringLookup.Get(61846)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61864));
                FileSizeGrid.Columns[StringTable.StringLookup.Get(61890)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61920));

                ElapsedCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // FileDateGrid gets four headers.
                FileDateGrid.Columns[StringTable.StringLookup.Get(61962)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(61984));
                FileDateGrid.Columns[StringTable.StringLookup.Get(62012)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62032));
                FileDateGrid.Columns[StringTable.StringLookup.Get(62060)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62078));
                FileDateGrid.Columns[StringTable.StringLookup.Get(62104)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62134));

                FreeSpaceCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // Only the radio buttons' captions are set. Which radio button is checked is not
                // touched here.
                createdDateRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62176));
                fileDateBeforeRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62234));
                dateDescendingRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62294));

                // FileTimeGrid gets four headers.
                FileTimeGrid.Columns[StringTable.StringLookup.Get(62354)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62376));
                FileTimeGrid.Columns[StringTable.StringLookup.Get(62406)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62426));
                FileTimeGrid.Columns[StringTable.StringLookup.Get(62456)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62476));
                FileTimeGrid.Columns[StringTable.StringLookup.Get(62504)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62536));

                UsedSpaceCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                fileTimeAllRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62580));
                fileTimeBeforeRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62640));
                fileTimeAfterRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(62702));
                // FileOwnershipGrid gets six headers.
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(62764)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62786));
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(62814)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62838));
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(62868)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62888));
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(62916)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62940));
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(62972)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(62990));
                FileOwnershipGrid.Columns[StringTable.StringLookup.Get(63016)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(63046));

                ErrorCountCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));

                // CustomTypesSummaryGrid gets four headers.
                CustomTypesSummaryGrid.Columns[StringTable.StringLookup.Get(63088)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(63106));
                CustomTypesSummaryGrid.Columns[StringTable.StringLookup.Get(63134)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(63154));
                CustomTypesSummaryGrid.Columns[StringTable.StringLookup.Get(63184)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(63202));
                CustomTypesSummaryGrid.Columns[StringTable.StringLookup.Get(63230)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(63260));
                FolderCountCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                ContentPanel20.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // FoldersSubFoldersGrid gets eight headers. The header keys for this grid and for
                // FileExplorerGrid come from a lower numeric range than the other grids' keys, but
                // follow the same pattern.
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63304)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3424));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(39886)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3452));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63322)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3480));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63362)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3514));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63380)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3542));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63410)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3586));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63430)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3616));
                FoldersSubFoldersGrid.Columns[StringTable.StringLookup.Get(63454)].HeaderText = cResourceManager.LoadString(StringTable.StringLookup.Get(3650));

                TotalSizeCaption.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(61450));
                // The three folder-view radio buttons each take a distinct key.
                foldersBottomRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63488));
                foldersTopRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63528));
                foldersAllRadio.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63572));
                // ExplorerItemTwo and ExplorerItemFour reuse the language and about menu keys, and
                // expandItem further down reuses the settings menu key. Each of these shows the
                // same text as that menu item.
                ExplorerItemOne.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63624));
                ExplorerItemTwo.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60802));
                ExplorerItemThree.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63688));
                ExplorerItemFour.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60854));
                ExplorerItemFive.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63750));
                renameItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63800));
                ExplorerItemSix.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63864));
                compressItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63922));
                expandItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(60940));
                collapseItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(63972));
                selectAllItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64024));
                ExplorerItemSeven.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64076));
                cutItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64132));
                ExplorerItemEight.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64196));
                treeExpandItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64260));
                // The seven attributes menu items each use a distinct key, in ascending order.
                AttributesItemOne.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64332));
                AttributesItemTwo.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64398));
                AttributesItemThree.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64452));
                AttributesItemFour.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64520));
                AttributesItemFive.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64608));
                AttributesItemSix.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64660));
                AttributesItemSeven.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64726));
                // GridMenuItem takes a key not used anywhere else in this method.
                GridMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64792));
                folderOpenItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64878));
                folderRenameItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64928));
                folderPropertiesItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(64992));
                // These three statements give the explorer open, delete and rename items their
                // second and final text. The disk menu items that shared the earlier keys keep the
                // earlier text.
                ExplorerOpenMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65056));
                ExplorerDeleteMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65140));
                ExplorerRenameMenuItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65234));
                // The remaining folder menu items each get a key not used earlier. The last of
                // these statements is the final text assignment before the catch.
                folderCopyPathItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65328));
                folderCompressItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65380));
                folderSendToItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65450));
                folderSelectAllItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65520));
                folderCutItem.Text = cResourceManager.LoadString(StringTable.StringLookup.Get(65576));
            }
            catch (Exception ex)
            {
                // Any exception from the try block ends up here. It is written to the log with the
                // Get(65640) string and false as the third argument, and it is not rethrown. The
                // caller therefore returns normally, with the window only partly updated.
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.Get(65640), ex, false);
            }
        }
    }
}
