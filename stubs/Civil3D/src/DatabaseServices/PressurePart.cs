// Stand-in for Autodesk.Civil.DatabaseServices.PressurePart and its kinds (PressurePipe, PressureFitting,
// PressureAppurtenance): a part of a pressure pipe network, pointing at its network.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class PressurePart : Entity
    {
        public ObjectId NetworkId { get; set; }
    }

    [Autodesk.AutoCAD.Runtime.DxfName("AECC_PRESSURE_PIPE")]
    public partial class PressurePipe : PressurePart
    {
        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }
        public override void TransformBy(Matrix3d m) { StartPoint = StartPoint.TransformBy(m); EndPoint = EndPoint.TransformBy(m); }
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { StartPoint, EndPoint };
    }

    [Autodesk.AutoCAD.Runtime.DxfName("AECC_FITTING")]
    public partial class PressureFitting : PressurePart
    {
        public Point3d Position { get; set; }
        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Position };
    }

    [Autodesk.AutoCAD.Runtime.DxfName("AECC_APPURTENANCE")]
    public partial class PressureAppurtenance : PressurePart
    {
        public Point3d Position { get; set; }
        public override void TransformBy(Matrix3d m) => Position = Position.TransformBy(m);
        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { Position };
    }
}
