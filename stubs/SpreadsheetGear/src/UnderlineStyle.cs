// Stands in for SpreadsheetGear.UnderlineStyle: how a font is underlined.
namespace SpreadsheetGear
{
    public enum UnderlineStyle { None, Single, Double, SingleAccounting, DoubleAccounting }
}
