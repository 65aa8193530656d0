// Stand-in for Autodesk.AutoCAD.DatabaseServices.Cell: one cell of a table, its value (its text), style, text style
// (null: the table's) and contents.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Cell : CellRange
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

        public string TextString
        {
            get => Value?.ToString() ?? string.Empty;
            set => Value = value;
        }

        public ObjectId? TextStyleId
        {
            get => Table.TextStyles[TopRow][LeftColumn];
            set
            {
                Table.Database?.Touch(Table);
                Table.TextStyles[TopRow][LeftColumn] = value;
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
