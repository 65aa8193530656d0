// Stand-in for Autodesk.AutoCAD.Geometry.CoordinateSystem3d: an origin and three axes.
namespace Autodesk.AutoCAD.Geometry
{
    public struct CoordinateSystem3d
    {
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            Origin = origin; Xaxis = xAxis; Yaxis = yAxis; Zaxis = xAxis.CrossProduct(yAxis);
        }

        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }
        public Vector3d Zaxis { get; }
    }
}
