/*
 * Decides what the grids' right-click context menus do, forwards a few clicks from the form to
 * other handlers, and handles language switching, update checks and disposal for the main form.
 * Each grid's mouse-down handler checks only right clicks. It hides its menu when the grid has no
 * selected row or when the click lands on a column header. The language handler asks for
 * confirmation, writes the chosen language to settings and the registry, then restarts the
 * application. Handlers catch their own exceptions and pass them to the global logger instead of
 * letting them reach the message loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Runtime.CompilerServices;
using DiskAnalyzerPro.Properties;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : Form
    {
        /// <summary>
        /// Right-click handler for the size grid and the only grid handler that shows a menu
        /// itself. A click on a cell shows DetailsContextMenu at the screen cursor, and a click on
        /// a column header hides it. Clicks on any other part of the grid, such as row headers or
        /// empty space, leave the menu as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileSizeGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        // With no selected row there is nothing for the menu to act on, so it is
                        // hidden and the hit test is skipped.
                        if (FileSizeGrid.SelectedRows.Count == 0)
                        {
                            DetailsContextMenu.Hide();
                            return;
                        }
                        // HitTest takes client coordinates, which the mouse event supplies. Show,
                        // however, needs screen coordinates, so Cursor.Position is used instead of
                        // e.X and e.Y.
                        DataGridView.HitTestInfo ClickedCell = FileSizeGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == System.Windows.Forms.DataGridViewHitTestType.Cell)
                        {
                            DetailsContextMenu.Show(System.Windows.Forms.Cursor.Position);
                        }
                        else if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            DetailsContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(98954), exc, false);
            }
        }

        /// <summary>
        /// The date, time, ownership and custom-type handlers share DetailsContextMenu with the
        /// size grid but never show it themselves. They only hide it when their grid has no
        /// selection or the click is on a column header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileDateGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (FileDateGrid.SelectedRows.Count == 0)
                        {
                            DetailsContextMenu.Hide();
                            return;

                        }
                        DataGridView.HitTestInfo ClickedCell = FileDateGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            DetailsContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99058), exc, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileTimeGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (FileTimeGrid.SelectedRows.Count == 0)
                        {
                            DetailsContextMenu.Hide();
                            return;
                        }
                        DataGridView.HitTestInfo ClickedCell = FileTimeGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            DetailsContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99162), exc, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFileOwnershipGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (FileOwnershipGrid.SelectedRows.Count == 0)
                        {
                            DetailsContextMenu.Hide();
                            return;
                        }
                        DataGridView.HitTestInfo ClickedCell = FileOwnershipGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            DetailsContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99266), exc, false);
            }
        }

        /// <summary>
        /// Same rule as the other detail grids, applied to CustomTypesSummaryGrid; only the logged
        /// message identifier differs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCustomTypesGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (CustomTypesSummaryGrid.SelectedRows.Count == 0)
                        {
                            DetailsContextMenu.Hide();
                            return;
                        }

                        DataGridView.HitTestInfo ClickedCell = CustomTypesSummaryGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == System.Windows.Forms.DataGridViewHitTestType.ColumnHeader)
                        {
                            DetailsContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99380), exc, false);
            }
        }


        /// <summary>
        /// The folders grid uses ExplorerContextMenu instead of DetailsContextMenu. It is hidden
        /// when nothing is selected or a column header is right-clicked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFoldersGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (FoldersSubFoldersGrid.SelectedRows.Count == 0)
                        {
                            ExplorerContextMenu.Hide();
                            return;
                        }
                        DataGridView.HitTestInfo ClickedCell = FoldersSubFoldersGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            ExplorerContextMenu.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99504), exc, false);
            }
        }

        /// <summary>
        /// The overview grid has its own overViewGridcontextMenuStrip, hidden under the same two
        /// conditions as the other grids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOverviewGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    {
                        if (OverviewFilesGrid.SelectedRows.Count == 0)
                        {
                            overViewGridcontextMenuStrip.Hide();
                            return;

                        }
                        DataGridView.HitTestInfo ClickedCell = OverviewFilesGrid.HitTest(e.X, e.Y);
                        if (ClickedCell.Type == DataGridViewHitTestType.ColumnHeader)
                        {
                            overViewGridcontextMenuStrip.Hide();
                        }
                    }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99626), exc, false);
            }
        }


        /// <summary>
        /// A cell click in the overview grid goes straight to OpenOverviewFile with the original
        /// sender and event arguments, so that method receives the clicked row and column indexes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOverviewCellClick(object sender, DataGridViewCellEventArgs e)
        {
            OpenOverviewFile(sender, e);
        }

        /// <summary>
        /// Forwards a mouse press on the header to the main border so the window can be dragged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnHeaderMouseDown(object sender, MouseEventArgs e)
        {
            Program.oMainReference.mainBorder.pnl_header_MouseDown(sender, e);
        }

        /// <summary>
        /// Opens the purchase page and then shows the enter key dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBuyNowClicked(object sender, EventArgs e)
        {
            Process.Start(cGlobalSettings.BuyNowURL);
            DisplayEnterKeyDialog();
        }

        /// <summary>
        /// Chooses the language button's hover icon from whichever of home, view or tools is
        /// selected, checked in that order. Home and view share one image and tools uses another.
        /// Without high-DPI scaling the normal images are used. With scaling, an icon is assigned
        /// only when dpiScale equals 2; for any other scale the current icon is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnMenuButtonHoverIconUpdate(object sender, EventArgs e)
        {
            if (!Program.scaleToHighDPI)
            {
                if (isHomeSelected)
                {
                    LanguageBtn.HoverIcon = Resources.uk_hover_2;
                }
                else if (isViewSelected)
                {
                    LanguageBtn.HoverIcon = Resources.uk_hover_2;
                }
                else if (isToolsSelected)
                {
                    LanguageBtn.HoverIcon = Resources.uk_hover_1;
                }
            }
            else
            {
                if (dpiScale == 2)
                {
                    if (isHomeSelected)
                    {
                        LanguageBtn.HoverIcon = Resources.uk_hover_2_dpi2;
                    }
                    else if (isViewSelected)
                    {
                        LanguageBtn.HoverIcon = Resources.uk_hover_2_dpi2;
                    }
                    else if (isToolsSelected)
                    {
                        LanguageBtn.HoverIcon = Resources.uk_hover_1_dpi2;
                    }
                }
            }
        }
        /// <summary>
        /// Checks for an update of the utility kit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckForUpdates(object sender, DoWorkEventArgs e)
        {
            try
            {
                cUpdator updateCheck = new cUpdator();
                updateCheck.Check_Utility_kit();
                updateCheck = null;
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99740), exc, false);
            }
        }

        /// <summary>
        /// Switches the interface language to the clicked menu item and restarts the program.
        /// Comparison uses lower-cased display names: with a current name of "English" and a
        /// clicked item "ENGLISH", both become "english" and the method returns without asking.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLanguageMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string strLangName;

            try
            {
                // The menu is closed before the confirmation box appears, so it does not stay open
                // behind the dialog.
                this.languageContextMenu.Hide();
                strLangName = e.ClickedItem.Text;
                if (cGlobalSettings.oScanSettings.CurrentLangSettings.DisplayName.ToLower() == strLangName.ToLower())
                {
                    return;
                }
                if (MessageBox.Show(this, cResourceManager.LoadString(StringTable.StringLookup.GetString(99830)), cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // First throws if no LanguageDetails entry matches the clicked text. The catch
                    // block below then logs it, and no settings have changed yet because this is
                    // the first assignment.
                    cGlobalSettings.oScanSettings.CurrentLangSettings = cGlobalSettings.oScanSettings.LanguageDetails.Where(lang => (lang.DisplayName.ToLower() == strLangName.ToLower())).First();
                    // The numeric identifier and the lower-cased abbreviation are both taken from
                    // the chosen entry, so every stored language value refers to the same
                    // language.
                    cGlobalSettings.oScanSettings.LanguagePref = (int)cGlobalSettings.oScanSettings.CurrentLangSettings.LangIdentifier;
                    cGlobalSettings.oScanSettings.LanguageCode = cGlobalSettings.oScanSettings.CurrentLangSettings.NameAbbv.ToLower();
                    // The settings are written to the registry before the restart, because the new
                    // process will read its language from there.
                    cGlobalSettings.oScanSettings.SetLanguageInRegistry();
                    RemoveRegistryKey();
                    // The close flag and the RestartApp value of 1 are set before
                    // Application.Restart, which closes this instance and starts a new one. This
                    // means both are already in place when shutdown begins.
                    cGlobalSettings.ALLOW_APPLICATION_TO_CLOSE = true;
                    cGlobalSettings.SetUserAppDataRegistryValue(@"RestartApp", 1, Microsoft.Win32.RegistryValueKind.DWord);
                    System.Windows.Forms.Application.Restart();
                }
            }
            catch (Exception exc)
            {
                cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(99906), exc, false);
            }
        }

        /// <summary>
        /// The language link and the language label both open the same menu through
        /// ShowLanguageMenu.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLanguageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowLanguageMenu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLanguageLabelClicked(object sender, EventArgs e)
        {
            ShowLanguageMenu();
        }

        /// <summary>
        /// Standard Windows Forms disposal: the designer's component container is disposed only on
        /// an explicit Dispose call and only if it was created. The base class then releases the
        /// form itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
