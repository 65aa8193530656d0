// Stands in for SpreadsheetGear.IBorder: one border of a range.
namespace SpreadsheetGear
{
    public interface IBorder
    {
        BorderWeight Weight { set; }
        Color Color { set; }
        LineStyle LineStyle { set; }
    }
}
