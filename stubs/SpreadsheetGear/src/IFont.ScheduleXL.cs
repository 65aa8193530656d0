// Stands in for SpreadsheetGear.IFont (members ScheduleXL calls): the font's name, strikethrough, underline.
namespace SpreadsheetGear
{
    public partial interface IFont
    {
        string Name { get; set; }
        bool Strikethrough { get; set; }
        UnderlineStyle Underline { get; set; }
    }
}
