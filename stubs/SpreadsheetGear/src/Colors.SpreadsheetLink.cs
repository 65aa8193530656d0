// Stands in for SpreadsheetGear.Colors (colours SpreadsheetLink uses for read-only, reference and instance cells).
namespace SpreadsheetGear
{
    public static partial class Colors
    {
        public static Color DarkSlateGray => new Color(47, 79, 79);
        public static Color LightSalmon => new Color(255, 160, 122);
        public static Color LightGreen => new Color(144, 238, 144);
    }
}
