// Stands in for SpreadsheetGear's worksheet (members ScheduleXL calls), over the ClosedXML worksheet.
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Worksheet : IPageSetup
    {
        public IWorkbook Workbook => new Workbook(Sheet.Workbook);

        public IPageSetup PageSetup => this;

        /// <summary>The first print area's address, empty when the sheet has none.</summary>
        public string PrintArea => Sheet.PageSetup.PrintAreas.FirstOrDefault()?.RangeAddress.ToStringRelative(true) ?? string.Empty;

        public Shapes.IShapes Shapes => new Shapes.ShapeList(this);

        /// <summary>Numbers come back as double, logicals as bool, the rest as text.</summary>
        public object EvaluateValue(string formula)
        {
            XLCellValue value = Sheet.Evaluate(formula);
            if (value.IsNumber) return value.GetNumber();
            if (value.IsBoolean) return value.GetBoolean();
            return value.ToString();
        }
    }
}
