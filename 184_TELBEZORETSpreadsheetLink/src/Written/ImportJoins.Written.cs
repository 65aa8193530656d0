// Other names the import and element creation give members of MaterialFunctions, TextNoteFunctions, PhaseFunctions,
// LevelFunctions, TitleblockFunctions, ScheduleFunctions, SnapshotTableFunctions, ProjectDataFunctions,
// DataStorageFunctions, FamilyParameterDefinitionTableFunctions, ComparisonOperatorFunctions, ComboBoxItemFunctions,
// BuiltInParameterGroupFunctions and ParameterValue (one class each below, joined to the member named beside it).
using System.Collections.Generic;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class MaterialFunctions
    {
        internal static bool ContainsMaterial(Document doc, string name) => Common_MaterialExistsInProject(doc, name);
        internal static void SetMaterialName(Document doc, Transaction tr, Material material, string name, out bool changed) => Common_ResetMaterialDirtyFlag(doc, tr, material, name, out changed);
        internal static void SetMaterialColorRed(Document doc, Transaction tr, Material material, string value, out bool changed) => Common_ResetMaterialDirtyFlagr(doc, tr, material, value, out changed);
        internal static void SetMaterialColorGreen(Document doc, Transaction tr, Material material, string value, out bool changed) => Common_ResetMaterialDirtyFlagg(doc, tr, material, value, out changed);
        internal static void SetMaterialColorBlue(Document doc, Transaction tr, Material material, string value, out bool changed) => Common_ResetMaterialDirtyFlagb(doc, tr, material, value, out changed);
    }

    partial class TextNoteFunctions
    {
        internal static void SetTextNoteText(Document doc, Transaction tr, TextNote textNote, string text, out bool changed) => UpdateText(doc, tr, textNote, text, out changed);
    }

    partial class PhaseFunctions
    {
        internal static Phase GetPhase(Document doc, int phaseId) => getPhaseByElementID(doc, phaseId);
    }

    partial class LevelFunctions
    {
        internal static Level GetLevel(Document doc, int levelId) => LevelFromIntV(doc, levelId);
    }

    partial class TitleblockFunctions
    {
        internal static FamilySymbol GetTitleblock(Document doc, int titleblockId) => GetTitleblockType(doc, titleblockId);
    }

    partial class ScheduleFunctions
    {
        internal static Category GetScheduleCategory(int scheduleId, Document doc) => GetRevitCategoryFromScheduleID(scheduleId, doc);
        internal static DashboardDS GetScheduleDashboardDSFromViewSchedule(Document doc) => GetScheduleData(doc);
        // A parameter the import created is added to the sheet's schedule as a field.
        internal static void UpdateScheduleToIncornicateParameterDef(int scheduleId, string parameterName, Document doc, Transaction tr)
            => AddToScheduleParameterFieldsCollection(scheduleId, parameterName, doc, tr);
    }

    partial class SnapshotTableFunctions
    {
        internal static DashboardDS.ProjectFileSnapshotRow getSnapshotRow(DashboardDS ds) => GetSnapshot(ds);
        internal static DashboardDS.ProjectFileSnapshotRow LatestProjectSnapshotFromProjectDB(DashboardDS ds) => GetSnapshot(ds);
        internal static DashboardDS.ProjectFileSnapshotRow GetCurrentProjectFileSnapshot(DashboardDS ds) => GetSnapshot(ds);
    }

    partial class ProjectDataFunctions
    {
        internal static DashboardDS DashboardDataFromProjectCategory(CategoryItem item) => GetProjectData(item);
        internal static DashboardDS GetProjectFamilyDS(CategoryItem item) => GetProjectData(item);
    }

    static partial class DataStorageFunctions
    {
        internal static ProjectSettingsDS RetrieveDataStoredInDocument(Document doc) => GetStoredSettingsFromDocument(doc);
        internal static void StoreDataInDocument(Document doc, ProjectSettingsDS settings) => StoreSettingsToDocument(doc, settings);
    }

    partial class FamilyParameterDefinitionTableFunctions
    {
        internal static List<DashboardDS.ProjectFamilyParameterDefinitionRow> GetRows(string name, int parameterTypeId, DashboardDS ds) => RowsFromNameAndType(name, parameterTypeId, ds);
    }

    partial class ComparisonOperatorFunctions
    {
        internal static List<ComparisonOperator> GetComparisonOperators(DashboardDS.ProjectFamilyParameterDefinitionRow row, Parameter parameter) => ValidComparisonOperators(row, parameter);
        internal static string GetDescription(ComparisonOperator comparisonOperator) => ComparisonOperatorString(comparisonOperator);
    }

    partial class ComboBoxItemFunctions
    {
        internal static ComboBoxItem CreateComboBoxItem(ComparisonOperator comparisonOperator) => GetComboBoxItemFromComparisonOperator(comparisonOperator);
    }

    partial class BuiltInParameterGroupFunctions
    {
        internal static SortedList<string, BuiltInParameterGroup> RetGetBuiltInParameterList() => GetSortedParameterGroupsDictionary();
    }

    partial class ParameterValue
    {
        internal List<DisplayBackgroundValue> BackgroundValues => ValueList;
        internal static DisplayBackgroundValue GetValue(Parameter parameter) => AsValueString(parameter);
        internal static DisplayBackgroundValue GetDisplayValueAndDecimalValue(Parameter parameter) => AsValueString(parameter);
    }

    partial class DisplayBackgroundValue
    {
        internal decimal? GetParameterValueAsDecimal() => BackgroundValue;
    }

    partial class ComboBoxItem
    {
        internal object ObjectValue => Value;
    }
}
