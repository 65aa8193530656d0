// Stands in for SpreadsheetGear.Drawing.Color (members ModelCompare calls): a System.Drawing colour turned into a
// workbook colour and back.
namespace SpreadsheetGear.Drawing
{
    public struct Color
    {
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public static explicit operator Color(System.Drawing.Color c) => new Color(c.R, c.G, c.B);
        public static implicit operator SpreadsheetGear.Color(Color c) => new SpreadsheetGear.Color(c.R, c.G, c.B);
    }
}
