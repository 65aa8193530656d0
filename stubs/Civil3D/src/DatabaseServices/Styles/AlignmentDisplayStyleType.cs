// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum AlignmentDisplayStyleType
    {
        Default = 0
    }
}
