// Stand-in for Autodesk.AutoCAD.Colors.Color: a colour by index (ACI) or by RGB.
namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color
    {
        public ColorMethod ColorMethod { get; set; } = ColorMethod.ByAci;
        public short ColorIndex { get; set; } = 7;
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }

        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer || ColorIndex == 256;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock || ColorIndex == 0;

        public static Color FromColorIndex(ColorMethod method, short index) =>
            new Color { ColorMethod = method, ColorIndex = index };

        public static Color FromRgb(byte red, byte green, byte blue) =>
            new Color { ColorMethod = ColorMethod.ByColor, Red = red, Green = green, Blue = blue, ColorIndex = 256 };

        public override bool Equals(object obj) => obj is Color c && c.ColorMethod == ColorMethod && c.ColorIndex == ColorIndex &&
                                                   c.Red == Red && c.Green == Green && c.Blue == Blue;
        public override int GetHashCode() => ColorIndex ^ (Red << 8) ^ (Green << 16) ^ (Blue << 24);
        public override string ToString() => ColorMethod == ColorMethod.ByColor ? $"{Red},{Green},{Blue}" : ColorIndex.ToString();
    }
}
