// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressurePipeDisplayStylePlanType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PressurePipeDisplayStylePlanType
    {
        Default = 0
    }
}
