// Stands in for SpreadsheetGear's single border: one edge of a ClosedXML border style.
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal class Border : IBorder
    {
        private readonly IXLBorder border;
        private readonly BordersIndex index;

        internal Border(IXLBorder border, BordersIndex index) { this.border = border; this.index = index; }

        private XLBorderStyleValues Style =>
            index == BordersIndex.EdgeLeft ? border.LeftBorder : index == BordersIndex.EdgeTop ? border.TopBorder
            : index == BordersIndex.EdgeBottom ? border.BottomBorder : border.RightBorder;

        /// <summary>The edge's weight as SpreadsheetGear names it (a dashed or dotted edge is thin, a double one thick).</summary>
        public BorderWeight Weight
        {
            get
            {
                switch (Style)
                {
                    case XLBorderStyleValues.Hair: return BorderWeight.Hairline;
                    case XLBorderStyleValues.Medium: case XLBorderStyleValues.MediumDashed: case XLBorderStyleValues.MediumDashDot:
                    case XLBorderStyleValues.MediumDashDotDot: case XLBorderStyleValues.SlantDashDot: return BorderWeight.Medium;
                    case XLBorderStyleValues.Thick: case XLBorderStyleValues.Double: return BorderWeight.Thick;
                    default: return BorderWeight.Thin;
                }
            }
            set
            {
                SetStyle(value == BorderWeight.Hairline ? XLBorderStyleValues.Hair
                    : value == BorderWeight.Medium ? XLBorderStyleValues.Medium : XLBorderStyleValues.Thick);
            }
        }

        public LineStyle LineStyle
        {
            get
            {
                switch (Style)
                {
                    case XLBorderStyleValues.None: return LineStyle.None;
                    case XLBorderStyleValues.Dashed: case XLBorderStyleValues.MediumDashed: return LineStyle.Dash;
                    case XLBorderStyleValues.DashDot: case XLBorderStyleValues.MediumDashDot: return LineStyle.DashDot;
                    case XLBorderStyleValues.DashDotDot: case XLBorderStyleValues.MediumDashDotDot: return LineStyle.DashDotDot;
                    case XLBorderStyleValues.Dotted: case XLBorderStyleValues.Hair: return LineStyle.Dot;
                    case XLBorderStyleValues.Double: return LineStyle.Double;
                    case XLBorderStyleValues.SlantDashDot: return LineStyle.SlantDashDot;
                    default: return LineStyle.Continuous;
                }
            }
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
