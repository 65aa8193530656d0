// Stands in for SpreadsheetGear.IWorksheet (members SurveyTemplateManager calls): name, visibility, selection and window.
namespace SpreadsheetGear
{
    public partial interface IWorksheet
    {
        string Name { get; set; }
        SheetVisibility Visible { get; set; }
        IRange Range { get; }
        IWorksheetWindowInfo WindowInfo { get; }
        void Select();
    }
}
