// Stand-in for Autodesk.AutoCAD.DatabaseServices.HatchStyle: how a hatch treats islands inside its boundary.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchStyle
    {
        Normal = 0,
        Outer = 1,
        Ignore = 2
    }
}
