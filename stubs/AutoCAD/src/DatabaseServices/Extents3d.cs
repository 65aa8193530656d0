// Stand-in for Autodesk.AutoCAD.DatabaseServices.Extents3d: a box given by its corners.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }

        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        public void AddPoint(Point3d p)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }

        public void AddExtents(Extents3d e)
        {
            AddPoint(e.MinPoint);
            AddPoint(e.MaxPoint);
        }

        public void TransformBy(Matrix3d m)
        {
            var a = MinPoint.TransformBy(m);
            var b = MaxPoint.TransformBy(m);
            MinPoint = a; MaxPoint = a;
            AddPoint(b);
        }

        public override string ToString() => "(" + MinPoint + "," + MaxPoint + ")";
    }
}
