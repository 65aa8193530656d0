// Stand-in for Revit's Autodesk.Revit.DB.Structure.AreaLoad: a structural load element.
namespace Autodesk.Revit.DB.Structure
{
    public class AreaLoad : Element
    {
    }
}
