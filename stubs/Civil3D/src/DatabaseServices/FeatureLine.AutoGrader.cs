// Part of the stand-in for Autodesk.Civil.DatabaseServices.FeatureLine (members AutoGrader calls): made from a curve's
// vertices, moved between sites, points inserted as PI points or as elevation points (ElevationPoints, by index, kept in
// step) and deleted, elevations taken from a surface. As a curve it runs straight through its points; distances along
// it are measured along the line in 3D (its plan length is Length2D); its parameters are point indices (the fraction runs
// along the next segment), as GetPointAtParameter reads them.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLine
    {
        [JsonIgnore] public override Point3d StartPoint => Points.Count == 0 ? Point3d.Origin : Points[0];

        [JsonIgnore] public override Point3d EndPoint => Points.Count == 0 ? Point3d.Origin : Points[Points.Count - 1];

        [JsonIgnore] public override double Length => Length2D;

        [JsonIgnore] public int PointsCount => Points.Count;

        /// <summary>A siteless feature line through the vertices of the curve (a line, arc, polyline or 3D polyline), in the curve's block and layer.</summary>
        public static ObjectId Create(string name, ObjectId entityId)
        {
            var curve = (Curve)entityId.GetObject(OpenMode.ForRead);
            var vertices = curve is Polyline polyline
                ? Enumerable.Range(0, polyline.NumberOfVertices).Select(polyline.GetPoint3dAt).Concat(polyline.Closed ? new[] { polyline.GetPoint3dAt(0) } : new Point3d[0])
                : curve is Arc arc ? ArcPoints(arc) : curve.PathPoints();
            var featureLine = new FeatureLine { Name = name ?? string.Empty, Layer = curve.Layer, Points = vertices.ToList() };
            return ((BlockTableRecord)curve.OwnerId.GetObject(OpenMode.ForWrite)).AppendEntity(featureLine);
        }

        public static void MoveToSite(ObjectId featureLineId, ObjectId siteId) => ((FeatureLine)featureLineId.GetObject(OpenMode.ForWrite)).SiteId = siteId;

        public static void MoveToNoneSite(ObjectId featureLineId) => MoveToSite(featureLineId, ObjectId.Null);

        /// <summary>Adds an elevation point with the point's elevation where the point lies over the line.</summary>
        public void InsertElevationPoint(Point3d point)
        {
            int index = Insert(point);
            if (!ElevationPoints.Contains(index)) ElevationPoints.Add(index);
        }

        /// <summary>Adds a PI point with the point's elevation where the point lies over the line.</summary>
        public void InsertPIPoint(Point3d point) => Insert(point);

        public void DeleteElevationPoint(Point3d point) => Delete(point, true);

        public void DeletePIPoint(Point3d point) => Delete(point, false);

        /// <summary>Gives each point the elevation of the surface below it (points off the surface keep theirs).</summary>
        public void AssignElevationsFromSurface(ObjectId surfaceId, bool addIntermediateGradeBreaks)
        {
            var surface = (Surface)surfaceId.GetObject(OpenMode.ForRead);
            Database?.Touch(this);
            for (int i = 0; i < Points.Count; i++)
            {
                double? z = surface.Triangles.ElevationAt(Points[i].X, Points[i].Y);
                if (z.HasValue) Points[i] = new Point3d(Points[i].X, Points[i].Y, z.Value);
            }
        }

        /// <summary>The index of the segment nearest the point in plan, plus how far along that segment it lies.</summary>
        public override double GetParameterAtPoint(Point3d point)
        {
            double best = double.MaxValue, result = 0;
            for (int i = 1; i < Points.Count; i++)
            {
                Point3d a = new Point3d(Points[i - 1].X, Points[i - 1].Y, 0), b = new Point3d(Points[i].X, Points[i].Y, 0), p = new Point3d(point.X, point.Y, 0);
                double t = SegmentFraction(a, b, p);
                double d = (a + (b - a) * t).DistanceTo(p);
                if (d < best - 1e-12) { best = d; result = i - 1 + t; }
            }
            return result;
        }

        public override double GetDistanceAtParameter(double param)
        {
            int i = (int)Math.Floor(param);
            double distance = 0;
            for (int k = 1; k <= i && k < Points.Count; k++) distance += Segment(k);
            if (i >= 0 && i + 1 < Points.Count) distance += Segment(i + 1) * (param - i);
            return distance;
        }

        /// <summary>The distance along the line to its point nearest the given point in plan.</summary>
        public override double GetDistAtPoint(Point3d point) => GetDistanceAtParameter(GetParameterAtPoint(new Point3d(point.X, point.Y, 0)));

        /// <summary>The point at the distance along the line.</summary>
        public override Point3d GetPointAtDist(double value)
        {
            if (value < -1e-9 || value > GetDistanceAtParameter(Points.Count - 1) + 1e-9) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            for (int i = 1; i < Points.Count; i++)
            {
                double segment = Segment(i);
                if (value <= segment || i == Points.Count - 1) return segment == 0 ? Points[i - 1] : Points[i - 1] + (Points[i] - Points[i - 1]) * Math.Min(1, value / segment);
                value -= segment;
            }
            return StartPoint;
        }

        /// <summary>The direction of the segment at the distance along the line.</summary>
        public override Vector3d GetFirstDerivative(double value) => GetFirstDerivative(GetPointAtDist(Math.Max(0, Math.Min(GetDistanceAtParameter(Points.Count - 1), value))));

        private double Segment(int i) => Points[i - 1].DistanceTo(Points[i]);

        /// <summary>Puts the point on the line (or on its point at that place) and gives its index.</summary>
        private int Insert(Point3d point)
        {
            if (Points.Count < 2) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            int segment = 0;
            double best = double.MaxValue, fraction = 0;
            for (int i = 1; i < Points.Count; i++)
            {
                Point2d a = Points[i - 1].Convert2d(), b = Points[i].Convert2d();
                var ab = b - a;
                double length = ab.Length * ab.Length;
                double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - a.X) * ab.X + (point.Y - a.Y) * ab.Y) / length));
                double d = new Point2d(a.X + ab.X * t, a.Y + ab.Y * t).DistanceTo(point.Convert2d());
                if (d < best - 1e-12) { best = d; segment = i; fraction = t; }
            }

            Point3d start = Points[segment - 1], end = Points[segment];
            var onLine = new Point3d(start.X + (end.X - start.X) * fraction, start.Y + (end.Y - start.Y) * fraction, point.Z);
            Database?.Touch(this);
            if (onLine.Convert2d().IsEqualTo(start.Convert2d())) { Points[segment - 1] = onLine; return segment - 1; }
            if (onLine.Convert2d().IsEqualTo(end.Convert2d())) { Points[segment] = onLine; return segment; }
            Points.Insert(segment, onLine);
            ElevationPoints = ElevationPoints.Select(i => i >= segment ? i + 1 : i).ToList();
            return segment;
        }

        private void Delete(Point3d point, bool elevationPoint)
        {
            int index = Enumerable.Range(0, Points.Count).Where(i => Points[i].Convert2d().IsEqualTo(point.Convert2d()) && ElevationPoints.Contains(i) == elevationPoint).DefaultIfEmpty(-1).First();
            if (index < 0) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            Database?.Touch(this);
            Points.RemoveAt(index);
            ElevationPoints = ElevationPoints.Where(i => i != index).Select(i => i > index ? i - 1 : i).ToList();
        }

        private static IEnumerable<Point3d> ArcPoints(Arc arc)
        {
            int pieces = Math.Max(2, (int)Math.Ceiling(arc.TotalAngle / (Math.PI / 18)));
            for (int i = 0; i <= pieces; i++)
            {
                double a = arc.StartAngle + arc.TotalAngle * i / pieces;
                yield return new Point3d(arc.Center.X + arc.Radius * Math.Cos(a), arc.Center.Y + arc.Radius * Math.Sin(a), arc.Center.Z);
            }
        }
    }
}
