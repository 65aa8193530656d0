// Stand-in for Autodesk.AutoCAD.DatabaseServices.RowsCollection: a table's rows by index, and their count.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class RowsCollection
    {
        private readonly Table _table;

        internal RowsCollection(Table table) { _table = table; }

        public int Count => _table.RowCount;

        public Row this[int index] => new Row(_table, index);
    }
}
