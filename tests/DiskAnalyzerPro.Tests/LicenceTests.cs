/*
 * Drives the main window of an unregistered, expired copy through its licence paths. These are
 * start-up gating of buttons, the key dialog refusing keys, Upgrade and Purchase starting
 * BuyNowURL, the recheck timer, key expiry raised from another thread, the exit screen, closing
 * while results are blocked, and the help menu and About box. Each test builds a fresh DAPForm
 * with StartForm over a new temp folder and closes it in finally, restoring any static
 * cGlobalSettings value it changed so later tests start alike. Private members are reached by
 * reflection through Field and Invoke. Windows that would block are opened with BeginInvoke and
 * then found by type in Application.OpenForms.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DiskAnalyzerPro.Forms;
using Xunit;
using HelpItem = DiskAnalyzerPro.cClientEnum.eOpenHelpMenuItem;

namespace DiskAnalyzerPro.Tests
{
    /// <summary>
    /// Licence state, registration, exit screen, help menu and About, from the main window's
    /// start, with the licence engine stand-in refusing throughout (an unregistered copy whose
    /// trial has run out).
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// Instance members of any visibility; Field and Invoke add DeclaredOnly so each step of
        /// their walk up the base types sees only that type's own members, which is how a private
        /// field declared on a base class is still reached.
        /// </summary>
        private const BindingFlags AnyMember = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Managed thread id observed inside Ui.Run, taken once when the class is first used; Click
        /// compares the current thread with it so a call already made from within Ui.Run does not
        /// wrap itself in Ui.Run a second time.
        /// </summary>
        private static readonly int UiThread = Ui.Run(() => Thread.CurrentThread.ManagedThreadId);

        // ---- Jobs ----

        [Fact]
        public void Start_fills_the_licence_state_and_hides_what_an_unregistered_copy_may_not_use()
        {
            DAPForm form = StartForm();
            try
            {
                Ui.Run(() =>
                {
                    Assert.False(cGlobalSettings.cRegDetails.IsRegistered);
                    Assert.True(cGlobalSettings.cRegDetails.IsExpired);
                    Assert.Equal(string.Empty, cGlobalSettings.cRegDetails.Key);
                    // Each gated control is checked by its own visible flag rather than
                    // Control.Visible, which would also read false whenever a parent is hidden;
                    // the control's name is the assert message so a failure says which one was
                    // shown.
                    foreach (Control gated in new Control[] { form.mapdriveBtn, form.disconnectMappedDriveBtn, form.exportDiskRptBtn, form.CustomSearchBtn, form.LoadAnalysisBtn, form.saveAnalysisBtn, form.freeVersionLbl })
                    {
                        Assert.False(OwnVisible(gated), gated.Name);
                    }
                    // The Upgrade button is the one control here that must stay on show for the
                    // refused copy.
                    Assert.True(OwnVisible(form.UpgToProBtn));
                });
            }
            finally
            {
                CloseForm(form);
            }
        }

        [Fact]
        public void Register_refuses_an_empty_and_a_well_formed_key_and_the_copy_stays_unregistered()
        {
            DAPForm form = StartForm();
            try
            {
                // Calls the form's help-item handler directly with Register rather than going
                // through the menu.
                Ui.Run(() => form.ofrmHelp_oOpenForm_CloseMe_Event(HelpItem.Register));
                ActivateLicenseKey dialog = WaitForForm<ActivateLicenseKey>();
                TextBox keys = Field<TextBox>(dialog, "txtKeys");
                cMultiResButton register = Field<cMultiResButton>(dialog, "btnRegister");
                // The expected refusal text is loaded from the same resource name, so both keys
                // must produce exactly this message box text.
                string refusal = cResourceManager.LoadString("ProvideRegistrattionKey");

                // A key of spaces only and one with the dash-separated five-group shape: both must
                // draw the same refusal, so a key is not accepted for its format alone.
                foreach (string key in new[] { "   ", "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX" })
                {
                    Ui.Run(() =>
                    {
                        keys.Text = key;
                        // The click is queued with BeginInvoke rather than run in place, so this
                        // call returns while the message box it raises is still open;
                        // TakeMessageBox then reads and closes that box.
                        dialog.BeginInvoke((Action)register.PerformClick);
                    });
                    Assert.Equal(refusal, TakeMessageBox());
                }

                Ui.Run(() =>
                {
                    // After both refusals nothing went on to activation: the worker is idle, no
                    // restart was asked for, and neither the licence helper nor the global details
                    // report the copy as registered.
                    Assert.False(Field<BackgroundWorker>(dialog, "backgroundWorker1").IsBusy);
                    Assert.False(dialog.RestartApplication);
                    Assert.False(new cArmadilloHelper().IsRegistered());
                    Assert.False(cGlobalSettings.cRegDetails.IsRegistered);
                    Assert.True(OwnVisible(form.UpgToProBtn));
                    // Progress_Close hides the dialog; the wait that follows confirms it is no
                    // longer visible.
                    form.Progress_Close(dialog);
                });
                Assert.True(Ui.WaitFor(() => !dialog.Visible, 5000));
            }
            finally
            {
                CloseForm(form);
            }
        }

        [Fact]
        public void Upgrade_and_the_exit_screens_Purchase_open_BuyNowURL_and_then_the_key_dialog()
        {
            string dir = NewFolder();
            string opened = Path.Combine(dir, "opened.txt");
            string buyNow = Path.Combine(dir, "buy-now");
            // The address opens as the code opens it (Process.Start); a script stands in for the
            // page, so what was opened can be read back.
            File.WriteAllText(buyNow, "#!/bin/sh\necho \"$0\" >> '" + opened + "'\n");
            // The script can only be started once it is executable; WaitForExit makes sure chmod
            // has finished before the address is used.
            Process.Start("chmod", "+x '" + buyNow + "'").WaitForExit();
            // BuyNowURL is static and shared by every test, so its value is kept here and put back
            // in finally.
            string saved = cGlobalSettings.BuyNowURL;
            cGlobalSettings.BuyNowURL = buyNow;
            DAPForm form = StartForm();
            try
            {
                Ui.Run(() => form.BeginInvoke((Action)form.UpgToProBtn.PerformClick));
                ActivateLicenseKey dialog = WaitForForm<ActivateLicenseKey>();
                // The Upgrade click must both show the key dialog and start the purchase address
                // once.
                Assert.True(WaitForLines(opened, 1));
                Ui.Run(() => form.Progress_Close(dialog));
                Assert.True(Ui.WaitFor(() => !dialog.Visible, 5000));

                frmExitScreenNew exit = OpenExitScreen(form);
                Ui.Run(() => exit.BeginInvoke((Action)Field<cMultiResButton>(exit, "btnPurchase").PerformClick));
                // The filter skips the first dialog in case it is still listed in
                // Application.OpenForms, so the one found is the dialog Purchase opened.
                ActivateLicenseKey second = WaitForForm<ActivateLicenseKey>(f => f != dialog);
                Assert.True(WaitForLines(opened, 2));
                // Two identical lines: Upgrade and the exit screen's Purchase each started the
                // same BuyNowURL once, with no other address opened.
                Assert.Equal(new[] { buyNow, buyNow }, File.ReadAllLines(opened));
                Ui.Run(() =>
                {
                    // Purchase must have hidden the exit screen while the key dialog is up.
                    Assert.False(exit.Visible);
                    form.Progress_Close(second);
                });
                Assert.True(Ui.WaitFor(() => !second.Visible, 5000));
            }
            finally
            {
                cGlobalSettings.BuyNowURL = saved;
                CloseForm(form);
            }
        }

        [Fact]
        public void Licence_recheck_at_start_and_on_the_timer_changes_nothing_for_the_refused_copy()
        {
            DAPForm form = StartForm();
            // The form's scanWorker field is the worker watched for the licence recheck; each wait
            // below requires it idle again.
            BackgroundWorker check = Field<BackgroundWorker>(form, "scanWorker");
            try
            {
                // The start ran the check once; the stand-in refused it (result 0), so the timer
                // is set to try again.
                Assert.True(Ui.WaitFor(() => form.RefreshTimer.Enabled && !check.IsBusy, 10000));
                // The timer is switched off so that seeing it enabled again can only come from the
                // check started by hand below.
                Ui.Run(() => form.RefreshTimer.Enabled = false);

                // Runs the timer's elapsed handler by reflection with null event arguments, as a
                // single tick would.
                Invoke(form, "OnUpdateTimerElapsed", form.RefreshTimer, null);
                // Enabled again with the worker idle means the second refusal also left the timer
                // set to retry.
                Assert.True(Ui.WaitFor(() => form.RefreshTimer.Enabled && !check.IsBusy, 10000));
                Ui.Run(() =>
                {
                    // The refused check must leave the static registration state and the gated
                    // buttons exactly as start-up set them.
                    Assert.False(cGlobalSettings.cRegDetails.IsRegistered);
                    Assert.True(cGlobalSettings.cRegDetails.IsExpired);
                    Assert.True(OwnVisible(form.UpgToProBtn));
                    Assert.False(OwnVisible(form.mapdriveBtn));
                });
            }
            finally
            {
                // The timer is stopped before closing so no tick runs against a closing form.
                Ui.Run(() => form.RefreshTimer.Enabled = false);
                CloseForm(form);
            }
        }

        [Fact]
        public void OnKeyExpired_from_the_check_thread_marks_the_copy_expired_and_hides_the_gated_features()
        {
            DAPForm form = StartForm();
            try
            {
                // The window as it was before the key expired: the gated features on show.
                Ui.Run(() =>
                {
                    // IsExpired is static, so the state before expiry is set up here and the
                    // finally reloads the registration details.
                    cGlobalSettings.cRegDetails.IsExpired = false;
                    form.mapdriveBtn.Visible = true;
                    form.saveAnalysisBtn.Visible = true;
                    form.UpgToProBtn.Visible = false;
                });

                // Task.Run calls OnKeyExpired from a pool thread rather than the UiThread; the
                // call must return within 10 seconds or the test fails.
                Assert.True(Task.Run(() => Program.OnKeyExpired()).Wait(10000));

                Ui.Run(() =>
                {
                    Assert.True(cGlobalSettings.cRegDetails.IsExpired);
                    Assert.False(OwnVisible(form.mapdriveBtn));
                    Assert.False(OwnVisible(form.saveAnalysisBtn));
                    Assert.True(OwnVisible(form.UpgToProBtn));
                });
            }
            finally
            {
                // Reloads the registration details so later tests see the refused state, not the
                // IsExpired value forced above.
                Ui.Run(Program.LoadRegistrationDetails);
                CloseForm(form);
            }
        }

        [Fact]
        public void Closing_an_unregistered_copy_shows_the_exit_screen_whose_close_and_Enter_key_go_back()
        {
            DAPForm form = StartForm();
            try
            {
                // The title bar's close button draws its single image over its own background,
                // with no red fill showing through the image's clear pixels.
                Ui.Run(() =>
                {
                    cMultiResButton close = form.mainBorder.btn_close;
                    using (System.Drawing.Bitmap shot = new System.Drawing.Bitmap(close.Width, close.Height))
                    {
                        close.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, close.Width, close.Height));
                        // Only the centre pixel is sampled, the point the button's image is
                        // expected to cover.
                        Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), shot.GetPixel(close.Width / 2, close.Height / 2).ToArgb());
                    }
                });
                // Clicking the title bar close on the unregistered copy must bring up the exit
                // screen instead of closing the window.
                frmExitScreenNew exit = OpenExitScreen(form);
                // imgClose_Click is called by reflection with a null sender and empty event
                // arguments, as an image click would pass.
                Ui.Run(() => Invoke(exit, "imgClose_Click", null, EventArgs.Empty));
                Assert.True(Ui.WaitFor(() => !exit.Visible, 5000));
                // Closing the exit screen must return to a live main window rather than finishing
                // the close.
                Ui.Run(() => Assert.True(form.Visible && !form.IsDisposed));

                // The first exit screen is passed so the wait accepts only a new one, even if the
                // closed one is still listed.
                frmExitScreenNew again = OpenExitScreen(form, exit);
                Ui.Run(() => again.BeginInvoke((Action)Field<cMultiResButton>(again, "btnEnterKey").PerformClick));
                ActivateLicenseKey dialog = WaitForForm<ActivateLicenseKey>();
                Ui.Run(() =>
                {
                    // Enter Key must hide the exit screen and open the key dialog; closing that
                    // dialog must also leave the main window open.
                    Assert.False(again.Visible);
                    form.Progress_Close(dialog);
                });
                Assert.True(Ui.WaitFor(() => !dialog.Visible, 5000));
                Ui.Run(() => Assert.True(form.Visible && !form.IsDisposed));
            }
            finally
            {
                CloseForm(form);
            }
        }

        [Fact]
        public void Closing_is_refused_with_a_warning_while_results_are_blocked()
        {
            DAPForm form = StartForm();
            try
            {
                // bBlockResults is a static flag, set outside Ui.Run and cleared in finally so it
                // cannot leak into other tests.
                cGlobalSettings.bBlockResults = true;
                ToolStripMenuItem trayExit = Field<ToolStripMenuItem>(form, "trayExitItem");
                // The tray menu's Exit item is queued with BeginInvoke so the warning box it
                // raises can be taken and closed by TakeMessageBox.
                Ui.Run(() => form.BeginInvoke((Action)trayExit.PerformClick));
                Assert.Equal(cResourceManager.LoadString("warningMsgPromo"), TakeMessageBox());
                // Waiting two seconds and expecting false: after the warning the window must stay
                // visible and undisposed.
                Assert.False(Ui.WaitFor(() => form.IsDisposed || !form.Visible, 2000));
            }
            finally
            {
                cGlobalSettings.bBlockResults = false;
                CloseForm(form);
            }
        }

        [Fact]
        public void Title_bar_Help_opens_the_help_menu_and_each_item_reaches_its_handler()
        {
            DAPForm form = StartForm();
            try
            {
                // The help menu is held in the form's field named trayContextMenu; the title bar's
                // Help link is what shows it.
                ContextMenuStrip menu = Field<ContextMenuStrip>(form, "trayContextMenu");
                // The link's protected OnClick is invoked by reflection to raise its Click as a
                // real click would.
                Ui.Run(() => Invoke(form.mainBorder.lnkLblHelp, "OnClick", EventArgs.Empty));
                Ui.Run(() =>
                {
                    Assert.True(menu.Visible);
                    // The items must come in this order, each carrying its help item in a
                    // cHelpMenuItem Tag, which Click also relies on to find an item.
                    Assert.Equal(new[] { HelpItem.UserManual, HelpItem.HelpFile, HelpItem.Register, HelpItem.UpdateDialog, HelpItem.AboutDialog },
                                 menu.Items.OfType<ToolStripMenuItem>().Select(i => ((DAPForm.cHelpMenuItem)i.Tag).eHelpMenuItem).ToArray());
                    menu.Close();
                });

                // User manual and help file start a program and the .chm, neither of which is
                // here: the handler logs the failure to start.
                string log = cGlobalSettings.oLogger.LogFile;
                // Only log text written after this offset is searched, so failures logged by
                // earlier tests are not counted; a missing log counts as length 0.
                long before = File.Exists(log) ? new FileInfo(log).Length : 0;
                Click(form, menu, HelpItem.UserManual);
                Click(form, menu, HelpItem.HelpFile);
                // Win32Exception(2) gives the platform's file-not-found message, the error
                // expected when starting a program or file that does not exist.
                string failure = "Error in " + form.Name + ": " + new Win32Exception(2).Message;
                // Exactly two matching lines must be added: one for the user manual and one for
                // the help file.
                Assert.Equal(2, NewLogText(log, before).Split('\n').Count(l => l.TrimEnd().EndsWith(failure)));

                Click(form, menu, HelpItem.Register);
                ActivateLicenseKey dialog = WaitForForm<ActivateLicenseKey>();
                Ui.Run(() => form.Progress_Close(dialog));
                Assert.True(Ui.WaitFor(() => !dialog.Visible, 5000));

                // folderWorker is the worker the update check is expected to run on.
                BackgroundWorker updateCheck = Field<BackgroundWorker>(form, "folderWorker");
                Ui.Run(() =>
                {
                    // Click runs here inside Ui.Run, so it sees the UiThread id and invokes
                    // OnItemClicked directly; IsBusy is then read within the same call, before the
                    // worker could finish.
                    Click(form, menu, HelpItem.UpdateDialog);
                    Assert.True(updateCheck.IsBusy);
                });
                // WaitForWorker also closes any message box the update check shows.
                WaitForWorker(updateCheck);

                // The About click is queued with BeginInvoke so this call returns while About is
                // open and the box can be found by WaitForForm.
                Ui.Run(() => form.BeginInvoke((Action)(() => Click(form, menu, HelpItem.AboutDialog))));
                AboutDAP about = WaitForForm<AboutDAP>();
                Ui.Run(() =>
                {
                    // The version label must end with the version string the settings report.
                    Assert.EndsWith(cGlobalSettings.GetApplicationVersion(), Field<Label>(about, "lblVersion").Text);
                    form.Progress_Close(about);
                });
                Assert.True(Ui.WaitFor(() => !about.Visible, 5000));
            }
            finally
            {
                CloseForm(form);
            }
        }

        [Fact]
        public void About_links_open_the_addresses_in_cGlobalSettings()
        {
            string dir = NewFolder();
            string opened = Path.Combine(dir, "opened.txt");
            string eula = Path.Combine(dir, "eula");
            File.WriteAllText(eula, "#!/bin/sh\necho \"$0\" >> '" + opened + "'\n");
            // The EULA script must be executable before the link can start it.
            Process.Start("chmod", "+x '" + eula + "'").WaitForExit();
            // sEULALink is static, so its value is kept here and restored in finally.
            string saved = cGlobalSettings.sEULALink;
            cGlobalSettings.sEULALink = eula;
            DAPForm form = StartForm();
            try
            {
                Ui.Run(() => form.BeginInvoke((Action)(() => form.ofrmHelp_oOpenForm_CloseMe_Event(HelpItem.AboutDialog))));
                AboutDAP about = WaitForForm<AboutDAP>();
                Ui.Run(() =>
                {
                    LinkLabel link = Field<LinkLabel>(about, "lnkEula");
                    // OnLinkClicked is invoked with the label's first link, raising LinkClicked as
                    // a click on that link would.
                    Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                });
                Assert.True(WaitForLines(opened, 1));
                // Exactly one line, the script's own path: the EULA link started the address in
                // sEULALink and nothing else.
                Assert.Equal(new[] { eula }, File.ReadAllLines(opened));
                Ui.Run(() => form.Progress_Close(about));
                Assert.True(Ui.WaitFor(() => !about.Visible, 5000));
            }
            finally
            {
                cGlobalSettings.sEULALink = saved;
                CloseForm(form);
            }
        }

        // ---- Helpers ----

        /// <summary>The main window as Program.Main starts it with a folder, once its start-up workers are done.</summary>
        private static DAPForm StartForm()
        {
            // Each form scans its own new folder holding one subfolder with a 3-byte file, so the
            // tree gets nodes and the scan ends quickly.
            string dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "sub", "a.txt"), "abc");
            DAPForm form = Ui.Run(() => new DAPForm(dir));
            // Ready once the static bScanComplete flag is set and the tree has a node; the
            // start-up workers are then waited on as well.
            Assert.True(Ui.WaitFor(() => cGlobalSettings.bScanComplete && form.treeView1.Nodes.Count > 0));
            WaitForWorker(Field<BackgroundWorker>(form, "scanWorker"));
            WaitForWorker(Field<BackgroundWorker>(form, "folderWorker"));
            return form;
        }

        /// <summary>Waits for a worker to finish, dismissing any message box it opens (the update check's).</summary>
        private static void WaitForWorker(BackgroundWorker worker)
        {
            Assert.True(Ui.WaitFor(() =>
            {
                // ToList copies the matching forms first, since closing one changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(IsMessageBox).ToList())
                {
                    box.Close();
                }
                return !worker.IsBusy;
            }));
        }

        private static void CloseForm(DAPForm form)
        {
            Ui.Run(() =>
            {
                // A form the test already disposed is not closed again.
                if (!form.IsDisposed) form.Close();
            });
            // The wait's result is not asserted, so cleanup does not fail a test when the form
            // stays up after the close.
            Ui.WaitFor(() => form.IsDisposed || !form.Visible, 10000);
        }

        private static frmExitScreenNew OpenExitScreen(DAPForm form, frmExitScreenNew previous = null)
        {
            // The click is queued with BeginInvoke so this call returns before the exit screen is
            // handled; WaitForForm then finds the screen.
            Ui.Run(() => form.BeginInvoke((Action)form.mainBorder.btn_close.PerformClick));
            return WaitForForm<frmExitScreenNew>(f => f != previous);
        }

        /// <summary>A help menu item clicked as the menu does it (ItemClicked).</summary>
        private static void Click(DAPForm form, ContextMenuStrip menu, HelpItem which)
        {
            // First throws if no item carries the given help item in its Tag.
            ToolStripItem item = menu.Items.OfType<ToolStripMenuItem>().First(i => ((DAPForm.cHelpMenuItem)i.Tag).eHelpMenuItem == which);
            // When already inside Ui.Run (the current thread is UiThread) the handler is invoked
            // directly; from any other thread the call is wrapped in Ui.Run.
            if (Thread.CurrentThread.ManagedThreadId == UiThread)
                Invoke(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(item));
            else
                Ui.Run(() => Invoke(menu, "OnItemClicked", new ToolStripItemClickedEventArgs(item)));
        }

        private static T WaitForForm<T>(Func<T, bool> which = null) where T : Form
        {
            T found = null;
            // Only a visible form of type T that passes the optional filter counts; the assignment
            // inside the condition keeps the match so it can be returned, and the assert message
            // names the type that never appeared.
            Assert.True(Ui.WaitFor(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)))) != null, 10000), typeof(T).Name + " did not open");
            return found;
        }

        private static bool IsMessageBox(Form form)
        {
            // Message boxes are recognised by the runtime type name MessageBoxForm rather than by
            // a type reference.
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>Waits for a message box, closes it and returns its text.</summary>
        private static string TakeMessageBox()
        {
            Form box = null;
            Assert.True(Ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(IsMessageBox)) != null, 10000), "no message box");
            return Ui.Run(() =>
            {
                // The text is read from the box's private msgbox_text field before the box is
                // closed.
                string text = Field<string>(box, "msgbox_text");
                box.Close();
                return text;
            });
        }

        private static bool WaitForLines(string file, int count)
        {
            // True once the file exists with at least count lines; the file is read again on every
            // check.
            return Ui.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length >= count, 10000);
        }

        private static string NewLogText(string log, long from)
        {
            // FileShare.ReadWrite lets the log be read while the logger may still hold it open for
            // writing.
            using (FileStream stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Starting at the length recorded earlier returns only the text appended since
                // then.
                stream.Seek(from, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        private static string NewFolder()
        {
            // A dashless GUID under a shared licence-tests folder gives each call a directory of
            // its own.
            string dir = Path.Combine(Path.GetTempPath(), "licence-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The control's own Visible setting (Visible also asks its parents).</summary>
        private static bool OwnVisible(Control control)
        {
            // is_visible is read through Field, which finds it on whichever base type declares it.
            return Field<bool>(control, "is_visible");
        }

        private static T Field<T>(object target, string name)
        {
            // Walks from the runtime type up through each base type, asking each only for its own
            // fields; the first match, nearest the runtime type, wins.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, AnyMember | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(target);
            }
            // No type in the chain declares the name, so the test fails with MissingFieldException
            // naming the runtime type.
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                // Matches on name and parameter count only, so the first method with that many
                // parameters in the nearest type is taken; an argument of the wrong type then
                // fails inside method.Invoke.
                MethodInfo method = type.GetMethods(AnyMember | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }
    }
}
