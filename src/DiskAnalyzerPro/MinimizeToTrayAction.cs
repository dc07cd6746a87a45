using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Sends the program to the notification area while a scan runs: the other open windows
    /// (progress window, overlay) are minimised, Form is hidden and, when it is the main window,
    /// marked as minimised to the tray so LaunchAndRefresh can bring everything back. With
    /// ShowBalloon a balloon tip tells the user where the program went.
    /// </summary>
    public class MinimizeToTrayAction
    {
        public Form Form;

        public bool ShowBalloon;

        public void MinimizeAllToTray()
        {
            try
            {
                List<Form> others = new List<Form>();
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm != Form && !frm.IsDisposed && frm.Visible)
                    {
                        others.Add(frm);
                    }
                }
                foreach (Form frm in others)
                {
                    frm.WindowState = FormWindowState.Minimized;
                }

                DAPForm main = Form as DAPForm;
                if (main != null)
                {
                    main.minimizedToTray = true;
                }
                Form.WindowState = FormWindowState.Minimized;
                Form.Hide();

                if (ShowBalloon && main != null)
                {
                    main.ShowNotifyIcon(3000, cGlobalSettings.GetProductNameFromDesc(),
                        "The scan goes on in the background. Click the icon to bring the window back.",
                        ToolTipIcon.Info);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("MinimizeToTrayAction.MinimizeAllToTray", ex, false);
            }
        }
    }
}
