// Stand-in for Autodesk.Civil.DatabaseServices.TinSurface: a surface of points; its border is the
// outline (convex hull) of the points in plan.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_TIN_SURFACE")]
    public partial class TinSurface : Surface
    {
        /// <summary>Adds an empty TIN surface of that name to model space.</summary>
        public static ObjectId Create(Database database, string surfaceName)
        {
            using (var t = database.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)t.GetObject(database.BlockTableId, OpenMode.ForRead);
                var ms = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var id = ms.AppendEntity(new TinSurface { Name = surfaceName });
                t.Commit();
                return id;
            }
        }

        public void PasteSurface(ObjectId surfaceId)
        {
            var other = (Surface)surfaceId.GetObject(OpenMode.ForRead);
            Database.Touch(this);
            KeepOwnPoints();
            Operations.Add(new SurfaceOperation { Kind = SurfaceOperation.Paste, SurfaceId = surfaceId });
            Points.AddRange(other.Points);
        }

        public ObjectIdCollection ExtractBorder(SurfaceExtractionSettingsType settingsType)
        {
            var hull = Hull(Points);
            var border = new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(hull.ToArray()), true) { Layer = Layer };
            var ms = (BlockTableRecord)OwnerId.GetObject(OpenMode.ForWrite);
            return new ObjectIdCollection(new[] { ms.AppendEntity(border) });
        }

        private static List<Point3d> Hull(List<Point3d> points)
        {
            var p = points.OrderBy(q => q.X).ThenBy(q => q.Y).ToList();
            if (p.Count < 3) return p;
            double Cross(Point3d o, Point3d a, Point3d b) => (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
            var lower = new List<Point3d>();
            foreach (var q in p) { while (lower.Count >= 2 && Cross(lower[lower.Count - 2], lower[lower.Count - 1], q) <= 0) lower.RemoveAt(lower.Count - 1); lower.Add(q); }
            var upper = new List<Point3d>();
            for (int i = p.Count - 1; i >= 0; i--) { var q = p[i]; while (upper.Count >= 2 && Cross(upper[upper.Count - 2], upper[upper.Count - 1], q) <= 0) upper.RemoveAt(upper.Count - 1); upper.Add(q); }
            lower.RemoveAt(lower.Count - 1);
            upper.RemoveAt(upper.Count - 1);
            return lower.Concat(upper).ToList();
        }
    }
}
