// Stand-in for Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class ProfileLabelSetStyleCollection : StyleCollectionOf<ProfileLabelSetStyle> { }
}
