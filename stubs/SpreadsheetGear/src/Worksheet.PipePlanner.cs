// Stands in for SpreadsheetGear's worksheet (members PipePlanner calls): its raw cell values (IValues), copying and
// deleting it.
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

        public object CopyAfter(object after)
        {
            var book = Sheet.Workbook;
            string name = Sheet.Name;
            for (int n = 2; book.Worksheets.Contains(name); n++) name = Sheet.Name + " (" + n + ")";
            if (name.Length > 31) name = name.Substring(name.Length - 31);
            return new Worksheet(Sheet.CopyTo(name, ((Worksheet)after).Sheet.Position + 1));
        }

        public void Delete() => Sheet.Delete();
    }
}
