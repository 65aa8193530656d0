// Written from the callers (shared parameter file tools, type catalog DAL, family preview generator data): the DashboardDS
// members they read that no piece holds: the text each parameter/spec/unit type has in a shared parameter file or a family
// type catalog, the look-ups by those texts, the unit/symbol listings reached through the link tables, the display name
// of a display style and the obsolete / family-creatable flags of a category.
// The added columns are put on their tables when the table ends its initialisation, so the other pieces stay as they are.
namespace TELBEZO.Revit.DashboardData {
    using System;
    using System.Collections.Generic;
    using System.Data;
    public partial class DashboardDS {
        internal static void AddStringColumns(DataTable table, params string[] names) {
            foreach (string name in names) {
                if (!table.Columns.Contains(name)) { table.Columns.Add(new DataColumn(name, typeof(string), null, MappingType.Element)); }
            }
        }
        internal static void AddBoolColumns(DataTable table, params string[] names) {
            foreach (string name in names) {
                if (!table.Columns.Contains(name)) { table.Columns.Add(new DataColumn(name, typeof(bool), null, MappingType.Element)); }
            }
        }
        internal static DataRow FindByString(DataTable table, string columnName, string value) {
            foreach (DataRow row in table.Rows) {
                if (row.RowState != DataRowState.Deleted && !row.IsNull(columnName) && (string)row[columnName] == value) { return row; }
            }
            return null;
        }
        public partial class ParameterTypeDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayName", "SharedParametersFileString"); base.EndInit(); }
            public DataColumn SharedParametersFileStringColumn { get { return this.Columns["SharedParametersFileString"]; } }
        }
        public partial class ParameterTypeRow {
            public string DisplayName { get { return ColumnValue<string>(this, this.Table.Columns["DisplayName"]); } set { this["DisplayName"] = value; } }
            public bool IsDisplayNameNull() { return this.IsNull("DisplayName"); }
            public string SharedParametersFileString { get { return ColumnValue<string>(this, this.Table.Columns["SharedParametersFileString"]); } set { this["SharedParametersFileString"] = value; } }
            public bool IsSharedParametersFileStringNull() { return this.IsNull("SharedParametersFileString"); }
        }
        public partial class SpecTypeIdDataTable {
            public override void EndInit() { AddStringColumns(this, "SharedParametersFileString", "TypeCatalogString"); base.EndInit(); }
            public SpecTypeIdRow FindByTypeCatalogString(string TypeCatalogString) { return (SpecTypeIdRow)FindByString(this, "TypeCatalogString", TypeCatalogString); }
        }
        public partial class SpecTypeIdRow {
            public string SharedParametersFileString { get { return ColumnValue<string>(this, this.Table.Columns["SharedParametersFileString"]); } set { this["SharedParametersFileString"] = value; } }
            public bool IsSharedParametersFileStringNull() { return this.IsNull("SharedParametersFileString"); }
            public string TypeCatalogString { get { return ColumnValue<string>(this, this.Table.Columns["TypeCatalogString"]); } set { this["TypeCatalogString"] = value; } }
            public bool IsTypeCatalogStringNull() { return this.IsNull("TypeCatalogString"); }
            // The unit types of this spec, in the order of the spec/unit link table.
            public List<UnitTypeIdRow> GetUnitTypeIdRows() {
                List<UnitTypeIdRow> rows = new List<UnitTypeIdRow>();
                foreach (SpecTypeIdUnitTypeIdRow link in this.GetSpecTypeIdUnitTypeIdRows()) {
                    if (link.UnitTypeIdRow != null) { rows.Add(link.UnitTypeIdRow); }
                }
                return rows;
            }
        }
        public partial class UnitTypeIdDataTable {
            public override void EndInit() { AddStringColumns(this, "TypeCatalogString"); base.EndInit(); }
            public UnitTypeIdRow FindByTypeCatalogString(string TypeCatalogString) { return (UnitTypeIdRow)FindByString(this, "TypeCatalogString", TypeCatalogString); }
        }
        public partial class UnitTypeIdRow {
            public string TypeCatalogString { get { return ColumnValue<string>(this, this.Table.Columns["TypeCatalogString"]); } set { this["TypeCatalogString"] = value; } }
            public bool IsTypeCatalogStringNull() { return this.IsNull("TypeCatalogString"); }
            // The symbols of this unit type, in the order of the unit/symbol link table (the first is the topmost).
            public List<SymbolTypeIdRow> GetSymbolTypeIdRows() {
                List<SymbolTypeIdRow> rows = new List<SymbolTypeIdRow>();
                foreach (UnitTypeIdSymbolTypeIdRow link in this.GetUnitTypeIdSymbolTypeIdRows()) {
                    if (link.SymbolTypeIdRow != null) { rows.Add(link.SymbolTypeIdRow); }
                }
                return rows;
            }
        }
        public partial class DisplayUnitTypeDataTable {
            public DisplayUnitTypeRow FindByTypeCatalogString(string TypeCatalogString) { return (DisplayUnitTypeRow)FindByString(this, "TypeCatalogString", TypeCatalogString); }
        }
        public partial class CategoryDataTable {
            public override void EndInit() { AddBoolColumns(this, "IsObsolete", "IsFamilyFileCreatable"); base.EndInit(); }
        }
        public partial class CategoryRow {
            public bool IsObsolete { get { return ColumnValue<bool>(this, this.Table.Columns["IsObsolete"]); } set { this["IsObsolete"] = value; } }
            public bool IsFamilyFileCreatable { get { return ColumnValue<bool>(this, this.Table.Columns["IsFamilyFileCreatable"]); } set { this["IsFamilyFileCreatable"] = value; } }
        }
        public partial class DisplayStyleDataTable {
            public override void EndInit() { AddStringColumns(this, "DisplayName"); base.EndInit(); }
        }
        public partial class DisplayStyleRow {
            public string DisplayName { get { return ColumnValue<string>(this, this.Table.Columns["DisplayName"]); } set { this["DisplayName"] = value; } }
        }
    }
}
