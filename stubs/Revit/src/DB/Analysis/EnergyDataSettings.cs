// Stand-in for Revit's Autodesk.Revit.DB.Analysis.EnergyDataSettings: the document's energy data settings element.
namespace Autodesk.Revit.DB.Analysis
{
    public class EnergyDataSettings : Element
    {
    }
}
