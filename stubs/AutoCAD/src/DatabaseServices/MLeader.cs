// Stand-in for Autodesk.AutoCAD.DatabaseServices.MLeader: a multileader, its style and its text.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("MULTILEADER")]
    public partial class MLeader : Entity
    {
        public ObjectId MLeaderStyle { get; set; }
        public ObjectId TextStyleId { get; set; }
        public MText MText { get; set; }
    }
}
