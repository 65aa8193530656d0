// Stand-in for Revit's Autodesk.Revit.DB.DefaultDivideSettings: the document's default divide settings element.
namespace Autodesk.Revit.DB
{
    public class DefaultDivideSettings : Element
    {
    }
}
