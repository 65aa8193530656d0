// FilterFunctions' filter of family instances under the name SpreadsheetFunctions calls it by.
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FilterFunctions
    {
        internal static List<FamilyInstance> GetFamilyFilter(UserSettings2DS settings, List<FamilyInstance> instances, int categoryId)
            => FilterFamilyInstancesBy_Filters(settings, instances, categoryId);
    }
}
