// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection: its count under the name PipePlanner reads.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ObjectIdCollection
    {
        public int Length => Count;
    }
}
