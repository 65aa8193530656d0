// Stands in for SpreadsheetGear's workbook (members SurveyTemplateManager calls): the sheets as a DataSet.
using System.Data;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Workbook
    {
        public DataSet GetDataSet(Data.GetDataFlags flags)
        {
            var set = new DataSet();
            foreach (IXLWorksheet sheet in book.Worksheets)
            {
                var table = set.Tables.Add(sheet.Name);
                IXLCell last = sheet.LastCellUsed();
                if (last == null) continue;
                int rows = last.Address.RowNumber, columns = sheet.LastColumnUsed().ColumnNumber();
                for (int c = 1; c <= columns; c++) table.Columns.Add("Column" + c, (flags & Data.GetDataFlags.FormattedText) != 0 ? typeof(string) : typeof(object));
                for (int r = 1; r <= rows; r++)
                {
                    var values = new object[columns];
                    for (int c = 1; c <= columns; c++)
                    {
                        IXLCell cell = sheet.Cell(r, c);
                        values[c - 1] = (flags & Data.GetDataFlags.FormattedText) != 0 ? cell.GetFormattedString()
                            : cell.IsEmpty() ? (object)System.DBNull.Value : new Range(sheet, r - 1, c - 1, 1, 1).Value;
                    }
                    table.Rows.Add(values);
                }
            }
            return set;
        }
    }
}
