// Written from the callers (SpreadsheetLink's SpreadsheetFunctions): the DashboardDS members it reads that no piece holds: whether a family's,
// a type's or an instance's parameter value is read-only (the IsReadOnly column the dashboard DAL writes) and the
// family a family's parameter value belongs to.
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectFamilyParameterValueRow {
            public bool IsReadOnly { get { return (ExtraColumnValue(this, "IsReadOnly") as bool?) ?? false; } }
            public ProjectFamilyRow ProjectFamilyRowParent {
                get { return ((DashboardDS)this.Table.DataSet).ProjectFamily.FindByElementIDProjectFileSnapshotID(this.ProjectFamilyElementID, this.ProjectFileSnapshotID); }
            }
        }
        public partial class ProjectFamilyTypeParameterValueRow {
            public bool IsReadOnly { get { return (ExtraColumnValue(this, "IsReadOnly") as bool?) ?? false; } }
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public bool IsReadOnly { get { return (ExtraColumnValue(this, "IsReadOnly") as bool?) ?? false; } }
        }
    }
}
