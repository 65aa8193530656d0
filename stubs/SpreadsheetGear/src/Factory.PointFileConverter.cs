// Part of the SpreadsheetGear replacement: reads the first sheet of an Excel 97-2003 (.xls) or binary (.xlsb)
// workbook, which ClosedXML can't open, through ExcelDataReader into a new workbook (numbers as numbers, the rest as text).
using System;
using System.Globalization;
using System.IO;
using ClosedXML.Excel;
using ExcelDataReader;

namespace SpreadsheetGear
{
    public static partial class Factory
    {
        private static IWorkbook GetBinaryWorkbook(string fileName)
        {
            IWorkbook workbook = GetWorkbook();
            IXLWorksheet sheet = ((Worksheet)workbook.ActiveWorksheet).Sheet;
            using (FileStream stream = File.OpenRead(fileName))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                for (int row = 1; reader.Read(); row++)
                {
                    for (int column = 0; column < reader.FieldCount; column++)
                    {
                        object value = reader.GetValue(column);
                        if (value is double number) sheet.Cell(row, column + 1).Value = number;
                        else if (value != null) sheet.Cell(row, column + 1).Value = Convert.ToString(value, CultureInfo.InvariantCulture);
                    }
                }
            }
            return workbook;
        }
    }
}
