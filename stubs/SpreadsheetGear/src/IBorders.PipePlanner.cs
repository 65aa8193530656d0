// Stands in for SpreadsheetGear.IBorders (members PipePlanner sets): the weight of every border of the range's cells.
namespace SpreadsheetGear
{
    public partial interface IBorders
    {
        BorderWeight Weight { get; set; }
    }
}
