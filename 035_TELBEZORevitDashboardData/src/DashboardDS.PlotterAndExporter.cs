// Written from the callers (PlotterAndExporter): the DashboardDS members it reads that no piece holds: a view's title on
// sheets, a view discipline's display name and the unit symbol of a family instance parameter value. The added columns are
// put on their tables when the table ends its initialisation, so the other pieces stay as they are.
namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS {
        public partial class ProjectViewDataTable {
            public override void EndInit() { AddStringColumns(this, "Title"); base.EndInit(); }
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
            public override void EndInit() { AddStringColumns(this, "DisplayUnitsSymbol"); base.EndInit(); }
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public string DisplayUnitsSymbol { get { return ColumnValue<string>(this, this.Table.Columns["DisplayUnitsSymbol"]); } set { this["DisplayUnitsSymbol"] = value; } }
            public bool IsDisplayUnitsSymbolNull() { return this.IsNull("DisplayUnitsSymbol"); }
        }
    }
}
