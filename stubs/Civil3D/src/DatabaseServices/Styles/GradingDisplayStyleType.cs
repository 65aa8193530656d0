// Stand-in for Autodesk.Civil.DatabaseServices.Styles.GradingDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum GradingDisplayStyleType
    {
        Default = 0
    }
}
