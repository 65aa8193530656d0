// Written from the callers (TELBEZO.Revit.FamilyUtils): the DashboardDS members it reads that no piece holds: the display
// names of unit and group type ids, the legacy display unit enum value of a unit type id, the enum name of a parameter type, the look-up of a group type id
// by its legacy built-in group value and the valid rows of the parameter type table.
// The added columns are put on a table when a value is first written, so the other pieces (and their EndInit) stay as they are.
namespace TELBEZO.Revit.DashboardData {
    using System.Collections.Generic;
    using System.Data;
    public partial class DashboardDS {
        internal static object ExtraColumnValue(DataRow row, string name) {
            return row.Table.Columns.Contains(name) && !row.IsNull(name) ? row[name] : null;
        }
        internal static void SetExtraColumnValue(DataRow row, string name, System.Type type, object value) {
            if (!row.Table.Columns.Contains(name)) { row.Table.Columns.Add(name, type); }
            row[name] = value ?? System.Convert.DBNull;
        }
        public partial class UnitTypeIdRow {
            public string DisplayName { get { return (string)ExtraColumnValue(this, "DisplayName"); } set { SetExtraColumnValue(this, "DisplayName", typeof(string), value); } }
            public int LegacyDisplayUnitTypeEnumValue {
                get { object value = ExtraColumnValue(this, "LegacyDisplayUnitTypeEnumValue"); if (value == null) { throw new StrongTypingException("LegacyDisplayUnitTypeEnumValue is DBNull."); } return (int)value; }
                set { SetExtraColumnValue(this, "LegacyDisplayUnitTypeEnumValue", typeof(int), value); }
            }
            public bool IsLegacyDisplayUnitTypeEnumValueNull() { return ExtraColumnValue(this, "LegacyDisplayUnitTypeEnumValue") == null; }
        }
        public partial class GroupTypeIdRow {
            public string DisplayName { get { return (string)ExtraColumnValue(this, "DisplayName"); } set { SetExtraColumnValue(this, "DisplayName", typeof(string), value); } }
        }
        public partial class GroupTypeIdDataTable {
            public GroupTypeIdRow FindByLegacyBuiltInParameterGroupEnumValue(int LegacyBuiltInParameterGroupEnumValue) {
                foreach (GroupTypeIdRow row in this) {
                    if (row.RowState != DataRowState.Deleted && !row.IsLegacyBuiltInParameterGroupEnumValueNull() && row.LegacyBuiltInParameterGroupEnumValue == LegacyBuiltInParameterGroupEnumValue) { return row; }
                }
                return null;
            }
        }
        public partial class ParameterTypeRow {
            public string EnumName { get { return (string)ExtraColumnValue(this, "EnumName"); } set { SetExtraColumnValue(this, "EnumName", typeof(string), value); } }
        }
        public partial class ParameterTypeDataTable {
            public List<ParameterTypeRow> GetValidRows() { return Common.GetValidRows<ParameterTypeRow>(this); }
        }
    }
}
