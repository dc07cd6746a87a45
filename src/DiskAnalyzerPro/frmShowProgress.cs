/*
 * Defines a small wait dialog: a status label above a marquee progress bar, both inside a custom
 * panel that fills the form. Callers show it modelessly with a Show overload and push new text
 * with UpdateStatus, which marshals through UIThread so worker threads can call it. Subscribers to
 * AbortProgressEvent are notified with true from btnAbort_Click.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace DiskAnalyzerPro
{
    public class frmShowProgress : Form
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// SuspendLayout and BeginInit defer layout until every property is set; the matching
        /// ResumeLayout and EndInit calls at the end must stay paired with them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.gradientPanel1 = new CustomPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Image_Label = new System.Windows.Forms.Label();
            this.progressBar_Header = new System.Windows.Forms.ProgressBar();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = Color.Transparent;
            this.gradientPanel1.BackColor2 = Color.Transparent;
            this.gradientPanel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.gradientPanel1.BorderColor = Color.Black;
            this.gradientPanel1.BorderWidth = 0;
            this.gradientPanel1.Controls.Add(this.progressBar_Header);
            this.gradientPanel1.Controls.Add(this.pictureBox2);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            this.gradientPanel1.Controls.Add(this.Image_Label);
            this.gradientPanel1.Dock = DockStyle.Fill;
            this.gradientPanel1.Location = new Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new Size(398, 109);
            this.gradientPanel1.TabIndex = 0;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new Point(644, 394);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(6, 6);
            this.pictureBox2.TabIndex = 103;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(0, 394);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(6, 6);
            this.pictureBox1.TabIndex = 102;
            this.pictureBox1.TabStop = false;
            // 
            // Image_Label
            // 
            this.Image_Label.CausesValidation = false;
            this.Image_Label.Location = new Point(0, 0);
            this.Image_Label.Name = "Image_Label";
            this.Image_Label.Size = new Size(398, 69);
            this.Image_Label.TabIndex = 1;
            this.Image_Label.Text = cResourceManager.Start;
            this.Image_Label.TextAlign = ContentAlignment.MiddleCenter;
            this.Image_Label.UseCompatibleTextRendering = true;
            // 
            // progressBar_Header
            // 
            this.progressBar_Header.Location = new Point(21, 78);
            this.progressBar_Header.MarqueeAnimationSpeed = 25;
            this.progressBar_Header.Name = "progressBar_Header";
            this.progressBar_Header.Size = new Size(345, 18);
            this.progressBar_Header.Style = ProgressBarStyle.Marquee;
            this.progressBar_Header.TabIndex = 104;
            // 
            // frmShowProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new Size(398, 109);
            this.ControlBox = false;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmShowProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = cResourceManager.PleaseWait;
            this.Load += new System.EventHandler(this.frmShowProgress_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShowProgress_FormClosing);
            this.gradientPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #region Public members

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public frmShowProgress()
        {
            this.InitializeComponent();
        }
        public delegate void delAbortProgress(bool bAborted);
        public event delAbortProgress AbortProgressEvent;


        /// <summary>
        /// When ShowFixingAvi is false, pending window messages are pumped with
        /// Application.DoEvents before the form appears.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, string sMessage, bool ShowFixingAvi, string sAviName, bool ShowCloseButton)
        {
            this.CenterToParent();
            this.StartPosition = FormStartPosition.CenterParent;
            Image_Label.Text = sMessage;
            // The caption is reloaded from resources on every call, overriding any Text set
            // earlier.
            Text = cResourceManager.LoadString("PleaseWait");
            if (ShowFixingAvi)
                Show(owner);
            else
            {
                Application.DoEvents();
                Show(owner);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, string sMessage)
        {
            // ShowFixingAvi is passed as false, so DoEvents runs before the form is shown.
            Show(owner, sMessage, false, null, false);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, string sMessage, bool ShowCloseButton)
        {
            Show(owner, sMessage, false, null, ShowCloseButton);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void UpdateStatus(string sMessage)
        {
            // The text is set and the label refreshed through UIThread so worker threads can call
            // this.
            this.Image_Label.UIThread(delegate { this.Image_Label.Text = sMessage; this.Image_Label.Refresh(); });
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void UpdateStatus(string sMessage, Bitmap oImagetoDisplay)
        {
            // Unlike the one-argument overload, this does not call Refresh, so the new text is
            // painted by the DoEvents call that follows.
            this.Image_Label.UIThread(delegate { this.Image_Label.Text = sMessage; });            
            // DoEvents pumps the calling thread's message queue, letting the label repaint before
            // this method returns.
            Application.DoEvents();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void frmShowProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void CloseAll()
        {
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void frmShowProgress_Load(object sender, EventArgs e)
        {
            
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // The null check skips raising the event when there are no subscribers.
            if (AbortProgressEvent != null)
            {
                AbortProgressEvent(true);
            }
        }
        #endregion

        private IContainer components;
        private CustomPanel gradientPanel1;
        private Label Image_Label;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private System.Windows.Forms.ProgressBar progressBar_Header;

    }
}
