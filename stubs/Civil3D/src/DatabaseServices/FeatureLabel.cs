// Stand-in for Autodesk.Civil.DatabaseServices.FeatureLabel: a label of a Civil 3D object (its FeatureId).
namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class FeatureLabel : Label
    {
    }
}
