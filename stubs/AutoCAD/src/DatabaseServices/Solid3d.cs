// Stand-in for Autodesk.AutoCAD.DatabaseServices.Solid3d (kept as its bounding corners).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("3DSOLID")]
    public class Solid3d : Entity
    {
        public Point3d MinCorner { get; set; }
        public Point3d MaxCorner { get; set; }

        protected internal override IEnumerable<Point3d> ExtentsPoints() => new[] { MinCorner, MaxCorner };
    }
}
