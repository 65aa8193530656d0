/*
 * Hosts the schedule-view step of a Revit view-creation tool inside a WinForms user control.
 * `Initialize` binds the schedule-view table of a `ViewCreatorDS` dataset to an Infragistics grid
 * with one row per schedule and checkbox columns for phases and levels. If the document has no
 * view templates, it hides everything except a notice instead. Clicking Create Views walks every
 * row, duplicates each schedule once per other phase or once per eligible level as checked, and
 * counts the results. Per-item failures are gathered in an error table and reported through
 * `Common.LogGridView`. A name filter on the toolbar narrows the grid, and the shared
 * `_populating` flag keeps it from firing during setup.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.ViewCreator.Properties;
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Control that supports the RET View Creator workflow, related to schedule views.
    /// </summary>
    public class ScheduleViewsControl : UserControl, IBaseTabPanel
    {
        #region Constants

        /// <summary>
        /// Column positions in band 0 after binding `ScheduleView`: the hidden element id, the
        /// displayed view name, then the boolean phase and level columns. `AutoCreateSelectedViews`
        /// treats every column from `ColIdPhases` onward as a checkbox.
        /// </summary>
        private const int ColIdId = 0;
        private const int ColIdViewName = 1;
        private const int ColIdPhases = 2;
        private const int ColIdLevels = 3;

        #endregion //Constants

        #region Fields

        /// <summary>
        /// True only while `Initialize` fills the filter combo and grid, so the filter handlers
        /// return early and do not filter a half-built grid.
        /// </summary>
        private bool _populating;
        /// <summary>
        /// Supplied by the parent through `UpdateProgressBar`. It is dereferenced by the Create
        /// Views click path, so `UpdateProgressBar` must run before the user can click that button.
        /// </summary>
        private ToolStripProgressBar _progressBar;
        private IContainer components;
        private UltraGrid grdViews;
        private Button btnCreateViews;
        private Label lblNoViewTemplates;
        private ToolTip toolTip;
        private ToolStrip toolStrip;
        private ToolStripDropDownButton tsddbSelect;
        private ToolStripMenuItem tsmiSelectAll;
        private ToolStripMenuItem tsmiSelectNone;
        private ToolStripDropDownButton tsddbSelectInLayout;
        private ToolStripMenuItem tsmiSelectAllInLayout;
        private ToolStripMenuItem tsmiClearSelectionInLayout;
        private ToolStripSeparator tsSeparator;
        private ToolStripLabel tslFilter;
        private ToolStripComboBox cmbFilterOperators;
        private ToolStripTextBox txtFilterText;
        private ContextMenuStrip cmsGrid;
        private ToolStripMenuItem cmsiSelect;
        private ToolStripMenuItem cmsiSelectAll;
        private ToolStripMenuItem cmsiSelectNone;
        private ToolStripMenuItem cmsiSelectInLayout;
        private ToolStripMenuItem cmsiSelectAllInLayout;
        private ToolStripMenuItem cmsiClearSelectionInLayout;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ScheduleViewsControl class.
        /// </summary>
        public ScheduleViewsControl()
        {
            // The layout pass runs here so the grid and button fit the control's starting size
            // before any data arrives.
            InitializeComponent();
            UpdateControlSizes();
        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Initializes this control.
        /// </summary>
        /// <param name="viewCreatorDS">Dataset that re presents the RET ViewCreator data.</param>
        /// <param name="projectDocument">Project document.</param>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            // Both arguments are required, because the template check and the grid binding below
            // each use one of them.
            if (viewCreatorDS == null)
                throw new ArgumentNullException(Resources.strViewCreatorDS);
            if (projectDocument == null)
                throw new ArgumentNullException(Resources.strProjectDocument);

            // With no view templates in the model, the grid is never bound and the filter combo
            // stays empty; the control only shows the notice label.
            if (ViewFunctions.GetAllViewTemplates(projectDocument).Count == 0)
            {
                NoViewTemplates();
                return;
            }

            // The try/finally makes sure `_populating` is cleared even if binding throws,
            // otherwise the filter would stop responding for good.
            try
            {
                _populating = true;

                // Reset the operators while populating so we no longer trigger filtering as we do this.
                ComboBoxFunctions.AddEnumValues(cmbFilterOperators.ComboBox);

                // Now populate.
                PopulateGrid(viewCreatorDS, projectDocument);
            }
            finally
            {
                // The flag is cleared before `UpdateControlSizes`, and the filter boxes stay inert
                // until this point.
                _populating = false;
            }

            // Update the UI.
            UpdateControlSizes();
        }

        /// <summary>
        /// Provide the progress bar provided by the parent.
        /// </summary>
        /// <param name="tsProgressBar">ToolStripProgressBar provided by the MainForm.</param>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            // A null bar is rejected here so the failure shows up when the parent wires the
            // control, not later inside the Create Views click.
            if (tsProgressBar == null)
                throw new ArgumentNullException(Resources.strToolStripProgressBar);

            _progressBar = tsProgressBar;
        }

        /// <summary>
        /// Hides every direct child, including the tool strip, grid and button, so the label is the
        /// only visible element; nothing in this file makes them visible again.
        /// </summary>
        private void NoViewTemplates()
        {
            // Hide everything and show the lblNoViewTemplates label.  Useful in case we don't have at least one view template in the model.
            foreach (Control c in Controls)
                c.Visible = false;

            lblNoViewTemplates.Visible = true;
        }

        /// <summary>
        /// Binding must come before touching `Bands[0]`, because the band's columns exist only once
        /// `DataBind` has built them from the table.
        /// </summary>
        private void PopulateGrid(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
                throw new ArgumentNullException(Resources.strViewCreatorDS);
            if (projectDocument == null)
                throw new ArgumentNullException(Resources.strProjectDocument);

            // Populate the grid using the ViewCreatorDS.
            grdViews.DataSource = viewCreatorDS.ScheduleView;

            // Now do the Databind.
            grdViews.DataBind();

            // Grab reference to the band.
            UltraGridBand band = grdViews.DisplayLayout.Bands[0];

            // Hide the Id column.
            band.Columns[ColIdId].Hidden = true;

            // Sort the Grid.  We do it here rather than in AutoCreateSelectedViews since we'll want the order to appear the same when reported back to the user.
            UltraGridFunctions.SortByColumnIndex(grdViews, ColIdViewName);
            // Setting the indicator marks the name column's header as sorted ascending, in step
            // with the sort applied just above.
            band.Columns[ColIdViewName].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Results accumulate in a fresh error table and a running count, and both are handed to
        /// `Common.LogGridView` once every row has been processed. Errors are caught at two levels:
        /// per cell, and per row (for example, when the schedule element cannot be loaded from the
        /// id column). Either way, one bad row or checkbox does not stop the others.
        /// </summary>
        private void AutoCreateSelectedViews(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
                throw new ArgumentNullException(Resources.strViewCreatorDS);
            if (projectDocument == null)
                throw new ArgumentNullException(Resources.strProjectDocument);

            // Update progress bar and iterate through each row.
            _progressBar.Maximum = grdViews.Rows.Count;

            // Add the count of everything created.
            int viewsCreated = 0;

            // Create a new dataset.
            ViewCreatorDS.ScheduleViewCreationErrorDataTable viewCreationErrorDataTable = new ViewCreatorDS.ScheduleViewCreationErrorDataTable();

            // Now iterate through the grid looking for selected views.  These selected views will be duplicated with different names and placed on our
            // different levels and phases depending on the user's selection.
            foreach (UltraGridRow ultraGridRow in grdViews.Rows)
            {
                // The name is read before the try block so that the catch handlers below can label
                // any error row with it.
                string viewName = GetViewName(ultraGridRow);

                // Failures here, such as a missing schedule, are logged with empty phase and level
                // fields, and the loop moves on to the next grid row.
                try
                {
                    // Grab the view schedule.
                    ViewSchedule viewSchedule = ultraGridRow.GetElementFromRow<ViewSchedule>(ColIdId, projectDocument) as ViewSchedule;
                    // A failed lookup is turned into an exception so it lands in the error table
                    // under this row's view name.
                    if (viewSchedule == null)
                        throw new Exception(string.Format(Resources.strUnableToLoadViewSchedule, viewName));

                    // Now iterate through the columns to determine which needs to be created.
                    for (int i = ColIdPhases; i < grdViews.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        // Each checkbox has its own try block, so a failure in the phase column
                        // still lets the level column of the same row run.
                        try
                        {
                            // The count is reset for each cell so the `NoEdit` check below looks
                            // only at what this cell produced.
                            int iViewsCreated = 0;
                            UltraGridCell ultraGridCell = ultraGridRow.Cells[i];
                            // The switch is reached only for checked cells, so a column past
                            // `ColIdLevels` throws the unexpected-column error only when its value
                            // is true.
                            if (ultraGridCell.GetBooleanValue())
                            {
                                switch (i)
                                {
                                    case ColIdPhases:
                                        // Create a view for each phase.
                                        iViewsCreated = CreateScheduleViewsByPhase(viewCreatorDS, viewSchedule, viewCreationErrorDataTable);
                                        break;
                                    // Each checked cell adds its own count; for example, a row
                                    // with both boxes ticked in a model with 3 phases and 4
                                    // eligible levels can add 2 + 4 = 6 views.
                                    case ColIdLevels:
                                        // Create a view for each level.
                                        iViewsCreated = CreateScheduleViewsByLevel(viewCreatorDS, viewSchedule, viewCreationErrorDataTable);
                                        break;
                                    // The caption in the error text identifies which extra column
                                    // was checked.
                                    default:
                                        throw new Exception(string.Format(Resources.strUnexpectedColumn, ultraGridCell.Column.Header.Caption));
                                }
                            }

                            // Increment views created with the amount of views we created during this iteration.
                            viewsCreated += iViewsCreated;

                            // Prevent the cell from being edited again.
                            if (iViewsCreated > 0)
                                ultraGridCell.Activation = Activation.NoEdit;
                        }
                        catch (Exception ex)
                        {
                            // Add a row to our failures table so we can report back this error.
                            viewCreationErrorDataTable.AddScheduleViewCreationErrorRow(viewName, string.Empty, string.Empty, ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Add a row to our failures table so we can report back this error.
                    viewCreationErrorDataTable.AddScheduleViewCreationErrorRow(viewName, string.Empty, string.Empty, ex.Message);
                }

                // Increment the progress bar by one.
                _progressBar.Increment(1);
            }

            // Report back to the user.
            Common.LogGridView(this, Resources.strScheduleViewsCreated, viewsCreated, viewCreationErrorDataTable);
        }

        /// <summary>
        /// Returns how many duplicates were made. One duplicate is attempted for every phase in the
        /// document except the schedule's own phase, and each new view is named with the phase
        /// abbreviation. For example, with 3 phases and the schedule on the second, 2 copies are
        /// attempted. A failure on one phase is recorded with that phase's name and does not stop
        /// the remaining phases.
        /// </summary>
        private int CreateScheduleViewsByPhase(ViewCreatorDS viewCreatorDS, ViewSchedule viewSchedule, ViewCreatorDS.ScheduleViewCreationErrorDataTable viewCreationErrorDataTable)
        {
            if (viewCreatorDS == null)
                throw new ArgumentNullException(Resources.strViewCreatorDS);
            if (viewSchedule == null)
                throw new ArgumentNullException(Resources.strViewSchedule);
            // A null table is replaced with a local one, so callers may omit it, though errors
            // recorded into that local table are not returned.
            if (viewCreationErrorDataTable == null)
                viewCreationErrorDataTable = new ViewCreatorDS.ScheduleViewCreationErrorDataTable();

            // Add the count of everything created.
            int viewsCreated = 0;

            // Grab the current view's phase.
            Phase currentPhase = PhaseFunctions.GetViewPhase(viewSchedule);
            // Without the source phase there is no way to tell which phase to skip, so the whole
            // cell fails; the caller's per-cell catch records this.
            if (currentPhase == null)
                throw new Exception(string.Format(Resources.strPhaseNotDeterminedForView, viewSchedule.Name));

            // Iterate through the list of phases.
            foreach (Phase phase in PhaseFunctions.GetAllPhasesInDocument(viewSchedule.Document))
            {
                try
                {
                    // Ensure we aren't processing the currentPhase.
                    if (phase.Id.IntegerValue != currentPhase.Id.IntegerValue)
                    {
                        // Establish the new view name.
                        string phaseName = PhaseFunctions.GetPhaseAbbreviation(phase, viewCreatorDS);
                        // If the abbreviation is blank, `GetViewName` returns the schedule's own
                        // name unchanged.
                        string newViewName = GetViewName(phaseName, viewSchedule.Name);

                        // Create the duplicate.
                        if (!(ViewFunctions.CopyView(viewSchedule, phase, newViewName, ViewDuplicateOption.Duplicate) is ViewSchedule))
                            throw new Exception(string.Format(Resources.strUnableToCreateDuplicateView, newViewName));

                        // Increment the number of views created.
                        viewsCreated += 1;
                    }
                }
                catch (Exception ex)
                {
                    // Add a row to our failures table so we can report back this error.
                    viewCreationErrorDataTable.AddScheduleViewCreationErrorRow(viewSchedule.Name, phase.Name, string.Empty, ex.Message);
                }
            }

            // Only duplicates that came back as `ViewSchedule` are counted; skipped and failed
            // phases add nothing.
            return viewsCreated;
        }

        /// <summary>
        /// Works like the phase variant but iterates over levels. A copy is attempted only for
        /// levels that `LevelFunctions.IsOkayToAutoCreateLevelBasedViews` accepts, each named with
        /// the level name. Rejected levels are skipped silently, failures are logged with the
        /// level's name, and the return value counts successful copies.
        /// </summary>
        private int CreateScheduleViewsByLevel(ViewCreatorDS viewCreatorDS, ViewSchedule viewSchedule, ViewCreatorDS.ScheduleViewCreationErrorDataTable viewCreationErrorDataTable)
        {
            if (viewCreatorDS == null)
                throw new ArgumentNullException(Resources.strViewCreatorDS);
            if (viewSchedule == null)
                throw new ArgumentNullException(Resources.strViewSchedule);
            if (viewCreationErrorDataTable == null)
                viewCreationErrorDataTable = new ViewCreatorDS.ScheduleViewCreationErrorDataTable();

            // Add the count of everything created.
            int viewsCreated = 0;

            // Now iterate through the levels and create our new views.
            foreach (Level level in LevelFunctions.GetAllLevelsInDocument(viewSchedule.Document))
            {
                // Each level has its own try block, so one failed copy does not stop the rest.
                try
                {
                    if (LevelFunctions.IsOkayToAutoCreateLevelBasedViews(level))
                    {
                        // Establish the new view name.
                        string newViewName = GetViewName(level.Name, viewSchedule.Name);

                        // Create the duplicate.
                        if (!(ViewFunctions.CopyView(viewSchedule, newViewName, ViewDuplicateOption.Duplicate) is ViewSchedule))
                            throw new Exception(string.Format(Resources.strUnableToCreateDuplicateScheduleView, newViewName));

                        // Increment the number of views created.
                        viewsCreated += 1;
                    }
                }
                catch (Exception ex)
                {
                    // Add a row to our failures table so we can report back this error.
                    viewCreationErrorDataTable.AddScheduleViewCreationErrorRow(viewSchedule.Name, string.Empty, level.Name, ex.Message);
                }
            }

            // Zero here leaves the level checkbox editable, because the caller locks a cell only
            // when its count is positive.
            return viewsCreated;
        }

        /// <summary>
        /// Reads the display text of the name column, which is also the label used in every error
        /// row for this grid row.
        /// </summary>
        private string GetViewName(UltraGridRow ultraGridRow)
        {
            if (ultraGridRow == null)
                throw new ArgumentNullException(Resources.strUltraGridRow);

            return ultraGridRow.Cells[ColIdViewName].Text;
        }

        /// <summary>
        /// Builds the duplicate's name from the current settings file, which is reloaded on every
        /// call. For example, with base "Door Schedule", child "L2" and a separator of "-", the
        /// result is "Door Schedule - L2" when spaces are enabled and "Door Schedule-L2" otherwise.
        /// A blank child returns the base name unchanged. A blank base throws before the child is
        /// checked.
        /// </summary>
        private string GetViewName(string childName, string baseViewName)
        {
            // If our child name is empty (like a view based on the phase "New Construction"), then simply return the view name.
            if (string.IsNullOrWhiteSpace(baseViewName))
                throw new System.ArgumentNullException(nameof(baseViewName));
            if (string.IsNullOrWhiteSpace(childName))
                return baseViewName;

            // The empty initial value is always replaced by one of the two branches below.
            string viewName = string.Empty;

            // Go grab our settings
            ViewCreatorDS.ViewCreatorSettingsRow viewCreatorSettings = SettingsFunctions.LoadCurrentSettingsFile();

            // Create the duplicate name.
            if (viewCreatorSettings.AddSpaceBeforeAndAfterSeparator)
                viewName = $"{baseViewName} {viewCreatorSettings.ViewNameSeparator} {childName}";
            else
                viewName = $"{baseViewName}{viewCreatorSettings.ViewNameSeparator}{childName}";

            // The settings row is not checked for null here, so a missing settings file would
            // surface as an exception in the caller's catch.
            return viewName;
        }

        /// <summary>
        /// The handler uses the shared `Common.ViewCreatorDS` and `Common.GetRevitDocument()`, not
        /// values kept from `Initialize`.
        /// </summary>
        private void HandlebtnCreateViews_Click(object sender, EventArgs e)
        {
            // Any exception from the run is shown through `Common.HandleCommonExceptions`; per-row
            // failures are already collected inside the error table and do not reach this catch.
            try
            {
                // Hide the inactive event command buttons.
                MainForm.GetInstanceReference().SetControlsEnabledStatus(false);

                // Show our wait cursor.
                Cursor.Current = Cursors.WaitCursor;
                // `Cursor.Show` follows the cursor change so the wait cursor is visible while the
                // long loop runs on the UI thread.
                Cursor.Show();

                // Show our progress bar control.
                _progressBar.Visible = true;

                // Create our schedule views.
                AutoCreateSelectedViews(Common.ViewCreatorDS, Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                // The finally block below still runs after this catch, so the progress bar, the
                // cursor and the main form's controls are restored on both success and failure.
                Common.HandleCommonExceptions(ex, Resources.strExceptionCreatingScheduleViews, this);
            }
            finally
            {
                // Restore our progress bar.
                _progressBar.Visible = false;

                // Restore the default cursor.
                Cursor.Current = Cursors.Default;
                // The default cursor is shown again even if the progress bar reset above threw.
                Cursor.Show();

                // Restore our inactive event command buttons.
                MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Paging keys are handed to a shared helper; any error it raises is deliberately ignored
        /// so that a keystroke never produces an error dialog.
        /// </summary>
        private void HandlegrdViews_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Forward these commands along to the grid.
                UltraGridFunctions.HandlePageScrolling(grdViews, e);
            }
            catch
            {
                // Swallow the exception so it doesn't get caught as an unexpected error.
            }
        }

        /// <summary>
        /// Wired to both the toolbar Select &gt; All item and the grid context menu item of the
        /// same name.
        /// </summary>
        private void HandlelinkSelectAll_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Select all the schedule views.
                UltraGridFunctions.CheckAllHiddenOrSorted(grdViews, true, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionSelectingAllScheduleViews, this);
            }
        }

        /// <summary>
        /// Wired to both the toolbar and context-menu Select &gt; None items.
        /// </summary>
        private void HandlelinkSelectNone_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Clear selection on all the schedule views.
                UltraGridFunctions.CheckAllHiddenOrSorted(grdViews, true, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionClearingScheduleViewSelection, this);
            }
        }

        /// <summary>
        /// Wired to both the Filtered &gt; All items.
        /// </summary>
        private void HandlelinkSelectAllControl_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Select non-hidden scheduled views that were selected through user filtration.
                UltraGridFunctions.CheckAllHiddenOrSorted(grdViews, false, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionSelectingAllScheduleViewsInLayout, this);
            }
        }

        /// <summary>
        /// Wired to both the Filtered &gt; None items.
        /// </summary>
        private void HandlelinkClearControlSelection_LinkClicked(object sender, EventArgs e)
        {
            try
            {
                // Clear selection on non-hidden scheduled views that were selected through user filtration.
                UltraGridFunctions.CheckAllHiddenOrSorted(grdViews, false, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionClearingScheduleViewSelectionInLayout, this);
            }
        }

        /// <summary>
        /// Reapplies the name-column filter on every keystroke, using whichever comparison operator
        /// is currently selected in the combo.
        /// </summary>
        private void HandletxtFilterText_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // `AddEnumValues` in `Initialize` changes the combo while this flag is set; the
                // return keeps those events from filtering the grid.
                if (_populating)
                    return;

                // Grab the operator
                ComparisonOperator comparisonOperator = ComboBoxFunctions.GetComparisonOperator(cmbFilterOperators.ComboBox);

                // Apply the filter
                UltraGridFunctions.UpdateGridFilters(grdViews, ColIdViewName, txtFilterText.Text, comparisonOperator);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionTextChanged, this);
            }
        }

        /// <summary>
        /// Changing the operator refilters only when filter text is present, so picking an operator
        /// with an empty box leaves the grid untouched.
        /// </summary>
        private void HandlecmbFilterOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (_populating)
                    return;

                // Blank or whitespace-only text is treated as no filter.
                if (!string.IsNullOrWhiteSpace(txtFilterText.Text))
                {
                    // Grab the operator
                    ComparisonOperator comparisonOperator = ComboBoxFunctions.GetComparisonOperator(cmbFilterOperators.ComboBox);

                    // Apply the filter
                    UltraGridFunctions.UpdateGridFilters(grdViews, ColIdViewName, txtFilterText.Text, comparisonOperator);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Resources.strExceptionTextChanged, this);
            }
        }

        /// <summary>
        /// Lays the children out by hand with a 6-pixel margin. At the designer size of 860×464,
        /// the button lands at (744, 435). The grid starts at y = 0 + 33 + 6 = 39, spans 848 pixels
        /// across and is 435 − 39 − 6 = 390 high. The notice label is centred at (287, 222).
        /// </summary>
        private void UpdateControlSizes()
        {
            // Center the lblNoViewTemplates label if we have no view templates.
            try
            {
                int iSpace = 6;

                // The label is re-centred on every pass, whether or not it is visible.
                lblNoViewTemplates.Location = new Point((ClientSize.Width / 2) - (lblNoViewTemplates.Width / 2),
                                                             ((ClientSize.Height / 2) - (lblNoViewTemplates.Height / 2)));

                // The button is placed first because the grid's height is measured up to the
                // button's top edge.
                btnCreateViews.Location = new Point((ClientSize.Width - btnCreateViews.Width) - iSpace, (ClientSize.Height - btnCreateViews.Height) - iSpace);
                grdViews.Location = new Point(iSpace, toolStrip.Top + toolStrip.Height + iSpace);
                grdViews.Size = new Size(ClientSize.Width - grdViews.Left - iSpace, btnCreateViews.Top - grdViews.Top - iSpace);
            }
            catch
            {
                // Swallow exceptions.
            }
        }

        /// <summary>
        /// Runs the same layout pass whenever the control is resized.
        /// </summary>
        private void HandleScheduleViewControl_Resize(object sender, EventArgs e)
        {
            UpdateControlSizes();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // `components` owns the context menu and tooltip created in `InitializeComponent`.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion //Methods

        #region Component Designer generated code

        /// <summary>
        /// Builds the grid appearance, the context menu, the toolbar and the button, and wires
        /// their events. The toolbar and the grid context menu each offer Select and Filtered
        /// All/None items, and both sets share the same four handlers. The grid's
        /// `BeginInit`/`EndInit` and the suspended layouts bracket the whole setup so it applies as
        /// one batch.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.Appearance layoutAppearance = new Infragistics.Win.Appearance();
            UltraGridBand band = new UltraGridBand("", -1);
            Infragistics.Win.Appearance groupByBoxAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance groupByBoxBandLabelAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance groupByBoxPromptAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance activeCellAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance activeRowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance cardAreaAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance groupByRowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance rowAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance templateAddRowAppearance = new Infragistics.Win.Appearance();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScheduleViewsControl));
            grdViews = new UltraGrid();
            cmsGrid = new ContextMenuStrip(components);
            cmsiSelect = new ToolStripMenuItem();
            cmsiSelectAll = new ToolStripMenuItem();
            cmsiSelectNone = new ToolStripMenuItem();
            cmsiSelectInLayout = new ToolStripMenuItem();
            cmsiSelectAllInLayout = new ToolStripMenuItem();
            cmsiClearSelectionInLayout = new ToolStripMenuItem();
            btnCreateViews = new Button();
            lblNoViewTemplates = new Label();
            toolTip = new ToolTip(components);
            toolStrip = new ToolStrip();
            tsddbSelect = new ToolStripDropDownButton();
            tsmiSelectAll = new ToolStripMenuItem();
            tsmiSelectNone = new ToolStripMenuItem();
            tsddbSelectInLayout = new ToolStripDropDownButton();
            tsmiSelectAllInLayout = new ToolStripMenuItem();
            tsmiClearSelectionInLayout = new ToolStripMenuItem();
            tsSeparator = new ToolStripSeparator();
            tslFilter = new ToolStripLabel();
            cmbFilterOperators = new ToolStripComboBox();
            txtFilterText = new ToolStripTextBox();
            ((ISupportInitialize)grdViews).BeginInit();
            cmsGrid.SuspendLayout();
            toolStrip.SuspendLayout();
            SuspendLayout();

            // grdViews
            grdViews.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdViews.ContextMenuStrip = cmsGrid;
            layoutAppearance.BackColor = SystemColors.Window;
            layoutAppearance.BorderColor = SystemColors.InactiveCaption;
            grdViews.DisplayLayout.Appearance = layoutAppearance;
            grdViews.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            band.ColHeaderLines = 2;
            band.Override.AllowColMoving = AllowColMoving.NotAllowed;
            band.Override.FixedHeaderIndicator = FixedHeaderIndicator.None;
            grdViews.DisplayLayout.BandsSerializer.Add(band);
            grdViews.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            grdViews.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            groupByBoxAppearance.BackColor = SystemColors.ActiveBorder;
            groupByBoxAppearance.BackColor2 = SystemColors.ControlDark;
            groupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            groupByBoxAppearance.BorderColor = SystemColors.Window;
            grdViews.DisplayLayout.GroupByBox.Appearance = groupByBoxAppearance;
            groupByBoxBandLabelAppearance.ForeColor = SystemColors.GrayText;
            grdViews.DisplayLayout.GroupByBox.BandLabelAppearance = groupByBoxBandLabelAppearance;
            grdViews.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            groupByBoxPromptAppearance.BackColor = SystemColors.ControlLightLight;
            groupByBoxPromptAppearance.BackColor2 = SystemColors.Control;
            groupByBoxPromptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            groupByBoxPromptAppearance.ForeColor = SystemColors.GrayText;
            grdViews.DisplayLayout.GroupByBox.PromptAppearance = groupByBoxPromptAppearance;
            grdViews.DisplayLayout.MaxColScrollRegions = 1;
            grdViews.DisplayLayout.MaxRowScrollRegions = 1;
            activeCellAppearance.BackColor = SystemColors.Window;
            activeCellAppearance.ForeColor = SystemColors.ControlText;
            grdViews.DisplayLayout.Override.ActiveCellAppearance = activeCellAppearance;
            activeRowAppearance.BackColor = SystemColors.Highlight;
            activeRowAppearance.ForeColor = SystemColors.HighlightText;
            grdViews.DisplayLayout.Override.ActiveRowAppearance = activeRowAppearance;
            grdViews.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            grdViews.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            cardAreaAppearance.BackColor = SystemColors.Window;
            grdViews.DisplayLayout.Override.CardAreaAppearance = cardAreaAppearance;
            cellAppearance.BorderColor = Color.Silver;
            cellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            grdViews.DisplayLayout.Override.CellAppearance = cellAppearance;
            grdViews.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            grdViews.DisplayLayout.Override.CellPadding = 0;
            groupByRowAppearance.BackColor = SystemColors.Control;
            groupByRowAppearance.BackColor2 = SystemColors.ControlDark;
            groupByRowAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            groupByRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
            groupByRowAppearance.BorderColor = SystemColors.Window;
            grdViews.DisplayLayout.Override.GroupByRowAppearance = groupByRowAppearance;
            headerAppearance.TextHAlignAsString = "Left";
            grdViews.DisplayLayout.Override.HeaderAppearance = headerAppearance;
            grdViews.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            grdViews.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            rowAppearance.BackColor = SystemColors.Window;
            rowAppearance.BorderColor = Color.Silver;
            grdViews.DisplayLayout.Override.RowAppearance = rowAppearance;
            grdViews.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            templateAddRowAppearance.BackColor = SystemColors.ControlLight;
            grdViews.DisplayLayout.Override.TemplateAddRowAppearance = templateAddRowAppearance;
            grdViews.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            grdViews.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            grdViews.DisplayLayout.UseFixedHeaders = true;
            grdViews.Location = new Point(6, 38);
            grdViews.Name = "grdViews";
            grdViews.Size = new Size(848, 388);
            grdViews.TabIndex = 0;
            grdViews.Text = "grdViews";
            grdViews.KeyDown += HandlegrdViews_KeyDown;

            // cmsGrid
            cmsGrid.Items.AddRange(new ToolStripItem[] { cmsiSelect, cmsiSelectInLayout });
            cmsGrid.Name = "cmsGrid";
            cmsGrid.Size = new Size(108, 48);

            // cmsiSelect
            cmsiSelect.DropDownItems.AddRange(new ToolStripItem[] { cmsiSelectAll, cmsiSelectNone });
            cmsiSelect.Image = (Image)resources.GetObject("cmsiSelect.Image");
            cmsiSelect.Name = "cmsiSelect";
            cmsiSelect.Size = new Size(107, 22);
            cmsiSelect.Text = "Select";

            // cmsiSelectAll
            cmsiSelectAll.Name = "cmsiSelectAll";
            cmsiSelectAll.Size = new Size(118, 22);
            cmsiSelectAll.Text = "All";
            cmsiSelectAll.Click += HandlelinkSelectAll_LinkClicked;

            // cmsiSelectNone
            cmsiSelectNone.Name = "cmsiSelectNone";
            cmsiSelectNone.Size = new Size(118, 22);
            cmsiSelectNone.Text = "None";
            cmsiSelectNone.Click += HandlelinkSelectNone_LinkClicked;

            // cmsiSelectInLayout
            cmsiSelectInLayout.DropDownItems.AddRange(new ToolStripItem[] { cmsiSelectAllInLayout, cmsiClearSelectionInLayout });
            cmsiSelectInLayout.Image = (Image)resources.GetObject("cmsiSelectInLayout.Image");
            cmsiSelectInLayout.Name = "cmsiSelectInLayout";
            cmsiSelectInLayout.Size = new Size(107, 22);
            cmsiSelectInLayout.Text = "Filtered";

            // cmsiSelectAllInLayout
            cmsiSelectAllInLayout.Name = "cmsiSelectAllInLayout";
            cmsiSelectAllInLayout.Size = new Size(118, 22);
            cmsiSelectAllInLayout.Text = "All";
            cmsiSelectAllInLayout.Click += HandlelinkSelectAllControl_LinkClicked;

            // cmsiClearSelectionInLayout
            cmsiClearSelectionInLayout.Name = "cmsiClearSelectionInLayout";
            cmsiClearSelectionInLayout.Size = new Size(118, 22);
            cmsiClearSelectionInLayout.Text = "None";
            cmsiClearSelectionInLayout.Click += HandlelinkClearControlSelection_LinkClicked;

            // btnCreateViews
            btnCreateViews.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCreateViews.Location = new Point(744, 432);
            btnCreateViews.Name = "btnCreateViews";
            btnCreateViews.Size = new Size(110, 23);
            btnCreateViews.TabIndex = 1;
            btnCreateViews.Text = "Create Views";
            toolTip.SetToolTip(btnCreateViews, "Create the selected schedule views.");
            btnCreateViews.UseVisualStyleBackColor = true;
            btnCreateViews.Click += HandlebtnCreateViews_Click;

            // lblNoViewTemplates
            lblNoViewTemplates.Anchor = AnchorStyles.None;
            lblNoViewTemplates.AutoSize = true;
            lblNoViewTemplates.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNoViewTemplates.ForeColor = Color.DimGray;
            lblNoViewTemplates.Location = new Point(266, 183);
            lblNoViewTemplates.Name = "lblNoViewTemplates";
            lblNoViewTemplates.Size = new Size(286, 20);
            lblNoViewTemplates.TabIndex = 18;
            lblNoViewTemplates.Text = "There are no view templates in this model.";
            lblNoViewTemplates.Visible = false;

            // toolStrip
            toolStrip.BackColor = SystemColors.Window;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { tsddbSelect, tsddbSelectInLayout, tsSeparator, tslFilter, cmbFilterOperators, txtFilterText });
            toolStrip.Location = new Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Padding = new Padding(5);
            toolStrip.Size = new Size(860, 33);
            toolStrip.TabIndex = 28;
            toolStrip.Text = "toolStrip";

            // tsddbSelect
            tsddbSelect.DropDownItems.AddRange(new ToolStripItem[] { tsmiSelectAll, tsmiSelectNone });
            tsddbSelect.Image = (Image)resources.GetObject("tsddbSelect.Image");
            tsddbSelect.ImageTransparentColor = Color.Magenta;
            tsddbSelect.Name = "tsddbSelect";
            tsddbSelect.Size = new Size(69, 20);
            tsddbSelect.Text = "Select";

            // tsmiSelectAll
            tsmiSelectAll.Name = "tsmiSelectAll";
            tsmiSelectAll.Size = new Size(118, 22);
            tsmiSelectAll.Text = "All";
            tsmiSelectAll.Click += HandlelinkSelectAll_LinkClicked;

            // tsmiSelectNone
            tsmiSelectNone.Name = "tsmiSelectNone";
            tsmiSelectNone.Size = new Size(118, 22);
            tsmiSelectNone.Text = "None";
            tsmiSelectNone.Click += HandlelinkSelectNone_LinkClicked;

            // tsddbSelectInLayout
            tsddbSelectInLayout.DropDownItems.AddRange(new ToolStripItem[] { tsmiSelectAllInLayout, tsmiClearSelectionInLayout });
            tsddbSelectInLayout.Image = (Image)resources.GetObject("tsddbSelectInLayout.Image");
            tsddbSelectInLayout.ImageTransparentColor = Color.Magenta;
            tsddbSelectInLayout.Name = "tsddbSelectInLayout";
            tsddbSelectInLayout.Size = new Size(63, 20);
            tsddbSelectInLayout.Text = "Filtered";

            // tsmiSelectAllInLayout
            tsmiSelectAllInLayout.Name = "tsmiSelectAllInLayout";
            tsmiSelectAllInLayout.Size = new Size(118, 22);
            tsmiSelectAllInLayout.Text = "All";
            tsmiSelectAllInLayout.Click += HandlelinkSelectAllControl_LinkClicked;

            // tsmiClearSelectionInLayout
            tsmiClearSelectionInLayout.Name = "tsmiClearSelectionInLayout";
            tsmiClearSelectionInLayout.Size = new Size(118, 22);
            tsmiClearSelectionInLayout.Text = "None";
            tsmiClearSelectionInLayout.Click += HandlelinkClearControlSelection_LinkClicked;

            // tsSeparator
            tsSeparator.Name = "tsSeparator";
            tsSeparator.Size = new Size(6, 23);

            // tslFilter
            tslFilter.Name = "tslFilter";
            tslFilter.Size = new Size(93, 20);
            tslFilter.Text = "Filter by name:";

            // cmbFilterOperators
            cmbFilterOperators.AutoSize = false;
            cmbFilterOperators.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbFilterOperators.FlatStyle = FlatStyle.Standard;
            cmbFilterOperators.Name = "cmbFilterOperators";
            cmbFilterOperators.Size = new Size(105, 23);
            cmbFilterOperators.ToolTipText = "Comparison operator";
            cmbFilterOperators.SelectedIndexChanged += HandlecmbFilterOperators_SelectedIndexChanged;

            // txtFilterText
            txtFilterText.BorderStyle = BorderStyle.FixedSingle;
            txtFilterText.Margin = new Padding(5, 0, 1, 0);
            txtFilterText.Name = "txtFilterText";
            txtFilterText.Size = new Size(200, 23);
            txtFilterText.ToolTipText = "Filter text";
            txtFilterText.TextChanged += HandletxtFilterText_TextChanged;

            // ScheduleViewsControl
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(toolStrip);
            Controls.Add(lblNoViewTemplates);
            Controls.Add(btnCreateViews);
            Controls.Add(grdViews);
            Name = "ScheduleViewsControl";
            Size = new Size(860, 464);
            Resize += HandleScheduleViewControl_Resize;
            ((ISupportInitialize)grdViews).EndInit();
            cmsGrid.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion //Component Designer generated code
    }
}
