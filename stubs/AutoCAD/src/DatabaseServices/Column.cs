// Stand-in for Autodesk.AutoCAD.DatabaseServices.Column: a table column, its width and the text style its cells take
// when they name none (null: the table's).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Column : CellRange
    {
        internal Column(Table table, int column) : base(table, 0, column, table.RowCount - 1, column) { }

        public double Width
        {
            get => Table.GetColumnWidth(LeftColumn);
            set => Table.SetColumnWidth(LeftColumn, value);
        }

        public ObjectId? TextStyleId { get; set; }
    }
}
