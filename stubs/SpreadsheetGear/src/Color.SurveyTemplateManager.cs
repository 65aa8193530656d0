// Stands in for SpreadsheetGear.Color and SpreadsheetGear.Colors: an RGB colour and the named colours used.
namespace SpreadsheetGear
{
    public partial struct Color
    {
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public static Color FromArgb(int r, int g, int b) => new Color((byte)r, (byte)g, (byte)b);
    }

    public static partial class Colors
    {
        public static Color LightGray => new Color(211, 211, 211);
    }
}
