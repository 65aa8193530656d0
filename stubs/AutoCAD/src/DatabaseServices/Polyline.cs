// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline (lightweight polyline; bulges are kept but
// lengths and areas are taken along the straight segments).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("LWPOLYLINE")]
    public partial class Polyline : Curve
    {
        [JsonProperty] internal List<Point2d> Points = new List<Point2d>();
        [JsonProperty] internal List<double> Bulges = new List<double>();
        [JsonProperty("Closed")] internal bool IsClosed;

        public double Elevation { get; set; }

        public int NumberOfVertices => Points.Count;
        public override bool Closed { get => IsClosed; set => IsClosed = value; }
        public override Point3d StartPoint => Points.Count == 0 ? Point3d.Origin : GetPoint3dAt(0);
        public override Point3d EndPoint => Points.Count == 0 ? Point3d.Origin : GetPoint3dAt(IsClosed ? 0 : Points.Count - 1);

        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            Points.Insert(index, pt);
            Bulges.Insert(index, bulge);
        }

        public void RemoveVertexAt(int index) { Points.RemoveAt(index); Bulges.RemoveAt(index); }
        public Point2d GetPoint2dAt(int index) => Points[index];
        public Point3d GetPoint3dAt(int index) => new Point3d(Points[index].X, Points[index].Y, Elevation);
        public double GetBulgeAt(int index) => index < Bulges.Count ? Bulges[index] : 0;

        /// <summary>Takes the vertices of a 2D polyline (bulges are not carried over).</summary>
        public void ConvertFrom(Entity entity, bool transferId)
        {
            if (!(entity is Polyline2d p2)) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            Points = p2.Vertices.Select(v => v.Convert2d()).ToList();
            Bulges = Points.Select(_ => 0.0).ToList();
            IsClosed = p2.Closed;
            Elevation = p2.Elevation;
        }

        /// <summary>The point at a parameter: the integer part picks the segment, the rest runs along it.</summary>
        public Point3d GetPointAtParameter(double value)
        {
            int i = (int)Math.Floor(value);
            if (i < 0 || i >= Points.Count) throw new Runtime.Exception(ErrorStatus.InvalidInput);
            var a = Points[i];
            var b = Points[(i + 1) % Points.Count];
            double f = value - i;
            return new Point3d(a.X + (b.X - a.X) * f, a.Y + (b.Y - a.Y) * f, Elevation);
        }

        public Point3d GetClosestPointTo(Point3d givenPoint, bool extend)
        {
            var best = StartPoint;
            double bestD = double.MaxValue;
            int n = IsClosed ? Points.Count : Points.Count - 1;
            for (int i = 0; i < n; i++)
            {
                var a = Points[i]; var b = Points[(i + 1) % Points.Count];
                double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
                double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((givenPoint.X - a.X) * dx + (givenPoint.Y - a.Y) * dy) / len));
                var p = new Point3d(a.X + t * dx, a.Y + t * dy, Elevation);
                var d = p.DistanceTo(new Point3d(givenPoint.X, givenPoint.Y, Elevation));
                if (d < bestD) { bestD = d; best = p; }
            }
            return best;
        }

        public override double Length
        {
            get
            {
                double l = 0;
                for (int i = 1; i < Points.Count; i++) l += Points[i - 1].DistanceTo(Points[i]);
                if (IsClosed && Points.Count > 2) l += Points[Points.Count - 1].DistanceTo(Points[0]);
                return l;
            }
        }

        public override double Area
        {
            get
            {
                double a = 0;
                for (int i = 0; i < Points.Count; i++)
                {
                    var p = Points[i]; var q = Points[(i + 1) % Points.Count];
                    a += p.X * q.Y - q.X * p.Y;
                }
                return Math.Abs(a) / 2;
            }
        }

        public override void TransformBy(Matrix3d m)
        {
            Points = Points.Select(p => new Point3d(p.X, p.Y, Elevation).TransformBy(m).Convert2d()).ToList();
        }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Points.Select(p => new Point3d(p.X, p.Y, Elevation));
    }
}
