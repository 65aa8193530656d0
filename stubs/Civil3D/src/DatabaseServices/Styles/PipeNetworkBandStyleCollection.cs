// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PipeNetworkBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PipeNetworkBandStyleCollection : StyleCollectionOf<PipeNetworkBandStyle> { }
}
