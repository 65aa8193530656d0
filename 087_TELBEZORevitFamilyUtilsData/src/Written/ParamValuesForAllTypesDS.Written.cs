// The parts of the typed DataSet ParamValuesForAllTypesDS that its one piece does not hold (written from that piece):
// the data set, the Parameter table's column fields, constructor and change events, and the row class.
using System.Data;

namespace TELBEZO.Revit.FamilyUtilsData
{
    public partial class ParamValuesForAllTypesDS : DataSet
    {
        private ParameterDataTable tableParameter;

        public ParamValuesForAllTypesDS()
        {
            DataSetName = "ParamValuesForAllTypesDS";
            tableParameter = new ParameterDataTable();
            Tables.Add(tableParameter);
        }

        public ParameterDataTable Parameter { get { return tableParameter; } }

        public delegate void ParameterRowChangeEventHandler(object sender, ParameterRowChangeEvent e);

        public partial class ParameterDataTable
        {
            internal DataColumn PrimaryKeyColumn, SecondaryKeyColumn, IdentifierColumn, DoubleColumn;
            internal DataColumn IntColumnOne, IntColumnTwo, IntColumnThree, IntColumnFour, IntColumnFive;
            internal DataColumn TextColumnOne, TextColumnTwo, TextColumnThree, TextColumnFour, TextColumnFive, TextColumnSix, TextColumnSeven,
                TextColumnEight, TextColumnNine, TextColumnTen, TextColumnEleven, TextColumnTwelve, TextColumnThirteen, TextColumnFourteen;
            internal DataColumn FlagColumnOne, FlagColumnTwo, FlagColumnThree, FlagColumnFour, FlagColumnFive, FlagColumnSix, FlagColumnSeven;

            public event ParameterRowChangeEventHandler ParameterRowChanging;
            public event ParameterRowChangeEventHandler ParameterRowChanged;
            public event ParameterRowChangeEventHandler ParameterRowDeleting;
            public event ParameterRowChangeEventHandler ParameterRowDeleted;

            public ParameterDataTable()
            {
                TableName = "Parameter";
                BeginInit();
                CreateColumns();
                EndInit();
            }

            public int Count { get { return Rows.Count; } }

            public ParameterRow this[int index] { get { return (ParameterRow)Rows[index]; } }

            public override DataTable Clone()
            {
                ParameterDataTable cln = (ParameterDataTable)base.Clone();
                cln.InitColumns();
                return cln;
            }

            protected override DataTable CreateInstance() { return new ParameterDataTable(); }

        }

        public partial class ParameterRow : DataRow
        {
            internal ParameterRow(DataRowBuilder rb) : base(rb) { }
        }

        public class ParameterRowChangeEvent : System.EventArgs
        {
            public ParameterRowChangeEvent(ParameterRow row, DataRowAction action) { Row = row; Action = action; }

            public ParameterRow Row { get; }

            public DataRowAction Action { get; }
        }
    }
}
