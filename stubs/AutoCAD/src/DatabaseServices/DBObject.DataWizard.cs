// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject: whether the object is annotative (scales with the
// annotation scale).
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public AnnotativeStates Annotative { get; set; }
    }
}
