// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionDataDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SectionDataDisplayStyleType
    {
        Default = 0
    }
}
