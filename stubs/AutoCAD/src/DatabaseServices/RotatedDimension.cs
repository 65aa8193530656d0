// Stand-in for Autodesk.AutoCAD.DatabaseServices.RotatedDimension: a linear dimension measured along an angle.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("DIMENSION")]
    public class RotatedDimension : Dimension
    {
        public RotatedDimension() { }

        public RotatedDimension(double rotation, Point3d xLine1Point, Point3d xLine2Point, Point3d dimLinePoint, string dimText, ObjectId dimStyle)
        {
            Rotation = rotation; XLine1Point = xLine1Point; XLine2Point = xLine2Point; DimLinePoint = dimLinePoint;
            DimensionText = dimText; DimensionStyle = dimStyle;
        }

        public double Rotation { get; set; }
        public Point3d XLine1Point { get; set; }
        public Point3d XLine2Point { get; set; }
        public Point3d DimLinePoint { get; set; }
    }
}
