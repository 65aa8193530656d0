// Stands in for SpreadsheetGear's worksheet (members PipePlanner calls): its raw cell values (IValues).
using SpreadsheetGear.Advanced.Cells;

namespace SpreadsheetGear
{
    internal partial class Worksheet : IValues
    {
        public IValue this[int row, int column]
        {
            get
            {
                var cell = Sheet.Cell(row + 1, column + 1);
                return cell.Value.IsBlank ? null : new Value(cell.Value);
            }
        }
    }
}
