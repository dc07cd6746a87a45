using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ASP.UserControls;
using DiskAnalyzerPro;
using DiskAnalyzerPro.AppCode;
using DiskAnalyzerPro.Forms;
using Microsoft.Win32;
using Xunit;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// The jobs that talk to web servers: the update check and download, the offers after an
    /// update and the Utility Kit, each against the stand-in server stubs/server/serve.py. Each test
    /// starts the server on a free port of 127.0.0.1 and points the program's App.config addresses
    /// (which the test runner does not load) at it; the server is stopped and the addresses removed
    /// at the end.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private const string MessageBoxType = "System.Windows.Forms.MessageBox+MessageBoxForm";

        private static readonly string[] AddressKeys = { "ServerCount", "ServerLocation1", "utilkiturl", "WINDOWS_UPDATE_URL", "SCHEDULE_WINDOWS_UPDATE_URL", "UPGRADE_WINDOWS_URL" };

        private readonly string work = Path.Combine(Path.GetTempPath(), "dap-update-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string installerLog;
        private readonly int port = FreePort();
        private readonly StringBuilder serverLog = new StringBuilder();
        private Process server;

        public UpdateTests()
        {
            Directory.CreateDirectory(work);
            File.WriteAllText(Path.Combine(work, "a.txt"), "abc");
            installerLog = Path.Combine(work, "installer-runs.log");
            // An earlier test's window queues its start-up checks on the thread pool, and they read
            // the server addresses only as they start; when the pool is busy they start late and
            // would check (and write updates.tmp) against this test's server. The pool's queue is
            // first in, first out, so once a later item has run they have started.
            Ui.WaitForThreadPool();
            Thread.Sleep(200);
            Environment.SetEnvironmentVariable("DAP_INSTALLER_LOG", installerLog);
            string site = "http://127.0.0.1:" + port;
            SetAddresses("1", site + "/update.ini", site + "/utilkit.ini", site + "/download/update-setup.exe",
                site + "/download/schedule-setup.exe", site + "/download/upgrade-setup.exe");
        }

        public void Dispose()
        {
            StopServer();
            SetAddresses(new string[AddressKeys.Length]);
            Environment.SetEnvironmentVariable("DAP_INSTALLER_LOG", null);
            File.Delete(Path.Combine(new cUtils().GetUpdatePath(), "app-setup.exe"));
            try { Directory.Delete(work, true); } catch (IOException) { }
        }

        // ---- the stand-in server and the addresses ------------------------------------------

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int free = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return free;
        }

        /// <summary>Sets (or, for null, removes) the App.config addresses in the running configuration.</summary>
        private static void SetAddresses(params string[] values)
        {
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", Any).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", Any).GetValue(system);
            for (int i = 0; i < AddressKeys.Length; i++)
            {
                config.AppSettings.Settings.Remove(AddressKeys[i]);
                if (values[i] != null)
                    config.AppSettings.Settings.Add(AddressKeys[i], values[i]);
            }
        }

        private void StartServer(params string[] options)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "server", "serve.py")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo info = new ProcessStartInfo("python3",
                "\"" + Path.Combine(root, "stubs", "server", "serve.py") + "\" --port " + port + " --cache-dir \""
                + Path.Combine(Path.GetTempPath(), "dap-update-tests-installer") + "\" " + string.Join(" ", options))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            server = Process.Start(info);
            server.OutputDataReceived += (s, e) => { lock (serverLog) serverLog.AppendLine(e.Data); };
            server.ErrorDataReceived += (s, e) => { lock (serverLog) serverLog.AppendLine(e.Data); };
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            Assert.True(SpinWait.SpinUntil(() => ServerLog().Contains("serving on") || server.HasExited, 30000), "server did not start");
            Assert.False(server.HasExited, ServerLog());
        }

        private void StopServer()
        {
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit(5000);
            }
            server = null;
        }

        private string ServerLog()
        {
            lock (serverLog) return serverLog.ToString();
        }

        private string InstallerRuns()
        {
            return File.Exists(installerLog) ? File.ReadAllText(installerLog) : string.Empty;
        }

        // ---- the program's windows ----------------------------------------------------------

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>Starts the main window on the folder as Program.Main does.</summary>
        private DAPForm Start()
        {
            DAPForm form = Ui.Run(() => new DAPForm(work));
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0), "scan did not end");
            return form;
        }

        /// <summary>Calls a handler of the main window later on the UI thread, as its control would.</summary>
        private static void Call(DAPForm form, string handler)
        {
            MethodInfo m = typeof(DAPForm).GetMethod(handler, Any);
            Ui.Run(() => form.BeginInvoke(new Action(() => m.Invoke(form, new object[] { form, EventArgs.Empty }))));
        }

        private static Form WaitForm(string typeName, int ms = 30000)
        {
            Form form = null;
            Assert.True(Ui.WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == typeName)) != null, ms), typeName + " did not open");
            return form;
        }

        /// <summary>Waits for a message box, presses its button of that result and returns its text.</summary>
        private static string Answer(DialogResult answer, int ms = 30000)
        {
            Form box = WaitForm(MessageBoxType, ms);
            return Ui.Run(() =>
            {
                string text = Field<string>(box, "msgbox_text");
                Button button = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer || b.Text == answer.ToString());
                if (button != null)
                    button.PerformClick();
                else
                    box.DialogResult = answer;
                return text;
            });
        }

        private static void Close(Form form)
        {
            Ui.Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.Modal).ToList())
                    f.Close();
                form.Close();
            });
        }

        /// <summary>
        /// cUpdator ends the program (Application.Exit) once it has started the installer. Under Mono
        /// Exit asks the open windows in turn and stops when one refuses; this window, opened first,
        /// refuses and notes it, so the test runner's UI loop goes on.
        /// </summary>
        private class ExitGuard : Form
        {
            public volatile bool ExitAsked;

            public ExitGuard()
            {
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Bounds = new System.Drawing.Rectangle(-200, -200, 10, 10);
            }

            protected override void OnFormClosing(FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.ApplicationExitCall)
                {
                    ExitAsked = true;
                    e.Cancel = true;
                }
                base.OnFormClosing(e);
            }
        }

        private static ExitGuard OpenExitGuard()
        {
            return Ui.Run(() =>
            {
                ExitGuard guard = new ExitGuard();
                guard.Show();
                return guard;
            });
        }

        private static string UpdateInstaller()
        {
            string path = Path.Combine(new cUtils().GetUpdatePath(), "app-setup.exe");
            File.Delete(path);
            return path;
        }

        // ---- 1. check for updates -------------------------------------------------------------

        [Fact]
        public void StartWithNewerVersionOnServer_AcceptedUpdateIsDownloadedCheckedAndInstalled()
        {
            StartServer("--version", "1.1.0.0");
            string installer = UpdateInstaller();
            ExitGuard guard = OpenExitGuard();
            DAPForm form = Start();

            // The silent check at start finds the newer version and asks.
            Answer(DialogResult.OK);
            WaitForm(typeof(frmUpdator).FullName);
            Assert.True(Ui.WaitFor(() => InstallerRuns().Contains(installer + " /VERYSILENT /Update /Full")), "installer not started: " + InstallerRuns());
            Assert.True(guard.ExitAsked, "the program did not end after starting the installer");
            Assert.Contains("GET /download/app-setup.exe", ServerLog());
            Assert.Equal(cResourceManager.LoadString("TEXT_DOWNLOAD_COMPLETED"), Answer(DialogResult.OK));
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<frmUpdator>().Any(), 10000), "updater stayed open");

            Close(form);
            Ui.Run(() => guard.Dispose());
        }

        [Fact]
        public void DownloadedUpdateWithWrongSha1_IsNotInstalled()
        {
            StartServer("--version", "1.1.0.0", "--bad-sha1");
            string installer = UpdateInstaller();
            ExitGuard guard = OpenExitGuard();
            DAPForm form = Start();

            Answer(DialogResult.OK);
            Assert.Equal(cResourceManager.LoadString("TEXT_PARTIAL_FILE_DOWNLOADED"), Answer(DialogResult.OK));
            Assert.True(File.Exists(installer), "the update was not downloaded");
            Assert.Equal(string.Empty, InstallerRuns());
            Assert.False(guard.ExitAsked);

            Close(form);
            Ui.Run(() => guard.Dispose());
        }

        [Fact]
        public void UpdaterWhoseOwnCheckFindsNoNewerVersion_SaysUpToDate()
        {
            StartServer("--version", "1.1.0.0");
            DAPForm form = Start();
            // The newer version found by the start-up check is gone when the updater checks again.
            WaitForm(MessageBoxType);
            StopServer();
            StartServer("--version", "1.0.0.0");
            Answer(DialogResult.OK);
            Label heading = Field<Label>(WaitForm(typeof(frmUpdator).FullName), "lblSubHeading");
            Ui.WaitFor(() => heading.Text == cResourceManager.LoadString("RESEARCHING_ARTICLES_ONLINE"), 10000);
            Assert.Equal(cResourceManager.LoadString("RESEARCHING_ARTICLES_ONLINE"), Ui.Run(() => heading.Text));
            Close(form);
        }

        [Fact]
        public void ManualCheckFromHelpMenu_SaysUpToDateOrNoConnection()
        {
            StartServer("--version", "1.0.0.0");
            DAPForm form = Start();
            BackgroundWorker check = Field<BackgroundWorker>(form, "folderWorker");
            // The silent check at start says nothing when the version is the same.
            Assert.True(Ui.WaitFor(() => !check.IsBusy), "start-up check did not end");
            Assert.False(Ui.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().FullName == MessageBoxType)));

            Ui.Run(() => form.ofrmHelp_oOpenForm_CloseMe_Event(cClientEnum.eOpenHelpMenuItem.UpdateDialog));
            Assert.Equal(cResourceManager.LoadString("RESEARCHING_ARTICLES_ONLINE"), Answer(DialogResult.OK));
            Assert.True(Ui.WaitFor(() => !check.IsBusy));

            StopServer();
            Ui.Run(() => form.ofrmHelp_oOpenForm_CloseMe_Event(cClientEnum.eOpenHelpMenuItem.UpdateDialog));
            Assert.Equal(cResourceManager.LoadString("QUARANTINING_FILE"), Answer(DialogResult.OK));
            Assert.False(Ui.Run(() => Application.OpenForms.OfType<frmUpdator>().Any()));

            Close(form);
        }

        // ---- 2. offers after an update --------------------------------------------------------

        [Fact]
        public void StartAfterUpdate_AcceptedOfferIsDownloadedAndStarted()
        {
            StartServer("--version", "1.0.0.0");
            DAPForm form = null;
            // Program.Main's main window for the start after an update (Main itself wants an entry
            // assembly, which the test runner has not); its dialogs are modal.
            Task start = Task.Run(() => form = Ui.Run(() => (DAPForm)typeof(Program).GetMethod("MainForm", Any).Invoke(null, new object[] { "/Update" })));

            // Mono's WebBrowser shows no page, so the page's download button is pressed for it.
            Form offer = WaitForm(typeof(frmUpdateOffer_AIP).FullName);
            Ui.Run(() => ((frmUpdateOffer_AIP)offer).Download());
            Assert.True(Ui.WaitFor(() => InstallerRuns().Contains("update-setup.exe /")), "offer installer not started: " + InstallerRuns());
            Assert.Contains("GET /download/update-setup.exe", ServerLog());

            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<OfferDownloadProgress>().Any(), 10000), "download window stayed open");

            // Then the start dialog opens as on every start; it is closed.
            while (!start.Wait(200))
                Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList().ForEach(f => f.Close()));

            Close(form);
        }

        [Fact]
        public void EachAcceptedOffer_DownloadsItsOwnInstaller()
        {
            StartServer("--version", "1.0.0.0");
            DAPForm form = Start();

            Ui.Run(() => { using (frmUpdateOffer_ASP offer = new frmUpdateOffer_ASP()) offer.Download(); form.InstallNowLink(); });
            Assert.True(Ui.WaitFor(() => InstallerRuns().Contains("schedule-setup.exe /")), "ASP offer: " + InstallerRuns());
            Assert.True(Ui.WaitFor(() => !cGlobalSettings.IsDownloadOfferAccepted), "ASP offer still pending");

            Ui.Run(() => { using (frmUpdateOffer_PR offer = new frmUpdateOffer_PR()) offer.Download(); form.InstallNowLink(); });
            Assert.True(Ui.WaitFor(() => InstallerRuns().Contains("upgrade-setup.exe /")), "PR offer: " + InstallerRuns());
            Assert.DoesNotContain("update-setup.exe", InstallerRuns());

            Close(form);
        }

        // ---- 3. the Utility Kit ---------------------------------------------------------------

        [Fact]
        public void UtilityKitTab_ShowsServerProducts_DownloadRunsInstaller_CloseWaitsForIt()
        {
            StartServer("--version", "1.0.0.0");
            string fifo = Path.Combine(work, "installer-fifo");
            Process.Start("mkfifo", "\"" + fifo + "\"").WaitForExit();
            // The installer writes to a pipe nobody reads yet, so the download stays running.
            Environment.SetEnvironmentVariable("DAP_INSTALLER_LOG", fifo);
            cGlobalSettings.SetUserAppDataRegistryValue(cRegistrySettings.REGSTR_UTILITIESKIT_ENABLED, 1, RegistryValueKind.DWord);
            Ui.Run(Program.Setup);
            try
            {
                DAPForm form = Start();
                cMultiResButton kitButton = Field<cMultiResButton>(form, "LanguageBtn");
                Assert.True(Ui.Run(() => kitButton.Visible), "Utility Kit tab button hidden");
                Ui.Run(() => form.BeginInvoke(new Action(kitButton.PerformClick)));

                frmUtilitiesKit kit = (frmUtilitiesKit)WaitForm(typeof(frmUtilitiesKit).FullName);
                ucProducts[] cards = Ui.Run(() => kit.ukChildPanel.Controls.OfType<ucUtilityKit>().Last().Controls.OfType<ucProducts>().ToArray());
                Assert.Equal(new[] { "Sample Cleaner", "Sample Backup", "Sample Duplicate Finder" }, Ui.Run(() => cards.Select(c => c.lblname.Text).ToArray()));
                Assert.True(Ui.Run(() => cards.All(c => c.imgProduct.Image != null && !c.nIsInstalled)));

                Ui.Run(() => cards[0].cBtnInstall.PerformClick());
                Assert.True(Ui.WaitFor(() => ServerLog().Contains("GET /utilkit/download/sample-cleaner-setup.exe") && cGlobalSettings.UtilitiesKitDownloadEnabled, 10000), "download did not start");
                Call(form, "OnUtilityKitCloseClick");
                Assert.Equal(cResourceManager.LoadString("Abort_Uk"), Answer(DialogResult.OK));
                Assert.True(Ui.Run(() => kit.Visible), "the kit closed while downloading");

                // Reading the pipe lets the installer go on; its opening the pipe shows it was started.
                Task<string> read = Task.Run(() => File.ReadAllText(fifo));
                Assert.True(read.Wait(20000), "installer was not started");
                Assert.True(Ui.WaitFor(() => !cGlobalSettings.UtilitiesKitDownloadEnabled, 10000), "download did not end");
                Call(form, "OnUtilityKitCloseClick");
                Assert.True(Ui.WaitFor(() => !kit.Visible, 10000), "the kit did not close");

                Close(form);
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(cGlobalSettings.VersionIndependentCommonRootRegKeyNoHive, true))
                    key.DeleteValue(cRegistrySettings.REGSTR_UTILITIESKIT_ENABLED, false);
                Ui.Run(Program.Setup);
            }
        }
    }
}
