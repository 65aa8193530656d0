// Stand-in for Revit's Autodesk.Revit.DB.Parameter (members ParameterJammer needs): a shared or project parameter's id
// is the id of its parameter element, as written in the document file.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Parameter
    {
        /// <summary>(Stand-in) the id of the parameter element of a shared or project parameter; 0 for a built-in one.</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long ParameterElementId { get; set; }
    }
}
