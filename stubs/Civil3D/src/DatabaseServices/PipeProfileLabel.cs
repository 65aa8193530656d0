// Stand-in for Autodesk.Civil.DatabaseServices.PipeProfileLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class PipeProfileLabel : FeatureLabel
    {
    }
}
