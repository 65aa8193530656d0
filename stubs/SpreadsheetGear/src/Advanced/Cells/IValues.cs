// Stands in for SpreadsheetGear.Advanced.Cells.IValues: a worksheet's raw cell values by row and column (from zero);
// null for an empty cell.
namespace SpreadsheetGear.Advanced.Cells
{
    public interface IValues
    {
        IValue this[int row, int column] { get; }
    }
}
