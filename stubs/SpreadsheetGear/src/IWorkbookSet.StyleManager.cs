// Stands in for SpreadsheetGear.IWorkbookSet (members StyleManager calls): the A1 address of a cell.
namespace SpreadsheetGear
{
    public partial interface IWorkbookSet
    {
        /// <summary>The relative A1 address of the cell at a row and column counted from zero ("B3" for 2, 1).</summary>
        string GetAddress(int row, int column);
    }
}
