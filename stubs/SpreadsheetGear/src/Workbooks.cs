// Stands in for SpreadsheetGear's workbooks of a set: read and made through ClosedXML (see Factory).
namespace SpreadsheetGear
{
    internal class Workbooks : IWorkbooks
    {
        public IWorkbook Open(string fileName) => Factory.GetWorkbook(fileName);

        public IWorkbook Add() => Factory.GetWorkbook();

        /// <summary>Nothing stays open between calls here, so there is nothing to close.</summary>
        public void Close() { }
    }
}
