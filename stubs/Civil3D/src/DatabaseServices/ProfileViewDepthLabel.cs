// Stand-in for Autodesk.Civil.DatabaseServices.ProfileViewDepthLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileViewDepthLabel : FeatureLabel
    {
    }
}
