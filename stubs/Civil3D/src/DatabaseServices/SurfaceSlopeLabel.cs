// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceSlopeLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceSlopeLabel : FeatureLabel
    {
    }
}
