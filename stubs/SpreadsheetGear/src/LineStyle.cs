// Stands in for SpreadsheetGear.LineStyle: the line a border is drawn with.
namespace SpreadsheetGear
{
    public enum LineStyle { None, Continuous, Dash, Dot, Double }
}
