// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBPoint.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("POINT")]
    public class DBPoint : Entity
    {
        public DBPoint() { }
        public DBPoint(Point3d position) { Position = position; }

        public Point3d Position { get; set; }

        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Position };
    }
}
