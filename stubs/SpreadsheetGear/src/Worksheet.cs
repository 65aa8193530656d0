// Stands in for SpreadsheetGear's worksheet: wraps a ClosedXML worksheet.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Worksheet : IWorksheet
    {
        internal readonly IXLWorksheet Sheet;

        internal Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        public IRange Cells { get { return new Range(Sheet, 0, 0, 1048576, 16384); } }

        /// <summary>From the first cell to the last cell holding a value.</summary>
        public IRange UsedRange
        {
            get
            {
                IXLCell last = Sheet.LastCellUsed();
                return last == null ? new Range(Sheet, 0, 0, 1, 1)
                    : new Range(Sheet, 0, 0, last.Address.RowNumber, Sheet.LastColumnUsed().ColumnNumber());
            }
        }
    }
}
