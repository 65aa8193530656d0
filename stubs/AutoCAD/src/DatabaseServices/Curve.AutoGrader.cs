// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Curve (members AutoGrader calls): distances and parameters
// of points on the curve, the point nearest a given one as seen along a direction, its plane, its geometry as a Curve3d and back, and its projection onto a plane. The curve is
// walked as straight segments through the points its type reports (Curve.CorridorMapper.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Curve
    {
        /// <summary>The distance along the curve from its start to the point of the curve nearest the given point.</summary>
        public virtual double GetDistAtPoint(Point3d point)
        {
            var p = PathPoints();
            double along = 0, best = double.MaxValue, result = 0;
            for (int i = 1; i < p.Count; i++)
            {
                double t = SegmentFraction(p[i - 1], p[i], point);
                Point3d onSegment = p[i - 1] + (p[i] - p[i - 1]) * t;
                double d = onSegment.DistanceTo(point);
                if (d < best - 1e-12) { best = d; result = along + p[i - 1].DistanceTo(p[i]) * t; }
                along += p[i - 1].DistanceTo(p[i]);
            }
            return result;
        }

        /// <summary>The parameter of the point: here the distance from the start.</summary>
        public virtual double GetParameterAtPoint(Point3d point) => GetDistAtPoint(point);

        /// <summary>The point of the curve nearest the given point as seen along the direction (both flattened onto the plane normal to it).</summary>
        public Point3d GetClosestPointTo(Point3d givenPoint, Vector3d direction, bool extend)
        {
            var p = PathPoints();
            var normal = direction.GetNormal();
            Point3d Flat(Point3d q) => q - normal * (q - Point3d.Origin).DotProduct(normal);
            Point3d given = Flat(givenPoint), best = p[0];
            double bestDistance = double.MaxValue;
            for (int i = 1; i < p.Count; i++)
            {
                Point3d onSegment = p[i - 1] + (p[i] - p[i - 1]) * SegmentFraction(Flat(p[i - 1]), Flat(p[i]), given);
                double d = Flat(onSegment).DistanceTo(given);
                if (d < bestDistance) { bestDistance = d; best = onSegment; }
            }
            return best;
        }

        [Newtonsoft.Json.JsonIgnore]
        public bool IsPlanar
        {
            get
            {
                var plane = GetPlane();
                return PathPoints().All(q => Math.Abs((q - plane.PointOnPlane).DotProduct(plane.Normal)) <= 1e-9);
            }
        }

        /// <summary>The plane of the curve's points (Newell's normal); a straight or empty curve lies in the XY plane.</summary>
        public Plane GetPlane()
        {
            var p = PathPoints();
            double nx = 0, ny = 0, nz = 0;
            for (int i = 0; i < p.Count; i++)
            {
                var a = p[i]; var b = p[(i + 1) % p.Count];
                nx += (a.Y - b.Y) * (a.Z + b.Z);
                ny += (a.Z - b.Z) * (a.X + b.X);
                nz += (a.X - b.X) * (a.Y + b.Y);
            }
            var normal = new Vector3d(nx, ny, nz);
            return new Plane(p.Count > 0 ? p[0] : Point3d.Origin, normal.Length < 1e-12 ? Vector3d.ZAxis : normal.GetNormal());
        }

        public Curve3d GetGeCurve() => new Curve3d(PathPoints());

        public static Curve CreateFromGeCurve(Curve3d geCurve) =>
            new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(geCurve.Points.ToArray()), false);

        /// <summary>The curve projected onto the plane along the plane's normal, as a new curve not in a drawing.</summary>
        public Curve GetOrthoProjectedCurve(Plane plane) =>
            CreateFromGeCurve((Curve3d)GetGeCurve().GetProjectedEntity(plane, plane.Normal));

        protected internal static double SegmentFraction(Point3d a, Point3d b, Point3d given)
        {
            Vector3d ab = b - a;
            double lengthSquared = ab.DotProduct(ab);
            return lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, (given - a).DotProduct(ab) / lengthSquared));
        }
    }
}
