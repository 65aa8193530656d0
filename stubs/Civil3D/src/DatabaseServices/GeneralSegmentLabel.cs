// Stand-in for Autodesk.Civil.DatabaseServices.GeneralSegmentLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class GeneralSegmentLabel : FeatureLabel
    {
    }
}
