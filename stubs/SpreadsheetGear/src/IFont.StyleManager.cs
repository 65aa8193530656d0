// Stands in for SpreadsheetGear.IFont (members StyleManager calls): italic text.
namespace SpreadsheetGear
{
    public partial interface IFont
    {
        bool Italic { get; set; }
    }
}
