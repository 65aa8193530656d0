// Stands in for SpreadsheetGear.LineStyle: the line style of a cell border.
namespace SpreadsheetGear
{
    public enum LineStyle { None, Continuous, Dash, DashDot, DashDotDot, Dot, Double, SlantDashDot }
}
