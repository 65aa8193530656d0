// Stand-in for Revit's Autodesk.Revit.DB.Electrical.PowerFactorStateType: whether the load's power factor is lagging or leading.
namespace Autodesk.Revit.DB.Electrical
{
    public enum PowerFactorStateType
    {
        Lagging,
        Leading
    }
}
