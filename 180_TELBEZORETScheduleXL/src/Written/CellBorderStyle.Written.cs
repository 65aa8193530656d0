using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// A cell's border: the line style of each edge (the top and bottom on CellBorderStyle.cs's fields, the left and right
    /// here), under the names the pieces use, and the line style names read from the workbook's borders.
    /// </summary>
    internal partial class CellBorderStyle
    {
        internal ElementId TopLineStyle { get => TopBorderStyleId; set => TopBorderStyleId = value; }
        internal ElementId BottomLineStyle { get => BottomBorderStyleId; set => BottomBorderStyleId = value; }
        internal ElementId LeftLineStyle { get; set; } = ElementId.InvalidElementId;
        internal ElementId RightLineStyle { get; set; } = ElementId.InvalidElementId;

        /// <summary>The drafting line style names of the workbook cell's edges (empty: no line).</summary>
        internal string TopStyle { get; set; } = string.Empty;
        internal string BottomStyle { get; set; } = string.Empty;
        internal string LeftStyle { get; set; } = string.Empty;
        internal string RightStyle { get; set; } = string.Empty;
        internal string Top => TopStyle;
        internal string Bottom => BottomStyle;
        internal string Left => LeftStyle;
        internal string Right => RightStyle;
    }
}
