// Part of the SpreadsheetGear replacement: reads CSV text (or text split by another delimiter, such as a tab)
// into a worksheet (numbers as numbers, the rest as text) and writes a worksheet out as CSV, quoting fields that need it.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal static partial class Csv
    {
        internal static void Read(string text, IXLWorksheet sheet, char delimiter = ',')
        {
            int row = 1, column = 1, i = 0;
            StringBuilder field = new StringBuilder();
            bool quoted = false, any = false;
            while (i <= text.Length)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"' && field.Length == 0) { quoted = true; any = true; }
                else if (c == delimiter || c == '\n')
                {
                    if (field.Length > 0) Set(sheet.Cell(row, column), field.ToString(), any);
                    field.Clear(); any = false;
                    if (c == delimiter) column++;
                    else { row++; column = 1; }
                }
                else if (c != '\r') field.Append(c);
                i++;
            }
        }

        private static void Set(IXLCell cell, string text, bool wasQuoted)
        {
            double number;
            if (!wasQuoted && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number)) cell.Value = number;
            else cell.Value = text;
        }

        internal static string Write(IXLWorksheet sheet)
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
                    string text = value.IsNumber ? value.GetNumber().ToString(CultureInfo.CurrentCulture) : value.IsBlank ? string.Empty : value.ToString();
                    if (text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0) text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    fields.Add(text);
                }
                result.Append(string.Join(",", fields)).Append("\r\n");
            }
            return result.ToString();
        }
    }
}
