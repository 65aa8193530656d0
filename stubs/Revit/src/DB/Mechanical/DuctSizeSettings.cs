// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.DuctSizeSettings: the document's duct size settings element.
namespace Autodesk.Revit.DB.Mechanical
{
    public class DuctSizeSettings : Element
    {
    }
}
