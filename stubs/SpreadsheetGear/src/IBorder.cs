// Stands in for SpreadsheetGear.IBorder: one border of a range.
namespace SpreadsheetGear
{
    public interface IBorder
    {
        BorderWeight Weight { get; set; }
        LineStyle LineStyle { get; set; }
        Color Color { set; }
    }
}
