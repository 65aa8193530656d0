// Stands in for SpreadsheetGear.LookAt: IRange.Find matches the whole text.
namespace SpreadsheetGear
{
    public enum LookAt { Whole }
}
