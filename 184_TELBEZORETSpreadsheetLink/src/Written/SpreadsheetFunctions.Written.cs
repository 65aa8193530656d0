// SpreadsheetFunctions' members under the other names the pieces call them by: a sheet's protection is lifted and put
// back (ToggleOff/ToggleOn, Unlock/Lock/Relock) by Unprotect and Protect, and a column's letters are
// GetExcelCharForColumnAtXCoord's.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using SpreadsheetGear;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        // A category's sheet, its removal, the column sort and the overwrite question under the names the pieces give them.
        internal static IWorksheet FindProjectWorksheet(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        internal static IWorksheet GetSheetForCategorySetting(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        internal static IWorksheet GetSheetForCategorySetting(UserSettings2DS.CategoryRow category, IWorkbook workbook, bool isCaseSensitive) => GetWorksheetForCategoryItem(category, workbook, isCaseSensitive);

        internal static void ToggleOffEventTracking(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);

        internal static void DisableEvents(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);
        internal static void EnableEvents(IWorksheet worksheet, bool wasProtected) => Protect(worksheet, wasProtected);
        internal static int? GetColumnIndexFromParameter(IWorksheet worksheet, ParameterItem parameter) => GetColumnIndexForParameter(worksheet, parameter);
        internal static Autodesk.Revit.DB.BuiltInParameter? GetBuiltInParameterFromColumn(IWorksheet worksheet, int column) => GetBuiltInParameter(worksheet, column);
        internal static void SetProtected(IWorksheet worksheet, bool isProtected) => Protect(worksheet, isProtected);

        internal static void ToggleOnEventTracking(IWorksheet worksheet, bool wasProtected) => Protect(worksheet, wasProtected);

        internal static void UnlockSheet(IWorksheet worksheet) => Unprotect(worksheet, out _);

        internal static void LockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static void RelockSheet(IWorksheet worksheet) => Protect(worksheet, true);

        internal static string GetExcelColumnName(int columnIndex) => GetExcelCharForColumnAtXCoord(columnIndex);

        // A column's header (row 0) holds its parameter's name; row 1 says instance ("YES") or reference ("IS-REFERENCE").
        internal static string GetParameterNameFromWorksheet(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static string GetQueryTextFromColumn(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static bool GetParameterTypeFromWorksheet(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static bool IsInstanceParameterColumn(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static bool IsCategoryColumn(IWorksheet worksheet, int column) => IsReferenceRow(worksheet, column);
        internal static bool IsColumnInstanceParameter(IWorksheet worksheet, int column) => IsInstanceRow(worksheet, column);
        internal static string GetHeaderValueFromCellWithOrder(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static string GetExcelParameterValueFromID(IWorksheet worksheet, int column) => GetQuantityDescription(worksheet, column);
        internal static int? FindParameterColumn(IWorksheet worksheet, ParameterItem parameter) => GetColumnIndexForParameter(worksheet, parameter);

        internal static void ShowColumn(IWorksheet worksheet, int column) => worksheet.Cells[0, column].EntireColumn.Hidden = false;

        // A row of the export sheet (as the import reads it): its element id in column A, its type's id in column B (after
        // the family's id, "family id|type id", as FormatFamilyInstanceDataBlock/FormatFamilyTypeDataBlock write it); a
        // column's built-in parameter is named in its header.
        internal static string GetExcelCellStringValue(IWorksheet worksheet, int row) => worksheet.Cells[row, 0].Text;

        internal static int? GetExcelCellIntValue(IWorksheet worksheet, int row) => IntOf(worksheet.Cells[row, 0].Text);

        internal static int? GetSelectedCategoryID(IWorksheet worksheet, int row) => GetFamilyTypeId(worksheet, row);

        internal static Autodesk.Revit.DB.BuiltInParameter? GetExcelColumnBuiltInParamId(IWorksheet worksheet, int column) => GetBuiltInParameter(worksheet, column);

        // A category's sheet under the other names the pieces call the look-up by (case-sensitive unless told otherwise).
        internal static IWorksheet GetAssociatedWorksheet(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook);
        // A sheet not written yet holds no category id: it is the one named after the category (as EnsureCategorySheetExists names it).
        internal static IWorksheet GetSheetForCategoryItemOrNull(CategoryItem category, IWorkbook workbook) => GetWorksheetForCategoryItem(category, workbook) ?? workbook.Worksheets[category.Name];
        internal static IWorksheet GetCategoryWorksheetFromCategoryName(CategoryItem category, IWorkbook workbook, bool isCaseSensitive = true)
            => GetWorksheetForCategoryItem(category, workbook, isCaseSensitive);
        internal static int? GetHeaderColumnForParameter(IWorksheet worksheet, UserSettings2DS.ParameterRow parameter) => GetColumnIndexForParameter(worksheet, parameter);

        /// <summary>A sheet edited since its last upload carries the "EDITED (NOT UPLOADED)" marker SetUploadRequired writes in B2.</summary>
        internal static bool IsEdited(IWorksheet worksheet) => worksheet.Cells[1, 1].Text.Contains("EDITED (NOT UPLOADED)");

        // A category sheet's header block (FormatCategoryHeaderBlock): its category (or schedule) id in A2, its name in B2,
        // followed by " (Types)" when the sheet lists the category's types.
        internal const string TypesMarker = " (Types)";
        internal static string GetWorksheetCategoryID(IWorksheet worksheet) => worksheet.Cells[1, 0].Text;
        internal static string GetWorksheetCellText(IWorksheet worksheet, int row) => worksheet.Cells[row, 1].Text;
        internal static string GetActiveCategory(IWorksheet worksheet) => GetActiveCategory(worksheet, 1);
        internal static int GetLastConfiguredRow(IWorksheet worksheet) => CategoryFunctions.GetElementID(worksheet) ?? ElementId.InvalidElementId.IntegerValue;
        internal static int GetPublishedVersionCode(IWorksheet worksheet) => GetLastConfiguredRow(worksheet);

        internal static void WriteCategoryInfoToSheet(IWorksheet worksheet, CategoryItem category)
        {
            FormatCategoryHeaderBlock(worksheet, category);
            if (category.IsTypes) worksheet.Cells[1, 1].Value = worksheet.Cells[1, 1].Text + TypesMarker;
        }

        /// <summary>The sheet's tab is named after its category as B2 holds it (same case).</summary>
        internal static bool IsCaseSensitive(IWorksheet worksheet)
        {
            string label = ParameterFunctions.GetRootLabel(GetWorksheetCellText(worksheet, 1));
            return label.Length > 0 && worksheet.Name.StartsWith(label, StringComparison.Ordinal);
        }

        internal static bool IsCategoryReferenceWorksheet(IWorksheet worksheet) => CategoryFunctions.CategoryCellContainsMarker(worksheet);

        // A data row's keys (FormatFamilyInstanceDataBlock): the element id in column A, "family id|type id" in column B.
        internal static int? GetFamilyInstanceId(IWorksheet worksheet, int row) => IntOf(worksheet.Cells[row, 0].Text);
        internal static int? GetFamilyInstanceIdFromColumnAndRowIndex(IWorksheet worksheet, int row) => GetFamilyInstanceId(worksheet, row);
        internal static string GetCellContents(IWorksheet worksheet, int row) => worksheet.Cells[row, 1].Text;
        internal static int? FindParameterNameStartingRow(IWorksheet worksheet, int row) => KeyPart(worksheet, row, 0);
        internal static int? FindTypeNameStartingColumn(IWorksheet worksheet, int row) => KeyPart(worksheet, row, 1);
        internal static int? GetFamilyTypeId(IWorksheet worksheet, int row) => KeyPart(worksheet, row, 1);
        internal static int? GetFirstFamilyTypeIdFromColumn(IWorksheet worksheet, int row) => KeyPart(worksheet, row, 1);
        internal static int? GetProjectParameterDefinitionIDFromWorksheetColumn(IWorksheet worksheet, int row) => KeyPart(worksheet, row, 0);
        private static int? KeyPart(IWorksheet worksheet, int row, int part)
        {
            string[] parts = GetCellContents(worksheet, row).Split('|');
            return parts.Length == 2 ? IntOf(parts[part]) : null;
        }

        internal static bool IsEmptyCell(IRange range) => string.IsNullOrWhiteSpace(range.Text);

        /// <summary>Whether a value may be written into the sheet's data cells as a number (they are not formatted as text).</summary>
        internal static bool IsNumFmtTextFormat(IWorksheet worksheet) => worksheet.Cells[3, 2].NumberFormatType != NumberFormatType.Text;

        // A later row of the same type links to the first row's value cell.
        internal static string GetCellContentsForInstanceTypeValueColumn(IRange range) => GetReferenceFormula(range);
        internal static void PopulateTypeDataValidationForColumn(IWorksheet worksheet, int column) => FormatTypeColumn(worksheet, column);
        internal static string GetStandardParameterName(IWorksheet worksheet) => GetSettingsSheetParamNameForRow(worksheet, 1);

        // The sheet is unprotected while it is written (the callers protect it again with SetProtected).
        internal static void CheckForUiObjectsAndSet(IWorksheet worksheet, out bool wasProtected) => Unprotect(worksheet, out wasProtected);

        /// <summary>A rendered sheet starts from its plain view: no frozen panes, the first cell selected.</summary>
        internal static void ApplyDefaultFormatting(IWorksheet worksheet)
        {
            worksheet.WindowInfo.FreezePanes = false;
            worksheet.Cells[0, 0].Select();
        }

        internal static void HighlightCellRange(IRange range) => range.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 255, 153);

        internal static void ClearWorksheet(IWorksheet worksheet)
        {
            Unprotect(worksheet, out _);
            worksheet.UsedRange.Clear();
        }

        internal static void CreateWorksheetConfiguration(string name, IWorksheet worksheet) => RenameWorksheet(name, worksheet);
        internal static void AddAllParametersToWorkSheet(IWorksheet worksheet, List<ParameterItem> parameters, bool revitParameters)
            => FormatParameterHeaderBlock(worksheet, parameters, revitParameters);

        /// <summary>A key schedule's columns are its schedule fields; the header rows and key columns are frozen.</summary>
        private static void EnsureFamilyInstanceColumnsArePopulated(IWorksheet worksheet, List<ParameterItem> parameters)
        {
            FormatProjectScheduleFieldHeaderBlock(worksheet, parameters.Where(p => p.IsSelected()).ToList());
            EnsureFamilyInstanceColumnsArePopulated(worksheet);
        }

        /// <summary>The workbook's first sheet is shown once a sheet is rendered.</summary>
        internal static void DoUiWorkbookRefreshesForSelectNewWorksheet(IWorkbook workbook)
        {
            if (workbook.Worksheets.Count > 0) workbook.Worksheets[0].Select();
        }

        // The renderers of a category's sheet: a key schedule's field values, a coordination review's live instances, a
        // quantity schedule's instances, else the category's instances (or its types for a types sheet).
        internal static void RenderKeySchedule(UserSettings2DS.CategoryRow category, List<ParameterItem> parameters, DashboardDS data, IWorksheet worksheet)
            => ExportKeyScheduleData(category, parameters, data, worksheet);
        internal static void RenderQuantitySchedule(UserSettings2DS.CategoryRow category, List<ParameterItem> parameters, DashboardDS data, Document document, IWorksheet worksheet)
            => ExportFamilyInstanceData(category, parameters, data, document, worksheet);
        internal static void RenderCoordinationReviewSchedule(UserSettings2DS.CategoryRow category, List<ParameterItem> parameters, Document document, IWorksheet worksheet, UserSettings2DS settings)
            => ImportKeyScheduleData(category, parameters, document, worksheet, settings);
        internal static void RenderStandardSchedule(UserSettings2DS.CategoryRow category, List<ParameterItem> parameters, DashboardDS data, Document document, IWorksheet worksheet)
        {
            if (category.IsTypesOnly) ExportFamilyTypeData(category, parameters, data, document, worksheet);
            else ExportFamilyInstanceData(category, parameters, data, document, worksheet);
        }

        // A new column's header (a Revit parameter's when the column is filled from the model) and its cells.
        internal static void InsertColumn(IWorksheet worksheet, ParameterItem parameter, int column, bool populate, ScheduleField field)
            => FormatParameterDefinition(worksheet, parameter, column, populate, field);
        internal static void InsertInstanceParameterCell(IWorksheet worksheet, UserSettings2DS.CategoryRow category, string categoryName, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow, FamilyInstance instance)
            => FormatFamilyInstanceParameterCell(worksheet, category, ColumnParameterId(worksheet, column), name, row, column, instanceRow, instance);
        internal static void InsertTypeParameterCell(IWorksheet worksheet, UserSettings2DS.CategoryRow category, string categoryName, string name, int row, int column,
            DashboardDS.ProjectFamilyTypeRow typeRow)
            => FillFamilyTypeParameterValueCell(worksheet, category, ColumnParameterId(worksheet, column), name, row, column, typeRow);
        internal static void InsertTypeParameterCell(IWorksheet worksheet, UserSettings2DS.CategoryRow category, string categoryName, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow, FamilyInstance instance)
            => FillFamilyTypeParameterValueCell(worksheet, category, ColumnParameterId(worksheet, column), name, row, column, instanceRow, instance);
        internal static void InsertFamilyParameterCell(IWorksheet worksheet, UserSettings2DS.CategoryRow category, string categoryName, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow)
            => FillFamilyParameterValueCell(worksheet, category, ColumnParameterId(worksheet, column), name, row, column, instanceRow);
        private static int ColumnParameterId(IWorksheet worksheet, int column) => (int)(GetBuiltInParameter(worksheet, column) ?? BuiltInParameter.INVALID);

        // A data row's cells: its keys, an instance value, a type value (the export's and the sort's names for them).
        internal static void SetFamilyInstanceKeyCell(IWorksheet worksheet, int row, DashboardDS.ProjectFamilyInstanceRow instanceRow, bool revitParameters, FamilyInstance instance)
            => FormatFamilyInstanceDataBlock(worksheet, row, instanceRow, revitParameters, instance);
        internal static void SetFamilyInstanceKeyCell(IWorksheet worksheet, int row, DashboardDS.ProjectFamilyTypeRow typeRow) => FormatFamilyTypeDataBlock(worksheet, row, typeRow);
        internal static void SetFamilyInstanceCell(IWorksheet worksheet, int row, int column, string text, bool readOnly, CellType cellType, bool outline)
            => FillCell(worksheet, row, column, text, readOnly, cellType, outline);
        internal static void SetFamilyInstanceCell(IWorksheet worksheet, UserSettings2DS.CategoryRow category, BuiltInParameter parameter, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow, FamilyInstance instance = null)
            => FormatFamilyInstanceParameterCell(worksheet, category, (int)parameter, name, row, column, instanceRow, instance);
        internal static void SetValueFromColumn(IWorksheet worksheet, UserSettings2DS.CategoryRow category, int parameter, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow, FamilyInstance instance)
            => FillFamilyTypeParameterValueCell(worksheet, category, parameter, name, row, column, instanceRow, instance);
        internal static void SetValueFromColumn(IWorksheet worksheet, UserSettings2DS.CategoryRow category, BuiltInParameter parameter, string name, int row, int column,
            DashboardDS.ProjectFamilyInstanceRow instanceRow, FamilyInstance instance)
            => FillFamilyTypeParameterValueCell(worksheet, category, (int)parameter, name, row, column, instanceRow, instance);
        internal static void SetValueFromColumn(IWorksheet worksheet, UserSettings2DS.CategoryRow category, BuiltInParameter parameter, string name, int row, int column,
            DashboardDS.ProjectFamilyTypeRow typeRow)
            => FillFamilyTypeParameterValueCell(worksheet, category, (int)parameter, name, row, column, typeRow);

        internal static string GetParameterValueAsString(Parameter parameter, UserSettings2DS.CategoryRow category) => GetParameterValueString(parameter, category);

        private static int? IntOf(string text)
            => int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int value) ? value : (int?)null;

        /// <summary>
        /// Writes a text into a cell of the export sheet and formats it by its kind: header texts bold, references,
        /// instance and type values each on their own fill; a locked cell can't be edited while the sheet is protected.
        /// </summary>
        internal static IRange SetCellValue(IWorksheet worksheet, int row, int column, string text, bool locked, CellType cellType, bool wrapText)
            => FormatCell(worksheet, row, column, text, locked, cellType, wrapText);

        internal static IRange FormatCell(IWorksheet worksheet, int row, int column, string text, bool locked, CellType cellType, bool wrapText)
        {
            IRange cell = worksheet.Cells[row, column];
            cell.Value = text;
            cell.Locked = locked;
            switch (cellType)
            {
                case CellType.Header: cell.Font.Bold = true; cell.Interior.Color = SpreadsheetGear.Color.FromArgb(217, 217, 217); break;
                case CellType.Reference: cell.Interior.Color = SpreadsheetGear.Color.FromArgb(221, 235, 247); break;
                case CellType.Type: cell.Interior.Color = SpreadsheetGear.Color.FromArgb(255, 242, 204); break;
            }
            cell.WrapText = wrapText;
            return cell;
        }
    }
}
