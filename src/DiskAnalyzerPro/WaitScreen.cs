/*
 * Builds a fixed wait dialog entirely in code: a centred message label above a marquee progress
 * bar, laid out in unscaled pixels because AutoScaleMode is None. With no control box and no
 * minimise or maximise buttons, the user cannot close it from the title bar, so the code that
 * shows it must close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Small "please wait" window shown over the main window (through DAPForm.Progress_Show) while
    /// a long step runs; callers put their own message in label1.
    /// </summary>
    public class WaitScreen : Form
    {
        public Label label1;
        private System.Windows.Forms.ProgressBar progressBar;

        public WaitScreen()
        {
            label1 = new Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            // Layout is held back until ResumeLayout(false) at the end, which applies the settings
            // without forcing an immediate layout pass.
            SuspendLayout();

            label1.Location = new Point(12, 12);
            label1.Size = new Size(336, 36);
            label1.Name = "label1";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            label1.Font = cGlobalSettings.AppFontNormalRegular;
            label1.Text = cResourceManager.PleaseWait;

            progressBar.Location = new Point(12, 56);
            progressBar.Size = new Size(336, 16);
            progressBar.Name = "progressBar";
            progressBar.Style = ProgressBarStyle.Marquee;

            AutoScaleMode = AutoScaleMode.None;
            // This gives 12-pixel margins: 12 + 336 + 12 = 360 wide, and 56 + 16 + 14 = 86 high
            // below the bar.
            ClientSize = new Size(360, 86);
            Controls.Add(label1);
            Controls.Add(progressBar);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WaitScreen";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = cGlobalSettings.GetProductNameFromDesc();
            ResumeLayout(false);
        }
    }
}
