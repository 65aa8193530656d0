// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePipeDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressurePipeDisplayStyleProfileType
    {
        Default = 0
    }
}
