// Stand-in for Revit's Autodesk.Revit.DB.ViewSheet (member SpreadsheetLink calls): a placeholder sheet (no title block).
namespace Autodesk.Revit.DB
{
    public partial class ViewSheet
    {
        public static ViewSheet CreatePlaceholder(Document document) => Create(document, ElementId.InvalidElementId);
    }
}
