// Stands in for SpreadsheetGear's font (member EarthworkProcessor calls): the size of the top-left cell's font;
// setting it sets every cell of the range (of a whole sheet, the sheet's style).
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Font
    {
        public double Size
        {
            get { return range.FirstCell().Style.Font.FontSize; }
            set
            {
                // The whole sheet (a worksheet's Cells) is styled as the sheet: ClosedXML would style it cell by cell.
                if (range.RowCount() == XLHelper.MaxRowNumber && range.ColumnCount() == XLHelper.MaxColumnNumber) range.Worksheet.Style.Font.FontSize = value;
                else range.Style.Font.FontSize = value;
            }
        }
    }
}
