// Stand-in for Autodesk.AutoCAD.Geometry.Point2dCollection (AutoCAD geometry library).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(Point2d[] points) : base(points) { }
    }
}
