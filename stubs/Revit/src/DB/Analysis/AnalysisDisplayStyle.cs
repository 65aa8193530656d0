// Stand-in for Revit's Autodesk.Revit.DB.Analysis.AnalysisDisplayStyle: an analysis display style element.
namespace Autodesk.Revit.DB.Analysis
{
    public class AnalysisDisplayStyle : Element
    {
    }
}
