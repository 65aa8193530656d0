// Stand-in for Autodesk.AutoCAD.DatabaseServices.Extents2d: a rectangle given by its corners.
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents2d
    {
        public Extents2d(Point2d min, Point2d max) { MinPoint = min; MaxPoint = max; }
        public Extents2d(double minX, double minY, double maxX, double maxY) : this(new Point2d(minX, minY), new Point2d(maxX, maxY)) { }

        public Point2d MinPoint { get; private set; }
        public Point2d MaxPoint { get; private set; }
    }
}
