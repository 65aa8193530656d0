// Stand-in for Autodesk.Civil.DatabaseServices.Styles.CatchmentDisplayStylePlanType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum CatchmentDisplayStylePlanType
    {
        Default = 0
    }
}
