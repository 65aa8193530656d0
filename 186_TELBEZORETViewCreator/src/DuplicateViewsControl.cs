/*
 * Hosts a Revit view-duplication tab: a grid bound to the dataset's DuplicateView table lists
 * views, and the user ticks rows, sets a copy count per row, filters rows by view type and a
 * days-since comparison, then duplicates every ticked, visible row in the Revit document.
 * Initialize must run first to fill the combo boxes, bind the grid and apply the first filter.
 * UpdateProgressBar must also be called before the duplicate button is pressed, because the click
 * path uses the stored progress bar without a null check. The shared ignoreEvents flag stops the
 * grid and filter handlers from reacting while the code itself changes cells, combos or scrolling.
 * Grid columns are addressed by index: 0 is the tick box, 1 the view name, 2 a hidden column read
 * to fetch the view element, 3 the phase and 4 the copy count.
 */
namespace TELBEZO.RET.ViewCreator
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Infragistics.Win.UltraWinGrid;

    public class DuplicateViewsControl : UserControl, IBaseTabPanel
    {
        /// <summary>
        /// Set to true around programmatic edits so that AfterCellUpdate, CellChange and the filter
        /// handlers return at once instead of re-entering; every setter resets it afterwards, in a
        /// finally block or straight after the edit.
        /// </summary>
        private Boolean ignoreEvents = false;
        /// <summary>
        /// Supplied only through UpdateProgressBar; it stays null until then.
        /// </summary>
        private ToolStripProgressBar _tsProgressBar;
        #region Public Methods
        /// <summary>
        /// Runs the designer setup before ResizeControls, because the layout math reads the sizes
        /// of the panels, toolstrip and button that InitializeComponent creates.
        /// </summary>
        public DuplicateViewsControl()
        {
            InitializeComponent();
            ResizeControls();
        }

        /// <summary>
        /// This method should be called before the control is used so the control can retreive the database
        /// connection, set up the initial ultradropdown values and some other misc things. 
        /// </summary>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            // Both arguments are needed further down: the dataset for binding and the document for
            // filtering, so they are checked before any control is touched.
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }

            if (projectDocument == null)
            {
                throw new ArgumentNullException("projectDocument");
            }
            try
            {
                // Filling the combos raises SelectedIndexChanged, and those handlers would filter
                // against a grid that is not bound yet; the flag makes them return until setup is
                // done.
                this.ignoreEvents = true;
                ComboBoxFunctions.AddEnumValues(this.cboViewType.ComboBox, ViewFunctions.GetListOfVisibleViewTemplateFamilyTypes());
                ComboBoxFunctions.AddEnumValues(this.cboComparisonOperator.ComboBox);
                this.BindDuplicateView(viewCreatorDS, projectDocument);
                // Applies the filters once by hand, since the suppressed combo events did not do
                // it.
                this.FilterDuplicateView(projectDocument);
            }
            finally
            {
                this.ignoreEvents = false;
            }

            // Runs again after binding because column 0 only exists once the grid has data, so its
            // auto-resize has no effect before this point.
            this.ResizeControls();
        }

        /// <summary>
        /// Stores the status-strip bar that DuplicateSelectedViews sizes and advances; it must be
        /// set before any duplication starts.
        /// </summary>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException("tsProgressBar");
            }

            this._tsProgressBar = tsProgressBar;
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Reads the current view type, which can be null when no enum value is selected, and the
        /// comparison operator, then passes them on with the raw, unparsed days text. The grid
        /// helper decides which rows become hidden, and the hidden flag is what the duplicate and
        /// count buttons later skip.
        /// </summary>
        private void FilterDuplicateView(Document doc)
        {
            ViewType? viewType = ComboBoxFunctions.GetEnumValue<ViewType>(this.cboViewType.ComboBox);
            ComparisonOperator comparisonOperator = ComboBoxFunctions.GetComparisonOperator(this.cboComparisonOperator.ComboBox);
            UltraGridFunctions.UpdateGridFilters(this.uGrid, viewType, this.txttDaysSincePlacement.Text, 2, 1, doc, comparisonOperator);
        }

        /// <summary>
        /// Binds the table, blanks the header of the tick-box column, hides column 2 and auto-sizes
        /// column 0. Column 2 stays in the row so GetElementFromRow can still read it later.
        /// </summary>
        private void BindDuplicateView(ViewCreatorDS viewCreatorDS, Document projectDoc)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException("viewCreatorDS");
            }

            if (projectDoc == null)
            {
                throw new ArgumentNullException("projectDoc");
            }

            this.uGrid.DataSource = viewCreatorDS.DuplicateView;
            this.uGrid.DataBind();
            UltraGridBand _band = this.uGrid.DisplayLayout.Bands[0];
            _band.Columns[0].Header.Caption = String.Empty;
            _band.Columns[2].Hidden = true;
            _band.Columns[0].PerformAutoResize();
        }

        /// <summary>
        /// Walks every grid row, visible or not, so the progress bar can use the full row count as
        /// its maximum and reach it. Only rows that are not hidden and are ticked get copied. A
        /// failure inside one row is caught at the row level and recorded in the error table, and
        /// the loop then moves on to the next row.
        /// </summary>
        private void DuplicateSelectedViews(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("doc");
            }

            String errorMessage = String.Empty;
            // Duplicate is the default. The later checks override it, and since the three radio
            // buttons share one panel, at most one of them is checked.
            ViewDuplicateOption dupOption = ViewDuplicateOption.Duplicate;
            if (this.rbtnAsDependent.Checked)
            {
                dupOption = ViewDuplicateOption.AsDependent;
            }

            if (this.rbtnWithDetail.Checked)
            {
                dupOption = ViewDuplicateOption.WithDetailing;
            }

            // Tracks whether any row qualified, so that the user sees either the results log or a
            // "nothing selected" dialog, never both.
            bool _rowSelected = false;

            this._tsProgressBar.Maximum = uGrid.Rows.Count;
            int _count = 0;
            // Collects one row per failed view (name, phase, message) and is passed to the results
            // log together with the success count.
            ViewCreatorDS.DuplicateViewErrorDataTable _dupViewError = new ViewCreatorDS.DuplicateViewErrorDataTable();

            foreach (UltraGridRow _row in uGrid.Rows)
            {
                UltraGridCell _selectedCell = _row.Cells[0];
                if (!_row.Hidden && _selectedCell.GetBooleanValue())
                {
                    _rowSelected = true;
                    String _originalViewName = _row.Cells[1].Text;
                    String _phase = _row.Cells[3].Text;
                    // Builds the base name once per row. Each copy then adds "-n" to it in the
                    // loop below.
                    String _duplicateViewName = BuildDuplicateViewName(txtPrefix.Text, this.txtSuffix.Text, _originalViewName);
                    try
                    {
                        Autodesk.Revit.DB.View _dupView = _row.GetElementFromRow<Autodesk.Revit.DB.View>(2, doc) as Autodesk.Revit.DB.View;
                        if (_dupView != null)
                        {
                            int _numToDup = 0;
                            String _dupCount = _row.Cells[4].Text;

                            // A blank or non-numeric count raises a row error. A count of 0 parses
                            // fine and creates nothing, without any error.
                            if (!String.IsNullOrWhiteSpace(_dupCount) && Int32.TryParse(_dupCount, out _numToDup))
                            {
                                // The number appended to copy names; it only grows while the
                                // existence check finds a name already taken.
                                int _viewNameSuffix = 0;
                                for (int _viewCount = 0; _viewCount < _numToDup; _viewCount++)
                                {
                                    // Starts from base-"suffix+1". If that name exists, the while
                                    // loop raises the suffix and retries. Example with "Plan-1",
                                    // "Plan-2" already present and suffix 0: "Plan-1" is taken, so
                                    // suffix becomes 1 and "Plan-1" is checked again; still taken,
                                    // so suffix becomes 2 and "Plan-2" is checked; taken, so
                                    // suffix becomes 3 and "Plan-3" is free and gets used.
                                    String _viewName = String.Format("{0}-{1}", _duplicateViewName, _viewNameSuffix + 1);
                                    // The check is scoped to the source view's ViewType, so a name
                                    // used by a view of another type does not count as taken.
                                    while (ViewFunctions.DoesViewExistInTheFile(_viewName, _dupView.ViewType, doc))
                                    {
                                        _viewNameSuffix++;
                                        _viewName = String.Format("{0}-{1}", _duplicateViewName, _viewNameSuffix);
                                    }

                                    try
                                    {
                                        ViewFunctions.CopyView(_dupView, _viewName, dupOption);
                                        // Counts single successful copies, not rows. A row asking
                                        // for 3 copies adds 3.
                                        _count++;
                                    }
                                    catch
                                    {
                                        // Rethrows with a message naming the chosen option. This
                                        // leaves the copy loop, so the remaining copies for this
                                        // row are skipped, and the row-level catch below records
                                        // the message.
                                        if (this.rbtnDuplicate.Checked)
                                        {
                                            errorMessage = String.Format("An error occurred while duplicating the view {0} with phase {1}.", _originalViewName, _phase);
                                        }

                                        if (rbtnAsDependent.Checked)
                                        {
                                            errorMessage = String.Format("An error occurred while duplicating the view {0} with phase {1} as dependent.", _originalViewName, _phase);
                                        }

                                        if (rbtnWithDetail.Checked)
                                        {
                                            errorMessage = String.Format("An error occurred while duplicating the view {0} with phase {1} with detailing.", _originalViewName, _phase);
                                        }
                                        throw new Exception(errorMessage);
                                    }
                                }


                            }
                            else
                            {
                                errorMessage = String.Format("Error trying to determine the number of views to create, please contact TELBEZO support if you continue to experience this issue.");
                                throw new Exception(errorMessage);
                            }
                        }
                        else
                        {
                            errorMessage = String.Format("View {0} not found for duplication.", _originalViewName);
                            throw new Exception(errorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept; the row's name and phase come from the grid
                        // cells read earlier.
                        _dupViewError.AddDuplicateViewErrorRow(_originalViewName, _phase, ex.Message);
                    }
                }

                // Runs for every row, including hidden and unticked ones, so the bar ends at
                // Maximum.
                _tsProgressBar.Increment(1);
            }

            if (_rowSelected)
            {
                Common.LogGridView(this, "Duplicate View Results", _count, _dupViewError);
            }
            else
            {
                TaskDialog.Show("Duplicate View Error", "No Views Selected for Duplication");
            }
        }

        /// <summary>
        /// Returns the view name unchanged when both prefix and suffix are blank (before any
        /// settings are read) or when no settings row can be loaded. Otherwise it joins prefix,
        /// name and suffix with the configured separator. Example with separator "_": prefix "A",
        /// name "Level 1", suffix "B" gives "A_Level 1_B" with spacing off, and "A _ Level 1 _ B"
        /// with AddSpaceBeforeAndAfterSeparator on. A blank prefix or suffix adds no separator on
        /// its side.
        /// </summary>
        private String BuildDuplicateViewName(String prefix, String suffix, String viewName)
        {
            if (String.IsNullOrWhiteSpace(viewName))
            {
                throw new ArgumentNullException(viewName);
            }

            System.Text.StringBuilder newViewName = new System.Text.StringBuilder();

            if (String.IsNullOrWhiteSpace(prefix) && String.IsNullOrWhiteSpace(suffix))
            {
                return viewName;
            }

            // Settings are loaded on each call, which is once per duplicated row.
            ViewCreatorDS.ViewCreatorSettingsRow _recordSettingsRow = SettingsFunctions.LoadCurrentSettingsFile();
            if (_recordSettingsRow == null)
            {
                return viewName;
            }

            if (!String.IsNullOrWhiteSpace(prefix))
            {
                newViewName.Append(prefix);
                if (_recordSettingsRow.AddSpaceBeforeAndAfterSeparator == true)
                {
                    newViewName.Append(" " + _recordSettingsRow.ViewNameSeparator + " ");
                }
                else
                {
                    newViewName.Append(_recordSettingsRow.ViewNameSeparator);
                }
            }

            newViewName.Append(viewName);

            if (!String.IsNullOrWhiteSpace(suffix))
            {
                if (_recordSettingsRow.AddSpaceBeforeAndAfterSeparator == true)
                {
                    newViewName.Append(" " + _recordSettingsRow.ViewNameSeparator + " ");
                }
                else
                {
                    newViewName.Append(_recordSettingsRow.ViewNameSeparator);
                }
                newViewName.Append(suffix);
            }

            return newViewName.ToString();
        }

        /// <summary>
        /// Keeps the copy count in step with the tick box, and only for column 0 cells whose text
        /// parses as a bool. Ticking a row whose count is 0 sets it to 1. Unticking a row whose
        /// count is exactly 1 sets it to 0. Any other count, such as 3, is left alone either way.
        /// </summary>
        private void SelectDupeViewRow(UltraGridCell dupCell)
        {
            if (dupCell == null)
            {
                return;
            }

            Boolean _checkBoxValue = false;
            if (dupCell.Column.Index == 0 && Boolean.TryParse(dupCell.Text, out _checkBoxValue))
            {
                UltraGridCell _dupCell = dupCell.Row.Cells[4];
                int _dupValue = 0;

                if (Int32.TryParse(_dupCell.Text, out _dupValue))
                {
                    // Writing the count cell would otherwise reach AfterCellUpdate's column 4
                    // branch, which writes column 0 and calls back into this logic.
                    this.ignoreEvents = true;

                    if (_checkBoxValue && _dupValue == 0)
                    {
                        _dupCell.Value = 1;
                    }

                    if (!_checkBoxValue && _dupValue == 1)
                    {
                        _dupCell.Value = 0;
                    }

                    this.ignoreEvents = false;
                }
            }
        }

        /// <summary>
        /// Adds or removes one copy for each visible, ticked row. Removing stops at 0, so 2 becomes
        /// 1 and 0 stays 0. If no visible row is ticked, a dialog tells the user and no count
        /// changes.
        /// </summary>
        private void MarkCheckBoxes(Boolean check)
        {
            Boolean _cellSelected = false;
            foreach (UltraGridRow row in this.uGrid.Rows)
            {
                Boolean value = false;
                UltraGridCell _dupCell = row.Cells[0];
                if (row.Hidden == false && _dupCell != null &&
                   Boolean.TryParse(_dupCell.Text, out value) && value == true)
                {
                    _cellSelected = true;
                    UltraGridCell _cell = row.Cells[4];
                    int _value = 0;
                    if (_cell != null && Int32.TryParse(_cell.Text, out _value))
                    {
                        if (check)
                        {
                            _cell.Value = _value + 1;
                        }
                        else if (_value > 0)
                        {
                            _cell.Value = _value - 1;
                        }
                    }
                }
            }

            if (!_cellSelected)
            {
                TaskDialog.Show("Duplicate View Error", "No Views Selected for Duplication");
            }
        }
        #endregion


        #region Event handlers
        /// <summary>
        /// The context-menu "All" item and the toolbar "All" item are both wired to this handler in
        /// InitializeComponent. The -1 argument is passed through to the helper unchanged.
        /// </summary>
        private void btnSelectAll_Click(Object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(this.uGrid, true, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error setting all the check boxes to true.", this);
            }
        }

        private void btnSelectNone_Click(Object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(this.uGrid, false, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error setting all the check boxes to false.", this);
            }
        }

        private void selectAllEditorToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(this.uGrid, true, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error setting all the check boxes to true.", this);
            }
        }

        private void deselectAllEditorToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            try
            {
                UltraGridFunctions.CheckAllHiddenOrSorted(this.uGrid, false, -1);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error setting all the check boxes to false.", this);
            }
        }

        /// <summary>
        /// Each filter change reads the document again through Common.GetRevitDocument instead of
        /// keeping the one given to Initialize.
        /// </summary>
        private void cboViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ignoreEvents)
                {
                    return;
                }

                this.FilterDuplicateView(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error filter the duplicate views.", this);
            }
        }

        private void cboComparisonOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ignoreEvents)
                {
                    return;
                }

                // Changing the operator with no days value entered does not refilter, because
                // there is no number to compare against. Typing a value later triggers the filter
                // through the text handler.
                if (!String.IsNullOrWhiteSpace(this.txttDaysSincePlacement.Text))
                {
                    this.FilterDuplicateView(Common.GetRevitDocument());
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error filter the duplicate views.", this);
            }
        }

        private void txttDaysSincePlacement_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.ignoreEvents)
                {
                    return;
                }

                this.FilterDuplicateView(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error filter the duplicate views.", this);
            }
        }

        /// <summary>
        /// Shows a wait cursor and the progress bar for the whole run. The finally block hides the
        /// bar and restores the cursor even when duplication throws, for example on a null
        /// document.
        /// </summary>
        private void btnDupViews_Click(Object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Cursor.Show();
                this._tsProgressBar.Visible = true;
                DuplicateSelectedViews(Common.GetRevitDocument());
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "Error duplicating the view.", this);
            }
            finally
            {
                this._tsProgressBar.Visible = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                Cursor.Show();
            }
        }

        /// <summary>
        /// Handles committed cell edits. A count in column 4 that is not a whole number or is
        /// negative triggers a dialog and is reset to 0. A valid count, 0 included, ticks the row.
        /// A change in column 0 adjusts the count through SelectDupeViewRow.
        /// </summary>
        private void uGrid_AfterCellUpdate(Object sender, CellEventArgs e)
        {
            try
            {
                if (this.ignoreEvents)
                {
                    return;
                }

                if (e.Cell.Column.Index == 4)
                {
                    Int32 _dupValue = 0;
                    if (!Int32.TryParse(e.Cell.Text, out _dupValue) || _dupValue < 0)
                    {
                        TaskDialog.Show("Duplicate View Error", "Please enter a valid number.");
                        // The reset and the auto-tick below are programmatic writes, so the flag
                        // is raised so that they do not run this handler again.
                        this.ignoreEvents = true;
                        e.Cell.Value = 0;
                        this.ignoreEvents = false;
                        return;
                    }
                    else
                    {
                        this.ignoreEvents = true;
                        e.Cell.Row.Cells[0].Value = true;
                        this.ignoreEvents = false;
                    }
                }
                else if(e.Cell.Column.Index == 0)
                {
                    this.SelectDupeViewRow(e.Cell);
                }
            }
            catch(Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while tring to set value for duplicating views.", this);
            }
        }

        /// <summary>
        /// Applies the same tick-to-count rule while the tick box is still being changed, so the
        /// count updates before the edit is committed.
        /// </summary>
        private void uGrid_CellChange(Object sender, CellEventArgs e)
        {
            try
            {
                if (this.ignoreEvents)
                {
                    return;
                }

                if (e.Cell.Column.Index == 0)
                {
                    this.SelectDupeViewRow(e.Cell);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while tring to set value for duplicating views.", this);
            }
        }

        /// <summary>
        /// The toolbar plus and minus buttons are the only callers of MarkCheckBoxes; true adds a
        /// copy, false removes one.
        /// </summary>
        private void btnAddMin_Click(Object sender, EventArgs e)
        {
            try
            {
                MarkCheckBoxes(true);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while tring to set value for duplicating views.", this);
            }
        }

        private void btnSubtractMin_Click(Object sender, EventArgs e)
        {
            try
            {
                MarkCheckBoxes(false);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while tring to set value for duplicating views.", this);
            }
        }

        private void DuplicateViewsControl_Resize(object sender, EventArgs e)
        {
            this.ResizeControls();
        }

        /// <summary>
        /// Page scrolling may change grid state, so the flag keeps the cell handlers quiet while it
        /// runs. Any exception from scrolling is dropped, so a key press never shows an error.
        /// </summary>
        private void uGrid_KeyDown(Object sender, KeyEventArgs e)
        {
            try
            {
                this.ignoreEvents = true;
                UltraGridFunctions.HandlePageScrolling(uGrid, e);
            }
            catch { }
            finally
            {
                this.ignoreEvents = false;
            }
        }
        #endregion Event handlers


        #region Private Methods
        /// <summary>
        /// Places the controls by hand from ClientSize with a 6-pixel gap. At 860x464 with
        /// 53-pixel-high panels: the name panel goes to (6, 405), the options panel to
        /// (6+332+6=344, 405), the button to x 860-150-6=704, centred on the panel at y
        /// 405+26-11=420, and the grid from y 0+33+6=39, 848 wide and 405-39-6=360 high. Any
        /// exception, such as no band existing yet, leaves the layout as it was.
        /// </summary>
        private void ResizeControls()
        {
            try
            {
                UltraGridBand band = this.uGrid.DisplayLayout.Bands[0];
                if (band.Columns.Count > 0)
                {
                    band.Columns[0].PerformAutoResize();
                }

                int buffer = 6;

                this.pnlViewName.Location =
                    new System.Drawing.Point(buffer, this.ClientSize.Height - this.pnlViewName.Height - buffer);

                this.pnlDuplicateOptions.Location = new System.Drawing.Point(this.pnlViewName.Left + this.pnlViewName.Width + buffer, this.pnlViewName.Top);

                this.btnDupViews.Location =
                    new System.Drawing.Point(this.ClientSize.Width - this.btnDupViews.Width - buffer, this.pnlViewName.Top + this.pnlViewName.Height / 2 - this.btnDupViews.Height / 2);

                this.uGrid.Location = new System.Drawing.Point(buffer, this.toolStrip.Top + this.toolStrip.Height + buffer);

                this.uGrid.Size = new Size(this.ClientSize.Width - this.uGrid.Left - buffer, this.pnlDuplicateOptions.Top - this.uGrid.Top - buffer);
            }
            catch
            {
            }
        }
        #endregion Private Methods, Event handlers


        #region Component Designer generated code
        /// <summary>
        /// Owns the context menu created in InitializeComponent, so Dispose releases it along with
        /// the other components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinGrid.UltraGrid uGrid;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.Button btnDupViews;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lblSuffix;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.RadioButton rbtnDuplicate;
        private System.Windows.Forms.RadioButton rbtnAsDependent;
        private System.Windows.Forms.RadioButton rbtnWithDetail;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectAllEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripDropDownButton tsddbSelect;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiSelectAllEditor;
        private System.Windows.Forms.ToolStripDropDownButton tsddbDeselect;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeselectAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiDeselectAllEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel lblViewType;
        private System.Windows.Forms.ToolStripComboBox cboViewType;
        private System.Windows.Forms.ToolStripLabel lblDaysSincePlacement;
        private System.Windows.Forms.ToolStripComboBox cboComparisonOperator;
        private System.Windows.Forms.ToolStripTextBox txttDaysSincePlacement;
        private System.Windows.Forms.ToolStripButton btnSubtractMin;
        private System.Windows.Forms.ToolStripButton btnAddMin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel lblDuplicateCount;
        private System.Windows.Forms.Panel pnlViewName;
        private System.Windows.Forms.Label lblViewNameTitle;
        private System.Windows.Forms.Panel pnlDuplicateOptions;
        private System.Windows.Forms.Label lblDuplicateOptionsTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The only place that connects event handlers to controls. If a handler is renamed, its
        /// subscription here has to change with it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DuplicateViewsControl));
            this.uGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectAllEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.btnDupViews = new System.Windows.Forms.Button();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblSuffix = new System.Windows.Forms.Label();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.rbtnDuplicate = new System.Windows.Forms.RadioButton();
            this.rbtnAsDependent = new System.Windows.Forms.RadioButton();
            this.rbtnWithDetail = new System.Windows.Forms.RadioButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsddbSelect = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectAllEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbDeselect = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiDeselectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeselectAllEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblDuplicateCount = new System.Windows.Forms.ToolStripLabel();
            this.btnAddMin = new System.Windows.Forms.ToolStripButton();
            this.btnSubtractMin = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblViewType = new System.Windows.Forms.ToolStripLabel();
            this.cboViewType = new System.Windows.Forms.ToolStripComboBox();
            this.lblDaysSincePlacement = new System.Windows.Forms.ToolStripLabel();
            this.cboComparisonOperator = new System.Windows.Forms.ToolStripComboBox();
            this.txttDaysSincePlacement = new System.Windows.Forms.ToolStripTextBox();
            this.pnlViewName = new System.Windows.Forms.Panel();
            this.lblViewNameTitle = new System.Windows.Forms.Label();
            this.pnlDuplicateOptions = new System.Windows.Forms.Panel();
            this.lblDuplicateOptionsTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uGrid)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.pnlViewName.SuspendLayout();
            this.pnlDuplicateOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // uGrid
            // 
            this.uGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uGrid.ContextMenuStrip = this.contextMenuStrip;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.uGrid.DisplayLayout.Appearance = appearance1;
            this.uGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeaderLines = 2;
            ultraGridBand1.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            ultraGridBand1.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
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
            this.uGrid.Size = new System.Drawing.Size(848, 361);
            this.uGrid.TabIndex = 3;
            this.uGrid.Text = "uGrid";
            this.uGrid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.uGrid_AfterCellUpdate);
            this.uGrid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.uGrid_CellChange);
            this.uGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uGrid_KeyDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripMenuItem,
            this.deselectToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(108, 48);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.selectAllEditorToolStripMenuItem});
            this.selectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectToolStripMenuItem.Image")));
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.selectAllToolStripMenuItem.Text = "All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // selectAllEditorToolStripMenuItem
            // 
            this.selectAllEditorToolStripMenuItem.Name = "selectAllEditorToolStripMenuItem";
            this.selectAllEditorToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.selectAllEditorToolStripMenuItem.Text = "Editable";
            this.selectAllEditorToolStripMenuItem.Click += new System.EventHandler(this.selectAllEditorToolStripMenuItem_Click);
            // 
            // deselectToolStripMenuItem
            // 
            this.deselectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deselectAllToolStripMenuItem,
            this.deselectAllEditorToolStripMenuItem});
            this.deselectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deselectToolStripMenuItem.Image")));
            this.deselectToolStripMenuItem.Name = "deselectToolStripMenuItem";
            this.deselectToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deselectToolStripMenuItem.Text = "Deselect";
            // 
            // deselectAllToolStripMenuItem
            // 
            this.deselectAllToolStripMenuItem.Name = "deselectAllToolStripMenuItem";
            this.deselectAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.deselectAllToolStripMenuItem.Text = "All";
            this.deselectAllToolStripMenuItem.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // deselectAllEditorToolStripMenuItem
            // 
            this.deselectAllEditorToolStripMenuItem.Name = "deselectAllEditorToolStripMenuItem";
            this.deselectAllEditorToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.deselectAllEditorToolStripMenuItem.Text = "Editable";
            this.deselectAllEditorToolStripMenuItem.Click += new System.EventHandler(this.deselectAllEditorToolStripMenuItem_Click);
            // 
            // lblPrefix
            // 
            this.lblPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(7, 27);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(36, 13);
            this.lblPrefix.TabIndex = 14;
            this.lblPrefix.Text = "Prefix:";
            // 
            // btnDupViews
            // 
            this.btnDupViews.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDupViews.Location = new System.Drawing.Point(704, 426);
            this.btnDupViews.Name = "btnDupViews";
            this.btnDupViews.Size = new System.Drawing.Size(150, 23);
            this.btnDupViews.TabIndex = 15;
            this.btnDupViews.Text = "Duplicate Views";
            this.btnDupViews.UseVisualStyleBackColor = true;
            this.btnDupViews.Click += new System.EventHandler(this.btnDupViews_Click);
            // 
            // txtPrefix
            // 
            this.txtPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPrefix.Location = new System.Drawing.Point(49, 24);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(113, 20);
            this.txtPrefix.TabIndex = 16;
            // 
            // lblSuffix
            // 
            this.lblSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSuffix.AutoSize = true;
            this.lblSuffix.Location = new System.Drawing.Point(168, 27);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(36, 13);
            this.lblSuffix.TabIndex = 17;
            this.lblSuffix.Text = "Suffix:";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSuffix.Location = new System.Drawing.Point(210, 24);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(113, 20);
            this.txtSuffix.TabIndex = 18;
            // 
            // rbtnDuplicate
            // 
            this.rbtnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnDuplicate.AutoSize = true;
            this.rbtnDuplicate.Checked = true;
            this.rbtnDuplicate.Location = new System.Drawing.Point(8, 27);
            this.rbtnDuplicate.Name = "rbtnDuplicate";
            this.rbtnDuplicate.Size = new System.Drawing.Size(70, 17);
            this.rbtnDuplicate.TabIndex = 19;
            this.rbtnDuplicate.TabStop = true;
            this.rbtnDuplicate.Text = "Duplicate";
            this.rbtnDuplicate.UseVisualStyleBackColor = true;
            // 
            // rbtnAsDependent
            // 
            this.rbtnAsDependent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnAsDependent.AutoSize = true;
            this.rbtnAsDependent.Location = new System.Drawing.Point(84, 28);
            this.rbtnAsDependent.Name = "rbtnAsDependent";
            this.rbtnAsDependent.Size = new System.Drawing.Size(91, 17);
            this.rbtnAsDependent.TabIndex = 20;
            this.rbtnAsDependent.TabStop = true;
            this.rbtnAsDependent.Text = "As Dependent";
            this.rbtnAsDependent.UseVisualStyleBackColor = true;
            // 
            // rbtnWithDetail
            // 
            this.rbtnWithDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbtnWithDetail.AutoSize = true;
            this.rbtnWithDetail.Location = new System.Drawing.Point(181, 28);
            this.rbtnWithDetail.Name = "rbtnWithDetail";
            this.rbtnWithDetail.Size = new System.Drawing.Size(93, 17);
            this.rbtnWithDetail.TabIndex = 21;
            this.rbtnWithDetail.TabStop = true;
            this.rbtnWithDetail.Text = "With Detailing";
            this.rbtnWithDetail.UseVisualStyleBackColor = true;
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddbSelect,
            this.tsddbDeselect,
            this.toolStripSeparator1,
            this.lblDuplicateCount,
            this.btnAddMin,
            this.btnSubtractMin,
            this.toolStripSeparator2,
            this.lblViewType,
            this.cboViewType,
            this.lblDaysSincePlacement,
            this.cboComparisonOperator,
            this.txttDaysSincePlacement});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(5);
            this.toolStrip.Size = new System.Drawing.Size(860, 33);
            this.toolStrip.TabIndex = 24;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsddbSelect
            // 
            this.tsddbSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSelectAll,
            this.tsmiSelectAllEditor});
            this.tsddbSelect.Image = ((System.Drawing.Image)(resources.GetObject("tsddbSelect.Image")));
            this.tsddbSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbSelect.Name = "tsddbSelect";
            this.tsddbSelect.Size = new System.Drawing.Size(69, 20);
            this.tsddbSelect.Text = "Select";
            // 
            // tsmiSelectAll
            // 
            this.tsmiSelectAll.Name = "tsmiSelectAll";
            this.tsmiSelectAll.Size = new System.Drawing.Size(118, 22);
            this.tsmiSelectAll.Text = "All";
            this.tsmiSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // tsmiSelectAllEditor
            // 
            this.tsmiSelectAllEditor.Name = "tsmiSelectAllEditor";
            this.tsmiSelectAllEditor.Size = new System.Drawing.Size(118, 22);
            this.tsmiSelectAllEditor.Text = "Editable";
            this.tsmiSelectAllEditor.Click += new System.EventHandler(this.selectAllEditorToolStripMenuItem_Click);
            // 
            // tsddbDeselect
            // 
            this.tsddbDeselect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiDeselectAll,
            this.tsmiDeselectAllEditor});
            this.tsddbDeselect.Image = ((System.Drawing.Image)(resources.GetObject("tsddbDeselect.Image")));
            this.tsddbDeselect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbDeselect.Name = "tsddbDeselect";
            this.tsddbDeselect.Size = new System.Drawing.Size(63, 20);
            this.tsddbDeselect.Text = "Deselect";
            // 
            // tsmiDeselectAll
            // 
            this.tsmiDeselectAll.Name = "tsmiDeselectAll";
            this.tsmiDeselectAll.Size = new System.Drawing.Size(118, 22);
            this.tsmiDeselectAll.Text = "All";
            this.tsmiDeselectAll.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // tsmiDeselectAllEditor
            // 
            this.tsmiDeselectAllEditor.Name = "tsmiDeselectAllEditor";
            this.tsmiDeselectAllEditor.Size = new System.Drawing.Size(118, 22);
            this.tsmiDeselectAllEditor.Text = "Editable";
            this.tsmiDeselectAllEditor.Click += new System.EventHandler(this.deselectAllEditorToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // lblDuplicateCount
            // 
            this.lblDuplicateCount.Name = "lblDuplicateCount";
            this.lblDuplicateCount.Size = new System.Drawing.Size(89, 20);
            this.lblDuplicateCount.Text = "Duplicate Count:";
            // 
            // btnAddMin
            // 
            this.btnAddMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddMin.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMin.Image")));
            this.btnAddMin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddMin.Name = "btnAddMin";
            this.btnAddMin.Size = new System.Drawing.Size(23, 20);
            this.btnAddMin.Text = "Add";
            this.btnAddMin.ToolTipText = "Add one to the duplicate count of the selected views";
            this.btnAddMin.Click += new System.EventHandler(this.btnAddMin_Click);
            // 
            // btnSubtractMin
            // 
            this.btnSubtractMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSubtractMin.Image = ((System.Drawing.Image)(resources.GetObject("btnSubtractMin.Image")));
            this.btnSubtractMin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubtractMin.Name = "btnSubtractMin";
            this.btnSubtractMin.Size = new System.Drawing.Size(23, 20);
            this.btnSubtractMin.Text = "Subtract";
            this.btnSubtractMin.ToolTipText = "Subtract one from the duplicate count of the selected views";
            this.btnSubtractMin.Click += new System.EventHandler(this.btnSubtractMin_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // lblViewType
            // 
            this.lblViewType.Name = "lblViewType";
            this.lblViewType.Size = new System.Drawing.Size(62, 20);
            this.lblViewType.Text = "View Type:";
            // 
            // cboViewType
            // 
            this.cboViewType.AutoSize = false;
            this.cboViewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboViewType.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboViewType.Name = "cboViewType";
            this.cboViewType.Size = new System.Drawing.Size(150, 23);
            this.cboViewType.SelectedIndexChanged += new System.EventHandler(this.cboViewType_SelectedIndexChanged);
            // 
            // lblDaysSincePlacement
            // 
            this.lblDaysSincePlacement.Margin = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.lblDaysSincePlacement.Name = "lblDaysSincePlacement";
            this.lblDaysSincePlacement.Size = new System.Drawing.Size(70, 20);
            this.lblDaysSincePlacement.Text = "Days Since:";
            // 
            // cboComparisonOperator
            // 
            this.cboComparisonOperator.AutoSize = false;
            this.cboComparisonOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComparisonOperator.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cboComparisonOperator.Name = "cboComparisonOperator";
            this.cboComparisonOperator.Size = new System.Drawing.Size(105, 23);
            this.cboComparisonOperator.SelectedIndexChanged += new System.EventHandler(this.cboComparisonOperator_SelectedIndexChanged);
            // 
            // txttDaysSincePlacement
            // 
            this.txttDaysSincePlacement.AutoSize = false;
            this.txttDaysSincePlacement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttDaysSincePlacement.Margin = new System.Windows.Forms.Padding(6, 0, 1, 0);
            this.txttDaysSincePlacement.Name = "txttDaysSincePlacement";
            this.txttDaysSincePlacement.Size = new System.Drawing.Size(150, 23);
            this.txttDaysSincePlacement.TextChanged += new System.EventHandler(this.txttDaysSincePlacement_TextChanged);
            // 
            // pnlViewName
            // 
            this.pnlViewName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlViewName.Controls.Add(this.lblViewNameTitle);
            this.pnlViewName.Controls.Add(this.lblPrefix);
            this.pnlViewName.Controls.Add(this.txtPrefix);
            this.pnlViewName.Controls.Add(this.txtSuffix);
            this.pnlViewName.Controls.Add(this.lblSuffix);
            this.pnlViewName.Location = new System.Drawing.Point(6, 405);
            this.pnlViewName.Name = "pnlViewName";
            this.pnlViewName.Size = new System.Drawing.Size(332, 53);
            this.pnlViewName.TabIndex = 27;
            // 
            // lblViewNameTitle
            // 
            this.lblViewNameTitle.AutoSize = true;
            this.lblViewNameTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblViewNameTitle.Location = new System.Drawing.Point(4, 3);
            this.lblViewNameTitle.Name = "lblViewNameTitle";
            this.lblViewNameTitle.Size = new System.Drawing.Size(127, 13);
            this.lblViewNameTitle.TabIndex = 19;
            this.lblViewNameTitle.Text = "View Name Options";
            // 
            // pnlDuplicateOptions
            // 
            this.pnlDuplicateOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlDuplicateOptions.Controls.Add(this.rbtnAsDependent);
            this.pnlDuplicateOptions.Controls.Add(this.lblDuplicateOptionsTitle);
            this.pnlDuplicateOptions.Controls.Add(this.rbtnWithDetail);
            this.pnlDuplicateOptions.Controls.Add(this.rbtnDuplicate);
            this.pnlDuplicateOptions.Location = new System.Drawing.Point(344, 405);
            this.pnlDuplicateOptions.Name = "pnlDuplicateOptions";
            this.pnlDuplicateOptions.Size = new System.Drawing.Size(312, 53);
            this.pnlDuplicateOptions.TabIndex = 28;
            // 
            // lblDuplicateOptionsTitle
            // 
            this.lblDuplicateOptionsTitle.AutoSize = true;
            this.lblDuplicateOptionsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDuplicateOptionsTitle.Location = new System.Drawing.Point(4, 3);
            this.lblDuplicateOptionsTitle.Name = "lblDuplicateOptionsTitle";
            this.lblDuplicateOptionsTitle.Size = new System.Drawing.Size(142, 13);
            this.lblDuplicateOptionsTitle.TabIndex = 20;
            this.lblDuplicateOptionsTitle.Text = "Duplicate Options";
            // 
            // DuplicateViewsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlDuplicateOptions);
            this.Controls.Add(this.pnlViewName);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.btnDupViews);
            this.Controls.Add(this.uGrid);
            this.Name = "DuplicateViewsControl";
            this.Size = new System.Drawing.Size(860, 464);
            this.Resize += new System.EventHandler(this.DuplicateViewsControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uGrid)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlViewName.ResumeLayout(false);
            this.pnlViewName.PerformLayout();
            this.pnlDuplicateOptions.ResumeLayout(false);
            this.pnlDuplicateOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
