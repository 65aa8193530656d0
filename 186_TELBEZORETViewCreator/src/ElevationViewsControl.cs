/*
 * Lists project views in an Infragistics grid with one checkbox column per project phase, and
 * duplicates the checked views into the checked phases. Initialize builds the grid through
 * LoadGrid and applies the name filter. UpdateUI and UpdateViewCreatorDStoProjectDocument then
 * re-run RefreshViewNameToPhaseMapping, which ticks and locks each cell whose phase copy already
 * exists. The grid layout is fixed and every method relies on it: column 0 holds the view name,
 * column 1 the hidden view id, and columns 2 onward the phases. UpdateProgressBar must be called
 * before the Create Views button is used, because CreateSelectedViewsTo reads the progress bar
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Infragistics.Win.UltraWinGrid;
using Control = System.Windows.Forms.Control;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Defines the control for the Elevation/Section/Detail tab.
    /// 
    /// - The grid lists every elevation, section and detail of the active Revit document with one column per phase.
    /// - A checked, read-only cell shows that the phase-specific copy of the view already exists.
    /// - The "Create Views" button duplicates the selected views into the selected phases.
    /// </summary>
    public class ElevationViewsControl : UserControl, IBaseTabPanel
    {
        /// <summary>
        /// Set while Initialize loads the grid and while KeyDown scrolling runs. The filter event
        /// handlers return at once while it is true, so filling the operator combo box cannot start
        /// FilterGrid on a grid that is only half loaded.
        /// </summary>
        private bool updatingBindingSource = false;
        /// <summary>
        /// Set by the constructor and by Initialize, and cleared by
        /// UpdateViewCreatorDStoProjectDocument after one pass. The possibly slow mapping refresh
        /// therefore runs at most once per Initialize.
        /// </summary>
        private bool refreshNeeded = false;
        /// <summary>
        /// Supplied by UpdateProgressBar and shown, advanced and hidden only while views are being
        /// created.
        /// </summary>
        private ToolStripProgressBar tsProgressBar;


        /// <summary>
        /// Initializes the control.
        /// </summary>
        public ElevationViewsControl() : base()
        {
            InitializeComponent();
            this.refreshNeeded = true;
            // Lays out the child controls once before any Resize event has fired.
            this.ElevationViewsControl_Resize();
        }

        /// <summary>
        /// Initializes any controls bound to the viewCreatorDS and projectDocument.
        /// 
        /// Precondition: The viewCreatorDS is initialized and not null.
        /// </summary>
        /// <param name="viewCreatorDS">The ViewCreatorDS read from the projectDocument</param>
        /// <param name="projectDocument">The current project Document</param>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
              // For a document that is not a project, every child control is hidden and only the
              // message label is shown. The method returns before the grid is loaded, so the grid
              // stays unbound.
              if (!ViewFunctions.IsRVTDocument(projectDocument))
            {
                SetNoRVTDocumentMessageVisibility();
                return;
            }
            this.refreshNeeded = true;
            // Raised before AddEnumValues because filling the combo box can fire
            // SelectedIndexChanged. The finally block clears the flag even if LoadGrid or
            // FilterGrid throws.
            this.updatingBindingSource = true;
            try
            {
                // Reset elements.
                ComboBoxFunctions.AddEnumValues( this.cmbViewNameComparisonOperator.ComboBox );

                // Populate the grid.
                LoadGrid( viewCreatorDS, projectDocument );

                // Initial filter.
                FilterGrid( projectDocument );
            }
            finally
            {
                this.updatingBindingSource = false;
            }

            // Re-runs the layout now that the grid holds data.
            this.ElevationViewsControl_Resize();
        }

        /// <summary>
        /// Sets the progress bar.
        /// </summary>
        /// <param name="tsProgressBar">The progress bar to associate with this control.</param>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException("tsProgressBar");
            }

            this.tsProgressBar = tsProgressBar;
        }

        /// <summary>
        /// Updates the display of any controls depending on the data in viewCreatorDS and projectDocument.
        /// 
        /// Precondition: The viewCreatorDS is initialized and not null. The Initialize method has already been called.
        /// </summary>
        /// <param name="viewCreatorDS">The ViewCreatorDS read from the projectDocument</param>
        /// <param name="projectDocument">The current project Document.</param>
        internal void UpdateUI(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }

            // Index 2 is the first phase column, because columns 0 and 1 are the view name and the
            // hidden id.
            UltraGridFunctions.UpdateGridHeading( uGrid, 2, viewCreatorDS.PhaseAbbreviation );

            // The mapping refresh sets each row's Hidden state first, and FilterGrid runs after
            // it, so the filter's result is the one left on screen.
            RefreshViewNameToPhaseMapping( viewCreatorDS, projectDocument );
            FilterGrid( projectDocument );
        }

        internal void UpdateViewCreatorDStoProjectDocument(Document projectDocument, ViewCreatorDS viewCreatorDS)
        {
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }
            // Runs only once per Initialize. If the body throws, the flag assignment below is
            // skipped, so the next call tries again.
            if (this.refreshNeeded)
            {
                try
                {
                    // Disables the main form and shows the wait cursor. The finally block restores
                    // both whether the refresh succeeds or throws.
                    MainForm.GetInstanceReference().SetControlsEnabledStatus(false);
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    System.Windows.Forms.Cursor.Show();
                    // The question is asked only when the setting allows it and the grid has more
                    // than 50 rows, so 51 rows prompts and 50 does not. The answer is stored in
                    // RefreshElevationSectionDetailTab and the ask flag is cleared and saved, so
                    // the choice also holds for later calls and later sessions.
                    if(UserSettings.Default.AskBeforeRefreshingElevationSectionDetailTab && this.uGrid.Rows.Count > 50)
                    { 
                        TaskDialog taskD = new TaskDialog("Refresh Tab?")
                        {
                            MainInstruction = "Refresh Tab?",
                            MainContent = "It appears as if you have created a lot of sections and elevations for your model. Refreshing the Elevation/Section/Detail tab to check if the corresponding drafting views exist can take some time and may hang the user interface. " +
                            "Would you like to refresh the tab now?",
                            CommonButtons = TaskDialogCommonButtons.No | TaskDialogCommonButtons.Yes,
                            DefaultButton = TaskDialogResult.Yes
                        }; 
                        if (taskD.Show() == TaskDialogResult.Yes)
                            UserSettings.Default.RefreshElevationSectionDetailTab = true;
                        else
                            UserSettings.Default.RefreshElevationSectionDetailTab = false; 
                        UserSettings.Default.AskBeforeRefreshingElevationSectionDetailTab = false;
                        UserSettings.Default.Save(); 
                    }
                    // When the setting is false the refresh is skipped here.
                    // RefreshViewNameToPhaseMapping checks the same setting and returns early, so
                    // UpdateUI skips it too.
                    if (UserSettings.Default.RefreshElevationSectionDetailTab)
                        this.RefreshViewNameToPhaseMapping(viewCreatorDS, projectDocument);
                    // Cleared even when the refresh was skipped by the setting.
                    this.refreshNeeded = false;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    System.Windows.Forms.Cursor.Show();
                    MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
                }
            }
        }

        /// <summary>
        /// Walks every grid row. It resolves the row's view from the id in column 1, then visits
        /// the phase columns from index 2, looking up each phase from its header text. A cell is
        /// ticked and made read-only when a view exists with the copy name (source name plus
        /// separator plus phase abbreviation), the same ViewType, and that phase. Any other cell is
        /// unticked and made editable. A row whose own view already looks like a phase copy is
        /// hidden.
        /// </summary>
        internal void RefreshViewNameToPhaseMapping(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            if (!UserSettings.Default.RefreshElevationSectionDetailTab)
                return;
            foreach (UltraGridRow uRow in this.uGrid.Rows)
            {
                bool visible = false;
                // Rows whose id no longer resolves to a View are hidden, and their phase cells are
                // left as they were.
                object tmp = uRow.GetElementFromRow<Autodesk.Revit.DB.View>(1, projectDocument);
                Autodesk.Revit.DB.View viewAsObject = tmp as Autodesk.Revit.DB.View;

                if (viewAsObject == null)
                {
                    uRow.Hidden = true;
                    continue;
                }
                for (int colIndex = 2; colIndex < this.uGrid.DisplayLayout.Bands[0].Columns.Count; colIndex++)
                {
                    // visible starts false for each row and turns true once the row is recognised
                    // as a phase copy. From then on the remaining columns of that row are skipped,
                    // and their cells keep their previous values.
                    if( ! visible ) {
                        UltraGridCell cell = uRow.Cells[ colIndex ];
                        Phase phaseAsObject = PhaseFunctions.GetPhaseByName(cell.Column.GetTextFromHeader(), projectDocument);

                        if (phaseAsObject != null)
                        {
                            string headerText = PhaseFunctions.GetPhaseAbbreviation(phaseAsObject, viewCreatorDS);

                            // A row counts as a phase copy when its name ends with this column's
                            // abbreviation and the view's own phase has the same id. For example,
                            // a view named "North-EX" that is assigned to the phase abbreviated
                            // "EX" is hidden. EndsWith does not check for the separator.
                            if ( ! string.IsNullOrWhiteSpace(headerText) && viewAsObject.Name.EndsWith( headerText ) 
                                && PhaseFunctions.GetViewPhase(viewAsObject) != null && PhaseFunctions.GetViewPhase( viewAsObject ).Id.IntegerValue == phaseAsObject.Id.IntegerValue)
                            {
                                cell.Row.Hidden = true;
                                visible = true;
                            }
                            else
                            {
                                // Every processed column overwrites Hidden. Because the loop stops
                                // at the first match, the final value is true when any column
                                // matched and false otherwise.
                                cell.Row.Hidden = false;
                            }

                            // With a blank abbreviation, AddViewNameSeparator returns the source
                            // name unchanged, so the lookup uses the row's own name.
                            Autodesk.Revit.DB.View complementViewAsObject = ViewFunctions.GetViewByNameAndType( AddViewNameSeparator( viewAsObject.Name, headerText ), viewAsObject.ViewType, projectDocument );
                                   
                            if (complementViewAsObject != null)
                            {
                                Phase complementPhaseAsObject = PhaseFunctions.GetViewPhase(complementViewAsObject);

                                // Both the name and type match and the phase id must agree. A
                                // same-named view in another phase leaves the cell unticked and
                                // editable. The continue below skips the reset lines.
                                if (complementPhaseAsObject != null && complementPhaseAsObject.Id.IntegerValue == phaseAsObject.Id.IntegerValue)
                                {
                                    cell.Value = true;
                                    cell.Activation = Activation.NoEdit;
                                    continue;
                                }
                            }
                            cell.Value = false;
                            cell.Activation = Activation.AllowEdit;
                        }
                    }
                }
             }
        }

        private void SetNoRVTDocumentMessageVisibility()
        {
            // The message label is one of the child controls, so it is hidden in this loop and
            // then shown again below.
            foreach (Control c in this.Controls)
            { 
                c.Visible = false;
            }

            this.lblNoRvtDoc.Visible = true;
        }

        /// <summary>
        /// The method loads the uGrid with a table definition corresponding to the 
        /// phases defined in the projectDocument.
        /// Then we add all elevations and sections at the end. 
        /// </summary>
        /// <param name="viewCreatorDS">The ViewCreatorDS read from the projectDocument</param>
        /// <param name="projectDocument">The current project Document.</param>
        private void LoadGrid( ViewCreatorDS viewCreatorDS, Document projectDocument )
        {
            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }

            // The table is built inside a DataSet and bound to the grid as its DataSource. The
            // column positions created here are the indexes every other method uses.
            using( DataSet ds = new DataSet( "UltragridDataSet" ) )
            {
                DataTable tblMain = new DataTable( "uGridDataTable" );
                ds.Tables.Add( tblMain );
                // Column 0 is the read-only display name. Column 1 is the integer view id, hidden
                // after binding and read back through GetElementFromRow whenever the Revit view is
                // needed.
                DataColumn columnViewName = new DataColumn( "Elevations, Sections, Details" ) { ReadOnly = true };
                tblMain.Columns.Add( columnViewName );

                DataColumn cview = new DataColumn("View Id") { DataType = typeof(int) };
                tblMain.Columns.Add(cview);

                // Adds one bool column per phase, defaulting to false so each new row starts
                // unticked. When an abbreviation is found and engPhaseOrder is false, the header
                // gets a second line, so phase "Existing" with abbreviation "EX" becomes
                // "Existing", a newline, and "[EX]". ColHeaderLines = 2 in the designer shows both
                // lines, and the header text is later passed to GetPhaseByName.
                foreach (Phase engPhase in PhaseFunctions.GetAllPhasesInDocument(projectDocument) )
                {
                    string colTitle = engPhase.Name;
                    bool engPhaseOrder = false;
                    string engPhaseHeaderName =
                        PhaseFunctions.GetPhaseAbbreviation(engPhase.Name, viewCreatorDS.PhaseAbbreviation, out engPhaseOrder );
                    if (!engPhaseOrder && !string.IsNullOrEmpty(engPhaseHeaderName))
                    {
                        colTitle += string.Format("{0}[{1}]", Environment.NewLine, engPhaseHeaderName);
                    }
                    DataColumn col = new DataColumn( colTitle) { DataType = typeof( bool ), DefaultValue = false };
                    tblMain.Columns.Add( col );
                }

                // Cycle through elevations and sections, and add them to our buffer data grid.
                foreach( Autodesk.Revit.DB.View view in ViewFunctions.GetAllViews( projectDocument) )
                {
                    // One row per view from GetAllViews. Only the name and id are set, so the
                    // phase cells take their default of false.
                    DataRow row = tblMain.NewRow();
                    row[ 0 ] = view.Name;
                    row[ 1 ] = view.Id.IntegerValue;
                    tblMain.Rows.Add( row );
                }

                // Marks every row as unchanged before binding.
                ds.AcceptChanges();

                this.uGrid.DataSource = tblMain;
                this.uGrid.DataBind();
            }

            // Hides the id column once bound, sorts by view name, and auto-sizes the columns.
            this.uGrid.DisplayLayout.Bands[ 0 ].Columns[1].Hidden = true;
            UltraGridFunctions.SortByColumnIndex(this.uGrid, 0);
            this.uGrid.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.None );
        }

        /// <summary>
        /// Creates the selected phase views in the projectDocument.
        /// 
        /// Precondition: The viewCreatorDS is initialized and not null.
        /// </summary>
        /// <param name="viewCreatorDS">The ViewCreatorDS read from the projectDocument</param>
        /// <param name="projectDocument">The current project Document</param>
        private void CreateSelectedViewsTo( ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }

            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            // The maximum is the total row count. The bar advances once for each row that is not
            // hidden.
            this.tsProgressBar.Maximum = this.uGrid.Rows.Count;

            int nbOfCreatedViews = 0;
            // Failures are collected per cell instead of stopping the run. Each failure adds a row
            // with the view name, the phase header text and the message, and the loop moves on to
            // the next cell. After all rows are done, Common.LogGridView receives the created
            // count and the error table.
            ViewCreatorDS.ViewCreationErrorDataTable errors = new ViewCreatorDS.ViewCreationErrorDataTable();

            foreach (UltraGridRow uRow in this.uGrid.Rows)
            {
                // Hidden rows are never duplicated, whether the filter hid them or the refresh
                // recognised them as phase copies.
                if( ! uRow.Hidden )
                {
                    for( int colIndex = 2; colIndex < this.uGrid.DisplayLayout.Bands[ 0 ].Columns.Count; colIndex++ )
                    {
                        UltraGridCell cell = uRow.Cells[ colIndex ];
                        string viewName = uRow.Cells[ 0 ].Text;
                        string phaseName = cell.Column.GetTextFromHeader();
                        try
                        {
                            // Cells that the refresh locked with NoEdit, or that an earlier
                            // creation locked, are decided here by IsEditableBooleanCell.
                            if ( cell.IsEditableBooleanCell() )
                            {
                                Autodesk.Revit.DB.View elevationObject 
                                    = uRow.GetElementFromRow<Autodesk.Revit.DB.View>(1, projectDocument) as Autodesk.Revit.DB.View;
                                if (elevationObject == null)
                                {
                                    // Exceptions thrown in this block are caught below and
                                    // recorded as error rows for this view and phase.
                                    throw new Exception(string.Format("Elevation/section, {0}, was not found in the project file.", viewName));
                                }

                                Phase phase = PhaseFunctions.GetPhaseByName(phaseName, projectDocument);
                                if (phase == null)
                                {
                                    throw new Exception(string.Format("Phase, {0}, was not found in the project file.", phaseName));
                                }

                                string phaseSuffix = PhaseFunctions.GetPhaseAbbreviation(phase, viewCreatorDS);

                                // The copy name is built the same way the refresh builds it, so a
                                // newly created copy is recognised by
                                // RefreshViewNameToPhaseMapping.
                                string newViewName = AddViewNameSeparator(viewName, phaseSuffix);

                                // Duplicate the view using "Duplicate" so as to not include any dimensions
                                // or annotations.
                                Autodesk.Revit.DB.View duplicateView = ViewFunctions.CopyView( elevationObject, phase, newViewName, ViewDuplicateOption.Duplicate );

                                if (duplicateView == null)
                                {
                                    throw new Exception(string.Format("View, {0}, could not be duplicated.", newViewName));
                                }

                                // Locks the cell after a successful copy, so a second click does
                                // not create the same copy again. The cell's value is not changed
                                // here.
                                cell.Activation = Activation.NoEdit;
                                nbOfCreatedViews++;
                            }
                        }
                        catch( Exception ex )
                        {
                            errors.AddViewCreationErrorRow(viewName, phaseName, ex.Message);
                        }
                    }
                    this.tsProgressBar.Increment(1);
                }
            }
            Common.LogGridView(this, "New views were created.", nbOfCreatedViews, errors);
        }

        /// <summary>
        /// A blank viewName throws ArgumentNullException. A blank suffix returns viewName unchanged
        /// without reading the settings. With the separator "-" and the names "North" and "EX", the
        /// result is "North - EX" when AddSpaceBeforeAndAfterSeparator is set and "North-EX"
        /// otherwise.
        /// </summary>
        private string AddViewNameSeparator(string viewName, string viewNameSuffix)
        {
            if (string.IsNullOrWhiteSpace(viewName))
            {
                throw new ArgumentNullException("viewName");
            }

            string newViewName = string.Empty;

            if (string.IsNullOrWhiteSpace(viewNameSuffix))
            {
                return viewName;
            }
                        
            // The settings file is read on every call, so a changed separator takes effect at
            // once. The method is called once per processed phase cell in the refresh and once per
            // created view.
            ViewCreatorDS.ViewCreatorSettingsRow settingsRow = SettingsFunctions.LoadCurrentSettingsFile();

            if (settingsRow.AddSpaceBeforeAndAfterSeparator)
            {
                newViewName = string.Format( "{0} {1} {2}", viewName, settingsRow.ViewNameSeparator, viewNameSuffix );
            }
            else
            {
                newViewName = viewName + settingsRow.ViewNameSeparator + viewNameSuffix;
            }

            return newViewName;
        }


        /// <summary>
        /// Filters the grid by hiding/showing appropriate data rows.
        /// 
        /// Precondition: The Initialize or Update methods have already been called.
        /// </summary>
        /// <param name="projectDocument">The current project Document.</param>
        private void FilterGrid(Document projectDocument)
        {
            // The view type passed is always Elevation. The text and comparison operator come from
            // the toolbar, and 1 and 0 are the id and name columns that LoadGrid creates.
            ViewType? viewType = ViewType.Elevation;
            ComparisonOperator comparisonOperator = ComboBoxFunctions.GetComparisonOperator(this.cmbViewNameComparisonOperator.ComboBox);

            UltraGridFunctions.UpdateGridFilters(this.uGrid, viewType, this.txtViewNameContains.Text, 1 /*column 1*/, 0, projectDocument, comparisonOperator);
        }


        /// <summary>
        /// If the user is NOT updating the filters, then it filters the rows again.
        /// </summary>
        /// <param name="sender">Event Sender</param>
        /// <param name="e">Event arguments</param>
        private void cmbFilterOptions_uSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updatingBindingSource)
                {
                    return;
                }

                // Changing the operator re-filters only when filter text is present. Text changes
                // always re-filter, even when the text is cleared.
                if (this.txtViewNameContains.Text.Trim() != string.Empty)
                {
                    this.FilterGrid(Common.GetRevitDocument());
                }
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while updating the filtered elevation/sections/detils.", this);
            }
        }

        /// <summary>
        /// If the user is NOT updating the filters, then it filters the rows again.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void txtViewNameContains_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.updatingBindingSource)
                {
                    return;
                }

                this.FilterGrid(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while updating the filtered elevation/sections/detils.", this);
            }
        }

        private void uGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Raises the flag so any filter event raised during HandlePageScrolling returns
                // early. The finally block resets it even though exceptions are swallowed.
                this.updatingBindingSource = true;

                UltraGridFunctions.HandlePageScrolling(this.uGrid, e);
            }
            catch
            {
            }
            finally
            {
                this.updatingBindingSource = false;
            }
        }

        private void miToggleSearchSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // The Filtered and All handlers call CheckAllHiddenOrSorted with the same
                // arguments, true and -1, and differ only in their error message. The toolbar
                // drop-down and the grid context menu are both wired to these handlers.
                UltraGridFunctions.CheckAllHiddenOrSorted( this.uGrid, true, -1 );
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions( ex, "An error occurred when selecting all of the filtered rows.", this );
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted( this.uGrid, true, -1 );
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions( ex, "An error occurred when selecting all of the rows.", this );
            }
        }

        private void miToggleSearchClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Both clear handlers pass false and -1 and differ only in their error message.
                UltraGridFunctions.CheckAllHiddenOrSorted( this.uGrid, false, -1 );
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions( ex, "An error occurred when clearing the selections of all of the filtered rows.", this );
            }
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted( this.uGrid, false, -1 );
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions( ex, "An error occurred when clearing the selection of all of the rows.", this );
            }
        }

        private void btnCreateViews_Click( object sender, EventArgs e )
        {
            try
            {
                // The returns in the try and catch blocks still run the finally block, which hides
                // the progress bar, restores the cursor and re-enables the main form.
                MainForm.GetInstanceReference().SetControlsEnabledStatus(false);
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                System.Windows.Forms.Cursor.Show();
                this.tsProgressBar.Visible = true;
                // Uses the shared Common.ViewCreatorDS and the current Revit document, not
                // parameters passed to the control.
                this.CreateSelectedViewsTo( Common.ViewCreatorDS, Common.GetRevitDocument());

                return;
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions( ex, "An error occurred while creating new views.", this );
                return;
            }
            finally
            {
                this.tsProgressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                System.Windows.Forms.Cursor.Show();
                MainForm.GetInstanceReference().SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Centers the message label, pins the button to the bottom-right corner, and fills the
        /// space between the tool strip and the button with the grid. The button must be placed
        /// first because the grid's height uses btnCreateViews.Top. At 860x464 with a 150x23 button
        /// and a 33-pixel strip, the button sits at (704, 435), and the grid sits at (6, 39) with
        /// size 848x390.
        /// </summary>
        private void ElevationViewsControl_Resize()
        {
            try
            {
                int margin = 6;
                this.lblNoRvtDoc.Location = new System.Drawing.Point(this.ClientSize.Width / 2 - this.lblNoRvtDoc.Width / 2, this.ClientSize.Height / 2 - this.lblNoRvtDoc.Height / 2);
                this.btnCreateViews.Location = new System.Drawing.Point(this.ClientSize.Width - this.btnCreateViews.Width - margin,this.ClientSize.Height- this.btnCreateViews.Height - margin);
                this.uGrid.Location = new System.Drawing.Point(margin,this.tsTopTools.Top + this.tsTopTools.Height + margin );
                this.uGrid.Size= new System.Drawing.Size(this.ClientSize.Width - this.uGrid.Left - margin,this.btnCreateViews.Top - this.uGrid.Top - margin );
            }
            catch { 
                
            }
        }

        /// <summary>
        /// Resize event handler that delegates to the parameterless layout method.
        /// </summary>
        private void ElevationViewsControl_Resize(object sender, EventArgs e)
        {
            ElevationViewsControl_Resize();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the grid context menu and the tooltip, which InitializeComponent
            // creates with this.components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, menus, toolbar, button and label, and wires KeyDown, the four select
        /// and clear clicks, the Create Views click, the operator and text change events, and
        /// Resize to the handlers above.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElevationViewsControl));
            this.uGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSelectFiltered = new System.Windows.Forms.ToolStripMenuItem();
            this.cmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClear = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClearFiltered = new System.Windows.Forms.ToolStripMenuItem();
            this.cmClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateViews = new System.Windows.Forms.Button();
            this.lblNoRvtDoc = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tsTopTools = new System.Windows.Forms.ToolStrip();
            this.ddbSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.miToggleSearchSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ddbClear = new System.Windows.Forms.ToolStripDropDownButton();
            this.miToggleSearchClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblViewNameContains = new System.Windows.Forms.ToolStripLabel();
            this.cmbViewNameComparisonOperator = new System.Windows.Forms.ToolStripComboBox();
            this.txtViewNameContains = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.uGrid)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.tsTopTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // uGrid
            // 
            this.uGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uGrid.ContextMenuStrip = this.contextMenuGrid;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.uGrid.DisplayLayout.Appearance = appearance1;
            this.uGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
            this.uGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.uGrid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.uGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.uGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.uGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.uGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.uGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.uGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.uGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.uGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.uGrid.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.uGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.uGrid.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.uGrid.DisplayLayout.Override.CellAppearance = appearance8;
            this.uGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.uGrid.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.uGrid.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.uGrid.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.uGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.uGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.uGrid.DisplayLayout.Override.RowAppearance = appearance11;
            this.uGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.uGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.uGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.uGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.uGrid.DisplayLayout.UseFixedHeaders = true;
            this.uGrid.Location = new System.Drawing.Point(6, 38);
            this.uGrid.Name = "uGrid";
            this.uGrid.Size = new System.Drawing.Size(848, 388);
            this.uGrid.TabIndex = 5;
            this.uGrid.Text = "Elevations, Sections, Details";
            this.uGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uGrid_KeyDown);
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSelect,
            this.cmClear});
            this.contextMenuGrid.Name = "contextMenuGrid";
            this.contextMenuGrid.Size = new System.Drawing.Size(108, 48);
            // 
            // cmSelect
            // 
            this.cmSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSelectFiltered,
            this.cmSelectAll});
            this.cmSelect.Image = ((System.Drawing.Image)(resources.GetObject("cmSelect.Image")));
            this.cmSelect.Name = "cmSelect";
            this.cmSelect.Size = new System.Drawing.Size(107, 22);
            this.cmSelect.Text = "Select";
            // 
            // cmSelectFiltered
            // 
            this.cmSelectFiltered.Name = "cmSelectFiltered";
            this.cmSelectFiltered.Size = new System.Drawing.Size(118, 22);
            this.cmSelectFiltered.Text = "Filtered";
            this.cmSelectFiltered.Click += new System.EventHandler(this.miToggleSearchSelectAll_Click);
            // 
            // cmSelectAll
            // 
            this.cmSelectAll.Name = "cmSelectAll";
            this.cmSelectAll.Size = new System.Drawing.Size(118, 22);
            this.cmSelectAll.Text = "All";
            this.cmSelectAll.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // cmClear
            // 
            this.cmClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmClearFiltered,
            this.cmClearAll});
            this.cmClear.Image = ((System.Drawing.Image)(resources.GetObject("cmClear.Image")));
            this.cmClear.Name = "cmClear";
            this.cmClear.Size = new System.Drawing.Size(107, 22);
            this.cmClear.Text = "Clear";
            // 
            // cmClearFiltered
            // 
            this.cmClearFiltered.Name = "cmClearFiltered";
            this.cmClearFiltered.Size = new System.Drawing.Size(118, 22);
            this.cmClearFiltered.Text = "Filtered";
            this.cmClearFiltered.Click += new System.EventHandler(this.miToggleSearchClearAll_Click);
            // 
            // cmClearAll
            // 
            this.cmClearAll.Name = "cmClearAll";
            this.cmClearAll.Size = new System.Drawing.Size(118, 22);
            this.cmClearAll.Text = "All";
            this.cmClearAll.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // btnCreateViews
            // 
            this.btnCreateViews.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateViews.Location = new System.Drawing.Point(704, 432);
            this.btnCreateViews.Name = "btnCreateViews";
            this.btnCreateViews.Size = new System.Drawing.Size(150, 23);
            this.btnCreateViews.TabIndex = 6;
            this.btnCreateViews.Text = "Create Views";
            this.toolTip.SetToolTip(this.btnCreateViews, "Creates the selected views for the selected phases.");
            this.btnCreateViews.UseVisualStyleBackColor = true;
            this.btnCreateViews.Click += new System.EventHandler(this.btnCreateViews_Click);
            // 
            // lblNoRvtDoc
            // 
            this.lblNoRvtDoc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNoRvtDoc.AutoSize = true;
            this.lblNoRvtDoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoRvtDoc.ForeColor = System.Drawing.Color.DimGray;
            this.lblNoRvtDoc.Location = new System.Drawing.Point(259, 183);
            this.lblNoRvtDoc.Name = "lblNoRvtDoc";
            this.lblNoRvtDoc.Size = new System.Drawing.Size(319, 20);
            this.lblNoRvtDoc.TabIndex = 7;
            this.lblNoRvtDoc.Text = "This tab is only available in project documents.";
            this.lblNoRvtDoc.Visible = false;
            // 
            // tsTopTools
            // 
            this.tsTopTools.BackColor = System.Drawing.SystemColors.Window;
            this.tsTopTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTopTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddbSelect,
            this.ddbClear,
            this.toolStripSeparator1,
            this.lblViewNameContains,
            this.cmbViewNameComparisonOperator,
            this.txtViewNameContains});
            this.tsTopTools.Location = new System.Drawing.Point(0, 0);
            this.tsTopTools.Name = "tsTopTools";
            this.tsTopTools.Padding = new System.Windows.Forms.Padding(5);
            this.tsTopTools.Size = new System.Drawing.Size(860, 33);
            this.tsTopTools.TabIndex = 26;
            this.tsTopTools.Text = "tsTopTools";
            // 
            // ddbSelect
            // 
            this.ddbSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miToggleSearchSelectAll,
            this.selectAllToolStripMenuItem});
            this.ddbSelect.Image = ((System.Drawing.Image)(resources.GetObject("ddbSelect.Image")));
            this.ddbSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbSelect.Name = "ddbSelect";
            this.ddbSelect.Size = new System.Drawing.Size(69, 20);
            this.ddbSelect.Text = "Select";
            // 
            // miToggleSearchSelectAll
            // 
            this.miToggleSearchSelectAll.Name = "miToggleSearchSelectAll";
            this.miToggleSearchSelectAll.Size = new System.Drawing.Size(118, 22);
            this.miToggleSearchSelectAll.Text = "Filtered";
            this.miToggleSearchSelectAll.Click += new System.EventHandler(this.miToggleSearchSelectAll_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.selectAllToolStripMenuItem.Text = "All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // ddbClear
            // 
            this.ddbClear.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miToggleSearchClearAll,
            this.clearAllToolStripMenuItem});
            this.ddbClear.Image = ((System.Drawing.Image)(resources.GetObject("ddbClear.Image")));
            this.ddbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbClear.Name = "ddbClear";
            this.ddbClear.Size = new System.Drawing.Size(63, 20);
            this.ddbClear.Text = "Clear";
            // 
            // miToggleSearchClearAll
            // 
            this.miToggleSearchClearAll.Name = "miToggleSearchClearAll";
            this.miToggleSearchClearAll.Size = new System.Drawing.Size(118, 22);
            this.miToggleSearchClearAll.Text = "Filtered";
            this.miToggleSearchClearAll.Click += new System.EventHandler(this.miToggleSearchClearAll_Click);
            // 
            // clearAllToolStripMenuItem
            // 
            this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.clearAllToolStripMenuItem.Text = "All";
            this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // lblViewNameContains
            // 
            this.lblViewNameContains.Name = "lblViewNameContains";
            this.lblViewNameContains.Size = new System.Drawing.Size(70, 20);
            this.lblViewNameContains.Text = "View Name:";
            // 
            // cmbViewNameComparisonOperator
            // 
            this.cmbViewNameComparisonOperator.AutoSize = false;
            this.cmbViewNameComparisonOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbViewNameComparisonOperator.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbViewNameComparisonOperator.Name = "cmbViewNameComparisonOperator";
            this.cmbViewNameComparisonOperator.Size = new System.Drawing.Size(105, 23);
            this.cmbViewNameComparisonOperator.ToolTipText = "Select how the view name is compared to the filter text.";
            this.cmbViewNameComparisonOperator.SelectedIndexChanged += new System.EventHandler(this.cmbFilterOptions_uSelectionChanged);
            // 
            // txtViewNameContains
            // 
            this.txtViewNameContains.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtViewNameContains.Margin = new System.Windows.Forms.Padding(5, 0, 1, 0);
            this.txtViewNameContains.Name = "txtViewNameContains";
            this.txtViewNameContains.Size = new System.Drawing.Size(200, 23);
            this.txtViewNameContains.ToolTipText = "Enter the text used to filter the view names.";
            this.txtViewNameContains.TextChanged += new System.EventHandler(this.txtViewNameContains_TextChanged);
            // 
            // ElevationViewsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.tsTopTools);
            this.Controls.Add(this.lblNoRvtDoc);
            this.Controls.Add(this.btnCreateViews);
            this.Controls.Add(this.uGrid);
            this.Name = "ElevationViewsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.ElevationViewsControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uGrid)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.tsTopTools.ResumeLayout(false);
            this.tsTopTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Bound to the table built by LoadGrid, with columns for the name, the hidden id, and then
        /// one per phase.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid uGrid;
        private System.Windows.Forms.Button btnCreateViews;
        private System.Windows.Forms.Label lblNoRvtDoc;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip tsTopTools;
        private System.Windows.Forms.ToolStripDropDownButton ddbSelect;
        private System.Windows.Forms.ToolStripMenuItem miToggleSearchSelectAll;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton ddbClear;
        private System.Windows.Forms.ToolStripMenuItem miToggleSearchClearAll;
        private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblViewNameContains;
        private System.Windows.Forms.ToolStripComboBox cmbViewNameComparisonOperator;
        private System.Windows.Forms.ToolStripTextBox txtViewNameContains;
        private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
        private System.Windows.Forms.ToolStripMenuItem cmSelect;
        private System.Windows.Forms.ToolStripMenuItem cmSelectFiltered;
        private System.Windows.Forms.ToolStripMenuItem cmSelectAll;
        private System.Windows.Forms.ToolStripMenuItem cmClear;
        private System.Windows.Forms.ToolStripMenuItem cmClearFiltered;
        private System.Windows.Forms.ToolStripMenuItem cmClearAll;
    }
}
