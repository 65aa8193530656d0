// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum StructureDisplayStyleProfileType
    {
        Default = 0
    }
}
