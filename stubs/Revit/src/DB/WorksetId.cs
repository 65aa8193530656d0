// Stand-in for Revit's Autodesk.Revit.DB.WorksetId: the id of a workset of a workshared model.
namespace Autodesk.Revit.DB
{
    public partial class WorksetId
    {
        public WorksetId(int integerValue) { IntegerValue = integerValue; }

        public int IntegerValue { get; }

        public override bool Equals(object obj) => obj is WorksetId other && other.IntegerValue == IntegerValue;

        public override int GetHashCode() => IntegerValue;

        public override string ToString() => IntegerValue.ToString();
    }
}
