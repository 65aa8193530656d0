// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellRange: a table's cells by row and column.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellRange
    {
        private readonly Table _table;

        internal CellRange(Table table) { _table = table; }

        public Cell this[int row, int column] => _table.CellRows[row][column];
    }
}
