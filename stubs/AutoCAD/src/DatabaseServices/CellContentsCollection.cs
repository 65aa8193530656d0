// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellContentsCollection: what a cell holds (its value or its block,
// when it has one).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class CellContentsCollection
    {
        private readonly Cell _cell;

        internal CellContentsCollection(Cell cell) { _cell = cell; }

        public int Count => _cell.Value == null && _cell.BlockTableRecordId.IsNull ? 0 : 1;

        public CellContent this[int index] =>
            index == 0 && Count > 0 ? new CellContent(_cell) : throw new System.ArgumentOutOfRangeException(nameof(index));

        public void RemoveAt(int index)
        {
            if (index != 0 || Count == 0) throw new System.ArgumentOutOfRangeException(nameof(index));
            _cell.Value = null;
            if (!_cell.BlockTableRecordId.IsNull) _cell.BlockTableRecordId = ObjectId.Null;
        }
    }
}
