using System.Reflection;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public static class DataGridViewExtensioncs
    {
        /// <summary>
        /// Sets the grid's protected DoubleBuffered property, which cuts flicker while scrolling.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool enable)
        {
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgv, enable, null);
        }
    }
}
