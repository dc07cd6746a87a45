using System;
using System.IO;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Folder picker over the WinForms FolderBrowserDialog: Title is shown above the tree, the tree
    /// opens at InitialDirectory when that folder exists, and FileName holds the chosen folder
    /// after ShowDialog returned true.
    /// </summary>
    public class FolderSelectDialog
    {
        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Shows the picker over the window with the given handle (IntPtr.Zero for none); returns
        /// true when the user chose a folder.
        /// </summary>
        public bool ShowDialog(IntPtr owner)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = Title;
                dialog.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(InitialDirectory) && Directory.Exists(InitialDirectory))
                {
                    dialog.SelectedPath = InitialDirectory;
                }
                Control ownerControl = owner == IntPtr.Zero ? null : Control.FromHandle(owner);
                DialogResult result = ownerControl != null ? dialog.ShowDialog(ownerControl) : dialog.ShowDialog();
                if (result != DialogResult.OK || string.IsNullOrEmpty(dialog.SelectedPath))
                {
                    return false;
                }
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
