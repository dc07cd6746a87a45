/*
 * Sizes the main form when it loads and works out an integer display scale. OnLoad shows the form
 * at WinSize when it fits the screen's working area and maximizes it otherwise. OnLoad and
 * OnResize keep isResizing and bIsMaximized matched to the window state. getDPIFactor measures the
 * real DpiX only when the registry ratio from getSystemDefaultDPI is not 1.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    public partial class DAPForm : System.Windows.Forms.Form
    {
        public string folderBrowserSelectedPath
        {
            get { return folderBrowserSelectedPathValue; }
            set { folderBrowserSelectedPathValue = value; }
        }

        public string newFileName
        {
            get { return newFileNameValue; }
            set { newFileNameValue = value; }
        }

        public string newFolderFullName
        {
            get { return folderFullNameValue; }
            set { folderFullNameValue = value; }
        }

        #region Resizing

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // While isResizing is set, the bounds cached earlier are kept rather than replaced.
            if (!isResizing)
            {
                cachedSize = this.Size;
                cachedLocation = this.Location;
            }

            Rectangle workingArea = Screen.GetWorkingArea(this);
            // Both dimensions must be strictly smaller than the working area, so a WinSize equal
            // to it in either dimension maximizes the form.
            if (WinSize.Width < workingArea.Width && WinSize.Height < workingArea.Height)
            {
                this.Size = WinSize;
                bIsMaximized = false;
                this.WindowState = FormWindowState.Normal;
                isResizing = false;
            }
            else
            {
                this.WindowState = FormWindowState.Maximized;
                isResizing = true;
                bIsMaximized = true;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // The flags are only set here; OnLoad is where they return to false.
            if (this.WindowState == FormWindowState.Maximized)
            {
                isResizing = true;
                bIsMaximized = true;
            }
        }

        #endregion

        #region High DPI
        public int getDPIFactor()
        {
            int iSystemDPI = this.getSystemDefaultDPI();
            // The registry ratio is an integer division, so 120 DPI gives 1 and skips scaling,
            // while 192 gives 2.
            if (iSystemDPI != 1)
            {
                Program.scaleToHighDPI = true;
                Graphics g = this.CreateGraphics();
                int iActualDPI = (int)g.DpiX;
                // DpiX 144 truncates to 1, 192 gives 2, and 288 gives 3, which is capped to 2
                // below.
                this.dpiScale = iActualDPI / 96;
                g.Dispose(); g = null;

                if (this.dpiScale > 2)
                {
                    this.dpiScale = 2;
                }
            }
            else
            {
                dpiScale = 1;
            }

            return dpiScale;
        }

        public int getSystemDefaultDPI()
        {
            int result = 1;

            try
            {
                using (RegistryKey hKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\ControlSet001\Hardware Profiles\Current\Software\Fonts"))
                {
                    if (hKey != null)
                    {
                        object LogPixels = hKey.GetValue("LogPixels");
                        if (LogPixels != null)
                        {
                            // A registry value that is not a boxed int throws here and is caught
                            // below, so result stays 1.
                            result = (int)LogPixels / 96;
                        }
                        LogPixels = null;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("getSystemDefaultDPI", ex, false);
            }

            return result;
        }

        #endregion

    }
}
