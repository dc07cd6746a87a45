/*
 * Shows one utility product as a card: its name, title, an image decoded from base64, three
 * key-feature lines, and a button that either launches the installed program or downloads and runs
 * its setup. The constructor copies a details object into the public n-prefixed fields, and the
 * click and link handlers read them later. When the product isn't installed, a button click starts
 * backgroundDownloadWorker. DoWork streams the file through DownloadFile into the common app-data
 * folder, moving pProgressbar as it goes, then runs the setup, waits for it to exit and deletes
 * it. RunWorkerCompleted then restores the button and asks the parent ucUtilityKit to refresh.
 * cGlobalSettings.UtilitiesKitDownloadEnabled is set true while a download runs and false when it
 * ends or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.IO;
using System.Diagnostics;

using DiskAnalyzerPro;

namespace ASP.UserControls
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ucProducts : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only read by btnInstallm_Click, for its Windows XP check.
        /// </summary>
        cUtils objUtils = new cUtils();
        #region declarations

        /// <summary>
        /// Set from the details object in the constructor. DoWork also sets it true after a
        /// successful download, so the next click on the button takes the launch branch instead of
        /// downloading again.
        /// </summary>
        public bool nIsInstalled = false;
        public string nCompletePath = string.Empty;
        public string nArgument = string.Empty;
        public string nDownloadURL = string.Empty;
        public string nEULAurl = string.Empty;
        public string nPrivacyPolicy = string.Empty;
        public string nProductName = string.Empty;


        #endregion
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker backgroundDownloadWorker;
        public CustomPanel customPanel1;
        public System.Windows.Forms.Label lblTitle;
        public CustomPbar.ucPbar pProgressbar;
        public System.Windows.Forms.Label lblKeybenefits;
        public System.Windows.Forms.PictureBox imgProduct;
        public System.Windows.Forms.cButton cBtnInstall;
        public System.Windows.Forms.Panel pnlKeybenifit;
        public System.Windows.Forms.Panel pnlPrivacyPolicy;
        public System.Windows.Forms.LinkLabel lnkPrivacy;
        public System.Windows.Forms.Label lbland;
        public System.Windows.Forms.Label lblPrivacyPolicy;
        public System.Windows.Forms.Label lblname;
        public System.Windows.Forms.Label lblKeyBenifits1;
        public System.Windows.Forms.Label lblKeyBenifits3;
        public System.Windows.Forms.Label lblKeyBenifits2;
        public System.Windows.Forms.LinkLabel linkEULA;
        public System.Windows.Forms.PictureBox pictureBox1;
        public System.Windows.Forms.PictureBox pictureBox3;
        public System.Windows.Forms.PictureBox pictureBox2;



        /// <summary>
        /// Every label text and font that the layout below measures is set before measuring,
        /// because TextRenderer.MeasureText uses the text and font current at that moment.
        /// </summary>
        public ucProducts(cUtilitiesDetails oUtilitiesDetails)
        {
            InitializeComponent();
            lblPrivacyPolicy.Text = cResourceManager.LoadString("iDiskeeper043");
            lbland.Text = cResourceManager.LoadString("iDiskeeper046");
            linkEULA.Text = cResourceManager.LoadString("iDiskeeper067");
            lnkPrivacy.Text = cResourceManager.LoadString("iDiskeeper068");
            // Runs before the agreement line is measured, so the widths come from the high-DPI
            // fonts.
            if (Program.scaleToHighDPI)
            {
                setFonts();
            }
            if (oUtilitiesDetails.IsInstalled == false)
            {
                // Places the agreement pieces in a row, each starting where the previous one ends
                // minus 3 * dpiX. With the text at X=2, a width of 137 and dpiX=1, the EULA link
                // goes to 137+2-3=136; if that link is 33 wide, "and" goes to 136+33-3=166.
                lblPrivacyPolicy.Width = TextRenderer.MeasureText(lblPrivacyPolicy.Text, lblPrivacyPolicy.Font).Width;
                int x = lblPrivacyPolicy.Width + lblPrivacyPolicy.Location.X - (3 * cGlobalSettings.dpiX);
                int y = lblPrivacyPolicy.Location.Y;
                linkEULA.Location = new Point(x, y);
                linkEULA.Width = TextRenderer.MeasureText(linkEULA.Text, linkEULA.Font).Width;
                x = x + linkEULA.Width - (3 * cGlobalSettings.dpiX);
                lbland.Location = new Point(x, y);
                lbland.Width = TextRenderer.MeasureText(lbland.Text, lbland.Font).Width;
                x = x + lbland.Width - (3 * cGlobalSettings.dpiX);
                lnkPrivacy.Location = new Point(x, y);
                cBtnInstall.BackColor = Color.FromArgb(65, 135, 21);
            }
            else
            {
                // An installed product has nothing to accept, so the whole agreement line is
                // hidden and the button gets a different colour.
                lblPrivacyPolicy.Visible = false;
                linkEULA.Visible = false;
                lbland.Visible = false;
                lnkPrivacy.Visible = false;
                cBtnInstall.BackColor = Color.FromArgb(17, 155, 227);
            }

            // One Font object serves every button state. Clearing the local reference afterwards
            // doesn't affect the button, which still holds the object.
            Font disabledfont = new Font("Arial",11);
            cBtnInstall.Font = disabledfont;
            cBtnInstall.NormalFont = disabledfont;
            cBtnInstall.HoverFont = disabledfont;
            cBtnInstall.DisabledFont = disabledfont;

            cBtnInstall.DisabledForeColor = Color.White;
            disabledfont = null;
            

            lblname.Text = oUtilitiesDetails.ProductName;
            lblTitle.Text = oUtilitiesDetails.ProductTitle;
            // With no base64 string, the picture box keeps the empty image set in
            // InitializeComponent.
            if (!string.IsNullOrEmpty(oUtilitiesDetails.Base64String))
            {
                imgProduct.Image = LoadImage(oUtilitiesDetails.Base64String);
            }
            nProductName = oUtilitiesDetails.ProductName;
            cBtnInstall.Text = oUtilitiesDetails.ButtonText;
            nIsInstalled = oUtilitiesDetails.IsInstalled;
            nCompletePath = oUtilitiesDetails.CompletePath;
            nDownloadURL = oUtilitiesDetails.DownloadURL;
            nArgument = oUtilitiesDetails.Scanparams;
            lblKeyBenifits1.Text = oUtilitiesDetails.KeyFeaturestr1;
            lblKeyBenifits2.Text = oUtilitiesDetails.KeyFeaturestr2;
            lblKeyBenifits3.Text = oUtilitiesDetails.KeyFeaturestr3;

            // This runs after setFonts, so for any language other than ja-JP it replaces the
            // high-DPI key-feature fonts with Arial 9 bold.
            if (cGlobalSettings.oScanSettings.LanguageCode != "ja-JP")
            {
                Font font = new Font("Arial", 9.0F, System.Drawing.FontStyle.Bold);
                lblKeyBenifits1.Font = font;
                lblKeyBenifits2.Font = font;
                lblKeyBenifits3.Font = font;
            }

            nEULAurl = oUtilitiesDetails.EULA;
            nPrivacyPolicy = oUtilitiesDetails.PrivacyPolicy;
            lblKeybenefits.Text = (cResourceManager.LoadString("iDiskeeper022"));
        }
        /// <summary>
        /// Applies the shared application fonts to the labels. The constructor calls this only when
        /// Program.scaleToHighDPI is set.
        /// </summary>
        public void setFonts()
        {
            this.lblKeybenefits.Font = cGlobalSettings.AppFontBigBold;
            this.lblKeyBenifits1.Font = cGlobalSettings.AppFontBigRegular;
            this.lblKeyBenifits2.Font = cGlobalSettings.AppFontBigRegular;
            this.lblKeyBenifits3.Font = cGlobalSettings.AppFontBigRegular;
            this.lblPrivacyPolicy.Font = cGlobalSettings.AppFontSmallRegular;
            this.lbland.Font = cGlobalSettings.AppFontSmallRegular;
            this.lnkPrivacy.Font = cGlobalSettings.AppFontSmallRegular;
            this.linkEULA.Font = cGlobalSettings.AppFontSmallRegular;
            this.lblTitle.Font = cGlobalSettings.AppFontBigRegular;
        }
        //flag to disable ui controls for UtilitiesKit install
        public void disablecontrols(bool isdisable) 
        {
            // Each change goes through UIThread, so this can be called from a non-UI thread; the
            // three controls are switched one after another, not as a unit.
            if (isdisable)
            {
                cBtnInstall.UIThread(delegate { cBtnInstall.Enabled = false; });
                linkEULA.UIThread(delegate { linkEULA.Enabled = false; });
                lnkPrivacy.UIThread(delegate { lnkPrivacy.Enabled = false; });
            }
            else
            {
                cBtnInstall.UIThread(delegate { cBtnInstall.Enabled = true; });
                linkEULA.UIThread(delegate { linkEULA.Enabled = true; });
                lnkPrivacy.UIThread(delegate { lnkPrivacy.Enabled = true; });
            }
        }

        /// <summary>
        /// Runs on the worker thread and blocks it for the whole download and install.
        /// </summary>
        private void backgroundDownloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int bytesTransferred;

                cGlobalSettings.UtilitiesKitDownloadEnabled = true;
                bytesTransferred = 0;
                //Try to download the product
                


                string sSetupFolder = cGlobalSettings.getCommonAppDataApplicationPath();
                // The local file takes the last path segment of the URL, so a URL ending in
                // /setup.exe gives setup.exe in the common app-data folder.
                string sSetupFile = Path.Combine(sSetupFolder, Path.GetFileName(nDownloadURL));

                // bytesTransferred starts at 0 and is passed by ref, so DownloadFile's progress
                // percentage counts from the start of the file.
                cEnums.eDownloadStatus eDL = DownloadFile(nDownloadURL, sSetupFile, ref bytesTransferred, "");
                // On failure the flag is cleared and the method returns before the cleanup below.
                // RunWorkerCompleted still runs afterwards.
                if (eDL == cEnums.eDownloadStatus.DownloadError)
                {
                    // There was a problem downloading, so exit

                    MessageBox.Show(this,
                                           cResourceManager.LoadString("iDiskeeper021"),
                                           cGlobalSettings.GetProductNameFromDesc(),
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Hand);

                    cGlobalSettings.UtilitiesKitDownloadEnabled = false;
                    return;
                }


                //Successfully downloaded the product
                if (eDL == cEnums.eDownloadStatus.DownloadSucessFull)
                {
                    // Set as soon as the download succeeds, before the setup runs or even if it
                    // can't start.
                    this.nIsInstalled = true;
                    //No download error - so now run or install it
                    if ((File.Exists(sSetupFile)))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.CreateNoWindow = false;
                        // With UseShellExecute false the file is started directly as an
                        // executable. The single-space Arguments passes no installer switches.
                        startInfo.UseShellExecute = false;
                        startInfo.FileName = sSetupFile;
                        // do not run  silent install from our application as we are not sure about the installer switches
                        startInfo.Arguments = " ";

                        try
                        {
                            using (System.Diagnostics.Process exeProcess = System.Diagnostics.Process.Start(startInfo))
                            {
                                // Waiting here keeps the worker busy until the installer closes,
                                // so RunWorkerCompleted and the parent refresh happen only after
                                // that.
                                exeProcess.WaitForExit();

                            }
                        }
                        catch (Exception Ex)
                        {
                            cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.cfrmUtilitiesKit:backgroundDownloadWorker_DoWork" , Ex , false);
                        }

                    }
                }
                // Remove the file we downloaded.
                if (File.Exists(sSetupFile))
                {
                    // The setup file is removed whether or not it was run.
                    try
                    {                        
                        File.Delete(sSetupFile);                        
                    }
                    catch
                    {
                        File.Delete(sSetupFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error is logged and the flag cleared; RunWorkerCompleted clears
                // it again anyway.
                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.cfrmUtilitiesKit:backgroundDownloadWorker_DoWork", ex, false);
                cGlobalSettings.UtilitiesKitDownloadEnabled = false;
            }

        }

        /// <summary>
        /// Runs after DoWork ends, including its early return on a download error.
        /// </summary>
        private void backgroundDownloadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                cGlobalSettings.UtilitiesKitDownloadEnabled = false;

                // The progress bar and button share one location, so hiding one and showing the
                // other swaps them in place.
                pProgressbar.UIThread(delegate { pProgressbar.Visible = false; });
                cBtnInstall.UIThread(delegate { cBtnInstall.Visible = true; cBtnInstall.Text = cResourceManager.LoadString("iDiskeeper063"); });
                (this.Parent as ucUtilityKit).RefreshDetails(true);
                (this.Parent as ucUtilityKit).InitControl();
            }
            catch (Exception ex)
            {
                // If the parent isn't a ucUtilityKit, the as-cast gives null, and the
                // NullReferenceException from the refresh calls lands here and is logged.
                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.cfrmUtilitiesKit.backgroundDownloadWorker_RunWorkerCompleted", ex , false);
            }
        }


        /// <summary>
        /// Streams sDownloadURL into sSetupFile and returns DownloadSucessFull or DownloadError.
        /// BytesCompleted is advanced by each chunk written, and pProgressbar is updated on every
        /// chunk.
        /// </summary>
        private DiskAnalyzerPro.cEnums.eDownloadStatus DownloadFile(string sDownloadURL, string sSetupFile, ref int BytesCompleted, string strMacApp)
        {

            bool bIsServerError = false;
            Stream oFtpResponseStream = null;
            Stream oFile = null;
            System.Net.HttpWebRequest objHttpwebRequest = null;
            HttpWebResponse objHttpWebResponse = null;

            try
            {
                long lFileSize = 0;
                // Delete the file if it still exists. This should exist if BytesCompleted<>0 because the download failed during the previous attempt.           
                if (System.IO.File.Exists(sSetupFile))
                {
                    // Any existing file is deleted and recreated, so each call writes from byte 0.
                    System.IO.File.Delete(sSetupFile);
                }
                // Create the file output stream
                oFile = new System.IO.FileStream(sSetupFile, FileMode.Create, FileAccess.Write, FileShare.None);
                objHttpwebRequest = (HttpWebRequest)HttpWebRequest.Create(sDownloadURL);
                if ((lFileSize > 0))
                {
                    // using below code to download from the same cursor position downloaded before
                    objHttpwebRequest.AddRange((int)lFileSize);
                }
                // Timeout covers getting the response; reading the body is governed by the
                // request's ReadWriteTimeout, which is left at its default.
                objHttpwebRequest.Timeout = 10000; // 10 seconds time out
                objHttpWebResponse = (HttpWebResponse)objHttpwebRequest.GetResponse();
                oFtpResponseStream = objHttpWebResponse.GetResponseStream();
                // Download the file and send it to the file stream
                long Flength = objHttpWebResponse.ContentLength;//calculate the total length of the file
                int ibyteSize = 0;
                byte[] bBuffer;

                double myBytes = 0;
                double iPercentage = 0;
                bBuffer = new byte[16384];
                // Read returns up to 16384 bytes at a time and 0 at the end of the body, which
                // ends the loop.
                while ((ibyteSize = oFtpResponseStream.Read(bBuffer, 0, bBuffer.Length)) > 0)
                {
                    if (myBytes > 0)
                    {
                        // The percentage uses BytesCompleted before this chunk is added, and
                        // myBytes stays 0 during the first pass, so the first chunk reports 0.
                        // With a length of 1,000,000 and 49,152 bytes done, it gives 4.9152,
                        // rounded to 4.9, and Convert.ToInt32 makes 5.
                        iPercentage = Math.Round(BytesCompleted * (100.00 / Flength), 1);
                    }
                    // Called from the worker thread, so the value is marshalled to the bar's
                    // thread through UIThread.
                    pProgressbar.UIThread(() =>
                   {
                       pProgressbar.Value = Convert.ToInt32(iPercentage);

                   });
                    oFile.Write(bBuffer, 0, ibyteSize);
                    myBytes += ibyteSize;

                    BytesCompleted = BytesCompleted + ibyteSize;
                }
            }
            catch (System.Net.WebException ex1)
            {
                // Server responded with an error
                if (ex1.Status == WebExceptionStatus.ProtocolError)
                {
                    // Server responded with an error message like 'not found'
                    bIsServerError = true;
                }
                else
                {
                    return DiskAnalyzerPro.cEnums.eDownloadStatus.DownloadError;
                }
                return DiskAnalyzerPro.cEnums.eDownloadStatus.DownloadError;
            }
            catch (System.Exception)
            {
                // Some other error - return as failed
                return DiskAnalyzerPro.cEnums.eDownloadStatus.DownloadError;
            }
            finally
            {
                // The finally block runs before any return value is delivered. The file stream is
                // closed before the delete below, because the handle opened with FileShare.None
                // would block the delete.
                if (objHttpWebResponse != null)
                    objHttpWebResponse.Close();

                if (oFtpResponseStream != null)
                    oFtpResponseStream.Close();

                if (oFile != null)
                    oFile.Close();

                // In the event of a server error or failed download
                if (bIsServerError && System.IO.File.Exists(sSetupFile))
                    System.IO.File.Delete(sSetupFile);

            }

            // Reached only when the read loop ends normally.
            return DiskAnalyzerPro.cEnums.eDownloadStatus.DownloadSucessFull;
        }
        /// <summary>
        /// For an installed product it starts nCompletePath with nArgument. One particular file
        /// name is instead started through the shell with the runas verb, which asks Windows for
        /// elevation.
        /// </summary>
        private void btnInstall_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this.nIsInstalled == true)
                {
                    if (!string.IsNullOrEmpty(nCompletePath))
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.CreateNoWindow = false;
                        startInfo.UseShellExecute = false;
                        startInfo.FileName = nCompletePath;
                        startInfo.Arguments = nArgument;

                        string productname = Path.GetFileNameWithoutExtension(nCompletePath);
                        if (productname == "DNGrafics")
                        {
                            startInfo.UseShellExecute = true;
                            startInfo.Verb = "runas";
                        }
                        Process.Start(startInfo);

                        try
                        {
                            Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Run on { productname } in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
                        }
                        catch
                        {
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(nEULAurl))
                {
                    // Cuts the EULA URL at its last '/', so "a/b/c" opens "a/b". With no '/'
                    // Substring throws, and the outer catch logs it.
                    string sEULAUrl = nEULAurl.Substring(0, nEULAurl.LastIndexOf("/"));
                    System.Diagnostics.Process.Start(sEULAUrl);

                    //for EULA Link
                    Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Download on {sEULAUrl} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
                    sEULAUrl = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(" DiskAnalyzerPro.cfrmUtilitiesKit.btnInstall_Click" , ex , false);
            }

        }
        /// <summary>
        /// This is the handler InitializeComponent attaches to cBtnInstall's Click. An installed
        /// product is launched; otherwise the download path starts.
        /// </summary>
        private void btnInstallm_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this.nIsInstalled == true)
                {
                    if (!string.IsNullOrEmpty(nCompletePath))
                    {
                        string productname = Path.GetFileNameWithoutExtension(nCompletePath);
                        // as Driver Navigator hangs the UI when started using objUtils.LaunchEXE(, so we have added it here as an exception
                        if (nCompletePath.Contains("DriverNavigator.exe") && !objUtils.IsWindowsXP())
                        {
                            try
                            {
                                Process.Start("DriveDownloader.exe", nCompletePath);
                                Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Run on {productname} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                ProcessStartInfo startInfo = new ProcessStartInfo();
                                startInfo.CreateNoWindow = false;
                                startInfo.UseShellExecute = true;
                                startInfo.FileName = nCompletePath;
                                startInfo.Arguments = nArgument;
                                Process.Start(startInfo);
                                Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Run on {productname} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.oLogger.WriteLogException("DiskAnalyzerPro.cfrmUtilitiesKit.btnInstall_Click" , ex , false);
                            }
                        }
                    }
                }
                else
                {
                    DialogResult dlgResult = DialogResult.OK;
                    // Only a ja-JP setting asks for OK/Cancel confirmation; other languages keep
                    // the OK default. This check reads CurrentLangSettings.NameAbbv rather than
                    // the LanguageCode the constructor uses.
                    if (cGlobalSettings.oScanSettings.CurrentLangSettings.NameAbbv.ToString() == "ja-JP")
                    {
                        dlgResult = MessageBox.Show(this,
                                           string.Format(cResourceManager.LoadString("DownloadConfirmation"), nProductName),
                                           cGlobalSettings.GetProductNameFromDesc(),
                                           MessageBoxButtons.OKCancel,
                                           MessageBoxIcon.Question);
                    }
                    if (dlgResult != DialogResult.OK)
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(nDownloadURL))
                    {
                        // The button is hidden and the bar shown even when the worker is already
                        // busy; in that case the running download simply continues.
                        cBtnInstall.Visible = false;
                        if (!backgroundDownloadWorker.IsBusy)
                        {
                            backgroundDownloadWorker.RunWorkerAsync();
                        }
                        pProgressbar.Visible = true;  
                        try
                        {
                            string _DwnloadUrl = Path.GetFileNameWithoutExtension(nDownloadURL);
                            Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Download on {_DwnloadUrl} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.oLogger.WriteLogException(" DiskAnalyzerPro.cfrmUtilitiesKit.btnInstall_Click" , ex , false);
            }

        }
        /// <summary>
        /// Decodes the base64 text into bytes and builds an Image from them. Text that isn't valid
        /// base64 throws FormatException, which the constructor doesn't catch.
        /// </summary>
        public Image LoadImage(string sBaseString)
        {
            byte[] imageBytes = Convert.FromBase64String(sBaseString);
            using (var ms = new MemoryStream(imageBytes))
            {
                return Image.FromStream(ms);
            }
        }

        private void lnkPrivacy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the privacy URL to Process.Start, which opens it with the shell's default
            // handler.
            Process.Start(nPrivacyPolicy);

            // The tracking text uses the file name of nCompletePath, which is empty when no path
            // is known.
            string productname = Path.GetFileNameWithoutExtension(nCompletePath);
            Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Privacy Policy link on {productname} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
            productname = string.Empty;
        }

        private void linkEULA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Appends the language as a query, so the code ja-JP opens nEULAurl followed by
            // ?lcId=ja-JP.
            string lang = $"?lcId={DiskAnalyzerPro.cGlobalSettings.oScanSettings.LanguageCode}";
            Process.Start($"{nEULAurl}{lang}");

            string productname = Path.GetFileNameWithoutExtension(nCompletePath);
            Program.oMainReference.FireEventTrackingPixelInThread(cEnums.eUTM_BTN_TYPE.Menu_UtilityKit.ToString(), $"Clicked Terms of use link on {productname} in Utilities kit tab({DiskAnalyzerPro.cGlobalSettings.ThumbPrintConstant})");
            productname = string.Empty;
        }

        /// <summary>
        /// Disposes designer components only on an explicit Dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Builds the card's control tree and hooks up the worker events and the button and link
        /// handlers. The Lorem and Name texts are placeholders that the constructor replaces. The
        /// button and the hidden progress bar sit at the same point, (755, 67).
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundDownloadWorker = new System.ComponentModel.BackgroundWorker();
            this.customPanel1 = new CustomPanel();
            this.pnlPrivacyPolicy = new System.Windows.Forms.Panel();
            this.lnkPrivacy = new System.Windows.Forms.LinkLabel();
            this.lbland = new System.Windows.Forms.Label();
            this.linkEULA = new System.Windows.Forms.LinkLabel();
            this.lblPrivacyPolicy = new System.Windows.Forms.Label();
            this.pnlKeybenifit = new System.Windows.Forms.Panel();
            this.lblKeyBenifits3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblKeyBenifits2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblKeyBenifits1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();            
            this.cBtnInstall = new System.Windows.Forms.cButton();
            this.imgProduct = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblKeybenefits = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.pProgressbar = new CustomPbar.ucPbar();
            this.customPanel1.SuspendLayout();
            this.pnlPrivacyPolicy.SuspendLayout();
            this.pnlKeybenifit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();            
            ((System.ComponentModel.ISupportInitialize)(this.cBtnInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundDownloadWorker
            // 
            this.backgroundDownloadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundDownloadWorker_DoWork);
            this.backgroundDownloadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundDownloadWorker_RunWorkerCompleted);
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.Color.White;
            this.customPanel1.Controls.Add(this.pnlPrivacyPolicy);
            this.customPanel1.Controls.Add(this.pnlKeybenifit);
            this.customPanel1.Controls.Add(this.cBtnInstall);
            this.customPanel1.Controls.Add(this.imgProduct);
            this.customPanel1.Controls.Add(this.lblTitle);
            this.customPanel1.Controls.Add(this.lblKeybenefits);
            this.customPanel1.Controls.Add(this.lblname);
            this.customPanel1.Controls.Add(this.pProgressbar);
            this.customPanel1.Curvature = 4;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(916, 174);
            this.customPanel1.TabIndex = 0;
            // 
            // pnlPrivacyPolicy
            // 
            this.pnlPrivacyPolicy.AutoSize = true;
            this.pnlPrivacyPolicy.Controls.Add(this.lnkPrivacy);
            this.pnlPrivacyPolicy.Controls.Add(this.lbland);
            this.pnlPrivacyPolicy.Controls.Add(this.linkEULA);
            this.pnlPrivacyPolicy.Controls.Add(this.lblPrivacyPolicy);
            this.pnlPrivacyPolicy.Location = new System.Drawing.Point(129, 140);
            this.pnlPrivacyPolicy.Name = "pnlPrivacyPolicy";
            this.pnlPrivacyPolicy.Size = new System.Drawing.Size(360, 19);
            this.pnlPrivacyPolicy.TabIndex = 35;
            // 
            // lnkPrivacy
            // 
            this.lnkPrivacy.AutoSize = true;
            this.lnkPrivacy.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lnkPrivacy.Location = new System.Drawing.Point(186, 3);
            this.lnkPrivacy.Name = "lnkPrivacy";
            this.lnkPrivacy.Size = new System.Drawing.Size(76, 13);
            this.lnkPrivacy.TabIndex = 42;
            this.lnkPrivacy.TabStop = true;
            this.lnkPrivacy.Text = "Privacy Policy";
            this.lnkPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrivacy_LinkClicked);
            // 
            // lbland
            // 
            this.lbland.AutoSize = true;
            this.lbland.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbland.ForeColor = System.Drawing.Color.DimGray;
            this.lbland.Location = new System.Drawing.Point(164, 3);
            this.lbland.Name = "lbland";
            this.lbland.Size = new System.Drawing.Size(26, 13);
            this.lbland.TabIndex = 41;
            this.lbland.Text = "and";
            // 
            // linkEULA
            // 
            this.linkEULA.AutoSize = true;
            this.linkEULA.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.linkEULA.Location = new System.Drawing.Point(135, 3);
            this.linkEULA.Name = "linkEULA";
            this.linkEULA.Size = new System.Drawing.Size(33, 13);
            this.linkEULA.TabIndex = 40;
            this.linkEULA.TabStop = true;
            this.linkEULA.Text = "EULA";
            this.linkEULA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEULA_LinkClicked);
            // 
            // lblPrivacyPolicy
            // 
            this.lblPrivacyPolicy.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblPrivacyPolicy.AutoSize = true;
            this.lblPrivacyPolicy.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblPrivacyPolicy.ForeColor = System.Drawing.Color.DimGray;
            this.lblPrivacyPolicy.Location = new System.Drawing.Point(2, 3);
            this.lblPrivacyPolicy.Name = "lblPrivacyPolicy";
            this.lblPrivacyPolicy.Size = new System.Drawing.Size(137, 13);
            this.lblPrivacyPolicy.TabIndex = 39;
            this.lblPrivacyPolicy.Text = "Acceptance of the EULA and";
            // 
            // pnlKeybenifit
            // 
            this.pnlKeybenifit.Controls.Add(this.lblKeyBenifits3);
            this.pnlKeybenifit.Controls.Add(this.pictureBox3);
            this.pnlKeybenifit.Controls.Add(this.lblKeyBenifits2);
            this.pnlKeybenifit.Controls.Add(this.pictureBox2);
            this.pnlKeybenifit.Controls.Add(this.lblKeyBenifits1);
            this.pnlKeybenifit.Controls.Add(this.pictureBox1);
            this.pnlKeybenifit.Location = new System.Drawing.Point(129, 63);
            this.pnlKeybenifit.Name = "pnlKeybenifit";
            this.pnlKeybenifit.Size = new System.Drawing.Size(438, 71);
            this.pnlKeybenifit.TabIndex = 34;
            // 
            // lblKeyBenifits3
            // 
            this.lblKeyBenifits3.AutoSize = true;
            this.lblKeyBenifits3.Font = new System.Drawing.Font("Arial", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblKeyBenifits3.ForeColor = System.Drawing.Color.DimGray;
            this.lblKeyBenifits3.Location = new System.Drawing.Point(15, 48);
            this.lblKeyBenifits3.Name = "lblKeyBenifits3";
            this.lblKeyBenifits3.Size = new System.Drawing.Size(254, 19);
            this.lblKeyBenifits3.TabIndex = 5;
            this.lblKeyBenifits3.Text = "Lorem Ipsum is simply dummy text";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::DiskAnalyzerPro.Properties.Resources.check_mark;
            this.pictureBox3.Location = new System.Drawing.Point(4, 54);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(10, 10);
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            // 
            // lblKeyBenifits2
            // 
            this.lblKeyBenifits2.AutoSize = true;
            this.lblKeyBenifits2.Font = new System.Drawing.Font("Arial", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblKeyBenifits2.ForeColor = System.Drawing.Color.DimGray;
            this.lblKeyBenifits2.Location = new System.Drawing.Point(15, 25);
            this.lblKeyBenifits2.Name = "lblKeyBenifits2";
            this.lblKeyBenifits2.Size = new System.Drawing.Size(254, 19);
            this.lblKeyBenifits2.TabIndex = 3;
            this.lblKeyBenifits2.Text = "Lorem Ipsum is simply dummy text";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::DiskAnalyzerPro.Properties.Resources.check_mark;
            this.pictureBox2.Location = new System.Drawing.Point(4, 31);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(10, 10);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // lblKeyBenifits1
            // 
            this.lblKeyBenifits1.AutoSize = true;
            this.lblKeyBenifits1.Font = new System.Drawing.Font("Arial", 13.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblKeyBenifits1.ForeColor = System.Drawing.Color.DimGray;
            this.lblKeyBenifits1.Location = new System.Drawing.Point(15, 1);
            this.lblKeyBenifits1.Name = "lblKeyBenifits1";
            this.lblKeyBenifits1.Size = new System.Drawing.Size(254, 19);
            this.lblKeyBenifits1.TabIndex = 1;
            this.lblKeyBenifits1.Text = "Lorem Ipsum is simply dummy text";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DiskAnalyzerPro.Properties.Resources.check_mark;
            this.pictureBox1.Location = new System.Drawing.Point(4, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 10);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;          
            // 
            // cBtnInstall
            // 
            this.cBtnInstall.BackColor = System.Drawing.Color.FromArgb(71, 142, 25);
            this.cBtnInstall.BorderStyle = BorderStyle.FixedSingle;
            this.cBtnInstall.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBtnInstall.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cBtnInstall.DisabledFont = null;
            this.cBtnInstall.DisabledForeColor = System.Drawing.Color.Empty;
            this.cBtnInstall.DisabledIcon = null;
            this.cBtnInstall.DisabledImage = null;
            this.cBtnInstall.DownFont = null;
            this.cBtnInstall.DownForeColor = System.Drawing.Color.White;
            this.cBtnInstall.DownIcon = null;
            this.cBtnInstall.DownImage = null;
            this.cBtnInstall.ForeColor = System.Drawing.Color.White;
            this.cBtnInstall.HoverFont = null;
            this.cBtnInstall.HoverForeColor = System.Drawing.Color.White;
            this.cBtnInstall.HoverIcon = null;
            this.cBtnInstall.HoverImage = null;
            this.cBtnInstall.IconLeft = 0f;
            this.cBtnInstall.IconTop = 0f;
            this.cBtnInstall.Location = new System.Drawing.Point(755, 67);
            this.cBtnInstall.Name = "cBtnInstall";
            this.cBtnInstall.NormalFont = null;
            this.cBtnInstall.NormalForeColor = System.Drawing.Color.White;
            this.cBtnInstall.NormalIcon = null;
            this.cBtnInstall.NormalImage = null;
            this.cBtnInstall.Size = new System.Drawing.Size(132, 41);
            this.cBtnInstall.TabIndex = 33;
            this.cBtnInstall.TabStop = false;
            this.cBtnInstall.Text = "Run";
            this.cBtnInstall.TextLeft = 0f;
            this.cBtnInstall.TextTop = 0f;
            this.cBtnInstall.UseIconLeft = false;
            this.cBtnInstall.UseIconTop = false;
            this.cBtnInstall.UseTextLeft = false;
            this.cBtnInstall.UseTextTop = false;
            this.cBtnInstall.Click += new System.EventHandler(this.btnInstallm_Click);
            // 
            // imgProduct
            // 
            this.imgProduct.BackColor = System.Drawing.Color.White;
            this.imgProduct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.imgProduct.ImageLocation = "";
            this.imgProduct.Location = new System.Drawing.Point(19, 36);
            this.imgProduct.Name = "imgProduct";
            this.imgProduct.Size = new System.Drawing.Size(90, 90);
            this.imgProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgProduct.TabIndex = 32;
            this.imgProduct.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 14.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitle.Location = new System.Drawing.Point(180, 70);
            this.lblTitle.MaximumSize = new System.Drawing.Size(440, 50);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(48, 20);
            this.lblTitle.TabIndex = 31;
            this.lblTitle.Text = "Name";
            // 
            // lblKeybenefits
            // 
            this.lblKeybenefits.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblKeybenefits.AutoSize = true;
            this.lblKeybenefits.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKeybenefits.ForeColor = System.Drawing.Color.FromArgb(71, 142, 25);
            this.lblKeybenefits.Location = new System.Drawing.Point(129, 43);
            this.lblKeybenefits.MaximumSize = new System.Drawing.Size(440, 50);
            this.lblKeybenefits.Name = "lblKeybenefits";
            this.lblKeybenefits.Size = new System.Drawing.Size(101, 20);
            this.lblKeybenefits.TabIndex = 29;
            this.lblKeybenefits.Text = "Key benefits:";
            // 
            // lblname
            // 
            this.lblname.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblname.AutoSize = true;
            this.lblname.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblname.Location = new System.Drawing.Point(128, 12);
            this.lblname.MaximumSize = new System.Drawing.Size(440, 50);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(134, 28);
            this.lblname.TabIndex = 27;
            this.lblname.Text = "DNGraphics";
            // 
            // pProgressbar
            // 
            this.pProgressbar.BackColor = System.Drawing.Color.FromArgb(141, 141, 141);
            this.pProgressbar.BorderStyle = BorderStyle.FixedSingle;
            this.pProgressbar.ForeColor = System.Drawing.SystemColors.Highlight;
            this.pProgressbar.Location = new System.Drawing.Point(755, 67);
            this.pProgressbar.Name = "pProgressbar";
            this.pProgressbar.Size = new System.Drawing.Size(131, 38);
            this.pProgressbar.TabIndex = 30;
            this.pProgressbar.Value = 0;
            this.pProgressbar.Visible = false;
            // 
            // ucProducts
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.customPanel1);
            this.Name = "ucProducts";
            this.Size = new System.Drawing.Size(916, 174);
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            this.pnlPrivacyPolicy.ResumeLayout(false);
            this.pnlPrivacyPolicy.PerformLayout();
            this.pnlKeybenifit.ResumeLayout(false);
            this.pnlKeybenifit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();            
            ((System.ComponentModel.ISupportInitialize)(this.cBtnInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgProduct)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent
    }
}
