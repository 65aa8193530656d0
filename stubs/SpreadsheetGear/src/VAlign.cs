// Stands in for SpreadsheetGear.VAlign: the vertical alignment of cells.
namespace SpreadsheetGear
{
    public enum VAlign { Top, Bottom, Center }
}
