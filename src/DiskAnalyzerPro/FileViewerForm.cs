/*
 * Declares the fields of a Windows Forms window that lists file entries in a data grid. The grid
 * sits beside filter controls for size, type, date, name and scope, under a toolbar and header,
 * with a status strip and a right-click menu. Dispose releases the designer's component container
 * before the base form tears down its own handle and child controls. The form keeps per-instance
 * state (a result table, a selected path, a filtering flag) and static values shared by every
 * instance of the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DiskAnalyzerPro.UserControls;

namespace DiskAnalyzerPro
{
	public partial class FileViewerForm : Form
	{
		/// <summary>
		/// The attribute only stops the JIT from inlining this method; what gets disposed is
		/// unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only when disposing is true, because on the
			// finalizer path they may already be collected; the null check covers a form whose
			// container was never created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// The base call comes last, so the container's components are freed before the form's
			// handle and child controls go.
			base.Dispose(disposing);
		}

		/// <summary>
		/// The native call writes a nonzero value into pfEnabled when desktop composition is on and
		/// returns an HRESULT, zero on success.
		/// </summary>
		[DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
		public static extern int DwmIsCompositionEnabled(ref int pfEnabled);

		/// <summary>
		/// Container released in Dispose; it stays null if nothing was assigned to it.
		/// </summary>
		private IContainer components;

		private ucMainBorder mainBorder;

		private ToolStrip mainToolStrip;

		private ToolStripButton refreshButton;

		private ToolStripButton openButton;

		private ToolStripButton closeToolButton;

		/// <summary>
		/// Public, unlike most controls here, so code outside the form can reach this button
		/// directly.
		/// </summary>
		public ToolStripButton ExportReportBtn;

		private ToolStripButton helpButton;

		private Panel headerPanel;

		public Label FVHeaderLabel;

		private SplitContainer contentSplitter;

		private Panel filterPanel;

		private Label filterLabel;

		private GroupBox sizeGroupBox;

		private Label minSizeLabel;

		private ComboBox fileTypeComboBox;

		private GroupBox typeGroupBox;

		private CheckBox filterImagesCheck;

		private CheckBox filterDocumentsCheck;

		private CheckBox archiveCheckBox;

		private CheckBox attributesCheckBox;

		private CheckBox filterVideosCheck;

		private CheckBox filterExecutablesCheck;

		private CheckBox dateCheckBox;

		private CheckBox subfoldersCheckBox;

		private GroupBox dateGroupBox;

		private Label dateLabel;

		private Label dateRangeLabel;

		private RadioButton dateAnyRadio;

		private RadioButton dateTodayRadio;

		private RadioButton dateWeekRadio;

		private RadioButton anyTypeRadioButton;

		private GroupBox sortGroupBox;

		private ComboBox FilterFieldCombo;

		private ComboBox FilterOperatorCombo;

		private ComboBox DateFilterOperatorCombo;

		private TextBox FilterValueText;

		private Label sizeRangeLabel;

		private TextBox DateFilterFromText;

		private TextBox DateFilterText;

		private RadioButton FilterEnabledRadio;

		private RadioButton scopeFolderRadio;

		private RadioButton scopeSubfoldersRadio;

		private GroupBox searchGroupBox;

		private TextBox nameFilterTextBox;

		private Button applyButton;

		private Button clearFilterButton;

		private Label pathLabel;

		private Label typeLabel;

		public TextBox FilePathTextBox;

		public TextBox FileTypeTextBox;

		private Label fileCountLabel;

		private Panel gridPanel;

		/// <summary>
		/// Public so other classes can fill or read the grid; the columns declared below are its
		/// column objects.
		/// </summary>
		public DataGridView FileViewerGrid;

		private StatusStrip statusStrip;

		private ToolStripStatusLabel ItemCountLabel;

		private ToolStripStatusLabel StatusLeftLabel;

		private ToolStripStatusLabel StatusRightLabel;

		private ContextMenuStrip GridContextMenu;

		private ToolStripMenuItem ContextMenuItem1;

		private ToolStripMenuItem ContextMenuItem2;

		private ToolStripMenuItem copyPathItem;

		private ToolStripMenuItem ContextMenuItem3;

		private ToolStripMenuItem ContextMenuItem4;

		private ToolStripMenuItem ContextMenuItem5;

		private ToolStripMenuItem ContextMenuItem6;

		private ToolStripMenuItem refreshItem;

		private ToolStripMenuItem exportItem;

		private ToolStripMenuItem propertiesItem;

		private ToolStripMenuItem RowActionMenuItem;

		private ToolStripMenuItem ContextMenuItem8;

		private ToolStripMenuItem hideItem;

		private ToolStripMenuItem ContextMenuItem7;

		private PictureBox iconPictureBox;

		private cMultiResButton browseButton;

		private cMultiResButton openFolderButton;

		private PictureBox previewPictureBox;

		private PictureBox thumbnailPictureBox;

		private DataGridViewTextBoxColumn NameColumn;

		private DataGridViewTextBoxColumn SizeColumn;

		private DataGridViewTextBoxColumn TypeColumn;

		private DataGridViewTextBoxColumn ModifiedColumn;

		private DataGridViewTextBoxColumn PathColumn;

		private DataGridViewTextBoxColumn AttributesColumn;

		private DataGridViewTextBoxColumn CreatedColumn;

		private DataGridViewTextBoxColumn AccessedColumn;

		private DataGridViewTextBoxColumn ExtensionColumn;

		private DataGridViewTextBoxColumn OwnerColumn;

		private DataGridViewTextBoxColumn PercentColumn;

		private DataGridViewTextBoxColumn CountColumn;

		private CustomDateTimePicker FirstInputControl;

		private CustomDateTimePicker SecondInputControl;

		private DataGridViewTextBoxColumn FolderColumn;

		private DataGridViewTextBoxColumn DepthColumn;

		private DataGridViewTextBoxColumn RatioColumn;

		private DataGridViewTextBoxColumn LinkColumn;

		private DataGridViewTextBoxColumn IconColumn;

		private DataGridViewTextBoxColumn RankColumn;

		private DataGridViewTextBoxColumn SourceColumn;

		private DataGridViewTextBoxColumn CategoryColumn;

		private DataGridViewTextBoxColumn StatusColumn;

		private DataGridViewTextBoxColumn NoteColumn;

		private DataGridViewTextBoxColumn FlagColumn;

		/// <summary>
		/// Public flag with no logic of its own here; it reads false until something assigns it.
		/// </summary>
		public bool bIsMaximized;

		/// <summary>
		/// Static, so one list is shared by every FileViewerForm instance.
		/// </summary>
		public static List<string> FileTypes;

		private SelectFiletypeFV fileTypeDialog;

		/// <summary>
		/// Static counter shared across instances; it starts at zero.
		/// </summary>
		private static int InitializationState;

		/// <summary>
		/// Plain public flag; it is false until assigned.
		/// </summary>
		public bool m_aeroEnabled;

		private bool isFiltering;

		/// <summary>
		/// Per-form result table; it is null until assigned, so readers must handle null.
		/// </summary>
		private DataTable resultsTable;

		private string selectedPath;

		/// <summary>
		/// These cached strings are static and shared by all instances, and each is null until
		/// first assigned.
		/// </summary>
		private static string cachedLabelText;

		private static string cachedTitleText;

		private static string cachedFormatText;

		/// <summary>
		/// Static delegate that maps one string to another, shared across instances; calling it
		/// while it is still null throws NullReferenceException.
		/// </summary>
		private static Func<string, string> fileTypeSortKey;
	}
}
