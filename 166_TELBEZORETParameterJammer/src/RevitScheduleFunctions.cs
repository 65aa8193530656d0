/*
 * Lists schedule views, and the editable families whose categories those schedules cover.
 * Categories come from the schedules in the document or, failing that, from a dashboard dataset.
 * The dataset sits in a static field and EnsureDashboard builds it on first use. GetScheduleViews
 * calls EnsureDashboard before filtering, because the dashboard's category table decides which
 * categorized schedules count. GetCategorizedFamilies sends schedule names through
 * GetFamilyCategoryIDs, then keeps the families whose category is in the result.
 */
namespace TELBEZO.RET.ParameterJammer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.Revit.DB;
    using TELBEZO.Revit.DashboardData;

    internal partial class RevitScheduleFunctions
    {
        /// <summary>
        /// Shared by every method here and read for its Category table, both by GetScheduleViews
        /// and by the fallback in GetFamilyCategoryIDs.
        /// </summary>
        private static DashboardDS dashboard;

        /// <summary>
        /// The enumeration is deferred, so the schedules are collected and the dashboard may be
        /// built only when the caller iterates, not when this is called.
        /// </summary>
        internal static IEnumerable<string> GetRevitSchedules(Document document)
        {
            foreach (var vSchedule in GetScheduleViews(document))
            {
                yield return vSchedule.Name;
            }
        }

        internal static List<string> GetProjectScheduleDefinitions(DashboardDS dataSet)
        {
            return dataSet.ProjectScheduleDefinition.Select(row => row.Name).ToList();
        }

        private static IEnumerable<ViewSchedule> GetScheduleViews(Document document)
        {
            EnsureDashboard();

            var collector = new FilteredElementCollector(document);
            // A schedule with no category always passes. A categorized schedule passes only if its
            // dashboard category row is marked family-file creatable.
            var schedules =
                from schedule
                in collector.OfClass(typeof(ViewSchedule)).WhereElementIsNotElementType().Cast<ViewSchedule>()
                where (schedule.Definition.CategoryId == ElementId.InvalidElementId)
                || (dashboard.Category.FindByID(schedule.Definition.CategoryId.IntegerValue).IsFamilyFileCreatable)
                select schedule;

            foreach(var vSchedule in schedules)
            {
                yield return vSchedule;
            }
        }

        private static void EnsureDashboard()
        {
            if (dashboard == null)
            {
                dashboard = new TELBEZO.Revit.DashboardDataFactory.DashboardDSFactory(Common.GetConnectionString()).CreateAndPrePopulateDashboardDS(Common.GetBuildingCodeConnectionString());
            }
        }

        /// <summary>
        /// This function takes the Family Schedule definition names and resolves their Revit categories, falling back to the family categories from the dashboard database.
        /// If pbIncludeTechnicalFamilies is true, the families are taken from the family instances placed in the document.
        /// </summary>
        internal static List<string> GetCategorizedFamilies(Document document, List<string> ProjectScheduleDefinitionNames, bool pbIncludeTechnicalFamilies)
        {
            List<ElementId> categoryIds = GetFamilyCategoryIDs(document, ProjectScheduleDefinitionNames);

            var collector = new FilteredElementCollector(document);
            IEnumerable<Element> families;
            // Without technical families, every Family element is taken, placed or not. With them,
            // only the families of placed instances are taken, deduplicated by Id before lookup.
            if (!pbIncludeTechnicalFamilies)
            {
                families = collector.OfClass(typeof(Family)).WhereElementIsNotElementType();
            }
            else
            {
                //include technical families - get the family of each placed family instance.
                families =
                    (from fi in collector.OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>()
                     select fi.Symbol.Family.Id)
                    .Distinct()
                    .Select(id => document.GetElement(id));
            }

            // Each element is cast to Family, and non-editable families are dropped. For example,
            // if categoryIds holds only the Doors category, a placed window family is excluded.
            IEnumerable<string> familyNames =
                from Family family
                in families
                where family.IsEditable && categoryIds.Contains(family.FamilyCategory.Id)
                select family.Name;
            return familyNames.ToList();
        }

        /// <summary>
        /// Maps each schedule name to its schedule's category, adding each distinct category once.
        /// </summary>
        internal static List<ElementId> GetFamilyCategoryIDs(Document document, List<string> ProjectScheduleDefinitionNames)
        {
            List<ElementId> categoryIds = new List<ElementId>();
            foreach (string vFamilyScheduleItem in ProjectScheduleDefinitionNames)
            {
                // The schedules are collected again for every name, and the name must match
                // exactly and case-sensitively.
                ViewSchedule vS = GetScheduleViews(document).FirstOrDefault(schedule => schedule.Name == vFamilyScheduleItem);
                ElementId id = ElementId.InvalidElementId;
                if (vS != null)
                {
                    if (vS.Definition != null) { id = vS.Definition.CategoryId; }
                }

                // A name with no matching schedule, or whose schedule has no category, triggers
                // the fallback.
                if (!id.Equals(ElementId.InvalidElementId))
                {
                    if (!categoryIds.Contains(id))
                    {
                        categoryIds.Add(id);
                    }
                }
                else
                {
                    // The fallback keeps the ids already found, adds every family-creatable
                    // dashboard category, and stops. For names ["A","B","C"] where A gives Walls
                    // and B is not found, the result is Walls plus all creatable categories, and C
                    // is never checked.
                    EnsureDashboard();
                    categoryIds = categoryIds.Union((from row in dashboard.Category
                                                    where row.IsFamilyFileCreatable
                                                    select new ElementId(row.ID)
                                                   )).ToList();
                    break;//use all categories - we couldnt get what we needed
                }
            }
            return categoryIds;
        }

        /// <summary>
        /// Reads the category stored on the dashboard's schedule definition row, matching the name
        /// case-insensitively. The document is not read.
        /// </summary>
        internal static List<ElementId> GetFamilyCategoryIDsByScheduleName(DashboardDS pDashboard, string scheduleName)
        {
            List<ElementId> categoryIds = new List<ElementId>();
            var ProjectScheduleDef = pDashboard.ProjectScheduleDefinition.FirstOrDefault(row => string.Equals(row.Name, scheduleName, StringComparison.InvariantCultureIgnoreCase)) ;
            ElementId id = ElementId.InvalidElementId;
            if (ProjectScheduleDef != null)
            {
                    id = new ElementId(ProjectScheduleDef.CategoryElementID);
            }

            if (!id.Equals(ElementId.InvalidElementId) )
            {
                categoryIds.Add(id);
            }
            else//use all categories - we couldnt get what we needed
            {
                // Unlike GetFamilyCategoryIDs, this fallback adds every dashboard category, not
                // only the family-creatable ones.
                categoryIds.AddRange(from row in pDashboard.Category
                                     select new ElementId(row.ID));
            }
            return categoryIds;
        }

        /// <summary>
        /// Returns null when no schedule has exactly this name, or when it was filtered out for its
        /// category.
        /// </summary>
        internal static ViewSchedule GetScheduleViewSchedule(Document document, string scheduleName)
        {
            return GetScheduleViews(document).FirstOrDefault(schedule => schedule.Name == scheduleName);
        }
    }
}
