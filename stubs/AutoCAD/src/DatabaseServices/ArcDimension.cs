// Stand-in for Autodesk.AutoCAD.DatabaseServices.ArcDimension: an arc length dimension.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class ArcDimension : Dimension
    {
        public ArcDimension() { }

        public ArcDimension(Point3d centerPoint, Point3d xLine1Point, Point3d xLine2Point, Point3d arcPoint, string dimText, ObjectId dimStyle)
        {
            CenterPoint = centerPoint; XLine1Point = xLine1Point; XLine2Point = xLine2Point; ArcPoint = arcPoint;
            DimensionText = dimText; DimensionStyle = dimStyle;
        }

        public Point3d CenterPoint { get; set; }
        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d ArcPoint { get; set; }
    }
}
