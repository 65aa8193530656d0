// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeDisplayStylePlanType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum PipeDisplayStylePlanType
    {
        Default = 0
    }
}
