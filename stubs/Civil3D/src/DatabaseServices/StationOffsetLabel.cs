// Stand-in for Autodesk.Civil.DatabaseServices.StationOffsetLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class StationOffsetLabel : FeatureLabel
    {
    }
}
