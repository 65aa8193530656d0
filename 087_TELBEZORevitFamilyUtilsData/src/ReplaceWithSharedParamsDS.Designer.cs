// Typed DataSet ReplaceWithSharedParamsDS, hand-written with the members its callers use
// (103 ParameterFunctions.ReplaceAndChange, 166/167 ParameterJammer): a ReplaceParams table keyed by CurrentName and a Global options table.
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class ReplaceWithSharedParamsDS : DataSet
    {
        private ReplaceParamsDataTable tableReplaceParams;
        private GlobalDataTable tableGlobal;

        public ReplaceWithSharedParamsDS()
        {
            DataSetName = "ReplaceWithSharedParamsDS";
            tableReplaceParams = new ReplaceParamsDataTable();
            Tables.Add(tableReplaceParams);
            tableGlobal = new GlobalDataTable();
            Tables.Add(tableGlobal);
        }

        public ReplaceParamsDataTable ReplaceParams { get { return tableReplaceParams; } }

        public GlobalDataTable Global { get { return tableGlobal; } }

        public override DataSet Clone()
        {
            ReplaceWithSharedParamsDS cln = (ReplaceWithSharedParamsDS)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableReplaceParams = (ReplaceParamsDataTable)Tables["ReplaceParams"];
            if (tableReplaceParams != null)
            {
                tableReplaceParams.InitVars();
            }
            tableGlobal = (GlobalDataTable)Tables["Global"];
            if (tableGlobal != null)
            {
                tableGlobal.InitVars();
            }
        }

        public partial class ReplaceParamsDataTable : TypedTableBase<ReplaceParamsRow>
        {
            internal DataColumn columnCurrentName, columnGUID, columnParameterType, columnIsInstance, columnNewName,
                columnSpecTypeIdVersionless, columnSpecTypeIdName;

            public ReplaceParamsDataTable()
            {
                TableName = "ReplaceParams";
                BeginInit();
                InitClass();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public ReplaceParamsRow this[int index] { get { return (ReplaceParamsRow)Rows[index]; } }

            public ReplaceParamsRow AddReplaceParamsRow(string CurrentName, string GUID, int ParameterType, bool IsInstance, string NewName,
                string SpecTypeIdVersionless, string SpecTypeIdName)
            {
                ReplaceParamsRow row = (ReplaceParamsRow)NewRow();
                row.ItemArray = new object[] { CurrentName, GUID, ParameterType, IsInstance, NewName, SpecTypeIdVersionless, SpecTypeIdName };
                Rows.Add(row);
                return row;
            }

            /// <summary>Finds the row by its key, the current parameter name.</summary>
            public ReplaceParamsRow FindByCurrentParamName(string CurrentName)
            {
                return (ReplaceParamsRow)Rows.Find(new object[] { CurrentName });
            }

            public override DataTable Clone()
            {
                ReplaceParamsDataTable cln = (ReplaceParamsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ReplaceParamsDataTable(); }

            internal void InitVars()
            {
                columnCurrentName = Columns["CurrentName"];
                columnGUID = Columns["GUID"];
                columnParameterType = Columns["ParameterType"];
                columnIsInstance = Columns["IsInstance"];
                columnNewName = Columns["NewName"];
                columnSpecTypeIdVersionless = Columns["SpecTypeIdVersionless"];
                columnSpecTypeIdName = Columns["SpecTypeIdName"];
            }

            private DataColumn Add(string name, System.Type type)
            {
                DataColumn column = new DataColumn(name, type, null, MappingType.Element);
                Columns.Add(column);
                return column;
            }

            private void InitClass()
            {
                columnCurrentName = Add("CurrentName", typeof(string));
                columnGUID = Add("GUID", typeof(string));
                columnParameterType = Add("ParameterType", typeof(int));
                columnIsInstance = Add("IsInstance", typeof(bool));
                columnNewName = Add("NewName", typeof(string));
                columnSpecTypeIdVersionless = Add("SpecTypeIdVersionless", typeof(string));
                columnSpecTypeIdName = Add("SpecTypeIdName", typeof(string));
                Constraints.Add(new UniqueConstraint("ReplaceParamsKey", new DataColumn[] { columnCurrentName }, true));
                columnCurrentName.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReplaceParamsRow(builder); }

            protected override System.Type GetRowType() { return typeof(ReplaceParamsRow); }
        }

        public partial class ReplaceParamsRow : DataRow
        {
            private ReplaceParamsDataTable tableReplaceParams;

            internal ReplaceParamsRow(DataRowBuilder rb) : base(rb)
            {
                tableReplaceParams = (ReplaceParamsDataTable)Table;
            }

            public string CurrentName
            {
                get { return (string)this[tableReplaceParams.columnCurrentName]; }
                set { this[tableReplaceParams.columnCurrentName] = value; }
            }

            public string NewName
            {
                get { return TypedRowValue.Get<string>(this, tableReplaceParams.columnNewName); }
                set { this[tableReplaceParams.columnNewName] = value; }
            }
        }

        public partial class GlobalDataTable : TypedTableBase<GlobalRow>
        {
            internal DataColumn columnAutoReplaceAll;

            public GlobalDataTable()
            {
                TableName = "Global";
                BeginInit();
                InitClass();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public GlobalRow this[int index] { get { return (GlobalRow)Rows[index]; } }

            public override DataTable Clone()
            {
                GlobalDataTable cln = (GlobalDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new GlobalDataTable(); }

            internal void InitVars()
            {
                columnAutoReplaceAll = Columns["AutoReplaceAll"];
            }

            private void InitClass()
            {
                columnAutoReplaceAll = new DataColumn("AutoReplaceAll", typeof(bool), null, MappingType.Element);
                Columns.Add(columnAutoReplaceAll);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GlobalRow(builder); }

            protected override System.Type GetRowType() { return typeof(GlobalRow); }
        }

        public partial class GlobalRow : DataRow
        {
            private GlobalDataTable tableGlobal;

            internal GlobalRow(DataRowBuilder rb) : base(rb)
            {
                tableGlobal = (GlobalDataTable)Table;
            }

            public bool AutoReplaceAll
            {
                get { return TypedRowValue.Get<bool>(this, tableGlobal.columnAutoReplaceAll); }
                set { this[tableGlobal.columnAutoReplaceAll] = value; }
            }
        }
    }
}
