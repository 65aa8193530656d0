// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StructureDisplayStylePlanType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum StructureDisplayStylePlanType
    {
        Default = 0
    }
}
