// Stand-in for Autodesk.AutoCAD.DatabaseServices.MLeader: the block its content shows (when the content is a block),
// where and at what rotation.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class MLeader
    {
        public ObjectId BlockContentId { get; set; }
        public Point3d BlockPosition { get; set; }
        public double BlockRotation { get; set; }
    }
}
