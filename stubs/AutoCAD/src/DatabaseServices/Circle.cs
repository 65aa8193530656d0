// Stand-in for Autodesk.AutoCAD.DatabaseServices.Circle.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("CIRCLE")]
    public partial class Circle : Curve
    {
        public Point3d Center { get; set; }
        public double Radius { get; set; }

        public override double Length => 2 * Math.PI * Radius;
        public override double Area => Math.PI * Radius * Radius;
        public override bool Closed => true;

        public override void TransformBy(Matrix3d m) => Center = Center.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() =>
            new[] { Center - new Vector3d(Radius, Radius, 0), Center + new Vector3d(Radius, Radius, 0) };
    }
}
