// Stand-in for Revit's Autodesk.Revit.DB.StartingViewSettings: the document's starting view settings element.
namespace Autodesk.Revit.DB
{
    public class StartingViewSettings : Element
    {
    }
}
