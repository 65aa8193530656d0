#region Directive
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.Util.LoggingTools;
using Point = System.Drawing.Point;
#endregion
namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// User control that displays the Sheets ready for creation.
    /// </summary>
    public partial class SheetViewsControl : UserControl, IBaseTabPanel
    {
        // Progress bar
        ToolStripProgressBar tsProgressBar;
        /// <summary>
        /// Set while code writes cell values itself, so GrdMain_CellChange returns at once instead
        /// of handling its own writes again. Every writer sets it in a try and clears it in a
        /// finally.
        /// </summary>
        bool headerCheckboxInProgress;
        /// <summary>
        /// Set by the constructor and Initialize, and cleared after the first RefreshSheetsTab
        /// pass. So the grid is re-read from the model once per Initialize.
        /// </summary>
        bool refreshSheetTab;
        /// <summary>
        /// Lower-cased captions of every title-block column created so far. It is used to make
        /// captions unique, and it is never cleared, so it also holds names from earlier
        /// CreateDataTable calls.
        /// </summary>
        HashSet<string> titleBlockCollection;

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SheetViewsControl()
        {
            refreshSheetTab = true;
            titleBlockCollection = new HashSet<string>();
            InitializeComponent();
            // InitializeComponent must run first, because this positions controls that it creates.
            SetControlLocation();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Intialize with the specified view creator ds.
        /// </summary>
        /// <param name="viewCreatorDS">Will hold data used in creating views.</param>
        /// <param name="projectDocument">Revit model.</param>
        public void Initialize(ViewCreatorDS viewCreatorDS, Document projectDocument)
        {
            if (viewCreatorDS == null)
            {
                throw new ArgumentNullException(nameof(viewCreatorDS));
            }
            if (projectDocument == null)
            {
                throw new ArgumentNullException(nameof(projectDocument));
            }
            // If there are no title blocks
            if (!TitleBlockFunctions.ShouldSheetBePlacedOnTitleBlock(projectDocument))
            {
                // The grid is never bound in this case, so nothing else on the panel has a data
                // source to work with.
                SetMessageLabelVisible();
            }
            else
            {
                CreateDataTable(projectDocument);
                refreshSheetTab = true;
                SetControlLocation();
            }
        }

        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="tsProgressBar">The tool strip progress bar.</param>
        public void UpdateProgressBar(ToolStripProgressBar tsProgressBar)
        {
            if (tsProgressBar == null)
            {
                throw new ArgumentNullException(nameof(tsProgressBar));
            }
            this.tsProgressBar = tsProgressBar;
        }

        /// <summary>
        /// Refreshes the sheets tab.
        /// </summary>
        /// <param name="doc">The active document.</param>
        internal void RefreshSheetsTab(Document doc)
        {
            // If its okay to refresh
            if (!refreshSheetTab)
            {
                return;
            }

            try
            {
                // Disable controls
                MainForm controlManager = MainForm.GetInstanceReference();
                // The matching re-enable is in the finally block, so the form is usable again even
                // if the refresh throws.
                controlManager.SetControlsEnabledStatus(false);
                // Set cursor
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Ask for permission due to performance hit.
                if (UserSettings.Default.AskBeforeRefreshingSheetTab && grdMain.Rows.Count > 50)
                {
                    var taskDialog = new TaskDialog("Refresh Sheet Tab")
                    {
                        MainInstruction = "Refresh Sheet Tab?",
                        MainContent = "This may take some time with large amounts of Sheets or Title Blocks. Do you wish to refresh the Sheet Tab? To disable this message, un-check the 'Auto Refresh Sheet Tab' option checkbox in the Settings Form."
                    };
                    taskDialog.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
                    taskDialog.DefaultButton = TaskDialogResult.Yes;
                    if (taskDialog.Show() == TaskDialogResult.Yes)
                    {
                        UserSettings.Default.RefreshSheetTab = true;
                    }
                    else
                    {
                        UserSettings.Default.RefreshSheetTab = false;
                    }
                    // Prevent this from coming up again.
                    UserSettings.Default.AskBeforeRefreshingSheetTab = false;
                    UserSettings.Default.Save();
                }

                if (UserSettings.Default.RefreshSheetTab)
                {
                    SaveCheckComboBoxValuesToGrid(doc);
                }
                // Cleared even when the user declines, so a declined refresh is not offered again
                // until the next Initialize.
                refreshSheetTab = false;
            }
            finally
            {
                // Reset cursor
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                // Enable controls
                MainForm controlManager = MainForm.GetInstanceReference();
                controlManager.SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Hides all controls and shows the message label.
        /// </summary>
        void SetMessageLabelVisible()
        {
            foreach (System.Windows.Forms.Control control in Controls)
            {
                control.Visible = false;
            }
            lblMessage.Visible = true;
        }

        /// <summary>
        /// Captions default to the DataTable column names, so this returns the "Family:Type" text,
        /// or its suffixed form, that was set in CreateTitleblockColumn.
        /// </summary>
        string GetColumnName(UltraGridColumn uc)
        {
            if (uc == null)
            {
                throw new ArgumentNullException(nameof(uc));
            }
            return uc.Header.Caption;
        }

        /// <summary>
        /// Creates the data table.
        /// </summary>
        /// <param name="doc">The active document.</param>
        void CreateDataTable(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            using (DataSet dataSet = new DataSet("dsLoadedSheets"))
            {

                var dt = new DataTable("Sheets");
                dataSet.Tables.Add(dt);

                var sheetNumberColumn = new DataColumn("Sheet Number");
                dt.Columns.Add(sheetNumberColumn);

                var sheetNameColumn = new DataColumn("Sheet Name");
                dt.Columns.Add(sheetNameColumn);

                // Column order is fixed: 0 and 1 are text, 2 is the hidden element id, and
                // title-block columns start at index 3. Code elsewhere addresses these by index.
                var viewIdColumn = new DataColumn("ViewId") { DataType = typeof(int) };
                dt.Columns.Add(viewIdColumn);

                var titleBlocks = TitleBlockFunctions.GetAllTitleBlocks(doc);
                foreach (FamilySymbol ft in titleBlocks)
                {
                    var columnName = $"{ft.Family.Name}:{ft.Name}";
                    // Check the collection as the family name may have a : within it. 
                    if (titleBlockCollection.Contains(columnName.ToLowerInvariant()))
                    {
                        // Duplicate captions get the first free suffix, counting from zero. If
                        // "Family:Type" is already taken, the next one becomes "Family:Type-0",
                        // then "Family:Type-1". Lookups use the lower-cased form, so names that
                        // differ only by case still collide. The loop runs at most Count times.
                        for (var i = 0; i < titleBlockCollection.Count; i++)
                        {
                            var increment = string.Format("{0}-{1}", columnName, i);
                            if (!titleBlockCollection.Contains(increment.ToLowerInvariant()))
                            {
                                CreateTitleblockColumn(increment, dt);
                                break;
                            }
                        }
                    }
                    else
                    {
                        CreateTitleblockColumn(columnName, dt);
                    }
                }

                var sheets = ViewFunctions.GetExistingViewSheets(doc);
                foreach (ViewSheet vs in sheets)
                {
                    var row = dt.NewRow();

                    row[1] = vs.Name;
                    row[2] = vs.Id.IntegerValue;
                    // If reading the number throws, the row is still added and this cell is left
                    // empty.
                    try
                    {
                        row[0] = vs.SheetNumber;
                    }
                    catch { }

                    dt.Rows.Add(row);
                }

                // Marks the loaded rows as unchanged, so only edits made after loading appear as
                // changes.
                dataSet.AcceptChanges();
                grdMain.DataSource = dt;
                grdMain.DataBind();
            }

            UltraGridBand ugb = grdMain.DisplayLayout.Bands[0];
            // The id column holds element ids for lookup only and is never shown.
            ugb.Columns[2].Hidden = true;

            // Sets auto fit options to columns and rows
            UltraGridFunctions.SetColumnAutoFitOptions(grdMain, 0);
            UltraGridFunctions.SetColumnAutoFitOptions(grdMain, 1);
            grdMain.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows, true);
            ugb.Columns[1].SortIndicator = SortIndicator.Ascending;
        }

        /// <summary>
        /// Columns are typed bool with a default of false, so new rows start with nothing selected.
        /// The lower-cased name is recorded so later duplicates get a suffix.
        /// </summary>
        void CreateTitleblockColumn(string columnName, DataTable dt)
        {
            // Add to the collection
            titleBlockCollection.Add(columnName.ToLower());
            // Add the acutal column.
            DataColumn col = new DataColumn(columnName)
            {
                DataType = typeof(bool),
                DefaultValue = false
            };
            dt.Columns.Add(col);
        }

        /// <summary>
        /// Saves the check combo box values to grid.
        /// </summary>
        /// <param name="doc">The active document.</param>
        void SaveCheckComboBoxValuesToGrid(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            if (!UserSettings.Default.RefreshSheetTab)
            {
                return;
            }
            try
            {
                // So the on row change column edit handler doesn't get messed up
                headerCheckboxInProgress = true;

                foreach (UltraGridRow row in grdMain.Rows)
                {
                    // Attempt to get the corresponding sheet.
                    var viewSheet = UltraGridRowExtensions.GetElementFromRow<ViewSheet>(row, 2, doc) as ViewSheet;
                    if (viewSheet != null)
                    {
                        var titleBlocks = TitleBlockFunctions.GetAllTitleBlocksOnSheet(viewSheet);
                        // Start after sheet number and name
                        for (int i = 3; i < grdMain.DisplayLayout.Bands[0].Columns.Count; i++)
                        {
                            UltraGridCell activeCell = row.Cells[i];
                            string titleBlockName = GetColumnName(activeCell.Column);
                            // This is an exact, case-sensitive match on the caption. A suffixed
                            // caption such as "Name-0" cannot match here.
                            if (titleBlocks.FirstOrDefault(fi => fi.Name.Equals(titleBlockName)) != null)
                            {
                                activeCell.Value = true;
                                // In this grid a title block counts as selected only when the cell
                                // is both checked and NoEdit. Unmatched cells are set false here,
                                // but their Activation is left as it is.
                                activeCell.Activation = Activation.NoEdit;
                            }
                            else
                            {
                                activeCell.Value = false;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Reset now we are done.
                headerCheckboxInProgress = false;
            }
        }

        /// <summary>
        /// Called when [create sheets clicked].
        /// </summary>
        /// <param name="doc">The active document.</param>
        void CreateSheets(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }
            string resultText = string.Empty;
            int sheetsModifiedCount = 0;
            int titleBlocksCreatedCount = 0;
            int createdSheets = 0;
            int sheetViewNameChangeCount = 0;
            // Advanced by one per row whether the row succeeds or fails, so the bar ends full.
            tsProgressBar.Maximum = grdMain.Rows.Count;
            var errors = new ViewCreatorDS.SheetViewCreationErrorDataTable();
            foreach (UltraGridRow row in grdMain.Rows)
            {
                string sheetNumber = row.Cells[0].Text;
                string sheetName = row.Cells[1].Text;
                // Stays empty until a title-block cell is reached, so errors raised earlier in the
                // row are logged without a column name.
                string currentColumnName = string.Empty;

                // Grab the view
                var vs = UltraGridRowExtensions.GetElementFromRow<ViewSheet>(row, 2, doc) as ViewSheet;
                // Failures are caught per row and logged, so one bad row does not stop the rest.
                try
                {
                    // We already have a created sheet
                    if (vs != null)
                    {
                        var changedProperty = false;
                        // Check to see if the name or number changed from what is saved.
                        if (!string.IsNullOrWhiteSpace(sheetNumber) && vs.SheetNumber != null)
                        {
                            if (!vs.SheetNumber.Equals(sheetNumber))
                            {
                                try
                                {
                                    ViewFunctions.RenameViewSheetNumber(sheetNumber, vs);
                                    changedProperty = true;
                                }
                                catch (Exception ex)
                                {
                                    errors.AddSheetViewCreationErrorRow(sheetNumber, currentColumnName, ex.Message);
                                }
                            }
                        }
                        Parameter param = vs.get_Parameter(BuiltInParameter.SHEET_NAME);
                        if (!string.IsNullOrWhiteSpace(sheetName) && param != null && param.HasValue && !param.AsString().Equals(sheetName))
                        {
                            try
                            {
                                ViewFunctions.RenameViewSheetName(sheetName, vs);
                                changedProperty = true;
                            }
                            catch (Exception ex)
                            {
                                errors.AddSheetViewCreationErrorRow(sheetNumber, currentColumnName, ex.Message);
                            }
                        }
                        if (changedProperty)
                        {
                            sheetViewNameChangeCount++;
                        }
                    }
                    // If more than one titleblock column is checked
                    if (HasMultipleTitleBlocksSelected(row))
                    {
                        // Rows with two or more selected title blocks get no title-block work. Any
                        // rename or renumber above has already been applied.
                        continue;
                    }
                    for (int i = 3; i < grdMain.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        var cell = row.Cells[i] as UltraGridCell;
                        // If the cell is checked and its active
                        if (UltraGridCellExtensions.GetBooleanValue(cell) && cell.Activation == Activation.NoEdit)
                        {
                            // Get the name of the title block
                            currentColumnName = GetColumnName(cell.Column);

                            // Attempt to find the family symbol
                            var fs = TitleBlockFunctions.GetTitleBlockByName(currentColumnName, doc);

                            if (vs == null)
                            {
                                if (string.IsNullOrWhiteSpace(sheetNumber))
                                {
                                    // Caught by the row-level handler below and logged against
                                    // this row.
                                    throw new Exception("Cannot create a sheet without a sheet number.");
                                }
                                var newSheet = ViewFunctions.CreateNewViewSheet(sheetName, sheetNumber, fs);
                                // The new id is written back, so a second Update treats this row
                                // as an existing sheet and does not create it again. The number
                                // column is then locked from editing.
                                row.Cells[2].Value = newSheet.Id.IntegerValue;
                                row.Cells[0].Activation = Activation.ActivateOnly;

                                createdSheets++;
                            }
                            else
                            {
                                // if title block can't be found then exit early.
                                if (fs == null)
                                {
                                    resultText = $"Could not find a matching title block family \nNamed '{currentColumnName}'.  If titleblock has been changed, unchecking and checking the select box will cause \nupdate to the new title block and/or drawing number or title. \nAlso see 'Show Changed Titleblocks' from the settings menu.";
                                    // Thrown rather than logged directly, so the row-level catch
                                    // records it and the row's remaining cells are skipped.
                                    throw new Exception(resultText);
                                }
                                // Grab attached title blocks to sheet
                                List<FamilyInstance> foundTitleBlocks = TitleBlockFunctions.GetAllTitleBlocksOnSheet(vs);

                                // If there are no title blocks attached, then attach the new title block
                                if (foundTitleBlocks.Count == 0)
                                {
                                    TitleBlockFunctions.PlaceTitleBlock(vs, fs);
                                    titleBlocksCreatedCount++;
                                }
                                // If there is only one title block attached
                                else if (foundTitleBlocks.Count == 1)
                                {
                                    // Grab first and only titleblock
                                    FamilyInstance fi = foundTitleBlocks[0];

                                    // This is the title block type that is already on the sheet
                                    if (fi.Symbol != null && ((Element)fi.Symbol).Id.IntegerValue != fs.Id.IntegerValue)
                                    {
                                        // Change the existing title block type to the one chosen
                                        TitleBlockFunctions.ReplacePlacedTitleBlock(vs, fs, fi);
                                        sheetsModifiedCount++;
                                    }
                                }
                                else // More than one title blocks are attached
                                {
                                    // For extraneous title blocks that are attached from selected and/or selected to unselected 
                                    // (possible that multiple title blocks can be inserted manually

                                    // If all title block were place with this tool, then don't bother doing unnecessary processing
                                    if (TitleBlockFunctions.DoTitleBlocksMatch(foundTitleBlocks))
                                    {
                                        FamilyInstance fi = foundTitleBlocks[0];
                                        // This should never be null for something placed with this tool.
                                        if (fi.Symbol != null && ((Element)fi.Symbol).Id.IntegerValue == fs.Id.IntegerValue)
                                        {
                                            // Do nothing and continue to the next cell.
                                            continue;
                                        }
                                    }

                                    using (var form = new TitleBlockSelectorForm(sheetNumber, foundTitleBlocks, fs))
                                    {
                                        // Cancelling the dialog leaves every title block on the
                                        // sheet unchanged.
                                        if (form.ShowDialog(this) == DialogResult.OK)
                                        {
                                            // If set all multiple title blocks then change them all at once.
                                            if (form.ApplyToAllTitleBlocks())
                                            {
                                                foreach (FamilyInstance fi in foundTitleBlocks)
                                                {
                                                    try
                                                    {
                                                        // This should never be null but added as a failsafe
                                                        if (fi.Symbol != null && ((Element)fi.Symbol).Id.IntegerValue != fs.Id.IntegerValue)
                                                        {
                                                            // Change the existing title block type to the one chosen
                                                            TitleBlockFunctions.ReplacePlacedTitleBlock(vs, fs, fi);
                                                            sheetsModifiedCount++;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        errors.AddSheetViewCreationErrorRow(sheetNumber, currentColumnName, ex.Message);
                                                    }
                                                }
                                            }
                                            if (form.SelectedExtraneousTitleBlock() != null)
                                            {
                                                // A null Symbol gives a null id, and then no
                                                // instance matches in the loop below.
                                                int? selectedFamilySymbolTypeId = form.SelectedExtraneousTitleBlock().Symbol?.Id.IntegerValue;
                                                // Set to the one selected 
                                                foreach (FamilyInstance fi in foundTitleBlocks)
                                                {
                                                    try
                                                    {
                                                        // This should never be null but added as a failsafe
                                                        if (fi.Symbol != null && selectedFamilySymbolTypeId.HasValue && ((Element)fi.Symbol).Id.IntegerValue == selectedFamilySymbolTypeId.Value)
                                                        {
                                                            // Change the existing title block type to the one chosen
                                                            TitleBlockFunctions.ReplacePlacedTitleBlock(vs, fs, fi);
                                                            sheetsModifiedCount++;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        errors.AddSheetViewCreationErrorRow(sheetNumber, currentColumnName, ex.Message);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    errors.AddSheetViewCreationErrorRow(sheetNumber, currentColumnName, ex.Message);
                }
                tsProgressBar.Increment(1);
            }

            // {0} is a line break, and {1} to {5} are the counts in argument order.
            resultText = string.Format("A total of {0}{1} title block(s) were added, {0} {2} title block(s) were changed, {0} {3} sheet(s) were created, and {0} {4} sheet name(s)/numbers(s) were changed. {0}{0} {5} error(s) were found in all."
                , Environment.NewLine, titleBlocksCreatedCount, sheetsModifiedCount, createdSheets, sheetViewNameChangeCount, errors.Count);

            TaskDialog td = new TaskDialog("Sheet Update(s)") { MainInstruction = resultText };
            // If there were some errors add function to drill into it further.
            if (errors.Count > 0)
            {
                td.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "View the error log.");
            }

            // With no errors there is no command link, so Show cannot return CommandLink1 and the
            // log is not opened.
            if (TaskDialogResult.CommandLink1 == td.Show())
            {
                using (var gridForm = new GridForm("Error Log", errors))
                {
                    gridForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Determines whether more than one title block is selected for the specified row.
        /// </summary>
        /// <param name="e">The ultra grid row <see cref="UltraGridRow"/> instance containing the event data.</param>
        /// <returns>
        /// <c>true</c> if more than one title block is selected for the sheet; otherwise, <c>false</c>.
        /// </returns>
        bool HasMultipleTitleBlocksSelected(UltraGridRow e)
        {
            if (e == null)
            {
                throw new ArgumentNullException(nameof(e));
            }
            var titleBlockChecked = 0;

            // Start after sheet number and name
            for (int i = 3; i < grdMain.DisplayLayout.Bands[0].Columns.Count; i++)
            {
                var cell = e.Cells[i];
                if (UltraGridCellExtensions.GetBooleanValue(cell) && cell.Activation == Activation.NoEdit)
                {
                    titleBlockChecked++;

                    // Only "more than one" matters, so counting stops at two.
                    if (titleBlockChecked > 1)
                    {
                        break;
                    }
                }
            }
            if (titleBlockChecked > 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This is the programmatic version of a checkbox click. It always selects the given cell,
        /// locks it, and clears and unlocks every other title-block cell in the row.
        /// GrdMain_CellChange, by contrast, lets a user leave a cell unchecked.
        /// </summary>
        void CellValueChangedAction(UltraGridCell cell)
        {
            try
            {
                headerCheckboxInProgress = true;

                // When the number is edited on a row with no sheet id yet, the first title-block
                // column is selected by default.
                if (cell.Column.Index == 0 && string.IsNullOrWhiteSpace(cell.Row.Cells[2].Text))
                {
                    UltraGridCell uc = cell.Row.Cells[3];
                    if (uc != null)
                    {
                        uc.Value = true;
                        uc.Activation = Activation.NoEdit;
                    }
                }

                if (cell.Column.Index >= 3)
                {
                    cell.Value = true;
                    cell.Activation = Activation.NoEdit;

                    for (int i = 3; i < grdMain.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        UltraGridCell col = cell.Row.Cells[i] as UltraGridCell;
                        // If not currently edited cell
                        if (col != cell)
                        {
                            col.Activation = Activation.AllowEdit;
                            col.Value = false;
                        }
                    }
                }
            }
            finally
            {
                headerCheckboxInProgress = false;
            }
        }

        /// <summary>
        /// Called when [option all checked clicked].
        /// </summary>
        void OnSetAllChecked()
        {
            if (grdMain.Selected.Rows.Count == 0)
            {
                TaskDialog.Show("No Selection", "No rows to update. Please select rows to update.");
                return;
            }
            List<string> columns = new List<string>();
            foreach (UltraGridColumn col in grdMain.DisplayLayout.Bands[0].Columns)
            {
                if (col.Index >= 3)
                {
                    columns.Add(col.Header.Caption);
                }
            }

            using (SetCheckBoxForm form = new SetCheckBoxForm("Select Title Block", columns))
            {
                if (form.ShowDialog(this) == DialogResult.OK && !string.IsNullOrWhiteSpace(form.GetSelectedColumn()))
                {
                    // Get column selected
                    string column = form.GetSelectedColumn();
                    foreach (UltraGridRow row in grdMain.Selected.Rows)
                    {
                        // Looked up by caption. That works here because the column keys are the
                        // DataTable names, and those are also the captions.
                        UltraGridCell ugc = row.Cells[column];
                        if (ugc != null)
                        {
                            CellValueChangedAction(ugc);
                        }
                    }
                }
            }
        }

        #endregion

        #region UI Events
        /// <summary>
        /// Handles the Click event of the btnAddRow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void BtnAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                UltraGridRow row = grdMain.DisplayLayout.Bands[0].AddNew();
                grdMain.ActiveCell = row.Cells[0];
                grdMain.PerformAction(UltraGridAction.EnterEditMode);
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred when adding a new row to the grid.", this);
            }
        }

        /// <summary>
        /// Handles the CellChange event of the grdMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CellEventArgs"/> instance containing the event data.</param>
        void GrdMain_CellChange(object sender, CellEventArgs e)
        {
            // Returns early when the code itself is writing cells, which prevents recursion
            // through CellValueChangedAction and the other writers.
            if (headerCheckboxInProgress)
            {
                return;
            }

            try
            {
                headerCheckboxInProgress = true;

                if (e.Cell.Column.Index == 0 && string.IsNullOrWhiteSpace(e.Cell.Row.Cells[2].Text))
                {
                    var newRow = true;
                    // A new row gets the first title block only if none is checked yet, so an
                    // existing choice is kept.
                    for (int i = 3; i < e.Cell.Row.Cells.Count; i++)
                    {
                        if (e.Cell.Row.Cells[i].GetBooleanValue())
                        {
                            newRow = false;
                            break;
                        }
                    }
                    // If its a new row and no checkbox is checked
                    if (newRow)
                    {
                        UltraGridCell uc = e.Cell.Row.Cells[3];
                        if (uc != null)
                        {
                            uc.Value = true;
                            uc.Activation = Activation.NoEdit;
                        }
                    }
                }

                if (e.Cell.Column.Index >= 3)
                {
                    // An unchecked cell stays editable, and the loop below still clears the
                    // others. Unticking therefore leaves the row with no title block.
                    if (e.Cell.GetBooleanValue())
                    {
                        e.Cell.Value = true;
                        e.Cell.Activation = Activation.NoEdit;
                    }

                    for (int i = 3; i < grdMain.DisplayLayout.Bands[0].Columns.Count; i++)
                    {
                        UltraGridCell col = e.Cell.Row.Cells[i] as UltraGridCell;
                        // If not currently edited cell
                        if (col != e.Cell)
                        {
                            col.Activation = Activation.AllowEdit;
                            col.Value = false;
                        }
                    }
                }

                if (e.Cell.Column.Index == 0 || e.Cell.Column.Index == 1)
                {
                    // Widths are refit only for the text columns, because checkbox edits do not
                    // change content width.
                    grdMain.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred when changing a cell in the grid.", this);
            }
            finally
            {
                headerCheckboxInProgress = false;
            }

        }

        /// <summary>
        /// Handles the Click event of the btnUpdateSheets control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void BtnUpdateSheets_Click(object sender, EventArgs e)
        {
            try
            {
                // Disable controls
                MainForm controlManager = MainForm.GetInstanceReference();
                controlManager.SetControlsEnabledStatus(false);

                // Set cursor
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // Unhide progress bar
                tsProgressBar.Visible = true;

                // Acts on whichever document is active when the button is pressed, not the one
                // passed to Initialize.
                CreateSheets(Common.GetRevitDocument());

                return;
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred while updating the sheets to the Revit model.", this);
                return;
            }
            finally
            {
                // Runs after CreateSheets has finished or failed, so the bar is never left
                // visible.
                tsProgressBar.Visible = false;
                Cursor.Current = Cursors.Default;
                Cursor.Show();
                // Reset controls
                MainForm controlManager = MainForm.GetInstanceReference();
                controlManager.SetControlsEnabledStatus(true);
            }
        }

        /// <summary>
        /// Handles the Click event of the cmnuItemSetAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void CmnuItemSetAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Prompt the user for the column to set all the checkboxes
                OnSetAllChecked();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred when selecting all title blocks.", this);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSetAllCheckbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void BtnSetAllCheckboxes_Click(object sender, EventArgs e)
        {
            try
            {
                // Prompt the user for the column to set all the checkboxes
                OnSetAllChecked();
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred when selecting all title blocks.", this);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnAddSheets control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void BtnAddSheets_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new BatchAddSheetsForm(Common.GetRevitDocument()))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            // Just to a better user experience
                            grdMain.BeginUpdate();
                            foreach (string sheetNumber in form.SheetNames)
                            {
                                UltraGridRow row = grdMain.DisplayLayout.Bands[0].AddNew();
                                row.Cells[0].Value = sheetNumber;
                                // The cell is found by the chosen symbol's name. If no column has
                                // that key, the row is added with only a number and no title
                                // block.
                                UltraGridCell titleCell = row.Cells[form.SelectedFamilySymbol.Name];
                                if (titleCell != null)
                                {
                                    CellValueChangedAction(titleCell);
                                }
                            }
                        }
                        finally
                        {
                            grdMain.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
                            grdMain.EndUpdate();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.HandleCommonExceptions(ex, "An error occurred when attempting to add blank sheets to grid.", this);
            }
        }

        /// <summary>
        /// Grids the main_ key down.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        void GrdMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Must be otherwise step will trigger 3 times resulting in the copying of the same row 
                // whenever the key up event is triggered.
                headerCheckboxInProgress = true;
                UltraGridFunctions.HandlePageScrolling(grdMain, e);
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                headerCheckboxInProgress = false;
            }

        }

        /// <summary>
        /// Handles the Resize event of the Master control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Master_Resize(object sender, EventArgs e)
        {
            // Reposition controls
            SetControlLocation();
        }
        #endregion

        #region UI Generated
        /// <summary>
        /// Sets the control location.
        /// </summary>
        void SetControlLocation()
        {
            try
            {
                // For the designer size of 860 by 464, the bottom buttons sit at y = 464 - 23 - 6
                // = 435. The grid is then 860 - 6 - 6 = 848 wide and 435 - 6 - 6 = 423 tall.
                int padding = 6;
                // Reposition label
                lblMessage.Location = new Point((ClientSize.Width / 2) - (lblMessage.Width / 2), ClientSize.Height / 2 - (lblMessage.Height / 2));

                // Reposition buttons
                btnAddRow.Location = new Point(padding, ClientSize.Height - btnAddRow.Height - padding);
                // Each left-side button is placed from the right edge of the one before it, so
                // they must be set in this order.
                btnAddSheets.Location = new Point(btnAddRow.Right + padding, btnAddRow.Top);
                btnSetAllCheckboxes.Location = new Point(btnAddSheets.Right + padding, btnAddSheets.Top);
                btnUpdateSheets.Location = new Point(ClientSize.Width - btnUpdateSheets.Width - padding, btnSetAllCheckboxes.Top);

                // Reposition grid
                grdMain.Location = new Point(padding, padding);
                grdMain.Size = new Size(ClientSize.Width - grdMain.Left - padding, btnUpdateSheets.Top - grdMain.Top - padding);
            }
            catch { }
        }
        #endregion

    }
}
