// Stands in for SpreadsheetGear.InsertShiftDirection: which way cells move when cells are inserted.
namespace SpreadsheetGear
{
    public enum InsertShiftDirection { Down, Right }
}
