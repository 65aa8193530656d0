// Typed DataSet AddParamsDS, hand-written with the members its callers use
// (103 ParameterFunctions.SharedParameters and AddParamsDSExtensions, 166/167 ParameterJammer): one AddParam table keyed by ParameterName.
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class AddParamsDS : DataSet
    {
        private AddParamDataTable tableAddParam;

        public AddParamsDS()
        {
            DataSetName = "AddParamsDS";
            tableAddParam = new AddParamDataTable();
            Tables.Add(tableAddParam);
        }

        public AddParamDataTable AddParam { get { return tableAddParam; } }

        public override DataSet Clone()
        {
            AddParamsDS cln = (AddParamsDS)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableAddParam = (AddParamDataTable)Tables["AddParam"];
            if (tableAddParam != null)
            {
                tableAddParam.InitVars();
            }
        }

        public partial class AddParamDataTable : TypedTableBase<AddParamRow>
        {
            internal DataColumn columnParameterName, columnIsInstance, columnAddToGroupID, columnParameterType, columnGUID, columnValue,
                columnFormula, columnAddToGroupTypeIdVersionless, columnAddToGroupTypeIdName, columnSpecTypeIdVersionless, columnSpecTypeIdName;

            public AddParamDataTable()
            {
                TableName = "AddParam";
                BeginInit();
                InitClass();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public AddParamRow this[int index] { get { return (AddParamRow)Rows[index]; } }

            public AddParamRow AddAddParamRow(string ParameterName, bool IsInstance, int AddToGroupID, int ParameterType, string GUID,
                string Value, string Formula, string AddToGroupTypeIdVersionless, string AddToGroupTypeIdName,
                string SpecTypeIdVersionless, string SpecTypeIdName)
            {
                AddParamRow row = (AddParamRow)NewRow();
                row.ItemArray = new object[] {
                    ParameterName, IsInstance, AddToGroupID, ParameterType, GUID, Value, Formula,
                    AddToGroupTypeIdVersionless, AddToGroupTypeIdName, SpecTypeIdVersionless, SpecTypeIdName};
                Rows.Add(row);
                return row;
            }

            public void RemoveAddParamRow(AddParamRow row)
            {
                Rows.Remove(row);
            }

            public AddParamRow FindByParameterName(string ParameterName)
            {
                return (AddParamRow)Rows.Find(new object[] { ParameterName });
            }

            public override DataTable Clone()
            {
                AddParamDataTable cln = (AddParamDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new AddParamDataTable(); }

            internal void InitVars()
            {
                columnParameterName = Columns["ParameterName"];
                columnIsInstance = Columns["IsInstance"];
                columnAddToGroupID = Columns["AddToGroupID"];
                columnParameterType = Columns["ParameterType"];
                columnGUID = Columns["GUID"];
                columnValue = Columns["Value"];
                columnFormula = Columns["Formula"];
                columnAddToGroupTypeIdVersionless = Columns["AddToGroupTypeIdVersionless"];
                columnAddToGroupTypeIdName = Columns["AddToGroupTypeIdName"];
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
                columnParameterName = Add("ParameterName", typeof(string));
                columnIsInstance = Add("IsInstance", typeof(bool));
                columnAddToGroupID = Add("AddToGroupID", typeof(int));
                columnParameterType = Add("ParameterType", typeof(int));
                columnGUID = Add("GUID", typeof(string));
                columnValue = Add("Value", typeof(string));
                columnFormula = Add("Formula", typeof(string));
                columnAddToGroupTypeIdVersionless = Add("AddToGroupTypeIdVersionless", typeof(string));
                columnAddToGroupTypeIdName = Add("AddToGroupTypeIdName", typeof(string));
                columnSpecTypeIdVersionless = Add("SpecTypeIdVersionless", typeof(string));
                columnSpecTypeIdName = Add("SpecTypeIdName", typeof(string));
                Constraints.Add(new UniqueConstraint("AddParamKey", new DataColumn[] { columnParameterName }, true));
                columnParameterName.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AddParamRow(builder); }

            protected override System.Type GetRowType() { return typeof(AddParamRow); }
        }

        public partial class AddParamRow : DataRow
        {
            private AddParamDataTable tableAddParam;

            internal AddParamRow(DataRowBuilder rb) : base(rb)
            {
                tableAddParam = (AddParamDataTable)Table;
            }

            public string ParameterName
            {
                get { return (string)this[tableAddParam.columnParameterName]; }
                set { this[tableAddParam.columnParameterName] = value; }
            }

            public bool IsInstance
            {
                get { return TypedRowValue.Get<bool>(this, tableAddParam.columnIsInstance); }
                set { this[tableAddParam.columnIsInstance] = value; }
            }

            public int AddToGroupID
            {
                get { return TypedRowValue.Get<int>(this, tableAddParam.columnAddToGroupID); }
                set { this[tableAddParam.columnAddToGroupID] = value; }
            }

            public string Value
            {
                get { return TypedRowValue.Get<string>(this, tableAddParam.columnValue); }
                set { this[tableAddParam.columnValue] = value; }
            }

            public string Formula
            {
                get { return TypedRowValue.Get<string>(this, tableAddParam.columnFormula); }
                set { this[tableAddParam.columnFormula] = value; }
            }

            public string AddToGroupTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableAddParam.columnAddToGroupTypeIdVersionless); }
                set { this[tableAddParam.columnAddToGroupTypeIdVersionless] = value; }
            }

            public string SpecTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableAddParam.columnSpecTypeIdVersionless); }
                set { this[tableAddParam.columnSpecTypeIdVersionless] = value; }
            }

            public bool IsAddToGroupIDNull() { return IsNull(tableAddParam.columnAddToGroupID); }
            public bool IsValueNull() { return IsNull(tableAddParam.columnValue); }
            public bool IsFormulaNull() { return IsNull(tableAddParam.columnFormula); }
            public bool IsAddToGroupTypeIdVersionlessNull() { return IsNull(tableAddParam.columnAddToGroupTypeIdVersionless); }
        }
    }
}
