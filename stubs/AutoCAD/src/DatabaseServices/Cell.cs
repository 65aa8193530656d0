// Stand-in for Autodesk.AutoCAD.DatabaseServices.Cell: one cell of a table, its value, style and contents.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Cell : CellRange
    {
        internal Cell(Table table, int row, int column) : base(table, row, column, row, column) { }

        public object Value
        {
            get => Table.Values[TopRow][LeftColumn];
            set
            {
                Table.Database?.Touch(Table);
                Table.Values[TopRow][LeftColumn] = value;
            }
        }

        public string Style
        {
            get => Table.CellStyles[TopRow][LeftColumn];
            set
            {
                Table.Database?.Touch(Table);
                Table.CellStyles[TopRow][LeftColumn] = value;
            }
        }

        public CellContentsCollection Contents => new CellContentsCollection(this);
    }
}
