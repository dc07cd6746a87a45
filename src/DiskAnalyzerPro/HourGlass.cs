/*
 * Turns the application-wide wait cursor on when created and off when disposed, so a using block
 * shows the busy cursor for its duration. It can also send a message to a given window each time
 * the cursor state changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public class HourGlass : IDisposable
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wp, IntPtr lp);

        /// <summary>
        /// Static, so a handle passed to any instance is shared by all instances and used by every
        /// later state change.
        /// </summary>
        private static IntPtr m_Handle = IntPtr.Zero;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HourGlass()
        {
            Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HourGlass(ref IntPtr Handle)
        {
            m_Handle = Handle;
            Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Enabled = false;
        }

        public static bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Application.UseWaitCursor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setting the current value does nothing; otherwise, after the change, message
                // 0x20 is sent to the stored handle with that handle as wParam and 1 as lParam.
                if (value == Application.UseWaitCursor)
                    return;
                Application.UseWaitCursor = value;
                if (m_Handle != null)
                    SendMessage(m_Handle, 0x20, m_Handle, (IntPtr)1);
            }
        }


    }
}
