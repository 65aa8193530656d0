// Stands in for SpreadsheetGear.Color (members ScheduleXL calls): the alpha channel (a workbook's colours are opaque, and
// one made with an alpha keeps only its red, green and blue).
namespace SpreadsheetGear
{
    public partial struct Color
    {
        public byte A => 255;

        public static Color FromArgb(int a, int r, int g, int b) => new Color((byte)r, (byte)g, (byte)b);
    }
}
