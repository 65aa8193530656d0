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
                SetStyle(style);
            }
        }

        public LineStyle LineStyle
        {
            set
            {
                SetStyle(value == LineStyle.None ? XLBorderStyleValues.None
                    : value == LineStyle.Double ? XLBorderStyleValues.Double
                    : value == LineStyle.Dash ? XLBorderStyleValues.Dashed
                    : value == LineStyle.Dot ? XLBorderStyleValues.Dotted : XLBorderStyleValues.Thin);
            }
        }

        private void SetStyle(XLBorderStyleValues style)
        {
            if (index == BordersIndex.EdgeLeft) border.LeftBorder = style;
            else if (index == BordersIndex.EdgeTop) border.TopBorder = style;
            else if (index == BordersIndex.EdgeBottom) border.BottomBorder = style;
            else if (index == BordersIndex.EdgeRight) border.RightBorder = style;
            else border.InsideBorder = style;
        }

        public Color Color
        {
            set
            {
                XLColor color = XLColor.FromArgb(value.R, value.G, value.B);
                if (index == BordersIndex.EdgeLeft) border.LeftBorderColor = color;
                else if (index == BordersIndex.EdgeTop) border.TopBorderColor = color;
                else if (index == BordersIndex.EdgeBottom) border.BottomBorderColor = color;
                else if (index == BordersIndex.EdgeRight) border.RightBorderColor = color;
                else border.InsideBorderColor = color;
            }
        }
    }
}
