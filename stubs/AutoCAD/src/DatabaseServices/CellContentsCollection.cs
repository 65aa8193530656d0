// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellContentsCollection: what a cell holds (its value, when it has one).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellContentsCollection
    {
        private readonly Cell _cell;

        internal CellContentsCollection(Cell cell) { _cell = cell; }

        public int Count => _cell.Value == null ? 0 : 1;

        public void RemoveAt(int index)
        {
            if (index != 0 || Count == 0) throw new System.ArgumentOutOfRangeException(nameof(index));
            _cell.Value = null;
        }
    }
}
