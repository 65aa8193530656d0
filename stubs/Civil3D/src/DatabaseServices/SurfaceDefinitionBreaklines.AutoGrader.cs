// Part of the stand-in for Autodesk.Civil.DatabaseServices.SurfaceDefinitionBreaklines (members AutoGrader calls): a
// group by its place, proximity breaklines (each vertex takes the nearest point the surface already has, so no point is
// added) and non-destructive breaklines (the vertices that lie over the surface are added with their own elevations).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class SurfaceDefinitionBreaklines
    {
        public SurfaceOperationAddBreakline this[int index] => Groups[index];

        public void AddProximityBreaklines(ObjectIdCollection entities, double midOrdinateDistance)
        {
            var surfacePoints = _surface.Points.ToList();
            var group = new List<Point3d>();
            foreach (ObjectId id in entities)
                foreach (var vertex in Vertices(id.GetObject(OpenMode.ForRead)))
                    if (surfacePoints.Count > 0) group.Add(surfacePoints.OrderBy(p => p.Convert2d().DistanceTo(vertex.Convert2d())).First());
            AddGroup(group);
        }

        public void AddNonDestructiveBreaklines(ObjectIdCollection entities, double midOrdinateDistance)
        {
            var triangles = ((Surface)_surface).Triangles;
            var group = new List<Point3d>();
            foreach (ObjectId id in entities)
                group.AddRange(Vertices(id.GetObject(OpenMode.ForRead)).Where(v => triangles.ElevationAt(v.X, v.Y).HasValue));
            AddGroup(group);
        }
    }
}
