// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.DuctSettings: the document's duct settings element.
namespace Autodesk.Revit.DB.Mechanical
{
    public class DuctSettings : Element
    {
    }
}
