// Stand-in for Revit's Autodesk.Revit.DB.Electrical.ElectricalDemandFactorDefinition: a demand factor element of a document.
namespace Autodesk.Revit.DB.Electrical
{
    public class ElectricalDemandFactorDefinition : Element
    {
    }
}
