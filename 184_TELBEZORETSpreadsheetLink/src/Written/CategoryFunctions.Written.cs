// CategoryFunctions' category data (GetProjectData) under the names the pieces call it by.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class CategoryFunctions
    {
        internal static DashboardDS GetCategoryData(CategoryItem item, int? filterId, out bool hasData) => GetProjectData(item, filterId, out hasData);
        internal static DashboardDS LJMIBDJBOEBFGBHBEHKLMGGICIBPOPOHCGPB(CategoryItem item, int? filterId, out bool hasData) => GetProjectData(item, filterId, out hasData);
    }
}
