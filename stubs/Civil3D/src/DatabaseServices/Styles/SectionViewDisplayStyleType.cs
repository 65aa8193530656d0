// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionViewDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SectionViewDisplayStyleType
    {
        Default = 0
    }
}
