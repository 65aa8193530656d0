// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentType.
namespace Autodesk.Civil.DatabaseServices
{
    public enum AlignmentType
    {
        Centerline,
        Offset,
        CurbReturn,
        Rail,
        Miscellaneous
    }
}
