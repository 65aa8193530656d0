// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileViewDisplayStyleType.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public enum ProfileViewDisplayStyleType
    {
        Default = 0
    }
}
