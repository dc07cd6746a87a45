using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Win32 helpers of the program. Derives from cEnums so that cWin32APIs.Platform and
    /// cEnums.Platform are the same type.
    /// </summary>
    public class cWin32APIs : cEnums
    {
        public enum WindowStyles : uint
        {
            WS_MINIMIZEBOX = 0x00020000
        }

        private const string SHOW_FIRST_INSTANCE_MESSAGE = "WM_SHOWFIRSTINSTANCE|804E8AD8-11CE-48D1-8164-58929FEBAABA";

        private static int wmShowFirstInstance;

        /// <summary>
        /// Message id a second instance broadcasts to bring the running one to the front;
        /// registered on first use, so every instance gets the same id for the same name.
        /// </summary>
        public static int WM_SHOWFIRSTINSTANCE
        {
            get
            {
                if (wmShowFirstInstance == 0)
                    wmShowFirstInstance = RegisterWindowMessage(SHOW_FIRST_INSTANCE_MESSAGE);
                return wmShowFirstInstance;
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        private static extern int RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, int lParam)
        {
            return (int)SendMessageNative(hWnd, msg, wParam, (IntPtr)lParam);
        }

        /// <summary>
        /// Restores the window (maximized if it was) and brings it to the front.
        /// </summary>
        public static void ShowToFront(IntPtr hWnd, bool maximized)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
                return;
            form.WindowState = maximized ? FormWindowState.Maximized : FormWindowState.Normal;
            form.BringToFront();
            form.Activate();
        }

        /// <summary>
        /// ARP request for destIp; the hardware address is written to mac.
        /// </summary>
        [DllImport("iphlpapi.dll")]
        public static extern int SendARP(int destIp, int srcIp, byte[] mac, ref int len);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        public static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr hwndCallback);

        [DllImport("winmm.dll", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool mciGetErrorString(int errorCode, StringBuilder errorText, int errorTextSize);

        [DllImport("wininet.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool InternetGetConnectedState(out int flags, int reserved);

        public static bool IsInternetConnected()
        {
            int flags;
            return InternetGetConnectedState(out flags, 0);
        }

        /// <summary>
        /// Value of key in section of the INI file at path, or "" when there is none.
        /// </summary>
        public static string IniReadValue(string section, string key, string path)
        {
            return new cIniFile(path).IniReadValue(section, key);
        }

        /// <summary>
        /// Path of a CSIDL folder; the CSIDL numbers equal Environment.SpecialFolder values.
        /// </summary>
        public static string GetShFolderPath(cEnums.CSIDL csidl)
        {
            return Environment.GetFolderPath((Environment.SpecialFolder)csidl);
        }

        public static cEnums.Platform GetPlatform()
        {
            return Environment.Is64BitOperatingSystem ? cEnums.Platform.X64 : cEnums.Platform.X86;
        }

        /// <summary>
        /// True when the drive of root has at least minMb megabytes free.
        /// </summary>
        public static bool IsMinDiskAvalaible(string root, int minMb)
        {
            return new DriveInfo(root).AvailableFreeSpace >= minMb * 1024L * 1024L;
        }

        /// <summary>
        /// Checks for the free space a download needs.
        /// </summary>
        public static bool IsMinDiskAvalaible(string root)
        {
            return IsMinDiskAvalaible(root, cGlobalSettings.DOWNLOAD_FOLDER_MIN_DISK_SPACE_IN_MB);
        }
    }
}
