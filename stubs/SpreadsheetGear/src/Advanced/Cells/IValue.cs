// Stands in for SpreadsheetGear.Advanced.Cells.IValue: a cell's raw value (a number, text, a logical or an error).
namespace SpreadsheetGear.Advanced.Cells
{
    public interface IValue
    {
        ValueType Type { get; }
        double Number { get; }
        string Text { get; }
        bool Logical { get; }
        ValueError Error { get; }
    }
}
