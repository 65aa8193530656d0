// Stand-in for Autodesk.Civil.DatabaseServices.SectionViewOffsetElevationLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionViewOffsetElevationLabel : FeatureLabel
    {
    }
}
