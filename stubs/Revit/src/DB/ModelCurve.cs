// Stand-in for Revit's Autodesk.Revit.DB.ModelCurve: a model line.
namespace Autodesk.Revit.DB
{
    public class ModelCurve : CurveElement
    {
    }
}
