// ParameterItem's members that SpreadsheetFunctions calls and no piece holds.
namespace TELBEZO.RET.SpreadsheetLink
{
    partial class ParameterItem
    {
        /// <summary>A schedule field hidden in its schedule.</summary>
        internal bool IsHidden()
            => _projectScheduleFieldRow != null && _projectScheduleFieldRow.Table.Columns.Contains("IsHidden")
               && !_projectScheduleFieldRow.IsNull("IsHidden") && (bool)_projectScheduleFieldRow["IsHidden"];

        /// <summary>Whether the user chose to fill the column with the item's formula.</summary>
        internal bool ShouldPopulateFormula() => ContainCalculation;
        internal bool IsSelected() => IsChecked();
        /// <summary>An item made from a schedule's field (a project parameter of the schedule).</summary>
        internal bool IsProjectParameter() => _projectScheduleFieldRow != null;
    }
}
