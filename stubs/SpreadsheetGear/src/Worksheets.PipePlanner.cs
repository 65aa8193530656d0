// Stands in for SpreadsheetGear's worksheets collection: enumerating its sheets in order.
using System.Collections;
using System.Linq;

namespace SpreadsheetGear
{
    internal partial class Worksheets
    {
        public IEnumerator GetEnumerator() => book.Worksheets.Select(s => (IWorksheet)new Worksheet(s)).ToList().GetEnumerator();
    }
}
