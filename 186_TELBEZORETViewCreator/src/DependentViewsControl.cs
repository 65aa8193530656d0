/*
 * Builds a grid tab for creating Revit dependent views. Each row is a non-dependent floor, ceiling
 * or engineering plan view, and each checkbox column is a distinct scope box name. Initialize
 * fills the phase and view template combo boxes, then PopulateGrid builds the columns and rows,
 * marks scope boxes that already have a matching dependent view, and filters the rows to the
 * selected phase. The two combo boxes only hide or show rows, through CreateRows and
 * ToggleViewMode, which share the remembered phase, template and mode fields. The Create Views
 * button walks the visible rows, creates a dependent view for each checked scope box cell, and
 * reports the successes and per-cell failures. UpdateProgressBar has to supply the main form's
 * progress bar before views are created.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using View = Autodesk.Revit.DB.View;
using ComboBox = System.Windows.Forms.ComboBox;
using Point = System.Drawing.Point;
using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.ViewCreator
{
  /// <summary>
  /// This control allows the creation of Dependent Views.
  /// </summary>
  public class DependentViewsControl : UserControl, IBaseTabPanel
    {
        /// <summary>
        /// Used for resizing the last CellHeader.
        /// </summary>
        private int _lastHeaderColumnIndex = -1;

        /// <summary>
        /// The Progress Bar on the MainForm to update.
        /// </summary>
        private ToolStripProgressBar _progressBar;

        /// <summary>
        /// The currently selected Phase in the Phase ComboBox.
        /// </summary>
        private Phase _selectedPhase;

        /// <summary>
        /// The currently selected View in Primary View ComboBox.
        /// </summary>
        private View _selectedView = null;

        /// <summary>
        /// Specifies whether we are viewing the primary view of dependents views.
        /// </summary>
        private bool _showOnlyPrimaryViews = true;

        /// <summary>
        /// The ids of a primary views for grid rows.
        /// </summary>
        private HashSet<int> _viewIdsFoundInRows = new HashSet<int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="DependentViewsControl"/> class.
        /// </summary>
        public DependentViewsControl()
        {
            // InitializeComponent builds the controls, and InitializeScreen then lays them out for
            // the initial client size, before any data is loaded.
            InitializeComponent();
            InitializeScreen();
        }

        /// <summary>
        /// Initializes the specified control.
        /// </summary>
        /// <param name="viewCreatorDS">The view creator data set.</param>
        /// <param name="projectDocument">The project Revit document.</param>
        /// <exception cref="System.ArgumentNullException">The ViewCreatorDS object cannot be null.</exception>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            // Both arguments are checked up front, so no combo box is cleared before a failure.
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException(Literals.ViewCreatorDS + Literals.cannotBeNull);
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // Initialize the Scope Boxes data
            PopulatePhaseComboBox(PhaseComboBox.ComboBox, projectDocument);
            // The phase combo box is filled first because PopulateGrid reads its selection. The
            // view template combo box is filled before the grid because building the grid columns
            // removes templates that no row uses.
            PopulateViewComboBox(ViewComboBox.ComboBox, projectDocument);
            PopulateGrid(projectDocument);
            // Re-runs the layout after the data is loaded; if PopulateGrid showed the no-scope-box
            // label, this also centres it.
            InitializeScreen();
        }

        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="tsProgressBar">The ts progress bar.</param>
        /// <exception cref="System.ArgumentNullException">The ToolStripProgressBar cannot be null.</exception>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException(Literals.toolStripProgressBar + Literals.cannotBeNull);
            }
            // The reference is kept and used by CreateViewsButton_Click and CreateDependentViews,
            // so this must be called before the Create Views button is clicked.
            this._progressBar = tsProgressBar;
        }

        /// <summary>
        /// Populates the grid.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <exception cref="System.ArgumentNullException">The Document parameter cannot be null</exception>
        internal void PopulateGrid(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // Check if there are Scope Boxes.
            if (!ScopeBoxFunctions.DoesRevitDocHaveScopeBoxUsed(document))
            {
                // With no scope boxes in use there is nothing to check, so the whole tab is
                // replaced by a message and no grid columns are built.
                ShowNoScopeBoxesExistPanel();
                return;
            }
            // Columns and rows come first so that PopulateScopeBoxes has cells to mark. The phase
            // filter runs last, with the template mode on its all-views setting.
            CreateGridColumns(document);
            PopulateScopeBoxes(document);
            Phase phase = GetSelectedPhase(PhaseComboBox.ComboBox);
            // Passing true means the view argument may be null; CreateRows throws if no phase is
            // selected.
            CreateRows(phase, document, true, null);
        }

        /// <summary>
        /// Checks the cells of the scope boxes that already have a dependent view.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <exception cref="System.ArgumentNullException">The Document parameter cannot be null.</exception>
        internal void PopulateScopeBoxes(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // Without a selected phase the user is told, and no cell is marked.
            if (GetSelectedPhase(PhaseComboBox.ComboBox) == null)
            {
                TaskDialog.Show(Literals.viewCreator, Literals.noPhaseSelected);
                return;
            }

            // For each primary view that already has dependents, marks every scope box column
            // whose expected dependent view exists.
            foreach (UltraGridRow gridRow in IncludeExcludeFlagsGrid.Rows)
            {
                // Column 1 is the hidden view id column filled in CreateGridColumns, and
                // GetElementFromRow is given that index to resolve the row's Revit view.
                View primaryView = gridRow.GetElementFromRow<View>(1, document) as View;
                if (primaryView != null && primaryView.GetDependentViewIds().Count != 0)
                {
                    // Scope box columns start at index 3, after the view name, view id and view
                    // type columns.
                    for (int i = 3; i < IncludeExcludeFlagsGrid.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        UltraGridCell gridCell = gridRow.Cells[i];
                        Autodesk.Revit.DB.Element scopeBox = GetScopeBox(document, gridCell.Column);
                        if (scopeBox != null)
                        {
                            // Example: primary view "Level 1", scope box "North" and separator "-"
                            // without spaces give "Level 1-North". A dependent with that name
                            // whose scope box has North's id marks the cell.
                            string fullViewName = GetFullViewName(primaryView.Name, scopeBox.Name);
                            foreach (View dependentView in ViewFunctions.GetDependantViews(primaryView))
                            {
                                Autodesk.Revit.DB.Element dependentScopeBox = ScopeBoxFunctions.GetScopeBoxFromView(dependentView);
                                // A match needs both the generated name and the same scope box id,
                                // so a renamed dependent, or one on another scope box, leaves the
                                // cell unchecked.
                                if (dependentView.Name.Equals(fullViewName)
                                    && dependentScopeBox != null
                                    && dependentScopeBox.Id != ElementId.InvalidElementId
                                    && dependentScopeBox.Id.IntegerValue == scopeBox.Id.IntegerValue)
                                {
                                    // The cell is checked and disabled so the user cannot uncheck
                                    // a view that already exists; the break keeps later dependents
                                    // from overwriting this state.
                                    gridCell.Value = true;
                                    gridCell.Activation = Activation.Disabled;
                                    break;
                                }
                                // Each non-matching dependent resets the cell. After the loop the
                                // cell is therefore checked only if the matching dependent was
                                // found, and it stays editable otherwise.
                                gridCell.Value = false;
                                gridCell.Activation = Activation.AllowEdit;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides all controls and shows the message that no Scope Boxes exist.
        /// </summary>
        private void ShowNoScopeBoxesExistPanel()
        {
            // Hides every child, including the toolbar, grid and button, so that only the label
            // remains visible.
            foreach (Control control in this.Controls)
            {
                control.Visible = false;
            }
            NoScopeBoxesExistLabel.Visible = true;
        }

        /// <summary>
        /// Populates the phase combo box.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="document">The document.</param>
        private void PopulatePhaseComboBox(ComboBox comboBox, Document document)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(Literals.comboBox + Literals.cannotBeNull);
            }
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // Clearing first makes repeated Initialize calls start from an empty list.
            comboBox.Items.Clear();
            comboBox.ValueMember = Literals.key;
            comboBox.DisplayMember = Literals.value;

            foreach (Phase phase in PhaseFunctions.GetAllPhasesInDocument(document))
            {
                // Each item keeps the Phase object as its key and the phase name as its displayed
                // value; GetSelectedPhase reads the key back.
                System.Collections.DictionaryEntry item = new System.Collections.DictionaryEntry(phase, phase.Name);
                comboBox.Items.Add(item);
            }
            // Selects the last phase returned, or -1 (nothing selected) when there are no phases.
            // A change of index raises PhaseComboBox_SelectedIndexChanged, which refilters the
            // rows.
            comboBox.SelectedIndex = comboBox.Items.Count - 1;
        }

        /// <summary>
        /// Populates the view combo box.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="document">The document.</param>
        private void PopulateViewComboBox(ComboBox comboBox, Document document)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(Literals.viewComboBox + Literals.cannotBeNull);
            }
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            comboBox.Items.Clear();
            comboBox.ValueMember = Literals.key;
            comboBox.DisplayMember = Literals.value;

            // The first item holds the all-views literal as both key and value.
            // ViewComboBox_SelectedIndexChanged recognises it by that string key, and
            // FilterViewComboBox never removes index 0.
            System.Collections.DictionaryEntry item = new System.Collections.DictionaryEntry(Literals.allViews, Literals.allViews);
            comboBox.Items.Add(item);

            // The remaining items are view templates, each with its View as the key.
            foreach (View view in ViewFunctions.GetViewTemplates(document))
            {
                item = new System.Collections.DictionaryEntry(view, view.Name);
                comboBox.Items.Add(item);
            }
            // Starts in all-views mode.
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Removes the views from the combo box that are not used by any grid row.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        private void FilterViewComboBox(ComboBox comboBox)
        {
            // When no row contributed a template id, only the all-views entry is kept.
            if (this._viewIdsFoundInRows.Count == 0)
            {
                object firstItem = comboBox.Items[0];
                comboBox.Items.Clear();
                comboBox.Items.Add(firstItem);
                return;
            }

            // Walking backwards down to index 1 keeps RemoveAt from shifting items not yet
            // visited, and never touches the all-views entry at index 0.
            for (int i = comboBox.Items.Count - 1; i > 0; i--)
            {
                object item = comboBox.Items[i];
                if (item is System.Collections.DictionaryEntry)
                {
                    System.Collections.DictionaryEntry entry = (System.Collections.DictionaryEntry)item;
                    View view = entry.Key as View;
                    // The set holds the template ids of the row views, collected in
                    // CreateGridColumns. Example: items [all views, template id 10, template id
                    // 20] with the set {10} leave [all views, template id 10].
                    if (!this._viewIdsFoundInRows.Contains(view.Id.IntegerValue))
                    {
                        comboBox.Items.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the grid columns and rows.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <exception cref="System.ArgumentNullException">The Document parameter cannot be null.</exception>
        private void CreateGridColumns(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // The table is bound to the grid inside this block. Its columns are, in order, view
            // name, view id and view type, followed by one boolean column per scope box.
            using (DataSet dataSet = new DataSet(Literals.dependentViewsDataSet))
            {
                DataTable dataTable = new DataTable(Literals.dependentViewsTable);
                dataSet.Tables.Add(dataTable);

                // Only the name and type columns are read-only; the id column is typed int so that
                // rows can be resolved back to their views.
                DataColumn viewNameColumn = new DataColumn(Literals.viewName) { ReadOnly = true };
                dataTable.Columns.Add(viewNameColumn);
                DataColumn viewIdColumn = new DataColumn(Literals.viewId) { DataType = typeof(int) };
                dataTable.Columns.Add(viewIdColumn);
                DataColumn viewTypeColumn = new DataColumn(Literals.viewType) { ReadOnly = true };
                dataTable.Columns.Add(viewTypeColumn);

                List<string> scopeBoxNames = new List<string>();
                foreach (Autodesk.Revit.DB.Element scopeBox in ScopeBoxFunctions.GetAllScopeBoxesInDocument(document))
                {
                    // Scope box names are deduplicated case-insensitively. With "North" and
                    // "NORTH" in the document, only the first one met gets a column, named with
                    // that scope box's spelling.
                    string upperName = scopeBox.Name.ToUpperInvariant();
                    if (!scopeBoxNames.Contains(upperName))
                    {
                        // Each scope box column defaults to false, so new rows start unchecked.
                        // The column name becomes the header caption that GetScopeBox later looks
                        // up.
                        DataColumn scopeBoxColumn = new DataColumn(scopeBox.Name) { DataType = typeof(bool), DefaultValue = false };
                        dataTable.Columns.Add(scopeBoxColumn);
                        scopeBoxNames.Add(upperName);
                    }
                }

                // Only floor, ceiling and engineering plans are offered as primary views.
                List<ViewType> viewTypes = new List<ViewType>() { ViewType.FloorPlan, ViewType.CeilingPlan, ViewType.EngineeringPlan };
                foreach (View view in ViewFunctions.GetViewsOfTypes(false, viewTypes, document))
                {
                    // Dependent views are skipped, so every row is a view that can own dependents.
                    if (!ViewFunctions.IsViewDependant(view))
                    {
                        // Records the template id of each row view so FilterViewComboBox can drop
                        // templates that no row uses.
                        this._viewIdsFoundInRows.Add(view.ViewTemplateId.IntegerValue);
                        DataRow dataRow = dataTable.NewRow();
                        dataRow[0] = view.Name;
                        dataRow[1] = view.Id.IntegerValue;
                        dataRow[2] = EnumFunctions.HumanizedEnumName<ViewType>(view.ViewType);
                        dataTable.Rows.Add(dataRow);
                    }
                }

                // Filtering runs only after every row has added its template id.
                FilterViewComboBox(ViewComboBox.ComboBox);
                // AcceptChanges marks the new rows as unchanged before the table is bound.
                dataSet.AcceptChanges();
                IncludeExcludeFlagsGrid.DataSource = dataTable;
            }

            // Hides the view id column and freezes the name column so it stays visible while the
            // scope box columns scroll, then sizes the columns.
            IncludeExcludeFlagsGrid.DisplayLayout.Bands[0].Columns[1].Hidden = true;
            UltraGridFunctions.FreezeColumn(IncludeExcludeFlagsGrid, 0);
            IncludeExcludeFlagsGrid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.None);
        }

        /// <summary>
        /// Creates the rows.
        /// </summary>
        /// <param name="phase">The selected phase.</param>
        /// <param name="document">The document.</param>
        /// <param name="showViewTemplate">if set to <c>true</c> Show View Template.</param>
        /// <param name="view">The view.</param>
        /// <exception cref="System.ArgumentNullException">
        /// The Phase parameter cannot be null.
        /// or
        /// The Document parameter cannot be null.
        /// or
        /// The View parameter cannot be null.
        /// </exception>
        private void CreateRows(Phase phase, Document document, bool showViewTemplate, View view)
        {
            if (phase == null)
            {
                throw new ArgumentNullException(Literals.phase + Literals.cannotBeNull);
            }
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }
            // The view is only required when filtering by template.
            if (!showViewTemplate && view == null)
            {
                throw new ArgumentNullException(Literals.view + Literals.cannotBeNull);
            }

            foreach (UltraGridRow gridRow in IncludeExcludeFlagsGrid.Rows)
            {
                // Rows whose view no longer resolves are always hidden.
                View row = gridRow.GetElementFromRow<View>(1, document) as View;
                if (row == null)
                {
                    gridRow.Hidden = true;
                    continue;
                }
                else
                {
                    Phase rowPhase = PhaseFunctions.GetViewPhase(row);

                    // Template mode shows a row only when its view is in the selected phase and
                    // uses the selected template. For example, phase id 5 and template id 10 show
                    // a row with phase 5 and template 10, but hide one with phase 5 and template
                    // 12.
                    if (!showViewTemplate) //Checked and show View in current Phase
                    {
                        if ((rowPhase != null && rowPhase.Id.IntegerValue == phase.Id.IntegerValue)
                            && (row.ViewTemplateId.IntegerValue == view.Id.IntegerValue))
                        {
                            gridRow.Hidden = false;
                        }
                        else
                        {
                            gridRow.Hidden = true;
                        }
                    }
                    else //Show all the views in the current phase
                    {
                        // All-views mode lets only the phase decide, and a view with no phase is
                        // hidden.
                        if ((rowPhase != null && rowPhase.Id.IntegerValue == phase.Id.IntegerValue))
                        {
                            gridRow.Hidden = false;
                        }
                        else
                        {
                            gridRow.Hidden = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the view mode.
        /// </summary>
        /// <param name="phase">The selected phase.</param>
        /// <param name="document">The document.</param>
        /// <param name="view">The view.</param>
        /// <param name="showAll">if set to <c>true</c> [show all].</param>
        /// <exception cref="System.ArgumentNullException">The Document parameter cannot be null.</exception>
        private void ToggleViewMode(View view, Document document, Phase phase, bool showAll = false)
        {
            // With showAll the view may be null; otherwise it is required. The phase is not
            // checked here and is read in the comparisons below.
            if (view == null && !showAll)
            {
                throw new ArgumentNullException(Literals.view + Literals.cannotBeNull);
            }
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // Applies the same filtering as CreateRows, but compares ElementIds directly for the
            // template and integer id values for the phase.
            foreach (UltraGridRow gridRow in IncludeExcludeFlagsGrid.Rows)
            {
                View row = gridRow.GetElementFromRow<View>(1, document) as View;

                Phase rowPhase = PhaseFunctions.GetViewPhase(row);

                if (row == null)
                {
                    gridRow.Hidden = true;
                    continue;
                }
                else if (showAll && rowPhase.Id.IntegerValue == phase.Id.IntegerValue)  //Show all the views in the current phase
                {
                    gridRow.Hidden = false;
                }
                else if (!showAll && view.Id == row.ViewTemplateId && rowPhase.Id.IntegerValue == phase.Id.IntegerValue)  //Checked and show View in current Phase
                {
                    gridRow.Hidden = false;
                }
                else
                {
                    gridRow.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Creates the dependent views.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <exception cref="System.ArgumentNullException">The Document parameter cannot be null.</exception>
        private void CreateDependentViews(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }

            // The bar's maximum is the total row count, including hidden rows; it advances once
            // per visible row.
            this._progressBar.Maximum = IncludeExcludeFlagsGrid.Rows.Count;
            // Counts the dependent views actually created, for the summary.
            int counter = 0;
            // Failures are collected per cell in this table instead of stopping the loop.
            ViewCreatorDS.DependentViewCreationErrorDataTable dependentViewCreationErrorDT = new ViewCreatorDS.DependentViewCreationErrorDataTable();

            foreach (UltraGridRow gridRow in IncludeExcludeFlagsGrid.Rows)
            {
                // Only rows left visible by the phase and template filters are processed.
                if (!gridRow.Hidden)
                {
                    for (int i = 3; i < IncludeExcludeFlagsGrid.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        UltraGridCell gridCell = gridRow.Cells[i];

                        // The names are read before the try so that the error row can name the
                        // view and scope box even when creation fails.
                        string viewName = GetCellValueStringAtRow(gridRow);
                        string scopeBoxName = GetGridColumnHeaderCaption(gridCell.Column);

                        try
                        {
                            // Unchecked cells are skipped.
                            if (gridCell.GetBooleanValue())
                            {
                                // Each failure below throws, so the catch records it with its own
                                // message and the loop moves on to the next cell.
                                View primaryView = gridRow.GetElementFromRow<View>(1, document) as View;
                                if (primaryView == null)
                                {
                                    throw new Exception(String.Format(Literals.couldNotCreateViewRootViewNotFound, viewName));
                                }
                                Autodesk.Revit.DB.Element scopeBox = GetScopeBox(document, gridCell.Column);
                                if (scopeBox == null)
                                {
                                    throw new Exception(String.Format(Literals.couldNotFindScopeBoxColumnName, scopeBoxName));
                                }
                                string fullViewName = GetFullViewName(viewName, scopeBoxName);
                                // The dependent is named from the primary view name, the separator
                                // setting and the scope box name. It is tied to the scope box
                                // looked up by the column caption.
                                View dependentView = ViewFunctions.CreateDependentView(primaryView, fullViewName, scopeBox);

                                if (dependentView == null)
                                {
                                    throw new Exception(String.Format(Literals.couldNotCreateView, fullViewName));
                                }
                                // Disabling the cell locks it once its view has been created.
                                gridCell.Activation = Activation.Disabled;
                                counter++;
                            }
                        }
                        catch (Exception ex)
                        {
                            dependentViewCreationErrorDT.AddDependentViewCreationErrorRow(viewName, scopeBoxName, ex.Message);
                        }
                    }
                    this._progressBar.Increment(1);
                }
            }

            // Reports the number of views created together with the collected per-cell errors.
            Common.LogGridView(this, Literals.createViews, counter, dependentViewCreationErrorDT);
        }

        /// <summary>
        /// Gets the full name of the view.
        /// </summary>
        /// <param name="viewName">Name of the view.</param>
        /// <param name="scopeBoxName">Name of the scope box.</param>
        /// <returns>Returns the string value of the full view name.</returns>
        /// <exception cref="System.ArgumentNullException">The ViewName parameter cannot be null.</exception>
        private string GetFullViewName(string viewName, string scopeBoxName)
        {
            // A blank view name cannot produce a dependent name, so it is rejected; the scope box
            // name is not checked.
            if (String.IsNullOrWhiteSpace(viewName))
            {
                throw new ArgumentNullException(viewName);
            }

            string fullViewName = string.Empty;
            // Settings are reloaded on every call, so a change to the separator takes effect on
            // the next name built.
            ViewCreatorDS.ViewCreatorSettingsRow settingsDR = SettingsFunctions.LoadCurrentSettingsFile();

            if (settingsDR.AddSpaceBeforeAndAfterSeparator)
            {
                // With spacing enabled, the shared format constant combines the view name,
                // separator and scope box name.
                fullViewName = String.Format(Constants.FORMAT_VIEW_NAME_AND_SCOPE_BOX_NAME, viewName, settingsDR.ViewNameSeparator, scopeBoxName);
            }
            else
            {
                // Without spacing the parts are joined directly: "Level 1", "-" and "North" give
                // "Level 1-North".
                fullViewName = viewName + settingsDR.ViewNameSeparator + scopeBoxName;
            }

            return fullViewName;
        }

        /// <summary>
        /// Gets the name of the view.
        /// </summary>
        /// <param name="gridRow">The grid row.</param>
        /// <returns>Returns the name of the view in layout.</returns>
        /// <exception cref="System.ArgumentNullException">The GridRow parameter cannot be null.</exception>
        private string GetCellValueStringAtRow(UltraGridRow gridRow)
        {
            if (gridRow == null)
            {
                throw new ArgumentNullException(Literals.gridRow + Literals.cannotBeNull);
            }
            // Column 0 holds the view name, read as displayed text.
            return gridRow.Cells[0].Text;
        }

        /// <summary>
        /// Gets the name of the scope box.
        /// </summary>
        /// <param name="gridColumn">The grid column.</param>
        /// <returns>Returns the column header caption.</returns>
        /// <exception cref="System.ArgumentNullException">The GridColumn parameter cannot be null.</exception>
        private string GetGridColumnHeaderCaption(UltraGridColumn gridColumn)
        {
            if (gridColumn == null)
            {
                throw new ArgumentNullException(Literals.gridColumn + Literals.cannotBeNull);
            }
            // Scope box columns are named after scope boxes, so the caption serves as the scope
            // box name.
            return gridColumn.Header.Caption;
        }

        /// <summary>
        /// Gets the scope box.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="gridColumn">The grid column.</param>
        /// <returns>Returns the Scope Box from the revit document.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The Document parameter cannot be null.
        /// or
        /// The GridColumn parameter cannot be null.
        /// </exception>
        private Autodesk.Revit.DB.Element GetScopeBox(Document document, UltraGridColumn gridColumn)
        {
            if (document == null)
            {
                throw new ArgumentNullException(Literals.document + Literals.cannotBeNull);
            }
            if (gridColumn == null)
            {
                throw new ArgumentNullException(Literals.gridColumn + Literals.cannotBeNull);
            }

            string scopeBoxName = GetGridColumnHeaderCaption(gridColumn);
            // The lookup is by name only. Because CreateGridColumns deduplicates
            // case-insensitively, the caption carries the spelling of the first scope box met.
            return ScopeBoxFunctions.CollectScopeBoxByNameFromDocument(scopeBoxName, document);
        }

        /// <summary>
        /// Returns the Phase stored as the key of the selected item, or null when nothing is
        /// selected or the key is not a Phase.
        /// </summary>
        private Phase GetSelectedPhase(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(Literals.comboBox + Literals.cannotBeNull);
            }

            Phase phase = null;

            if (comboBox.SelectedItem is System.Collections.DictionaryEntry)
            {
                System.Collections.DictionaryEntry selectedItem = (System.Collections.DictionaryEntry)comboBox.SelectedItem;
                if (selectedItem.Key is Phase)
                {
                    phase = selectedItem.Key as Phase;
                }
            }

            return phase;
        }

        /// <summary>
        /// Returns the selected template View, or null when the all-views entry is selected or
        /// nothing is selected.
        /// </summary>
        private View GetSelectedView(ComboBox comboBox)
        {
            if (comboBox == null)
            {
                throw new ArgumentNullException(Literals.viewComboBox + Literals.cannotBeNull);
            }

            View view = null;

            if (comboBox.SelectedItem is System.Collections.DictionaryEntry)
            {
                System.Collections.DictionaryEntry selectedItem = (System.Collections.DictionaryEntry)comboBox.SelectedItem;
                if (selectedItem.Key is View)
                {
                    view = selectedItem.Key as View;
                }
            }

            return view;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the PhaseComboBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void PhaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Phase phase = GetSelectedPhase(PhaseComboBox.ComboBox);
                // The phase is remembered so that a later template change filters by it.
                this._selectedPhase = phase;

                // Refilters with the remembered mode and template. In all-views mode the template
                // may be null, because CreateRows then ignores it.
                CreateRows(phase, Common.GetRevitDocument(), this._showOnlyPrimaryViews, this._selectedView);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorSelectingPhase, this);
            }
        }

        private void ViewComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                View view = GetSelectedView(ViewComboBox.ComboBox);
                this._selectedView = view;

                // A null view means either the all-views entry or no selection.
                bool showAll = (view == null);
                object selectedObject = ViewComboBox.ComboBox.SelectedItem;

                if (showAll && selectedObject is System.Collections.DictionaryEntry)
                {
                    System.Collections.DictionaryEntry selectedItem = (System.Collections.DictionaryEntry)selectedObject;
                    // Only the all-views string key switches to phase-only filtering; a null view
                    // with any other key changes nothing.
                    if (selectedItem.Key as string == Literals.allViews)
                    {
                        this._showOnlyPrimaryViews = true;
                        ToggleViewMode(view, Common.GetRevitDocument(), this._selectedPhase, true);
                    }
                }
                else
                {
                    // A template was picked, so rows are limited to that template within the
                    // remembered phase. The mode flag is cleared so that later phase changes keep
                    // the template filter.
                    this._showOnlyPrimaryViews = false;
                    ToggleViewMode(view, Common.GetRevitDocument(), this._selectedPhase, false);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorSelectingView, this);
            }

        }

        /// <summary>
        /// Handles the Click event of the CreateViewsButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CreateViewsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Disables the main form's controls and shows a wait cursor during creation. The
                // finally block restores both and hides the progress bar, whether creation
                // succeeds or fails.
                MainForm.GetInstanceReference().SetControlsEnabledStatus(false);
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                this._progressBar.Visible = true;
                CreateDependentViews(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                // Handles any exception that escapes the per-cell handling in
                // CreateDependentViews.
                Common.HandleCommonExceptions(ex, Literals.errorCreatingViews, this);
            }
            finally
            {
                this._progressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Handles the Click event of the Check All menu items.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SelectAllLinkLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the column index captured when the context menu last opened, or -1 if it
                // opened outside a column header. The toolbar's All item shares this handler and
                // passes whatever index is current.
                UltraGridFunctions.CheckAllHiddenOrSorted(IncludeExcludeFlagsGrid, true, this._lastHeaderColumnIndex);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorCheckingAllCells, this);
            }
        }

        /// <summary>
        /// Handles the Click event of the Uncheck All menu items.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UncheckAllLinkLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Always passes -1, wherever the menu was opened.
                UltraGridFunctions.CheckAllHiddenOrSorted(IncludeExcludeFlagsGrid, false, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorUncheckingAllCells, this);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the IncludeExcludeFlagsGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void IncludeExcludeFlagsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Errors from key handling are ignored, so a failed scroll does not interrupt the
                // user.
                UltraGridFunctions.HandlePageScrolling(IncludeExcludeFlagsGrid, e);
            }
            catch
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Handles the Click event of the CheckSelectedCellsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CheckSelectedCellsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks only the cells currently selected in the grid.
                UltraGridFunctions.CheckAllSelected(IncludeExcludeFlagsGrid, true);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorCheckingSelectedCells, this);
            }
        }

        /// <summary>
        /// Handles the Click event of the UncheckSelectedCellsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void UncheckSelectedCellsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecks only the cells currently selected in the grid.
                UltraGridFunctions.CheckAllSelected(IncludeExcludeFlagsGrid, false);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, Literals.errorUncheckingSelectedCells, this);
            }
        }

        /// <summary>
        /// Positions the controls of the screen.
        /// </summary>
        private void InitializeScreen()
        {
            try
            {
                // Worked example at the 860x464 size: the 150x23 button lands at (704, 435), and
                // the grid starts at y = 0 + 33 + 6 = 39 and is 848 wide and 435 - 39 - 6 = 390
                // high.
                int margin = 6;
                // Centres the no-scope-box label in the client area.
                NoScopeBoxesExistLabel.Location = new Point(this.ClientSize.Width / 2 - NoScopeBoxesExistLabel.Width / 2, this.ClientSize.Height / 2 - NoScopeBoxesExistLabel.Height / 2);
                CreateViewsButton.Location = new Point(this.ClientSize.Width - CreateViewsButton.Width - margin, this.ClientSize.Height - CreateViewsButton.Height - margin);
                // The grid sits below the toolbar and stretches down to the button, so the button
                // must be placed first.
                IncludeExcludeFlagsGrid.Location = new Point(margin, MainToolStrip.Top + MainToolStrip.Height + margin);
                IncludeExcludeFlagsGrid.Size = new System.Drawing.Size(this.ClientSize.Width - IncludeExcludeFlagsGrid.Left - margin, CreateViewsButton.Top - IncludeExcludeFlagsGrid.Top - margin);
            }
            catch
            {
                //Do nothing
            }
        }

        /// <summary>
        /// Handles the Resize event of the DependentViewsControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DependentViewsControl_Resize(object sender, EventArgs e)
        {
            // Keeps the layout in step with the control's size.
            InitializeScreen();
        }

        /// <summary>
        /// Handles the Opening event of the AddDependentViewsContextMenuStrip control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        /// The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.
        /// </param>
        private void AddDependentViewsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The mouse position is in screen coordinates and must be converted to grid client
            // coordinates for hit testing.
            Point screenPoint = Control.MousePosition;

            Point gridPoint = IncludeExcludeFlagsGrid.PointToClient(screenPoint);

            // Reset first, so a menu opened over a cell rather than a header leaves -1.
            this._lastHeaderColumnIndex = -1;

            ColumnHeader columnHeader = (ColumnHeader)
                                        IncludeExcludeFlagsGrid.DisplayLayout.UIElement.ElementFromPoint(gridPoint).GetContext(
                                            typeof(ColumnHeader));

            if (columnHeader != null)
            {
                // Remembered for SelectAllLinkLabel_Click.
                this._lastHeaderColumnIndex = columnHeader.Column.Index;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, which holds the context menu and the tooltip.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Container for the non-control components created in InitializeComponent; it is disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid of views and scope box checkboxes. Its columns come from the table built in
        /// CreateGridColumns.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid IncludeExcludeFlagsGrid;
        private System.Windows.Forms.Button CreateViewsButton;
        /// <summary>
        /// The only control left visible by ShowNoScopeBoxesExistPanel.
        /// </summary>
        private System.Windows.Forms.Label NoScopeBoxesExistLabel;
        private System.Windows.Forms.ToolTip MainToolTip;
        private System.Windows.Forms.ToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton CheckToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem ToolStripCheckAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripCheckSelectedMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton UncheckToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem ToolStripUncheckAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripUncheckSelectedMenuItem;
        private System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel PhaseToolStripLabel;
        /// <summary>
        /// Holds the Phase entries; its selection drives CreateRows.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox PhaseComboBox;
        /// <summary>
        /// Opens over the grid; its Opening handler records the column header under the mouse.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip AddDependentViewsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem CheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckSelectedCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UncheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UncheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UncheckSelectedCellsToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel ViewToolStripLabel;
        /// <summary>
        /// Holds the all-views entry and the view templates; its selection drives ToggleViewMode.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox ViewComboBox;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DependentViewsControl));
            this.IncludeExcludeFlagsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.AddDependentViewsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckSelectedCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckSelectedCellsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CreateViewsButton = new System.Windows.Forms.Button();
            this.NoScopeBoxesExistLabel = new System.Windows.Forms.Label();
            this.MainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.CheckToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripCheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripCheckSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UncheckToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripUncheckAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripUncheckSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.PhaseToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.PhaseComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.ViewToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.ViewComboBox = new System.Windows.Forms.ToolStripComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.IncludeExcludeFlagsGrid)).BeginInit();
            this.AddDependentViewsContextMenuStrip.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // IncludeExcludeFlagsGrid
            // 
            this.IncludeExcludeFlagsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.IncludeExcludeFlagsGrid.ContextMenuStrip = this.AddDependentViewsContextMenuStrip;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Appearance = appearance1;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            this.IncludeExcludeFlagsGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.IncludeExcludeFlagsGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.IncludeExcludeFlagsGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.IncludeExcludeFlagsGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.IncludeExcludeFlagsGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.IncludeExcludeFlagsGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.IncludeExcludeFlagsGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.IncludeExcludeFlagsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.IncludeExcludeFlagsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.IncludeExcludeFlagsGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.IncludeExcludeFlagsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.IncludeExcludeFlagsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.IncludeExcludeFlagsGrid.DisplayLayout.UseFixedHeaders = true;
            this.IncludeExcludeFlagsGrid.Location = new System.Drawing.Point(6, 38);
            this.IncludeExcludeFlagsGrid.Name = "IncludeExcludeFlagsGrid";
            this.IncludeExcludeFlagsGrid.Size = new System.Drawing.Size(848, 388);
            this.IncludeExcludeFlagsGrid.TabIndex = 2;
            this.IncludeExcludeFlagsGrid.Text = "IncludeExcludeFlagsGrid";
            this.IncludeExcludeFlagsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IncludeExcludeFlagsGrid_KeyDown);
            // 
            // AddDependentViewsContextMenuStrip
            // 
            this.AddDependentViewsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckToolStripMenuItem,
            this.UncheckToolStripMenuItem});
            this.AddDependentViewsContextMenuStrip.Name = "AddDependentViewsContextMenuStrip";
            this.AddDependentViewsContextMenuStrip.Size = new System.Drawing.Size(108, 48);
            this.AddDependentViewsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.AddDependentViewsContextMenuStrip_Opening);
            // 
            // CheckToolStripMenuItem
            // 
            this.CheckToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckAllToolStripMenuItem,
            this.CheckSelectedCellsToolStripMenuItem});
            this.CheckToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CheckToolStripMenuItem.Image")));
            this.CheckToolStripMenuItem.Name = "CheckToolStripMenuItem";
            this.CheckToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.CheckToolStripMenuItem.Text = "Check";
            // 
            // CheckAllToolStripMenuItem
            // 
            this.CheckAllToolStripMenuItem.Name = "CheckAllToolStripMenuItem";
            this.CheckAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.CheckAllToolStripMenuItem.Text = "All";
            this.CheckAllToolStripMenuItem.Click += new System.EventHandler(this.SelectAllLinkLabel_Click);
            // 
            // CheckSelectedCellsToolStripMenuItem
            // 
            this.CheckSelectedCellsToolStripMenuItem.Name = "CheckSelectedCellsToolStripMenuItem";
            this.CheckSelectedCellsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.CheckSelectedCellsToolStripMenuItem.Text = "Selected";
            this.CheckSelectedCellsToolStripMenuItem.Click += new System.EventHandler(this.CheckSelectedCellsToolStripMenuItem_Click);
            // 
            // UncheckToolStripMenuItem
            // 
            this.UncheckToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UncheckAllToolStripMenuItem,
            this.UncheckSelectedCellsToolStripMenuItem});
            this.UncheckToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("UncheckToolStripMenuItem.Image")));
            this.UncheckToolStripMenuItem.Name = "UncheckToolStripMenuItem";
            this.UncheckToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.UncheckToolStripMenuItem.Text = "Uncheck";
            // 
            // UncheckAllToolStripMenuItem
            // 
            this.UncheckAllToolStripMenuItem.Name = "UncheckAllToolStripMenuItem";
            this.UncheckAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.UncheckAllToolStripMenuItem.Text = "All";
            this.UncheckAllToolStripMenuItem.Click += new System.EventHandler(this.UncheckAllLinkLabel_Click);
            // 
            // UncheckSelectedCellsToolStripMenuItem
            // 
            this.UncheckSelectedCellsToolStripMenuItem.Name = "UncheckSelectedCellsToolStripMenuItem";
            this.UncheckSelectedCellsToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.UncheckSelectedCellsToolStripMenuItem.Text = "Selected";
            this.UncheckSelectedCellsToolStripMenuItem.Click += new System.EventHandler(this.UncheckSelectedCellsToolStripMenuItem_Click);
            // 
            // CreateViewsButton
            // 
            this.CreateViewsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CreateViewsButton.Location = new System.Drawing.Point(704, 432);
            this.CreateViewsButton.Name = "CreateViewsButton";
            this.CreateViewsButton.Size = new System.Drawing.Size(150, 23);
            this.CreateViewsButton.TabIndex = 3;
            this.CreateViewsButton.Text = "Create Views";
            this.MainToolTip.SetToolTip(this.CreateViewsButton, "Create the dependent views for the checked scope boxes");
            this.CreateViewsButton.UseVisualStyleBackColor = true;
            this.CreateViewsButton.Click += new System.EventHandler(this.CreateViewsButton_Click);
            // 
            // NoScopeBoxesExistLabel
            // 
            this.NoScopeBoxesExistLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.NoScopeBoxesExistLabel.AutoSize = true;
            this.NoScopeBoxesExistLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoScopeBoxesExistLabel.ForeColor = System.Drawing.Color.DimGray;
            this.NoScopeBoxesExistLabel.Location = new System.Drawing.Point(196, 152);
            this.NoScopeBoxesExistLabel.Name = "NoScopeBoxesExistLabel";
            this.NoScopeBoxesExistLabel.Size = new System.Drawing.Size(447, 120);
            this.NoScopeBoxesExistLabel.TabIndex = 4;
            this.NoScopeBoxesExistLabel.Text = resources.GetString("NoScopeBoxesExistLabel.Text");
            this.NoScopeBoxesExistLabel.Visible = false;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.BackColor = System.Drawing.SystemColors.Window;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CheckToolStripDropDownButton,
            this.UncheckToolStripDropDownButton,
            this.ToolStripSeparator1,
            this.PhaseToolStripLabel,
            this.PhaseComboBox,
            this.ViewToolStripLabel,
            this.ViewComboBox});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = "MainToolStrip";
            this.MainToolStrip.Padding = new System.Windows.Forms.Padding(5);
            this.MainToolStrip.Size = new System.Drawing.Size(860, 33);
            this.MainToolStrip.TabIndex = 25;
            this.MainToolStrip.Text = "MainToolStrip";
            // 
            // CheckToolStripDropDownButton
            // 
            this.CheckToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripCheckAllMenuItem,
            this.ToolStripCheckSelectedMenuItem});
            this.CheckToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("CheckToolStripDropDownButton.Image")));
            this.CheckToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CheckToolStripDropDownButton.Name = "CheckToolStripDropDownButton";
            this.CheckToolStripDropDownButton.Size = new System.Drawing.Size(69, 20);
            this.CheckToolStripDropDownButton.Text = "Check";
            // 
            // ToolStripCheckAllMenuItem
            // 
            this.ToolStripCheckAllMenuItem.Name = "ToolStripCheckAllMenuItem";
            this.ToolStripCheckAllMenuItem.Size = new System.Drawing.Size(118, 22);
            this.ToolStripCheckAllMenuItem.Text = "All";
            this.ToolStripCheckAllMenuItem.Click += new System.EventHandler(this.SelectAllLinkLabel_Click);
            // 
            // ToolStripCheckSelectedMenuItem
            // 
            this.ToolStripCheckSelectedMenuItem.Name = "ToolStripCheckSelectedMenuItem";
            this.ToolStripCheckSelectedMenuItem.Size = new System.Drawing.Size(118, 22);
            this.ToolStripCheckSelectedMenuItem.Text = "Selected";
            this.ToolStripCheckSelectedMenuItem.Click += new System.EventHandler(this.CheckSelectedCellsToolStripMenuItem_Click);
            // 
            // UncheckToolStripDropDownButton
            // 
            this.UncheckToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripUncheckAllMenuItem,
            this.ToolStripUncheckSelectedMenuItem});
            this.UncheckToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("UncheckToolStripDropDownButton.Image")));
            this.UncheckToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UncheckToolStripDropDownButton.Name = "UncheckToolStripDropDownButton";
            this.UncheckToolStripDropDownButton.Size = new System.Drawing.Size(63, 20);
            this.UncheckToolStripDropDownButton.Text = "Uncheck";
            // 
            // ToolStripUncheckAllMenuItem
            // 
            this.ToolStripUncheckAllMenuItem.Name = "ToolStripUncheckAllMenuItem";
            this.ToolStripUncheckAllMenuItem.Size = new System.Drawing.Size(118, 22);
            this.ToolStripUncheckAllMenuItem.Text = "All";
            this.ToolStripUncheckAllMenuItem.Click += new System.EventHandler(this.UncheckAllLinkLabel_Click);
            // 
            // ToolStripUncheckSelectedMenuItem
            // 
            this.ToolStripUncheckSelectedMenuItem.Name = "ToolStripUncheckSelectedMenuItem";
            this.ToolStripUncheckSelectedMenuItem.Size = new System.Drawing.Size(118, 22);
            this.ToolStripUncheckSelectedMenuItem.Text = "Selected";
            this.ToolStripUncheckSelectedMenuItem.Click += new System.EventHandler(this.UncheckSelectedCellsToolStripMenuItem_Click);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // PhaseToolStripLabel
            // 
            this.PhaseToolStripLabel.Name = "PhaseToolStripLabel";
            this.PhaseToolStripLabel.Size = new System.Drawing.Size(41, 20);
            this.PhaseToolStripLabel.Text = "Phase:";
            // 
            // PhaseComboBox
            // 
            this.PhaseComboBox.AutoSize = false;
            this.PhaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PhaseComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.PhaseComboBox.Name = "PhaseComboBox";
            this.PhaseComboBox.Size = new System.Drawing.Size(200, 23);
            this.PhaseComboBox.ToolTipText = "Select the phase of the views to show";
            this.PhaseComboBox.SelectedIndexChanged += new System.EventHandler(this.PhaseComboBox_SelectedIndexChanged);
            // 
            // ViewToolStripLabel
            // 
            this.ViewToolStripLabel.Name = "ViewToolStripLabel";
            this.ViewToolStripLabel.Size = new System.Drawing.Size(86, 20);
            this.ViewToolStripLabel.Text = "View Template:";
            // 
            // ViewComboBox
            // 
            this.ViewComboBox.AutoSize = false;
            this.ViewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ViewComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.ViewComboBox.Name = "ViewComboBox";
            this.ViewComboBox.Size = new System.Drawing.Size(200, 23);
            this.ViewComboBox.ToolTipText = "Select the view template of the views to show";
            this.ViewComboBox.SelectedIndexChanged += new System.EventHandler(this.ViewComboBox_SelectedIndexChanged);
            // 
            // DependentViewsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.NoScopeBoxesExistLabel);
            this.Controls.Add(this.IncludeExcludeFlagsGrid);
            this.Controls.Add(this.CreateViewsButton);
            this.Name = "DependentViewsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.DependentViewsControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.IncludeExcludeFlagsGrid)).EndInit();
            this.AddDependentViewsContextMenuStrip.ResumeLayout(false);
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
