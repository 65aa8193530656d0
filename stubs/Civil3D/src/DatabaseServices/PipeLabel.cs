// Stand-in for Autodesk.Civil.DatabaseServices.PipeLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class PipeLabel : FeatureLabel
    {
    }
}
