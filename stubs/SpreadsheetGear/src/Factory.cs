// Stands in for SpreadsheetGear.Factory: makes a new workbook, or reads one from a file
// (.csv and tab-delimited .txt here, .xls and .xlsb through ExcelDataReader, any other extension through ClosedXML).
using System;
using System.IO;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    public static partial class Factory
    {
        public static IWorkbook GetWorkbook()
        {
            XLWorkbook book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return new Workbook(book);
        }

        public static IWorkbook GetWorkbook(string fileName)
        {
            if (!File.Exists(fileName)) throw new FileNotFoundException(string.Format("The file '{0}' was not found.", fileName), fileName);
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (extension == ".csv" || extension == ".txt")
            {
                IWorkbook workbook = GetWorkbook();
                Csv.Read(File.ReadAllText(fileName), ((Worksheet)workbook.ActiveWorksheet).Sheet, extension == ".txt" ? '\t' : ',');
                return workbook;
            }
            if (extension == ".xls" || extension == ".xlsb") return GetBinaryWorkbook(fileName);
            XLWorkbook book = new XLWorkbook(fileName);
            Workbook.SetFile(book, fileName);
            return new Workbook(book);
        }
    }
}
