// Stand-in for Revit's Autodesk.Revit.DB.WorksetId: the invalid id and comparison by value.
namespace Autodesk.Revit.DB
{
    public partial class WorksetId
    {
        public static WorksetId InvalidWorksetId => new WorksetId(-1);

        public static bool operator ==(WorksetId left, WorksetId right) => left is null ? right is null : left.Equals(right);

        public static bool operator !=(WorksetId left, WorksetId right) => !(left == right);
    }
}
