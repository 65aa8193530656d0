// Stand-in for Revit's Autodesk.Revit.DB.SymbolicCurve: a symbolic line of a family.
namespace Autodesk.Revit.DB
{
    public class SymbolicCurve : CurveElement
    {
    }
}
