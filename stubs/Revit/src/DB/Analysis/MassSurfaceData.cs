// Stand-in for Revit's Autodesk.Revit.DB.Analysis.MassSurfaceData: mass surface data element.
namespace Autodesk.Revit.DB.Analysis
{
    public class MassSurfaceData : Element
    {
    }
}
