// Stand-in for Autodesk.Aec.Geometry.Polyline2d: a 2D polyline taken from a drawing polyline's vertices (its arcs
// taken as chords) and its crossings with a line.
using System;
using Autodesk.AutoCAD.Geometry;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace Autodesk.Aec.Geometry
{
    public class Polyline2d
    {
        private readonly Point2dCollection _vertices = new Point2dCollection();

        public void AddSegmentsFrom(Polyline polyline, bool includeClosingSegment)
        {
            for (int i = 0; i < polyline.NumberOfVertices; i++) _vertices.Add(polyline.GetPoint2dAt(i));
            if (includeClosingSegment && polyline.Closed && polyline.NumberOfVertices > 1) _vertices.Add(polyline.GetPoint2dAt(0));
        }

        /// <summary>Whether the line crosses the polyline; the crossings, one per segment crossed, in order.</summary>
        public bool IntersectWith(Line2d line, out Point2dCollection points)
        {
            points = new Point2dCollection();
            for (int i = 1; i < _vertices.Count; i++)
            {
                Point2d a = _vertices[i - 1], b = _vertices[i];
                var d = line.Direction;
                double sa = d.X * (a.Y - line.PointOnLine.Y) - d.Y * (a.X - line.PointOnLine.X);
                double sb = d.X * (b.Y - line.PointOnLine.Y) - d.Y * (b.X - line.PointOnLine.X);
                if (sa * sb > 0 || sa == sb) continue;
                var p = new Point2d(a.X + (b.X - a.X) * sa / (sa - sb), a.Y + (b.Y - a.Y) * sa / (sa - sb));
                if (points.Count == 0 || !points[points.Count - 1].IsEqualTo(p)) points.Add(p);
            }
            return points.Count > 0;
        }
    }
}
