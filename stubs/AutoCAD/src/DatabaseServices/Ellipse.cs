// Stand-in for Autodesk.AutoCAD.DatabaseServices.Ellipse: its centre, the radii along its major and minor axes and the
// major axis's direction (world X unless given).
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("ELLIPSE")]
    public class Ellipse : Curve
    {
        public Point3d Center { get; set; }
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }
        public Vector3d MajorAxis { get; set; } = Vector3d.XAxis;

        public override bool Closed => true;
        public override double Area => Math.PI * MajorRadius * MinorRadius;

        protected internal override IEnumerable<Point3d> ExtentsPoints() =>
            new[] { Center - new Vector3d(MajorRadius, MinorRadius, 0), Center + new Vector3d(MajorRadius, MinorRadius, 0) };
    }
}
