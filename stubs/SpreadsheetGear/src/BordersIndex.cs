// Stands in for SpreadsheetGear.BordersIndex: which border of a range's cells.
namespace SpreadsheetGear
{
    public enum BordersIndex { EdgeLeft, EdgeTop, EdgeBottom, EdgeRight, InsideVertical, InsideHorizontal }
}
