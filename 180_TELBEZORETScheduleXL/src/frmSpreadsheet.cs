/*
 * Hosts an editable spreadsheet in a dialog. The user loads, edits and saves a workbook, then
 * turns either its active worksheet or a chosen set of worksheets and named ranges into a Revit
 * schedule or drafting view. The constructor fills the existing-view combo and loads the file of
 * the view being edited. Setting txtFilePath re-lists the workbook's segments through
 * ProcessSegments, which ends in SetEnabled to bring the dependent controls back in step. OK runs
 * ProcessWorksheet, which validates the form, offers to save and hands the segment list to
 * ScheduleXL.ProcessSegments. Every access to the workbook is bracketed by workbookView.GetLock
 * and ReleaseLock, and unsaved changes trigger a save prompt before new, open, view, process or
 * close.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using Control = System.Windows.Forms.Control;
using MessageBox = System.Windows.Forms.MessageBox;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using TELBEZO.Revit.ExtensibleStorageTools;


using TELBEZO;
#endregion

namespace TELBEZO.RET.ScheduleXL {
    /// <summary>
    /// Every field below is created, placed and wired to its handler in InitializeComponent.
    /// statusStrip and toolStrip are public so code outside the class can reach them.
    /// </summary>
    internal class frmSpreadsheet : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ContextMenuStrip spreadsheetContextMenu1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteSpecialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteValuesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertColToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertEntireRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertEntireColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteEntireRowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteEntireColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem hideRowOrColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unhideRowOrColumnToolStripMenuItem;
        private System.Windows.Forms.Panel panelOptions;
        /// <summary>
        /// Shows the one active workbook. Its ActiveTabChanging and ActiveTabChanged events keep
        /// the view name and the segment checks in step with the selected sheet.
        /// </summary>
        private SpreadsheetGear.Windows.Forms.WorkbookView workbookView;
        private SpreadsheetGear.Windows.Forms.FormulaBar formulaBar;
        private System.Windows.Forms.ToolStripButton tlsbtnNew;
        public System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tlsbtnOpen;
        private System.Windows.Forms.ToolStripButton tlsbtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tlsbtnViewSchedule;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnManageSchedules;
        /// <summary>
        /// Holds SpreadsheetSegmentProperties items, with all worksheets first and then all named
        /// ranges, rebuilt by ProcessSegments. Every reader casts the items back to that type.
        /// </summary>
        private System.Windows.Forms.CheckedListBox chklstSegments;
        private System.Windows.Forms.Label lblFile;
        /// <summary>
        /// Read-only for the user. Its TextChanged handler re-lists segments, so each load, new or
        /// Save As that writes the workbook's FullName here also refreshes chklstSegments.
        /// </summary>
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.RadioButton rdoSelectedSegments;
        private System.Windows.Forms.RadioButton rdoActiveWorksheet;
        private System.Windows.Forms.ToolStripButton tlsbtnSaveAs;
        private System.Windows.Forms.TextBox txtScheduleName;
        /// <summary>
        /// Items are ScheduleXLView objects already stored in the document, shown sorted. The
        /// selected one is the target whenever rdoExistingSchedule is checked.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSchedule;
        private System.Windows.Forms.RadioButton rdoExistingSchedule;
        private System.Windows.Forms.RadioButton rdoNewSchedule;
        private System.Windows.Forms.Label lblScheduleName;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripMenuItem rowsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem columnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tlsbtnEdit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tlsbtnGraphicsOptions;
        private System.Windows.Forms.GroupBox grpScheduleType;
        private System.Windows.Forms.RadioButton rdoSchedule;
        private System.Windows.Forms.RadioButton rdoDraftingView;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmSpreadsheet(ScheduleXLView currentView) {
            // The combo is filled before any load, so that the SetEnabled call reached through
            // ProcessSegments can already see whether any existing view is present.
            InitializeComponent();

            List<ScheduleXLView> views = ScheduleXL.GetAllScheduleXLViewsFromDocument(Common.DocumentFromApp(false), false);

            cmbSchedule.Items.Clear();
            foreach (ScheduleXLView item in views) {
                cmbSchedule.Items.Add(item);
            }

            if (currentView != null) {
                // LoadSpreadsheet writes the opened file's name into txtFilePath, and when that
                // text changes its handler re-lists segments. When the view has no path or the
                // file is gone, ProcessSegments lists the workbook the form starts with instead.
                if (!string.IsNullOrWhiteSpace(currentView.FilePath) && File.Exists(currentView.FilePath)) {
                    LoadSpreadsheet(currentView.FilePath, currentView.SpreadsheetSegmentProperties);
                }
                else {
                    ProcessSegments();
                }

                // Checking rdoExistingSchedule unchecks rdoNewSchedule, whose CheckedChanged
                // handler then enables cmbSchedule. Checking rdoActiveWorksheet runs SetEnabled if
                // it changes state.
                rdoActiveWorksheet.Checked = true;
                rdoExistingSchedule.Checked = true;
                // Views are matched with Equals against the view passed in. Selecting the match
                // fires cmbSchedule_SelectedIndexChanged, which sets the view-type radios from the
                // stored view. If nothing matches, the selection and the name box stay as they
                // were.
                foreach (var item in cmbSchedule.Items) {
                    ScheduleXLView view = item as ScheduleXLView;
                    if (view.Equals(currentView)) {
                        cmbSchedule.SelectedItem = view;
                        txtScheduleName.Text = cmbSchedule.Text;
                    }
                }
            }
            else {
                // For a new view, the view type comes from the user default. The first existing
                // view is preselected, so switching to "update existing" already has a target;
                // it is selected first, so its handler does not overwrite the default.
                if (cmbSchedule.Items.Count > 0) {
                    cmbSchedule.SelectedIndex = 0;
                }
                rdoSchedule.Checked = UserSettings.GetDefault().UseScheduleByDefault;
                rdoDraftingView.Checked = !rdoSchedule.Checked;
                ProcessSegments();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetEnabled(bool enabled) {
            try {
                if (!enabled) { Cursor.Current = Cursors.WaitCursor; }
                else { Cursor.Current = Cursors.Default; }
                Cursor.Show();
            }
            catch { }
            foreach (Control sender in Controls) {
                try { sender.Enabled = enabled; }
                catch { }
            }

            // These two lines run on both paths. When disabling, the status strip is turned back
            // on below so status messages stay live.
            if (rdoActiveWorksheet.Checked) { chklstSegments.Enabled = false; }
            if (rdoSelectedSegments.Checked) { chklstSegments.Enabled = true; }
            btnSelectAll.Enabled = chklstSegments.Enabled;
            btnSelectNone.Enabled = chklstSegments.Enabled;

            if (!enabled) {
                statusStrip.Enabled = true;
            }
            else {
                // Re-checks the list items against the active sheet before the mode-specific
                // states are applied.
                FormLoad_UpdateTabControl();

                if (rdoSelectedSegments.Checked) {
                    chklstSegments.Enabled = true;
                    btnSelectAll.Enabled = true;
                    btnSelectNone.Enabled = true;

                    // In selected-segments mode each segment supplies its own name. The name box
                    // is therefore cleared and locked, and only "create new" is allowed. Checking
                    // rdoNewSchedule also disables cmbSchedule through its CheckedChanged handler.
                    txtScheduleName.Enabled = false;
                    txtScheduleName.Text = "";
                    rdoNewSchedule.Checked = true;
                    rdoExistingSchedule.Enabled = false;
                }
                else {
                    txtScheduleName.Enabled = true;
                    // Only an empty name is filled from the active sheet, so a name the user typed
                    // survives later SetEnabled calls.
                    if (string.IsNullOrWhiteSpace(txtScheduleName.Text) || string.Equals(txtScheduleName.Text, "")) {
                        try {
                            workbookView.GetLock();
                            txtScheduleName.Text = workbookView.ActiveWorkbook.ActiveWorksheet.Name;
                        }
                        catch { }
                        finally {
                            try { workbookView.ReleaseLock(); }
                            catch { }
                        }
                    }

                    // "Update existing" is offered only when the document already has at least one
                    // view in cmbSchedule.
                    rdoExistingSchedule.Enabled = cmbSchedule.Items.Count > 0;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ProcessWorksheet() {
            bool result = true;

            lblStatus.Text = "Validating Form";
            try {
                bool okToProcess = true;

                Autodesk.Revit.DB.Document revitDocument = Common.DocumentFromApp(false);

                // The type requested for a new view comes from the radios and is Schedule unless
                // "Drafting View" is checked.
                ViewType scheduleViewType = ViewType.Schedule;
                if (rdoDraftingView.Checked) {
                    scheduleViewType = ViewType.DraftingView;
                }

                #region Validation

                // The name box is checked only for a new view built from the active worksheet. In
                // selected-segments mode it is cleared, and each segment's name is checked further
                // down instead.
                if (rdoActiveWorksheet.Checked && rdoNewSchedule.Checked && string.IsNullOrWhiteSpace(txtScheduleName.Text)) {
                    TaskDialog dlg = new TaskDialog("Invalid Schedule XL name provided");
                    dlg.MainInstruction = "Please enter a worksheet name.";
                    dlg.Show();
                    okToProcess = false;
                }

                if (rdoActiveWorksheet.Checked && rdoNewSchedule.Checked && ScheduleXL.IsWorksheetNameInvalid(txtScheduleName.Text)) {
                    TaskDialog dlg = new TaskDialog("Invalid Schedule XL name provided");
                    dlg.MainInstruction = "Please enter a valid worksheet name.";
                    dlg.Show();
                    okToProcess = false;
                }

                string viewName = string.Empty;
                Autodesk.Revit.DB.ViewType viewType = scheduleViewType;
                // For an existing view, its stored name, type and graphics options are passed on,
                // so the name check can set the requested name against the view's current one. For
                // a new view the options come from GraphicsOptions.Load and the current name stays
                // empty.
                ScheduleXLView currentView = GetCurrentScheduleXLView();
                GraphicsOptions options = null;
                if (currentView != null) {
                    options = currentView.GraphicsOptions;
                    viewName = currentView.Name;
                    viewType = (Autodesk.Revit.DB.ViewType) (currentView.ViewType);
                }
                else {              // We are adding a new schedule
                    options = GraphicsOptions.Load();
                }

                // Runs in every mode. The prefix and suffix from the graphics options go into the
                // check because they form part of the final view name.
                if (!ScheduleXL.IsOkayToCreateView(revitDocument, txtScheduleName.Text, viewName, scheduleViewType, viewType, options.NamePrefix, options.NameSuffix)) {
                    TaskDialog dlg = new TaskDialog("Cannot create Schedule");
                    dlg.MainInstruction = "Choose a different name for the ScheduleXL worksheet. A schedule with that name already exists.";
                    dlg.Show();
                    okToProcess = false;
                }

                if (rdoSelectedSegments.Checked) {
                    if (chklstSegments.CheckedItems.Count == 0) {
                        TaskDialog dlg = new TaskDialog("Nothing Selected");
                        dlg.MainInstruction = "Please select at least one worksheet or named range.";
                        dlg.Show();
                        okToProcess = false;
                    }
                    else {
                        bool invalidWorksheetFound = false;
                        // Stops at the first checked segment whose name is invalid, so only one
                        // dialog appears however many names are bad.
                        foreach (var item in chklstSegments.CheckedItems) {
                            if (ScheduleXL.IsWorksheetNameInvalid(((SpreadsheetSegmentProperties)item).Name)) {
                                invalidWorksheetFound = true;
                                break;
                            }
                        }
                        if (invalidWorksheetFound) {
                            TaskDialog dlg = new TaskDialog("Invalid Schedule XL name provided");
                            dlg.MainInstruction = "Provide a valid worksheet name.\r\nRefer to 'Naming Worksheets and Named Ranges' in the Help file for more information.";
                            dlg.Show();
                            okToProcess = false;
                        }
                    }
                }

                // Checks the path shown in txtFilePath. A new workbook that has never been saved
                // to disk has no existing file and fails here.
                if (!File.Exists(txtFilePath.Text)) {
                    TaskDialog.Show("File not found", "Unable to create worksheet because the file cannot be found.");
                    okToProcess = false;
                }

                // If the user declines the save, or the save fails or is cancelled, IsModified
                // stays true. The test below then returns false without a further message, and the
                // form stays open.
                if (workbookView.ActiveWorkbook.IsModified) {
                    if (MessageBox.Show("You have made changes to the data. Do you wish to save the changes for daylighting?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        ProcessSaveWorkbook(null, null);
                    }
                }
                #endregion

                // The lock taken here covers building the segment list and the whole
                // ScheduleXL.ProcessSegments call, and it is released in the finally block.
                if (okToProcess && !workbookView.ActiveWorkbook.IsModified) {
                    workbookView.GetLock();

                    List<SpreadsheetSegmentProperties> list = new List<SpreadsheetSegmentProperties>();
                    if (rdoSelectedSegments.Checked) {
                        foreach (var item in chklstSegments.CheckedItems) {
                            SpreadsheetSegmentProperties seg = (SpreadsheetSegmentProperties) item;
                            list.Add(seg);
                        }
                    }
                    else {
                        // In active-worksheet mode a single worksheet segment is built from the
                        // active sheet's name. It is not taken from the checked list.
                        SpreadsheetSegmentProperties seg = new SpreadsheetSegmentProperties(workbookView.ActiveWorksheet.Name, SegmentType.Worksheet);
                        list.Add(seg);
                    }

                    // The last argument is null when a new view is being created. The flag tells
                    // ScheduleXL.ProcessSegments whether the list came from the user's selection.
                    result = (ScheduleXL.ProcessSegments(revitDocument, workbookView.ActiveWorkbook, list, scheduleViewType, options, txtScheduleName.Text, rdoSelectedSegments.Checked, currentView) == ProcessResult.Complete);
                }
                else {
                    result = false;
                }
            }
            catch (Exception ex) {
                result = false;
                Common.SendErrorToDeveloper(ex, "Unable to process selected worksheet.", this);
            }
            finally {
                // The release sits in its own try because on the validation-failure path this
                // method took no lock.
                try { workbookView.ReleaseLock(); }
                catch { }
            }

            lblStatus.Text = "Ready";

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ScheduleXLView GetCurrentScheduleXLView() {
            ScheduleXLView result = null;
            if (rdoExistingSchedule.Checked && cmbSchedule.SelectedItem != null) {
                result = cmbSchedule.SelectedItem as ScheduleXLView;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormLoad_UpdateTabControl() {
            if (rdoActiveWorksheet.Checked) {
                for (int i = 0; i < chklstSegments.Items.Count; i++) {
                    SpreadsheetSegmentProperties seg = chklstSegments.Items[i] as SpreadsheetSegmentProperties;
                    chklstSegments.SetItemChecked(i, (seg.SegmentType == SegmentType.Worksheet) && seg.IsWorksheetNameValid(workbookView.ActiveWorksheet.Name));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSegments() {
            try {
                chklstSegments.Items.Clear();
                txtScheduleName.Clear();
                workbookView.GetLock();
                foreach (IWorksheet worksheet in workbookView.ActiveWorkbook.Worksheets) {
                    SpreadsheetSegmentProperties seg = new SpreadsheetSegmentProperties(worksheet.Name, SegmentType.Worksheet);
                    chklstSegments.Items.Add(seg);
                }
                foreach (IName name in workbookView.ActiveWorkbook.Names) {
                    SpreadsheetSegmentProperties seg = new SpreadsheetSegmentProperties(name.Name, SegmentType.NamedRange);
                    chklstSegments.Items.Add(seg);
                }

            }
            catch { }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
                SetEnabled(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSpreadsheet_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                if (workbookView.ActiveWorkbook.IsModified) {
                    if (MessageBox.Show("You have made changes to the data. Do you wish to save the changes for daylighting?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        ProcessSaveWorkbook(sender, e);

                        if (workbookView.ActiveWorkbook.IsModified) {
                            // We failed to save so cancel the close.
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                try {
                    UserSettings.GetDefault().SpreadsheetFormWindowPosition = this.Location;
                    UserSettings.GetDefault().SpreadsheetFormWindowSize = this.Size;
                    UserSettings.GetDefault().SaveAll();
                }
                catch { }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The form failed to close properly.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmSpreadsheet_Shown(object sender, EventArgs e) {
            try {
                try {
                    if (UserSettings.GetDefault().RememberLastWindowSizeAndPosition) {
                        // In case the user has changed the number of monitors sanity check the window is on screen.
                        bool windowOffScreen = false;
                        if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null) {
                            if (UserSettings.GetDefault().SpreadsheetFormWindowPosition.X > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetDefault().SpreadsheetFormWindowPosition.X + UserSettings.GetDefault().SpreadsheetFormWindowSize.Width < 0) {
                                Location = new System.Drawing.Point(200, 200);
                                windowOffScreen = true;
                            }
                        }

                        if (!windowOffScreen) {
                            if (UserSettings.GetDefault().SpreadsheetFormWindowPosition.X != 0 || UserSettings.GetDefault().SpreadsheetFormWindowPosition.Y != 0) { Location = UserSettings.GetDefault().SpreadsheetFormWindowPosition; }
                            if (UserSettings.GetDefault().SpreadsheetFormWindowSize.Width != 0 || UserSettings.GetDefault().SpreadsheetFormWindowSize.Height != 0) { Size = UserSettings.GetDefault().SpreadsheetFormWindowSize; }
                        }
                    }
                    else {
                        Location = new System.Drawing.Point(200, 200);
                    }
                }
                catch { }

                SetEnabled(true);
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The form failed to load properly.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnNew_Click(object sender, EventArgs e) {
            try {
                if (workbookView.ActiveWorkbook.IsModified) {
                    if (MessageBox.Show("You have made changes to the data. Do you wish to save the changes for daylighting?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        ProcessSaveWorkbook(sender, e);

                        if (workbookView.ActiveWorkbook.IsModified) {
                            return;
                        }
                    }
                }

                workbookView.GetLock();
                IWorkbook workbook = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Add();
                workbookView.ActiveWorkbook.Close();
                workbookView.ActiveWorkbook = workbook;
                workbookView.ActiveWorkbook.IsModified = false;
                workbookView.ReleaseLock();
                // Writing the new FullName fires txtFilePath's TextChanged handler when the text
                // changes, which re-lists the empty workbook's segments.
                txtFilePath.Text = workbookView.ActiveWorkbook.FullName;
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The new worksheet command failed.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnCut_Click(object sender, EventArgs e) {
            try {
                workbookView.Cut();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The cut command failed.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnCopy_Click(object sender, EventArgs e) {
            try {
                workbookView.Copy();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The copy command failed.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnPaste_Click(object sender, EventArgs e) {
            try {
                workbookView.Paste();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The paste command failed.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadSpreadsheet(string path, SpreadsheetSegmentProperties segmentProperties) {
            try {
                workbookView.GetLock();

                SpreadsheetGear.IWorkbookSet set = Factory.GetWorkbookSet();
                IWorkbook workbook = set.Workbooks.Add();

                workbook = set.Workbooks.Open(path);
                workbookView.ActiveWorkbook.Close();
                workbookView.ActiveWorkbook = workbook;

                var ws = Common.GetSegmentByName(workbook, segmentProperties);
                if (ws != null) {
                    try { workbookView.ActiveWorksheet = ws; }
                    catch { }
                }

                workbookView.ReleaseLock();

                txtFilePath.Text = workbookView.ActiveWorkbook.FullName;
            }
            catch (Exception ex) {
                string message = string.Format("Unable to load the file \"{0}\".", path);
                Common.SendErrorToDeveloper(ex, message, this);

                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnOpen_Click(object sender, EventArgs e) {
            try {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = ScheduleXL.SpreadsheetFileFilter;
                dlg.Title = "Open worksheet in ScheduleXL...";
                dlg.CheckPathExists = true;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    if (workbookView.ActiveWorkbook.IsModified) {
                        if (MessageBox.Show("You have made changes to the data. Do you wish to save the changes for daylighting?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                            ProcessSaveWorkbook(sender, e);

                            if (workbookView.ActiveWorkbook.IsModified) {
                                return;
                            }
                        }
                    }

                    LoadSpreadsheet(dlg.FileName, null);
                }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The open command failed.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSaveWorkbook(object sender, EventArgs e) {
            try {
                if (File.Exists(workbookView.ActiveWorkbook.FullName)) {
                    workbookView.GetLock();
                    workbookView.ActiveWorkbook.Save();
                    workbookView.ReleaseLock();
                }
                else {
                    ProcessSaveWorkbookAs(sender, e);
                }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The save command failed.", this);

                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                if (workbookView.RangeSelection.RowCount > 0) {
                    try { workbookView.RangeSelection.EntireRow.Delete(); }
                    catch (Exception ex) { TaskDialog.Show("Cannot Delete Rows", ex.Message); }
                }
                workbookView.ReleaseLock();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The delete rows command failed.", this);
                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteColumnsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                if (workbookView.RangeSelection.ColumnCount > 0) {
                    try { workbookView.RangeSelection.EntireColumn.Delete(); }
                    catch (Exception ex) { TaskDialog.Show("Cannot Delete Columns", ex.Message); }
                }
                workbookView.ReleaseLock();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The delete column command failed.", this);
                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pasteValuesToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.PasteSpecial(PasteType.Values, PasteOperation.None, false, false);
            }
            catch (Exception ex) {
                TaskDialog.Show("Paste Special: Values", ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pasteFormatToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.PasteSpecial(PasteType.ValuesAndNumberFormats, PasteOperation.None, false, false);
            }
            catch (Exception ex) {
                TaskDialog.Show("Paste Special: Format", ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.Insert(InsertShiftDirection.Down);
            }
            catch (Exception ex) {
                TaskDialog.Show("Insert: Rows", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertEntireRowsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.EntireRow.Insert(InsertShiftDirection.Down);
            }
            catch (Exception ex) {
                TaskDialog.Show("Insert: Entire Rows", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertEntireColumnsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.EntireColumn.Insert(InsertShiftDirection.Right);
            }
            catch (Exception ex) {
                TaskDialog.Show("Insert: Entire Columns", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.Delete(DeleteShiftDirection.Up);
            }
            catch (Exception ex) {
                TaskDialog.Show("Delete: Row(s)", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteLeftToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.Delete(DeleteShiftDirection.Left);
            }
            catch (Exception ex) {
                TaskDialog.Show("Delete: Row(s)", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.Clear();
            }
            catch (Exception ex) {
                TaskDialog.Show("Clear Content", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertColToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                workbookView.RangeSelection.Insert(InsertShiftDirection.Right);
            }
            catch (Exception ex) {
                TaskDialog.Show("Insert: Rows", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void hideToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                if (workbookView.RangeSelection.IsEntireRows) {
                    workbookView.RangeSelection.EntireRow.Hidden = true;
                }
                else if (workbookView.RangeSelection.IsEntireColumns) {
                    workbookView.RangeSelection.EntireColumn.Hidden = true;
                }
            }
            catch (Exception ex) {
                TaskDialog.Show("Hide: Row(s) or Column(s)", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void unhideToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                workbookView.GetLock();
                if (workbookView.RangeSelection.IsEntireRows) {
                    workbookView.RangeSelection.EntireRow.Hidden = false;
                }
                else if (workbookView.RangeSelection.IsEntireColumns) {
                    workbookView.RangeSelection.EntireColumn.Hidden = false;
                }
            }
            catch (Exception ex) {
                TaskDialog.Show("Unhide: Row(s) or Column(s)", ex.Message);
            }
            finally {
                try { workbookView.ReleaseLock(); }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void spreadsheetContextMenu1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                rowsToolStripMenuItem.Enabled = workbookView.RangeSelection.IsEntireRows;
                columnsToolStripMenuItem.Enabled = workbookView.RangeSelection.IsEntireColumns;
                hideRowOrColumnToolStripMenuItem.Enabled = workbookView.RangeSelection.IsEntireColumns || workbookView.RangeSelection.IsEntireRows;
                unhideRowOrColumnToolStripMenuItem.Enabled = hideRowOrColumnToolStripMenuItem.Enabled;
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoSelectedSegments_CheckedChanged(object sender, EventArgs e) {
            try {
                SetEnabled(true);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoActiveWorksheet_CheckedChanged(object sender, EventArgs e) {
            try {
                SetEnabled(true);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectAll_Click(object sender, EventArgs e) {
            try {
                for (int i = 0; i < chklstSegments.Items.Count; i++) {
                    chklstSegments.SetItemChecked(i, true);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnExit_Click(object sender, EventArgs e) {
            try {
                Close();
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "There was an error trying to close the form.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectNone_Click(object sender, EventArgs e) {
            try {
                for (int i = 0; i < chklstSegments.Items.Count; i++) {
                    chklstSegments.SetItemChecked(i, false);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnViewSchedule_Click(object sender, EventArgs e) {
            try {
                if (workbookView.ActiveWorkbook.IsModified) {
                    if (MessageBox.Show("You have made changes to the data. Do you wish to save the changes for daylighting?", "Save Changes?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        ProcessSaveWorkbook(sender, e);
                    }
                }

                if (!workbookView.ActiveWorkbook.IsModified) {
                    string text = workbookView.ActiveWorkbook.FullName;
                    tlsbtnNew_Click(sender, e);
                    System.Diagnostics.Process.Start(text);
                }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "Cannot view the schedule.", this);

                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessSaveWorkbookAs(object sender, EventArgs e) {
            try {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Excel Files|*.xlsx|Excel 97-2003 Files|*.xls";
                dlg.Title = "Save Current worksheet as...";
                dlg.DefaultExt = "xls";
                if (!string.IsNullOrWhiteSpace(workbookView.ActiveWorkbook.FullName)) { dlg.FileName = workbookView.ActiveWorkbook.FullName; }
                dlg.CheckPathExists = true;
                dlg.OverwritePrompt = true;
                dlg.RestoreDirectory = true;
                dlg.AddExtension = true;
                if (dlg.ShowDialog() == DialogResult.OK) {
                    workbookView.GetLock();
                    string extension = System.IO.Path.GetExtension(dlg.FileName).ToLower();
                    SpreadsheetGear.FileFormat fileFormat = SpreadsheetGear.FileFormat.OpenXMLWorkbook;
                    if (string.Equals(extension, ".xlsm")) {
                        fileFormat = FileFormat.OpenXMLWorkbookMacroEnabled;
                    }
                    else if (string.Equals(extension, ".xltx")) {
                        fileFormat = FileFormat.OpenXMLTemplate;
                    }
                    else if (string.Equals(extension, ".xltm")) {
                        fileFormat = FileFormat.OpenXMLTemplateMacroEnabled;
                    }
                    else if (string.Equals(extension, ".xls")) {
                        fileFormat = FileFormat.Excel8;
                    }
                    workbookView.ActiveWorkbook.SaveAs(dlg.FileName, fileFormat);
                    workbookView.ReleaseLock();
                    // The new path fires txtFilePath's TextChanged handler when it differs from
                    // the old one, so the segment list is rebuilt from the saved workbook.
                    txtFilePath.Text = workbookView.ActiveWorkbook.FullName;
                }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "The save command failed.", this);
                try {
                    workbookView.ReleaseLock();
                }
                catch { }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleTabControl_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e) {
            try {
                // When the user changes tabs in ScheduleXL update the schedule name if the user has not already changed it (still contains the previous tab name).
                if (rdoActiveWorksheet.Checked && txtScheduleName.Text.Contains(workbookView.ActiveWorkbook.ActiveWorksheet.Name)) {
                    txtScheduleName.Text = txtScheduleName.Text.Replace(workbookView.ActiveWorkbook.ActiveWorksheet.Name, workbookView.ActiveWorkbook.Worksheets[e.TabIndex].Name);
                }
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScheduleTabControl_ActiveTabChanged(object sender, ActiveTabChangedEventArgs e) {
            try {
                FormLoad_UpdateTabControl();
            }
            catch { }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void txtFilePath_TextChanged(object sender, EventArgs e) {
            try {
                ProcessSegments();
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnManageSchedules_Click(object sender, EventArgs e) {
            try {
                if (ProcessWorksheet()) {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "Unable to process worksheet.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoExistingSchedule_CheckedChanged(object sender, EventArgs e) {
            try {
                cmbSchedule.Enabled = rdoExistingSchedule.Checked;
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnEdit_Click(object sender, EventArgs e) {
            try {
                spreadsheetContextMenu1.Show(Cursor.Position);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tlsbtnGraphicsOptions_Click(object sender, EventArgs e) {
            try {
                frmGraphicsOptions form = new frmGraphicsOptions(GetCurrentScheduleXLView());
                form.ShowDialog(this);
            }
            catch (Exception ex) {
                Common.SendErrorToDeveloper(ex, "Unable to open formatting options.", this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cmbSchedule_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                ScheduleXLView item = cmbSchedule.SelectedItem as ScheduleXLView;
                rdoSchedule.Checked = item.ViewType == ((int) Autodesk.Revit.DB.ViewType.Schedule);
                rdoDraftingView.Checked = item.ViewType == ((int) Autodesk.Revit.DB.ViewType.DraftingView);
            }
            catch { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpreadsheet));
            statusStrip = new System.Windows.Forms.StatusStrip();
            lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            spreadsheetContextMenu1 = new System.Windows.Forms.ContextMenuStrip(components);
            cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pasteSpecialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pasteValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pasteFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            rowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            columnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            insertRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            insertColToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            insertEntireRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            insertEntireColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteEntireRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            deleteEntireColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            hideRowOrColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            unhideRowOrColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            panelOptions = new System.Windows.Forms.Panel();
            grpScheduleType = new System.Windows.Forms.GroupBox();
            rdoSchedule = new System.Windows.Forms.RadioButton();
            rdoDraftingView = new System.Windows.Forms.RadioButton();
            lblScheduleName = new System.Windows.Forms.Label();
            txtScheduleName = new System.Windows.Forms.TextBox();
            cmbSchedule = new System.Windows.Forms.ComboBox();
            rdoExistingSchedule = new System.Windows.Forms.RadioButton();
            rdoNewSchedule = new System.Windows.Forms.RadioButton();
            grpSource = new System.Windows.Forms.GroupBox();
            rdoSelectedSegments = new System.Windows.Forms.RadioButton();
            rdoActiveWorksheet = new System.Windows.Forms.RadioButton();
            chklstSegments = new System.Windows.Forms.CheckedListBox();
            btnSelectNone = new System.Windows.Forms.Button();
            btnSelectAll = new System.Windows.Forms.Button();
            lblFile = new System.Windows.Forms.Label();
            txtFilePath = new System.Windows.Forms.TextBox();
            btnExit = new System.Windows.Forms.Button();
            btnManageSchedules = new System.Windows.Forms.Button();
            workbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            formulaBar = new SpreadsheetGear.Windows.Forms.FormulaBar();
            tlsbtnNew = new System.Windows.Forms.ToolStripButton();
            toolStrip = new System.Windows.Forms.ToolStrip();
            tlsbtnOpen = new System.Windows.Forms.ToolStripButton();
            tlsbtnSave = new System.Windows.Forms.ToolStripButton();
            tlsbtnSaveAs = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            tlsbtnEdit = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            tlsbtnViewSchedule = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            tlsbtnGraphicsOptions = new System.Windows.Forms.ToolStripButton();
            statusStrip.SuspendLayout();
            spreadsheetContextMenu1.SuspendLayout();
            panelOptions.SuspendLayout();
            grpScheduleType.SuspendLayout();
            grpSource.SuspendLayout();
            toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblStatus });
            statusStrip.Location = new System.Drawing.Point(0, 439);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(808, 22);
            statusStrip.TabIndex = 10;
            statusStrip.Text = "Status";
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(39, 17);
            lblStatus.Text = "Ready";
            // 
            // spreadsheetContextMenu1
            // 
            spreadsheetContextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cutToolStripMenuItem, copyToolStripMenuItem, pasteToolStripMenuItem, pasteSpecialToolStripMenuItem, toolStripSeparator1, rowsToolStripMenuItem, columnsToolStripMenuItem, toolStripSeparator2, insertToolStripMenuItem, deleteMenuToolStripMenuItem, clearToolStripMenuItem, toolStripSeparator3, hideRowOrColumnToolStripMenuItem, unhideRowOrColumnToolStripMenuItem });
            spreadsheetContextMenu1.Name = "spreadsheetContextMenu1";
            spreadsheetContextMenu1.Size = new System.Drawing.Size(167, 264);
            spreadsheetContextMenu1.Opening += new System.ComponentModel.CancelEventHandler(spreadsheetContextMenu1_Opening);
            // 
            // cutToolStripMenuItem
            // 
            cutToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("cutToolStripMenuItem.Image");
            cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            cutToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            cutToolStripMenuItem.Text = "Cut";
            cutToolStripMenuItem.Click += new System.EventHandler(tlsbtnCut_Click);
            // 
            // copyToolStripMenuItem
            // 
            copyToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("copyToolStripMenuItem.Image");
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += new System.EventHandler(tlsbtnCopy_Click);
            // 
            // pasteToolStripMenuItem
            // 
            pasteToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("pasteToolStripMenuItem.Image");
            pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            pasteToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            pasteToolStripMenuItem.Text = "Paste";
            pasteToolStripMenuItem.Click += new System.EventHandler(tlsbtnPaste_Click);
            // 
            // pasteSpecialToolStripMenuItem
            // 
            pasteSpecialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { pasteValuesToolStripMenuItem, pasteFormatToolStripMenuItem });
            pasteSpecialToolStripMenuItem.Name = "pasteSpecialToolStripMenuItem";
            pasteSpecialToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            pasteSpecialToolStripMenuItem.Text = "Paste Special";
            // 
            // pasteValuesToolStripMenuItem
            // 
            pasteValuesToolStripMenuItem.Name = "pasteValuesToolStripMenuItem";
            pasteValuesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            pasteValuesToolStripMenuItem.Text = "Values";
            pasteValuesToolStripMenuItem.Click += new System.EventHandler(pasteValuesToolStripMenuItem_Click);
            // 
            // pasteFormatToolStripMenuItem
            // 
            pasteFormatToolStripMenuItem.Name = "pasteFormatToolStripMenuItem";
            pasteFormatToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            pasteFormatToolStripMenuItem.Text = "Values and Number Formats";
            pasteFormatToolStripMenuItem.Click += new System.EventHandler(pasteFormatToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
            // 
            // rowsToolStripMenuItem
            // 
            rowsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("rowsToolStripMenuItem.Image");
            rowsToolStripMenuItem.Name = "rowsToolStripMenuItem";
            rowsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            rowsToolStripMenuItem.Text = "Delete Rows";
            rowsToolStripMenuItem.Click += new System.EventHandler(deleteRowsToolStripMenuItem_Click);
            // 
            // columnsToolStripMenuItem
            // 
            columnsToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("columnsToolStripMenuItem.Image");
            columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            columnsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            columnsToolStripMenuItem.Text = "Delete Columns";
            columnsToolStripMenuItem.Click += new System.EventHandler(deleteColumnsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(163, 6);
            // 
            // insertToolStripMenuItem
            // 
            insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { insertRowsToolStripMenuItem, insertColToolStripMenuItem, insertEntireRowsToolStripMenuItem, insertEntireColumnsToolStripMenuItem });
            insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            insertToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            insertToolStripMenuItem.Text = "Insert";
            // 
            // insertRowsToolStripMenuItem
            // 
            insertRowsToolStripMenuItem.Name = "insertRowsToolStripMenuItem";
            insertRowsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            insertRowsToolStripMenuItem.Text = "Shift Cells Down";
            insertRowsToolStripMenuItem.Click += new System.EventHandler(insertRowsToolStripMenuItem_Click);
            // 
            // insertColToolStripMenuItem
            // 
            insertColToolStripMenuItem.Name = "insertColToolStripMenuItem";
            insertColToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            insertColToolStripMenuItem.Text = "Shift Cells Right";
            insertColToolStripMenuItem.Click += new System.EventHandler(insertColToolStripMenuItem_Click);
            // 
            // insertEntireRowsToolStripMenuItem
            // 
            insertEntireRowsToolStripMenuItem.Name = "insertEntireRowsToolStripMenuItem";
            insertEntireRowsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            insertEntireRowsToolStripMenuItem.Text = "Entire Rows";
            insertEntireRowsToolStripMenuItem.Click += new System.EventHandler(insertEntireRowsToolStripMenuItem_Click);
            // 
            // insertEntireColumnsToolStripMenuItem
            // 
            insertEntireColumnsToolStripMenuItem.Name = "insertEntireColumnsToolStripMenuItem";
            insertEntireColumnsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            insertEntireColumnsToolStripMenuItem.Text = "Entire Columns";
            insertEntireColumnsToolStripMenuItem.Click += new System.EventHandler(insertEntireColumnsToolStripMenuItem_Click);
            // 
            // deleteMenuToolStripMenuItem
            // 
            deleteMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { deleteUpToolStripMenuItem, deleteLeftToolStripMenuItem, deleteEntireRowsToolStripMenuItem, deleteEntireColumnsToolStripMenuItem });
            deleteMenuToolStripMenuItem.Name = "deleteMenuToolStripMenuItem";
            deleteMenuToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            deleteMenuToolStripMenuItem.Text = "Delete";
            // 
            // deleteUpToolStripMenuItem
            // 
            deleteUpToolStripMenuItem.Name = "deleteUpToolStripMenuItem";
            deleteUpToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            deleteUpToolStripMenuItem.Text = "Shift Cells Up";
            deleteUpToolStripMenuItem.Click += new System.EventHandler(deleteToolStripMenuItem_Click);
            // 
            // deleteLeftToolStripMenuItem
            // 
            deleteLeftToolStripMenuItem.Name = "deleteLeftToolStripMenuItem";
            deleteLeftToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            deleteLeftToolStripMenuItem.Text = "Shift Cells Left";
            deleteLeftToolStripMenuItem.Click += new System.EventHandler(deleteLeftToolStripMenuItem_Click);
            // 
            // deleteEntireRowsToolStripMenuItem
            // 
            deleteEntireRowsToolStripMenuItem.Name = "deleteEntireRowsToolStripMenuItem";
            deleteEntireRowsToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            deleteEntireRowsToolStripMenuItem.Text = "Entire Rows";
            deleteEntireRowsToolStripMenuItem.Click += new System.EventHandler(deleteRowsToolStripMenuItem_Click);
            // 
            // deleteEntireColumnsToolStripMenuItem
            // 
            deleteEntireColumnsToolStripMenuItem.Name = "deleteEntireColumnsToolStripMenuItem";
            deleteEntireColumnsToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            deleteEntireColumnsToolStripMenuItem.Text = "Entire Columns";
            deleteEntireColumnsToolStripMenuItem.Click += new System.EventHandler(deleteColumnsToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            clearToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            clearToolStripMenuItem.Text = "Clear Contents";
            clearToolStripMenuItem.Click += new System.EventHandler(clearToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(163, 6);
            // 
            // hideRowOrColumnToolStripMenuItem
            // 
            hideRowOrColumnToolStripMenuItem.Name = "hideRowOrColumnToolStripMenuItem";
            hideRowOrColumnToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            hideRowOrColumnToolStripMenuItem.Text = "Hide";
            hideRowOrColumnToolStripMenuItem.Click += new System.EventHandler(hideToolStripMenuItem_Click);
            // 
            // unhideRowOrColumnToolStripMenuItem
            // 
            unhideRowOrColumnToolStripMenuItem.Name = "unhideRowOrColumnToolStripMenuItem";
            unhideRowOrColumnToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            unhideRowOrColumnToolStripMenuItem.Text = "Unhide";
            unhideRowOrColumnToolStripMenuItem.Click += new System.EventHandler(unhideToolStripMenuItem_Click);
            // 
            // panelOptions
            // 
            panelOptions.Controls.Add(grpScheduleType);
            panelOptions.Controls.Add(lblScheduleName);
            panelOptions.Controls.Add(txtScheduleName);
            panelOptions.Controls.Add(cmbSchedule);
            panelOptions.Controls.Add(rdoExistingSchedule);
            panelOptions.Controls.Add(rdoNewSchedule);
            panelOptions.Controls.Add(grpSource);
            panelOptions.Controls.Add(lblFile);
            panelOptions.Controls.Add(txtFilePath);
            panelOptions.Controls.Add(btnExit);
            panelOptions.Controls.Add(btnManageSchedules);
            panelOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelOptions.Location = new System.Drawing.Point(0, 255);
            panelOptions.Name = "panelOptions";
            panelOptions.Size = new System.Drawing.Size(808, 184);
            panelOptions.TabIndex = 17;
            // 
            // grpScheduleType
            // 
            grpScheduleType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            grpScheduleType.Controls.Add(rdoSchedule);
            grpScheduleType.Controls.Add(rdoDraftingView);
            grpScheduleType.Location = new System.Drawing.Point(368, 130);
            grpScheduleType.Name = "grpScheduleType";
            grpScheduleType.Size = new System.Drawing.Size(230, 39);
            grpScheduleType.TabIndex = 10;
            grpScheduleType.TabStop = false;
            grpScheduleType.Text = "View Type";
            // 
            // rdoSchedule
            // 
            rdoSchedule.AutoSize = true;
            rdoSchedule.Checked = true;
            rdoSchedule.Location = new System.Drawing.Point(6, 14);
            rdoSchedule.Name = "rdoSchedule";
            rdoSchedule.Size = new System.Drawing.Size(96, 17);
            rdoSchedule.TabIndex = 2;
            rdoSchedule.TabStop = true;
            rdoSchedule.Text = "Schedule";
            rdoSchedule.UseVisualStyleBackColor = true;
            rdoSchedule.CheckedChanged += new System.EventHandler(rdoExistingSchedule_CheckedChanged);
            // 
            // rdoDraftingView
            // 
            rdoDraftingView.AutoSize = true;
            rdoDraftingView.Location = new System.Drawing.Point(127, 14);
            rdoDraftingView.Name = "rdoDraftingView";
            rdoDraftingView.Size = new System.Drawing.Size(88, 17);
            rdoDraftingView.TabIndex = 2;
            rdoDraftingView.Text = "Drafting View";
            rdoDraftingView.UseVisualStyleBackColor = true;
            rdoDraftingView.CheckedChanged += new System.EventHandler(rdoExistingSchedule_CheckedChanged);
            // 
            // lblScheduleName
            // 
            lblScheduleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblScheduleName.AutoSize = true;
            lblScheduleName.Location = new System.Drawing.Point(380, 51);
            lblScheduleName.Name = "lblScheduleName";
            lblScheduleName.Size = new System.Drawing.Size(64, 13);
            lblScheduleName.TabIndex = 9;
            lblScheduleName.Text = "View Name:";
            // 
            // txtScheduleName
            // 
            txtScheduleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            txtScheduleName.Location = new System.Drawing.Point(536, 48);
            txtScheduleName.Name = "txtScheduleName";
            txtScheduleName.Size = new System.Drawing.Size(260, 20);
            txtScheduleName.TabIndex = 1;
            // 
            // cmbSchedule
            // 
            cmbSchedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            cmbSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSchedule.Enabled = false;
            cmbSchedule.FormattingEnabled = true;
            cmbSchedule.Location = new System.Drawing.Point(536, 100);
            cmbSchedule.Name = "cmbSchedule";
            cmbSchedule.Size = new System.Drawing.Size(260, 21);
            cmbSchedule.Sorted = true;
            cmbSchedule.TabIndex = 4;
            cmbSchedule.SelectedIndexChanged += new System.EventHandler(cmbSchedule_SelectedIndexChanged);
            // 
            // rdoExistingSchedule
            // 
            rdoExistingSchedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            rdoExistingSchedule.AutoSize = true;
            rdoExistingSchedule.Enabled = false;
            rdoExistingSchedule.Location = new System.Drawing.Point(381, 101);
            rdoExistingSchedule.Name = "rdoExistingSchedule";
            rdoExistingSchedule.Size = new System.Drawing.Size(136, 17);
            rdoExistingSchedule.TabIndex = 3;
            rdoExistingSchedule.TabStop = true;
            rdoExistingSchedule.Text = "Update Existing View";
            rdoExistingSchedule.UseVisualStyleBackColor = true;
            // 
            // rdoNewSchedule
            // 
            rdoNewSchedule.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            rdoNewSchedule.AutoSize = true;
            rdoNewSchedule.Checked = true;
            rdoNewSchedule.Location = new System.Drawing.Point(381, 78);
            rdoNewSchedule.Name = "rdoNewSchedule";
            rdoNewSchedule.Size = new System.Drawing.Size(118, 17);
            rdoNewSchedule.TabIndex = 2;
            rdoNewSchedule.TabStop = true;
            rdoNewSchedule.Text = "Create New View";
            rdoNewSchedule.UseVisualStyleBackColor = true;
            rdoNewSchedule.CheckedChanged += new System.EventHandler(rdoExistingSchedule_CheckedChanged);
            // 
            // grpSource
            // 
            grpSource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpSource.Controls.Add(rdoSelectedSegments);
            grpSource.Controls.Add(rdoActiveWorksheet);
            grpSource.Controls.Add(chklstSegments);
            grpSource.Controls.Add(btnSelectNone);
            grpSource.Controls.Add(btnSelectAll);
            grpSource.Location = new System.Drawing.Point(12, 37);
            grpSource.Name = "grpSource";
            grpSource.Size = new System.Drawing.Size(350, 140);
            grpSource.TabIndex = 0;
            grpSource.TabStop = false;
            grpSource.Text = "Source";
            // 
            // rdoSelectedSegments
            // 
            rdoSelectedSegments.Location = new System.Drawing.Point(16, 46);
            rdoSelectedSegments.Name = "rdoSelectedSegments";
            rdoSelectedSegments.Size = new System.Drawing.Size(135, 46);
            rdoSelectedSegments.TabIndex = 1;
            rdoSelectedSegments.Text = "Selected Worksheets and Named Ranges";
            rdoSelectedSegments.UseVisualStyleBackColor = true;
            rdoSelectedSegments.CheckedChanged += new System.EventHandler(rdoSelectedSegments_CheckedChanged);
            // 
            // rdoActiveWorksheet
            // 
            rdoActiveWorksheet.Checked = true;
            rdoActiveWorksheet.Location = new System.Drawing.Point(16, 23);
            rdoActiveWorksheet.Name = "rdoActiveWorksheet";
            rdoActiveWorksheet.Size = new System.Drawing.Size(135, 17);
            rdoActiveWorksheet.TabIndex = 0;
            rdoActiveWorksheet.TabStop = true;
            rdoActiveWorksheet.Text = "Active Worksheet";
            rdoActiveWorksheet.UseVisualStyleBackColor = true;
            rdoActiveWorksheet.CheckedChanged += new System.EventHandler(rdoActiveWorksheet_CheckedChanged);
            // 
            // chklstSegments
            // 
            chklstSegments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            chklstSegments.CheckOnClick = true;
            chklstSegments.Enabled = false;
            chklstSegments.FormattingEnabled = true;
            chklstSegments.Location = new System.Drawing.Point(157, 11);
            chklstSegments.Name = "chklstSegments";
            chklstSegments.Size = new System.Drawing.Size(187, 124);
            chklstSegments.TabIndex = 2;
            // 
            // btnSelectNone
            // 
            btnSelectNone.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSelectNone.Location = new System.Drawing.Point(97, 98);
            btnSelectNone.Name = "btnSelectNone";
            btnSelectNone.Size = new System.Drawing.Size(54, 34);
            btnSelectNone.TabIndex = 4;
            btnSelectNone.Text = "None";
            btnSelectNone.UseVisualStyleBackColor = true;
            btnSelectNone.Click += new System.EventHandler(btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            btnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnSelectAll.Location = new System.Drawing.Point(37, 98);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new System.Drawing.Size(54, 34);
            btnSelectAll.TabIndex = 3;
            btnSelectAll.Text = "All";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += new System.EventHandler(btnSelectAll_Click);
            // 
            // lblFile
            // 
            lblFile.AutoSize = true;
            lblFile.Location = new System.Drawing.Point(12, 12);
            lblFile.Name = "lblFile";
            lblFile.Size = new System.Drawing.Size(51, 13);
            lblFile.TabIndex = 2;
            lblFile.Text = "File Path:";
            // 
            // txtFilePath
            // 
            txtFilePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFilePath.Location = new System.Drawing.Point(86, 9);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.ReadOnly = true;
            txtFilePath.Size = new System.Drawing.Size(710, 20);
            txtFilePath.TabIndex = 1;
            txtFilePath.TextChanged += new System.EventHandler(txtFilePath_TextChanged);
            // 
            // btnExit
            // 
            btnExit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnExit.Location = new System.Drawing.Point(703, 135);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(93, 34);
            btnExit.TabIndex = 6;
            btnExit.Text = "Cancel";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += new System.EventHandler(btnExit_Click);
            // 
            // btnManageSchedules
            // 
            btnManageSchedules.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnManageSchedules.Location = new System.Drawing.Point(604, 135);
            btnManageSchedules.Name = "btnManageSchedules";
            btnManageSchedules.Size = new System.Drawing.Size(93, 34);
            btnManageSchedules.TabIndex = 5;
            btnManageSchedules.Text = "OK";
            btnManageSchedules.UseVisualStyleBackColor = true;
            btnManageSchedules.Click += new System.EventHandler(btnManageSchedules_Click);
            // 
            // workbookView
            // 
            workbookView.AllowChartExplorer = false;
            workbookView.AllowRangeExplorer = false;
            workbookView.AllowShapeExplorer = false;
            workbookView.AllowWorkbookDesigner = false;
            workbookView.AllowWorkbookExplorer = false;
            workbookView.ContextMenuStrip = spreadsheetContextMenu1;
            workbookView.Dock = System.Windows.Forms.DockStyle.Fill;
            workbookView.FormulaBar = formulaBar;
            workbookView.Location = new System.Drawing.Point(0, 52);
            workbookView.Name = "workbookView";
            workbookView.Size = new System.Drawing.Size(808, 203);
            workbookView.TabIndex = 18;
            workbookView.WorkbookSetState = resources.GetString("workbookView.WorkbookSetState");
            workbookView.ActiveTabChanged += new SpreadsheetGear.Windows.Forms.ActiveTabChangedEventHandler(ScheduleTabControl_ActiveTabChanged);
            workbookView.ActiveTabChanging += new SpreadsheetGear.Windows.Forms.ActiveTabChangingEventHandler(ScheduleTabControl_ActiveTabChanging);
            // 
            // formulaBar
            // 
            formulaBar.Dock = System.Windows.Forms.DockStyle.Top;
            formulaBar.Location = new System.Drawing.Point(0, 25);
            formulaBar.Name = "formulaBar";
            formulaBar.Size = new System.Drawing.Size(808, 27);
            formulaBar.TabIndex = 0;
            formulaBar.TabStop = false;
            // 
            // tlsbtnNew
            // 
            tlsbtnNew.Image = (System.Drawing.Image)resources.GetObject("tlsbtnNew.Image");
            tlsbtnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnNew.Name = "tlsbtnNew";
            tlsbtnNew.Size = new System.Drawing.Size(51, 22);
            tlsbtnNew.Text = "New";
            tlsbtnNew.Click += new System.EventHandler(tlsbtnNew_Click);
            // 
            // toolStrip
            // 
            toolStrip.BackColor = System.Drawing.Color.White;
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tlsbtnNew, tlsbtnOpen, tlsbtnSave, tlsbtnSaveAs, toolStripSeparator4, tlsbtnEdit, toolStripSeparator5, tlsbtnViewSchedule, toolStripSeparator6, tlsbtnGraphicsOptions });
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Padding = new System.Windows.Forms.Padding(0);
            toolStrip.Size = new System.Drawing.Size(808, 25);
            toolStrip.TabIndex = 19;
            toolStrip.Text = "toolStrip";
            // 
            // tlsbtnOpen
            // 
            tlsbtnOpen.Image = (System.Drawing.Image)resources.GetObject("tlsbtnOpen.Image");
            tlsbtnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnOpen.Name = "tlsbtnOpen";
            tlsbtnOpen.Size = new System.Drawing.Size(65, 22);
            tlsbtnOpen.Text = "Open";
            tlsbtnOpen.Click += new System.EventHandler(tlsbtnOpen_Click);
            // 
            // tlsbtnSave
            // 
            tlsbtnSave.Image = (System.Drawing.Image)resources.GetObject("tlsbtnSave.Image");
            tlsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnSave.Name = "tlsbtnSave";
            tlsbtnSave.Size = new System.Drawing.Size(51, 22);
            tlsbtnSave.Text = "Save";
            tlsbtnSave.Click += new System.EventHandler(ProcessSaveWorkbook);
            // 
            // tlsbtnSaveAs
            // 
            tlsbtnSaveAs.Image = (System.Drawing.Image)resources.GetObject("tlsbtnSaveAs.Image");
            tlsbtnSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnSaveAs.Name = "tlsbtnSaveAs";
            tlsbtnSaveAs.Size = new System.Drawing.Size(76, 22);
            tlsbtnSaveAs.Text = "Save As";
            tlsbtnSaveAs.ToolTipText = "Save As";
            tlsbtnSaveAs.Click += new System.EventHandler(ProcessSaveWorkbookAs);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tlsbtnEdit
            // 
            tlsbtnEdit.Image = (System.Drawing.Image)resources.GetObject("tlsbtnEdit.Image");
            tlsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnEdit.Name = "tlsbtnEdit";
            tlsbtnEdit.Size = new System.Drawing.Size(47, 22);
            tlsbtnEdit.Text = "Edit";
            tlsbtnEdit.Click += new System.EventHandler(tlsbtnEdit_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tlsbtnViewSchedule
            // 
            tlsbtnViewSchedule.Image = (System.Drawing.Image)resources.GetObject("tlsbtnViewSchedule.Image");
            tlsbtnViewSchedule.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnViewSchedule.Name = "tlsbtnViewSchedule";
            tlsbtnViewSchedule.Size = new System.Drawing.Size(110, 22);
            tlsbtnViewSchedule.Text = "Open in Excel";
            tlsbtnViewSchedule.Click += new System.EventHandler(btnViewSchedule_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tlsbtnGraphicsOptions
            // 
            tlsbtnGraphicsOptions.Image = (System.Drawing.Image)resources.GetObject("tlsbtnGraphicsOptions.Image");
            tlsbtnGraphicsOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            tlsbtnGraphicsOptions.Name = "tlsbtnGraphicsOptions";
            tlsbtnGraphicsOptions.Size = new System.Drawing.Size(127, 22);
            tlsbtnGraphicsOptions.Text = "Formatting Options";
            tlsbtnGraphicsOptions.Click += new System.EventHandler(tlsbtnGraphicsOptions_Click);
            // 
            // frmSpreadsheet
            // 
            AcceptButton = btnManageSchedules;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnExit;
            ClientSize = new System.Drawing.Size(808, 461);
            this.ContextMenuStrip = spreadsheetContextMenu1;
            this.Controls.Add(workbookView);
            this.Controls.Add(formulaBar);
            this.Controls.Add(toolStrip);
            this.Controls.Add(panelOptions);
            this.Controls.Add(statusStrip);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new System.Drawing.Size(680, 500);
            this.Name = "frmSpreadsheet";
            this.Text = "ScheduleXL";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmSpreadsheet_FormClosing);
            Shown += new System.EventHandler(frmSpreadsheet_Shown);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            spreadsheetContextMenu1.ResumeLayout(false);
            panelOptions.ResumeLayout(false);
            panelOptions.PerformLayout();
            grpScheduleType.ResumeLayout(false);
            grpScheduleType.PerformLayout();
            grpSource.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
