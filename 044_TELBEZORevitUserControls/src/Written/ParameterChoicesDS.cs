using System;
using System.Data;

namespace TELBEZO.Revit.UserControls
{
    /// <summary>
    /// Typed data set of the parameters a filter can choose from (written from its callers; only the members they call).
    /// ParameterChoice: one row per parameter name and legacy parameter type; BuiltInParameterID is set for built-in ones.
    /// ParameterChoiceForge: the same by spec type id (the form of Revit 2022 on), keyed by name and spec.
    /// </summary>
    public class ParameterChoicesDS : DataSet
    {
        public ParameterChoicesDS()
        {
            DataSetName = "ParameterChoicesDS";
            Tables.Add(new ParameterChoiceDataTable());
            Tables.Add(new ParameterChoiceForgeDataTable());
        }

        public ParameterChoiceDataTable ParameterChoice { get { return (ParameterChoiceDataTable)Tables["ParameterChoice"]; } }
        public ParameterChoiceForgeDataTable ParameterChoiceForge { get { return (ParameterChoiceForgeDataTable)Tables["ParameterChoiceForge"]; } }

        /// <summary>Reads the choices kept in an XML file (the library of additional parameters).</summary>
        public void LoadFromFile(string fileName) { ReadXml(fileName); }

        public void SaveToFile(string fileName) { WriteXml(fileName, XmlWriteMode.IgnoreSchema); }

        public class ParameterChoiceDataTable : TypedTableBase<ParameterChoiceRow>
        {
            public ParameterChoiceDataTable()
            {
                TableName = "ParameterChoice";
                Columns.Add("ParameterName", typeof(string));
                Columns.Add("ParameterTypeID", typeof(int));
                Columns.Add("BuiltInParameterID", typeof(int));
                PrimaryKey = new[] { Columns["ParameterName"], Columns["ParameterTypeID"] };
            }

            public ParameterChoiceRow this[int index] { get { return (ParameterChoiceRow)Rows[index]; } }

            public ParameterChoiceRow AddParameterChoiceRow(string parameterName, int parameterTypeID, int builtInParameterID)
            {
                ParameterChoiceRow row = (ParameterChoiceRow)NewRow();
                row.ItemArray = new object[] { parameterName, parameterTypeID, builtInParameterID };
                Rows.Add(row);
                return row;
            }

            public ParameterChoiceRow FindByParameterNameParameterTypeID(string parameterName, int parameterTypeID)
            {
                return (ParameterChoiceRow)Rows.Find(new object[] { parameterName, parameterTypeID });
            }

            /// <summary>The row whose display text (name and type symbol, as the combo boxes show it) is the given text.</summary>
            public ParameterChoiceRow FindByDisplayText(string displayText)
            {
                foreach (ParameterChoiceRow row in this)
                {
                    if (row.RowState != DataRowState.Deleted && row.GetDisplayText() == displayText) { return row; }
                }
                return null;
            }

            protected override DataTable CreateInstance() { return new ParameterChoiceDataTable(); }
            protected override Type GetRowType() { return typeof(ParameterChoiceRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterChoiceRow(builder); }
        }

        public class ParameterChoiceRow : DataRow
        {
            internal ParameterChoiceRow(DataRowBuilder builder) : base(builder) { }

            public string ParameterName { get { return (string)this["ParameterName"]; } set { this["ParameterName"] = value; } }
            public int ParameterTypeID { get { return (int)this["ParameterTypeID"]; } set { this["ParameterTypeID"] = value; } }
            public int BuiltInParameterID { get { return (int)this["BuiltInParameterID"]; } set { this["BuiltInParameterID"] = value; } }
            public bool IsBuiltInParameterIDNull() { return IsNull("BuiltInParameterID"); }
            public void SetBuiltInParameterIDNull() { this["BuiltInParameterID"] = DBNull.Value; }

            /// <summary>The name with the symbol of its parameter type, e.g. "Width &lt;Length&gt;".</summary>
            public string GetDisplayText() { return ParameterUtils.GetDisplayNameAndSymbol(ParameterName, ParameterTypeID); }

            /// <summary>The combo boxes list these rows and show this text.</summary>
            public override string ToString() { return GetDisplayText(); }
        }

        public class ParameterChoiceForgeDataTable : TypedTableBase<ParameterChoiceForgeRow>
        {
            public ParameterChoiceForgeDataTable()
            {
                TableName = "ParameterChoiceForge";
                Columns.Add("ParameterName", typeof(string));
                Columns.Add("SpecTypeIdTypeIdVersionless", typeof(string));
                Columns.Add("ParameterTypeIdTypeIdVersionless", typeof(string));
                PrimaryKey = new[] { Columns["ParameterName"], Columns["SpecTypeIdTypeIdVersionless"] };
            }

            public ParameterChoiceForgeRow AddParameterChoiceForgeRow(string parameterName, string specTypeIdTypeIdVersionless, string parameterTypeIdTypeIdVersionless)
            {
                ParameterChoiceForgeRow row = (ParameterChoiceForgeRow)NewRow();
                row.ItemArray = new object[] { parameterName, specTypeIdTypeIdVersionless, parameterTypeIdTypeIdVersionless };
                Rows.Add(row);
                return row;
            }

            public ParameterChoiceForgeRow FindByParameterNameSpecTypeIdTypeIdVersionless(string parameterName, string specTypeIdTypeIdVersionless)
            {
                return (ParameterChoiceForgeRow)Rows.Find(new object[] { parameterName, specTypeIdTypeIdVersionless });
            }

            protected override DataTable CreateInstance() { return new ParameterChoiceForgeDataTable(); }
            protected override Type GetRowType() { return typeof(ParameterChoiceForgeRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterChoiceForgeRow(builder); }
        }

        public class ParameterChoiceForgeRow : DataRow
        {
            internal ParameterChoiceForgeRow(DataRowBuilder builder) : base(builder) { }

            public string ParameterName { get { return (string)this["ParameterName"]; } set { this["ParameterName"] = value; } }
            public string SpecTypeIdTypeIdVersionless { get { return (string)this["SpecTypeIdTypeIdVersionless"]; } set { this["SpecTypeIdTypeIdVersionless"] = value; } }
            public void SetParameterTypeIdTypeIdVersionlessNull() { this["ParameterTypeIdTypeIdVersionless"] = DBNull.Value; }
        }
    }
}
