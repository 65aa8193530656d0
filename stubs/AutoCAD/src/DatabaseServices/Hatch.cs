// Stand-in for Autodesk.AutoCAD.DatabaseServices.Hatch (pattern and boundary points).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [DxfName("HATCH")]
    public partial class Hatch : Entity
    {
        public string PatternName { get; set; } = "SOLID";
        [JsonProperty] internal List<Point3d> Boundary = new List<Point3d>();

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Boundary;
    }
}
