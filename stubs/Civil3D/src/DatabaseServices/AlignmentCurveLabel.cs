// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentCurveLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentCurveLabel : FeatureLabel
    {
    }
}
