using System.Reflection;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public static class ControlExtensioncs
    {
        /// <summary>
        /// Turns on the control's protected DoubleBuffered property.
        /// </summary>
        public static void SetDoubleBuffered(this Control c)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, true, null);
        }
    }
}
