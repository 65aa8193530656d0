// Stands in for SpreadsheetGear's DeleteShiftDirection: which way cells move in to fill a deleted range.
namespace SpreadsheetGear
{
    public enum DeleteShiftDirection { Left, Up }
}
