// Part of the stand-in for Autodesk.Civil.DatabaseServices.ParcelSegment: the boundary, kept as its points (straight
// segments; the parameter is the vertex index).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ParcelSegment
    {
        [JsonProperty] internal List<Point3d> Points = new List<Point3d>();

        [JsonIgnore] public bool Closed => Points.Count > 2 && Points[0].IsEqualTo(Points[Points.Count - 1]);
        [JsonIgnore] public double StartParam => 0;
        [JsonIgnore] public double EndParam => Math.Max(0, Points.Count - 1);

        [JsonIgnore]
        public double Area
        {
            get
            {
                double a = 0;
                for (int i = 0; i + 1 < Points.Count; i++) a += Points[i].X * Points[i + 1].Y - Points[i + 1].X * Points[i].Y;
                return Closed ? Math.Abs(a) / 2 : 0;
            }
        }

        public Point3d GetPointAtParameter(double value)
        {
            int i = (int)Math.Floor(value);
            if (i < 0 || i >= Points.Count) throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput);
            return i == Points.Count - 1 ? Points[i] : Points[i] + (Points[i + 1] - Points[i]) * (value - i);
        }

        public Vector3d GetFirstDerivative(Point3d point)
        {
            int best = 0;
            double bestDistance = double.MaxValue;
            for (int i = 0; i + 1 < Points.Count; i++)
            {
                double d = point.DistanceTo(Points[i]) + point.DistanceTo(Points[i + 1]) - Points[i].DistanceTo(Points[i + 1]);
                if (d < bestDistance) { bestDistance = d; best = i; }
            }
            return Points[best + 1] - Points[best];
        }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Points;
    }
}
