using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ModelCompare
{
    /// <summary>
    /// The categories of a snapshot's constants table (written from its callers: NewPairForm's category trees, the
    /// engine's file tree). A category is an annotation one where the table says so (IsAnnotationCategory), else where its
    /// enum name names tags; every other real category (not INVALID) is a model one.
    /// </summary>
    internal static class RevitCategoryFunctions
    {
        private static IEnumerable<DashboardDS.CategoryRow> Rows(DashboardDS dataSet) =>
            dataSet.Category.Where(row => row.RowState != DataRowState.Deleted && row.ID != (int)BuiltInCategory.INVALID && Enum.IsDefined(typeof(BuiltInCategory), row.ID));

        private static bool IsAnnotation(DashboardDS.CategoryRow row)
        {
            if (row.Table.Columns.Contains("IsAnnotationCategory") && !row.IsNull("IsAnnotationCategory")) return (bool)row["IsAnnotationCategory"];
            return row.Table.Columns.Contains("EnumName") && !row.IsNull("EnumName") && row.EnumName.EndsWith("Tags", StringComparison.Ordinal);
        }

        internal static List<BuiltInCategory> GetAllModelCategoriesFromDashboardDB(DashboardDS dataSet) =>
            Rows(dataSet).Where(row => !IsAnnotation(row)).Select(row => (BuiltInCategory)row.ID).ToList();

        internal static List<BuiltInCategory> GetAllAnnotationCategoriesFromDashboardDB(DashboardDS dataSet) =>
            Rows(dataSet).Where(IsAnnotation).Select(row => (BuiltInCategory)row.ID).ToList();

        internal static List<BuiltInCategory> LoadRevitModelCategories(DashboardDS dataSet) => GetAllModelCategoriesFromDashboardDB(dataSet);

        internal static string GetCategoryNameOrReturnStringIfNotFound(BuiltInCategory category, DashboardDS dataSet)
        {
            DashboardDS.CategoryRow row = dataSet.Category.FindByID((int)category);
            return row == null || !row.Table.Columns.Contains("DisplayName") || row.IsNull("DisplayName") ? category.ToString() : row.DisplayName;
        }
    }

    /// <summary>The parameter groups of a snapshot's constants table and their names (written from its callers).</summary>
    internal static class RevitParameterGroupFunctions
    {
        internal static List<BuiltInParameterGroup> GetAllParameterGroupsFromDashboardDB(DashboardDS dataSet) =>
            dataSet.ParameterGroup.Where(row => row.RowState != DataRowState.Deleted).Select(row => (BuiltInParameterGroup)row.ID).ToList();

        internal static string GetDashboardParameterGroupName(BuiltInParameterGroup group, DashboardDS dataSet)
        {
            DashboardDS.ParameterGroupRow row = dataSet.ParameterGroup.FindByID((int)group);
            return row == null || !row.Table.Columns.Contains("DisplayName") || row.IsNull("DisplayName") ? group.ToString() : row.DisplayName;
        }

        internal static string GetGroupName(BuiltInParameterGroup group, DashboardDS dataSet) => GetDashboardParameterGroupName(group, dataSet);
        internal static string GetParameterGroupName(BuiltInParameterGroup group, DashboardDS dataSet) => GetDashboardParameterGroupName(group, dataSet);
    }
}
