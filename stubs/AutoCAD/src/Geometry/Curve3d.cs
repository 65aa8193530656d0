// Stand-in for Autodesk.AutoCAD.Geometry.Curve3d: a curve in space, kept as the points of its straight segments; its
// projection onto a plane along a direction.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.Geometry
{
    public class Curve3d
    {
        public Curve3d(IEnumerable<Point3d> points)
        {
            Points = points.ToList();
        }

        public IReadOnlyList<Point3d> Points { get; }

        public Curve3d GetProjectedEntity(Plane projectionPlane, Vector3d projectDirection) =>
            new Curve3d(Points.Select(p => p.Project(projectionPlane, projectDirection)));
    }
}
