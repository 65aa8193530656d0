// Part of the stand-in for Autodesk.Civil.DatabaseServices.TinSurface (members AutoGrader calls): its boundaries, its
// triangles, and where a ray from a point first meets the surface.
using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class TinSurface
    {
        [JsonIgnore] public SurfaceDefinitionBoundaries BoundariesDefinition => new SurfaceDefinitionBoundaries(this);

        [JsonIgnore] public new TinSurfaceTriangleCollection Triangles => new TinSurfaceTriangleCollection(base.Triangles.Corners().Select(c => new TinSurfaceTriangle(c)));

        /// <summary>The first point where the ray from the start point along the direction meets the surface; throws when it meets none.</summary>
        public Point3d GetIntersectionPoint(Point3d startPoint, Vector3d direction)
        {
            double best = double.MaxValue;
            foreach (var c in base.Triangles.Corners())
            {
                // Moller-Trumbore: the ray's distance (in lengths of the direction) to the triangle's plane inside it.
                Vector3d e1 = c[1] - c[0], e2 = c[2] - c[0], h = direction.CrossProduct(e2);
                double a = e1.DotProduct(h);
                if (Math.Abs(a) < 1e-12) continue;
                Vector3d s = startPoint - c[0], q = s.CrossProduct(e1);
                double u = s.DotProduct(h) / a, v = direction.DotProduct(q) / a, t = e2.DotProduct(q) / a;
                if (u < -1e-9 || v < -1e-9 || u + v > 1 + 1e-9 || t < 0) continue;
                best = Math.Min(best, t);
            }
            if (best == double.MaxValue) throw new CivilException("The ray does not meet the surface.");
            return startPoint + direction * best;
        }
    }
}
