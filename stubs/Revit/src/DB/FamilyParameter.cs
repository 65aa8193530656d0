// Stand-in for Revit's Autodesk.Revit.DB.FamilyParameter: a parameter of a family document, as written in the
// document file's "FamilyParameters".
using System;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FamilyParameter
    {
        public string Name { get; set; } = string.Empty;

        /// <summary>The data type id, e.g. autodesk.spec.aec:length-2.0.0.</summary>
        public string DataType { get; set; } = string.Empty;

        public bool IsInstance { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Guid GUID { get; set; }

        [JsonIgnore]
        public bool IsShared => GUID != Guid.Empty;

        [JsonIgnore]
        public InternalDefinition Definition => new InternalDefinition(Name, new ForgeTypeId(DataType));
    }
}
