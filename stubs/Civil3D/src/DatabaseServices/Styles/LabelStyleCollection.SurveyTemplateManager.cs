// Stand-in for Autodesk.Civil.DatabaseServices.Styles.LabelStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class LabelStyleCollection : StyleCollectionOf<LabelStyle> { }
}
