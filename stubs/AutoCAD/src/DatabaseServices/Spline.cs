// Stand-in for Autodesk.AutoCAD.DatabaseServices.Spline: its fit points (taken as the straight runs between them).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("SPLINE")]
    public class Spline : Curve
    {
        public List<Point3d> FitPoints { get; set; } = new List<Point3d>();

        public override Point3d StartPoint => FitPoints.FirstOrDefault();
        public override Point3d EndPoint => FitPoints.LastOrDefault();
        public override double Length => Enumerable.Range(1, System.Math.Max(0, FitPoints.Count - 1)).Sum(i => FitPoints[i - 1].DistanceTo(FitPoints[i]));

        protected internal override IEnumerable<Point3d> ExtentsPoints() => FitPoints;
    }
}
