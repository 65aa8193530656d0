// Stands in for SpreadsheetGear.IFont: the font of a range's cells.
namespace SpreadsheetGear
{
    public partial interface IFont
    {
        bool Bold { get; set; }
    }
}
