// Stand-in for Autodesk.AutoCAD.DatabaseServices.CellRange: a range made from its corner cells.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class CellRange
    {
        public static CellRange Create(Table table, int topRow, int leftColumn, int bottomRow, int rightColumn) =>
            new CellRange(table, topRow, leftColumn, bottomRow, rightColumn);
    }
}
