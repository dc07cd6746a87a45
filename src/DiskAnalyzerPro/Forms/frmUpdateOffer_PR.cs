/*
 * Shows an update offer as an HTML page in a borderless form and lets the page's script drive the
 * form. The constructor exposes the form to script through ObjectForScripting and then loads the
 * page from a resource. When loading completes, a selection script and a style sheet are injected,
 * and the page's setMyMessages function receives the language code. Script then calls Download,
 * CloseMain, EULAClick or PPClick. Download records acceptance in DownloadOffer and in
 * cGlobalSettings before closing, so callers can read DownloadOffer after the form closes.
 */
using DiskAnalyzerPro.Properties;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DiskAnalyzerPro.Forms
{
    /// <summary>
    /// COM visibility lets the WebBrowser expose this instance to page script as window.external,
    /// which makes the public methods below callable from the page.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmUpdateOffer_PR : Form
    {
        private IContainer mprivComponents;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on managed disposal; the null check covers a
            // form whose designer added no components.
            if (disposing && (this.mprivComponents != null))
            {
                this.mprivComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the whole client area of 0x2ea by 0x1d2 (746 by 466 pixels), with no
        /// border or scroll bars, so the page alone sets the dialog's look.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webbrwsr = new WebBrowser();
            base.SuspendLayout();
            this.webbrwsr.Dock = DockStyle.Fill;
            this.webbrwsr.Location = new Point(0, 0);
            this.webbrwsr.Margin = new Padding(0);
            this.webbrwsr.MinimumSize = new Size(20, 20);
            this.webbrwsr.Name = "webbrwsr";
            this.webbrwsr.ScrollBarsEnabled = false;
            this.webbrwsr.Size = new Size(0x2ea, 0x1d2);
            this.webbrwsr.TabIndex = 4;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2ea, 0x1d2);
            base.Controls.Add(this.webbrwsr);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmUpdateOffer_PR";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmUpdateOffer_PR";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stays false until page script calls Download, and remains false if the form is closed
        /// any other way.
        /// </summary>
        public bool DownloadOffer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mprivDownloadOffer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mprivDownloadOffer = value;
            }
        }

        private WebBrowser webbrwsr;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmUpdateOffer_PR()
        {
            // This must run first, since every following line configures the browser it creates.
            this.InitializeComponent();
            this.mprivDownloadOffer = false;
            this.webbrwsr.AllowWebBrowserDrop = false;
            this.webbrwsr.IsWebBrowserContextMenuEnabled = true;
            this.webbrwsr.WebBrowserShortcutsEnabled = false;
            this.webbrwsr.ObjectForScripting = this;
            this.webbrwsr.ScriptErrorsSuppressed = false;
            // The handler is attached before DocumentText is assigned, so the load that this
            // assignment starts reaches it.
            this.webbrwsr.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webbrwsr_DocumentCompleted);
            this.webbrwsr.DocumentText = Resources.DLG_NAG_AFTER_UPDATE_OFFER_PR;
        }

        private bool mprivDownloadOffer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webbrwsr_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Injection runs before the script call, so the page's styling and selection script
            // are in place when its messages are set.
            this.HideScriptErrors();
            HtmlDocument document = this.webbrwsr.Document;
            string lpApp = "window.setMyMessages";
            string[] args = new[] { cGlobalSettings.oScanSettings.LanguageCode.ToString() };
            // Calls the page function named in lpApp with a single argument, the current language
            // code as a string.
            document.InvokeScript(lpApp, args);
        }

        /// <summary>
        /// Returns ten resource strings, and the order of the Add calls fixes each string's index
        /// in the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetLocalizedStrings()
        { 
            var strings = new List<string>();
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_001"));
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_002"));
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_003"));
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_004"));
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_005"));
            strings.Add(cResourceManager.LoadString("DLG_ABOUT_007"));
            strings.Add(cResourceManager.LoadString("DLG_NAG_OFFER_LBL_002"));
            strings.Add(cResourceManager.LoadString("DLG_NAG_OFFER_LBL_003"));
            strings.Add(cResourceManager.LoadString("DLG_NAG_OFFER_LBL_004"));
            strings.Add(cResourceManager.LoadString("DLG_NAG_OFFER_LBL_005"));
            return strings.ToArray();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideScriptErrors()
        {
            // Fills the page element with id disableSelectionScript with the DisableSelection
            // resource text, then adds a new style sheet holding the RCP resource. Any failure is
            // swallowed, such as a page that lacks that element, and in that case the style sheet
            // step after the failing line is not reached.
            try
            {
                HtmlElement scri = webbrwsr.Document.GetElementsByTagName("HEAD")[0];
                webbrwsr.Document.CreateElement("SCRIPT");
                HtmlElement head = webbrwsr.Document.GetElementById("disableSelectionScript");
                ((IfacesEnumsStructsClasses.IHTMLScriptElement)head.DomElement).text = Resources.DisableSelection;
                IfacesEnumsStructsClasses.IHTMLDocument2 doc = (IfacesEnumsStructsClasses.IHTMLDocument2)webbrwsr.Document.DomDocument;
                IfacesEnumsStructsClasses.IHTMLStyleSheet style = (IfacesEnumsStructsClasses.IHTMLStyleSheet)doc.createStyleSheet("", 0);
                style.cssText = Resources.RCP;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called from page script. The parameter is not read, and exceptions from Close are
        /// swallowed so that none returns to the script.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseMain(bool nUrlHit = true)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Download()
        {
            // Both flags are set before Close, so they are already true when the closing handlers
            // run.
            try
            {
                this.DownloadOffer = true;
                DiskAnalyzerPro.cGlobalSettings.UpdateOfferAccepted = true;
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EULAClick()
        {
            try
            {
                string eulaLink = Convert.ToString(ConfigurationManager.AppSettings["linkEULApdfEN"]);
                // Appends the language as a query, so a setting of base B and code de opens
                // B?lng=de. Process.Start hands the string to the shell's default handler, and any
                // failure is ignored.
                string param = string.Format("?lng={0}", cGlobalSettings.oScanSettings.LanguageCode.ToString());
                Process.Start(string.Format("{0}{1}", eulaLink, param));
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PPClick()
        {
            try
            {
                // Unlike the EULA link, the privacy link is opened without a language parameter.
                string ppLink = Convert.ToString(ConfigurationManager.AppSettings["linkPPEN"]);
                Process.Start(ppLink);
            }
            catch (Exception)
            {
            }
        }
    }
}
