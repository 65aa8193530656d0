// Stand-in for Autodesk.AutoCAD.DatabaseServices.Line.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("LINE")]
    public partial class Line : Curve
    {
        public Line() { }
        public Line(Point3d start, Point3d end) { Start = start; End = end; }

        [JsonProperty] internal Point3d Start;
        [JsonProperty] internal Point3d End;

        public override Point3d StartPoint { get => Start; set => Start = value; }
        public override Point3d EndPoint { get => End; set => End = value; }
        public Vector3d Delta => End - Start;
        public double Angle => new Vector2d(Delta.X, Delta.Y).Angle;

        public override void TransformBy(Matrix3d m) { Start = Start.TransformBy(m); End = End.TransformBy(m); }
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Start, End };
    }
}
