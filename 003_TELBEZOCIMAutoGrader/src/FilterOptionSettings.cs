/*
 * Holds twelve string filter settings, one include and one exclude value for each of layer, layer
 * description, name, object description, style and site, serialized through Newtonsoft.Json. Every
 * value starts as an empty string, so a new or partly deserialized object carries no nulls unless
 * the JSON sets them to null. DeepClone builds a new instance field by field from its argument.
 */
using TELBEZO.CIM.SharedLibrary.Validation;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.CIM.AutoGrader {

    [JsonObject]
    public class FilterOptionSettings
    {
        [JsonProperty]
        public string IncludeLayer { get; set; } = string.Empty;

        [JsonProperty]
        public string IncludeLayerDescription { get; set; } = string.Empty;

        [JsonProperty]
        public string IncludeName { get; set; } = string.Empty;

        [JsonProperty]
        public string IncludeObjectDescription { get; set; } = string.Empty;

        [JsonProperty]
        public string IncludeStyle { get; set; } = string.Empty;

        [JsonProperty]
        public string IncludeSite { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeLayer { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeLayerDescription { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeName { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeObjectDescription { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeStyle { get; set; } = string.Empty;

        [JsonProperty]
        public string ExcludeSite { get; set; } = string.Empty;


        /// <summary>
        /// Copies from the passed model, not from the instance it is called on, so any instance can
        /// make the call. A null model throws NullReferenceException. Because strings are
        /// immutable, sharing the references gives a copy that changes independently of the source.
        /// </summary>
        public FilterOptionSettings DeepClone(FilterOptionSettings model)
        {
            return new FilterOptionSettings
            {
                IncludeLayer = model.IncludeLayer,
                IncludeLayerDescription = model.IncludeLayerDescription,
                IncludeName = model.IncludeName,
                IncludeObjectDescription = model.IncludeObjectDescription,
                IncludeStyle = model.IncludeStyle,
                IncludeSite = model.IncludeSite,
                ExcludeLayer = model.ExcludeLayer,
                ExcludeLayerDescription = model.ExcludeLayerDescription,
                ExcludeName = model.ExcludeName,
                ExcludeObjectDescription = model.ExcludeObjectDescription,
                ExcludeStyle = model.ExcludeStyle,
                ExcludeSite = model.ExcludeSite
            };
        }
    }
}
