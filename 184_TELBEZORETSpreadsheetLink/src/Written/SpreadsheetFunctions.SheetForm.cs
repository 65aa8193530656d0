// SpreadsheetFunctions' members the spreadsheet window calls and no piece holds (group 21c), written from their callers
// and the sheet layout FormatCategoryHeaderBlock/FormatParameterDefinition write (row 0 captions and parameter names,
// row 1 the category id in A2 and each column's Instance/Type source, row 2 the status row, data from row 3). Other
// names: ConvertDataToSpreadsheet = the category's sheet made when the workbook has none (EnsureCategorySheetExists, which
// nothing else calls), then RenderSchedule (which fills only a sheet that exists); the cell-edit check = IsCalculatedParameter and the queued cell's
// refresh = UpdateFillFormulaStatus (FormSpreadSheet.MenuHandlers's obfuscated calls).
using System;
using Autodesk.Revit.DB;
using SpreadsheetGear;
using System.Collections.Generic;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SpreadsheetFunctions
    {
        private const int FirstDataRow = 3;

        internal static IWorksheet ConvertDataToSpreadsheet(IWorkbook workbook, CategoryItem category, Document document, List<ParameterItem> parameters, UserSettings2DS settings)
        {
            EnsureCategorySheetExists(category, workbook);
            return RenderSchedule(workbook, category, document, parameters, settings);
        }

        /// <summary>A sheet the add-in wrote: its first caption is the category header's.</summary>
        internal static bool HasHeaders(IWorksheet worksheet) => worksheet != null && worksheet.Cells[0, 0].Text == "Category ID";

        /// <summary>The settings sheets list one parameter a row (the schedule settings and standard parameter sheets).</summary>
        internal static bool IsRowBasedSheet(IWorksheet worksheet) => IsDirectlyPointedToScheduleSettingsSheet(worksheet) || IsDirectlyPointedToStdPrmtrSheet(worksheet);

        /// <summary>Cells can be selected on a sheet that holds any.</summary>
        internal static bool FoundSelectedCells(IWorksheet worksheet) => worksheet != null && !IsWorksheetEmpty(worksheet);

        /// <summary>A sheet the add-in wrote is unprotected for the change that follows; true when it is one.</summary>
        internal static bool UnlockSpecialSheetPermissions(IWorksheet worksheet)
        {
            if (!HasHeaders(worksheet)) return false;
            Unprotect(worksheet, out _);
            return true;
        }

        /// <summary>True for a sheet the add-in wrote whose first data row holds formulas (calculated columns).</summary>
        internal static bool UnLockSpecialSheetFormulas(IWorksheet worksheet)
        {
            if (!HasHeaders(worksheet)) return false;
            IRange used = worksheet.UsedRange;
            for (int column = 2; column < used.ColumnCount; column++)
                if (worksheet.Cells[FirstDataRow, column].HasFormula) return true;
            return false;
        }

        /// <summary>A new row below the last one, formatted (locks, borders) as the last one, without its values.</summary>
        internal static void AppendRowToSheetBottom(IWorksheet worksheet)
        {
            IRange used = worksheet.UsedRange;
            int last = used.Row + used.RowCount - 1;
            int columns = used.Column + used.ColumnCount;
            IRange added = worksheet.Cells[last + 1, 0, last + 1, columns - 1];
            worksheet.Cells[last, 0, last, columns - 1].Copy(added);
            added.ClearContents();
        }

        // A copied sheet is not protected and not linked to the model's category (its id cell A2 is cleared).
        internal static void PrepareWorksheetForCopy(IWorksheet worksheet) => Unprotect(worksheet, out _);
        internal static void ClearWorksheetLinkInfo(IWorksheet worksheet) => worksheet.Cells[1, Common.GetSheetDisciplineCategoryColIndex()].ClearContents();

        /// <summary>Each material row's name cell filled with the colour its red, green and blue columns give.</summary>
        internal static void ApplyAppearanceColors(IWorksheet worksheet, out bool result)
        {
            result = false;
            IRange used = worksheet.UsedRange;
            int red = -1, green = -1, blue = -1;
            for (int column = 2; column < used.ColumnCount; column++)
            {
                string name = worksheet.Cells[0, column].Text;
                if (name == "<material-red>") red = column;
                else if (name == "<material-green>") green = column;
                else if (name == "<material-blue>") blue = column;
            }
            if (red < 0 || green < 0 || blue < 0) return;
            for (int row = FirstDataRow; row < used.Row + used.RowCount; row++)
            {
                if (byte.TryParse(worksheet.Cells[row, red].Text, out byte r) && byte.TryParse(worksheet.Cells[row, green].Text, out byte g)
                    && byte.TryParse(worksheet.Cells[row, blue].Text, out byte b))
                {
                    worksheet.Cells[row, 1].Interior.Color = SpreadsheetGear.Color.FromArgb(r, g, b);
                    result = true;
                }
            }
        }

        /// <summary>The material rows' name cells back to white.</summary>
        internal static void ClearAppearanceColors(IWorksheet worksheet, bool allRows)
        {
            IRange used = worksheet.UsedRange;
            for (int row = FirstDataRow; row < used.Row + used.RowCount; row++)
                worksheet.Cells[row, 1].Interior.Color = SpreadsheetGear.Color.FromArgb(255, 255, 255);
        }

        /// <summary>A project parameter made for the sheet's category and given a column at the sheet's right.</summary>
        internal static void AddSingleParameterToSheet(IWorksheet worksheet, string name, bool isInstance, ParameterType type, BuiltInParameterGroup group)
        {
            Document document = Common.Document;
            Category category = SheetCategory(worksheet, document);
            using (Transaction transaction = new Transaction(document, "Add project parameter"))
            {
                transaction.Start();
                ParameterFunctions.CreateProjectParameter(name, category, type, group, isInstance, document, transaction);
                transaction.Commit();
            }
            AddParameterColumn(worksheet, name, isInstance);
        }

        /// <summary>A shared parameter (from the shared parameters file) bound to the sheet's category as an instance
        /// parameter and given a column at the sheet's right.</summary>
        internal static void AddSingleSharedParameterToSheet(IWorksheet worksheet, string name, ParameterType type, BuiltInParameterGroup group)
        {
            Document document = Common.Document;
            Category category = SheetCategory(worksheet, document);
            using (Transaction transaction = new Transaction(document, "Add shared parameter"))
            {
                transaction.Start();
                ParameterFunctions.BindSharedParameter(name, category, group, true, document, transaction);
                transaction.Commit();
            }
            AddParameterColumn(worksheet, name, true);
        }

        /// <summary>One element of the sheet's category created (as the import creates them from a cell's text) and given
        /// a row: its id in column A, its name in column B.</summary>
        internal static void CreateSingleElementInSheet(IWorksheet worksheet, string transactionText, string name, string symbolName,
            FamilySymbol titleblock, string fakeGuid, BuiltInCategory builtInCategory)
        {
            Document document = Common.Document;
            Category category = CategoryFunctions.GetCategory(document, builtInCategory);
            string value = !string.IsNullOrWhiteSpace(name) ? name : !string.IsNullOrWhiteSpace(symbolName) ? symbolName : fakeGuid;
            Element element;
            using (Transaction transaction = new Transaction(document, string.IsNullOrWhiteSpace(transactionText) ? "Create element" : transactionText))
            {
                transaction.Start();
                element = ElementFunctions.GetElement(category, document, transaction, value, titleblock?.Id.IntegerValue ?? -1, out _);
                transaction.Commit();
            }
            if (element == null) return;
            // The new row is the one below the used range (an appended row holds no value, so it is not in it afterwards).
            IRange used = worksheet.UsedRange;
            int row = Math.Max(used.Row + used.RowCount, FirstDataRow);
            AppendRowToSheetBottom(worksheet);
            worksheet.Cells[row, 0].Value = element.Id.IntegerValue;
            worksheet.Cells[row, 1].Value = element.Name;
        }

        private static Category SheetCategory(IWorksheet worksheet, Document document)
            => CategoryFunctions.GetCategoryFromWorksheet(worksheet, document) ?? throw new Exception("The worksheet names no category of the model.");

        private static void AddParameterColumn(IWorksheet worksheet, string name, bool isInstance)
        {
            IRange used = worksheet.UsedRange;
            int column = used.Column + used.ColumnCount;
            FormatCell(worksheet, 0, column, name, true, CellType.Header, false);
            FormatCell(worksheet, 1, column, isInstance ? "Instance" : "Type", true, isInstance ? CellType.Instance : CellType.Type, false);
        }
    }
}
