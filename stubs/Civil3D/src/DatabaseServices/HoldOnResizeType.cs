// Stand-in for Autodesk.Civil.DatabaseServices.HoldOnResizeType: which elevation a pipe keeps when it is resized.
namespace Autodesk.Civil.DatabaseServices
{
    public enum HoldOnResizeType
    {
        Invert,
        Centerline,
        Crown
    }
}
