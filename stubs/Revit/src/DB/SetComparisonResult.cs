// Stand-in for Revit's Autodesk.Revit.DB.SetComparisonResult: how two curves meet.
namespace Autodesk.Revit.DB
{
    public enum SetComparisonResult
    {
        LeftEmpty = 1,
        RightEmpty = 2,
        BothEmpty = 4,
        Disjoint = 8,
        Overlap = 16,
        Subset = 32,
        Superset = 64,
        Equal = 128
    }
}
