// ParameterItem's members under the names the pieces call them by: its category item and that item's name, its
// element id, its built-in parameter (from its definition; none for a schedule field or a shared/project parameter),
// its definition row and its schedule field row.
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterItem
    {
        internal string ParameterName() => Name;
        internal int ParameterID() => RevitParameterElementId;
        internal int GetCategoryId() => CategoryItem.GetCategoryId();
        internal DashboardDS.ProjectFamilyParameterDefinitionRow GetParameterRow() => ProjectFamilyParameterDefinition;
        internal void SetIsCalculatedParameter(bool isCalculated) => IsCalculated = isCalculated;

        // The check mark of the parameter's row in the parameters list, kept with the item when the rows are rebuilt.
        private bool isChecked;
        internal void SetChecked(bool value) => isChecked = value;
        internal bool IsChecked() => isChecked;
        internal CategoryItem getCategoryItem() => CategoryItem;
        internal CategoryItem GetCategory() => CategoryItem;
        internal CategoryItem ParameterCategoryItemParentCategory() => CategoryItem;
        internal string GetCategoryName() => CategoryItem.Name;
        internal int ID => RevitParameterElementId;
        internal CategoryItem ParentCategoryItem => CategoryItem;
        internal bool IsCalculatedParameter => IsCalculated;
        internal DashboardDS.ProjectFamilyParameterDefinitionRow GetDefinitionRow() => ProjectFamilyParameterDefinition;
        internal DashboardDS.ProjectScheduleFieldRow GetProjectScheduleFieldRow() => ProjectScheduleFieldRow;
        internal DashboardDS.ProjectScheduleFieldRow GetProjectScheduleField() => ProjectScheduleFieldRow;

        internal BuiltInParameter GetBuiltInParameter()
            => _projectFamilyParameterDefinition == null || _projectFamilyParameterDefinition.IsBuiltInParameterIDNull()
                ? BuiltInParameter.INVALID : (BuiltInParameter)_projectFamilyParameterDefinition.BuiltInParameterID;

        internal int BuiltInParameterID() => (int)GetBuiltInParameter();
    }
}
