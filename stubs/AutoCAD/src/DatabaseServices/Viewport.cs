// Stand-in for Autodesk.AutoCAD.DatabaseServices.Viewport: a paper-space window onto model space (its view centre,
// height, scale, target and twist).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("VIEWPORT")]
    public partial class Viewport : Entity
    {
        public Point3d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public Point2d ViewCenter { get; set; }
        public double ViewHeight { get; set; }
        public double TwistAngle { get; set; }
        public double CustomScale { get; set; } = 1.0;
        public Point3d ViewTarget { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
        public bool PerspectiveOn { get; set; }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[]
        {
            new Point3d(CenterPoint.X - Width / 2, CenterPoint.Y - Height / 2, 0),
            new Point3d(CenterPoint.X + Width / 2, CenterPoint.Y + Height / 2, 0)
        };
    }
}
