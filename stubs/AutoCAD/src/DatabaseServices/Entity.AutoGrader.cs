// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Entity (members AutoGrader calls): its render material,
// and the points where two curves meet in space, taken on this entity; neither is extended. Entities that are no
// curves meet nothing.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        /// <summary>The name of the entity's render material.</summary>
        public string Material { get; set; } = "ByLayer";

        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            if (!(this is Curve thisCurve) || !(entityPointer is Curve otherCurve)) return;
            IList<Point3d> a = thisCurve.PathPoints(), b = otherCurve.PathPoints();
            if (intersectType == Intersect.ExtendThis || intersectType == Intersect.ExtendArgument || intersectType == Intersect.ExtendBoth)
            {
                ExtendedIntersections(a, b, intersectType != Intersect.ExtendArgument, intersectType != Intersect.ExtendThis, points);
                return;
            }
            for (int i = 1; i < a.Count; i++)
            {
                for (int j = 1; j < b.Count; j++)
                {
                    if (SegmentsMeet(a[i - 1], a[i], b[j - 1], b[j], out Point3d point) && !Contains(points, point)) points.Add(point);
                }
            }
        }

        /// <summary>Where the curves meet in plan when their open ends run on (the first and last segments of a curve that
        /// is extended are taken as rays beyond its ends), as ExtendThis, ExtendArgument and ExtendBoth ask.</summary>
        private static void ExtendedIntersections(IList<Point3d> a, IList<Point3d> b, bool extendA, bool extendB, Point3dCollection points)
        {
            for (int i = 1; i < a.Count; i++)
                for (int j = 1; j < b.Count; j++)
                {
                    Point3d p = a[i - 1], q = b[j - 1];
                    double rx = a[i].X - p.X, ry = a[i].Y - p.Y, sx = b[j].X - q.X, sy = b[j].Y - q.Y;
                    double denom = rx * sy - ry * sx;
                    if (Math.Abs(denom) < 1e-12) continue;
                    double t = ((q.X - p.X) * sy - (q.Y - p.Y) * sx) / denom, u = ((q.X - p.X) * ry - (q.Y - p.Y) * rx) / denom;
                    bool tOk = (t >= -1e-9 || (extendA && i == 1)) && (t <= 1 + 1e-9 || (extendA && i == a.Count - 1));
                    bool uOk = (u >= -1e-9 || (extendB && j == 1)) && (u <= 1 + 1e-9 || (extendB && j == b.Count - 1));
                    var point = new Point3d(p.X + rx * t, p.Y + ry * t, p.Z + (a[i].Z - p.Z) * t);
                    if (tOk && uOk && !Contains(points, point)) points.Add(point);
                }
        }

        private static bool Contains(Point3dCollection points, Point3d point)
        {
            foreach (Point3d p in points) if (p.DistanceTo(point) <= 1e-7) return true;
            return false;
        }

        /// <summary>The point of the first segment nearest the second, when the two segments come within 1e-6 of each other.</summary>
        private static bool SegmentsMeet(Point3d p1, Point3d p2, Point3d q1, Point3d q2, out Point3d point)
        {
            Vector3d d1 = p2 - p1, d2 = q2 - q1, r = p1 - q1;
            double a = d1.DotProduct(d1), e = d2.DotProduct(d2), f = d2.DotProduct(r);
            double s, t;
            if (a <= 1e-18 && e <= 1e-18) { s = t = 0; }
            else if (a <= 1e-18) { s = 0; t = Math.Max(0, Math.Min(1, f / e)); }
            else
            {
                double c = d1.DotProduct(r);
                if (e <= 1e-18) { t = 0; s = Math.Max(0, Math.Min(1, -c / a)); }
                else
                {
                    double b = d1.DotProduct(d2), denom = a * e - b * b;
                    s = denom > 1e-18 ? Math.Max(0, Math.Min(1, (b * f - c * e) / denom)) : 0;
                    t = (b * s + f) / e;
                    if (t < 0) { t = 0; s = Math.Max(0, Math.Min(1, -c / a)); }
                    else if (t > 1) { t = 1; s = Math.Max(0, Math.Min(1, (b - c) / a)); }
                }
            }
            point = p1 + d1 * s;
            return point.DistanceTo(q1 + d2 * t) <= 1e-6;
        }
    }
}
