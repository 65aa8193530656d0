/*
 * Copies worksheet values into a Revit document. From row index 3 on, each row names an element by
 * the id in column 0 or asks for a new one, and each column from index 2 names a parameter that
 * the cell's value is written to, or that triggers a delete, a type change or a native property
 * edit. A schedule branch takes each row's category from the element its first cell points to,
 * while a category branch uses one category for the whole sheet. Both branches run the sheet in
 * one transaction and, if that fails, roll back and rerun once with a transaction per written
 * cell. Results go to the error and change tables and to the caller's ref totals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TELBEZO.Revit.DashboardData;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using Material = Autodesk.Revit.DB.Material;
using TextNote = Autodesk.Revit.DB.TextNote;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// Holds only constants and static methods. Each import pass keeps its own counters and
    /// parameter lists as locals, so separate calls share nothing through the class.
    /// </summary>
    class ImportFunctions
    {
        /// <summary>
        /// In every non-blank cell value, each occurrence of CellTextSearchToken is replaced by
        /// CellTextReplaceToken. This happens before the delete check and before any comparison or
        /// write, so all later steps see the replaced text.
        /// </summary>
        private const string CellTextSearchToken = "<search-token>";
        private const string CellTextReplaceToken = "<replace-token>";
        /// <summary>
        /// A cell matching this command deletes the row's element. The cell text is upper-cased
        /// before the comparison, and the command is honoured only in an instance-parameter column.
        /// After the delete, the remaining columns of that row are skipped.
        /// </summary>
        private const string DeleteElementCommand = "<DELETE>";
        /// <summary>
        /// These names mark columns handled by dedicated helpers when ParameterExistsForCategory
        /// accepts them. TypeNameParameterName renames the row's column-1 element. The three colour
        /// names each set one channel of a material's colour, and TextNoteTextParameterName sets a
        /// text note's text.
        /// </summary>
        private const string TypeNameParameterName = "<type-name>";
        private const string MaterialNameParameterName = "<material-name>";
        private const string MaterialRedParameterName = "<material-red>";
        private const string MaterialGreenParameterName = "<material-green>";
        private const string MaterialBlueParameterName = "<material-blue>";
        private const string TextNoteTextParameterName = "<text-note-text>";

        /// <summary>
        /// This is the function call from UI. It Protects this function from needing to hadle the recursive call information
        /// </summary>
        internal static void ImportFromExcel(
            IWorksheet wb, 
            Document revitDoc, 
            UltraProgressBar pBar, 
            ref int totalSuccess,
            ref int totalFailure, 
            ref int totalCreated,
            ref int totalDeleted,
            ref int totalSystemParameters)
        {
            // Passing false marks the first pass, which owns one transaction for the whole sheet
            // and may retry once. The ref totals are handed through unchanged so the retry adds to
            // the same caller counters.
            ImportFromExcel(wb, revitDoc, pBar, false, ref totalSuccess, 
                ref totalFailure, ref totalCreated, 
                ref totalDeleted, ref totalSystemParameters);
        }

        /// <summary>
        /// Runs one pass over the worksheet. With fromRecursiveCall false, it wraps the sheet in
        /// one transaction; if an exception escapes the row loop, it rolls back, resets the
        /// progress bar and calls itself with true. With true, it starts and commits a transaction
        /// around each generic cell write instead, and it never recurses again, so there is at most
        /// one retry. The ref totals only grow, by this pass's counts, after a loop that completes.
        /// </summary>
        private static void ImportFromExcel(
            IWorksheet wb, 
            Document revitDoc, 
            UltraProgressBar pBar, 
            bool fromRecursiveCall, 
            ref int totalSuccess,
            ref int totalFailure, 
            ref int totalCreated,
            ref int totalDeleted,
            ref int totalSystemParameters)
        {
            // Both null checks throw before the workbook lock is taken, so no lock is held or
            // released for them.
            if (wb == null)
                throw new ArgumentNullException(nameof(wb));

            if (revitDoc == null)
                throw new ArgumentNullException(nameof(revitDoc));

            // Set up tracking variables
          
            int currentSuccessCount = 0;
            // Row-level counters: a row counts as a success if any cell in it wrote a value, and
            // as a failure otherwise. A row whose only action was a delete or a type change
            // therefore counts as a failure, because those paths do not set updatedItem.
            int currentFailureCount = 0;

            // Counts of elements created, elements deleted and system parameters set up in this
            // pass. Like the row counters, they reach the caller only when the row loop completes,
            // so a rolled-back first pass adds nothing and the retry supplies the numbers.
            int currentCreateSuccessCount = 0;
            int currentDeleteSuccessCount = 0;
            int currentSystemParameterCount = 0;

            // The sheet label attached to every error and change record below.
            string selectedWbName = wb.Name;

            // These allow us to track certain manipulations that may 
            //  occur on items in the Excel spreadsheets that can not be 
            //  filtered by the registry.
            List<string> updatedParameters = new List<string>();
            // updatedParameters holds the system parameter names already set up, so
            // SetSystemParameterValue runs once per name per pass rather than once per row.
            // failedParameters holds names whose setup threw, and every later cell under such a
            // name is skipped. Both lists start empty again on the retry pass.
            List<string> failedParameters = new List<string>();

            ElementFunctions.RefreshApplicationViewsAndDoEvents();
            // The lock is taken here, and the finally at the end releases it on every exit after
            // this point, including the early returns below. The retry pass runs inside this try
            // and takes and releases its own lock, so each pass pairs one GetLock with one
            // ReleaseLock.
            wb.WorkbookSet.GetLock();
            
            try
            {
                // Makes this worksheet the selected sheet before its mapping is checked and read.
                wb.Select();

                // A sheet without a Revit mapping is refused with one error record and no changes.
                // Returning here still passes through the finally that releases the lock.
                if (!SpreadsheetFunctions.VerifyActiveSheetIsMappedToARevitSchedul(wb))
                {
                    ErrorTableFunctions.LogRevitError(
                        string.Format(@"The Active Sheet ({0}) is not Mapped to a Revit Schedule. {1}", 
                        selectedWbName,
                        "A sheet must be mapped to a Revit ID in Cell A1 to perform imports "), selectedWbName);

                    return;
                }

                // Cache off this flag.
                bool scheduleIsMapped = SpreadsheetFunctions.ActiveSheetIsMappedToASchedule(wb);

                // If all of the above says that this is not a Revit Schedule, and it is not 
                // Mapped to a Revit Category then let them know this will not work for them.
                Category revitCategory = CategoryFunctions.GetRevitCategory(wb, revitDoc);
                // Stops with a dialog only when neither a category nor a valid schedule category
                // is mapped. If either one exists, one of the two branches below runs.
                if (revitCategory == null 
                    && !Common.IsValidMappedScheduleCategory(SpreadsheetFunctions.GetScheduleCategoryId(wb)))
                {
                    string categoryErr = $@"The Excel Tab {wb.Name} does not have a valid Revit Category ID mapped to it. " +
                                         "Verify the A1 cell on this tab contains a valid Revit ID or url.";
                    TaskDialog.Show("Revit", categoryErr); 
                    return;
                }

                // Schedule branch. Every path through it returns, so the category branch after it
                // runs only when this check is false, and then the guard above has already
                // required revitCategory to be non-null. In this branch, each row's category comes
                // from the element whose id is in that row's first cell.
                if (Common.IsValidMappedScheduleCategory(SpreadsheetFunctions.GetScheduleCategoryId(wb))) 
                {
                    // UsedRange is read once. Its RowCount and ColumnCount bound both loops, and
                    // RowCount also sets the bar's maximum, which includes the three header rows.
                    IRange usedRange = wb.UsedRange;

                    if (pBar != null)
                    {
                        pBar.Maximum = usedRange.RowCount;
                    }

                    // Mapping data passed to GetParameterAsString when it renders a parameter's
                    // current value for comparison with the cell.
                    DashboardDS mappingInformationDs = Common.GetDashboardDataManager().CreateAndPrePopulateDashboardDS(Common.GetDBTypeDef());

                    // When set, Double and Integer parameters get the column's unit text appended
                    // before writing, and GetParameterAsString is asked to keep units in the value
                    // it returns.
                    bool preserveParameterUnits = SpreadsheetFunctions.PreserveParameterUnits(wb);
                    // Built on the document that Common.GetActiveRevitDocument() returns. This
                    // same object is passed to every helper below that changes the model.
                    var transaction = new Transaction(Common.GetActiveRevitDocument());

                    // A new Transaction has not started, so the first pass always starts it here.
                    // On the retry pass it stays closed until a cell write starts it.
                    if (!fromRecursiveCall && !transaction.HasStarted())
                    {
                        transaction.Start("Imported Data from Excel");
                    }

                    // Each row and each cell has its own catch that logs and moves on. An
                    // exception reaches this try's catch only from code outside those handlers,
                    // such as the Commit after the loop, and it then triggers the retry.
                    try
                    {
                        // Ignore HeaderRows
                        for (int excelRowIndex = 3; excelRowIndex < usedRange.RowCount; excelRowIndex++)
                        {
                            // Row indexes are zero-based: index 3 is sheet row 4, the first data
                            // row, and every cell address below adds 1 to get the row number. An
                            // exception in the row but outside a cell handler is logged without a
                            // cell address, and the row is left uncounted.
                            try
                            {
                                // updatedItem records that at least one cell in this row wrote to
                                // Revit. failedItem is set after a successful delete or type
                                // change, and it makes the next column break out of the row.
                                bool updatedItem = false;
                                bool failedItem = false;

                                // The first cell's text is parsed as an integer id, and that
                                // element supplies this row's category. Text that is not a whole
                                // number makes int.Parse throw, so the row catch logs the row and
                                // skips it.
                                string currentSheetsScheduleId = SpreadsheetFunctions.GetExcelCellStringValue(wb, excelRowIndex);
                                FamilyInstance scheduleInstance = Common.GetElementInstanceFromFile(int.Parse(currentSheetsScheduleId));
                                // The category id is cast to BuiltInCategory for the filter below
                                // and for choosing the Materials or TextNotes handling later.
                                BuiltInCategory builtInCategoryValue = (BuiltInCategory)scheduleInstance.Category.Id.IntegerValue;

                                // These lookups are rebuilt for every row because the category can
                                // change from row to row in this branch. They hold the Family
                                // objects among the category's element types, every ElementType in
                                // the document of any category, and every view that is a template.
                                FilteredElementCollector elementTypeCollector = new FilteredElementCollector(revitDoc);
                                ElementCategoryFilter catFilter = new ElementCategoryFilter(builtInCategoryValue);
                                List<Autodesk.Revit.DB.Family> allFamilySymbolsInFileBackedByRevitCategory = elementTypeCollector.WherePasses(catFilter).WhereElementIsElementType().ToElements().OfType<Autodesk.Revit.DB.Family>().ToList();

                                List<ElementType> allElementTypesInFileBackedByRevitCategory = new FilteredElementCollector(revitDoc).OfClass(typeof(ElementType)).ToElements().Cast<ElementType>().ToList();

                                // Only views passing the IsTemplate filter are kept, so the
                                // view-name matching further down can only pick a view template.
                                List<View> allViewsInTheFile = (from myInstance in (new FilteredElementCollector(revitDoc).OfClass(typeof(View)).WhereElementIsNotElementType()).ToElements().Cast<View>() where myInstance.IsTemplate select myInstance).ToList();

                                // New elements may be created only for categories that this check
                                // accepts.
                                bool rowCategoryIsModelCategory = ElementFunctions.CanItemsOfThisCategoryBePlacedInAModel(scheduleInstance.Category);

                                // Address of the row's column-0 cell, used to tag row-level
                                // errors. For row index 3, the row part is 4.
                                string elementIdCell = string.Format(@"{0}{1}", SpreadsheetFunctions.GetExcelColumnName(0), (excelRowIndex + 1).ToString());

                                // Column 0 gives the element to edit, and column 1 gives a related
                                // element that the type rename, the type change and the parameter
                                // lookup use. Either id may be absent.
                                int? excelElementId = SpreadsheetFunctions.GetExcelCellIntValue(wb, excelRowIndex);
                                int? excelSelectedCategoryID = SpreadsheetFunctions.GetSelectedCategoryID(wb, excelRowIndex);

                                // Read for each row, so creation is requested row by row.
                                bool createNewElements = SpreadsheetFunctions.GetCreateNewElements(wb, excelRowIndex);

                                // Fetched inside the loop for every row. When it is true, rows
                                // without an id or without a found element are not rejected by the
                                // checks below.
                                bool currentSheetIsMappedToSchedule = CategoryFunctions.SheetMappedToASchedule(wb);


                                // A row is rejected only when it has no id, asks for no creation,
                                // and the sheet is not tied to a schedule.
                                if (!excelElementId.HasValue && !createNewElements && !currentSheetIsMappedToSchedule)
                                {
                                    ErrorTableFunctions.LogRevitError(@"No Element ID Specified.", selectedWbName, elementIdCell);

                                    continue;
                                }

                                // Creation is refused for categories that cannot be placed in a
                                // model. The row is logged and skipped without any change.
                                if (createNewElements && !rowCategoryIsModelCategory)
                                {
                                    ErrorTableFunctions.LogRevitError(
                                        string.Format(@"Create New Elements selected for Non-Model Category ({0})",
                                            SpreadsheetFunctions.ACTIVE_SHEET_NAME, wb.Name),
                                        selectedWbName,
                                        elementIdCell);

                                    continue;
                                }

                                // A missing column-1 id is logged but, unlike the checks above,
                                // does not skip the row. Processing continues with
                                // destinationElement left null.
                                if (!excelSelectedCategoryID.HasValue && !createNewElements && !scheduleIsMapped)
                                {
                                    string typeIdCell = string.Format(@"{0}{1}", SpreadsheetFunctions.GetExcelColumnName(1), (excelRowIndex + 1).ToString());

                                    ErrorTableFunctions.LogRevitError(@"No Element ID Specified.", selectedWbName, typeIdCell, excelElementId);
                                }

                                // Holds either the newly created element or the one found by the
                                // column-0 id. It is used as a general Element, since the material
                                // and text note paths cast it.
                                Element currentFamilyInstance = null;

                                // New elements are created only on a sheet tied to neither kind of
                                // schedule mapping; otherwise an existing element is looked up by
                                // its id. On the retry pass, the transaction passed in here has
                                // not been started.
                                if (createNewElements && rowCategoryIsModelCategory && !scheduleIsMapped && !currentSheetIsMappedToSchedule)
                                {
                                    string newElementSourceSyncData = string.Empty;

                                    try
                                    {
                                        // The 1-based sheet row number is handed to the creation
                                        // helper.
                                        int row = excelRowIndex + 1;

                                        currentFamilyInstance = ElementFunctions.CreateNewElementFromExcelInsert(
                                            scheduleInstance.Category,
                                            revitDoc,
                                            transaction,
                                            currentSheetsScheduleId,
                                            row,
                                            out newElementSourceSyncData);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed creation is logged at the row's column-0 cell,
                                        // and the row is skipped before any of its other cells are
                                        // read.
                                        ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, elementIdCell);

                                        continue;
                                    }

                                    if (currentFamilyInstance != null)
                                    {
                                        // The sync data returned by the creation helper becomes
                                        // the change record for the new element.
                                        currentCreateSuccessCount++;

                                        ChangeTableFunctions.LogChangedRecord(newElementSourceSyncData, selectedWbName, elementIdCell, excelElementId);
                                    }
                                }
                                else if (excelElementId.HasValue)
                                {
                                    // A null result here is handled by the check that follows.
                                    currentFamilyInstance = Common.RetrieveElement(revitDoc, excelElementId.Value);
                                }

                                // When the sheet is tied to a schedule, a null element is let
                                // through, and the column loop runs with currentFamilyInstance
                                // null.
                                if (currentFamilyInstance == null && !currentSheetIsMappedToSchedule)
                                {
                                    ErrorTableFunctions.LogRevitError(string.Format(@"Unable to find Revit Element for ID: {0}", currentSheetsScheduleId), 
                                            selectedWbName, 
                                            elementIdCell, excelElementId);

                                    continue;
                                }

                                Element destinationElement = null;

                                // Without a column-1 id, destinationElement stays null. This turns
                                // off the type-change path and the type rename below.
                                if (excelSelectedCategoryID.HasValue)
                                {
                                    destinationElement = Common.RetrieveElement(revitDoc, excelSelectedCategoryID.Value);
                                }

                                // Columns 0 and 1 hold ids, so parameter columns start at index 2.
                                // Each cell has its own handler, so one bad cell is logged and the
                                // loop moves on to the next column.
                                for (int excelColumnIndex = 2; excelColumnIndex < usedRange.ColumnCount; excelColumnIndex++)
                                {
                                    try
                                    {
                                        // After a delete or a type change in an earlier column of
                                        // this row, the remaining columns are skipped.
                                        if (failedItem) break;

                                        // The column header supplies the parameter name. Blank
                                        // names are handled a few steps below.
                                        string currentParamName = SpreadsheetFunctions.GetExcelParameterValueFromID(wb, excelColumnIndex);

                                        // A read-only column is imported only when its name is
                                        // natively handled for the element's category; any other
                                        // read-only column is skipped for every row.
                                        if (SpreadsheetFunctions.IsColumnReadOnly(wb, excelColumnIndex))
                                        {
                                            if (!ParameterFunctions.ParameterExistsForCategory(currentFamilyInstance.Category, currentParamName))
                                            {
                                                // Read-Only columns are only imported for natively handled params.
                                                continue;
                                            }
                                        }

                                        // Cell address for logging, built from the column name and
                                        // the 1-based row. For row index 3, the row part is 4.
                                        string currentExcelCell = string.Format(
                                            @"{0}{1}",
                                            SpreadsheetFunctions.GetExcelColumnName(excelColumnIndex),
                                            (excelRowIndex + 1).ToString());

                                        // A blank header with a value under it is logged. A blank
                                        // header over an empty cell is skipped without a record.
                                        if (string.IsNullOrWhiteSpace(currentParamName))
                                        {
                                            if ((object)usedRange[excelRowIndex, excelColumnIndex].Value != null)
                                            {
                                                //When this check passes we ignore the  
                                                // value cell because we dont have the information needed
                                                // to interpret it correctly.
                                                ErrorTableFunctions.LogRevitError(@"Parameter Name from Excel File is either empty or white space", selectedWbName, currentExcelCell, excelElementId);

                                            }

                                            continue;
                                        }

                                        // Skips columns whose system parameter setup already
                                        // failed in an earlier row, so that failure is logged only
                                        // once per name.
                                        if (failedParameters.Contains(currentParamName))
                                        {
                                            continue;
                                        }

                                        // The block name classifies the column as instance or
                                        // type, and as a system parameter or not. The column's
                                        // built-in parameter id, if it has one, also comes from
                                        // the header.
                                        string blockName = SpreadsheetFunctions.GetExcelParameterBlockName(wb, excelColumnIndex);
                                        bool isInstanceParameter = ParameterFunctions.IsInstanceParamterForStringType(blockName);
                                        bool isSystemParameter = ParameterFunctions.IsSystemParamterForStringType(blockName);
                                        BuiltInParameter? columnParamHeaderIdAsBuiltInParam = SpreadsheetFunctions.GetExcelColumnBuiltInParamId(wb, excelColumnIndex);

                                        // System parameter setup runs once per name per pass.
                                        // SetSystemParameterValue can change isInstanceParameter
                                        // through ref, and that value is then used for this cell's
                                        // read, its delete check and its parameter lookup. Later
                                        // rows recompute the flag from the block name.
                                        if (isSystemParameter && !updatedParameters.Contains(currentParamName))
                                        {
                                            try
                                            {
                                                ParameterFunctions.SetSystemParameterValue(
                                                    currentParamName,
                                                    blockName,
                                                    scheduleInstance.Category,
                                                    revitDoc,
                                                    transaction,
                                                    ref isInstanceParameter);

                                                currentSystemParameterCount++;

                                                string paramSetMsg = isInstanceParameter ? "Is Instance" : "Is Not Instance";
                                                string infoText = string.Format(@"Found Parameter [{0}] in Parameter Mapping Table as a System Parameter ({1}).",
                                                    currentParamName, paramSetMsg);
                                                // The setup is recorded against row 1 of the column,
                                                // the header row, rather than against the data row
                                                // being processed.
                                                string infoRow = string.Format(@"{0}{1}",
                                                    SpreadsheetFunctions.GetExcelColumnName(excelColumnIndex), 1);

                                                ChangeTableFunctions.LogChangedRecord(infoText, selectedWbName, infoRow, excelElementId, currentParamName);

                                                // Writes the instance-or-type decision back into
                                                // this column's header in the workbook.
                                                SpreadsheetFunctions.SetParameterNameInWorkBook(
                                                                                        wb,
                                                                                        excelColumnIndex,
                                                                                        isInstanceParameter);

                                                // Added only after setup and logging succeed. If
                                                // anything before this point throws, the name goes
                                                // to failedParameters instead.
                                                updatedParameters.Add(currentParamName);

                                                // Optional schedule update: when the sync option is
                                                // checked and the sheet has a schedule category id,
                                                // the parameter is added to that schedule. An error
                                                // in this step never marks the parameter as failed.
                                                if (SpreadsheetFunctions.SyncWithScheduleParametersIsChecked(wb))
                                                {
                                                    try
                                                    {
                                                        int? scheduleCategoryId = CategoryFunctions.GetScheduleCategoryId(wb);

                                                        if (scheduleCategoryId.HasValue)
                                                        {
                                                            ScheduleFunctions.UpdateScheduleToIncornicateParameterDef(scheduleCategoryId.Value, currentParamName, revitDoc, transaction);

                                                            ChangeTableFunctions.LogChangedRecord(
                                                                $@"Updated the {currentParamName} on the Revit Schedule: {currentFamilyInstance.Category.Name}",
                                                                wb.Name, currentExcelCell, null, currentParamName);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        //Swollow exception this is this is an optional task.
                                                    }

                                                }


                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed setup marks the name as failed for the
                                                // rest of the pass and skips this cell.
                                                ErrorTableFunctions.LogRevitError(
                                                    string.Format(@"Parameter ({0}) Creation Failed:{1}", currentParamName, ex.Message),
                                                    selectedWbName,
                                                    currentExcelCell,
                                                    excelElementId, currentParamName);

                                                failedParameters.Add(currentParamName);

                                                continue;
                                            }
                                        }

                                        IRange currentCellRange = usedRange[excelRowIndex, excelColumnIndex];
                                        // The cell is read as text, validated according to whether
                                        // the column is instance-level. All later comparisons and
                                        // writes use this value.
                                        string currentStringValue = SpreadsheetFunctions.GetCellValidatedAsString(currentCellRange, isInstanceParameter);

                                        if (!string.IsNullOrWhiteSpace(currentStringValue))
                                        {
                                            currentStringValue = currentStringValue.Replace(CellTextSearchToken, CellTextReplaceToken);
                                        }

                                        // The delete runs only in instance columns. The element
                                        // name is read first so the change record and the error
                                        // text can name it.
                                        if (isInstanceParameter && currentStringValue.ToUpperInvariant().Equals(DeleteElementCommand, StringComparison.InvariantCulture))
                                        {
                                            string deletedElementName = currentFamilyInstance.Name;

                                            try
                                            {
                                                ElementFunctions.DeleteElement(currentFamilyInstance, transaction);
                                                // After a delete, failedItem ends the row at the
                                                // next column, and the row is not marked as updated.
                                                failedItem = true;
                                                currentDeleteSuccessCount++;
                                                ChangeTableFunctions.LogChangedRecord(string.Format(@"Deleted Revit Element {0}.", deletedElementName), wb.Name, currentExcelCell, excelElementId);
                                            }
                                            catch (Exception ex)
                                            {
                                                ErrorTableFunctions.LogRevitError(string.Format(@"Failed to delete Revit Element {0}: {1}", deletedElementName, ex.Message), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                            }

                                            // Whether or not the delete succeeded, this cell is
                                            // finished.
                                            continue;
                                        }

                                        // A column whose header carries built-in parameter id
                                        // -1002052, in a row with a column-1 element, goes to type
                                        // matching. The cell text is matched against types of the
                                        // row's category, and if the match differs from the
                                        // column-1 element, the element's type is changed.
                                        if (destinationElement != null && columnParamHeaderIdAsBuiltInParam.HasValue && (int)columnParamHeaderIdAsBuiltInParam.Value == -1002052)
                                        {
                                            try
                                            {
                                                Element newTypeElement = ElementFunctions.FindMatchingElementForSchedule(currentStringValue, revitDoc, builtInCategoryValue, allFamilySymbolsInFileBackedByRevitCategory, allElementTypesInFileBackedByRevitCategory);

                                                // Nothing changes when no type matches, or when the
                                                // match is already the column-1 element.
                                                if (newTypeElement != null && newTypeElement.Id != destinationElement.Id)
                                                {
                                                    ElementFunctions.ChangeElementType(currentFamilyInstance, newTypeElement, transaction);
                                                    failedItem = true;
                                                    // Adds straight to the caller's total, while other
                                                    // successes go through currentSuccessCount. A type
                                                    // change alone leaves updatedItem false.
                                                    totalSuccess++;
                                                    ChangeTableFunctions.LogChangedRecord(
                                                        string.Format(@"Changed the Type of Element {0} from {1} to {2}.", currentFamilyInstance.Name, destinationElement.Name, newTypeElement.Name),
                                                        wb.Name, currentExcelCell, excelElementId);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                ErrorTableFunctions.LogRevitError(string.Format(@"Failed to change the Type of Element {0}: {1}", currentFamilyInstance.Name, ex.Message), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                            }

                                            // The type-change column never falls through to a
                                            // parameter write, whether the change succeeded or
                                            // not.
                                            continue;
                                        }

                                        // Natively handled names go through dedicated helpers
                                        // instead of a Parameter object. Whatever those helpers
                                        // do, the cell ends here.
                                        if (ParameterFunctions.ParameterExistsForCategory(currentFamilyInstance.Category, currentParamName))
                                        {
                                            try
                                            {
                                                bool nativeValueChanged = false;
                                                string previousNativeValue = string.Empty;

                                                // The type rename targets the column-1 element, and
                                                // only when its current name differs under a
                                                // culture-sensitive comparison. The old name is kept
                                                // as the previous value for the change record.
                                                if (destinationElement != null && currentParamName.Equals(TypeNameParameterName, StringComparison.InvariantCulture))
                                                {
                                                    previousNativeValue = destinationElement.Name;

                                                    if (!previousNativeValue.Equals(currentStringValue, StringComparison.CurrentCulture))
                                                    {
                                                        ParameterFunctions.RenameElement(revitDoc, transaction, destinationElement, currentStringValue, out nativeValueChanged);
                                                    }
                                                }

                                                // The row's category chooses which cast and which
                                                // helpers apply. Each branch reads the old value
                                                // from the element before the helper writes, so the
                                                // change record shows both the old and the new
                                                // value.
                                                if (builtInCategoryValue == BuiltInCategory.OST_Materials)
                                                {
                                                    Material material = currentFamilyInstance as Material;

                                                    if (currentParamName == MaterialNameParameterName)
                                                    {
                                                        previousNativeValue = material.Name;
                                                        MaterialFunctions.SetMaterialName(revitDoc, transaction, material, currentStringValue, out nativeValueChanged);
                                                    }
                                                    else if (currentParamName == MaterialRedParameterName)
                                                    {
                                                        // Colour channels are logged as invariant-culture
                                                        // numbers; for example, a red channel of 128 is
                                                        // recorded as "128".
                                                        previousNativeValue = material.Color.Red.ToString(CultureInfo.InvariantCulture);
                                                        MaterialFunctions.SetMaterialColorRed(revitDoc, transaction, material, currentStringValue, out nativeValueChanged);
                                                    }
                                                    else if (currentParamName == MaterialGreenParameterName)
                                                    {
                                                        previousNativeValue = material.Color.Green.ToString(CultureInfo.InvariantCulture);
                                                        MaterialFunctions.SetMaterialColorGreen(revitDoc, transaction, material, currentStringValue, out nativeValueChanged);
                                                    }
                                                    else if (currentParamName == MaterialBlueParameterName)
                                                    {
                                                        previousNativeValue = material.Color.Blue.ToString(CultureInfo.InvariantCulture);
                                                        MaterialFunctions.SetMaterialColorBlue(revitDoc, transaction, material, currentStringValue, out nativeValueChanged);
                                                    }
                                                }
                                                else if (builtInCategoryValue == BuiltInCategory.OST_TextNotes)
                                                {
                                                    TextNote textNote = currentFamilyInstance as TextNote;

                                                    if (currentParamName == TextNoteTextParameterName)
                                                    {
                                                        previousNativeValue = textNote.Text;
                                                        TextNoteFunctions.SetTextNoteText(revitDoc, transaction, textNote, currentStringValue, out nativeValueChanged);
                                                    }
                                                }

                                                // A change is logged and counted only when a helper
                                                // reports one, so a value equal to the current one
                                                // leaves updatedItem as it was.
                                                if (nativeValueChanged)
                                                {
                                                    ChangeTableFunctions.LogChangedRecord("Data Written to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId, currentParamName, previousNativeValue, currentStringValue);
                                                    updatedItem = true;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                ErrorTableFunctions.LogRevitError(string.Format(@"Failed to set Parameter {0}: {1}", currentParamName, ex.Message), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                            }

                                            continue;
                                        }

                                        // Generic path: the parameter is looked up on the row's
                                        // element or the column-1 element, by name, instance flag
                                        // and header built-in id. If the lookup throws, the cell
                                        // is logged and skipped.
                                        Autodesk.Revit.DB.Parameter targetParameter = null;

                                        try
                                        {
                                            targetParameter = ParameterFunctions.GetRevitParameterForString(
                                                currentFamilyInstance, 
                                                destinationElement, 
                                                currentParamName, 
                                                isInstanceParameter, 
                                                columnParamHeaderIdAsBuiltInParam);
                                        }
                                        catch (Exception ex)
                                        {
                                            ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, currentExcelCell, excelElementId, currentParamName);

                                            continue;
                                        }


                                        // When no parameter is found, locked cells are skipped
                                        // silently and unlocked ones are logged, so protected
                                        // columns produce no error records.
                                        if (targetParameter == null)
                                        {
                                            if (!currentCellRange.Locked)
                                            {
                                                ErrorTableFunctions.LogRevitError(string.Format(@"Failed to find existing parameter {0}. (42)", currentParamName), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                            }

                                            continue;
                                        }

                                        // A header without a built-in id learns it here. When the
                                        // found parameter's id is a known built-in one, it is
                                        // written into the column header, so later rows read it
                                        // back and pass it to the lookup.
                                        if (!columnParamHeaderIdAsBuiltInParam.HasValue)
                                        {
                                            // The parameter's integer id is cast to
                                            // BuiltInParameter, and INVALID is excluded before the
                                            // known-id check.
                                            BuiltInParameter currentParamIdAsBuildInParam = (BuiltInParameter)targetParameter.Id.IntegerValue;

                                            if (currentParamIdAsBuildInParam != BuiltInParameter.INVALID && ParameterFunctions.ParameterIsKnowedIdParameter(currentParamIdAsBuildInParam))
                                            {
                                                SpreadsheetFunctions.SetExcelColumnHeaderParameterId(
                                                    isInstanceParameter,
                                                    excelColumnIndex,
                                                    wb, 
                                                    currentParamIdAsBuildInParam);
                                            }
                                        }
                                        else if (currentFamilyInstance.Category.Id.IntegerValue == -2000279)
                                        {
                                            // For category -2000279, columns with built-in id
                                            // -1005176 or -1005199 take a view name instead of a
                                            // raw value. The cell text is matched
                                            // case-insensitively against the template views
                                            // collected above, and the parameter is set to that
                                            // view's id.
                                            if ((int)columnParamHeaderIdAsBuiltInParam.Value == -1005176
                                                || (int)columnParamHeaderIdAsBuiltInParam.Value == -1005199)
                                            {
                                                // The current value as display text, or empty when
                                                // there is none, so the comparisons below never see
                                                // null.
                                                string actualFamiltyTypeValue = targetParameter.AsValueString() ?? string.Empty;
                                                // A cell text of exactly "NULL" or "None", or one
                                                // equal to the current value in any casing, leaves
                                                // the parameter unchanged. For example, a cell "plan
                                                // a" with current value "PLAN A" writes nothing.
                                                // Either way, the column ends with continue.
                                                if (!currentCellRange.Text.Equals("NULL") &&
                                                     !currentCellRange.Text.Equals("None") &&
                                                    !actualFamiltyTypeValue.ToUpperInvariant().Equals(currentCellRange.Text.ToUpperInvariant()))
                                                {
                                                    bool foundSchedule = false;
                                                    foreach (View currentView in allViewsInTheFile)
                                                    {
                                                        if (currentView.Name.ToUpperInvariant().Equals(currentCellRange.Text.ToUpperInvariant()))
                                                        {
                                                            // The first view whose upper-cased name matches
                                                            // wins, and any later views with the same name are
                                                            // ignored.
                                                            targetParameter.Set(currentView.Id);
                                                            ChangeTableFunctions.LogChangedRecord("Data Written to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId, currentParamName, actualFamiltyTypeValue, currentCellRange.Text);
                                                            updatedItem = true;
                                                            foundSchedule = true;
                                                            break;
                                                        }
                                                    }
                                                    // When no view has that name, the cell is logged as
                                                    // an error and nothing is written.
                                                    if (!foundSchedule)
                                                    {
                                                        ErrorTableFunctions.LogRevitError(string.Format("Active Filr Schedule Name {0} not found in Schedule Name List for this Annotation Element: {1}", currentCellRange.Text, currentFamilyInstance.Name), selectedWbName, currentExcelCell, excelElementId,
                                                                currentParamName);
                                                    }
                                                }
                                                continue;
                                            }

                                        }

                                        bool didUpdRevitParam = false;

                                        // Returns the current value as text for comparison, and
                                        // its out flag decides below whether the write uses
                                        // SetValueString instead of the storage-type switch.
                                        string prevParamValAsString = ParameterFunctions.GetParameterAsString(
                                            targetParameter, 
                                            mappingInformationDs, 
                                            preserveParameterUnits, 
                                            out didUpdRevitParam);

                                        // Yes/No parameters accept English or French words in any
                                        // casing: TRUE or VRAI becomes "1", and FALSE or FAUX
                                        // becomes "0". Other text, such as "yes", passes through
                                        // unchanged and must then parse as an integer.
                                        bool ismultilocationStorageLevelData = false;

                                        if (targetParameter.Definition.ParameterType == ParameterType.YesNo)
                                        {
                                            ismultilocationStorageLevelData = true;
                                        }

                                        if (ismultilocationStorageLevelData)
                                        {
                                            if (currentStringValue.ToUpperInvariant().Equals("TRUE")
                                                || currentStringValue.ToUpperInvariant().Equals("VRAI"))
                                            {
                                                currentStringValue = "1";
                                            }

                                            if (currentStringValue.ToUpperInvariant().Equals("FALSE")
                                                || currentStringValue.ToUpperInvariant().Equals("FAUX"))
                                            {
                                                currentStringValue = "0";
                                            }
                                        }



                                        // Writes only when the cell text differs from the current
                                        // value under an ordinal, case-sensitive comparison made
                                        // before any unit text is added. For example, a Yes/No
                                        // cell "True" becomes "1" and is skipped when
                                        // GetParameterAsString also returned "1".
                                        if (!currentStringValue.Equals(prevParamValAsString))
                                        {

                                            // With units preserved, numeric storage gets the
                                            // column's unit text appended after a space; for
                                            // example, "12" with unit "mm" becomes "12 mm". That
                                            // form suits SetValueString, but the typed parses
                                            // below reject it.
                                            string unitStr = SpreadsheetFunctions.GetUnitTypeExcelValue(wb, excelColumnIndex);

                                            if (preserveParameterUnits && !string.IsNullOrWhiteSpace(unitStr))
                                            {
                                                switch (targetParameter.StorageType)
                                                {
                                                    case StorageType.Double:
                                                    case StorageType.Integer:
                                                        {
                                                            currentStringValue += string.Format(@" {0}", unitStr);
                                                        }
                                                        break;
                                                    default:
                                                        {

                                                        }
                                                        break;
                                                }
                                            }


                                            // A read-only parameter is logged and skipped for this
                                            // cell before any transaction is started.
                                            if (targetParameter.IsReadOnly)
                                            {
                                                ErrorTableFunctions.LogRevitError(@"Unable To Write Data To Revit DB.", selectedWbName, currentExcelCell, excelElementId, currentParamName);

                                                continue; // This loop thaks this is  a failed param.  We do not need the same error. 
                                            }

                                            // For a Materials row, the parameter with id -1002551
                                            // is written through the storage-type switch and never
                                            // through SetValueString, unless it is a system
                                            // parameter stored as Double.
                                            if (scheduleInstance.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Materials
                                                && targetParameter.Id.IntegerValue == -1002551)
                                            {
                                                didUpdRevitParam = false;   
                                            }

                                            // Retry pass only: a transaction is started just for
                                            // this write and committed after it. A cell that fails
                                            // parsing after this point continues without
                                            // committing, and the next write finds the transaction
                                            // already started and reuses it.
                                            if (fromRecursiveCall && !transaction.HasStarted())
                                            {
                                                transaction.Start("Imported Data from Excel");
                                            }

                                            // The display-string path is used when
                                            // GetParameterAsString asked for it, or for a system
                                            // parameter stored as Double. Otherwise the text is
                                            // parsed to match the parameter's storage type.
                                            if (didUpdRevitParam
                                                || (isSystemParameter && targetParameter.StorageType == StorageType.Double))
                                            {
                                                targetParameter.SetValueString(currentStringValue);
                                            }
                                            else
                                            {
                                                // int.MinValue means "no value yet". In the
                                                // ElementId case, it tells a matched type id apart
                                                // from text that still has to be parsed.
                                                int newValueAsInt = int.MinValue;

                                                switch (targetParameter.StorageType)
                                                {
                                                    case StorageType.Integer:
                                                        {
                                                            newValueAsInt = int.MinValue;
                                                            // Integer storage needs whole-number text: "3" is
                                                            // set as 3, while "3.5" or "3 mm" is logged and
                                                            // skipped.
                                                            if (int.TryParse(currentStringValue, out newValueAsInt))
                                                            {
                                                                targetParameter.Set(newValueAsInt);
                                                            }
                                                            else
                                                            {
                                                                ErrorTableFunctions.LogRevitError(string.Format(@"Value for Parameter {0} must be a intiger for this Category.", currentParamName), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                                                continue; // This loop this is a failed param.
                                                            }
                                                        }
                                                        break;

                                                    case StorageType.String:
                                                        {
                                                            targetParameter.Set(currentStringValue);
                                                        }
                                                        break;

                                                    // ElementId storage: a FamilyType parameter takes a
                                                    // type name, matched against types of the row's
                                                    // category, and no match skips the cell without an
                                                    // error. Other ElementId parameters need integer
                                                    // text; for example, "345" becomes ElementId 345.
                                                    case StorageType.ElementId:
                                                        {
                                                            newValueAsInt = int.MinValue;

                                                            bool couldbeaType = false;

                                                            if (targetParameter.Definition.ParameterType == ParameterType.FamilyType)
                                                            {
                                                                couldbeaType = true;
                                                            }

                                                            if (couldbeaType)
                                                            {
                                                                Element matchingFamilyType = ElementFunctions.FindMatchingElementForSchedule(currentStringValue, revitDoc, builtInCategoryValue, allFamilySymbolsInFileBackedByRevitCategory, allElementTypesInFileBackedByRevitCategory);
                                                                if (matchingFamilyType != null)
                                                                {
                                                                    newValueAsInt = matchingFamilyType.Id.IntegerValue;
                                                                }
                                                                else
                                                                {
                                                                    continue;
                                                                }

                                                            }

                                                            // A matched type id is used as it is. Otherwise the
                                                            // text is parsed, so a non-numeric value with no
                                                            // matched type is logged.
                                                            if (newValueAsInt != int.MinValue || int.TryParse(currentStringValue, out newValueAsInt))
                                                            {
                                                                ElementId newElementId = new ElementId(newValueAsInt);
                                                                targetParameter.Set(newElementId);
                                                            }
                                                            else
                                                            {
                                                                ErrorTableFunctions.LogRevitError(string.Format(@"Value for Parameter {0} must be a intiger for this Category.", currentParamName), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                                                continue; // This loop this is a failed param.
                                                            }
                                                        }
                                                        break;

                                                    case StorageType.Double:
                                                        {
                                                            double newValueDbl = double.MinValue;
                                                            // double.TryParse uses the current culture, so a
                                                            // decimal comma or point is read according to the
                                                            // machine's settings. Set takes the number in
                                                            // Revit's internal units, so this path converts
                                                            // nothing.
                                                            if (double.TryParse(currentStringValue, out newValueDbl))
                                                            {
                                                                targetParameter.Set(newValueDbl);
                                                            }
                                                            else
                                                            {
                                                                ErrorTableFunctions.LogRevitError(string.Format(@"Value for Parameter {0} must be a Dobule for this Category. (596)", currentParamName), selectedWbName, currentExcelCell, excelElementId, currentParamName);
                                                                continue; // This loop this is a failed param.
                                                            }
                                                        }
                                                        break;
                                                }
                                            }

                                            // Retry pass: each successful write is committed on
                                            // its own, so cells already written stay in the model
                                            // even if a later cell fails.
                                            if (fromRecursiveCall && transaction.HasStarted())
                                            {
                                                transaction.Commit();
                                            }

                                            // The change record holds the old text and the new
                                            // text as written, including any unit suffix.
                                            ChangeTableFunctions.LogChangedRecord("Writing to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId,
                                                    currentParamName, prevParamValAsString, currentStringValue);

                                            updatedItem = true;
                                        }
                                    }

                                    catch (Exception ex)
                                    {
                                        // Retry pass: a cell exception rolls back the transaction
                                        // started for this cell, or one left open by an earlier
                                        // cell, and the loop continues with the next column. The
                                        // error record here carries no cell address.
                                        if (fromRecursiveCall && transaction.HasStarted())
                                        {
                                            transaction.RollBack();
                                        }

                                        ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, null, null, null);

                                        continue;
                                    }
                                }

                                // The row counts once: as a success if any cell wrote, and as a
                                // failure otherwise, however many of its cells failed.
                                if (updatedItem)
                                {
                                    currentSuccessCount++;
                                }
                                else
                                {
                                    currentFailureCount++;
                                }

                                // The bar advances only for rows that reach this point, so rows
                                // skipped earlier by continue do not move it. DoEvents keeps the
                                // form responsive during the long loop.
                                if (pBar != null)
                                {
                                    pBar.IncrementValue(1);
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Row-level fallback: the row is logged without an address, is not
                                // counted, and does not advance the bar.
                                ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, null, null, null);
                            }
                        }

                        // The first pass commits the whole sheet at once. An exception from this
                        // Commit reaches the catch below and triggers the retry.
                        if (!fromRecursiveCall && transaction.HasStarted())
                        {
                            transaction.Commit();
                        }

                        // Totals change only here, after the loop, so a first pass that fails adds
                        // nothing before the retry adds its own counts.
                        totalSuccess += currentSuccessCount;
                        totalFailure += currentFailureCount;

                        totalCreated += currentCreateSuccessCount;
                        totalDeleted += currentDeleteSuccessCount;
                        totalSystemParameters += currentSystemParameterCount;

                        // Returning here keeps the category branch below from running for a
                        // schedule-mapped sheet.
                        return;
                    }
                    catch
                    {
                        // On a first-pass failure, the whole sheet is undone, the bar is reset,
                        // and the import reruns with per-cell transactions. On the retry pass, an
                        // exception that reaches here is dropped, so there is at most one retry.
                        if (!fromRecursiveCall)
                        {
                            if (transaction.HasStarted())
                            {
                                transaction.RollBack();
                            }

                            if (pBar != null)
                            {
                                pBar.Value = 0;
                            }

                            // Same worksheet, document and bar; the ref totals flow through, so
                            // the retry's counts reach the caller directly.
                            ImportFromExcel(wb, revitDoc, pBar, true, ref totalSuccess, ref totalFailure, ref totalCreated, ref totalDeleted, ref totalSystemParameters);
                        }

                        return;
                    }
                }

                // Category branch, reached only when the schedule check above was false; in that
                // case the earlier guard already required revitCategory to be non-null. The
                // category is fixed for the whole sheet, so the lookup lists are built once here
                // instead of once per row.
                Autodesk.Revit.DB.BuiltInCategory builtInCategoryFromSheet = (Autodesk.Revit.DB.BuiltInCategory)revitCategory.Id.IntegerValue;

                FilteredElementCollector categoryTypeCollector = new FilteredElementCollector(revitDoc);
                ElementCategoryFilter categoryFilter = new ElementCategoryFilter(builtInCategoryFromSheet);
                // Element types of the sheet's category, from which only Family objects are kept
                // in allCategorySymbols.
                List<Element> categorySymbols = categoryTypeCollector.WherePasses(categoryFilter).WhereElementIsElementType().ToElements().ToList();

                List<Family> allCategorySymbols = new List<Family>();
                foreach (Element symbol in categorySymbols)
                {
                    var famSymbol = symbol as Family;

                    if (famSymbol != null)
                    {
                        allCategorySymbols.Add(famSymbol);
                    }
                }

                // Every ElementType in the document, of any category, passed to type matching
                // together with the family list.
                List<ElementType> allElementTypesForThisDocument = new FilteredElementCollector(revitDoc).OfClass(typeof(ElementType)).ToElements().Cast<ElementType>().ToList();

                // View templates only, as in the schedule branch; these are the candidates for
                // view-name cells.
                List<View> lstAllViews = (from myInstance in (new FilteredElementCollector(revitDoc).OfClass(typeof(View)).WhereElementIsNotElementType()).ToElements().Cast<View>() where myInstance.IsTemplate select myInstance).ToList();

                // Decides once for the whole sheet whether rows may ask for new elements.
                bool categoryIsModelCategory = ElementFunctions.CanItemsOfThisCategoryBePlacedInAModel(revitCategory);

                // Fixed bounds for both loops: rows and columns outside UsedRange are never read.
                IRange excelUsedRange = wb.UsedRange;

                if (pBar != null)
                {
                    pBar.Maximum = excelUsedRange.RowCount;
                }

                // Mapping data for GetParameterAsString, built once per pass.
                DashboardDS mappingDashboardInformation = Common.GetDashboardDataManager().CreateAndPrePopulateDashboardDS(Common.GetDBTypeDef());

                bool alwaysPreserveParamUnits = SpreadsheetFunctions.PreserveParameterUnits(wb);

                // Same transaction pattern as the schedule branch: one transaction for the sheet
                // on the first pass, and none until a cell write on the retry.
                Transaction docTransaction = new Transaction(Common.GetActiveRevitDocument());

                if (!fromRecursiveCall && !docTransaction.HasStarted())
                {
                    docTransaction.Start("Imported Data from Excel");
                }

                try
                {
                    // Ignore HeaderRows
                    for (int excelRowIndex = 3; excelRowIndex < excelUsedRange.RowCount; excelRowIndex++)
                    {


                        // Row handling matches the schedule branch, except that the category and
                        // the native-parameter checks come from revitCategory for every row rather
                        // than from each row's element.
                        try
                        {
                            bool updatedItem = false;
                            bool failedItem = false;

                            // get the current row information
                            string excelElementIdStr = SpreadsheetFunctions.GetExcelCellStringValue(wb, excelRowIndex);
                            
                            // Column-0 address for row-level errors, using the 1-based row number.
                            string elementIdCell = string.Format(@"{0}{1}", SpreadsheetFunctions.GetExcelColumnName(0), (excelRowIndex + 1).ToString());

                            int? excelElementId = SpreadsheetFunctions.GetExcelCellIntValue(wb, excelRowIndex);
                            int? excelSelectedCategoryID = SpreadsheetFunctions.GetSelectedCategoryID(wb, excelRowIndex);
                            bool createNewElements = SpreadsheetFunctions.GetCreateNewElements(wb, excelRowIndex);
                            bool currentSheetIsMappedToSchedule = CategoryFunctions.SheetMappedToASchedule(wb);

                            // A row with no id, no creation request and no schedule tie is logged
                            // at its column-0 cell and skipped.
                            if (!excelElementId.HasValue && !createNewElements && !currentSheetIsMappedToSchedule)
                            {
                                ErrorTableFunctions.LogRevitError(@"No Element ID Specified.", selectedWbName, elementIdCell);

                                continue;
                            }

                            // Creation is refused for a sheet whose category cannot be placed in a
                            // model; every such row is logged.
                            if (createNewElements && !categoryIsModelCategory)
                            {
                                ErrorTableFunctions.LogRevitError(string.Format(@"Create New Elements selected for Non-Model Category ({0})", SpreadsheetFunctions.ACTIVE_SHEET_NAME, wb.Name), selectedWbName, elementIdCell);

                                continue;
                            }

                            // A missing column-1 id is only logged. The row continues with no
                            // column-1 element, which turns off the type-change and type-rename
                            // paths.
                            if (!excelSelectedCategoryID.HasValue && !createNewElements && !scheduleIsMapped)
                            {
                                string typeIdCell = string.Format(@"{0}{1}", SpreadsheetFunctions.GetExcelColumnName(1), (excelRowIndex + 1).ToString());

                                ErrorTableFunctions.LogRevitError(@"No Element ID Specified.", selectedWbName, typeIdCell, excelElementId);
                            }

                            Element currentFamilyInstance = null;

                            // Creation uses the sheet's category and the column-0 text. The sync
                            // data the helper returns becomes the change record.
                            if (createNewElements && categoryIsModelCategory && !scheduleIsMapped && !currentSheetIsMappedToSchedule)
                            {
                                string newElementSourceSyncData = string.Empty;

                                try
                                {
                                    int row = excelRowIndex + 1;

                                    currentFamilyInstance = ElementFunctions.CreateNewElementFromExcelInsert(
                                        revitCategory, 
                                        revitDoc,
                                        docTransaction, 
                                        excelElementIdStr, 
                                        row, 
                                        out newElementSourceSyncData);
                                }
                                catch (Exception ex)
                                {
                                    ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, elementIdCell);

                                    continue;
                                }

                                if (currentFamilyInstance != null)
                                {
                                    currentCreateSuccessCount++;

                                    ChangeTableFunctions.LogChangedRecord(newElementSourceSyncData, selectedWbName, elementIdCell, excelElementId);
                                }
                            }
                            else if (excelElementId.HasValue)
                            {
                                // Looks up an existing element by its parsed column-0 id.
                                currentFamilyInstance = Common.RetrieveElement(revitDoc, excelElementId.Value);
                            }

                            // The error shows the column-0 text as typed, not the parsed id, so a
                            // malformed id appears as it was entered.
                            if (currentFamilyInstance == null && !currentSheetIsMappedToSchedule)
                            {
                                ErrorTableFunctions.LogRevitError(string.Format(@"Unable to find Revit Element for ID: {0}", excelElementIdStr), selectedWbName, elementIdCell, excelElementId);

                                continue;
                            }

                            Element destinationElement = null;

                            // The column-1 element, used for the type rename, the type change and
                            // the parameter lookup.
                            if (excelSelectedCategoryID.HasValue)
                            {
                                destinationElement = Common.RetrieveElement(revitDoc, excelSelectedCategoryID.Value);
                            }

                            // Same per-cell sequence as above: delete, type change, native
                            // property, then generic parameter write. Each step ends the cell with
                            // continue once it applies.
                            for (int excelColumnIndex = 2; excelColumnIndex < excelUsedRange.ColumnCount; excelColumnIndex++)
                            {
                                try
                                {
                                    if (failedItem) break;

                                    string paramNameInSheet = SpreadsheetFunctions.GetExcelParameterValueFromID(wb, excelColumnIndex);

                                    // Read-only columns go ahead only for names handled natively
                                    // for the sheet's category.
                                    if (SpreadsheetFunctions.IsColumnReadOnly(wb, excelColumnIndex))
                                    {
                                        if (!ParameterFunctions.ParameterExistsForCategory(revitCategory, paramNameInSheet))
                                        {
                                            continue;
                                        }
                                    }

                                    string currentExcelCell = string.Format(@"{0}{1}",SpreadsheetFunctions.GetExcelColumnName(excelColumnIndex), 
                                        (excelRowIndex + 1).ToString());

                                    // Blank header: a value under it is logged, and an empty cell
                                    // is skipped silently.
                                    if (string.IsNullOrWhiteSpace(paramNameInSheet))
                                    {
                                        if ((object)excelUsedRange[excelRowIndex, excelColumnIndex].Value != null)
                                        {
                                            ErrorTableFunctions.LogRevitError(@"Parameter Name from Excel File is either empty or white space", selectedWbName, currentExcelCell, excelElementId);

                                        }
                                        continue;
                                    }

                                    // A name whose system setup failed in an earlier row is
                                    // skipped from then on.
                                    if (failedParameters.Contains(paramNameInSheet))
                                    {
                                        continue;
                                    }

                                    string blockName = SpreadsheetFunctions.GetExcelParameterBlockName(wb, excelColumnIndex);
                                    bool isInstanceParameter = ParameterFunctions.IsInstanceParamterForStringType(blockName);
                                    bool isSystemParameter = ParameterFunctions.IsSystemParamterForStringType(blockName);
                                    BuiltInParameter? excelColumnHeaderIdAsBuiltInParam = SpreadsheetFunctions.GetExcelColumnBuiltInParamId(wb, excelColumnIndex);

                                    // System parameter setup is keyed by name for the whole pass,
                                    // so a name repeated in another column is set up only once.
                                    if (isSystemParameter && !updatedParameters.Contains(paramNameInSheet))
                                    {
                                        try
                                        {
                                            ParameterFunctions.SetSystemParameterValue(
                                                paramNameInSheet,
                                                blockName,
                                                revitCategory,
                                                revitDoc, 
                                                docTransaction, 
                                                ref isInstanceParameter);

                                            currentSystemParameterCount++;

                                            string paramSetMsg = isInstanceParameter ? "Is Instance" : "Is Not Instance";

                                            string infoText = string.Format(@"Found Parameter [{0}] in Parameter Mapping Table as a System Parameter ({1}).", 
                                                   paramNameInSheet, paramSetMsg);
                                            
                                            // The setup record points at the header row of this
                                            // column.
                                            string infoRow = string.Format(@"{0}{1}", SpreadsheetFunctions.GetExcelColumnName(excelColumnIndex), 1);

                                            ChangeTableFunctions.LogChangedRecord(infoText, selectedWbName, infoRow, excelElementId, paramNameInSheet);

                                            SpreadsheetFunctions.SetParameterNameInWorkBook(
                                                                                    wb,
                                                                                    excelColumnIndex, 
                                                                                    isInstanceParameter);

                                            updatedParameters.Add(paramNameInSheet);

                                            // Schedule sync is optional, and its errors are
                                            // ignored.
                                            if (SpreadsheetFunctions.SyncWithScheduleParametersIsChecked(wb))
                                            {
                                                try
                                                {
                                                    int? scheduleCategoryId = CategoryFunctions.GetScheduleCategoryId(wb);

                                                    if (scheduleCategoryId.HasValue)
                                                    {
                                                        ScheduleFunctions.UpdateScheduleToIncornicateParameterDef(
                                                            scheduleCategoryId.Value,
                                                            paramNameInSheet,
                                                            revitDoc,
                                                            docTransaction);

                                                        ChangeTableFunctions.LogChangedRecord(
                                                            $@"Updated the {paramNameInSheet} on the Revit Schedule: {revitCategory.Name}", wb.Name, currentExcelCell, null, paramNameInSheet);
                                                    }
                                                }
                                                catch
                                                {
                                                    //Swollow exception this is this is an optional task.
                                                }

                                            }


                                        }
                                        catch (Exception ex)
                                        {
                                            ErrorTableFunctions.LogRevitError(
                                                string.Format(@"Parameter ({0}) Creation Failed:{1}", paramNameInSheet, ex.Message), selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);

                                            // Marks the name as failed so later rows skip this
                                            // column without another error.
                                            failedParameters.Add(paramNameInSheet);

                                            continue;
                                        }
                                    }

                                    IRange currentCellRange = excelUsedRange[excelRowIndex, excelColumnIndex];
                                    // The validated cell text that every later step compares and
                                    // writes.
                                    string currentStringValue = SpreadsheetFunctions.GetCellValidatedAsString(currentCellRange, isInstanceParameter);

                                    if (!string.IsNullOrWhiteSpace(currentStringValue))
                                    {
                                        currentStringValue = currentStringValue.Replace(CellTextSearchToken, CellTextReplaceToken);
                                    }

                                    // The delete command is honoured only in instance columns,
                                    // after the token replacement above.
                                    if (isInstanceParameter && currentStringValue.ToUpperInvariant().Equals(DeleteElementCommand, StringComparison.InvariantCulture))
                                    {
                                        string deletedElementName = currentFamilyInstance.Name;

                                        try
                                        {
                                            ElementFunctions.DeleteElement(currentFamilyInstance, docTransaction);
                                            failedItem = true;
                                            currentDeleteSuccessCount++;
                                            ChangeTableFunctions.LogChangedRecord(string.Format(@"Deleted Revit Element {0}.", deletedElementName), wb.Name, currentExcelCell, excelElementId);
                                        }
                                        catch (Exception ex)
                                        {
                                            ErrorTableFunctions.LogRevitError(string.Format(@"Failed to delete Revit Element {0}: {1}", deletedElementName, ex.Message), selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);
                                        }

                                        continue;
                                    }

                                    // Type change for header id -1002052 when a column-1 element
                                    // exists. Matching searches allCategorySymbols and
                                    // allElementTypesForThisDocument, built once for the sheet.
                                    if (destinationElement != null && excelColumnHeaderIdAsBuiltInParam.HasValue && (int)excelColumnHeaderIdAsBuiltInParam.Value == -1002052)
                                    {
                                        try
                                        {
                                            Element newTypeElement = ElementFunctions.FindMatchingElementForSchedule(
                                                currentStringValue, 
                                                revitDoc, 
                                                builtInCategoryFromSheet, 
                                                allCategorySymbols, 
                                                allElementTypesForThisDocument);

                                            if (newTypeElement != null && newTypeElement.Id != destinationElement.Id)
                                            {
                                                ElementFunctions.ChangeElementType(currentFamilyInstance, newTypeElement, docTransaction);
                                                failedItem = true;
                                                // Goes straight to the caller's total, outside the
                                                // per-pass success counter.
                                                totalSuccess++;
                                                ChangeTableFunctions.LogChangedRecord(
                                                    string.Format(@"Changed the Type of Element {0} from {1} to {2}.", currentFamilyInstance.Name, destinationElement.Name, newTypeElement.Name),
                                                    wb.Name, currentExcelCell, excelElementId);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ErrorTableFunctions.LogRevitError(string.Format(@"Failed to change the Type of Element {0}: {1}", currentFamilyInstance.Name, ex.Message), selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);
                                        }

                                        continue;
                                    }

                                    // Checked against the sheet's category rather than against the
                                    // element's own category.
                                    if (ParameterFunctions.ParameterExistsForCategory(revitCategory, paramNameInSheet))
                                    {
                                        try
                                        {
                                            bool nativeValueChanged = false;
                                            string previousNativeValue = string.Empty;

                                            // Renames the column-1 element only when its name
                                            // differs, keeping the old name for the change record.
                                            if (destinationElement != null && paramNameInSheet.Equals(TypeNameParameterName, StringComparison.InvariantCulture))
                                            {
                                                previousNativeValue = destinationElement.Name;

                                                if (!previousNativeValue.Equals(currentStringValue, StringComparison.CurrentCulture))
                                                {
                                                    ParameterFunctions.RenameElement(revitDoc, docTransaction, destinationElement, currentStringValue, out nativeValueChanged);
                                                }
                                            }

                                            // The sheet's category picks the cast, so every row of
                                            // a Materials sheet goes through the Material
                                            // handling.
                                            if (builtInCategoryFromSheet == BuiltInCategory.OST_Materials)
                                            {
                                                Material material = currentFamilyInstance as Material;

                                                if (paramNameInSheet == MaterialNameParameterName)
                                                {
                                                    previousNativeValue = material.Name;
                                                    MaterialFunctions.SetMaterialName(revitDoc, docTransaction, material, currentStringValue, out nativeValueChanged);
                                                }
                                                else if (paramNameInSheet == MaterialRedParameterName)
                                                {
                                                    previousNativeValue = material.Color.Red.ToString(CultureInfo.InvariantCulture);
                                                    MaterialFunctions.SetMaterialColorRed(revitDoc, docTransaction, material, currentStringValue, out nativeValueChanged);
                                                }
                                                else if (paramNameInSheet == MaterialGreenParameterName)
                                                {
                                                    previousNativeValue = material.Color.Green.ToString(CultureInfo.InvariantCulture);
                                                    MaterialFunctions.SetMaterialColorGreen(revitDoc, docTransaction, material, currentStringValue, out nativeValueChanged);
                                                }
                                                else if (paramNameInSheet == MaterialBlueParameterName)
                                                {
                                                    previousNativeValue = material.Color.Blue.ToString(CultureInfo.InvariantCulture);
                                                    MaterialFunctions.SetMaterialColorBlue(revitDoc, docTransaction, material, currentStringValue, out nativeValueChanged);
                                                }
                                            }
                                            else if (builtInCategoryFromSheet == BuiltInCategory.OST_TextNotes)
                                            {
                                                TextNote textNote = currentFamilyInstance as TextNote;

                                                if (paramNameInSheet == TextNoteTextParameterName)
                                                {
                                                    previousNativeValue = textNote.Text;
                                                    TextNoteFunctions.SetTextNoteText(revitDoc, docTransaction, textNote, currentStringValue, out nativeValueChanged);
                                                }
                                            }

                                            // Only a change reported by a helper marks the row as
                                            // updated.
                                            if (nativeValueChanged)
                                            {
                                                ChangeTableFunctions.LogChangedRecord("Data Written to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId,
                                                          paramNameInSheet, previousNativeValue, currentStringValue);
                                                updatedItem = true;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ErrorTableFunctions.LogRevitError(string.Format(@"Failed to set Parameter {0}: {1}", paramNameInSheet, ex.Message), selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);
                                        }

                                        continue;
                                    }

                                    Autodesk.Revit.DB.Parameter parameterInDesintationOrSource = null;

                                    try
                                    {
                                        // Generic lookup on the row's element or the column-1
                                        // element; if it throws, the cell is logged and skipped.
                                        parameterInDesintationOrSource = ParameterFunctions.GetRevitParameterForString(
                                            currentFamilyInstance, 
                                            destinationElement, 
                                            paramNameInSheet, 
                                            isInstanceParameter,
                                            excelColumnHeaderIdAsBuiltInParam);
                                    }
                                    catch (Exception ex)
                                    {
                                        ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);

                                        continue;
                                    }
                                                                        

                                    // Locked cells with no matching parameter are skipped without
                                    // an error record.
                                    if (parameterInDesintationOrSource == null)
                                    {
                                        if (!currentCellRange.Locked)
                                        {
                                            ErrorTableFunctions.LogRevitError(
                                                string.Format(@"Failed to find existing parameter {0}.", paramNameInSheet), selectedWbName, currentExcelCell, excelElementId, paramNameInSheet);
                                        }

                                        continue;
                                    }

                                    // Stores a known built-in id in the column header when the
                                    // header has none, so later rows pass it to the lookup.
                                    if (!excelColumnHeaderIdAsBuiltInParam.HasValue)
                                    {
                                        BuiltInParameter parameterInDestBipValue = (BuiltInParameter)parameterInDesintationOrSource.Id.IntegerValue;

                                        if (parameterInDestBipValue != BuiltInParameter.INVALID && ParameterFunctions.ParameterIsKnowedIdParameter(parameterInDestBipValue))
                                        {
                                            SpreadsheetFunctions.SetExcelColumnHeaderParameterId(
                                                isInstanceParameter,
                                                excelColumnIndex, 
                                                wb, 
                                                parameterInDestBipValue);
                                        }
                                    }
                                    else if (revitCategory.Id.IntegerValue == -2000279)
                                    {
                                        // For category -2000279, view-name columns are matched
                                        // against template views and set by view id; they never
                                        // reach the generic write.
                                        if ((int)excelColumnHeaderIdAsBuiltInParam.Value == -1005176 
                                            || (int)excelColumnHeaderIdAsBuiltInParam.Value == -1005199)
                                        {
                                            // An empty string stands in for a missing display
                                            // value, so the comparison below never sees null.
                                            string actualFamiltyTypeValue = parameterInDesintationOrSource.AsValueString() ??  string.Empty;

                                            if (!currentCellRange.Text.Equals("NULL") &&
                                                !currentCellRange.Text.Equals("None") &&
                                                !actualFamiltyTypeValue.ToUpperInvariant().Equals(currentCellRange.Text.ToUpperInvariant()))
                                            {
                                                bool foundSchedule = false;
                                                foreach (View currentView in lstAllViews)
                                                {
                                                    if (currentView.Name.ToUpperInvariant().Equals(currentCellRange.Text.ToUpperInvariant()))
                                                    {
                                                        parameterInDesintationOrSource.Set(currentView.Id);
                                                        ChangeTableFunctions.LogChangedRecord("Data Written to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId,
                                                                  paramNameInSheet, actualFamiltyTypeValue, currentCellRange.Text);
                                                        updatedItem = true;
                                                        foundSchedule = true;
                                                        break;
                                                    }
                                                }

                                                if (!foundSchedule)
                                                {
                                                    ErrorTableFunctions.LogRevitError(
                                                        string.Format("Active Filr Schedule Name {0} not found in Schedule Name List for this Annotation Element: {1}",
                                                        currentCellRange.Text, currentFamilyInstance.Name), selectedWbName, currentExcelCell, excelElementId,
                                                             paramNameInSheet);
                                                }
                                            }
                                            continue;
                                        }
                                    }

                                    bool didUpdRevitParam = false;

                                    // The current value as text, plus the flag that selects
                                    // SetValueString for the write.
                                    string prevParamValAsString = ParameterFunctions.GetParameterAsString(
                                        parameterInDesintationOrSource,
                                        mappingDashboardInformation, 
                                        alwaysPreserveParamUnits, 
                                        out didUpdRevitParam);

                                    bool ismultilocationStorageLevelData = false;
                                    // Yes/No parameters accept TRUE/VRAI and FALSE/FAUX in any
                                    // casing, converted to "1" and "0".
                                    if (parameterInDesintationOrSource.Definition.ParameterType == ParameterType.YesNo)
                                    {
                                        ismultilocationStorageLevelData = true;
                                    }

                                    if (ismultilocationStorageLevelData)
                                    {
                                        if (currentStringValue.ToUpperInvariant().Equals("TRUE")
                                            || currentStringValue.ToUpperInvariant().Equals("VRAI"))
                                        {
                                            currentStringValue = "1";
                                        }

                                        if (currentStringValue.ToUpperInvariant().Equals("FALSE")
                                            || currentStringValue.ToUpperInvariant().Equals("FAUX"))
                                        {
                                            currentStringValue = "0";
                                        }
                                    }

                                    // Nothing is written when the text already equals the current
                                    // value under ordinal comparison.
                                    if (!currentStringValue.Equals(prevParamValAsString))
                                    {
                                        // Here the Materials check runs before the unit text is
                                        // appended, unlike in the schedule branch. Both come
                                        // before the write decision, so the outcome is the same.
                                        if ( revitCategory.Id.IntegerValue == (int)BuiltInCategory.OST_Materials
                                            && (parameterInDesintationOrSource.Id.IntegerValue == -1002551))
                                        {
                                            didUpdRevitParam = false;   
                                        }

                                        // With units preserved, Double and Integer storage get the
                                        // unit text appended after a space; other storage types
                                        // are left unchanged.
                                        string unitTypeStr = SpreadsheetFunctions.GetUnitTypeExcelValue(wb, excelColumnIndex);

                                        if (alwaysPreserveParamUnits 
                                            && !string.IsNullOrWhiteSpace(unitTypeStr))
                                        {
                                            switch (parameterInDesintationOrSource.StorageType)
                                            {
                                                case StorageType.Double:
                                                case StorageType.Integer:
                                                {
                                                    currentStringValue += string.Format(@" {0}", unitTypeStr);
                                                }
                                                    break;

                                                default:  // No Changes.
                                                break;
                                            }
                                        }


                                        // Read-only parameters are logged and skipped before any
                                        // transaction is started.
                                        if (parameterInDesintationOrSource.IsReadOnly)
                                        {
                                            ErrorTableFunctions.LogRevitError(@"Unable To Write Data To Revit DB.", 
                                                selectedWbName, 
                                                currentExcelCell, 
                                                excelElementId, 
                                                paramNameInSheet);

                                            continue; 
                                        }

                                        // Retry pass: a transaction starts only if none is already
                                        // open from an earlier cell.
                                        if (fromRecursiveCall && !docTransaction.HasStarted())
                                        {
                                            docTransaction.Start("Imported Data from Excel");
                                        }

                                        // Uses SetValueString when GetParameterAsString asked for
                                        // it, or for a system parameter stored as Double;
                                        // otherwise the value is set according to its storage
                                        // type.
                                        if (didUpdRevitParam 
                                            || (isSystemParameter 
                                                && parameterInDesintationOrSource.StorageType == StorageType.Double))
                                        {
                                            parameterInDesintationOrSource.SetValueString(currentStringValue);
                                        }
                                        else
                                        {
                                            // int.MinValue means "not set yet", so the ElementId
                                            // case can tell a matched type from text still to be
                                            // parsed.
                                            int newValueAsInt = int.MinValue;

                                            switch (parameterInDesintationOrSource.StorageType)
                                            {
                                                case StorageType.Integer:
                                                {
                                                    newValueAsInt = int.MinValue;

                                                    // Integer storage needs whole-number text; anything
                                                    // else is logged and skipped.
                                                    if (int.TryParse(currentStringValue, out newValueAsInt))
                                                    {
                                                        parameterInDesintationOrSource.Set(newValueAsInt);
                                                    }
                                                    else
                                                    {
                                                        ErrorTableFunctions.LogRevitError(string.Format(
                                                            @"Value for Parameter {0} must be a intiger for this Category.", paramNameInSheet), 
                                                            selectedWbName, 
                                                            currentExcelCell, 
                                                            excelElementId, 
                                                            paramNameInSheet);

                                                        continue; // This loop thaks this is  a failed param.
                                                    }
                                                }
                                                    break;

                                                case StorageType.String:
                                                {
                                                    parameterInDesintationOrSource.Set(currentStringValue);
                                                }
                                                    break;

                                                // A FamilyType parameter is matched by type name,
                                                // and no match skips the cell silently. Other
                                                // ElementId parameters need integer text, which
                                                // becomes the ElementId.
                                                case StorageType.ElementId:
                                                {
                                                    newValueAsInt = int.MinValue;

                                                    bool couldbeaType = false;

                                                    if (parameterInDesintationOrSource.Definition.ParameterType == ParameterType.FamilyType)
                                                    {
                                                        couldbeaType = true;
                                                    }

                                                    if (couldbeaType)
                                                    {
                                                        Element matchingFamilyType = ElementFunctions.FindMatchingElementForSchedule(
                                                            currentStringValue, 
                                                            revitDoc, 
                                                            builtInCategoryFromSheet, 
                                                            allCategorySymbols, 
                                                            allElementTypesForThisDocument);

                                                        if (matchingFamilyType != null)
                                                        {
                                                            newValueAsInt = matchingFamilyType.Id.IntegerValue;
                                                        }
                                                        else
                                                        {
                                                            continue;

                                                        }

                                                    }

                                                    if (newValueAsInt != int.MinValue || int.TryParse(currentStringValue, out newValueAsInt))
                                                    {
                                                        ElementId newElementId = new ElementId(newValueAsInt);
                                                        parameterInDesintationOrSource.Set(newElementId);
                                                    }
                                                    else
                                                    {
                                                        ErrorTableFunctions.LogRevitError(string.Format(@"Value for Parameter {0} must be a intiger for this Category.", 
                                                            paramNameInSheet), selectedWbName, 
                                                            currentExcelCell, 
                                                            excelElementId, 
                                                            paramNameInSheet);

                                                        continue; // This loop thaks this is  a failed param.
                                                    }
                                                }
                                                    break;

                                                case StorageType.Double:
                                                {
                                                    double newValueDbl = double.MinValue;

                                                    // Parsed with the current culture and set in Revit's
                                                    // internal units, without conversion.
                                                    if (double.TryParse(currentStringValue, out newValueDbl))
                                                    {
                                                        parameterInDesintationOrSource.Set(newValueDbl);
                                                    }
                                                    else
                                                    {
                                                        ErrorTableFunctions.LogRevitError(string.Format(@"Value for Parameter {0} must be a Dobule for this Category.", paramNameInSheet), 
                                                            selectedWbName, currentExcelCell, 
                                                            excelElementId, 
                                                            paramNameInSheet);

                                                        continue; // This loop thaks this is  a failed param.
                                                    }
                                                }
                                                    break;
                                            }
                                        }

                                        // Retry pass: commits this cell's write on its own.
                                        if (fromRecursiveCall && docTransaction.HasStarted())
                                        {
                                            docTransaction.Commit();
                                        }

                                        // Records the old text and the new text as written.
                                        ChangeTableFunctions.LogChangedRecord("Writing to Revit DB. {9}", selectedWbName, currentExcelCell, excelElementId,
                                                paramNameInSheet, prevParamValAsString, currentStringValue);

                                        updatedItem = true;
                                    }
                                }

                                catch (Exception ex)
                                {
                                    // Retry pass: undoes the open per-cell transaction, then moves
                                    // on to the next column.
                                    if (fromRecursiveCall && docTransaction.HasStarted())
                                    {
                                        docTransaction.RollBack();
                                    }
                                    ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, null, null, null);

                                    continue;
                                }
                            }

                            // One count per row: a success if any cell wrote, a failure otherwise.
                            if (updatedItem)
                            {
                                currentSuccessCount++;
                            }
                            else
                            {
                                currentFailureCount++;
                            }

                            // Only rows that reach here advance the bar; DoEvents keeps the UI
                            // responsive.
                            if (pBar != null)
                            {
                                pBar.IncrementValue(1);
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Row errors outside the cell handlers are logged without an address
                            // and leave the row uncounted.
                            ErrorTableFunctions.LogRevitError(ex.Message, selectedWbName, null, null, null);
                        }
                    }

                    // The first pass commits the whole sheet here; a failing Commit sends control
                    // to the retry.
                    if (!fromRecursiveCall && docTransaction.HasStarted())
                    {
                        docTransaction.Commit();
                    }

                    // Totals are added only after a completed loop. This branch has no return, so
                    // control falls through to the finally.
                    totalSuccess += currentSuccessCount;
                    totalFailure += currentFailureCount;

                    totalCreated += currentCreateSuccessCount;
                    totalDeleted += currentDeleteSuccessCount;
                    totalSystemParameters += currentSystemParameterCount;
                }
                catch
                {
                    // The first pass rolls back everything and retries once; on the retry pass, an
                    // exception that reaches here is dropped.
                    if (!fromRecursiveCall)
                    {
                        if (docTransaction.HasStarted())
                        {
                            docTransaction.RollBack();
                        }
                        
                        if (pBar != null)
                        {
                            pBar.Value = 0;
                        }

                        // The rerun repeats the mapping checks and takes this same branch, now
                        // with a transaction per written cell.
                        ImportFromExcel(wb, revitDoc, pBar, true, ref totalSuccess, ref totalFailure, ref totalCreated, ref totalDeleted, ref totalSystemParameters);
                    }
                }
            }
            finally
            {
                // Runs on every exit after GetLock, including the early returns and the end of a
                // retry, releasing this pass's lock on the workbook set.
                wb.WorkbookSet.ReleaseLock();
            }
        }
    }
}
