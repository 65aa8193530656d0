// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellBorders: a cell's borders (the stand-in keeps one margin, shared by
// its horizontal and vertical borders).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellBorders
    {
        internal CellBorders(Cell cell) { Horizontal = Vertical = new CellBorder(cell); }

        public CellBorder Horizontal { get; }
        public CellBorder Vertical { get; }
    }
}
