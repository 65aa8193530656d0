// Stands in for SpreadsheetGear.DeleteShiftDirection: where the cells after deleted ones move.
namespace SpreadsheetGear
{
    public enum DeleteShiftDirection { Left, Up }
}
