using System;
using System.Data;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Typed data set of the parameters a name is made from (written from its callers; only the members they call).
    /// NamingParameter: one row a name component (a parameter and its value, or custom text 1/2), keyed by Name.
    /// </summary>
    public class NamingParameterDS : DataSet
    {
        public NamingParameterDS()
        {
            DataSetName = "NamingParameterDS";
            Tables.Add(new NamingParameterDataTable());
        }

        public NamingParameterDataTable NamingParameter { get { return (NamingParameterDataTable)Tables["NamingParameter"]; } }

        public class NamingParameterDataTable : TypedTableBase<NamingParameterRow>
        {
            /// <summary>The number of naming parameters (ModelCompare's scheduler settings check there is one).</summary>
            public int Count => Rows.Count;

            public NamingParameterDataTable()
            {
                TableName = "NamingParameter";
                Columns.Add("Name", typeof(string));
                Columns.Add("Value", typeof(string));
                Columns.Add("IsCustomText1", typeof(bool));
                Columns.Add("IsCustomText2", typeof(bool));
                Columns.Add("IsFromFirstSourceList", typeof(bool));
                Columns.Add("SortOrder", typeof(int));
                Columns.Add("Description", typeof(string));
                Columns.Add("FoundInSourceList", typeof(bool)).DefaultValue = true;
            }

            public NamingParameterRow this[int index] { get { return (NamingParameterRow)Rows[index]; } }

            public NamingParameterRow AddNamingParameterRow(string name, string value, bool isCustomText1, bool isCustomText2,
                bool isFromFirstSourceList, int sortOrder, string description)
            {
                NamingParameterRow row = (NamingParameterRow)NewRow();
                row.Name = name;
                row.Value = value;
                row.IsCustomText1 = isCustomText1;
                row.IsCustomText2 = isCustomText2;
                row.IsFromFirstSourceList = isFromFirstSourceList;
                row.SortOrder = sortOrder;
                row["Description"] = (object)description ?? DBNull.Value;
                Rows.Add(row);
                return row;
            }

            public NamingParameterRow FindByName(string name)
            {
                foreach (NamingParameterRow row in this)
                {
                    if (row.RowState != DataRowState.Deleted && row.Name == name) { return row; }
                }
                return null;
            }

            protected override DataTable CreateInstance() { return new NamingParameterDataTable(); }
            protected override Type GetRowType() { return typeof(NamingParameterRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new NamingParameterRow(builder); }
        }

        public class NamingParameterRow : DataRow
        {
            internal NamingParameterRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public string Value { get { return IsNull("Value") ? null : (string)this["Value"]; } set { this["Value"] = (object)value ?? DBNull.Value; } }
            public bool IsCustomText1 { get { return (bool)this["IsCustomText1"]; } set { this["IsCustomText1"] = value; } }
            public bool IsCustomText2 { get { return (bool)this["IsCustomText2"]; } set { this["IsCustomText2"] = value; } }
            public bool IsFromFirstSourceList { get { return (bool)this["IsFromFirstSourceList"]; } set { this["IsFromFirstSourceList"] = value; } }
            public int SortOrder { get { return (int)this["SortOrder"]; } set { this["SortOrder"] = value; } }
            public bool FoundInSourceList { get { return (bool)this["FoundInSourceList"]; } set { this["FoundInSourceList"] = value; } }

            /// <summary>
            /// Whether the row names the same component as another: same name (case-sensitive or not), same source
            /// list and same custom-text kind. Values are not compared.
            /// </summary>
            public bool Equals(NamingParameterRow other, bool caseSensitive)
            {
                if (other == null) { return false; }
                return string.Equals(Name, other.Name, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)
                    && IsFromFirstSourceList == other.IsFromFirstSourceList
                    && IsCustomText1 == other.IsCustomText1 && IsCustomText2 == other.IsCustomText2;
            }
        }
    }
}
