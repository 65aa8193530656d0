// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileStyleCollection : StyleCollectionOf<ProfileStyle> { }
}
