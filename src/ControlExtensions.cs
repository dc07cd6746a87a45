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

    /// <summary>
    /// Repaints the given area of the control.
    /// </summary>
    public static void Invalidate(Control control, System.Drawing.Rectangle rect)
    {
        control.Invalidate(rect);
    }

    /// <summary>
    /// Shows a message box over owner with the product name as caption, the icon of the message
    /// type and the given buttons, and returns the button the user chose.
    /// </summary>
    public static DialogResult ExecMessageBox(Control owner, string msg, DiskAnalyzerPro.cEnums.ePopUpMessageType type, DiskAnalyzerPro.cEnums.eShowButtons buttons)
    {
        MessageBoxIcon icon = type == DiskAnalyzerPro.cEnums.ePopUpMessageType.Info ? MessageBoxIcon.Information : MessageBoxIcon.None;
        MessageBoxButtons boxButtons = buttons == DiskAnalyzerPro.cEnums.eShowButtons.OKCancel ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK;
        return MessageBox.Show(owner, msg, DiskAnalyzerPro.cGlobalSettings.GetProductNameFromDesc(), boxButtons, icon);
    }
}
