// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellContent: one content of a cell, whether a block in it fits itself
// to the cell and at what scale it is shown.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellContent
    {
        private readonly Cell _cell;

        internal CellContent(Cell cell) { _cell = cell; }

        public bool IsAutoScale
        {
            get => _cell.Format(false).IsAutoScale;
            set => _cell.Format(true).IsAutoScale = value;
        }

        public double Scale
        {
            get => _cell.Format(false).Scale;
            set => _cell.Format(true).Scale = value;
        }
    }
}
