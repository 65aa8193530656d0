// ProjectDataFunctions' category data under the names SpreadsheetFunctions calls it by.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ProjectDataFunctions
    {
        internal static DashboardDS GetDashboardData(CategoryItem category) => GetProjectData(category);
        internal static DashboardDS GetRevitData(CategoryItem category) => GetProjectData(category);
    }
}
