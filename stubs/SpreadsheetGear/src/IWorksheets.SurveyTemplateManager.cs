// Stands in for SpreadsheetGear.IWorksheets (members SurveyTemplateManager calls): by name, count and adding a sheet.
namespace SpreadsheetGear
{
    public partial interface IWorksheets
    {
        IWorksheet this[string name] { get; }
        int Count { get; }
        IWorksheet Add();
    }
}
