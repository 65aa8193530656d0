// Stand-in for Revit's Autodesk.Revit.DB.Structure.LineLoad: a structural load element.
namespace Autodesk.Revit.DB.Structure
{
    public class LineLoad : Element
    {
    }
}
