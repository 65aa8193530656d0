// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceElevationLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceElevationLabel : FeatureLabel
    {
    }
}
