/*
 * Shows the shell folder hierarchy as a tree that loads a node's children only when that node is
 * expanded. Each node's Tag holds its ShellFolderEntry. A node whose entry can be enumerated and
 * has subfolders gets a "#" placeholder child, so the expand glyph appears before any real
 * children exist. Clicking a node copies its path into the search path box of the hosting
 * startSearchBrowser form.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NativeShellEnumeration;

namespace DiskAnalyzerPro.Trees
{
    internal class LazyFolderTree : TreeView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnBeforeExpand(TreeViewCancelEventArgs c)
        {
            try
            {
                // Drops the placeholder and any children left from an earlier expansion, so every
                // expansion enumerates afresh.
                c.Node.Nodes.Clear();
                ShellFolderEntry parentEntry = (ShellFolderEntry)c.Node.Tag;
                ArrayList children = parentEntry.EnumerateChildren();
                foreach (ShellFolderEntry childEntry in children)
                {
                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = childEntry.GetDisplayName();
                    treeNode.ImageIndex = childEntry.GetDepth();
                    treeNode.SelectedImageIndex = childEntry.GetDepth();
                    treeNode.Tag = childEntry;
                    if (childEntry.IsEnumerable() && childEntry.HasSubFolders())
                    {
                        // This is a placeholder only; real children replace it the first time this
                        // node expands.
                        treeNode.Nodes.Add("#");
                    }
                    c.Node.Nodes.Add(treeNode);
                }
                // Runs after the children are built, so BeforeExpand subscribers see them. If
                // anything above throws, this call is skipped and the error is logged instead.
                base.OnBeforeExpand(c);
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("cSafeTreeView.OnBeforeExpand", ex, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Casts FindForm to startSearchBrowser, so this tree works only inside that form. Base is
        /// not called, so NodeMouseClick subscribers get no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs c)
        {
            ((startSearchBrowser)FindForm()).searchPathComboBox.Text = ((ShellFolderEntry)c.Node.Tag).ReadItemPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LazyFolderTree()
        {
        }
    }
}
