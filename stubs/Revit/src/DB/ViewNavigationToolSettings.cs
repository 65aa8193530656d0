// Stand-in for Revit's Autodesk.Revit.DB.ViewNavigationToolSettings: the document's view navigation tool settings element.
namespace Autodesk.Revit.DB
{
    public class ViewNavigationToolSettings : Element
    {
    }
}
