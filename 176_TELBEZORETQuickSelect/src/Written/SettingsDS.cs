using System;
using System.Data;

namespace TELBEZO.RET.QuickSelect
{
    /// <summary>
    /// One search of a selection set: a typed DataSet of one table, Settings, whose single row names the scope, then
    /// either a saved filter or a category with an optional parameter comparison, and how the found elements change
    /// the selection. Written in its plainest form with the columns and members its callers use.
    /// </summary>
    public class SettingsDS : DataSet
    {
        public SettingsDS()
        {
            DataSetName = "SettingsDS";
            Tables.Add(new SettingsDataTable());
        }

        public SettingsDataTable Settings => (SettingsDataTable)Tables["Settings"];

        public class SettingsDataTable : TypedTableBase<SettingsRow>
        {
            public SettingsDataTable()
            {
                TableName = "Settings";
                Columns.Add("SelectionScope", typeof(int)).AllowDBNull = false;
                Columns.Add("Filter", typeof(string));
                Columns.Add("Category", typeof(int));
                Columns.Add("ParameterName", typeof(string));
                Columns.Add("IsInstanceParameter", typeof(bool));
                Columns.Add("ComparisonOperator", typeof(int));
                Columns.Add("ValueAsString", typeof(string));
                Columns.Add("ValueInSystemUnit", typeof(decimal));
                Columns.Add("MatchCase", typeof(bool));
                Columns.Add("BuiltInParameterID", typeof(int));
                Columns.Add("AddToSelectionSet", typeof(bool));
                Columns.Add("RemoveFromSelectionSet", typeof(bool));
                Columns.Add("ReplaceSelectionSet", typeof(bool));
            }

            public SettingsRow this[int index] => (SettingsRow)Rows[index];

            public SettingsRow AddSettingsRow(int SelectionScope, string Filter, int Category, string ParameterName, bool IsInstanceParameter,
                int ComparisonOperator, string ValueAsString, decimal ValueInSystemUnit, bool MatchCase, int BuiltInParameterID,
                bool AddToSelectionSet, bool RemoveFromSelectionSet, bool ReplaceSelectionSet)
            {
                SettingsRow row = (SettingsRow)NewRow();
                row.ItemArray = new object[] { SelectionScope, Filter, Category, ParameterName, IsInstanceParameter, ComparisonOperator,
                    ValueAsString, ValueInSystemUnit, MatchCase, BuiltInParameterID, AddToSelectionSet, RemoveFromSelectionSet, ReplaceSelectionSet };
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance() => new SettingsDataTable();

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new SettingsRow(builder);

            protected override Type GetRowType() => typeof(SettingsRow);
        }

        /// <summary>Reading a null column throws, as a typed DataSet's row does; callers ask Is...Null first.</summary>
        public class SettingsRow : DataRow
        {
            internal SettingsRow(DataRowBuilder builder) : base(builder) { }

            private T Get<T>(string column)
            {
                if (IsNull(column)) throw new StrongTypingException("The value for column '" + column + "' in table 'Settings' is DBNull.", null);
                return (T)this[column];
            }

            public int SelectionScope { get => Get<int>("SelectionScope"); set => this["SelectionScope"] = value; }
            public string Filter { get => Get<string>("Filter"); set => this["Filter"] = value; }
            public int Category { get => Get<int>("Category"); set => this["Category"] = value; }
            public string ParameterName { get => Get<string>("ParameterName"); set => this["ParameterName"] = value; }
            public bool IsInstanceParameter { get => Get<bool>("IsInstanceParameter"); set => this["IsInstanceParameter"] = value; }
            public int ComparisonOperator { get => Get<int>("ComparisonOperator"); set => this["ComparisonOperator"] = value; }
            public string ValueAsString { get => Get<string>("ValueAsString"); set => this["ValueAsString"] = value; }
            public decimal ValueInSystemUnit { get => Get<decimal>("ValueInSystemUnit"); set => this["ValueInSystemUnit"] = value; }
            public bool MatchCase { get => Get<bool>("MatchCase"); set => this["MatchCase"] = value; }
            public int BuiltInParameterID { get => Get<int>("BuiltInParameterID"); set => this["BuiltInParameterID"] = value; }
            public bool AddToSelectionSet { get => Get<bool>("AddToSelectionSet"); set => this["AddToSelectionSet"] = value; }
            public bool RemoveFromSelectionSet { get => Get<bool>("RemoveFromSelectionSet"); set => this["RemoveFromSelectionSet"] = value; }
            public bool ReplaceSelectionSet { get => Get<bool>("ReplaceSelectionSet"); set => this["ReplaceSelectionSet"] = value; }

            public bool IsFilterNull() => IsNull("Filter");
            public bool IsCategoryNull() => IsNull("Category");
            public bool IsParameterNameNull() => IsNull("ParameterName");
            public bool IsValueAsStringNull() => IsNull("ValueAsString");
            public bool IsValueInSystemUnitNull() => IsNull("ValueInSystemUnit");
            public bool IsMatchCaseNull() => IsNull("MatchCase");
            public bool IsBuiltInParameterIDNull() => IsNull("BuiltInParameterID");

            public void SetFilterNull() => this["Filter"] = DBNull.Value;
            public void SetCategoryNull() => this["Category"] = DBNull.Value;
            public void SetParameterNameNull() => this["ParameterName"] = DBNull.Value;
            public void SetIsInstanceParameterNull() => this["IsInstanceParameter"] = DBNull.Value;
            public void SetComparisonOperatorNull() => this["ComparisonOperator"] = DBNull.Value;
            public void SetValueAsStringNull() => this["ValueAsString"] = DBNull.Value;
            public void SetValueInSystemUnitNull() => this["ValueInSystemUnit"] = DBNull.Value;
            public void SetMatchCaseNull() => this["MatchCase"] = DBNull.Value;
            public void SetBuiltInParameterIDNull() => this["BuiltInParameterID"] = DBNull.Value;
        }
    }
}
