// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperationAddContour: one contour line given to a surface (its
// points), drawn back into the drawing as a polyline at its elevation on the surface's layer.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceOperationAddContour
    {
        public List<Point3d> Points { get; set; } = new List<Point3d>();
        [JsonIgnore] internal Surface Surface;

        public ObjectIdCollection InsertIntoDrawing()
        {
            var contour = new Polyline { Elevation = Points.Count > 0 ? Points[0].Z : 0, Layer = Surface.Layer };
            for (int i = 0; i < Points.Count; i++) contour.AddVertexAt(i, new Point2d(Points[i].X, Points[i].Y), 0, 0, 0);
            var space = (BlockTableRecord)Surface.OwnerId.GetObject(OpenMode.ForWrite);
            return new ObjectIdCollection(new[] { space.AppendEntity(contour) });
        }
    }
}
