// Stand-in for Autodesk.AECC.Interop.Land.AeccLandFeatureLinePointType: which points of a feature line the COM object
// gives.
namespace Autodesk.AECC.Interop.Land
{
    public enum AeccLandFeatureLinePointType
    {
        aeccLandFeatureLinePointPI = 1,
        aeccLandFeatureLinePointElevation = 2,
        aeccLandFeatureLinePointAll = 3
    }
}
