using System;
using System.Linq;
using System.Windows.Forms;
using TELBEZO;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// Represents an encapsulation of SpreadsheetGear functionality specific to the SpreadsheetLink
    /// AddIn.
    /// </summary>
    internal partial class SpreadsheetFunctions
    {
        #region Methods
        /// <summary>
        /// Deletes the specified column where the column is a parameter one.
        /// </summary>
        /// <param name="name">The name of the parameter in the column to delete.</param>
        /// <param name="value">
        /// True if deleting an Instance Parameter; false if deleting a Type Parameter.
        /// </param>
        /// <param name="worksheet">A SpreadsheetGear worksheet with a used range.</param>
        internal static void DeleteParameterColumnByType(string name, bool value, IWorksheet worksheet)
        {
            // Whitespace-only names are rejected along with null, since no header could sensibly
            // match them.
            if (String.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentNullException("name");
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            // user locks worksheets quite often
            worksheet.WorkbookSet.GetLock();

            // avoid stack null references, causes ultra weird error
            bool allowEdits = true;
            // The finally block restores event tracking and releases the workbook lock even if the
            // delete throws, so the sheet is never left locked or untracked.
            try
            {
                // temporarily turn off event tracker
                SpreadsheetFunctions.ToggleOffEventTracking(
                    worksheet,
                    out allowEdits);

                // move through only the first row but potentially every column
                int columnCount = worksheet.UsedRange.ColumnCount;

                // start after the Category Column and the Element ID Column, thus start at third
                for (int column = 2; column < columnCount; column++)
                {
                    // Row 0 holds the parameter name and row 1 the indicator text that tells
                    // instance, project and family parameters apart; columns 0 and 1 are skipped
                    // by starting at 2.
                    IRange columnHeader = worksheet.Cells[0, column];
                    IRange parameterSuccess = worksheet.Cells[1, column];

                    // Header match is culture-sensitive and case-sensitive, so a header differing
                    // only in case is never deleted.
                    if (columnHeader.Text.Equals(name, StringComparison.CurrentCulture))
                    {
                        bool match = false;
                        // The flag selects which indicator counts: true accepts the standard
                        // indicator, false accepts the project indicator, and a family indicator
                        // matches in either case.
                        if (value && parameterSuccess.Text.Contains(Constants.StandardParameterIndicator))
                        {
                            match = true;
                        }
                        else if (!value && parameterSuccess.Text.Contains(Constants.ProjectParameterIndicator))
                        {
                            match = true;
                        }
                        else if (parameterSuccess.Text.Contains(Constants.FamilyParameterIndicator))
                        {
                            match = true;
                        }

                        // then this is the column to delete
                        if (match)
                        {
                            // Only the first matching column is removed; the break stops the scan
                            // because deleting shifts later columns left and would make the column
                            // count stale.
                            columnHeader.EntireColumn.Delete();
                            break;
                        }
                    }
                }

            }
            finally
            {
                // turn event tracker back on
                SpreadsheetFunctions.ToggleOnEventTracking(
                    worksheet,
                    allowEdits);

                // permit continued editing
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Inserts the selected standard parameter column into the spreadsheet.
        /// </summary>
        /// <param name="worksheet">A SpreadsheetGear worksheet with a used range.</param>
        /// <param name="parameterItem">The selected parameter item.</param>
        /// <param name="settings">The user settings file.</param>
        /// <param name="populate">
        /// Whether or not to populate the column with project data inserted for the specified
        /// parameter.
        /// </param>
        /// <param name="fieldImpl">
        /// The Field object associated with the ScheduleField.
        /// Pass this in to avoid calling CalculatedValue.GetSchedulable() so much.
        /// </param>
        internal static void InsertStandardParameterColumn(
            IWorksheet worksheet,
            ParameterItem parameterItem,
            UserSettings2DS settings,
            bool populate = false,
            Autodesk.Revit.DB.ScheduleField fieldImpl = null)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            if (parameterItem == null)
            {
                throw new ArgumentNullException("parameterItem");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (parameterItem.IsHidden())
            {
                return;
            }

            bool calculated = false;
            // A missing schedule field means the field is added to the schedule temporarily below
            // and removed again after the column is filled.
            if (fieldImpl == null)
            {
                calculated = true;
            }

            worksheet.WorkbookSet.GetLock();

            // avoid stack null references, causes ultra weird error
            bool allowEdits = true;
            try
            {
                // temporarily turn off event tracker
                SpreadsheetFunctions.ToggleOffEventTracking(
                    worksheet,
                    out allowEdits);

                // move through only the first row but potentially every column
                int columnCount = worksheet.UsedRange.ColumnCount;

                int lastConfiguredRow = SpreadsheetFunctions.GetLastConfiguredRow(worksheet);
                // This recomputes the last configured row rather than reusing lastConfiguredRow;
                // both calls read the same worksheet, so they give the same value unless the sheet
                // changes between them.
                if (Common.ScheduledCategoryContainsField(SpreadsheetFunctions.GetLastConfiguredRow(worksheet)) &&
                    fieldImpl == null && populate)
                {
                    //*** create a standard parameter for the schedule itself to get field for
                    Autodesk.Revit.DB.ViewSchedule schedule =
                        Common.GetSchedule(lastConfiguredRow);

                    // Takes the first schedulable field whose name equals the parameter name under
                    // the current culture; FirstOrDefault yields null when none matches.
                    Autodesk.Revit.DB.SchedulableField selectedParameter = schedule.Definition.GetSchedulableFields().Where<Autodesk.Revit.DB.SchedulableField>(field => field.GetName(Common.GetCurrentDocument()).Equals(parameterItem.Name, StringComparison.CurrentCulture)).FirstOrDefault<Autodesk.Revit.DB.SchedulableField>();

                    // now use transaction to add to sheet
                    using (Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(Common.GetCurrentDocument()))
                    {
                        // Any failure rolls back a started transaction and rethrows, so the model
                        // is not left with a half-added field.
                        try
                        {
                            transaction.Start(
                                Constants.TemporaryColumnTransactionName);

                            // add it to the schedule
                            schedule.Definition.AddField(selectedParameter);

                            // commit it through transaction
                            transaction.Commit();
                        }
                        catch
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }

                            throw;
                        }
                    }
                }

                // insert parameter column
                SpreadsheetFunctions.InsertColumn(
                    worksheet,
                    parameterItem,
                    columnCount,    // the last column will actually be where it gets dropped in
                    populate,
                    fieldImpl);

                // handle the standard parameter column insert
                if (populate)
                {
                    // need to get this categories highlight color for ordering and reacting to change
                    UserSettings2DS.CategoryRow categoryRow =
                        CategoryTableFuntions.GetCategoryRow(
                        parameterItem.GetCategory(),
                        settings);

                    // revitIndex walks the filtered family instances in step with sheet rows,
                    // starting at row 3; the row order must match the instance order for values to
                    // land on the right rows.
                    int revitIndex = 0;
                    if (fieldImpl == null)
                    {
                        // SingleOrDefault throws if two fields share the name and returns null if
                        // none does.
                        fieldImpl = Common.GetFields(lastConfiguredRow).Where(field => field.GetSchedulable().GetName(Common.GetCurrentDocument()).Equals(parameterItem.Name, StringComparison.CurrentCulture)).SingleOrDefault<Autodesk.Revit.DB.ScheduleField>();
                    }

                    // Data rows start at row 3; rows 0 to 2 are header rows. For a used range of
                    // 10 rows, rows 3 to 9 are filled, using instances 0 to 6.
                    for (int r = 3; fieldImpl != null && r < worksheet.UsedRange.RowCount; r++)
                    {
                        // Fields that are neither instance nor element-type still advance
                        // revitIndex, so the row-to-instance pairing stays aligned.
                        if (fieldImpl.FieldType == Autodesk.Revit.DB.ScheduleFieldType.Instance)
                        {
                            // get corresponding RevitItem for this row
                            Autodesk.Revit.DB.FamilyInstance revitElement = Common.GetFilteredFamilyInstances()[revitIndex];

                            // insert the cell
                            SpreadsheetFunctions.InsertInstanceParameterCell(
                                worksheet,
                                categoryRow,
                                parameterItem.GetCategoryName(),
                                parameterItem.Name,
                                r,
                                columnCount,
                                null,   // ProjectFamilyInstanceRow, the FamilyInstance supplies the data
                                revitElement);
                        }
                        else if (fieldImpl.FieldType == Autodesk.Revit.DB.ScheduleFieldType.ElementType)
                        {
                            // get corresponding RevitItem for this row
                            Autodesk.Revit.DB.FamilyInstance revitElement = Common.GetFilteredFamilyInstances()[revitIndex];

                            // insert the cell
                            SpreadsheetFunctions.InsertTypeParameterCell(
                                worksheet,
                                categoryRow,
                                parameterItem.GetCategoryName(),
                                parameterItem.Name,
                                r,
                                columnCount,
                                (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow)null,
                                revitElement);
                        }

                        // Incremented for every row, including rows that received no cell.
                        revitIndex++;
                    }

                    // remove field
                    if (calculated && fieldImpl != null)
                    {
                        // Removes the field added above so the schedule ends as it began; this
                        // happens only on the populate path.
                        using (Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(Common.GetCurrentDocument()))
                        {
                            // Same rollback-and-rethrow rule as the add transaction.
                            try
                            {
                                transaction.Start(
                                    Constants.TemporaryColumnRemovalTransactionName);

                                // remove it from schedule
                                Common.GetSchedule(lastConfiguredRow).Definition.RemoveField(fieldImpl.FieldId);

                                // commit it through transaction
                                transaction.Commit();
                            }
                            catch
                            {
                                if (transaction.HasStarted())
                                {
                                    transaction.RollBack();
                                }
                                throw;
                            }
                        }
                    }
                }
                else if (!populate)
                {
                    // Non-populate path: values come from the stored snapshot data, not from live
                    // model elements.
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow definitionRow = parameterItem.GetDefinitionRow();
                    TELBEZO.Revit.DashboardData.DashboardDS revitData = ProjectDataFunctions.GetRevitData(parameterItem.GetCategory());
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow fileSnapshotRow = SnapshotTableFunctions.GetProjectFileSnapshot(revitData);
                    UserSettings2DS.CategoryRow categoryRow = CategoryTableFuntions.GetCategoryRow(parameterItem.GetCategory(), settings);
                    // Every row from 3 to the end of the used range is checked; rows whose
                    // identifiers or snapshot records are missing are skipped, not failed.
                    for (int r = 3; r < worksheet.UsedRange.RowCount; r++)
                    {
                        // On a type-category sheet each row is a family type, so instance
                        // parameters have no value there and are skipped.
                        if (parameterItem.GetCategory().IsTypeCategory())
                        {
                            if (parameterItem.IsInstanceParameter)
                            {
                                continue;
                            }

                            int? familyTypeId = GetFamilyTypeId(worksheet, r);
                            if (!familyTypeId.HasValue)
                            {
                                continue;
                            }

                            // Lookups are keyed by element id and snapshot id together, so only
                            // rows from the current file snapshot are used.
                            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow familyTypeRow = revitData.ProjectFamilyType.FindByElementIDProjectFileSnapshotID(familyTypeId.Value, fileSnapshotRow.ID);
                            if (familyTypeRow == null)
                            {
                                continue;
                            }

                            SpreadsheetFunctions.InsertTypeParameterCell(
                                worksheet,
                                categoryRow,
                                parameterItem.GetCategoryName(),
                                parameterItem.Name,
                                r,
                                columnCount,
                                familyTypeRow);
                        }
                        else
                        {
                            int? familyInstanceId = GetFamilyInstanceId(worksheet, r);
                            if (!familyInstanceId.HasValue)
                            {
                                continue;
                            }

                            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow familyInstanceRow = revitData.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(familyInstanceId.Value, fileSnapshotRow.ID);
                            if (familyInstanceRow == null)
                            {
                                continue;
                            }

                            // to determine whether or not to look for a value in the Type or Instance table
                            // need the data about the definition of the parameter within Revit, not the user settings which may have been manipulated
                            if (definitionRow.IsFamily)
                            {
                                // then this is a parameter inherited from the FamilyType, ok to end up here without checking IsInstance
                                SpreadsheetFunctions.InsertFamilyParameterCell(
                                    worksheet,
                                    categoryRow,
                                    parameterItem.GetCategoryName(),
                                    parameterItem.Name,
                                    r,
                                    columnCount,
                                    familyInstanceRow);
                            }
                            else if (parameterItem.GetDefinitionRow().IsInstance)
                            {
                                // exists as instance parameter, and we need to confirm retrieval of unused and used instances
                                SpreadsheetFunctions.InsertInstanceParameterCell(
                                    worksheet,
                                    categoryRow,
                                    parameterItem.GetCategoryName(),
                                    parameterItem.Name,
                                    r,
                                    columnCount,
                                    familyInstanceRow,
                                    null); // the FamilyInstance, pass null, we want FamilyInstanceRow data accordingly
                            }
                            else
                            {
                                // then this is a Type parameter on the FamilyInstance, ok to end up here without checking IsInstance
                                SpreadsheetFunctions.InsertTypeParameterCell(
                                    worksheet,
                                    categoryRow,
                                    parameterItem.GetCategoryName(),
                                    parameterItem.Name,
                                    r,
                                    columnCount,
                                    familyInstanceRow,
                                    (Autodesk.Revit.DB.FamilyInstance)null);
                            }
                        }

                        // populate the formula, if any, because the count of columns was increased for a reason
                        // but make sure they chose to populate the column with formulas and stuff
                        if (parameterItem.ShouldPopulateFormula() && !String.IsNullOrWhiteSpace(parameterItem.Formula) && r == 3)
                        {
                            // Running only when r is 3 fills the formula once, from the first data
                            // row, rather than rewriting it for every row.
                            SpreadsheetFunctions.FillParameterFormula(parameterItem, worksheet, columnCount);
                        }
                    }
                }
            }
            finally
            {
                // gotta autofit adding a new column doesnt really get it right
                worksheet.UsedRange.Columns.AutoFit();

                // turn event tracker back on
                SpreadsheetFunctions.ToggleOnEventTracking(
                    worksheet,
                    allowEdits);

                // permit continued editing
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Fills the parameter formula to the entire range minus the header cell.
        /// </summary>
        /// <param name="parameterItem">The parameter.</param>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="column">The column.</param>
        internal static void FillParameterFormula(ParameterItem parameterItem, IWorksheet worksheet, int column)
        {
            if (parameterItem == null)
            {
                throw new ArgumentNullException("parameterItem");
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            // Throws for negative columns only; an index past the used range is not checked.
            if (column < 0)
            {
                throw new IndexOutOfRangeException("column");
            }

            // Nothing is written unless the item opts into formula population and has a non-blank
            // formula.
            if (!parameterItem.ShouldPopulateFormula() || String.IsNullOrWhiteSpace(parameterItem.Formula))
            {
                return;
            }

            // Row 3 is the first data row and acts as the source that is copied down the column.
            IRange sourceRange = worksheet.Range[3, column];

            // might as wel fill formula the entire column
            sourceRange.Formula = parameterItem.Formula;

            // attach formula copy functionality so people dont delete the formula
            SpreadsheetFunctions.UpdateFillFormulaStatus(sourceRange);
        }

        /// <summary>
        /// Inserts the selected calculated parameter column into the spreadsheet.
        /// </summary>
        /// <param name="categoryItem">The category item.</param>
        /// <param name="parameterItem">The parameter item.</param>
        /// <param name="worksheet">The worksheet.</param>
        internal static void InsertCalculatedParameterColumn(
            CategoryItem categoryItem,
            ParameterItem parameterItem,
            IWorksheet worksheet)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException("categoryItem");
            }

            if (parameterItem == null)
            {
                throw new ArgumentNullException("parameterItem");
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            // Declared before the lock so the finally block always has a value to restore, even if
            // toggling off fails.
            bool allowEdits = true;
            worksheet.WorkbookSet.GetLock();

            try
            {
                // create a double wait cursor
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // temporarily turn off event tracker
                SpreadsheetFunctions.ToggleOffEventTracking(
                    worksheet,
                    out allowEdits);

                // calculate a milliseconds sleep value for this worksheet based upon the
                // amount of data it has
                int milliseconds = worksheet.UsedRange.RowCount / 10;
                if (milliseconds < 10)
                {
                    milliseconds = 10;
                }

                // move through only the first row but potentially every column
                // need to insert between all formula parameters that work with the missing one
                for (int column = 2; column < worksheet.UsedRange.ColumnCount; column++)
                {
                    // Columns are matched by header name and by instance/type kind read from row
                    // 1; a name match of the other kind is passed over.
                    string columnHeader = worksheet.UsedRange[0, column].Text;
                    bool spreadsheetParameterType =
                        ParameterFunctions.IsInstanceParameter(worksheet.UsedRange[1, column].Text);

                    // ParameterName && ParameterType must both match
                    if (parameterItem.Name.Equals(columnHeader, StringComparison.CurrentCulture) &&
                        parameterItem.IsInstanceParameter == spreadsheetParameterType)
                    {
                        // now store the spreadsheetgear selected cell object, should be header cell
                        IRange resave = Common.GetSpreadsheetPane().WorkbookView.RangeSelection;

                        // A blank column is inserted left of the match, which pushes the matched
                        // column to column + 1; the following lines rely on that shift.
                        IRange resaveMod = worksheet.Range[0, column - 1].EntireColumn;
                        resaveMod.Insert();

                        IRange originalColumn = worksheet.Range[0, column + 1].EntireColumn;
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = originalColumn;
                        // The pauses between selecting, cutting and pasting give the view time to
                        // apply each selection before the next clipboard step.
                        System.Threading.Thread.Sleep(milliseconds);

                        Common.GetSpreadsheetPane().WorkbookView.Cut();

                        // navigation within spreadsheetgear
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = resaveMod;
                        System.Threading.Thread.Sleep(milliseconds);
                        Common.GetSpreadsheetPane().WorkbookView.Paste();

                        // After the paste the now-empty source column is deleted, which closes the
                        // gap. The net effect is a swap with the left neighbour.
                        originalColumn.Delete();

                        // replace cell selection
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = resave;
                        // Only the first matching column is moved.
                        break;
                    }
                }
            }
            finally
            {
                // turn event tracker back on
                SpreadsheetFunctions.ToggleOnEventTracking(
                    worksheet,
                    allowEdits);

                // permit continued editing
                worksheet.WorkbookSet.ReleaseLock();

                // destroy this stupid hourglass!!!
                Cursor.Current = Cursors.Default;
                // Cursor reset runs in finally so the wait cursor never outlives the operation.
                Cursor.Show();
            }
        }

        /// <summary>
        /// Moves the calculated parameter column over by one.
        /// </summary>
        /// <param name="categoryItem">The selected category item.</param>
        /// <param name="parameterItem">The selected parameter item.</param>
        /// <param name="worksheet">The currently attached worksheet.</param>
        internal static void MoveCalculatedParameterColumn(CategoryItem categoryItem, ParameterItem parameterItem, IWorksheet worksheet)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException("categoryItem");
            }

            if (parameterItem == null)
            {
                throw new ArgumentNullException("parameterItem");
            }

            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            worksheet.WorkbookSet.GetLock();

            // avoid stack null references, causes ultra weird error
            bool allowEdits = true;
            try
            {
                // create a double wait cursor
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();

                // temporarily turn off event tracker
                SpreadsheetFunctions.ToggleOffEventTracking(
                    worksheet,
                    out allowEdits);
                
                int milliseconds = worksheet.UsedRange.RowCount / 10;
                if (milliseconds < 10)
                {
                    milliseconds = 10;
                }

                // move through only the first row but potentially every column
                for (int column = 2; column < worksheet.UsedRange.ColumnCount; column++)
                {
                    // need to insert between all formula parameters that work with the missing one
                    string columnHeader = worksheet.UsedRange[0, column].Text;
                    bool spreadsheetParameterType =
                        ParameterFunctions.IsInstanceParameter(worksheet.UsedRange[1, column].Text);

                    // ParameterName && ParameterType must both match
                    if (parameterItem.Name.Equals(columnHeader, StringComparison.CurrentCulture) &&
                        parameterItem.IsInstanceParameter == spreadsheetParameterType)
                    {
                        // now store the spreadsheetgear selected cell object
                        IRange resave = Common.GetSpreadsheetPane().WorkbookView.RangeSelection;

                        // A blank column is inserted two to the right. The matched column keeps
                        // its index because the insert is to its right.
                        IRange resaveMod = worksheet.Range[0, column + 2].EntireColumn;
                        resaveMod.Insert();

                        // Because the insert lies to the right, the original column is still at
                        // column. Cut, paste and delete here move it one step right.
                        IRange originalColumn = worksheet.Range[0, column].EntireColumn;

                        // navigation within spreadsheetgear
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = originalColumn;
                        System.Threading.Thread.Sleep(milliseconds);

                        Common.GetSpreadsheetPane().WorkbookView.Cut();

                        // navigation within spreadsheetgear
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = resaveMod;
                        System.Threading.Thread.Sleep(milliseconds);
                        Common.GetSpreadsheetPane().WorkbookView.Paste();

                        // Deleting the emptied original shifts everything left by one, so the
                        // pasted column ends one place right of where it started.
                        originalColumn.Delete();

                        // replace cell selection
                        Common.GetSpreadsheetPane().WorkbookView.RangeSelection = resave;
                        break;
                    }
                }
            }
            finally
            {
                // turn event tracker back on
                SpreadsheetFunctions.ToggleOnEventTracking(
                    worksheet,
                    allowEdits);

                // permit continued editing
                worksheet.WorkbookSet.ReleaseLock();

                // destroy this stupid hourglass!!!
                Cursor.Current = Cursors.Default;
                Cursor.Show();
            }
        }

        /// <summary>
        /// Gets the cell's value respecting whether or not the data was entered as formula or not.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <param name="entirelyValues">
        /// True to return the value of the cell; false to honor whether or not its a calculated formula.
        /// </param>
        /// <returns>
        /// The string value of the range. If the range contains a formula, the results are calculated
        /// or recalculated (if marked as dirty) before being returned.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown for null arguments.</exception>
        internal static string GetCellEntry(IRange range, bool entirelyValues)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            string returnValue = String.Empty;
            // Here true means the displayed text is returned without looking at formulas.
            if (entirelyValues)
            {
                returnValue = range.Text;
            }
            else if (range.HasFormula)
            {
                // grabs FORMULATEXT fromt he referenced incoming cell, which will either:
                //  be formula reference or refer to first cell in range
                string calculationString = range.Formula.Replace("=", "");
                // A formula that is not a plain address, such as =SUM(A1:A3), makes the lookup
                // throw, and the cell's own displayed text is used instead.
                try
                {
                    IRange possibleRange = range.Worksheet.UsedRange[calculationString];
                    if (possibleRange != null)
                    {
                        // honor the Text value of the reference cell rather than the formula it may have
                        returnValue = possibleRange.Text;
                    }
                }
                catch
                {
                    returnValue = range.Text;
                }
            }
            else
            {
                returnValue = range.Text;
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the column index for the first parameter cell that matches the specified parameter name and index.
        /// </summary>
        /// <param name="worksheet">The represeting the currently attached worksheet.</param>
        /// <param name="parameterItem">The ParameterItem.</param>
        /// <returns>The column index for the parameter data; null if no match if matched.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown for null arguments.</exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a null worksheet argument is passed.
        /// </exception>
        internal static int? GetColumnIndexForParameter(IWorksheet worksheet, ParameterItem parameterItem)
        {
            // A null worksheet is an error, but a null parameter just means not found.
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            if (parameterItem == null)
            {
                return null;
            }

            return GetColumnIndexForParameter(worksheet, parameterItem.Name, parameterItem.IsInstanceParameter);
        }

        /// <summary>
        /// Gets the column index for parameter.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// Null if the parameter could not be found or the worksheet contained no used range,
        /// otherwise, the column index of the found parameter.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown for null arguments.</exception>
        internal static int? GetColumnIndexForParameter(IWorksheet worksheet, UserSettings2DS.ParameterRow parameter)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            if (parameter == null)
            {
                return null;
            }

            return GetColumnIndexForParameter(worksheet, parameter.Name, parameter.IsInstance);
        }

        /// <summary>
        /// Gets the column index for parameter.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="isParameterInstance">if set to <c>true</c> [is instance].</param>
        /// <returns>
        /// Null if the parameter could not be found or the worksheet contained no used range,
        /// otherwise, the column index of the found parameter.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown for null arguments.</exception>
        internal static int? GetColumnIndexForParameter(IWorksheet worksheet, string parameterName, bool isParameterInstance)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            // A blank name cannot match a header, so it returns not found without taking the lock.
            if (String.IsNullOrWhiteSpace(parameterName))
            {
                return null;
            }

            int? columnIndex = null;

            worksheet.WorkbookSet.GetLock();
            // The lock is taken for the header scan and always released, even when a header read
            // throws.
            try
            {
                // move over the row of header information
                IRange usedRange = worksheet.UsedRange;

                // skip the Category Column as well as Element ID Column
                for (int column = 2; column < usedRange.ColumnCount; column++)
                {
                    string worksheetParameterName = GetParameterNameFromWorksheet(worksheet, column);
                    bool worksheetParameterInstance = GetParameterTypeFromWorksheet(worksheet, column);
                    if (parameterName.Equals(worksheetParameterName, StringComparison.CurrentCulture) &&
                        isParameterInstance == worksheetParameterInstance)
                    {
                        columnIndex = column;
                        break;
                    }
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }

            return columnIndex;
        }

        /// <summary>
        /// Returns a boolean that determines whether a value should be stored back in Revit.
        /// </summary>
        /// <param name="range">The saved IRange value - include this argument to assume the first value in the source column range..</param>
        /// <param name="text">the value to store, needs to be the text value due to formulas etc.</param>
        /// <param name="settings">The user settings file.</param>
        /// <returns>True if the parameter should be stored; false if it is a formula or calculation.</returns>
        /// <exception cref="System.ArgumentNullException">Thrown for null arguments.</exception>
        internal static bool IsCalculatedParameter(IRange range, string text, UserSettings2DS settings)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            // Blank text is never treated as calculated.
            if (String.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            bool isCalculated = false;
            IWorksheet worksheet = range.Worksheet;
            string parameter = GetParameterNameFromWorksheet(worksheet, range.Column);
            bool isTypeSheet = CategoryFunctions.IsTypeSheet(worksheet);
            bool isInstanceParameter = GetParameterTypeFromWorksheet(worksheet, range.Column);

            // With no configured category row, nothing can be looked up and the result stays
            // false.
            int? categoryRow = CategoryFunctions.GetLastConfiguredRow(worksheet);

            // because this function is used in a variety of circumstances, need to handle the exception of calculated columns
            if (categoryRow.HasValue)
            {
                UserSettings2DS.ParameterRow parameterRow =
                    ParameterTableFunctions.GetParameterFromName(
                    categoryRow.Value,
                    isTypeSheet,
                    parameter,
                    isInstanceParameter,
                    settings);

                // so this is a cell beginning with a formula, and is the first cell in the column, then its a property
                if (range.Row == 3 && text.StartsWith("=") && parameterRow != null && parameterRow.IsCalculated)
                {
                    // then this is a user chosen formula, return so first cell can be changed
                    isCalculated = true;
                }
            }

            return isCalculated;
        }

        /// <summary>
        /// Updates the fill formula status which determines whether or not the user can modify a range
        /// of cells that were networked together to get the autofill row impression.
        /// </summary>
        /// <param name="range">The range that is likely the fill formula range.</param>
        internal static void UpdateFillFormulaStatus(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            IWorksheet worksheet = range.Worksheet;
            // Starts false, so if toggling off throws before setting it, edits stay off when
            // tracking is turned back on.
            bool allowEdits = false;
            worksheet.WorkbookSet.GetLock();

            try
            {
                SpreadsheetFunctions.ToggleOffEventTracking(worksheet, out allowEdits);

                if (!String.IsNullOrWhiteSpace(range.Formula))
                {
                    if (range.HasFormula)
                    {
                        // Only a formula in row 3 is propagated. Formulas entered in lower rows do
                        // not fill the column.
                        if (range.Row == 3)
                        {
                            int column = range.Column;
                            // For instance-parameter columns the protection check is skipped and
                            // every lower row is overwritten.
                            bool stopHandler = GetParameterTypeFromWorksheet(worksheet, column);

                            // Copying starts at row 4, just below the source, and runs to the end
                            // of the used range.
                            for (int r = 4; r < worksheet.UsedRange.RowCount; r++)
                            {
                                IRange match = worksheet.Range[r, column];
                                bool locked = match.Locked;
                                bool acceptableProtection = true;

                                // only check protection when the column is not an instance parameter
                                if (!stopHandler)
                                {
                                    acceptableProtection = CheckUserFillFormulaProtection(match);
                                }

                                if (acceptableProtection)
                                {
                                    // Copy brings the source's formatting with it, so each
                                    // target's lock state is saved beforehand and restored
                                    // afterwards.
                                    range.Copy(match);
                                    match.Locked = locked;
                                }
                            }
                        }
                    }
                }

                // Failures while autofitting are swallowed, so width adjustment never undoes the
                // formula fill.
                try
                {
                    // now check the column width
                    worksheet.Range.Columns.AutoFit();
                }
                catch
                {
                }
            }
            finally
            {
                SpreadsheetFunctions.ToggleOnEventTracking(worksheet, allowEdits);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }
        
        /// <summary>
        /// Determines if a range is one that is acceptable to break protection on when the
        /// FillFormula has updated one of the Locked values.
        /// </summary>
        /// <param name="range">The range.</param>
        /// <returns>
        /// True if the range appears to be one that was associated with FillFormula and is not
        /// in an instance parameter column, false otherwise.
        /// </returns>
        internal static bool CheckUserFillFormulaProtection(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            // properties we can use as a guide to the filll formula assumption
            return
                !GetParameterTypeFromWorksheet(range.Worksheet, range.Column) &&
                !range.Locked &&
                range.Borders.Weight == BorderWeight.Thin &&
                range.Borders.Color == Colors.Red;
        }
        
        /// <summary>
        /// Locks the parameter.
        /// Naturally, it doesnt really lock the parameter, but locks the column of cells and gives a background highlighting.
        /// Having done so, it is an invitation the user has not made into making edits, so they will be forced to the manage panel
        /// to turn protections off.
        /// </summary>
        /// <param name="worksheet">The represeting the currently attached worksheet.</param>
        /// <param name="column">
        /// The column index of the parameter to lock.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when a null worksheet argument is passed.
        /// </exception>
        /// <exception cref="System.IndexOutOfRangeException">
        /// Thrown when the column index is less than 0.
        /// </exception>
        internal static void LockParameter(IWorksheet worksheet, int column)
        {
            if (worksheet == null)
            {
                throw new ArgumentNullException("worksheet");
            }

            // Only negative indexes are rejected; columns past the used range pass through.
            if (column < 0)
            {
                throw new IndexOutOfRangeException("column");
            }

            bool allowEdits = false;
            worksheet.WorkbookSet.GetLock();

            try
            {
                SpreadsheetFunctions.ToggleOffEventTracking(worksheet, out allowEdits);
                
                // This sets only row 3, the formula source cell, to unlocked. No other cell in the
                // column is changed here, despite the method name.
                worksheet.Range[3, column].Locked = false;

            }
            finally
            {
                SpreadsheetFunctions.ToggleOnEventTracking(worksheet, allowEdits);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }
        #endregion
    }
}
