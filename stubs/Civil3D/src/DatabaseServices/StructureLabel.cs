// Stand-in for Autodesk.Civil.DatabaseServices.StructureLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class StructureLabel : FeatureLabel
    {
    }
}
