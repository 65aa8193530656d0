// CategoryFunctions' members the import and the parameter rows read a category sheet with (see
// SpreadsheetFunctions.Import.cs for the sheet's layout), a category's types, and a category no element holds yet.
using System.Linq;
using Autodesk.Revit.DB;
using SpreadsheetGear;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class CategoryFunctions
    {
        internal static Category GetRevitCategory(IWorksheet worksheet, Document document) => GetCategoryFromWorksheet(worksheet, document);

        /// <summary>A schedule's sheet: its name (B2) carries "(Schedule)" or "(Key Schedule)".</summary>
        internal static bool SheetMappedToASchedule(IWorksheet worksheet)
        {
            string name = worksheet.Cells[1, 1].Text;
            return name.Contains("(Schedule)") || name.Contains("(Key Schedule)");
        }

        internal static int? GetScheduleCategoryId(IWorksheet worksheet) => SheetMappedToASchedule(worksheet) ? GetElementID(worksheet) : null;

        /// <summary>A types-only sheet: every parameter column (from C) is a type parameter's.</summary>
        internal static bool IsTypesOnlyCategorySpecifierCell(IWorksheet worksheet)
        {
            var blocks = Enumerable.Range(2, System.Math.Max(0, worksheet.UsedRange.ColumnCount - 2)).Select(c => worksheet.Cells[1, c].Text).Where(t => t.Length > 0).ToList();
            return blocks.Count > 0 && blocks.All(t => t.StartsWith("Type", System.StringComparison.Ordinal));
        }

        /// <summary>Whether the category's elements have types in the active document.</summary>
        internal static bool AllowsTypeParameters(Category category)
            => category != null && new FilteredElementCollector(Common.Document).OfCategoryId(category.Id).WhereElementIsElementType().Any();

        internal static Category CreateRoomSeparationLine(Document document, BuiltInCategory category) => Category.GetCategory(document, category);
    }
}
