// Stands in for SpreadsheetGear.SearchOrder: IRange.Find walks row by row.
namespace SpreadsheetGear
{
    public enum SearchOrder { ByRows }
}
