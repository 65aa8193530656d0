// Stands in for SpreadsheetGear.LookAt: whether IRange.Find and IRange.Replace match the whole text or a part of it.
namespace SpreadsheetGear
{
    public enum LookAt { Whole, Part }
}
