// Stand-in for Autodesk.Civil.DatabaseServices.Assembly: where it is inserted; the stand-in draws an assembly as a
// unit line along the X axis from there, which gives its direction (LabelGenie).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Assembly
    {
        public Point3d Location { get; set; }

        protected internal override IList<Point3d> PathPoints() => new List<Point3d> { Location, Location + Vector3d.XAxis };
    }
}
