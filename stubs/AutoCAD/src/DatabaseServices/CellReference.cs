// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellReference: a cell's row and column.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class CellReference
    {
        internal CellReference(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
    }
}
