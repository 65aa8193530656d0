// Stands in for SpreadsheetGear.SearchDirection: IRange.Find walks forward.
namespace SpreadsheetGear
{
    public enum SearchDirection { Next }
}
