// SnapshotTableFunctions' snapshot row under the names SpreadsheetFunctions calls it by.
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class SnapshotTableFunctions
    {
        internal static DashboardDS.ProjectFileSnapshotRow GetProjectFileSnapshot(DashboardDS data) => GetSnapshot(data);
        internal static DashboardDS.ProjectFileSnapshotRow GetProjectFileSnapshotRow(DashboardDS data) => GetSnapshot(data);
    }
}
