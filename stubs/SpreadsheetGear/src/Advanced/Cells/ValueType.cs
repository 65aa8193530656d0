// Stands in for SpreadsheetGear.Advanced.Cells.ValueType: the kind of a cell's raw value.
namespace SpreadsheetGear.Advanced.Cells
{
    public enum ValueType { Number, Text, Logical, Error }
}
