// Stand-in for Autodesk.Civil.DatabaseServices.Styles.SectionDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum SectionDisplayStyleSectionType
    {
        Default = 0
    }
}
