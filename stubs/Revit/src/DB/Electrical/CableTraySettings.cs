// Stand-in for Revit's Autodesk.Revit.DB.Electrical.CableTraySettings: the document's cable tray settings element.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTraySettings : Element
    {
    }
}
