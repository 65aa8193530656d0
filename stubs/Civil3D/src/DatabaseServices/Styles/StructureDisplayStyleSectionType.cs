// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureDisplayStyleSectionType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum StructureDisplayStyleSectionType
    {
        Default = 0
    }
}
