/*
 * User control that shows the shell namespace as a tree. It takes the first child of the shell
 * root as the top node, adds that entry's children beneath it and expands the top node on load.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using NativeShellEnumeration;

namespace DiskAnalyzerPro
{
    public partial class ExplorerTreeView : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExplorerTreeView()
        {
            InitializeComponent();
            // Runs after InitializeComponent has created treeView1; reading Handle creates the
            // native window so double buffering is applied before any nodes are added.
            WindowHelper.SetDoubleBuffering(treeView1.Handle);
            LoadNodes();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadNodes()
        {
            try
            {
                ShellFolderEntry comp = new ShellFolderEntry();
                System.Collections.ArrayList drvs = comp.EnumerateChildren();

                ShellFolderEntry drv = (ShellFolderEntry)drvs[0];
                TreeNode nd = new TreeNode();
                nd.Text = drv.GetDisplayName();
                nd.ImageIndex = drv.GetDepth();
                nd.SelectedImageIndex = drv.GetDepth();
                nd.Tag = drv;
                System.Collections.ArrayList subdrvs = drv.EnumerateChildren();
                foreach (ShellFolderEntry sd in subdrvs)
                {
                    TreeNode dnd = new TreeNode();
                    dnd.Text = sd.GetDisplayName();
                    dnd.ImageIndex = sd.GetDepth();
                    dnd.SelectedImageIndex = sd.GetDepth();
                    dnd.Tag = sd;
                    // Folders that can be enumerated and have entries get a single placeholder
                    // child, so the tree shows an expand glyph without loading their contents yet.
                    if (sd.IsEnumerable() && sd.HasEntries())
                        dnd.Nodes.Add(DISPLAYITEMS.GIF_NODE_ITEM);
                    nd.Nodes.Add(dnd);
                }
                treeView1.Nodes.Clear();
                treeView1.Nodes.Add(nd);
                nd.Expand();
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cExplorer.LoadNodes() :", ex, false);
            }
        }
    }
}
