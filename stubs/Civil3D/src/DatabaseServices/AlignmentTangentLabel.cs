// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentTangentLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentTangentLabel : FeatureLabel
    {
    }
}
