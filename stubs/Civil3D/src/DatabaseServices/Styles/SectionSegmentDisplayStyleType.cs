// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionSegmentDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SectionSegmentDisplayStyleType
    {
        Default = 0
    }
}
