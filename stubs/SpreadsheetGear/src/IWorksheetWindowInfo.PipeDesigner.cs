// Stands in for SpreadsheetGear.IWorksheetWindowInfo (members PipeDesigner calls): headings, gridlines and scrolling.
namespace SpreadsheetGear
{
    public partial interface IWorksheetWindowInfo
    {
        bool DisplayHeadings { get; set; }
        bool DisplayGridlines { get; set; }
        /// <summary>The row (from zero) shown at the top of the window.</summary>
        int ScrollRow { get; set; }
    }
}
