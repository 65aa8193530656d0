// Stand-in for Revit's Autodesk.Revit.DB.Parameter (members the family geometry needs): the parameter's type id and
// the family parameter driving it.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>The built-in parameter's type id (ParameterTypeId), as written in the document file.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string ForgeParameterId { get; set; }

        /// <summary>The family parameter this parameter is associated with, as written in the document file.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string AssociatedFamilyParameterName { get; set; }
    }
}
