// Stands in for SpreadsheetGear.Data.SetDataFlags: how IRange.CopyFromDataTable writes a table.
namespace SpreadsheetGear.Data
{
    [System.Flags]
    public enum SetDataFlags
    {
        None = 0,
        NoColumnHeaders = 1
    }
}
