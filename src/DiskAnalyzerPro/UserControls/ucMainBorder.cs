/*
 * Provides the main window chrome: a header with the title, settings and help links and window
 * buttons, border images on the sides and footer, and a content panel. Other code fills that panel
 * through addContolsOnMainPanel and removes controls through removeControlsFrmMainPanel. Dragging
 * the header moves the window whose handle is in BaseHandle, so the owner must set that field
 * after construction. Maximize and restore act on the form held in Program.oMainReference, sizing
 * it directly and swapping the maximize button image to match. Most helpers catch exceptions and
 * write them to the global logger instead of passing them on.
 */
using DiskAnalyzerPro.Forms;
using DiskAnalyzerPro.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace DiskAnalyzerPro.UserControls
{
	public partial class ucMainBorder : UserControl
	{
		public cMultiResButton GetBtn_Minimize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return btn_minimized;
			}
		}

		public LinkLabel GetBtn_Help
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lnkLblHelp;
			}
		}

		public cMultiResButton GetBtn_Maximize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return btnMaximize;
			}
		}

		public Panel GetHeaderPanel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pnl_header;
			}
		}

		public LinkLabel GetBtn_Settings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return linklblSettings;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ucMainBorder()
		{
			// Until a caller assigns a real handle, pnl_header_MouseDown ignores clicks, so the
			// header cannot drag the window.
			BaseHandle = IntPtr.Zero;
			InitializeComponent();
			// This runs after InitializeComponent, which sets TabStop to true on both links, so it
			// overrides those values and Tab skips the two links.
			linklblSettings.TabStop = false;
			lnkLblHelp.TabStop = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void isShowWindowsButtons(bool showClose, bool showMinimize, bool showMaximize)
		{
			// All three buttons are updated together in one ControlExtensions.UIThread call.
			ControlExtensions.UIThread(this, () =>
			{
				btn_close.Visible = showClose;
				btn_minimized.Visible = showMinimize;
				btnMaximize.Visible = showMaximize;
			});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void addContolsOnMainPanel(Control control, Control parentControl = null)
		{
			try
			{
				ControlExtensions.UIThread(this, () =>
				{
					// A null control is ignored without an error or a log entry.
					if (control == null)
					{
						return;
					}
					if (parentControl == null)
					{
						// Without a parent there is no duplicate check, so adding the same control
						// twice only re-adds it to pnl_main.
						pnl_main.Controls.Add(control);
						return;
					}
					// Find searches the parent's whole subtree by Name, but the add goes to the
					// parent's direct children. The control is skipped if any nested control
					// already has the same name.
					if (parentControl.Controls.Find(control.Name, true).Count() <= 0)
					{
						parentControl.Controls.Add(control);
					}
				});
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15604), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void removeControlsFrmMainPanel(Control control, Control parentControl = null)
		{
			try
			{
				ControlExtensions.UIThread(this, () =>
				{
					if (control == null)
					{
						return;
					}
					if (parentControl == null)
					{
						// Removing a control that pnl_main does not contain does nothing.
						pnl_main.Controls.Remove(control);
						return;
					}
					// Mirrors the add: the control is removed only if a control with its name
					// exists anywhere under the parent.
					if (parentControl.Controls.Find(control.Name, true).Count() > 0)
					{
						parentControl.Controls.Remove(control);
					}
				});
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15604), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void pnl_header_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && BaseHandle != IntPtr.Zero)
			{
				cWin32APIs.ReleaseCapture();
				// The Win32 message 161 with wParam 2 makes the window treat the click as a press
				// on its caption, so the system starts a native move drag.
				cWin32APIs.SendMessage(BaseHandle, 161, (IntPtr)2, 0);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void btn_close_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btn_minimized_Click(object sender, EventArgs e)
		{
			try
			{
				// Failures while looking up the sender's top-level control name are logged here.
				ControlExtensions.UIThread(this, () => GetTopLevelControlName((Control)sender));
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15628), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTopLevelControlName(Control control)
		{
			try
			{
				// TopLevelControl is null when the control is not placed on a form. The resulting
				// exception is logged, and the method returns string.Empty.
				return control.TopLevelControl.Name;
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15706), ex, false);
			}
			return string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void btnMaximize_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MaxmizeWindow()
		{
			try
			{
				Program.oMainReference.bIsMaximized = true;
				// The form is sized to the primary screen's working area, which excludes the
				// taskbar, rather than set to FormWindowState.Maximized.
				Program.oMainReference.Height = Screen.PrimaryScreen.WorkingArea.Height;
				Program.oMainReference.Width = Screen.PrimaryScreen.WorkingArea.Width;
				Program.oMainReference.Location = Screen.PrimaryScreen.WorkingArea.Location;
				if (!Program.scaleToHighDPI)
				{
					btnMaximize.MiddleImage = DiskAnalyzerPro.Properties.Resources.Restore_btn;
				}
				else if (cGlobalSettings.dpiX == 2)
				{
					btnMaximize.MiddleImage = DiskAnalyzerPro.Properties.Resources.Restore_btn_2;
				}
				Program.oMainReference.LaunchAndRefresh();
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15790), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MinimizeWindow()
		{
			try
			{
				Program.oMainReference.SuspendLayout();
				Program.oMainReference.bIsMaximized = false;
				if (!Program.scaleToHighDPI)
				{
					// The restored size is fixed at 1217x704. At dpiX 2 it doubles to 2434x1408.
					Program.oMainReference.Height = 704;
					Program.oMainReference.Width = 1217;
					btnMaximize.MiddleImage = DiskAnalyzerPro.Properties.Resources.max_btn;
				}
				else if (cGlobalSettings.dpiX == 2)
				{
					Program.oMainReference.Height = 704 * cGlobalSettings.dpiX;
					Program.oMainReference.Width = 1217 * cGlobalSettings.dpiX;
					btnMaximize.MiddleImage = DiskAnalyzerPro.Properties.Resources.max_btn_2;
				}
				Program.oMainReference.WindowState = FormWindowState.Normal;
				Screen screen = Screen.FromControl(this);
				Program.oMainReference.ResumeLayout();
				Rectangle workingArea = screen.WorkingArea;
				// The window is centred using this control's size, on the screen that holds it.
				// For example, a 1920x1040 area at 0,0 with a 1217x704 control gives X=351 and
				// Y=168. Math.Max keeps the corner inside the area when the control is larger than
				// the screen.
				Program.oMainReference.Location = new Point
				{
					X = Math.Max(workingArea.X, workingArea.X + (workingArea.Width - base.Width) / 2),
					Y = Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - base.Height) / 2)
				};
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15884), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeBorder_MouseDown(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeBorder_MouseUp(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeBorder_MouseMove(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void linklblSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				ControlExtensions.UIThread(this, () =>
				{
					// The settings form is created on the first click and cached on the main form,
					// and later clicks reuse it.
					if (Program.oMainReference.settingsForm == null)
					{
						Program.oMainReference.settingsForm = new frmSettings();
					}
					Program.oMainReference.settingsForm.OpenSettingsWindow();
				});
			}
			catch (Exception ex)
			{
				cGlobalSettings.oLogger.WriteLogException(StringTable.StringLookup.GetString(15980), ex, false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lnkLblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void lnkddImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menuItemAbout_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menuItemHelp_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menuItemRegistration_Click(object sender, EventArgs e)
		{
		}
	}
}
