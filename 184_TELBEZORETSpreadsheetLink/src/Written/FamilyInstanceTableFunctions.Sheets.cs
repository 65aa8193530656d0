// FamilyInstanceTableFunctions' filtered rows under the name SpreadsheetFunctions calls them by.
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyInstanceTableFunctions
    {
        internal static List<DashboardDS.ProjectFamilyInstanceRow> GetFilteredProjectFamilyInstances(DashboardDS data, UserSettings2DS.CategoryRow category, Document document)
            => getFilteredList(data, category, document);
    }
}
