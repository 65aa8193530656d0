// Stand-in for Autodesk.AutoCAD.BoundaryRepresentation.BrepEntity: a boundary representation that tells where a point
// lies against the outline of its entity (in plan).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.BoundaryRepresentation
{
    public abstract class BrepEntity : IDisposable
    {
        /// <summary>The outline, as a closed list of plan points.</summary>
        protected abstract IList<Point3d> Outline { get; }

        public BrepEntity GetPointContainment(Point3d point, out PointContainment containment)
        {
            var pts = Outline;
            bool inside = false;
            containment = PointContainment.Outside;
            for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++)
            {
                var a = pts[i]; var b = pts[j];
                var cross = (b.X - a.X) * (point.Y - a.Y) - (b.Y - a.Y) * (point.X - a.X);
                if (Math.Abs(cross) < 1e-9 && point.X >= Math.Min(a.X, b.X) && point.X <= Math.Max(a.X, b.X)
                    && point.Y >= Math.Min(a.Y, b.Y) && point.Y <= Math.Max(a.Y, b.Y))
                {
                    containment = PointContainment.OnBoundary;
                    return this;
                }
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            if (inside) containment = PointContainment.Inside;
            return this;
        }

        public virtual void Dispose() { }
    }
}
