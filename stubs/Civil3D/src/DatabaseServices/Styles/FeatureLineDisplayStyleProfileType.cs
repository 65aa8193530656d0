// Stand-in for Autodesk.Civil.DatabaseServices.Styles.FeatureLineDisplayStyleProfileType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum FeatureLineDisplayStyleProfileType
    {
        Default = 0
    }
}
