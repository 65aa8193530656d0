/*
 * Holds the settings for one managed surface as JSON: its name, drawing handle, boundary creation
 * method stored by enum name, and layer name, with no defaults, so the strings start null.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class SurfaceManagementSettings
    {
        [JsonProperty]
        public string SurfaceName { get; set; }
        [JsonProperty]
        public Handle SurfaceHandle { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public SurfaceBoundaryCreationEnum SelectedBoundaryMethod { get; set; }
        [JsonProperty]
        public string LayerName { get; set; }
    }
}
