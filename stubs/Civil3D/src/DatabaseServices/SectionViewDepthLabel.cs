// Stand-in for Autodesk.Civil.DatabaseServices.SectionViewDepthLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class SectionViewDepthLabel : FeatureLabel
    {
    }
}
