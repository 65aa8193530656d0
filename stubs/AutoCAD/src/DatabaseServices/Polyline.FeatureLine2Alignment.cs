// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline: its segments, each straight or (with a bulge)
// an arc, and the arc a bulged segment makes.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Polyline
    {
        public SegmentType GetSegmentType(int index)
        {
            if (index < 0 || index >= (IsClosed ? Points.Count : Points.Count - 1)) return SegmentType.Empty;
            if (Points[index].IsEqualTo(Points[(index + 1) % Points.Count])) return SegmentType.Coincident;
            return GetBulgeAt(index) == 0 ? SegmentType.Line : SegmentType.Arc;
        }

        /// <summary>The arc of a bulged segment: it turns by four times the bulge's arctangent, anticlockwise when the bulge is positive.</summary>
        public CircularArc3d GetArcSegmentAt(int index)
        {
            if (GetSegmentType(index) != SegmentType.Arc) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            Point3d start = GetPoint3dAt(index), end = GetPoint3dAt((index + 1) % Points.Count);
            double sweep = 4 * Math.Atan(GetBulgeAt(index));
            double chord = start.DistanceTo(end);
            double radius = chord / (2 * Math.Sin(Math.Abs(sweep) / 2));
            Vector3d normal = sweep > 0 ? Vector3d.ZAxis : -Vector3d.ZAxis;
            Point3d middle = start + (end - start) * 0.5;
            // The centre lies on the chord's perpendicular, on the side the arc turns towards (for less than half a turn).
            Vector3d towardCenter = normal.CrossProduct(end - start).GetNormal();
            Point3d center = middle + towardCenter * (radius * Math.Cos(Math.Abs(sweep) / 2));
            return new CircularArc3d(center, normal, start - center, radius, 0, Math.Abs(sweep));
        }
    }
}
