// Stand-in for Autodesk.AutoCAD.DatabaseServices.Polyline2d (vertices kept on the polyline itself).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("POLYLINE2D")]
    public class Polyline2d : Curve
    {
        [JsonProperty] internal List<Point3d> Vertices = new List<Point3d>();
        [JsonProperty("Closed")] internal bool IsClosed;

        public double Elevation { get; set; }
        public override bool Closed { get => IsClosed; set => IsClosed = value; }
        public override Point3d StartPoint => Vertices.FirstOrDefault();
        public override Point3d EndPoint => IsClosed ? Vertices.FirstOrDefault() : Vertices.LastOrDefault();

        public override void TransformBy(Matrix3d m) => Vertices = Vertices.Select(p => p.TransformBy(m)).ToList();
        protected internal override IEnumerable<Point3d> ExtentsPoints() => Vertices;
    }
}
