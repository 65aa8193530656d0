// Stand-in for Revit's Autodesk.Revit.DB.Electrical.CableTraySizes: the document's cable tray sizes element.
namespace Autodesk.Revit.DB.Electrical
{
    public class CableTraySizes : Element
    {
    }
}
