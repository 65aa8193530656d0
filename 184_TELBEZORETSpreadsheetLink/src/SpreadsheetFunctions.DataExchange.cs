using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SpreadsheetGear;
using SpreadsheetGear.Sorting;
using SortKey = SpreadsheetGear.SortKey;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SpreadsheetFunctions
    {
        #region Methods

        /// <summary>
        ///   <para> Locks the first data cell of a column based on the column's parameter. </para>
        /// </summary>
        /// <param name="document"> The current Document. </param>
        /// <param name="worksheet"> The current worksheet. </param>
        /// <param name="columnIndex"> The current column index. </param>
        internal static void ColorCell(Document document, IWorksheet worksheet, int columnIndex)
        {
            if (document == null) { throw new ArgumentNullException(nameof(document)); }

            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            if (columnIndex < 0) { throw new IndexOutOfRangeException(nameof(columnIndex)); }

            BuiltInParameter? builtInParameter = GetBuiltInParameterFromColumn(worksheet, columnIndex);

            string queryText = GetQueryTextFromColumn(worksheet, columnIndex);

            bool isInstanceParameter = IsInstanceParameterColumn(worksheet, columnIndex);

            bool IsWorkbookLocked = false;

            worksheet.WorkbookSet.GetLock();

            try
            {
                DisableEvents(worksheet, out IsWorkbookLocked);

                // Row 3 is the first data row. Only this one cell is tested and locked, not the
                // whole column.
                IRange testRange = worksheet.Range[3, columnIndex];

                int? firstElementId = null;

                // if this is an instance parameter use the first element id
                if (isInstanceParameter)
                {
                    // The instance id comes from the key cell of row 3. If that row has no id, the
                    // cell's Locked state is left unchanged.
                    firstElementId = GetFamilyInstanceIdFromColumnAndRowIndex(worksheet, 3);
                }
                // else it must be a type parameter
                else if (!IsEmptyCell(testRange))
                {
                    // lock the cell
                    testRange.Locked = true;

                    // no need to continue
                    return;
                }
                else
                {
                    firstElementId = GetFirstFamilyTypeIdFromColumn(worksheet, 3);
                }

                // if we found an element Id to use
                if (firstElementId.HasValue)
                {
                    // get first element
                    Element element = Common.GetElement(document, firstElementId.Value);

                    // if found the element
                    if (element != null)
                    {
                        Parameter firstParameter = null;

                        // if we have a built in parameter
                        if (builtInParameter.HasValue)
                        {
                            firstParameter = ParameterFunctions.GetParameter(element, builtInParameter.Value);
                        }
                        else
                        {
                            firstParameter = ParameterFunctions.GetParameter(element, queryText);
                        }

                        // if we found the parameter
                        if (firstParameter != null)
                        {
                            // lock the cell if the parameter is locked
                            testRange.Locked = firstParameter.IsReadOnly;
                        }
                    }
                }
            }
            finally
            {
                // Events are restored before the workbook set lock is released, so no event
                // handler runs while the lock is still held.
                EnableEvents(worksheet, IsWorkbookLocked);

                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        internal static void SortColumns(IWorksheet worksheet, List<ParameterSortItem> parameterList, UserSettings2DS settings)
        {
            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            if (parameterList == null) { throw new ArgumentNullException(nameof(parameterList)); }

            if (settings == null) { throw new ArgumentNullException(nameof(settings)); }

            // This starts as true, but DisableEvents sets it through its out parameter before any
            // step that can throw, so the finally block passes on the state DisableEvents
            // recorded.
            bool IsWorkbookLocked = true;

            worksheet.WorkbookSet.GetLock();

            try
            {
                List<UserSettings2DS.CategoryRow> CategoryList = new List<UserSettings2DS.CategoryRow>();

                List<SortKey> SortKeys = new List<SortKey>();

                DisableEvents(worksheet, out IsWorkbookLocked);

                // Add all our keys together
                foreach (ParameterSortItem currentSortItem in parameterList)
                {
                    // get our column index
                    int? columnIndex = GetColumnIndexFromParameter(worksheet, currentSortItem.GetParameter());

                    // ensure we found a index
                    if (!columnIndex.HasValue)
                    {
                        // A sort key whose parameter has no column stops the whole sort. The sort
                        // only runs after the loop, so nothing has been reordered yet.
                        throw new Exception(string.Format("Unable to find parameter '{0}' on worksheet '{1}'", currentSortItem.GetParameter().Name, worksheet.Name));
                    }

                    // add our category to the list
                    CategoryList.Add(CategoryTableFuntions.GetCategoryFromCategoryId(currentSortItem.GetParameter().GetCategoryId(), settings));

                    // replace any formulas with their values
                    PreventFormulas(worksheet);

                    // add our key
                    SortOrder sortOrder = currentSortItem.IsAscending ? SortOrder.Ascending : SortOrder.Descending;
                    // Text that looks numeric is compared as numbers by default. A column made up
                    // only of numbers switches to normal sorting.
                    SortDataOption sortDataOption = SortDataOption.TextAsNumbers;

                    // if this is a number column use normal sorting
                    if (DoesColumnContainAllNumbers(worksheet, columnIndex.Value)) { sortDataOption = SortDataOption.Normal; }

                    // create our sort key
                    SortKey currentSortKey = new SortKey(columnIndex.Value, sortOrder, sortDataOption);

                    // add our key
                    SortKeys.Add(currentSortKey);
                }

                // ensure our worksheet starts with sortable data
                if (worksheet.UsedRange.RowCount > 3 && worksheet.UsedRange.ColumnCount > 0)
                {
                    // Rows 0-2 are header rows, so the sorted block runs from row 3 to the last
                    // used row and spans every used column. Sorting moves whole rows, so the key
                    // cells in columns 0 and 1 stay with their data.
                    worksheet.Range[3, 0, worksheet.UsedRange.RowCount - 1, worksheet.UsedRange.ColumnCount - 1].Sort(SortOrientation.Rows, true, SortKeys.ToArray());

                    // Sorting reorders rows, so the non-instance values are filled in again from
                    // each row's element id once its new position is known.
                    foreach (UserSettings2DS.CategoryRow category in CategoryList)
                    {
                        SetFamilyInstanceData(worksheet, category);
                    }
                }
            }
            finally
            {
                EnableEvents(worksheet, IsWorkbookLocked);

                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        /// <summary>
        /// Prevents corruption from a bad SpreadsheetGear formula implementation and avoids unsightly #NAME? in the parameter sheets.
        /// </summary>
        /// <param name="worksheet">The current parameter worksheet.</param>
        internal static void PreventFormulas(IWorksheet worksheet)
        {
            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            // wrap in a try/finally so the lock is always released
            try
            {
                // lock the workbook set while we work
                worksheet.WorkbookSet.GetLock();

                // for each populated column
                for (int ColumnIndex = 2; ColumnIndex < worksheet.UsedRange.ColumnCount; ColumnIndex++)
                {
                    // if not an instance parameter or category column
                    if (!IsInstanceParameterColumn(worksheet, ColumnIndex) && !IsCategoryColumn(worksheet, ColumnIndex))
                    {
                        // loop each row
                        for (int RowIndex = 3; RowIndex < worksheet.UsedRange.RowCount; RowIndex++)
                        {
                            // get our range
                            IRange range = worksheet.Range[RowIndex, ColumnIndex];

                            // if there is something in the cell
                            if (!IsEmptyCell(range))
                            {
                                // if this has a formula prevent it by coping out the text and re applying it
                                if (range.HasFormula == true)
                                {
                                    // get our value as text
                                    string valueAsText = range.Value.ToString();

                                    // Setting Formula to the displayed text turns the cell into a
                                    // constant with the same value. An error value such as #NAME?
                                    // is stored as its text.
                                    range.Formula = valueAsText;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // release our lock in all cases
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        internal static void SetFamilyInstanceData(IWorksheet worksheet, UserSettings2DS.CategoryRow category)
        {
            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            // The published version code is read once here and again in the legacy check. Both
            // reads take the same worksheet.
            int PublishedVersionCode = GetPublishedVersionCode(worksheet);

            // use the new published date unless this is a legacy project
            bool UsePostReleaseQuery = CategoryFunctions.IsNewlyPublished(worksheet);

            bool IsLegacyProject = false;

            // ensure the information exists
            if (Common.IsDashboardDataTableNamed(GetPublishedVersionCode(worksheet)))
            {
                // flag as legacy
                IsLegacyProject = true;
            }

            TELBEZO.Revit.DashboardData.DashboardDS DashboardDataSet = null;
            TELBEZO.Revit.DashboardData.DashboardDS.ProjectFileSnapshotRow ProjectFileSnapshotRow = null;

            // if we do not have a legacy version
            if (!IsLegacyProject)
            {
                // get the file snapshot information
                DashboardDataSet = Common.GetProjectDataSetByCode(PublishedVersionCode, UsePostReleaseQuery);

                // get the file snapshot row
                ProjectFileSnapshotRow = SnapshotTableFunctions.GetProjectFileSnapshotRow(DashboardDataSet);
            }

            // start at the 2 column to skip the published and modified columns
            for (int ColumnIndex = 2; ColumnIndex < worksheet.UsedRange.ColumnCount; ColumnIndex++)
            {
                // exclude instance parameter and category columns
                if (!IsInstanceParameterColumn(worksheet, ColumnIndex)
                    && !IsCategoryColumn(worksheet, ColumnIndex))
                {
                    // for each family instance row
                    for (int RowIndex = 3; RowIndex < worksheet.UsedRange.RowCount; RowIndex++)
                    {
                        // get the reference cell from the column
                        int? familyInstanceParameter = GetFamilyInstanceIdFromColumnAndRowIndex(worksheet, RowIndex);

                        if (familyInstanceParameter.HasValue)
                        {
                            if (!IsLegacyProject == true)
                            {
                                // find the id from the parameter
                                var row = DashboardDataSet.ProjectFamilyInstance.FindByElementIDProjectFileSnapshotID(familyInstanceParameter.Value, ProjectFileSnapshotRow.ID);

                                if (row != null)
                                {
                                    // get our columns query text
                                    string queryText = GetQueryTextFromColumn(worksheet, ColumnIndex);

                                    // default the value
                                    int currentValueStorageType = int.MaxValue;

                                    // get our columns storage type
                                    BuiltInParameter? storageType = GetBuiltInParameterFromColumn(worksheet, ColumnIndex);

                                    // if we have the value, set it
                                    if (storageType.HasValue) { currentValueStorageType = (int)storageType; }

                                    // update our value
                                    SetValueFromColumn(worksheet, category, currentValueStorageType, queryText, RowIndex, ColumnIndex, row, null);
                                }
                            }
                            else
                            {
                                // find our parameter on the instance
                                FamilyInstance instance = (from x in Common.GetFamilyInstances() where x.Id.IntegerValue == familyInstanceParameter select x).FirstOrDefault();

                                // get our columns query text
                                string queryText = GetQueryTextFromColumn(worksheet, ColumnIndex);

                                // default the value
                                int currentValueStorageType = int.MaxValue;

                                // get our columns storage type
                                BuiltInParameter? storageType = GetBuiltInParameterFromColumn(worksheet, ColumnIndex);

                                // if we have the value, set it
                                if (storageType.HasValue) { currentValueStorageType = (int)storageType; }

                                // update our value
                                SetValueFromColumn(worksheet, category, currentValueStorageType, queryText, RowIndex, ColumnIndex, null, instance);
                            }
                        }
                    }
                }
            }
        }

        private static bool DoesColumnContainAllNumbers(IWorksheet worksheet, int columnIndex)
        {
            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            try
            {
                worksheet.WorkbookSet.GetLock();

                decimal dResult = 0;
                bool result = true;

                // Blank cells are ignored, so a column that is empty or only partly filled still
                // counts as all numbers.
                for (int rowIndex = 3; rowIndex < worksheet.UsedRange.RowCount; rowIndex++)
                {
                    IRange rangeWithData = worksheet.Range[rowIndex, columnIndex];

                    if (rangeWithData != null && !string.IsNullOrWhiteSpace(rangeWithData.Text))
                    {
                        // Parsing uses the current culture, so the decimal and grouping separators
                        // depend on the user's locale.
                        if (decimal.TryParse(rangeWithData.Text, out dResult) == false)
                        {
                            result = false;

                            break;
                        }
                    }
                }

                return result;
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
        }

        private static IWorksheet EnsureCategorySheetExists(CategoryItem category, IWorkbook workBook)
        {
            if (category == null) { throw new ArgumentNullException(nameof(category)); }

            if (workBook == null) { throw new ArgumentNullException(nameof(workBook)); }

            // get our worksheet by its code
            IWorksheet worksheet = GetCategoryWorksheetFromCategoryName(category, workBook);

            // if we did not find the correct worksheet
            IWorksheet otherSheet = GetCategoryWorksheetFromCategoryName(category, workBook, false);

            // The dialog only appears when no matching sheet was found by code but a sheet with
            // the same name exists and is not a category reference sheet.
            if (worksheet == null && otherSheet != null && !IsCategoryReferenceWorksheet(otherSheet))
            {
                TaskDialog taskDialog = new TaskDialog("Multiple Sheets Found")
                {
                    TitleAutoPrefix = true,
                    MainInstruction = "A worksheet already exists that uses the same name.",
                    MainContent = "When a worksheet already exists with the same name, you have two choices.\n\n"
                    + "Press Yes to replace it, if it was already being used by your company then press Yes.\n\n"
                    + "Press No to enter in a new parameter sheet, if it was not used then choose No.\n\n"
                    + "Press Cancel to exit.",
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No | TaskDialogCommonButtons.Cancel,
                    DefaultButton = TaskDialogResult.Yes
                };

                TaskDialogResult taskDialogResult = TaskDialogResult.No;

                // if headless, return yes since we do not have the option to change
                if (Common.IsUserHeadless())
                {
                    // Without a UI the existing sheet is always replaced.
                    taskDialogResult = TaskDialogResult.Yes;
                }
                // else show the taskdialog
                else
                {
                    taskDialogResult = taskDialog.Show();
                }

                if (taskDialogResult == TaskDialogResult.Yes)
                {
                    // clear our worksheet
                    ClearWorksheet(otherSheet);

                    // return the found instance
                    worksheet = otherSheet;
                }

                if (taskDialogResult == TaskDialogResult.No)
                {
                    worksheet = workBook.Worksheets.Add();

                    // The new sheet is given the category name with " (2)" appended, so it does
                    // not clash with the existing one.
                    CreateWorksheetConfiguration(string.Format("{0} (2)", category.Name), worksheet);
                }

                // Cancel, or closing the dialog, exits without creating or replacing a sheet.
                if (taskDialogResult != TaskDialogResult.Yes && taskDialogResult != TaskDialogResult.No)
                {
                    throw new OperationCanceledException(string.Format("Worksheet creation for category '{0}' was cancelled.", category.Name));
                }
            }

            // no sheet was found
            if (worksheet == null)
            {
                worksheet = workBook.Worksheets.Add();

                CreateWorksheetConfiguration(category.Name, worksheet);
            }

            return worksheet;
        }

        private static void ImportKeyScheduleData(UserSettings2DS.CategoryRow category, List<ParameterItem> parameterList, Document document, IWorksheet worksheet, UserSettings2DS settings)
        {
            if (category == null) { throw new ArgumentNullException(nameof(category)); }

            if (document == null) { throw new ArgumentNullException(nameof(document)); }

            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            // since we are using this in our report, it is not considered a key schedule
            if (category.IsKeySchedule == true)
            {
                throw new Exception(string.Format("Key Schedules export as key schedules are not supported. Error at category '{0}'", category.Name));
            }

            // The parameter header columns are written before any rows are filled.
            AddAllParametersToWorkSheet(worksheet, parameterList, true);

            int currentRowIndex = 3;

            // One row per filtered family instance in the category, starting at data row 3. Every
            // instance is also added to the shared collected list, so calling this twice adds the
            // instances twice.
            foreach (Autodesk.Revit.DB.FamilyInstance instance in FilterFunctions.GetFamilyFilter(settings, Common.GetFamilyInstances(), category.ElementID))
            {
                // Columns 0 and 1 hold the key cells, so parameter values start at column 2 and
                // follow the order of parameterList.
                int currentColumnIndex = 2;

                // populate the Key Cell, always first
                SetFamilyInstanceKeyCell(worksheet, currentRowIndex, null, true, instance);

                // add to our list of instance ids collected
                Common.GetCollectedFamilyInstances().Add(instance);

                foreach (ParameterItem parameterItem in parameterList)
                {
                    bool isInstanceParameter = parameterItem.IsInstanceParameter;

                    // The result of this call is not used.
                    IsCategoryColumn(worksheet, currentColumnIndex);

                    if (isInstanceParameter == true)
                    {
                        SetFamilyInstanceCell(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, null, instance);
                    }
                    else
                    {
                        SetValueFromColumn(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, null, instance);
                    }
                    currentColumnIndex++;
                }
                currentRowIndex++;
            }
        }

        private static void ExportKeyScheduleData(UserSettings2DS.CategoryRow category, List<ParameterItem> parameterList, TELBEZO.Revit.DashboardData.DashboardDS settingsDS, IWorksheet worksheet)
        {
            if (category == null) { throw new ArgumentNullException(nameof(category)); }

            if (settingsDS == null) { throw new ArgumentNullException(nameof(settingsDS)); }

            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            // since we are using this in our report, it is not considered a key schedule
            if (category.IsKeySchedule == false)
            {
                throw new Exception(string.Format("Exported schedules that are not marked as key schedules are not supported. Error at category '{0}'", category.Name));
            }

            EnsureFamilyInstanceColumnsArePopulated(worksheet, parameterList);

            // Despite the name, this is the target column index. It starts at 2 and moves one
            // column to the right for each selected parameter.
            int currentRowIndex = 2;

            // for each parameter, produce its filtered entries
            foreach (ParameterItem parameterItem in parameterList)
            {
                // key schedule bring in data as is
                if (parameterItem.IsSelected())
                {
                    // get our field
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleFieldRow ScheduleField = parameterItem.GetProjectScheduleField();

                    // start at the first data row
                    int rowIndex = 3;

                    // for each key schedule field value
                    foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectKeyScheduleFieldValueRow ScheduleFieldValue in ScheduleField.GetProjectKeyScheduleFieldValueRows())
                    {
                        // get our current element id from the schedule field value
                        string KeyCellValue = ScheduleFieldValue.ElementID.ToString(CultureInfo.InvariantCulture);

                        string ValueAsString = ScheduleFieldValue.ValueAsString;

                        // Column 0 gets the element id and column 1 is cleared. Both are marked as
                        // reference cells.
                        SetFamilyInstanceCell(worksheet, rowIndex, 0, KeyCellValue, true, CellType.Reference, false);
                        SetFamilyInstanceCell(worksheet, rowIndex, 1, string.Empty, true, CellType.Reference, false);
                        SetFamilyInstanceCell(worksheet, rowIndex, currentRowIndex, ValueAsString, false, CellType.Instance, false);

                        rowIndex++;
                    }
                    currentRowIndex++;
                }
            }
        }

        private static void ExportFamilyInstanceData(UserSettings2DS.CategoryRow category, List<ParameterItem> parameterList, TELBEZO.Revit.DashboardData.DashboardDS settingsDS, Document document, IWorksheet worksheet)
        {
            if (category == null) { throw new ArgumentNullException(nameof(category)); }

            if (settingsDS == null) { throw new ArgumentNullException(nameof(settingsDS)); }

            if (document == null) { throw new ArgumentNullException(nameof(document)); }

            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            if (category.IsKeySchedule == true)
            {
                throw new Exception(string.Format("Key Schedules export as key schedules are not supported. Error at category '{0}'", category.Name));
            }

            AddAllParametersToWorkSheet(worksheet, parameterList, false);
            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow> FilteredProjectFamilyInstanceRows = FamilyInstanceTableFunctions.GetFilteredProjectFamilyInstances(settingsDS, category, document);

            int currentRowIndex = 3;

            // family only
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyInstanceRow row in FilteredProjectFamilyInstanceRows)
            {
                int currentColumnIndex = 2;

                // populate the Cell First, always first
                SetFamilyInstanceKeyCell(worksheet, currentRowIndex, row, false, null);

                // for each parameter
                foreach (ParameterItem parameterItem in parameterList)
                {
                    bool isInstanceParameter = parameterItem.IsInstanceParameter;

                    // Category columns are checked first, so a category column uses the category
                    // overload even if its parameter is also an instance parameter.
                    if (IsCategoryColumn(worksheet, currentColumnIndex))
                    {
                        SetFamilyInstanceCell(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, row);
                    }
                    else if (isInstanceParameter == true)
                    {
                        SetFamilyInstanceCell(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, row, null);
                    }
                    else
                    {
                        SetValueFromColumn(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, row, null);
                    }
                    currentColumnIndex++;
                }
                currentRowIndex++;
            }
        }

        private static void ExportFamilyTypeData(UserSettings2DS.CategoryRow category, List<ParameterItem> parameterList, TELBEZO.Revit.DashboardData.DashboardDS settingsDS, Document document, IWorksheet worksheet)
        {
            if (category == null) { throw new ArgumentNullException(nameof(category)); }

            if (settingsDS == null) { throw new ArgumentNullException(nameof(settingsDS)); }

            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            if (category.IsKeySchedule == true)
            {
                throw new Exception(string.Format("Key Schedules export as key schedules are not supported. Error at category '{0}'", category.Name));
            }

            AddAllParametersToWorkSheet(worksheet, parameterList, false);
            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow> FilteredProjectFamilyInstanceRows = FamilyTypeTableFunctions.GetFilteredProjectFamilyTypes(settingsDS, category, document);

            int currentRowIndex = 3;

            // family only
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyTypeRow row in FilteredProjectFamilyInstanceRows)
            {
                int currentColumnIndex = 2;

                // populate the Cell First, always first
                SetFamilyInstanceKeyCell(worksheet, currentRowIndex, row);
                // for each parameter
                foreach (ParameterItem parameterItem in parameterList)
                {
                    if (parameterItem.IsInstanceParameter == false)
                    {
                        SetValueFromColumn(worksheet, category, parameterItem.GetBuiltInParameter(), parameterItem.Name, currentRowIndex, currentColumnIndex, row);

                        currentColumnIndex++;
                    }
                }
                currentRowIndex++;
            }
        }

        private static void EnsureFamilyInstanceColumnsArePopulated(IWorksheet worksheet)
        {
            if (worksheet == null) { throw new ArgumentNullException(nameof(worksheet)); }

            // Cell (2,2) is activated before freezing, so the panes freeze above row 2 and to the
            // left of column 2. The header rows and key columns then stay visible while scrolling.
            worksheet.Cells[2, 2].Activate();

            worksheet.Cells[2, 2].Select();

            worksheet.Cells[2, 2].Worksheet.WindowInfo.FreezePanes = true;
        }
        #endregion Methods
    }
}
