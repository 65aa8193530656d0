// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProfileDisplayStyleProfileType
    {
        Default = 0
    }
}
