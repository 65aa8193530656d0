// Stands in for SpreadsheetGear's borders of a range, on the border style of a ClosedXML range.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Borders : IBorders
    {
        private readonly IXLStyle style;

        internal Borders(IXLStyle style) { this.style = style; }

        public IBorder this[BordersIndex index] => new Border(style.Border, index);

        public Color Color
        {
            get
            {
                XLColor color = style.Border.TopBorderColor;
                return color.ColorType == XLColorType.Color ? Color.FromArgb(color.Color.R, color.Color.G, color.Color.B) : Color.FromArgb(0, 0, 0);
            }
            set
            {
                XLColor color = XLColor.FromArgb(value.R, value.G, value.B);
                IXLBorder b = style.Border;
                if (b.LeftBorder == XLBorderStyleValues.None) b.LeftBorder = XLBorderStyleValues.Thin;
                if (b.TopBorder == XLBorderStyleValues.None) b.TopBorder = XLBorderStyleValues.Thin;
                if (b.RightBorder == XLBorderStyleValues.None) b.RightBorder = XLBorderStyleValues.Thin;
                if (b.BottomBorder == XLBorderStyleValues.None) b.BottomBorder = XLBorderStyleValues.Thin;
                b.LeftBorderColor = b.TopBorderColor = b.RightBorderColor = b.BottomBorderColor = color;
            }
        }
    }
}
