// Stand-in for Autodesk.Civil.DatabaseServices.TinVolumeSurface: the difference between a base and a comparison
// surface. Its points are the two surfaces' vertices where both have an elevation, at comparison minus base; bounded
// volumes are summed over a fine grid of the region (cut where the comparison lies below the base, fill where above),
// each times its factor.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.StandIn;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_TINVOLUME_SURFACE")]
    public class TinVolumeSurface : Surface
    {
        private const int GridCells = 200;

        [JsonProperty] internal ObjectId BaseSurfaceId;
        [JsonProperty] internal ObjectId ComparisonSurfaceId;

        public double CutFactor { get; set; } = 1.0;
        public double FillFactor { get; set; } = 1.0;

        [JsonIgnore] public override bool IsVolumeSurface => true;

        /// <summary>Adds a volume surface of the two surfaces, with that style, to the working drawing's model space.</summary>
        public static ObjectId Create(string surfaceName, ObjectId baseSurface, ObjectId comparisonSurface, ObjectId styleId)
        {
            var database = HostApplicationServices.WorkingDatabase;
            using (var t = database.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(database.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var surface = new TinVolumeSurface { Name = surfaceName, StyleId = styleId, BaseSurfaceId = baseSurface, ComparisonSurfaceId = comparisonSurface };
                var id = ms.AppendEntity(surface);
                surface.Rebuild();
                t.Commit();
                return id;
            }
        }

        public VolumeSurfaceProperties GetVolumeProperties() => new VolumeSurfaceProperties(BaseSurfaceId, ComparisonSurfaceId);

        public override void Rebuild()
        {
            Database?.Touch(this);
            var baseTriangles = Source(BaseSurfaceId).Triangles;
            var comparisonTriangles = Source(ComparisonSurfaceId).Triangles;
            var points = new List<Point3d>();
            foreach (var p in baseTriangles.Points.Concat(comparisonTriangles.Points))
            {
                double? z0 = baseTriangles.ElevationAt(p.X, p.Y), z1 = comparisonTriangles.ElevationAt(p.X, p.Y);
                if (z0.HasValue && z1.HasValue) points.Add(new Point3d(p.X, p.Y, z1.Value - z0.Value));
            }
            Points = points;
        }

        /// <summary>Cut and fill inside a closed outline; throws ArgumentException for an outline that bounds no area.</summary>
        public SurfaceVolumeInfo GetBoundedVolumes(Point3dCollection polygon)
        {
            var outline = polygon.Cast<Point3d>().Select(p => p.Convert2d()).ToList();
            if (outline.Count > 1 && outline[0].IsEqualTo(outline[outline.Count - 1])) outline.RemoveAt(outline.Count - 1);
            if (outline.Count < 3 || SelfIntersecting(outline)) throw new ArgumentException("The polygon does not bound an area.", nameof(polygon));

            var baseTriangles = Source(BaseSurfaceId).Triangles;
            var comparisonTriangles = Source(ComparisonSurfaceId).Triangles;
            double minX = outline.Min(p => p.X), maxX = outline.Max(p => p.X), minY = outline.Min(p => p.Y), maxY = outline.Max(p => p.Y);
            double dx = (maxX - minX) / GridCells, dy = (maxY - minY) / GridCells, cut = 0, fill = 0;
            for (int i = 0; i < GridCells; i++)
                for (int j = 0; j < GridCells; j++)
                {
                    double x = minX + (i + 0.5) * dx, y = minY + (j + 0.5) * dy;
                    if (!Inside(outline, x, y)) continue;
                    double? z0 = baseTriangles.ElevationAt(x, y), z1 = comparisonTriangles.ElevationAt(x, y);
                    if (!z0.HasValue || !z1.HasValue) continue;
                    double d = (z1.Value - z0.Value) * dx * dy;
                    if (d > 0) fill += d; else cut -= d;
                }
            return new SurfaceVolumeInfo(cut * CutFactor, fill * FillFactor);
        }

        private Surface Source(ObjectId id) => (Surface)id.GetObject(OpenMode.ForRead);

        private static bool Inside(List<Point2d> outline, double x, double y)
        {
            bool inside = false;
            for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
            {
                Point2d a = outline[i], b = outline[j];
                if ((a.Y > y) != (b.Y > y) && x < (b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
            }
            return inside;
        }

        private static bool SelfIntersecting(List<Point2d> outline)
        {
            int n = outline.Count;
            for (int i = 0; i < n; i++)
                for (int j = i + 2; j < n; j++)
                {
                    if (i == 0 && j == n - 1) continue;
                    if (Cross(outline[i], outline[(i + 1) % n], outline[j], outline[(j + 1) % n])) return true;
                }
            return false;
        }

        private static bool Cross(Point2d a, Point2d b, Point2d c, Point2d d)
        {
            double Side(Point2d o, Point2d p, Point2d q) => (p.X - o.X) * (q.Y - o.Y) - (p.Y - o.Y) * (q.X - o.X);
            return Side(a, b, c) * Side(a, b, d) < 0 && Side(c, d, a) * Side(c, d, b) < 0;
        }
    }
}
