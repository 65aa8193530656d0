// Stand-in for Autodesk.Civil.DatabaseServices.Surface (base of TIN and grid surfaces; kept as its points).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Surface : Entity
    {
        [JsonProperty] public List<Point3d> Points { get; set; } = new List<Point3d>();

        protected internal override IEnumerable<Point3d> ExtentsPoints() => Points;
    }
}
