// Stands in for SpreadsheetGear.IInterior: the fill of a range's cells.
namespace SpreadsheetGear
{
    public partial interface IInterior
    {
        Color Color { get; set; }
    }
}
