// Stand-in for Autodesk.Civil.DatabaseServices.StationElevationLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class StationElevationLabel : FeatureLabel
    {
    }
}
