/*
 * Dims the owner window with a black, 60 percent opaque borderless overlay and shows either a
 * progress dialog or a caller's form on top of it. The overlay owns whatever it shows, so those
 * windows stay above it. Progress mode resets Stop and lets the progress dialog's abort event set
 * it, so long-running work can poll Stop. UpdateProgressStatus forwards text and an optional image
 * to that dialog, and CloseAll or CloseShowedForm hides the overlay again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public class frmShowTransDialog : System.Windows.Forms.Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.mprivComponents != null))
            {
                this.mprivComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer mprivComponents;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(770, 593);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmShowTransDialog";
            this.Opacity = 0.6;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created once per overlay and reused for every progress display.
        /// </summary>
        private frmShowProgress oProgressDialog;

        /// <summary>
        /// Each progress Show call resets this to false, and the progress dialog's abort event sets
        /// it. The Show overload for a caller's form leaves it unchanged.
        /// </summary>
        public bool Stop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mprivStop; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.mprivStop = value; }
        }

        private bool mprivStop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmShowTransDialog()
        {
            this.oProgressDialog = new frmShowProgress();
            this.InitializeComponent();
            // The abort flag sent by the progress dialog is copied straight into Stop.
            this.oProgressDialog.AbortProgressEvent += new frmShowProgress.delAbortProgress(this.oProgressDialog_AbortProgressEvent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void oProgressDialog_AbortProgressEvent(bool bAbort)
        {
            this.mprivStop = bAbort;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, String sMessage, bool ShowFixerAvi, string sAviName, bool ShowCloseButton)
        {
            //set general information
            this.mprivStop = false;
            this.CenterToParent();

            //set progress status form position
            this.oProgressDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Visible = false;
            // The overlay is shown, owned by the caller's window, before the progress dialog, so
            // the dialog can be owned by it and layered above it.
            this.Show(owner);

            this.oProgressDialog.Owner = this;
            this.oProgressDialog.Show(this, sMessage, ShowFixerAvi, sAviName, ShowCloseButton);
            // Pumps pending messages so both windows paint before the caller carries on with its
            // work on this thread.
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, String sMessage)
        {
            // Shows progress with no animation and no close button.
            this.Show(owner, sMessage, false, null, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, String sMessage, bool ShowCloseButton)
        {
            this.Show(owner, sMessage, false, null, ShowCloseButton);
        }

        /// <summary>
        /// The overlay is shown first and set as the form's owner, so the form appears above the
        /// dim layer. Failures are logged, not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IWin32Window owner, ref Form oDisplayForm, bool ShowAsDialog)
        {
            try
            {
                this.CenterToParent();
                oDisplayForm.Owner = this;
                this.Visible = false;
                this.Show(owner);
                if (ShowAsDialog)
                {
                    // Blocks until the form closes, yet the overlay stays visible afterwards until
                    // CloseShowedForm or CloseAll hides it.
                    oDisplayForm.ShowDialog(this);
                }
                else
                {
                    // Returns at once, leaving both windows shown.
                    oDisplayForm.Show(this);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("frmTransDialog.Show", ex, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseAll()
        {
            // Calls the progress dialog's CloseAll, then hides the dialog and the overlay. Neither
            // is disposed, so the instance can be shown again.
            this.oProgressDialog.CloseAll();
            this.oProgressDialog.Hide();
            this.Hide();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseShowedForm(ref Form oDisplayForm)
        {
            if (!oDisplayForm.IsDisposed)
            {
                // A modal form hidden with no DialogResult ends its loop without FormClosed under
                // Mono, and only FormClosed enables again the windows ShowDialog disabled.
                if (oDisplayForm.Modal && oDisplayForm.DialogResult == DialogResult.None)
                {
                    oDisplayForm.DialogResult = DialogResult.Cancel;
                }
                oDisplayForm.Hide();
            }
            // The overlay is hidden even when the displayed form was already disposed.
            this.Hide();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProgressStatus(String sMessage)
        {
            // Updates the text only and passes no image.
            UpdateProgressStatus(sMessage, null);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProgressStatus(string sMessage, Bitmap picboxImage)
        {
            this.oProgressDialog.UpdateStatus(sMessage, picboxImage);
        }
    }
}
