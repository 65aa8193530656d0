// Stand-in for Revit's Autodesk.Revit.DB.Domain: the discipline of a connector.
namespace Autodesk.Revit.DB
{
    public enum Domain
    {
        DomainUndefined,
        DomainHvac,
        DomainElectrical,
        DomainPiping,
        DomainCableTrayConduit
    }
}
