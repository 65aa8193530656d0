using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// A cell's text format: the font's name, weight, slant, underline, angle and width scale (no piece holds them),
    /// and the names the pieces give CellInteriorStyle.cs's fields. The font size is kept in feet; the angle in tenths
    /// of a degree.
    /// </summary>
    internal partial class CellInteriorStyle
    {
        internal string FontName { get; set; } = "Arial";
        internal bool Bold { get; set; }
        internal bool Italic { get; set; }
        internal bool Underline { get; set; }
        internal int FontAngle { get; set; }
        internal double WidthScale { get; set; } = 1.0;

        internal int Orientation => FontAngle / 10;
        internal bool IsBold => Bold;
        internal bool IsItalic => Italic;
        internal bool IsUnderline => Underline;
        internal double Height => FontSize;
        internal double DesiredTextSize => FontSize;
        internal Color Color => FontColor;
        /// <summary>The workbook cell's fill colour.</summary>
        internal Color InteriorColor { get; set; } = Color.InvalidColorValue;
        internal Color BackgroundColor => InteriorColor;
        internal HorizontalAlignmentStyle HorizontalAlign { get => HorizontalAlignment; set => HorizontalAlignment = value; }
        internal VerticalAlignmentStyle VerticalAlign { get => VerticalAlignment; set => VerticalAlignment = value; }

        // As a schedule cell's style takes them (its text size in points).
        internal double FontSizeInPoints => FontSize * 12.0 * 72.0;
    }
}
