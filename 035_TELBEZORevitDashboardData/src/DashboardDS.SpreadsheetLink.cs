// Written from the callers (SpreadsheetLink, 184): the DashboardDS members it reads that no piece holds: a family
// parameter value's "has a value" flag, a schedule field's parameter element id (the column the DAL fills), and a
// snapshot's valid parameter definitions.
namespace TELBEZO.Revit.DashboardData {
    using System.Collections.Generic;
    using System.Linq;
    public partial class DashboardDS {
        public partial class ProjectFamilyParameterValueRow {
            public bool HasValue => !IsValueNull();
        }
        public partial class ProjectScheduleFieldRow {
            public int ParameterElementID => Table.Columns.Contains("ParameterElementID") && !IsNull("ParameterElementID") ? (int)this["ParameterElementID"] : -1;
        }
        public partial class ProjectFamilyParameterDefinitionDataTable {
            public List<ProjectFamilyParameterDefinitionRow> GetValidRows(ProjectFileSnapshotRow snapshot) {
                return Common.GetValidRows<ProjectFamilyParameterDefinitionRow>(this).Where(r => snapshot == null || r.ProjectFileSnapshotID == snapshot.ID).ToList();
            }
        }
    }
}
