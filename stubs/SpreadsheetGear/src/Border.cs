// Stands in for SpreadsheetGear's single border: one edge of a ClosedXML border style.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal class Border : IBorder
    {
        private readonly IXLBorder border;
        private readonly BordersIndex index;

        internal Border(IXLBorder border, BordersIndex index) { this.border = border; this.index = index; }

        public BorderWeight Weight
        {
            set
            {
                XLBorderStyleValues style = value == BorderWeight.Hairline ? XLBorderStyleValues.Hair
                    : value == BorderWeight.Medium ? XLBorderStyleValues.Medium : XLBorderStyleValues.Thick;
                if (index == BordersIndex.EdgeLeft) border.LeftBorder = style;
                else if (index == BordersIndex.EdgeTop) border.TopBorder = style;
                else if (index == BordersIndex.EdgeBottom) border.BottomBorder = style;
                else border.RightBorder = style;
            }
        }

        public Color Color
        {
            set
            {
                XLColor color = XLColor.FromArgb(value.R, value.G, value.B);
                if (index == BordersIndex.EdgeLeft) border.LeftBorderColor = color;
                else if (index == BordersIndex.EdgeTop) border.TopBorderColor = color;
                else if (index == BordersIndex.EdgeBottom) border.BottomBorderColor = color;
                else border.RightBorderColor = color;
            }
        }
    }
}
