// Stand-in for Revit's Autodesk.Revit.DB.RoofBase: the base of roofs.
namespace Autodesk.Revit.DB
{
    public class RoofBase : Element
    {
    }
}
