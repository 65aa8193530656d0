// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.DuctLossMethodType: how a duct connector's pressure loss is given.
namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctLossMethodType
    {
        NotDefined,
        Coefficient,
        SpecificLoss
    }
}
