// Part of the stand-in for Autodesk.AutoCAD.Colors.Color: colours from a colour book or a System.Drawing colour.
namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color
    {
        public string ColorName { get; set; } = string.Empty;
        public string BookName { get; set; } = string.Empty;

        public bool HasBookName => !string.IsNullOrEmpty(BookName);
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;

        /// <summary>The RGB colour: its own, or for an index the nine standard colours' (others grey).</summary>
        public System.Drawing.Color ColorValue
        {
            get
            {
                if (ColorMethod == ColorMethod.ByColor) return System.Drawing.Color.FromArgb(Red, Green, Blue);
                var standard = new[] { 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
                int rgb = ColorIndex >= 1 && ColorIndex <= 9 ? standard[ColorIndex - 1] : 0x808080;
                return System.Drawing.Color.FromArgb(rgb >> 16, (rgb >> 8) & 0xFF, rgb & 0xFF);
            }
        }

        public static Color FromColor(System.Drawing.Color color) => FromRgb(color.R, color.G, color.B);

        /// <summary>A colour-book colour (its RGB is not known to the stand-in).</summary>
        public static Color FromNames(string colorName, string bookName) =>
            new Color { ColorMethod = ColorMethod.ByColor, ColorIndex = 256, ColorName = colorName, BookName = bookName };
    }
}
