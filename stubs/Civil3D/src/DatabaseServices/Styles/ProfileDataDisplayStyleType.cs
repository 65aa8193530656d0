// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileDataDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProfileDataDisplayStyleType
    {
        Default = 0
    }
}
