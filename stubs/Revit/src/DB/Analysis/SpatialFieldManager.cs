// Stand-in for Revit's Autodesk.Revit.DB.Analysis.SpatialFieldManager: the analysis results manager of a view.
namespace Autodesk.Revit.DB.Analysis
{
    public class SpatialFieldManager : Element
    {
    }
}
