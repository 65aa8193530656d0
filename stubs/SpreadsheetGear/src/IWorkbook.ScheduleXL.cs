// Stands in for SpreadsheetGear.IWorkbook, INames and IName (members ScheduleXL calls): the workbook's file, its defined
// names, closing it and reading a date serial number.
using System.Collections;

namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        string FullName { get; }
        INames Names { get; }
        void Close();
        System.DateTime NumberToDateTime(double serialDate);
    }

    public interface INames : IEnumerable
    {
        int Count { get; }
    }

    public interface IName
    {
        string Name { get; }
        IRange RefersToRange { get; }
    }
}
