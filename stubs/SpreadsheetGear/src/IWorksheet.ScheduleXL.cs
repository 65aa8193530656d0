// Stands in for SpreadsheetGear.IWorksheet and ISheet (members ScheduleXL calls): the sheet's workbook, page setup (print
// area), shapes (its pictures) and evaluating a formula on it.
using System.Collections.Generic;

namespace SpreadsheetGear
{
    public interface ISheet
    {
        IWorkbook Workbook { get; }
    }

    public partial interface IWorksheet : ISheet
    {
        IPageSetup PageSetup { get; }
        Shapes.IShapes Shapes { get; }
        object EvaluateValue(string formula);
    }

    public interface IPageSetup
    {
        string PrintArea { get; }
    }
}
