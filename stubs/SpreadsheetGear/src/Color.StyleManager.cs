// Stands in for SpreadsheetGear.Color (members StyleManager calls): colours compare by their red, green and blue.
namespace SpreadsheetGear
{
    public partial struct Color
    {
        public static bool operator ==(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B;
        public static bool operator !=(Color a, Color b) => !(a == b);
        public override bool Equals(object obj) => obj is Color c && c == this;
        public override int GetHashCode() => (R << 16) | (G << 8) | B;
    }
}
