// Stand-in for Revit's Autodesk.Revit.DB.CurveByPoints: a curve drawn through reference points.
namespace Autodesk.Revit.DB
{
    public partial class CurveByPoints : CurveElement
    {
    }
}
