// Stands in for SpreadsheetGear.IWorkbook, INames and IName (members ScheduleXL calls): the workbook's file, its defined
// names and closing it.
using System.Collections;

namespace SpreadsheetGear
{
    public partial interface IWorkbook
    {
        string FullName { get; }
        INames Names { get; }
        void Close();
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
