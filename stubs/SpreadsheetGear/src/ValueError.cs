// Stands in for SpreadsheetGear.ValueError: the error a cell holds.
namespace SpreadsheetGear
{
    public enum ValueError { Null, Div0, Value, Ref, Name, Num, NA }
}
