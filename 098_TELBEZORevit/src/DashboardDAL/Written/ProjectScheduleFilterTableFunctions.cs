using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Written from its caller (ProjectScheduleDefinitionTableFunctions): one ProjectScheduleFilter row for
    /// each filter of a schedule (the field it tests, the test and the value), when the filters include schedule filters.
    /// </summary>
    internal static class ProjectScheduleFilterTableFunctions
    {
        internal static void PopulateProjectScheduleFilterTable(ViewSchedule viewSchedule, DashboardDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow,
            DashboardDS.ProjectFileSnapshotRow projectFileSnapshotRow, GetProjectDataFilters getProjectDataFilters, bool clearExisting)
        {
            if (viewSchedule == null) throw new ArgumentNullException(nameof(viewSchedule));
            if (projectScheduleDefinitionRow == null) throw new ArgumentNullException(nameof(projectScheduleDefinitionRow));
            if (getProjectDataFilters == null) throw new ArgumentNullException(nameof(getProjectDataFilters));
            DashboardDS dashboardDS = (DashboardDS)projectFileSnapshotRow.Table.DataSet;
            if (clearExisting)
                Common.GetDataSetTools().DeleteAllRowsAndChildTableRows(dashboardDS.ProjectScheduleFilter, true);
            if (!getProjectDataFilters.IncludeProjectScheduleFilter || viewSchedule.Definition == null)
                return;
            int filterIndex = 0;
            foreach (ScheduleFilter filter in viewSchedule.Definition.GetFilters())
            {
                DashboardDS.ProjectScheduleFilterRow row = dashboardDS.ProjectScheduleFilter.AddProjectScheduleFilterRow(projectScheduleDefinitionRow.ElementID, projectFileSnapshotRow.ID);
                row["FilterIndex"] = filterIndex++;
                row["ProjectScheduleFieldID"] = filter.FieldId.IntegerValue;
                row["FilterType"] = (int)filter.FilterType;
                row["Value"] = filter.GetStringValue();
            }
        }
    }
}
