// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentSpiralLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class AlignmentSpiralLabel : FeatureLabel
    {
    }
}
