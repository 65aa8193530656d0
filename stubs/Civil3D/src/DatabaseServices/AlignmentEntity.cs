// Stand-in for Autodesk.Civil.DatabaseServices.AlignmentEntity: a fixed line or arc of an alignment's plan, by its
// start, end and (for an arc) a point it passes through.
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class AlignmentEntity
    {
        public int EntityId { get; set; }

        [JsonProperty] internal Point3d StartPoint;
        [JsonProperty] internal Point3d EndPoint;
        [JsonProperty] internal Point3d? PassThroughPoint;
    }
}
