// Stand-in for Autodesk.AutoCAD.DatabaseServices.Leader: a leader line drawn with a dimension style.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("LEADER")]
    public class Leader : Entity
    {
        public ObjectId DimensionStyle { get; set; }
    }
}
