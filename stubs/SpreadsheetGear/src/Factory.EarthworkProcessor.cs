// Stands in for SpreadsheetGear.Factory (member EarthworkProcessor calls): a set of workbooks to open or add.
namespace SpreadsheetGear
{
    public static partial class Factory
    {
        public static IWorkbookSet GetWorkbookSet() => new WorkbookSet();
    }
}
