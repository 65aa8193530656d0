// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileDataBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileDataBandStyleCollection : StyleCollectionOf<ProfileDataBandStyle> { }
}
