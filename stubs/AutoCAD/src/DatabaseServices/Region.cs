// Stand-in for Autodesk.AutoCAD.DatabaseServices.Region: a closed planar area, its outline's vertices.
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("REGION")]
    public class Region : Entity
    {
        public List<Point3d> Outline { get; set; } = new List<Point3d>();

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Outline;
    }
}
