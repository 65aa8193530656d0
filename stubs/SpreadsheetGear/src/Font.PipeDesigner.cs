// Stands in for SpreadsheetGear's font (members PipeDesigner calls): the font colour of ClosedXML cells.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Font
    {
        public Color Color
        {
            get
            {
                // A font left at the theme's text colour reads as black.
                XLColor color = range.FirstCell().Style.Font.FontColor;
                if (color.ColorType != XLColorType.Color) return new Color(0, 0, 0);
                return new Color(color.Color.R, color.Color.G, color.Color.B);
            }
            set { range.Style.Font.FontColor = XLColor.FromArgb(value.R, value.G, value.B); }
        }
    }
}
