// Stand-in for the installers the program downloads and starts: the application update
// (cUpdator.InstallApplicationUpdate), the offer installers (DAPForm.UpdateDownload.cs DownloadAndRunUpdate)
// and the Utility Kit products (ucProducts.cs). It installs nothing: it appends one line with its
// own path and its arguments to $DAP_INSTALLER_LOG (default ~/dap-installer-runs.log) and exits 0.
// stubs/server/serve.py builds it with Mono's mcs and serves its bytes under every installer name.
using System;
using System.IO;
using System.Reflection;

static class Installer
{
    static int Main(string[] args)
    {
        string log = Environment.GetEnvironmentVariable("DAP_INSTALLER_LOG");
        if (string.IsNullOrEmpty(log))
            log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "dap-installer-runs.log");
        string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Assembly.GetEntryAssembly().Location + " " + string.Join(" ", args);
        File.AppendAllText(log, line + Environment.NewLine);
        return 0;
    }
}
