// Stands in for SpreadsheetGear.IFont (members PipeDesigner calls): the font colour.
namespace SpreadsheetGear
{
    public partial interface IFont
    {
        Color Color { get; set; }
    }
}
