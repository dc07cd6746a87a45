using System.Drawing;
using System.Windows.Forms;
using DiskAnalyzerPro.Trees;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    partial class ExplorerTreeView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DiskAnalyzerPro.Trees.LazyFolderTree treeView1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.treeView1 = new DiskAnalyzerPro.Trees.LazyFolderTree();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Location = new Point(0,0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new Size(289, 454);
            this.treeView1.TabIndex = 0;
            // 
            // ExplorerTreeView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.treeView1);
            this.Name = "ExplorerTreeView";
            this.Size = new Size(289, 454);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
