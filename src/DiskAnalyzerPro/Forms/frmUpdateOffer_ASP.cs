/*
 * Shows a borderless dialog filled by a WebBrowser that loads an HTML page embedded as a resource.
 * When the page finishes loading, the form injects a script and a stylesheet, then calls the
 * page's InitializeScreen function with localized strings and the language code. The form itself
 * is the page's scripting object, so page script calls back into CloseMain, Download, EULAClick
 * and PPClick. Download sets DownloadOffer before closing, so the caller can read it once the
 * dialog returns. The constructor, the load handler and each page-facing method catch and discard
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using DiskAnalyzerPro.Properties;

namespace DiskAnalyzerPro.Forms
{
    /// <summary>
    /// COM visibility is required before the form can be assigned as the browser's
    /// ObjectForScripting; without it that assignment throws, and the constructor's catch would
    /// skip loading the page.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmUpdateOffer_ASP : Form
    {
        private IContainer components = null;
        private WebBrowser navigateASptop;
        /// <summary>
        /// Stays false unless page script calls Download, so closing any other way reports the
        /// offer as declined.
        /// </summary>
        private bool _opendownload = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.navigateASptop = new WebBrowser();
            this.SuspendLayout();
            // 
            // navigateAsp
            // 
            this.navigateASptop.Dock = DockStyle.Fill;
            this.navigateASptop.Location = new Point(0, 0);
            this.navigateASptop.Margin = new Padding(0);
            this.navigateASptop.MinimumSize = new Size(20, 20);
            this.navigateASptop.Name = "navigateAsp";
            this.navigateASptop.ScrollBarsEnabled = false;
            this.navigateASptop.Size = new Size(746, 466);
            this.navigateASptop.TabIndex = 3;
            // 
            // frmDownloadAdAfterUpdateOffer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(746, 466);
            this.Controls.Add((Control)this.navigateASptop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmDownloadAdAfterUpdateOffer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmDownloadAdAfterUpdateOffer";
            this.ResumeLayout(false);
        }

        public bool DownloadOffer
        {
            get => _opendownload;
            set => _opendownload = value;
        }

        public frmUpdateOffer_ASP()
        {
            try
            {
                this.InitializeComponent();
                this.DownloadOffer = false;
                this.navigateASptop.AllowWebBrowserDrop = false;
                this.navigateASptop.IsWebBrowserContextMenuEnabled = true;
                this.navigateASptop.WebBrowserShortcutsEnabled = false;
                // Exposes this form's public methods to page script through window.external.
                this.navigateASptop.ObjectForScripting = this;
                this.navigateASptop.ScriptErrorsSuppressed = false;
                // Subscribing before DocumentText is assigned makes sure the completion event from
                // that load is handled.
                this.navigateASptop.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(frmUpdateOffer_ASP_DocumentCompleted);
                this.navigateASptop.DocumentText = Resources.DLG_NAG_AFTER_UPDATE_OFFER_ASP;
            }
            catch (Exception ex)
            {
            }
        }

        private void frmUpdateOffer_ASP_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                this.DisableSelection();
                // The injected script and styles go in first. Then InitializeScreen receives the
                // array items as positional arguments, so their order in WebPageStrings must match
                // what the page script expects.
                this.navigateASptop.Document.InvokeScript("InitializeScreen", this.WebPageStrings());
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds twelve resource strings followed by the language code as the thirteenth item. If
        /// a lookup throws, the list stops at that point and the page receives fewer arguments.
        /// </summary>
        private string[] WebPageStrings()
        {
            List<string> values = new List<string>();
            try
            {
                values.Add(cResourceManager.LoadString("IDC_TXT_WANT_TO_DOWNLOAD_MSG"));
                values.Add(cResourceManager.LoadString("IDC_TXT_SCAN"));
                values.Add(cResourceManager.LoadString("IDC_TXT_SPEED_SCAN_DL"));
                values.Add(cResourceManager.LoadString("IDC_TXT_SPEED_SCAN"));
                values.Add(cResourceManager.LoadString("IDC_TXT_SPEED_SCAN_DRIVES"));
                values.Add(cResourceManager.LoadString("IDC_TXT_SEARCH_REMOVE_DRIVES"));
                values.Add(cResourceManager.LoadString("IDC_TXT_BROWSER_CLEANUP"));
                values.Add(cResourceManager.LoadString("BTN_ACCEPT"));
                values.Add(cResourceManager.LoadString("IDC_TXT_EULA_DL"));
                values.Add(cResourceManager.LoadString("IDC_TXT_PP_DL"));
                values.Add(cResourceManager.LoadString("IDC_TXT_OFFER_INFO"));
                values.Add(cResourceManager.LoadString("IDC_TXT_EULA"));
                values.Add(cGlobalSettings.oScanSettings.LanguageCode.ToString());
            }
            catch (Exception ex)
            {
            }
            return values.ToArray();
        }

        private void DisableSelection()
        {
            try
            {
                HtmlElement elementsByTagName = this.navigateASptop.Document.GetElementsByTagName("head")[0];
                this.navigateASptop.Document.CreateElement("script");
                // The page must contain a script element with id documentEventHandlers, and its
                // text is replaced by the DisableSelection resource. If the element is absent, the
                // resulting exception is swallowed and the stylesheet step below is skipped too.
                HtmlElement elementById1 = this.navigateASptop.Document.GetElementById("documentEventHandlers");
                ((IfacesEnumsStructsClasses.IHTMLScriptElement)elementById1.DomElement).text = Resources.DisableSelection;
                IfacesEnumsStructsClasses.IHTMLDocument2 domDocument = (IfacesEnumsStructsClasses.IHTMLDocument2)this.navigateASptop.Document.DomDocument;
                // Adds a new stylesheet at index 0 of the document and fills it from the RCP
                // resource.
                IfacesEnumsStructsClasses.IHTMLStyleSheet createStyleSheet = (IfacesEnumsStructsClasses.IHTMLStyleSheet)domDocument.createStyleSheet("", 0);
                createStyleSheet.cssText = Resources.RCP;
            }
            catch (Exception ex)
            {
            }
        }

        public void CloseMain(bool nUrlHit = true)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        public void Download()
        {
            try
            {
                // Both the form flag and the global setting are set before Close, so they are
                // already set by the time the closing dialog returns to its caller.
                this.DownloadOffer = true;
                cGlobalSettings.IsDownloadOfferAccepted = true;
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        public void EULAClick()
        {
            try
            {
                string str1 = System.Convert.ToString(ConfigurationManager.AppSettings["DownACExeURL"]);
                // Combines the DownACExeURL setting with "<language>/EULA.rtf" without adding a
                // separator. With language code en, the result is the setting's value followed
                // directly by en/EULA.rtf, so the setting must end with a slash.
                string str2 = string.Format("{0}/EULA.rtf", cGlobalSettings.oScanSettings.LanguageCode.ToString());
                // Process.Start hands the URL to the shell, which opens it with the default
                // handler.
                Process.Start(string.Format("{0}{1}", str1, str2));
            }
            catch (Exception ex)
            {
            }
        }

        public void PPClick()
        {
            try
            {
                string str = System.Convert.ToString(ConfigurationManager.AppSettings["DownACPrivacyPolicyURL"]);
                // Opens the configured privacy-policy address through the shell's default handler.
                Process.Start(str);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
