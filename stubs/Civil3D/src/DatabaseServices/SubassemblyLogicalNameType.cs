// Stand-in for Autodesk.Civil.DatabaseServices.SubassemblyLogicalNameType: the kinds of subassembly target.
namespace Autodesk.Civil.DatabaseServices
{
    public enum SubassemblyLogicalNameType
    {
        SurfaceLogicalNameType,
        WidthLogicalNameType,
        WidthSlopeLogicalNameType,
        WidthSlopeElevLogicalNameType,
        HeightLogicalNameType,
        HeightElevLogicalNameType,
        HeightSlopeElevLogicalNameType
    }
}
