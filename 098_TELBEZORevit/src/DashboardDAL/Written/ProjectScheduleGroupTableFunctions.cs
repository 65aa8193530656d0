using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its caller (ProjectScheduleDefinitionTableFunctions): one ProjectScheduleGroup row for each
    /// field a schedule is sorted or grouped by (its order, header, footer and blank line), when the filters include
    /// schedule grouping.
    /// </summary>
    internal static class ProjectScheduleGroupTableFunctions
    {
        internal static void PopulateProjectScheduleGroupTable(ViewSchedule viewSchedule, DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters, bool clearExisting)
        {
            if (viewSchedule == null) throw new ArgumentNullException(nameof(viewSchedule));
            if (projectScheduleDefinitionRow == null) throw new ArgumentNullException(nameof(projectScheduleDefinitionRow));
            if (getProjectDataFilters == null) throw new ArgumentNullException(nameof(getProjectDataFilters));
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
            if (clearExisting)
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectScheduleGroup, true);
            if (!getProjectDataFilters.IncludeProjectScheduleGroup || viewSchedule.Definition == null)
                return;
            int groupIndex = 0;
            foreach (ScheduleSortGroupField field in viewSchedule.Definition.GetSortGroupFields())
            {
                DashboardDS.ProjectScheduleGroupRow row = dashboardDS.ProjectScheduleGroup.AddProjectScheduleGroupRow(projectScheduleDefinitionRow.ElementID, projectFileSnapshotRow.ID);
                row["GroupIndex"] = groupIndex++;
                row["ProjectScheduleFieldID"] = field.FieldId.IntegerValue;
                row["SortOrder"] = (int)field.SortOrder;
                row["ShowHeader"] = field.ShowHeader;
                row["ShowFooter"] = field.ShowFooter;
                row["ShowBlankLine"] = field.ShowBlankLine;
            }
        }
    }
}
