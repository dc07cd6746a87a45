using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Borderless "please wait" window that the scan engine shows while it collects the files of
    /// a drive, and closes when done.
    /// </summary>
    public class LoadingScreen : Form
    {
        private Label lblLoading;

        public LoadingScreen()
        {
            lblLoading = new Label();
            SuspendLayout();

            lblLoading.Dock = DockStyle.Fill;
            lblLoading.Name = "lblLoading";
            lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            lblLoading.Font = cGlobalSettings.AppFontNormalRegular;
            lblLoading.Text = cResourceManager.PleaseWait;

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(260, 60);
            Controls.Add(lblLoading);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Name = "LoadingScreen";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = string.Empty;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
