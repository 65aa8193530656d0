// Stand-in for Revit's Autodesk.Revit.DB.ViewSheetSet: a saved set of views and sheets.
namespace Autodesk.Revit.DB
{
    public class ViewSheetSet : Element
    {
    }
}
