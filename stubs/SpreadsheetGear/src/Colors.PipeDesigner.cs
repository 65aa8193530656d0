// Stands in for SpreadsheetGear.Colors (colours PipeDesigner uses).
namespace SpreadsheetGear
{
    public static partial class Colors
    {
        public static Color White => new Color(255, 255, 255);
        public static Color Black => new Color(0, 0, 0);
        public static Color Red => new Color(255, 0, 0);
        public static Color LightBlue => new Color(173, 216, 230);
    }
}
