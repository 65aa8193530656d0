// Stand-in for Revit's Autodesk.Revit.DB.DetailCurve: a line drawn in one view.
namespace Autodesk.Revit.DB
{
    public class DetailCurve : CurveElement
    {
    }
}
