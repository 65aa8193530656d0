// Part of the stand-in for Autodesk.Civil.DatabaseServices.FeatureLine: points along it by parameter (the vertex
// index, with the fraction running along the next segment), its direction, plan area, vertex elevations, and its
// vertices for the stand-in's OFFSET command.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class FeatureLine
    {
        /// <summary>The plan area a closed feature line encloses (0 when open).</summary>
        [JsonIgnore]
        public double Area
        {
            get
            {
                if (!Closed) return 0;
                double a = 0;
                for (int i = 0; i + 1 < Points.Count; i++) a += Points[i].X * Points[i + 1].Y - Points[i + 1].X * Points[i].Y;
                return Math.Abs(a) / 2;
            }
        }

        public Point3d GetPointAtParameter(double value)
        {
            int i = (int)Math.Floor(value);
            if (i < 0 || i >= Points.Count) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            if (i == Points.Count - 1) return Points[i];
            return Points[i] + (Points[i + 1] - Points[i]) * (value - i);
        }

        /// <summary>The direction of the segment nearest to the point.</summary>
        public override Vector3d GetFirstDerivative(Point3d point)
        {
            int best = 0;
            double bestDistance = double.MaxValue;
            for (int i = 0; i + 1 < Points.Count; i++)
            {
                var a = Points[i]; var b = Points[i + 1];
                double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
                double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / len));
                double d = new Point2d(a.X + t * dx, a.Y + t * dy).DistanceTo(point.Convert2d());
                if (d < bestDistance - 1e-9) { bestDistance = d; best = i; }
            }
            return Points[best + 1] - Points[best];
        }

        public void SetPointElevation(int index, double elevation)
        {
            Database?.Touch(this);
            Points[index] = new Point3d(Points[index].X, Points[index].Y, elevation);
        }

        protected internal override List<Point3d> OffsetVertices() => Points.ToList();

        protected internal override void SetOffsetVertices(List<Point3d> vertices) => Points = vertices;
    }
}
