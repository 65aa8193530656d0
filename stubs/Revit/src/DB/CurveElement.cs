// Stand-in for Revit's Autodesk.Revit.DB.CurveElement: the base of model, symbolic and point-based curves.
namespace Autodesk.Revit.DB
{
    public class CurveElement : Element
    {
    }
}
