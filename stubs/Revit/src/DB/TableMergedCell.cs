// Stand-in for Revit's Autodesk.Revit.DB.TableMergedCell: a block of merged schedule cells, by its first and last rows
// and columns.
namespace Autodesk.Revit.DB
{
    public class TableMergedCell
    {
        public TableMergedCell() { }

        public TableMergedCell(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }

        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }
}
