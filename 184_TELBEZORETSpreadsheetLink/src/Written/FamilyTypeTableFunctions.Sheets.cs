// FamilyTypeTableFunctions' filtered rows under the name SpreadsheetFunctions calls them by.
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FamilyTypeTableFunctions
    {
        internal static List<DashboardDS.ProjectFamilyTypeRow> GetFilteredProjectFamilyTypes(DashboardDS data, UserSettings2DS.CategoryRow category, Document document)
            => getFilteredList(data, category, document);
    }
}
