// Stand-in for Autodesk.Civil.DatabaseServices.StructureProfileLabel.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class StructureProfileLabel : FeatureLabel
    {
    }
}
