/*
 * Builds and reads SpreadsheetGear worksheets that mirror Revit schedule categories and their
 * settings. Each entry point that touches a workbook first takes the workbook set lock and
 * releases it in a finally block, so the lock is given back whether the work succeeds or throws.
 * RenderSchedule clears one category's sheet, writes its category info and then hands it to one of
 * four renderers before protecting it. PasteCalcuatedFormulasToWorkbook writes calculated formulas
 * under matching headers. The settings-sheet editors append rows or columns while protection is
 * lifted, and the remaining helpers test marker text or read per-row cells, parsing integers where
 * the text allows.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.SpreadsheetLink.Properties;
using TELBEZO.Revit.DashboardData;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SpreadsheetFunctions
    {
        /// <summary>
        /// Rebuilds the worksheet for one category from scratch while holding the workbook set
        /// lock. Errors after the argument checks are passed to Common.HandleError and are not
        /// rethrown, so the caller gets back whatever sheet reference was found: null if the lookup
        /// failed, or a partly rendered sheet if a renderer threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IWorksheet RenderSchedule(IWorkbook workbook, CategoryItem category, Document doc, List<ParameterItem> paramsList, UserSettings2DS userSettings)
        {
            // paramsList is not checked here and goes on to the renderers as given.
            if (workbook == null) { throw new ArgumentNullException(EncryptedStrings.Get(11180)); }
            if (category == null) { throw new ArgumentNullException(EncryptedStrings.Get(340)); }
            if (doc == null) { throw new ArgumentNullException(EncryptedStrings.Get(232)); }
            if (userSettings == null) { throw new ArgumentNullException(EncryptedStrings.Get(11200)); }
            IWorksheet schedule = null;
            // The lock covers the whole clear, render and protect sequence, so the sheet is not
            // changed part-way by other work on the same workbook set.
            workbook.WorkbookSet.GetLock();
            try
            {
                schedule = GetSheetForCategoryItemOrNull(category, workbook);
                // This throw is caught by the handler below, so a category without a sheet ends in
                // HandleError and a null return, not in an exception for the caller.
                if (schedule == null) { throw new Exception(string.Format((EncryptedStrings.Get(11234)), category.Name)); }
                // Check for accessible UI-level objects
                bool wasUiEventArgsSet = true;
                CheckForUiObjectsAndSet(schedule, out wasUiEventArgsSet);
                // Clear existing contents
                schedule.UsedRange.Clear();
                // Unlocked until instructed otherwise
                schedule.Cells.Locked = false;
                // Every cell is unlocked first, so protecting the sheet later only guards the
                // cells that the renderers lock themselves.
                ApplyDefaultFormatting(schedule);
                // Export Category info to Excel
                WriteCategoryInfoToSheet(schedule, category);
                UserSettings2DS.CategoryRow categorySettings = CategoryTableFuntions.GetCategoryRow(category, userSettings);
                DashboardDS diDataForCoord = null;
                // Dashboard data is fetched for every category except coordination review
                // schedules, so diDataForCoord stays null only for those.
                if (!category.GetIsCoordinationReviewSchedule())
                {
                    diDataForCoord = ProjectDataFunctions.GetDashboardData(category);
                }
                // The key-schedule setting is tested first and wins over the category kind. A
                // coordination review category whose settings mark it as a key schedule therefore
                // goes to RenderKeySchedule with null dashboard data.
                if (categorySettings.IsKeySchedule)
                {
                    RenderKeySchedule(categorySettings, paramsList, diDataForCoord, schedule);
                }
                else if (category.GetIsQuantitySchedule())
                {
                    RenderQuantitySchedule(categorySettings, paramsList, diDataForCoord, doc, schedule);
                }
                else if (category.GetIsCoordinationReviewSchedule())
                {
                    RenderCoordinationReviewSchedule(categorySettings, paramsList, doc, schedule, userSettings);
                }
                else
                {
                    RenderStandardSchedule(categorySettings, paramsList, diDataForCoord, doc, schedule);
                }
                // Columns are fitted after rendering, so the widths match the final content, and
                // the sheet is protected only once all writes are done.
                schedule.UsedRange.Columns.AutoFit();
                SetProtected(schedule, true);

                DoUiWorkbookRefreshesForSelectNewWorksheet(workbook);
            }
            catch (Exception e)
            {
                // The failure is reported with the category name and is not rethrown.
                string exceptionMessage = string.Format((EncryptedStrings.Get(11322)), category.Name);
                Common.HandleError(e, exceptionMessage, null);
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
            return schedule;
        }
        /// <summary>
        /// Writes each calculated parameter's formula into its category sheet under the header
        /// column that matches the parameter. Parameters with no matching header are returned
        /// through the out dictionary, keyed by parameter row with the owning category row as
        /// value. There is no catch here, so exceptions reach the caller after the lock is
        /// released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PasteCalcuatedFormulasToWorkbook(IWorkbook workbook, UserSettings2DS userSettings2DS, out Dictionary<UserSettings2DS.ParameterRow, UserSettings2DS.CategoryRow> calculatedFormulaWithoutCorrespondingColumnHeader)
        {
            if (workbook == null) { throw new ArgumentNullException(EncryptedStrings.Get(11180)); }
            if (userSettings2DS == null) { throw new ArgumentNullException(EncryptedStrings.Get(8522)); }
            // The dictionary is created before the lock is taken, so even when the method throws
            // the out value has already been assigned a non-null, possibly partly filled,
            // dictionary.
            calculatedFormulaWithoutCorrespondingColumnHeader = new Dictionary<UserSettings2DS.ParameterRow, UserSettings2DS.CategoryRow>();
            workbook.WorkbookSet.GetLock();
            try
            {
                foreach (UserSettings2DS.CategoryRow catSetRow in userSettings2DS.Category)
                {
                    IWorksheet worksheet = GetSheetForCategorySetting(catSetRow, workbook, true);
                    if (worksheet != null)
                    {
                        List<IRange> releventCalcFormulaCells = new List<IRange>();
                        foreach (UserSettings2DS.ParameterRow row in catSetRow.GetParameterRows())
                        {
                            // Only rows flagged as calculated with a non-null, non-blank formula
                            // are written. IsFormulaNull is checked first so that the Formula
                            // property is not read on a null value.
                            if (row.IsCalculated && !row.IsFormulaNull() && !string.IsNullOrWhiteSpace(row.Formula))
                            {
                                int? equivalentXcoord = GetHeaderColumnForParameter(worksheet, row);
                                if (equivalentXcoord.HasValue)
                                {
                                    // The formula always goes into the cell at row index 3 of the
                                    // matched column, and that cell is unlocked so it stays
                                    // editable once the sheet is protected.
                                    IRange tmpRangeCalcFormula = worksheet.Range[3, equivalentXcoord.Value];
                                    tmpRangeCalcFormula.Formula = row.Formula;
                                    tmpRangeCalcFormula.Locked = false;
                                    // Each range is recorded only once, so the highlight pass
                                    // below runs once per distinct range.
                                    if (!releventCalcFormulaCells.Contains(tmpRangeCalcFormula))
                                    { releventCalcFormulaCells.Add(tmpRangeCalcFormula); }
                                }
                                else if (!calculatedFormulaWithoutCorrespondingColumnHeader.ContainsKey(row))
                                {
                                    // If the same parameter row is met again without a header, the
                                    // first category recorded for it is kept.
                                    calculatedFormulaWithoutCorrespondingColumnHeader.Add(row, catSetRow);
                                }
                            }
                        }
                        // Highlighting runs after all formulas for the sheet have been written.
                        foreach (IRange tmpCalcRange in releventCalcFormulaCells)
                        {
                            HighlightCellRange(tmpCalcRange);
                        }
                    }
                }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Moves the sheet of the "to" item before or after the sheet of the "from" item, chosen by
        /// moveToBefore. The list view items are mapped to category items, and those to sheets,
        /// before the lock is taken, and only the move itself runs under the lock. If either sheet
        /// cannot be found, the method throws without moving anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeWorksheetTabOrder(IWorkbook workbook, ListViewItem to, ListViewItem from, bool moveToBefore)
        {
            if (workbook == null) { throw new ArgumentNullException(EncryptedStrings.Get(11180)); }
            if (to == null) { throw new ArgumentNullException(EncryptedStrings.Get(11400)); }
            if (from == null) { throw new ArgumentNullException(EncryptedStrings.Get(11472)); }
            CategoryItem catTo = CategoryItemFunctions.GetCategoryItem(to);
            CategoryItem catFrom = CategoryItemFunctions.GetCategoryItem(from);
            IWorksheet ws1 = GetSheetForCategorySetting(catTo, workbook);
            IWorksheet ws2 = GetSheetForCategorySetting(catFrom, workbook);
            if (ws1 != null && ws2 != null)
            {
                workbook.WorkbookSet.GetLock();
                try
                {
                    if (moveToBefore) { ws1.MoveBefore(ws2); }
                    else { ws1.MoveAfter(ws2); }
                }
                finally { workbook.WorkbookSet.ReleaseLock(); }
            }
            else
            {
                throw new Exception(string.Format((EncryptedStrings.Get(11542)), catTo.Name)); // Means schedule doesn't exist in Excel workbook and so can't be moved
            }
        }
        /// <summary>
        /// Selects the category's sheet if it exists and does nothing otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RenderWorksheetForSelectCategory(CategoryItem cat, IWorkbook workbook)
        {
            if (cat == null) { throw new ArgumentNullException(EncryptedStrings.Get(340)); }
            if (workbook == null) { throw new ArgumentNullException(EncryptedStrings.Get(11180)); }
            workbook.WorkbookSet.GetLock();
            try
            {
                IWorksheet ws = GetSheetForCategorySetting(cat, workbook);
                if (ws != null) { ws.Select(); }
            }
            finally
            {
                workbook.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Returns true when the text of the cell at index [1, 1] contains a marker string from
        /// EncryptedStrings.Get. The two methods below work the same way with different markers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDirectlyPointedToScheduleSettingsSheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            bool isDirectlyPointed = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                if (worksheet.Cells[1, 1].Text.Contains(EncryptedStrings.Get(3394)))
                {
                    isDirectlyPointed = true;
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
            return isDirectlyPointed;
        }
        /// <summary>
        /// Same test as IsDirectlyPointedToScheduleSettingsSheet, with a different marker string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DoIDirectlyPointedToScheduleSettingsSheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            bool isDirectlyPointed = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                if (worksheet.Cells[1, 1].Text.Contains(EncryptedStrings.Get(11596)))
                {
                    isDirectlyPointed = true;
                }
            }
            finally
            {
                worksheet.Workbook.WorkbookSet.ReleaseLock();
            }
            return isDirectlyPointed;
        }
        /// <summary>
        /// Same cell test again, with its own marker string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDirectlyPointedToInUseSheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            bool isDirectlyPointed = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                if (worksheet.Cells[1, 1].Text.Contains(EncryptedStrings.Get(11604)))
                {
                    isDirectlyPointed = true;
                }
            }
            finally
            {
                worksheet.Workbook.WorkbookSet.ReleaseLock();
            }
            return isDirectlyPointed;
        }
        /// <summary>
        /// Appends rowCount identical reference rows in column 0 of a settings sheet, starting at
        /// the first row after the used range. The text of every row is built from a base string
        /// plus one fragment for each filter that is present. Protection is lifted while writing
        /// and restored in the finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HighlightIncludeRowsInScheduleSettingsSheet(IWorksheet worksheet, int rowCount, Phase revitPhase, Level revitLevel, FamilySymbol famSymbol, string searchStr, bool additionalParams)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            // A count of zero or less returns before the lock is taken, so nothing is written or
            // selected.
            if (rowCount <= 0)
            { return; }
            worksheet.WorkbookSet.GetLock();
            // The flag starts as true. If CheckForUiObjectsAndSet throws before assigning its out
            // value, the finally block still calls SetProtected with true.
            bool wasUiEventArgsSet = true;
            try
            {
                CheckForUiObjectsAndSet(worksheet, out wasUiEventArgsSet);
                // The used row count serves as the next free row index. For example, used rows 0
                // to 4 give a count of 5, so writing starts at row 5. This relies on the used
                // range starting at row 0.
                int rowCntr = worksheet.UsedRange.RowCount;
                string columnHeader = EncryptedStrings.Get(11612);

                // Fragments are appended in a fixed order (family symbol, phase, level, search
                // text, additional-parameters flag), each only when its argument is present, so
                // the same filters always give the same cell text.
                if (famSymbol != null)
                {
                    columnHeader += string.Format(EncryptedStrings.Get(11626), famSymbol.Id.IntegerValue);
                }
                if (revitPhase != null)
                {
                    columnHeader += string.Format(EncryptedStrings.Get(11626), revitPhase.Id.IntegerValue);
                }
                if (revitLevel != null)
                {
                    columnHeader += string.Format(EncryptedStrings.Get(11642), revitLevel.Id.IntegerValue);
                }
                if (!string.IsNullOrWhiteSpace(searchStr))
                {
                    columnHeader += string.Format(EncryptedStrings.Get(11658), searchStr);
                }
                if (additionalParams)
                {
                    columnHeader += EncryptedStrings.Get(11672);
                }

                IRange selectCellRow = null;
                for (int i = 0; i < rowCount; i++)
                {
                    // Only the cell returned by the last call is kept, and it becomes the
                    // selection after the loop.
                    selectCellRow = SetCellValue(worksheet, rowCntr, 0, columnHeader, true, CellType.Reference, false);
                    rowCntr++;
                }

                if (selectCellRow != null)
                { selectCellRow.Select(); }
                worksheet.UsedRange.Columns.AutoFit();
            }
            finally
            {
                // The protection state reported by CheckForUiObjectsAndSet is restored before the
                // lock is released.
                SetProtected(worksheet, wasUiEventArgsSet);
                worksheet.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Adds a settings-sheet column whose row-1 text uses the "equals" form with the parameter
        /// group. ParameterType.Invalid is passed because that form never reads the type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumnOfInstanceEqualsParamGroupInScheduleSettingsSheet(IWorksheet worksheet, string paramName, bool isInstance, BuiltInParameterGroup revitParamGroup)
        {
            AddColumnInScheduleSettingsSheet(worksheet, paramName, isInstance, true, ParameterType.Invalid, revitParamGroup);
        }
        // Parameter Type equals add instead of Instance equals
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddColumnInScheduleSettingsSheet(IWorksheet worksheet, string paramName, bool isInstance, ParameterType revitParamType, BuiltInParameterGroup revitParamGroup)
        {
            // Adds a settings-sheet column whose row-1 text includes the parameter type. The
            // private overload throws if the type is Invalid.
            AddColumnInScheduleSettingsSheet(worksheet, paramName, isInstance, false, revitParamType, revitParamGroup);
        }
        /// <summary>
        /// Appends one column after the used range. Row 0 gets the parameter name as a header, and
        /// row 1 gets a formatted descriptor marked as an instance or type cell. Type columns also
        /// get data validation. The header cell is selected and the columns are refitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddColumnInScheduleSettingsSheet(IWorksheet worksheet, string paramName, bool isInstance, bool usesEqualsCondition, ParameterType revitParamType, BuiltInParameterGroup revitParamGroup)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (string.IsNullOrWhiteSpace(paramName))
            { throw new ArgumentNullException(paramName); }
            // Every column form needs a valid parameter group, so this check runs before the lock
            // is taken.
            if (revitParamGroup == BuiltInParameterGroup.INVALID)
            { throw new InvalidEnumArgumentException(EncryptedStrings.Get(11680)); }
            worksheet.Workbook.WorkbookSet.GetLock();
            bool wasUiEventArgsSet = true;
            try
            {
                CheckForUiObjectsAndSet(worksheet, out wasUiEventArgsSet);
                // The used column count serves as the next free column. For example, used columns
                // A to E give 5, so the new column is index 5 (F).
                int colCntr = worksheet.UsedRange.ColumnCount;

                // Populate name header, instance/type, and BuiltInParameterGroupType Dependency
                IRange selectCellCol = SetCellValue(worksheet, 0, colCntr, paramName, false, CellType.Header, false);

                string paramInstOrTypeString = string.Empty;
                CellType cellTypeToAdd = CellType.Invalid;
                // The isInstance flag selects both the instance or type text placed in the
                // descriptor and the cell type used to mark the row-1 cell.
                if (isInstance)
                {
                    paramInstOrTypeString = EncryptedStrings.Get(11726);
                    cellTypeToAdd = CellType.Instance;
                }
                else
                {
                    paramInstOrTypeString = EncryptedStrings.Get(11750);
                    cellTypeToAdd = CellType.Type;
                }
                string dataAlonsideHeader = string.Empty;
                if (usesEqualsCondition)
                {
                    // The equals form formats four parts: a base string, the instance or type
                    // text, the group as an integer, and a trailing string.
                    dataAlonsideHeader = string.Format(EncryptedStrings.Get(11766), new object[]{ EncryptedStrings.Get(11612), paramInstOrTypeString, (int)revitParamGroup, EncryptedStrings.Get(11804)});
                }
                else
                {
                    // This throw happens inside the try block after the row-0 header has been
                    // written. The finally block still restores protection and releases the lock.
                    if (revitParamType == ParameterType.Invalid)
                    { throw new InvalidEnumArgumentException(EncryptedStrings.Get(11810)); }
                    dataAlonsideHeader = string.Format(EncryptedStrings.Get(11840), new object[] { EncryptedStrings.Get(11612), paramInstOrTypeString, (int)revitParamType, (int)revitParamGroup }) ;
                }
                SetCellValue(worksheet, 1, colCntr, dataAlonsideHeader, true, cellTypeToAdd, false);
                // Only type columns get the data validation.
                if (!isInstance)
                { PopulateTypeDataValidationForColumn(worksheet, colCntr); }

                selectCellCol.Select();
                worksheet.UsedRange.Columns.AutoFit();
            }
            finally
            {
                SetProtected(worksheet, wasUiEventArgsSet);
                worksheet.Workbook.WorkbookSet.ReleaseLock();
            }
        }
        /// <summary>
        /// Converts a zero-based column index to column letters using Resources.AlphabetArray. Only
        /// one extra leading letter is ever added. With a 26-entry array, index 27 gives entry
        /// 27/26−1 = 0 followed by entry 27%26 = 1, that is the first and second letters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetExcelCharForColumnAtXCoord(int xCoord)
        {
            string str = string.Empty;
            // Determine if multi-letter column is needed (Ex. AA)
            if (xCoord >= Resources.AlphabetArray.Length)
            {
                str += Resources.AlphabetArray[(xCoord / Resources.AlphabetArray.Length) - 1];
            }
            // Append single letter column char to front of double letter column char if needed      
            str += Resources.AlphabetArray[xCoord % Resources.AlphabetArray.Length];
            return str;
        }
        /// <summary>
        /// Returns true only when the first two cells of the used range exactly equal two strings
        /// from EncryptedStrings.Get and GetStandardParameterName returns non-blank text. The
        /// &amp;&amp; operators short-circuit, so the name lookup runs only after both cells match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDirectlyPointedToStdPrmtrSheet(IWorksheet worksheet)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            bool isDirectlyPointed = false;
            worksheet.WorkbookSet.GetLock();
            try
            {
                IRange usedRange = worksheet.UsedRange;
                // usedRange[0, 0] is the top-left cell of the used range, not necessarily the
                // sheet's first cell.
                if (usedRange[0, 0].Text.Equals(EncryptedStrings.Get(11938)) && usedRange[0, 1].Text.Equals(EncryptedStrings.Get(11962)) && !string.IsNullOrWhiteSpace(GetStandardParameterName(worksheet)))
                {
                    isDirectlyPointed = true;
                }
            }
            finally
            {
                worksheet.WorkbookSet.ReleaseLock();
            }
            return isDirectlyPointed;
        }
        /// <summary>
        /// Returns the text in column 0 of the row xCoord. Only negative values are rejected; large
        /// values are passed straight to Cells.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsSheetParamNameForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            return worksheet.Cells[xCoord, 0].Text;
        }
        /// <summary>
        /// Parses the column-0 text of the row as an integer. It returns null for blank or
        /// non-numeric text: "123" gives 123, "Width" gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int? GetSettingsSheetParamPrmntIdForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            int? retVal = null;
            int tmpOut = int.MinValue;
            string str = GetSettingsSheetParamNameForRow(worksheet, xCoord);
            if (!string.IsNullOrWhiteSpace(str) && int.TryParse(str, out tmpOut))
            {
                retVal = tmpOut;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the part of the column-1 text after the first colon. With no colon, IndexOf
        /// gives −1, so the +1 yields 0 and the whole text comes back. For example, "abc:42" gives
        /// "42".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsSheetCategorySharedParamNameForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            string tmpStr = worksheet.Cells[xCoord, 1].Text;
            if (!string.IsNullOrWhiteSpace(tmpStr))
            {
                int colonIndex = tmpStr.IndexOf(':') + 1;
                tmpStr = tmpStr.Substring(colonIndex);
            }
            return tmpStr;
        }
        /// <summary>
        /// Parses the text after the colon as an integer, so "abc:42" gives 42 and "abc:x" gives
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int? GetSettingsSheetCategorySharedParamIdForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            int? retVal = null;
            int tmpOut = int.MinValue;
            string str = GetSettingsSheetCategorySharedParamNameForRow(worksheet, xCoord);
            if (!string.IsNullOrWhiteSpace(str) && int.TryParse(str, out tmpOut))
            {
                retVal = tmpOut;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the part of the column-1 text before the first colon, or the whole text when
        /// there is no colon. For example, "abc:42" gives "abc".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsSheetCategorySharedGuidNameForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            string tmpStr = worksheet.Cells[xCoord, 1].Text;
            if (!string.IsNullOrWhiteSpace(tmpStr))
            {
                int colonIndex = tmpStr.IndexOf(':');
                if (colonIndex >= 0)
                { tmpStr = tmpStr.Substring(0, colonIndex); }
            }
            return tmpStr;
        }
        /// <summary>
        /// Parses the text before the colon as an integer, so "7:abc" gives 7 and "abc:42" gives
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int? GetSettingsSheetCategorySharedPrmntIdForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            int? retVal = null;
            int tmpOut = int.MinValue;
            string str = GetSettingsSheetCategorySharedGuidNameForRow(worksheet, xCoord);
            if (!string.IsNullOrWhiteSpace(str) && int.TryParse(str, out tmpOut))
            {
                retVal = tmpOut;
            }
            return retVal;
        }
        /// <summary>
        /// Returns the column-1 text with every occurrence of a string from EncryptedStrings.Get
        /// removed. The result is returned as a string and is not parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetSettingsSheetStdParamPrmntIdForRow(IWorksheet worksheet, int xCoord)
        {
            if (worksheet == null)
            { throw new ArgumentNullException(EncryptedStrings.Get(266)); }
            if (xCoord < 0)
            { throw new Exception(EncryptedStrings.Get(11994)); }
            return worksheet.Cells[xCoord, 1].Text.Replace(EncryptedStrings.Get(12076), "");
        }
    }
}
