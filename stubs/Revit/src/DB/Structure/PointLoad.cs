// Stand-in for Revit's Autodesk.Revit.DB.Structure.PointLoad: a structural load element.
namespace Autodesk.Revit.DB.Structure
{
    public class PointLoad : Element
    {
    }
}
