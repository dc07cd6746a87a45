using System;
using System.Runtime.InteropServices;

namespace DiskAnalyzerPro
{
    public static class WindowHelper
    {
        private const int TVM_SETEXTENDEDSTYLE = 0x112C;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Turns on the double-buffered extended style of a native tree view.
        /// </summary>
        public static void SetDoubleBuffering(IntPtr hWnd)
        {
            SendMessage(hWnd, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
        }
    }
}
