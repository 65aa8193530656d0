// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileViewStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileViewStyleCollection : StyleCollectionOf<ProfileViewStyle> { }
}
