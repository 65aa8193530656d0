// Stand-in for Revit's Autodesk.Revit.DB.ReferencePlane: a reference plane.
namespace Autodesk.Revit.DB
{
    public class ReferencePlane : Element
    {
    }
}
