// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceDefinitionBreaklines: a TIN surface's breakline groups, each an
// operation of the surface (SurfaceOperationAddBreakline). Adding breaklines puts the vertices of each curve or feature
// line into the surface's points at once, supplemented and weeded as asked (the stand-in's curves are straight
// segments, so the mid-ordinate distance has no effect); the group keeps its points, so removing it and rebuilding
// leaves them out.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceDefinitionBreaklines
    {
        private readonly TinSurface _surface;

        internal SurfaceDefinitionBreaklines(TinSurface surface) { _surface = surface; }

        public int Count => Groups.Count;

        public void RemoveAt(int index)
        {
            _surface.Database?.Touch(_surface);
            _surface.Operations.Items.Remove(Groups[index]);
        }

        private List<SurfaceOperationAddBreakline> Groups => _surface.Operations.Items.OfType<SurfaceOperationAddBreakline>().ToList();

        /// <summary>
        /// Adds a breakline for each entity: its vertices, with a point every maximum distance along longer segments
        /// (0: none), and without the vertices that lie closer than the weeding distance to the last one kept while
        /// turning by less than the weeding angle in degrees (0: no weeding).
        /// </summary>
        public void AddStandardBreaklines(ObjectIdCollection entities, double midOrdinateDistance, double maximumDistance,
            double weedingDistance, double weedingAngle)
        {
            var group = new List<Point3d>();
            foreach (ObjectId id in entities)
            {
                var vertices = Vertices(id.GetObject(OpenMode.ForRead));
                if (vertices.Count < 2) continue;
                group.AddRange(Supplement(Weed(vertices, weedingDistance, weedingAngle), maximumDistance));
            }
            AddGroup(group);
        }

        private void AddGroup(List<Point3d> points)
        {
            _surface.Database?.Touch(_surface);
            _surface.KeepOwnPoints();
            _surface.Operations.Add(new SurfaceOperationAddBreakline { Points = points });
            _surface.Points.AddRange(points);
        }

        private static List<Point3d> Vertices(DBObject entity)
        {
            switch (entity)
            {
                case Polyline p:
                    var points = Enumerable.Range(0, p.NumberOfVertices).Select(p.GetPoint3dAt).ToList();
                    if (p.Closed && points.Count > 0) points.Add(points[0]);
                    return points;
                case FeatureLine f:
                    return f.GetPoints(FeatureLinePointType.AllPoints).Cast<Point3d>().ToList();
                case Curve c:
                    return c.PathPoints().ToList();
                default:
                    return new List<Point3d>();
            }
        }

        private static List<Point3d> Weed(List<Point3d> points, double distance, double angle)
        {
            if (distance <= 0) return points;
            var kept = new List<Point3d> { points[0] };
            for (int i = 1; i < points.Count - 1; i++)
            {
                double turn = Math.Abs(Direction(kept[kept.Count - 1], points[i]) - Direction(points[i], points[i + 1])) * 180 / Math.PI;
                if (turn > 180) turn = 360 - turn;
                if (points[i].Convert2d().DistanceTo(kept[kept.Count - 1].Convert2d()) >= distance || turn >= angle) kept.Add(points[i]);
            }
            kept.Add(points[points.Count - 1]);
            return kept;
        }

        private static double Direction(Point3d from, Point3d to) => Math.Atan2(to.Y - from.Y, to.X - from.X);

        private static List<Point3d> Supplement(List<Point3d> points, double distance)
        {
            if (distance <= 0) return points;
            var result = new List<Point3d> { points[0] };
            for (int i = 1; i < points.Count; i++)
            {
                var a = points[i - 1];
                var b = points[i];
                int pieces = (int)Math.Ceiling(a.Convert2d().DistanceTo(b.Convert2d()) / distance);
                for (int k = 1; k < pieces; k++) result.Add(a + (b - a) * ((double)k / pieces));
                result.Add(b);
            }
            return result;
        }
    }
}
