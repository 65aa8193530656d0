// Stands in for SpreadsheetGear.Color (members ScheduleXL calls): the alpha channel (a workbook's colours are opaque).
namespace SpreadsheetGear
{
    public partial struct Color
    {
        public byte A => 255;
    }
}
