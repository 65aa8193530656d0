// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PressureNetworkBandStyleCollection.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PressureNetworkBandStyleCollection : StyleCollectionOf<PressureNetworkBandStyle> { }
}
