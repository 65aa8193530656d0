// Stand-in for Autodesk.AutoCAD.DatabaseServices.HatchPatternType: where a hatch's pattern comes from.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchPatternType
    {
        UserDefined = 0,
        PreDefined = 1,
        CustomDefined = 2
    }
}
