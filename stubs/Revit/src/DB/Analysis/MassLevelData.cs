// Stand-in for Revit's Autodesk.Revit.DB.Analysis.MassLevelData: mass level data element.
namespace Autodesk.Revit.DB.Analysis
{
    public class MassLevelData : Element
    {
    }
}
