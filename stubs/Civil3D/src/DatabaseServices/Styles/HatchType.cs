// Stand-in for Autodesk.Civil.DatabaseServices.Styles.HatchType: where a style's hatch pattern comes from.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum HatchType
    {
        PreDefined = 0,
        UserDefined = 1,
        CustomDefined = 2,
        Solid = 3
    }
}
