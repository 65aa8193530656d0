/*
 * Stores a surface's name, drawing handle, boundary creation method and layer name for Json.NET
 * serialization; StringEnumConverter writes the boundary method as its enum name instead of its
 * number.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject]
    public class SurfaceManagementSettings
    {
        [JsonProperty()]
        public string SurfaceName { get; set; }
        [JsonProperty()]
        public Handle SurfaceHandle { get; set; }
        [JsonProperty()]
        [JsonConverter(typeof(StringEnumConverter))]
        public SurfaceBoundaryCreationEnum SelectedBoundaryMethod { get; set; }
        [JsonProperty()]
        public string LayerName { get; set; }
    }
}
