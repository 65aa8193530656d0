// Written from the callers (PlotterAndExporter): the DashboardDS members it reads that no piece holds: a view's title on
// sheets, a view discipline's display name and the unit symbol of a family instance parameter value. The added columns are
// put on their tables when the table ends its initialisation, so the other pieces stay as they are.
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectViewDataTable {
            // UniqueID: the dashboard DAL writes it too (DashboardDS.DashboardDAL.cs).
            public override void EndInit() { AddStringColumns(this, "Title", "UniqueID"); base.EndInit(); }
        }
        public partial class ProjectViewRow {
            public string Title { get { return ColumnValue<string>(this, this.Table.Columns["Title"]); } set { this["Title"] = value; } }
            public bool IsTitleNull() { return this.IsNull("Title"); }
        }
        public partial class ViewDisciplineDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayName"); base.EndInit(); }
        }
        public partial class ViewDisciplineRow {
            public string DisplayName { get { return ColumnValue<string>(this, this.Table.Columns["DisplayName"]); } set { this["DisplayName"] = value; } }
        }
        public partial class ProjectFamilyInstanceParameterValueDataTable {
            // IsReadOnly: the dashboard DAL writes it too (DashboardDS.DashboardDAL.cs).
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); AddBoolColumns(this, "IsReadOnly"); base.EndInit(); }
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public string DisplayUnitsSymbol { get { return ColumnValue<string>(this, this.Table.Columns["DisplayUnitsSymbol"]); } set { this["DisplayUnitsSymbol"] = value; } }
            public bool IsDisplayUnitsSymbolNull() { return this.IsNull("DisplayUnitsSymbol"); }
        }
    }
}
// The forms PlotterAndExporter adds a parameter definition in (element, snapshot, family, name, group, type and storage
// rows, seven flags, GUID, built-in and virtual ids, category row, description, flag, spec, group and parameter type ids)
// and a family instance's parameter value in (definition, snapshot, instance, family, two flags, values, unit symbol row,
// symbol, prefixed) are the dashboard DAL's, in DashboardDS.DashboardDAL.cs: the definitions it adds get the same
// instance, read-only and built-in values, and are neither family nor phase ones.
