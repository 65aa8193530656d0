// CategoryFunctions' category data (GetProjectData) under the names the pieces call it by.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class CategoryFunctions
    {
        internal static DashboardDS GetCategoryData(CategoryItem item, int? filterId, out bool hasData) => GetProjectData(item, filterId, out hasData);
        // A category sheet's id: cell A2, under the "Category ID" caption FormatCategoryHeaderBlock writes.
        internal static int? GetElementID(SpreadsheetGear.IWorksheet worksheet)
            => int.TryParse(worksheet.Cells[1, 0].Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int id) ? id : (int?)null;
        internal static int? GetCategoryIdFromSettingsCategorySpecifierCell(SpreadsheetGear.IWorksheet worksheet) => GetElementID(worksheet);
    }
}
