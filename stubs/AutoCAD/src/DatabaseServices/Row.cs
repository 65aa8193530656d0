// Stand-in for Autodesk.AutoCAD.DatabaseServices.Row: a table row and its style.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Row : CellRange
    {
        internal Row(Table table, int row) : base(table, row, 0, row, table.ColumnCount - 1) { }

        public string Style
        {
            get => Table.RowStyles[TopRow];
            set
            {
                Table.Database?.Touch(Table);
                Table.RowStyles[TopRow] = value;
            }
        }
    }
}
