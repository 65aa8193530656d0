/*
 * Hosts a SpreadsheetGear workbook view in a Windows form so that Revit parameter data can be
 * edited as a spreadsheet. The workbook is filled either from a Revit document's category
 * parameters through SpreadsheetFunctions.ConvertDataToSpreadsheet or from an .xlsx file chosen by
 * the user. After the workbook is loaded or built, the toolbar and menu items that act on cells
 * are enabled or disabled to match the current selection. Every method here that changes the
 * workbook set takes the set's lock first and releases it in a finally block, so the lock is
 * released even when the work throws.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Licensing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using SpreadsheetGear.Data;
using SpreadsheetGear.Windows.Forms;
using Control = System.Windows.Forms.Control;
using DataSet = System.Data.DataSet;
using DataTable = System.Data.DataTable;
using Document = Autodesk.Revit.DB.Document;
using Image = System.Drawing.Image;
using IWin32Window = System.Windows.Forms.IWin32Window;
using System.Windows.Forms;

#endregion Namespaces

namespace TELBEZO.RET.SpreadsheetLink {
  internal partial class FormSpreadSheet : System.Windows.Forms.Form {
    /// <summary>
    /// Points to the same view as workbookView1 and is set at the end of the constructor. The
    /// Active* properties read through this field, so they only work once construction has
    /// finished.
    /// </summary>
    private readonly WorkbookView workbookView;
    /// <summary>
    /// Created before InitializeComponent, so the queue already exists while the controls are being
    /// set up.
    /// </summary>
    internal readonly Queue<IRange> formulaQueue;
    /// <summary>
    /// Backing field for IsUpdating. Nothing in this class checks it, and the property lets callers
    /// set it freely.
    /// </summary>
    private bool isUpdating;
    private System.ComponentModel.IContainer components;
    private FormulaBar formulaBar1;
    public ToolStrip toolStrip1;
    private ToolStripDropDownButton toolStripDropDownButton1;
    private ToolStripMenuItem toolStripMenuItem1;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem toolStripMenuItem3;
    private ToolStripButton toolStripButton1;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripDropDownButton toolStripDropDownButton2;
    private ToolStripMenuItem toolStripMenuItem4;
    private ToolStripMenuItem toolStripMenuItem5;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem toolStripMenuItem7;
    private ToolStripMenuItem toolStripMenuItem8;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem9;
    private ToolStripMenuItem toolStripMenuItem10;
    private ToolStripMenuItem toolStripMenuItem11;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem toolStripMenuItem12;
    private ToolStripButton toolStripButton2;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem toolStripMenuItem13;
    private StatusStrip statusStrip1;
    private UltraProgressBar ultraProgressBar1;
    private System.Windows.Forms.ToolTip toolTip1;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem toolStripMenuItem14;
    private ToolStripMenuItem toolStripMenuItem15;
    private ToolStripMenuItem toolStripMenuItem16;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem toolStripMenuItem17;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem toolStripMenuItem18;
    private ToolStripMenuItem toolStripMenuItem19;
    private ToolStripDropDownButton toolStripDropDownButton3;
    private ToolStripMenuItem toolStripMenuItem20;
    private ToolStripMenuItem toolStripMenuItem21;
    private ToolStripMenuItem toolStripMenuItem22;
    private ToolStripDropDownButton toolStripDropDownButton4;
    private ToolStripMenuItem toolStripMenuItem23;
    private ToolStripMenuItem toolStripMenuItem24;
    private ToolStripDropDownButton toolStripDropDownButton5;
    private ToolStripMenuItem toolStripMenuItem25;
    private ToolStripMenuItem toolStripMenuItem26;
    private ToolStripMenuItem toolStripMenuItem27;
    private ToolStripMenuItem toolStripMenuItem28;
    private ToolStripMenuItem toolStripMenuItem29;
    private ToolStripMenuItem toolStripMenuItem30;
    private ToolStripMenuItem toolStripMenuItem31;
    private ToolStripMenuItem toolStripMenuItem32;
    private ToolStripMenuItem toolStripMenuItem33;
    private ToolStripMenuItem toolStripMenuItem34;
    private ToolStripMenuItem toolStripMenuItem35;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem toolStripMenuItem36;
    private ToolStripMenuItem toolStripMenuItem37;
    private ToolStripMenuItem toolStripMenuItem38;
    private ToolStripMenuItem toolStripMenuItem39;
    private ToolStripMenuItem toolStripMenuItem40;
    private ToolStripMenuItem toolStripMenuItem41;
    private ToolStripMenuItem toolStripMenuItem42;
    private ToolStripMenuItem toolStripMenuItem43;
    private ToolStripMenuItem toolStripMenuItem44;
    private ToolStripMenuItem toolStripMenuItem45;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem toolStripMenuItem46;
    private ToolStripMenuItem toolStripMenuItem47;
    private ToolStripMenuItem toolStripMenuItem48;
    private ToolStripMenuItem toolStripMenuItem49;
    private ToolStripMenuItem toolStripMenuItem50;
    private ToolStripMenuItem toolStripMenuItem51;
    private ToolStripMenuItem toolStripMenuItem52;
    private ToolStripMenuItem toolStripMenuItem53;
    private ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// Designer-created view that holds the workbook. The methods below use it directly rather than
    /// going through the workbookView alias.
    /// </summary>
    public WorkbookView workbookView1;

    /// <summary>
    /// Each of these properties reads the view's current state on every call. After a file is
    /// opened, they return the new workbook and worksheet, not the ones that were active earlier.
    /// </summary>
    internal IWorkbookSet ActiveWorkbookSet {
      get { return workbookView.ActiveWorkbookSet; }
    }

    internal IWorkbook ActiveWorkbook {
      get { return workbookView.ActiveWorkbook; }
    }

    internal IWorksheet ActiveWorksheet {
      get { return workbookView.ActiveWorksheet; }
    }

    internal bool IsUpdating {
      get { return isUpdating; }
      set { isUpdating = value; }
    }

    #region Form Events

    /// <summary>
    /// The order matters here. InitializeComponent must run before WorkSheetOptionsInitialized,
    /// because that method sets Enabled on tool-strip items that InitializeComponent creates.
    /// </summary>
    internal FormSpreadSheet() {
      formulaQueue = new Queue<IRange>();
      InitializeComponent();
      WorkSheetOptionsInitialized();

      workbookView = this.workbookView1;
    }

    #endregion Form Events

    #region Methods

    /// <summary>
    /// Checks category, document and settings for null, but passes selectedParameterItems on to the
    /// conversion unchecked. The data is written into the view's active workbook. Event handlers
    /// are wired and the worksheet and formatting options are refreshed only after the conversion
    /// returns, so a failed conversion leaves them untouched. The return value is the worksheet
    /// that the conversion produced.
    /// </summary>
    internal IWorksheet OpenSpreadsheetForParamsInThisDocument(CategoryItem category, Document document, List<ParameterItem> selectedParameterItems, UserSettings2DS settings) {
      if (category == null) { throw new ArgumentNullException("category"); }
      if (document == null) { throw new ArgumentNullException("document"); }
      if (settings == null) { throw new ArgumentNullException("settings"); }
      IWorksheet activeWorksheet = SpreadsheetFunctions.ConvertDataToSpreadsheet(this.workbookView1.ActiveWorkbook, category, document, selectedParameterItems, settings);
      this.EventHandlersInitialized();
      WorkSheetOptionsInitialized();
      FormattingOptionsInitialized();
      return activeWorksheet;
    }

    internal string OpenSpreadsheetFromFile(UserSettings2DS settings) {
      if (settings == null) { throw new ArgumentNullException("settings"); }
      string spreadsheetFileLocation = string.Empty;
      try {
        // The user is asked to confirm only when the settings already hold category rows. Yes, the
        // default button, continues; No and Cancel return the empty string without opening a
        // dialog.
        if (settings.Category.Rows.Count > 0) {
          TaskDialogResult tdr = Autodesk.Revit.UI.TaskDialog.Show("Clear current spreadsheet data...", "This action will remove current spreadsheet data and cannot be undone.  Are you sure you want to continue?", TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel, TaskDialogResult.Yes);
          if (tdr == TaskDialogResult.Cancel || tdr == TaskDialogResult.No) { return spreadsheetFileLocation; }
        }
        OpenFileDialog openFileDialog1 = new OpenFileDialog() {
                                                                Title = "Open Spreadsheet and Import Data...",
                                                                DefaultExt = "xlsx",
                                                                Filter = "XLSX Files (*.xlsx)|*.xlsx"
                                                              };
        // The dialog is owned by this form, and only .xlsx files are offered. The file name is
        // recorded after the path overload returns, so a failed open never reports a location.
        if (openFileDialog1.ShowDialog(this) == DialogResult.OK) {
          this.OpenSpreadsheetFromFile(openFileDialog1.FileName, settings);
          spreadsheetFileLocation = openFileDialog1.FileName;
        }
      } catch (Exception ex) {
        // Any exception from the dialog or the open is shown to the user here and not rethrown.
        // The caller then sees the empty string.
        Common.ShowException(ex, "Error Attempting To Open Spreadsheet From File.", this);
      }
      // This returns the empty string when the dialog was cancelled or an error was shown, and the
      // chosen file name once that file has been opened.
      return spreadsheetFileLocation;
    }

    /// <summary>
    /// Validation order is: an empty or whitespace path throws ArgumentNullException, a path that
    /// does not exist throws FileNotFoundException, and null settings throw ArgumentNullException.
    /// Nothing is reset until all three checks pass.
    /// </summary>
    internal void OpenSpreadsheetFromFile(string spreadsheetFileLocation, UserSettings2DS settings) {
      if (string.IsNullOrWhiteSpace(spreadsheetFileLocation)) {
        throw new ArgumentNullException(spreadsheetFileLocation);
      }
      if (!File.Exists(spreadsheetFileLocation)) { throw new FileNotFoundException(String.Format("The spreadsheet file '{0}' cannot be located.", spreadsheetFileLocation)); }
      if (settings == null) { throw new ArgumentNullException("settings"); }
      // Settings are reset before the workbook lock is taken. If the open later throws, the
      // settings stay reset.
      Common.GetInstance().ResetSettings(true, false, true, settings);
      this.workbookView1.ActiveWorkbookSet.GetLock();
      try {
        // All workbooks in the set are closed before the open, so the file replaces the current
        // content instead of being added beside it. If Open throws, the set is left with no
        // workbooks, and the finally block still releases the lock.
        this.workbookView1.ActiveWorkbookSet.Workbooks.Close();
        this.workbookView1.ActiveWorkbookSet.Workbooks.Open(spreadsheetFileLocation);
      } finally {
        this.workbookView1.ActiveWorkbookSet.ReleaseLock();
      }
    }

    /// <summary>
    /// A single flag from FoundSelectedCells drives two drop-down buttons and thirteen menu items.
    /// All of them are enabled together when cells are selected and disabled together otherwise.
    /// The constructor and the parameter-loading method call this; any other path that changes the
    /// selection must call it again to keep the items in step.
    /// </summary>
    private void WorkSheetOptionsInitialized() {
      bool cellsAreSelected = SpreadsheetFunctions.FoundSelectedCells(this.workbookView1.ActiveWorksheet);
      this.toolStripDropDownButton3.Enabled = cellsAreSelected;
      this.toolStripMenuItem29.Enabled = cellsAreSelected;
      this.toolStripMenuItem22.Enabled = cellsAreSelected;
      this.toolStripMenuItem32.Enabled = cellsAreSelected;
      this.toolStripMenuItem20.Enabled = cellsAreSelected;
      this.toolStripMenuItem30.Enabled = cellsAreSelected;
      this.toolStripMenuItem21.Enabled = cellsAreSelected;
      this.toolStripMenuItem31.Enabled = cellsAreSelected;
      this.toolStripDropDownButton4.Enabled = cellsAreSelected;
      this.toolStripMenuItem13.Enabled = cellsAreSelected;
      this.toolStripMenuItem27.Enabled = cellsAreSelected;
      this.toolStripMenuItem23.Enabled = cellsAreSelected;
      this.toolStripMenuItem28.Enabled = cellsAreSelected;
      this.toolStripMenuItem24.Enabled = cellsAreSelected;
      this.toolStripMenuItem26.Enabled = cellsAreSelected;
    }

    /// <summary>
    /// The category must match Common.GetAppearanceCategory() under an invariant-culture
    /// comparison. Any other category throws a plain Exception before the lock is taken. An empty
    /// or whitespace category throws ArgumentNullException first.
    /// </summary>
    private void ApplyAppearanceColors(IWorksheet workSheet, string category) {
      if ((object)workSheet == null) { throw new ArgumentNullException("workSheet"); }
      if (string.IsNullOrWhiteSpace(category)) { throw new ArgumentNullException(category); }
      if (!category.Equals(Common.GetAppearanceCategory(), StringComparison.InvariantCulture)) { throw new Exception("Appearance color is not defined for the current document category."); }
      // The lock is held across the whole colour pass so the workbook set is not changed by other
      // callers midway.
      workbookView1.ActiveWorkbookSet.GetLock();
      try {
        bool result = true;
        SpreadsheetFunctions.ApplyAppearanceColors(workSheet, out result);
      } finally {
        workbookView1.ActiveWorkbookSet.ReleaseLock();
      }
    }

    /// <summary>
    /// Unlike ApplyAppearanceColors, this method does no category check, so colours can be cleared
    /// on any worksheet. It passes true through to SpreadsheetFunctions.ClearAppearanceColors while
    /// holding the workbook-set lock.
    /// </summary>
    private void ClearAppearanceColors(IWorksheet workSheet) {
      if ((object)workSheet == null) { throw new ArgumentNullException("workSheet"); }
      workbookView1.ActiveWorkbookSet.GetLock();
      try {
        SpreadsheetFunctions.ClearAppearanceColors(workSheet, true);
      } finally {
        workbookView1.ActiveWorkbookSet.ReleaseLock();
      }
    }

    /// <summary>
    /// Forwards to the string overload with an empty message.
    /// </summary>
    internal void UpdateStatus() {
      this.UpdateStatus(string.Empty);
    }
    #endregion Methods
  }
}
