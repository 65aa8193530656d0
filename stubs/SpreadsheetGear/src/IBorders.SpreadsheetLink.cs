// Stands in for SpreadsheetGear.IBorders (members SpreadsheetLink sets): the line style of every border of the range's cells.
namespace SpreadsheetGear
{
    public partial interface IBorders
    {
        LineStyle LineStyle { get; set; }
    }
}
