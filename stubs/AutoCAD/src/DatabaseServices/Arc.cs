// Stand-in for Autodesk.AutoCAD.DatabaseServices.Arc (counter-clockwise from StartAngle to EndAngle).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ARC")]
    public class Arc : Curve
    {
        public Point3d Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        [JsonIgnore] public double TotalAngle => ((EndAngle - StartAngle) % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI);
        public override Point3d StartPoint => At(StartAngle);
        public override Point3d EndPoint => At(EndAngle);
        public override double Length => Radius * TotalAngle;

        private Point3d At(double a) => new Point3d(Center.X + Radius * Math.Cos(a), Center.Y + Radius * Math.Sin(a), Center.Z);

        public override void TransformBy(Matrix3d m) => Center = Center.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints()
        {
            yield return StartPoint;
            yield return EndPoint;
            for (int q = 0; q < 4; q++)
            {
                var a = q * Math.PI / 2;
                if (((a - StartAngle) % (2 * Math.PI) + 2 * Math.PI) % (2 * Math.PI) <= TotalAngle) yield return At(a);
            }
        }
    }
}
