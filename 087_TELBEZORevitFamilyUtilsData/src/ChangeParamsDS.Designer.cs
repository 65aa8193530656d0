// Typed DataSet ChangeParamsDS, hand-written with the members its callers use
// (103 ParameterFunctions.ChangesAndSorting and ChangeParamsDSExtensions, 167 ParameterJammer): one ChangeParam table.
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class ChangeParamsDS : DataSet
    {
        private ChangeParamDataTable tableChangeParam;

        public ChangeParamsDS()
        {
            DataSetName = "ChangeParamsDS";
            tableChangeParam = new ChangeParamDataTable();
            Tables.Add(tableChangeParam);
        }

        public ChangeParamDataTable ChangeParam { get { return tableChangeParam; } }

        public override DataSet Clone()
        {
            ChangeParamsDS cln = (ChangeParamsDS)base.Clone();
            cln.InitVars();
            return cln;
        }

        internal void InitVars()
        {
            tableChangeParam = (ChangeParamDataTable)Tables["ChangeParam"];
            if (tableChangeParam != null)
            {
                tableChangeParam.InitVars();
            }
        }

        public partial class ChangeParamDataTable : TypedTableBase<ChangeParamRow>
        {
            internal DataColumn columnCurrentName, columnNewName, columnIsShared, columnChangeInstanceType, columnNewGroupID,
                columnNewParameterType, columnIsInstance, columnNewValue, columnNewFormula, columnNewGroupTypeIdVersionless,
                columnNewGroupTypeIdName, columnSpecTypeIdVersionless, columnSpecTypeIdName;

            public ChangeParamDataTable()
            {
                TableName = "ChangeParam";
                BeginInit();
                InitClass();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public ChangeParamRow this[int index] { get { return (ChangeParamRow)Rows[index]; } }

            public ChangeParamRow AddChangeParamRow(string CurrentName, string NewName, bool IsShared, int ChangeInstanceType, int NewGroupID,
                int NewParameterType, bool IsInstance, string NewValue, string NewFormula, string NewGroupTypeIdVersionless,
                string NewGroupTypeIdName, string SpecTypeIdVersionless, string SpecTypeIdName)
            {
                ChangeParamRow row = (ChangeParamRow)NewRow();
                row.ItemArray = new object[] {
                    CurrentName, NewName, IsShared, ChangeInstanceType, NewGroupID, NewParameterType, IsInstance, NewValue, NewFormula,
                    NewGroupTypeIdVersionless, NewGroupTypeIdName, SpecTypeIdVersionless, SpecTypeIdName};
                Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                ChangeParamDataTable cln = (ChangeParamDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ChangeParamDataTable(); }

            internal void InitVars()
            {
                columnCurrentName = Columns["CurrentName"];
                columnNewName = Columns["NewName"];
                columnIsShared = Columns["IsShared"];
                columnChangeInstanceType = Columns["ChangeInstanceType"];
                columnNewGroupID = Columns["NewGroupID"];
                columnNewParameterType = Columns["NewParameterType"];
                columnIsInstance = Columns["IsInstance"];
                columnNewValue = Columns["NewValue"];
                columnNewFormula = Columns["NewFormula"];
                columnNewGroupTypeIdVersionless = Columns["NewGroupTypeIdVersionless"];
                columnNewGroupTypeIdName = Columns["NewGroupTypeIdName"];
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
                columnNewName = Add("NewName", typeof(string));
                columnIsShared = Add("IsShared", typeof(bool));
                columnChangeInstanceType = Add("ChangeInstanceType", typeof(int));
                columnNewGroupID = Add("NewGroupID", typeof(int));
                columnNewParameterType = Add("NewParameterType", typeof(int));
                columnIsInstance = Add("IsInstance", typeof(bool));
                columnNewValue = Add("NewValue", typeof(string));
                columnNewFormula = Add("NewFormula", typeof(string));
                columnNewGroupTypeIdVersionless = Add("NewGroupTypeIdVersionless", typeof(string));
                columnNewGroupTypeIdName = Add("NewGroupTypeIdName", typeof(string));
                columnSpecTypeIdVersionless = Add("SpecTypeIdVersionless", typeof(string));
                columnSpecTypeIdName = Add("SpecTypeIdName", typeof(string));
                columnCurrentName.AllowDBNull = false;
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChangeParamRow(builder); }

            protected override System.Type GetRowType() { return typeof(ChangeParamRow); }
        }

        public partial class ChangeParamRow : DataRow
        {
            private ChangeParamDataTable tableChangeParam;

            internal ChangeParamRow(DataRowBuilder rb) : base(rb)
            {
                tableChangeParam = (ChangeParamDataTable)Table;
            }

            public string CurrentName
            {
                get { return (string)this[tableChangeParam.columnCurrentName]; }
                set { this[tableChangeParam.columnCurrentName] = value; }
            }

            public string NewName
            {
                get { return TypedRowValue.Get<string>(this, tableChangeParam.columnNewName); }
                set { this[tableChangeParam.columnNewName] = value; }
            }

            /// <summary>The ChangeInstanceType column read and written as its enum.</summary>
            public global::TELBEZO.Revit.FamilyUtilsData.ChangeInstanceType ChangeInstanceTypeEnum
            {
                get { return (global::TELBEZO.Revit.FamilyUtilsData.ChangeInstanceType)TypedRowValue.Get<int>(this, tableChangeParam.columnChangeInstanceType); }
                set { this[tableChangeParam.columnChangeInstanceType] = (int)value; }
            }

            public int NewGroupID
            {
                get { return TypedRowValue.Get<int>(this, tableChangeParam.columnNewGroupID); }
                set { this[tableChangeParam.columnNewGroupID] = value; }
            }

            public bool IsInstance
            {
                get { return TypedRowValue.Get<bool>(this, tableChangeParam.columnIsInstance); }
                set { this[tableChangeParam.columnIsInstance] = value; }
            }

            public string NewValue
            {
                get { return TypedRowValue.Get<string>(this, tableChangeParam.columnNewValue); }
                set { this[tableChangeParam.columnNewValue] = value; }
            }

            public string NewFormula
            {
                get { return TypedRowValue.Get<string>(this, tableChangeParam.columnNewFormula); }
                set { this[tableChangeParam.columnNewFormula] = value; }
            }

            public string NewGroupTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableChangeParam.columnNewGroupTypeIdVersionless); }
                set { this[tableChangeParam.columnNewGroupTypeIdVersionless] = value; }
            }

            public string SpecTypeIdVersionless
            {
                get { return TypedRowValue.Get<string>(this, tableChangeParam.columnSpecTypeIdVersionless); }
                set { this[tableChangeParam.columnSpecTypeIdVersionless] = value; }
            }

            public bool IsNewNameNull() { return IsNull(tableChangeParam.columnNewName); }
            public bool IsChangeInstanceTypeNull() { return IsNull(tableChangeParam.columnChangeInstanceType); }
            public bool IsNewGroupIDNull() { return IsNull(tableChangeParam.columnNewGroupID); }
            public bool IsNewValueNull() { return IsNull(tableChangeParam.columnNewValue); }
            public bool IsNewFormulaNull() { return IsNull(tableChangeParam.columnNewFormula); }
            public bool IsNewGroupTypeIdVersionlessNull() { return IsNull(tableChangeParam.columnNewGroupTypeIdVersionless); }
        }
    }
}
