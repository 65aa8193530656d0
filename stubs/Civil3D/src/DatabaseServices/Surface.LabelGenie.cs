// Stand-in for Autodesk.Civil.DatabaseServices.Surface: contours extracted into the drawing at the minor and major
// intervals (LabelGenie). The stand-in draws each contour as the 2-vertex polylines where a level crosses the
// triangles, on the surface's layer in the surface's owner, and does not smooth them.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface
    {
        public double MinorContourInterval { get; set; } = 1;
        public double MajorContourInterval { get; set; } = 5;

        public ObjectIdCollection ExtractMinorContours(SurfaceExtractionSettingsType settingsType) =>
            ExtractContours(MinorContourInterval, level => !IsMultiple(level, MajorContourInterval));

        public ObjectIdCollection ExtractMinorContours(SurfaceExtractionSettingsType settingsType, ContourSmoothingType smoothingType, int smoothingFactor) =>
            ExtractMinorContours(settingsType);

        public ObjectIdCollection ExtractMajorContours(SurfaceExtractionSettingsType settingsType) =>
            ExtractContours(MajorContourInterval, level => true);

        private static bool IsMultiple(double level, double interval) =>
            Math.Abs(level / interval - Math.Round(level / interval)) < 1e-9;

        private ObjectIdCollection ExtractContours(double interval, Func<double, bool> keep)
        {
            var ids = new List<ObjectId>();
            var space = (BlockTableRecord)OwnerId.GetObject(OpenMode.ForWrite);
            foreach (var t in Triangles.Corners())
            {
                double low = t.Min(p => p.Z), high = t.Max(p => p.Z);
                for (double level = Math.Ceiling(low / interval) * interval; level <= high; level += interval)
                {
                    if (!keep(level)) continue;
                    var crossing = new List<Point2d>();
                    for (int i = 0; i < 3; i++)
                    {
                        Point3d a = t[i], b = t[(i + 1) % 3];
                        if ((a.Z - level) * (b.Z - level) > 0 || a.Z == b.Z) continue;
                        double f = (level - a.Z) / (b.Z - a.Z);
                        var p = new Point2d(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f);
                        if (!crossing.Any(q => q.IsEqualTo(p))) crossing.Add(p);
                    }
                    if (crossing.Count != 2) continue;
                    var contour = new Polyline { Elevation = level, Layer = Layer };
                    contour.AddVertexAt(0, crossing[0], 0, 0, 0);
                    contour.AddVertexAt(1, crossing[1], 0, 0, 0);
                    ids.Add(space.AppendEntity(contour));
                }
            }
            return new ObjectIdCollection(ids.ToArray());
        }
    }
}
