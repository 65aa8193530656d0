// Stands in for SpreadsheetGear.Colors (colour SpreadsheetLink uses for read-only cells).
namespace SpreadsheetGear
{
    public static partial class Colors
    {
        public static Color DarkSlateGray => new Color(47, 79, 79);
    }
}
