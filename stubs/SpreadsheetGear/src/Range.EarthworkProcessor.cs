// Stands in for SpreadsheetGear's range (members EarthworkProcessor calls) over a ClosedXML worksheet.
namespace SpreadsheetGear
{
    internal partial class Range
    {
        public int CellCount => RowCount * ColumnCount;

        public void ClearContents() => XLRange.Clear(ClosedXML.Excel.XLClearOptions.Contents);

        public void ClearFormats() => XLRange.Clear(ClosedXML.Excel.XLClearOptions.NormalFormats);

        public void Merge() => XLRange.Merge();

        public void UnMerge() => XLRange.Unmerge();
    }
}
