// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentSubEntityType: the kind of a sub-entity.
namespace Autodesk.Civil.DatabaseServices
{
    public enum AlignmentSubEntityType
    {
        Line = 0,
        Arc = 1,
        Spiral = 2
    }
}
