/*
 * Hosts an embedded HTML offer page in a WebBrowser control and exposes this form to the page's
 * script, so the page can call Download, CloseMain, EULAClick and PPClick. When the page finishes
 * loading, a selection script and a stylesheet are injected, and the localized strings are pushed
 * into the page's loadStrings function. Download records acceptance in DownloadOffer and in
 * cGlobalSettings.bDownloadOffer before closing, so a caller can check DownloadOffer after the
 * dialog closes.
 */
using DiskAnalyzerPro.Properties;
using IfacesEnumsStructsClasses;
using System;
using System.Collections.Generic;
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
	/// ComVisible is needed because the WebBrowser only lets page script call the public methods of
	/// a COM-visible ObjectForScripting.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class frmUpdateOffer_AIP : Form
	{
		private WebBrowser WebBrowser1;

		private bool downloadOffer;

		private System.ComponentModel.IContainer components;

		public bool DownloadOffer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return downloadOffer;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				downloadOffer = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmUpdateOffer_AIP()
		{
			InitializeComponent();
			DownloadOffer = false;
			WebBrowser1.AllowWebBrowserDrop = false;
			WebBrowser1.IsWebBrowserContextMenuEnabled = true;
			WebBrowser1.WebBrowserShortcutsEnabled = false;
			WebBrowser1.ObjectForScripting = this;
			WebBrowser1.ScriptErrorsSuppressed = false;
			WebBrowser1.DocumentCompleted += WebBrowser1_DocumentCompleted;
			// Assigning DocumentText starts loading the page, so the DocumentCompleted handler has
			// to be attached first or the strings and styles would never be applied.
			WebBrowser1.DocumentText = Resources.DLG_NAG_AFTER_UPDATE_OFFER_AIP;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			ApplyDocumentStyles();
			// The array is spread as the call's argument list, so loadStrings receives eleven
			// positional arguments in the order GetLocalizedStrings builds them.
			WebBrowser1.Document.InvokeScript("loadStrings", (object[])GetLocalizedStrings());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] GetLocalizedStrings()
		{
			// Order is positional: the ten resource strings come first and the language code is
			// last, as the eleventh entry.
			List<string> list = new List<string>();
			list.Add(cResourceManager.LoadString("strAIPUpdateTitle"));
			list.Add(cResourceManager.LoadString("strAIPUpdateSubTitle"));
			list.Add(cResourceManager.LoadString("strAIPUpdateBody1"));
			list.Add(cResourceManager.LoadString("strAIPUpdateBody2"));
			list.Add(cResourceManager.LoadString("strAIPUpdateBody3"));
			list.Add(cResourceManager.LoadString("strAIPUpdateDownload"));
			list.Add(cResourceManager.LoadString("strAIPUpdateButton1Txt"));
			list.Add(cResourceManager.LoadString("strAIPUpdateHeading1"));
			list.Add(cResourceManager.LoadString("strAIPUpdateHeading2"));
			list.Add(cResourceManager.LoadString("strAIPUpdateButton2Txt"));
			list.Add(cGlobalSettings.oScanSettings.LanguageCode.ToString());
			return list.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyDocumentStyles()
		{
			try
			{
				HtmlElement htmlRoot = WebBrowser1.Document.GetElementsByTagName("HTML")[0];
				WebBrowser1.Document.CreateElement("STYLE");
				// If the page has no element with this id, elementById is null and the cast
				// throws; the empty catch swallows it, and the stylesheet step below is skipped as
				// well.
				HtmlElement elementById = WebBrowser1.Document.GetElementById("DisableSelection");
				((IHTMLScriptElement)elementById.DomElement).text = Resources.DisableSelection;
				IHTMLDocument2 iHTMLDocument = (IHTMLDocument2)WebBrowser1.Document.DomDocument;
				// Adds a new empty stylesheet at index 0 and then replaces its contents with the
				// RCP resource.
				IHTMLStyleSheet styleSheet = (IHTMLStyleSheet)iHTMLDocument.createStyleSheet("", 0);
				styleSheet.cssText = Resources.RCP;
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseMain(bool nUrlHit = true)
		{
			try
			{
				Close();
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Download()
		{
			try
			{
				DownloadOffer = true;
				// Setting the global flag lets other code see the acceptance without holding a
				// reference to this form.
				cGlobalSettings.bDownloadOffer = true;
				Close();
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
				string data = Convert.ToString(ConfigurationManager.AppSettings["AIP_LIC"]);
				string data2 = string.Format("https://offers.example/{0}/index.htm", cGlobalSettings.oScanSettings.LanguageCode.ToString());
				// The link is the AIP_LIC app setting followed by a path that carries the current
				// language code. Any failure, such as having no handler for the link, is silently
				// ignored.
				Process.Start(string.Format("{0}{1}", data, data2));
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
				string fileName = Convert.ToString(ConfigurationManager.AppSettings["AIP_PP"]);
				// If AIP_PP is missing, Process.Start throws, and the catch below swallows the
				// error.
				Process.Start(fileName);
			}
			catch (Exception)
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			WebBrowser1 = new WebBrowser();
			SuspendLayout();
			WebBrowser1.Dock = DockStyle.Fill;
			WebBrowser1.Location = new Point(0, 0);
			WebBrowser1.Margin = new Padding(0);
			WebBrowser1.MinimumSize = new Size(20, 20);
			WebBrowser1.Name = "WebBrowser1";
			WebBrowser1.ScrollBarsEnabled = false;
			WebBrowser1.Size = new Size(746, 466);
			WebBrowser1.TabIndex = 2;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(746, 466);
			Controls.Add(WebBrowser1);
			FormBorderStyle = FormBorderStyle.None;
			Name = "frmUpdateOffer_AIP";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "frmUpdateOffer_AIP";
			ResumeLayout(false);
		}
	}
}
