// Stand-in for Revit's Autodesk.Revit.DB.Parameter (members the shared libraries call): shared parameter identity.
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>The shared parameter's GUID (empty for a parameter that is not shared).</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Guid GUID { get; set; }

        [JsonIgnore]
        public bool IsShared => GUID != Guid.Empty;
    }
}
