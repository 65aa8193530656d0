// Stand-in for Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class AlignmentDesignCheckSetCollection : StyleCollectionOf<AlignmentDesignCheckSet> { }
}
