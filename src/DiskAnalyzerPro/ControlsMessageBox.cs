using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public static class ControlsMessageBox
    {
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
