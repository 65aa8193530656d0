// Stands in for SpreadsheetGear.ValueType: the kind of value a cell holds.
namespace SpreadsheetGear
{
    public enum ValueType { Empty, Number, Text, Logical, Error }
}
