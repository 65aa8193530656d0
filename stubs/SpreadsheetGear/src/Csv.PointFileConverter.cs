// Part of the SpreadsheetGear replacement: writes a worksheet out as tab-delimited text (FileFormat.Text).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal static partial class Csv
    {
        internal static string WriteText(IXLWorksheet sheet)
        {
            StringBuilder result = new StringBuilder();
            IXLCell last = sheet.LastCellUsed();
            if (last == null) return string.Empty;
            int rows = last.Address.RowNumber, columns = sheet.LastColumnUsed().ColumnNumber();
            for (int r = 1; r <= rows; r++)
            {
                List<string> fields = new List<string>();
                for (int c = 1; c <= columns; c++)
                {
                    XLCellValue value = sheet.Cell(r, c).Value;
                    fields.Add(value.IsNumber ? value.GetNumber().ToString(CultureInfo.CurrentCulture) : value.IsBlank ? string.Empty : value.ToString());
                }
                result.Append(string.Join("\t", fields)).Append("\r\n");
            }
            return result.ToString();
        }
    }
}
