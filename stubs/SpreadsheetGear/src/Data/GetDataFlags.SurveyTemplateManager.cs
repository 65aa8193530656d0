// Stands in for SpreadsheetGear.Data.GetDataFlags: how IWorkbook.GetDataSet reads the sheets.
namespace SpreadsheetGear.Data
{
    [System.Flags]
    public enum GetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1,
        FormattedText = 2,
        DataTableUsedRange = 4,
        NoColumnTypes = 8
    }
}
