using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

/// <summary>
/// Extension for running an action on the control's UI thread; it is dropped when the control is
/// null or already disposed.
/// </summary>
public static class ControlExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UIThread(this Control @this, Action code)
    {
        if (@this == null || @this.IsDisposed)
            return;
        // Invoke blocks the calling thread until the UI thread has run the action.
        if (@this.InvokeRequired)
        {
            @this.Invoke(code);
        }
        else
        {
            code.Invoke();
        }
    }
}
