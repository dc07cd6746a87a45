/*
 * Keeps one copy of the program running per executable name through a named mutex, whose name the
 * static constructor builds. Start claims the mutex and Stop releases it. A second copy uses
 * ShowFirstInstance to hand its directory argument to the first copy through a registry value and
 * a window message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DiskAnalyzerPro
{
    public static class WinSingleInstance
    {

        private static Mutex instanceMutex;

        private static string mutexName;

        private static object syncLock;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool isApplicationRunning()
        {
            bool createdNew = false;
            try
            {
                // Not owning the mutex makes this a pure existence probe: createdNew is false when
                // the name already exists, and the handle is closed straight away.
                instanceMutex = new Mutex(initiallyOwned: false, mutexName, out createdNew);
                instanceMutex.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return !createdNew;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Start()
        {
            bool flag = true;
            bool createdNew = false;
            // If the mutex already exists, createdNew is false and this thread does not get
            // ownership, so only the first copy gets true.
            instanceMutex = new Mutex(initiallyOwned: true, mutexName, out createdNew);
            flag = createdNew;
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowFirstInstance(string args)
        {
            cUtils cUtils = new cUtils();
            try
            {
                if (isApplicationRunning())
                {
                    DirectoryInfo directoryInfo = default;
                    string RunningInstancePath = null;
                    // A null or empty argument is stored unchanged. Otherwise quotes are stripped
                    // and the full path is kept only if that directory exists; if not, null is
                    // stored.
                    if (string.IsNullOrEmpty(args))
                    {
                        RunningInstancePath = args;
                    }
                    else
                    {
                        directoryInfo = new DirectoryInfo(args.Replace("\"", string.Empty));
                        if (directoryInfo.Exists)
                        {
                            RunningInstancePath = directoryInfo.FullName;
                        }
                    }
                    cGlobalSettings.SetUserAppDataRegistryValue(StringTable.StringLookup.GetString(86132), RunningInstancePath, RegistryValueKind.String);
                    // The handle value 0xFFFF is the Win32 broadcast handle, so every top-level
                    // window gets this message, including the first copy's.
                    cWin32APIs.PostMessage(unchecked((IntPtr)65535L), cWin32APIs.WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
                    RunningInstancePath = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("ShowFirstInstance", ex, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Stop()
        {
            // ReleaseMutex requires the calling thread to own the mutex, so call this only after
            // Start returned true on that same thread.
            instanceMutex.ReleaseMutex();
        }

        static WinSingleInstance()
        {
            mutexName = Assembly.GetEntryAssembly().GetName().Name + ".exe-804E8AD8-11CE-48D1-8164-58929FEBAABA";
            syncLock = new object();
        }
    }
}
