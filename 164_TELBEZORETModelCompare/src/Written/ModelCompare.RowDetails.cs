using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.ModelCompare
{
    // What the engine's pieces read about a row of the comparison (written from their callers): names, storage types and
    // groups from the parameter definitions, family, type and category names, level and view of an instance, and the
    // symbols, colours and file names the windows show the results with. Each row is read through its valid version.
    internal partial class ModelCompare
    {
        // Result symbols and colours under the names MainForm gives them (the values of ModelCompare.WorksheetRows.cs).
        internal const string UNABLE_TO_MATCH_LENGTHS = "Unable to match lengths";
        internal const string UNABLE_TO_MATCH_AREAS = "Unable to match areas";
        internal const string UNABLE_TO_MATCH_VOLUMES = "Unable to match volumes";
        internal static System.Drawing.Color MATCH_FORE_COLOR => LHDANAABHOABLJMIGEENFEKDFJNFDFKKNICN;
        internal static System.Drawing.Color MISMATCH_FORE_COLOR => FBGFDHNFIIBMCHANLADGJGONBEMLDEELAOJC;
        internal static System.Drawing.Color OLD_ELEMENT_MISSING_IN_MODEL_FORE_COLOR => IPEMLDIDLDHHFHOKFOPKABLAEDIDJMCJECHM;
        internal static System.Drawing.Color OLD_ELEMENT_MISSING_IN_MODEL_BACK_COLOR => MISMATCH_BACK_COLOR;
        internal static System.Drawing.Color ELEMENT_COUNT_MISMATCH_FORE_COLOR => NIJGBHLDPLOBFGMPEDHKONBPHCFGPKCIAHIK;
        internal static System.Drawing.Color ELEMENT_COUNT_MISMATCH_BACK_COLOR => MISMATCH_BACK_COLOR;
        internal static System.Drawing.Color DefaultComparisonEqualColor => MATCH_BACK_COLOR;
        internal static System.Drawing.Color DefaultComparisonDifferentColor => MISMATCH_BACK_COLOR;
        internal static System.Drawing.Color DefaultComparisonNonExistingColor => NEW_ELEMENT_IN_MODEL_BACK_COLOR;
        internal static System.Drawing.Color DefaultComparisonUnknownColor => OODIHBFBOHMCJNMBAABILKKDIAAJPEAKCFAI;

        // Files of a comparison exported and imported (MainForm), and of the category choices (NewPairForm).
        internal const string USER_SETTINGS_FILE_NAME = "ModelCompareUserSettings.xml";
        internal const string MATCH_TAGS_FILE_NAME = "ComparisonResult.xml";
        internal const string MATCH_SHEET_FILE_NAME = "ComparisonResult.xlsx";
        internal const string CHECK_FILE_NAME = "ComparisonVersion.txt";
        internal const string pathAndFileForCategoryListText = "ModelCompareCategories.txt";

        /// <summary>A stop asked from the window (its Cancel button): the flags the engine's loops read (ModelCompare.cs's
        /// StopRequested, and the one the pieces .BuildComparisonNodes and .SpreadsheetResults hand on as the progress' Cancel).</summary>
        internal static bool CancelRequested { get => StopRequested; set => StopRequested = ProgressCancelRequested = value; }

        private static object Value(DataRow row, DataColumn column)
        {
            object value = row[column, row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached ? DataRowVersion.Original : DataRowVersion.Current];
            return value == DBNull.Value ? null : value;
        }

        private static DataRow Find(DataTable table, string filter) =>
            table.Select(filter, string.Empty, DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent).FirstOrDefault();

        private static string CategoryName(DashboardDS ds, int categoryId)
        {
            DashboardDS.CategoryRow category = ds.Category.FindByID(categoryId);
            return category == null || category.IsNull(ds.Category.DisplayNameColumn) ? categoryId.ToString() : category.DisplayName;
        }

        /// <summary>An instance's type and family names, its category's name and id.</summary>
        private void GetRowDetails(DashboardDS ds, DashboardDS.ProjectFamilyInstanceRow instance, out string typeName, out string familyName, out string categoryName, out int categoryId)
        {
            typeName = familyName = categoryName = string.Empty;
            categoryId = 0;
            DataRow type = Find(ds.ProjectFamilyType, ds.ProjectFamilyType.ElementIDColumn.ColumnName + " = " + Value(instance, ds.ProjectFamilyInstance.ProjectFamilyTypeElementIDColumn));
            if (type == null) return;
            typeName = (string)Value(type, ds.ProjectFamilyType.NameColumn) ?? string.Empty;
            DataRow family = Find(ds.ProjectFamily, ds.ProjectFamily.ElementIDColumn.ColumnName + " = " + Value(type, ds.ProjectFamilyType.ProjectFamilyElementIDColumn));
            if (family == null) return;
            familyName = (string)Value(family, ds.ProjectFamily.NameColumn) ?? string.Empty;
            categoryId = (int)(Value(family, ds.ProjectFamily.CategoryIDColumn) ?? 0);
            categoryName = CategoryName(ds, categoryId);
        }

        /// <summary>A family parameter value's parameter: its name, storage type and group.</summary>
        private void GetRowDetails(DashboardDS ds, DataRow parameterValue, out string name, out StorageType storageType, out BuiltInParameterGroup group)
        {
            object definitionId = Value(parameterValue, parameterValue.Table.Columns["ProjectFamilyParameterDefinitionElementID"]);
            GetDefinition(ds.ProjectFamilyParameterDefinition, definitionId, out name, out storageType, out group);
        }

        private static void GetDefinition(DataTable definitions, object definitionId, out string name, out StorageType storageType, out BuiltInParameterGroup group)
        {
            name = string.Empty;
            storageType = StorageType.None;
            group = BuiltInParameterGroup.INVALID;
            DataRow definition = Find(definitions, "ElementID = " + definitionId);
            if (definition == null) return;
            name = (string)Value(definition, definitions.Columns["Name"]) ?? string.Empty;
            object storage = Value(definition, definitions.Columns["StorageTypeID"]);
            if (storage != null) storageType = (StorageType)Convert.ToInt32(storage);
            object groupId = Value(definition, definitions.Columns["ParameterGroupID"]);
            if (groupId != null) group = (BuiltInParameterGroup)Convert.ToInt32(groupId);
        }

        private void GetRevitNameValueColumnNames(DashboardDS ds, DashboardDS.ProjectGroupInstanceRow groupInstance, out string name) => GetGroupTypeName(ds, groupInstance, out name);

        private void GetRevitNameValueColumnNames(DashboardDS ds, DashboardDS.ProjectGroupInstanceParameterValueRow value, out string name, out StorageType storageType) =>
            GetDefinition(ds.ProjectGroupParameterDefinition, Value(value, ds.ProjectGroupInstanceParameterValue.ProjectGroupParameterDefinitionElementIDColumn), out name, out storageType, out _);

        private void GetRevitNameValueColumnNames(DashboardDS ds, DashboardDS.ProjectFamilyTypeParameterValueRow value, out string name, out StorageType storageType, out BuiltInParameterGroup group) =>
            GetRowDetails(ds, value, out name, out storageType, out group);

        /// <summary>A family type's family name (its preface), its category's name and id.</summary>
        private void GetRevitNameValueColumnNames(DashboardDS ds, DashboardDS.ProjectFamilyTypeRow type, out string familyName, out string categoryName, out int categoryId)
        {
            familyName = categoryName = string.Empty;
            categoryId = 0;
            DataRow family = Find(ds.ProjectFamily, ds.ProjectFamily.ElementIDColumn.ColumnName + " = " + Value(type, ds.ProjectFamilyType.ProjectFamilyElementIDColumn));
            if (family == null) return;
            familyName = (string)Value(family, ds.ProjectFamily.NameColumn) ?? string.Empty;
            categoryId = (int)(Value(family, ds.ProjectFamily.CategoryIDColumn) ?? 0);
            categoryName = CategoryName(ds, categoryId);
        }

        /// <summary>An instance's family and type name, and its category's name.</summary>
        private string GetRevitNameValueColumnNamesForProjectFamilyInstance(DashboardDS ds, DashboardDS.ProjectFamilyInstanceRow instance, out string categoryName)
        {
            GetRowDetails(ds, instance, out string typeName, out string familyName, out categoryName, out _);
            return CombineFamilyAndTypeName(familyName, typeName);
        }

        private void GetFamilyTypeCategoryAndOverrides(DashboardDS ds, DashboardDS.ProjectFamilyTypeRow type, out string category, out string locationOverride, out int roomOverride)
        {
            // The snapshot keeps no location or room override for a type: none is reported.
            GetRevitNameValueColumnNames(ds, type, out _, out category, out _);
            locationOverride = string.Empty;
            roomOverride = 0;
        }

        /// <summary>An instance's level name and elevation, its owner view's name and its category id.</summary>
        private void GetInstanceLevelAndViewAndCategoryIDFromInstanceRow(DashboardDS ds, DashboardDS.ProjectFamilyInstanceRow instance, out string levelName, out string viewName, out string levelElevation, out int categoryId)
        {
            levelName = viewName = levelElevation = string.Empty;
            object levelId = Value(instance, ds.ProjectFamilyInstance.LevelElementIDColumn);
            DataRow level = levelId == null ? null : Find(ds.ProjectLevel, "ElementID = " + levelId);
            if (level != null)
            {
                levelName = (string)Value(level, ds.ProjectLevel.Columns["Name"]) ?? string.Empty;
                levelElevation = Convert.ToString(Value(level, ds.ProjectLevel.Columns["Elevation"]), System.Globalization.CultureInfo.InvariantCulture);
            }
            object viewId = Value(instance, ds.ProjectFamilyInstance.OwnerViewElementIDColumn);
            DataRow view = viewId == null ? null : Find(ds.ProjectView, "ElementID = " + viewId);
            if (view != null) viewName = (string)Value(view, ds.ProjectView.NameColumn) ?? string.Empty;
            GetRowDetails(ds, instance, out _, out _, out _, out categoryId);
        }

        /// <summary>A value compared as text or as a number, between the row's original and current values.</summary>
        private ComparisonNode AddNodeForNumericDifference(string title, string identifier, DataRow row, string column, bool isNumeric)
        {
            string left = Convert.ToString(row[column, DataRowVersion.Original]);
            string right = Convert.ToString(row[column, DataRowVersion.Current]);
            return new ComparisonNode(title, identifier, left, GetCompareCellData(left, right, isNumeric), right);
        }

        /// <summary>A number compared in its system units and shown as its display text.</summary>
        private ComparisonNode AddNodeForNumericDifference(string title, string identifier, DataRow row, string valueColumn, string displayColumn)
        {
            string left = Convert.ToString(row[valueColumn, DataRowVersion.Original], System.Globalization.CultureInfo.InvariantCulture);
            string right = Convert.ToString(row[valueColumn, DataRowVersion.Current], System.Globalization.CultureInfo.InvariantCulture);
            string leftText = Convert.ToString(row[displayColumn, DataRowVersion.Original]);
            string rightText = Convert.ToString(row[displayColumn, DataRowVersion.Current]);
            return new ComparisonNode(title, identifier, leftText, GetCompareCellData(left, right, leftText, rightText, true), rightText);
        }

        // Instances and families to compare.
        /// <summary>The instances of the categories, not in the views excluded, of loadable (or system) and in-place (or not) families.</summary>
        private DashboardDS.ProjectFamilyInstanceDataTable FilterRevitFamilyInstancesForComparison(DashboardDS ds, DashboardDS.ProjectFamilyInstanceDataTable instances, List<BuiltInCategory> categories,
            List<string> levels, List<string> excludedViewTypes, bool isLoadable, bool isInPlace)
        {
            DashboardDS.ProjectFamilyInstanceDataTable filtered = FilterProjectFamilyInstances(ds, instances, categories, new List<string>(), levels, false, true, false);
            foreach (DashboardDS.ProjectFamilyInstanceRow instance in filtered.ToArray())
            {
                DataRow type = Find(ds.ProjectFamilyType, ds.ProjectFamilyType.ElementIDColumn.ColumnName + " = " + Value(instance, filtered.ProjectFamilyTypeElementIDColumn));
                DataRow family = type == null ? null : Find(ds.ProjectFamily, ds.ProjectFamily.ElementIDColumn.ColumnName + " = " + Value(type, ds.ProjectFamilyType.ProjectFamilyElementIDColumn));
                bool system = family != null && Value(family, ds.ProjectFamily.IsSystemFamilyColumn) is bool s && s;
                bool inPlace = family != null && family.Table.Columns.Contains("IsInPlace") && Value(family, family.Table.Columns["IsInPlace"]) is bool p && p;
                if (system == isLoadable || inPlace != isInPlace) filtered.RemoveProjectFamilyInstanceRow(instance);
            }
            return filtered;
        }

        /// <summary>The families of every category but the excluded ones.</summary>
        private DashboardDS.ProjectFamilyDataTable FilterRevitFamiliesForComparison(DashboardDS ds, DashboardDS.ProjectFamilyDataTable families, List<BuiltInCategory> excludedCategories)
        {
            List<BuiltInCategory> categories = ds.Category.Where(c => c.RowState != DataRowState.Deleted).Select(c => (BuiltInCategory)c.ID)
                .Where(c => excludedCategories == null || !excludedCategories.Contains(c)).ToList();
            return FilterProjectFamilies(ds, families, categories);
        }

        /// <summary>The tree the worksheet shows: a copy of the results.</summary>
        private List<ComparisonNode> RemapNodes(List<ComparisonNode> tree, bool compareCategories, bool compareFamilies, bool compareTypes, bool filterOnView, bool filterOnLevel, bool filterOnCategory)
            => CopyNodes(tree);
    }

    /// <summary>The rows of a snapshot that stand (not deleted), as the filters read them.</summary>
    internal static class DashboardRowsExtensions
    {
        internal static IEnumerable<T> GetValidRows<T>(this TypedTableBase<T> table, DashboardDS.ProjectFileSnapshotRow snapshot) where T : DataRow =>
            table.Where(row => row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached
                && (!row.Table.Columns.Contains("ProjectFileSnapshotID") || Equals(row["ProjectFileSnapshotID"], snapshot.ID)));

        internal static IEnumerable<T> GetValidRows<T>(this TypedTableBase<T> table) where T : DataRow =>
            table.Where(row => row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached);
    }
}
