using System;
using System.Data;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    /// <summary>
    /// The conflicts found while merging two shared parameter files: one row per parameter whose name or
    /// GUID matches one of the other file with a different definition (no file in the tree holds this data set).
    /// </summary>
    public class ParameterConflictDS : DataSet
    {
        public ParameterConflictDS()
        {
            DataSetName = "ParameterConflictDS";
            Tables.Add(ParameterConflict = new ParameterConflictDataTable());
        }

        public ParameterConflictDataTable ParameterConflict { get; private set; }

        public override DataSet Clone()
        {
            ParameterConflictDS cln = (ParameterConflictDS)base.Clone();
            cln.ParameterConflict = (ParameterConflictDataTable)cln.Tables["ParameterConflict"];
            return cln;
        }

        public class ParameterConflictDataTable : TypedTableBase<ParameterConflictRow>
        {
            private static readonly string[] TextColumns = { "ConflictDescription", "MergeFromDataCategory", "MergeFromDataType", "MergeFromDescription",
                "MergeFromGUID", "MergeFromName", "MergeFromTooltipText", "MergeIntoDataCategory", "MergeIntoDataType", "MergeIntoDescription",
                "MergeIntoGUID", "MergeIntoName", "MergeIntoTooltipText" };
            private static readonly string[] IntColumns = { "MergeFromGroupID", "MergeFromVisible", "MergeFromUserModifiable",
                "MergeIntoGroupID", "MergeIntoVisible", "MergeIntoUserModifiable" };

            public ParameterConflictDataTable()
            {
                TableName = "ParameterConflict";
                foreach (string name in TextColumns) Columns.Add(name, typeof(string));
                foreach (string name in IntColumns) Columns.Add(name, typeof(int));
            }

            public int Count { get { return Rows.Count; } }
            public ParameterConflictRow this[int index] { get { return (ParameterConflictRow)Rows[index]; } }
            public ParameterConflictRow NewParameterConflictRow() { return (ParameterConflictRow)NewRow(); }
            public void AddParameterConflictRow(ParameterConflictRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new ParameterConflictDataTable(); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ParameterConflictRow(builder); }
            protected override Type GetRowType() { return typeof(ParameterConflictRow); }
        }

        public class ParameterConflictRow : DataRow
        {
            internal ParameterConflictRow(DataRowBuilder rb) : base(rb) { }

            private string Text(string column) { return this[column] as string; }
            private int Number(string column) { return this[column] is DBNull ? 0 : (int)this[column]; }

            public string ConflictDescription { get { return Text("ConflictDescription"); } set { this["ConflictDescription"] = value; } }
            public string MergeFromDataCategory { get { return Text("MergeFromDataCategory"); } set { this["MergeFromDataCategory"] = value; } }
            public string MergeFromDataType { get { return Text("MergeFromDataType"); } set { this["MergeFromDataType"] = value; } }
            public string MergeFromDescription { get { return Text("MergeFromDescription"); } set { this["MergeFromDescription"] = value; } }
            public int MergeFromGroupID { get { return Number("MergeFromGroupID"); } set { this["MergeFromGroupID"] = value; } }
            public string MergeFromGUID { get { return Text("MergeFromGUID"); } set { this["MergeFromGUID"] = value; } }
            public string MergeFromName { get { return Text("MergeFromName"); } set { this["MergeFromName"] = value; } }
            public int MergeFromVisible { get { return Number("MergeFromVisible"); } set { this["MergeFromVisible"] = value; } }
            public string MergeFromTooltipText { get { return Text("MergeFromTooltipText"); } set { this["MergeFromTooltipText"] = value; } }
            public int MergeFromUserModifiable { get { return Number("MergeFromUserModifiable"); } set { this["MergeFromUserModifiable"] = value; } }
            public string MergeIntoDataCategory { get { return Text("MergeIntoDataCategory"); } set { this["MergeIntoDataCategory"] = value; } }
            public string MergeIntoDataType { get { return Text("MergeIntoDataType"); } set { this["MergeIntoDataType"] = value; } }
            public string MergeIntoDescription { get { return Text("MergeIntoDescription"); } set { this["MergeIntoDescription"] = value; } }
            public int MergeIntoGroupID { get { return Number("MergeIntoGroupID"); } set { this["MergeIntoGroupID"] = value; } }
            public string MergeIntoGUID { get { return Text("MergeIntoGUID"); } set { this["MergeIntoGUID"] = value; } }
            public string MergeIntoName { get { return Text("MergeIntoName"); } set { this["MergeIntoName"] = value; } }
            public int MergeIntoVisible { get { return Number("MergeIntoVisible"); } set { this["MergeIntoVisible"] = value; } }
            public string MergeIntoTooltipText { get { return Text("MergeIntoTooltipText"); } set { this["MergeIntoTooltipText"] = value; } }
            public int MergeIntoUserModifiable { get { return Number("MergeIntoUserModifiable"); } set { this["MergeIntoUserModifiable"] = value; } }
        }
    }
}
