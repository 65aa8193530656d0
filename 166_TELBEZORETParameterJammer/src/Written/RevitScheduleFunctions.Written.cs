// The names the form, the core and the selection filter give RevitScheduleFunctions' own methods.
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class RevitScheduleFunctions
    {
        internal static IEnumerable<string> GetListOfAllScheduleNames(Document document) => GetRevitSchedules(document);

        /// <summary>The editable families of the schedules' categories (those placed in the document, when technical families are included).</summary>
        internal static List<string> GetListOfAllFieldHeaders(Document document, List<string> scheduleNames, bool includeTechnicalFamilies)
            => GetCategorizedFamilies(document, scheduleNames, includeTechnicalFamilies);

        internal static List<ElementId> GetCategoryIdsFromCategoryNames(Document document, List<string> scheduleNames) => GetFamilyCategoryIDs(document, scheduleNames);
        internal static List<ElementId> GetVisibleScheduleCategoryIds(Document document, List<string> scheduleNames) => GetFamilyCategoryIDs(document, scheduleNames);

        internal static List<ElementId> GetScheduleElementIds(DashboardDS dashboardDS, string scheduleName) => GetFamilyCategoryIDsByScheduleName(dashboardDS, scheduleName);
        internal static List<ElementId> GetCategoryIdsFromSpecificationFile(DashboardDS dashboardDS, string scheduleName) => GetFamilyCategoryIDsByScheduleName(dashboardDS, scheduleName);

        internal static List<string> GetValidScheduleViewNamesForCreationOfFamilyFilesOutOfProject(DashboardDS dashboardDS) => GetProjectScheduleDefinitions(dashboardDS);
    }
}
