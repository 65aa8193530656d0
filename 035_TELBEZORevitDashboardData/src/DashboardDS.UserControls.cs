// Written from the callers (TELBEZO.Revit.UserControls' parameter filtering control): the DashboardDS members it reads that
// no piece holds: whether a family/type/phase parameter value row has a value, the phase value's text, the spec and
// unit symbols of a legacy parameter type, the look-ups by legacy enum values and the display name column of a parameter type.
// The added columns are put on their tables when the table ends its initialisation, so the other pieces stay as they are.
namespace TELBEZO.Revit.DashboardData {
    using System.Collections.Generic;
    using System.Data;
    public partial class DashboardDS {
        internal static bool HasText(DataRow row) {
            return !row.IsNull("ValueAsString") && ((string)row["ValueAsString"]).Length > 0;
        }
        public partial class ProjectFamilyInstanceParameterValueRow {
            public bool HasValue { get { return HasText(this); } }
        }
        public partial class ProjectFamilyTypeParameterValueRow {
            public bool HasValue { get { return HasText(this); } }
        }
        public partial class ProjectFamilyInstancePhaseParameterValueDataTable {
            public override void EndInit() { AddStringColumns(this, "ValueAsString"); base.EndInit(); }
        }
        public partial class ProjectFamilyInstancePhaseParameterValueRow {
            public string ValueAsString { get { return ColumnValue<string>(this, this.Table.Columns["ValueAsString"]); } set { this["ValueAsString"] = value; } }
            public bool HasValue { get { return HasText(this); } }
        }
        public partial class ParameterTypeIdDataTable {
            public override void EndInit() {
                if (!this.Columns.Contains("LegacyBuiltInParameterEnumValue")) { this.Columns.Add("LegacyBuiltInParameterEnumValue", typeof(int)); }
                base.EndInit();
            }
            public ParameterTypeIdRow FindByLegacyBuiltInParameterEnumValue(int LegacyBuiltInParameterEnumValue) {
                foreach (ParameterTypeIdRow row in this) {
                    if (row.RowState != DataRowState.Deleted && !row.IsNull("LegacyBuiltInParameterEnumValue") && (int)row["LegacyBuiltInParameterEnumValue"] == LegacyBuiltInParameterEnumValue) { return row; }
                }
                return null;
            }
        }
        public partial class SpecTypeIdDataTable {
            public SpecTypeIdRow FindByLegacyParameterTypeEnumValue(int LegacyParameterTypeEnumValue) {
                foreach (SpecTypeIdRow row in this) {
                    if (row.RowState != DataRowState.Deleted && !row.IsNull(this.LegacyParameterTypeEnumValueColumn) && row.LegacyParameterTypeEnumValue == LegacyParameterTypeEnumValue) { return row; }
                }
                return null;
            }
        }
        public partial class ParameterTypeDataTable {
            public DataColumn DisplayNameColumn { get { return this.Columns["DisplayName"]; } }
        }
        public partial class ParameterTypeRow {
            // The spec that stands for this legacy parameter type.
            public SpecTypeIdRow GetSpecTypeIdRow() {
                return ((DashboardDS)this.Table.DataSet).SpecTypeId.FindByLegacyParameterTypeEnumValue(this.ID);
            }
            // The unit symbols of this parameter type's spec, through its unit types.
            public List<SymbolTypeIdRow> GetSymbolTypeIdRows() {
                List<SymbolTypeIdRow> rows = new List<SymbolTypeIdRow>();
                SpecTypeIdRow spec = GetSpecTypeIdRow();
                if (spec == null) { return rows; }
                foreach (UnitTypeIdRow unit in spec.GetUnitTypeIdRows()) {
                    foreach (SymbolTypeIdRow symbol in unit.GetSymbolTypeIdRows()) {
                        if (!rows.Contains(symbol)) { rows.Add(symbol); }
                    }
                }
                return rows;
            }
        }
    }
}
