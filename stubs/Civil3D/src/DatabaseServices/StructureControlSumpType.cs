// Stand-in for Autodesk.Civil.DatabaseServices.StructureControlSumpType.
namespace Autodesk.Civil.DatabaseServices
{
    public enum StructureControlSumpType
    {
        ByDepth,
        ByElevation
    }
}
