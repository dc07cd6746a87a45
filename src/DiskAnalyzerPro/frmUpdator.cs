/*
 * Shows the progress of an update check and download, driven by a cUpdator instance. The
 * constructor subscribes to that object's events, and those events come back through the two
 * DisplayStatus overloads, which set the label and progress bar. The load handler starts a marquee
 * bar and queues StartUpdater on a thread-pool thread. StartUpdater calls CheckForUpdate and then
 * either starts the download or writes a status line to the subheading. When the finished event
 * arrives, the form shows its message in a warning box and closes. Abort only sets oUpdator.Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace DiskAnalyzerPro
{
    public partial class frmUpdator : Form
    {

        #region Variable Declaration

        private cUpdator oUpdator;

        #endregion

        #region Constructor

        public frmUpdator()
        {
            // oUpdator is created first and subscribed to in this constructor, before Load queues
            // StartUpdater, so no event raised during the check is missed.
            oUpdator = new cUpdator();
            InitializeComponent();
            // LoadStrings and setFonts must follow InitializeComponent, because setFonts assigns
            // to controls that only exist once it has run.
            LoadStrings();
            setFonts();

            oUpdator.oShowUpdateInitializedEvent += new cUpdator.delUpdateInitalized(oShowUpdateInitializedEvent);
            oUpdator.oShowUpdateFinishedEvent += new cUpdator.delUpdateFinished(oShowUpdateFinishedEvent);
            oUpdator.oShowUpdateProgress += new cUpdator.delUpdateProgress(oShowUpdateProgress);
            // Total progress is wired to the same handler as per-item progress, so both drive the
            // one bar and label.
            oUpdator.oShowUpdateTotalProgress += new cUpdator.delUpdateTotalProgress(oShowUpdateProgress);
            oUpdator.oShowUpdateTotalInitializedEvent += new cUpdator.delUpdateTotalInitialized(oShowUpdateTotalInitializedEvent);
            
        }
        #endregion

        #region Set Fonts

        public void setFonts()
        {
            try
            {
                lblSubHeading.Font = cGlobalSettings.AppFontNormalRegular;
                lblProgress.Font = cGlobalSettings.AppFontNormalRegular;
                btnAbort.Font = cGlobalSettings.AppFontNormalRegular;
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.cUpdator.setFonts()", ex, false);
            }

        }
        #endregion

        #region load language strings

        public void LoadStrings()
        {
            this.Text = cResourceManager.LoadString("Updator.Text");
        }

        #endregion Load Language Strings

        #region Update Events

        // Total Process
        private void oShowUpdateTotalInitializedEvent(cProgressArgs oProgress, bool IsRoot)
        {
            // IsRoot is not read; the total progress is shown through the same overload as item
            // progress.
            DisplayStatus(oProgress);
        }

        // Current Process
        private void oShowUpdateProgress(cProgressArgs oProgress)
        {
            DisplayStatus(oProgress);
        }

        /// <summary>
        /// function to call after update is finished
        /// </summary>
        private void oShowUpdateFinishedEvent(string oFinishedMessage, bool bRequiresPatcher, bool bIsLanguageUpdate)
        {
            // The flag is fixed at true, so every finish runs all three steps in turn: the status
            // text, then a warning box owned by this form, then Close.
            bool IsMandatoryUpdateAvailable = true;

            // If we can't show any message, just Close the update window
            if (IsMandatoryUpdateAvailable)
                DisplayStatus(oFinishedMessage);
            if (IsMandatoryUpdateAvailable)
            {
                this.UIThread(delegate
                {
                    MessageBox.Show(this, oFinishedMessage, cGlobalSettings.GetProductNameFromDesc(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                });
            }
            this.UIThread(delegate
            {
                this.Close();
            });
        }

        // First update follows a distinct approach
        private void oShowUpdateInitializedEvent(string sMessage, bool Begin)
        {
            // Load left the bar in Marquee style, which ignores Value. Switching to Continuous
            // with Maximum 100 lets numeric progress show.
            pbTotalStatus.UIThread(delegate
            {
                pbTotalStatus.Style = ProgressBarStyle.Continuous;
                pbTotalStatus.Maximum = 100;
            });

            DisplayStatus(cResourceManager.LoadString("Updator.StatusChecking"));
        }

        #region Display Status

        // Display Status in the Status screen and the File Progress Box.

        public void DisplayStatus(string sMessage)
        {
            this.lblProgress.UIThread(delegate { this.lblProgress.Text = sMessage; });
            // DoEvents lets pending paint messages run so the new text appears before the work
            // continues.
            Application.DoEvents();
        }

        // Update the progress bar
        public void DisplayStatus(cProgressArgs oProgress)
        {
            pbTotalStatus.UIThread(delegate
            {
                // Maximum is set before Value because Value must stay within 0..Maximum. For
                // example, with the old Maximum of 100 and a report of Progress 120 out of 200,
                // setting Value first would throw ArgumentOutOfRangeException. A Progress above
                // MaxCount still throws.
                pbTotalStatus.Maximum = oProgress.MaxCount;
                pbTotalStatus.Value = oProgress.Progress;
                // Each progress report waits 300 ms inside this delegate.
                Thread.Sleep(300);
            });

            // Update message.
            this.lblProgress.UIThread(delegate { this.lblProgress.Text = oProgress.CustomMessage; });
            Application.DoEvents();
        }
        #endregion

        #endregion

        /// <summary>
        /// Called only from the pool thread queued in Load. Any exception is logged and swallowed,
        /// because an unhandled exception on a pool thread would end the process.
        /// </summary>
        public void StartUpdater()
        {
            try
            {

                // Runs on the pool thread. The label writes in the cases below are marshalled
                // through UIThread.
                cEnums.eUpdateStatus oUpdateStatus = oUpdator.CheckForUpdate();

                switch (oUpdateStatus)
                {
                    // Only these two statuses start a download. The finish and close then come
                    // through oShowUpdateFinishedEvent, not from this method.
                    case cEnums.eUpdateStatus.NewAppUpdateAvailable:
                    case cEnums.eUpdateStatus.NewAppUpdateAvailableMandatory:
                        // Start downloading the updates
                        oUpdator.StartDownloadUpdates();
                        break;
                    case cEnums.eUpdateStatus.UptoDate:
                        // When the application is up to date: the text the main window shows for it
                        lblSubHeading.UIThread(delegate { lblSubHeading.Text = cResourceManager.LoadString("RESEARCHING_ARTICLES_ONLINE"); });
                        break;
                    case cEnums.eUpdateStatus.ConnectionError:
                        // When the connection could not be established: the main window's text for it
                        lblSubHeading.UIThread(delegate { lblSubHeading.Text = cResourceManager.LoadString("QUARANTINING_FILE"); });
                        break;
                    case cEnums.eUpdateStatus.NewAppUpDateOpenBrowser:
                    case cEnums.eUpdateStatus.NewAppUpDateOpenBrowserMandatory:
                        // When the update has to be fetched through the browser
                        lblSubHeading.UIThread(delegate { lblSubHeading.Text = cResourceManager.LoadString("Updator.StatusUpdatesAvailable"); });
                        break;
                    // Nothing in this switch closes the form; the other statuses only change the
                    // subheading, or leave it as it is.
                    default:
                        break;
                }   // End Switch

            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.frmUpdator.StartUpdater()", ex, false);
            }
        }


        #region Form Closing and Load events.

        private void btnClose_Click(object sender, EventArgs e)
        {
            oUpdator.Stop = true;
            this.UIThread(delegate { Close(); });
        }

        /// <summary>
        /// Disabling the button keeps a second click from repeating the request. Abort leaves the
        /// form open.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            btnAbort.UIThread(delegate { btnAbort.Enabled = false; });
            oUpdator.Stop = true;
        }

        private void frmUpdator_Load(object sender, EventArgs e)
        {
            try
            {
                lblProgress.Text = cResourceManager.LoadString("Updator.StatusChecking");
                btnAbort.Text = cResourceManager.LoadString("Generic.Abort");

                // Marquee shows activity while the size of the work is still unknown;
                // oShowUpdateInitializedEvent later switches the bar to Continuous.
                pbTotalStatus.Style = ProgressBarStyle.Marquee;
                pbTotalStatus.Maximum = 100;
                pbTotalStatus.Value = 0;
                // The form paints its initial text and marquee before the check is queued onto a
                // pool thread, so the UI thread stays free while it runs.
                Application.DoEvents();

                // Separate thread to start the update checket
                ThreadPool.QueueUserWorkItem(delegate { StartUpdater(); });
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.frmUpdator.StartUpdater()", ex, false);
            }
        }
        #endregion
    }
}
