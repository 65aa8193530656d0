// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PipeDisplayStyleProfileType
    {
        Default = 0
    }
}
