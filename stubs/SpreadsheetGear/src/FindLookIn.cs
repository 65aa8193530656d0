// Stands in for SpreadsheetGear.FindLookIn: what IRange.Find compares.
namespace SpreadsheetGear
{
    public enum FindLookIn { Values }
}
