// Stands in for SpreadsheetGear.IFont (member EarthworkProcessor calls): the font size.
namespace SpreadsheetGear
{
    public partial interface IFont
    {
        double Size { get; set; }
    }
}
