// Stand-in for Revit's Autodesk.Revit.DB.Analysis.EnergyAnalysisDetailModel: the energy analysis detail model element.
namespace Autodesk.Revit.DB.Analysis
{
    public class EnergyAnalysisDetailModel : Element
    {
    }
}
