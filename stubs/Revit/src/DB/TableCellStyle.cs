// Stand-in for Revit's Autodesk.Revit.DB.TableCellStyle: the style of a schedule cell: font, colours, alignment, text
// orientation, border line styles, and which of these override the schedule's own.
namespace Autodesk.Revit.DB
{
    public class TableCellStyle
    {
        private TableCellStyleOverrideOptions overrides = new TableCellStyleOverrideOptions();

        public TableCellStyle() { }

        internal TableCellStyle(TableCellStyle other)
        {
            if (other == null) return;
            BackgroundColor = other.BackgroundColor; TextColor = other.TextColor; FontName = other.FontName; TextSize = other.TextSize;
            IsFontBold = other.IsFontBold; IsFontItalic = other.IsFontItalic; IsFontUnderline = other.IsFontUnderline;
            FontHorizontalAlignment = other.FontHorizontalAlignment; FontVerticalAlignment = other.FontVerticalAlignment;
            TextOrientation = other.TextOrientation;
            BorderTopLineStyle = other.BorderTopLineStyle; BorderBottomLineStyle = other.BorderBottomLineStyle;
            BorderLeftLineStyle = other.BorderLeftLineStyle; BorderRightLineStyle = other.BorderRightLineStyle;
            overrides = other.GetCellStyleOverrideOptions();
        }

        public Color BackgroundColor { get; set; } = new Color(255, 255, 255);
        public Color TextColor { get; set; } = new Color(0, 0, 0);
        public string FontName { get; set; } = "Arial";
        public double TextSize { get; set; } = 3.0 / 32 / 12;
        public bool IsFontBold { get; set; }
        public bool IsFontItalic { get; set; }
        public bool IsFontUnderline { get; set; }
        public HorizontalAlignmentStyle FontHorizontalAlignment { get; set; } = HorizontalAlignmentStyle.Left;
        public VerticalAlignmentStyle FontVerticalAlignment { get; set; } = VerticalAlignmentStyle.Middle;
        public int TextOrientation { get; set; }
        public ElementId BorderTopLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderBottomLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderLeftLineStyle { get; set; } = ElementId.InvalidElementId;
        public ElementId BorderRightLineStyle { get; set; } = ElementId.InvalidElementId;

        public TableCellStyleOverrideOptions GetCellStyleOverrideOptions() => overrides.Copy();

        public void SetCellStyleOverrideOptions(TableCellStyleOverrideOptions options) => overrides = options.Copy();
    }
}
