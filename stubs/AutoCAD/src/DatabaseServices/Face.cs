// Stand-in for Autodesk.AutoCAD.DatabaseServices.Face: a 3D face of three or four corners.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("3DFACE")]
    public class Face : Entity
    {
        public List<Point3d> Corners { get; set; } = new List<Point3d>();

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Corners;
    }
}
