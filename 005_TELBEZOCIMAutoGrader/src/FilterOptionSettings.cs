/*
 * Stores the include and exclude filter text for a parent line filter, by layer, layer
 * description, name, object description, style and site, and persists it as JSON. Every value
 * starts as an empty string, so a new object, or a JSON document without a property, yields ""
 * rather than null. DeepClone builds the copy from its argument.
 */
using Newtonsoft.Json;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class FilterOptionSettings
    {
        /// <summary>
        /// Include and exclude values are kept in separate properties, paired by field.
        /// </summary>
        [JsonProperty]
        public string IncludeLayer { get; set; } = "";
        [JsonProperty]
        public string IncludeLayerDescription { get; set; } = "";
        [JsonProperty]
        public string IncludeName { get; set; } = "";
        [JsonProperty]

        public string IncludeObjectDescription { get; set; } = "";
        [JsonProperty]

        public string IncludeStyle { get; set; } = "";
        [JsonProperty]
        public string IncludeSite { get; set; } = "";
        [JsonProperty]
        public string ExcludeLayer { get; set; } = "";
        [JsonProperty]
        public string ExcludeLayerDescription { get; set; } = "";
        [JsonProperty]
        public string ExcludeName { get; set; } = "";
        [JsonProperty]

        public string ExcludeObjectDescription { get; set; } = "";
        [JsonProperty]

        public string ExcludeStyle { get; set; } = "";
        [JsonProperty]
        public string ExcludeSite { get; set; } = "";

        /// <summary>
        /// Copies from model and never reads the instance it is called on. Because strings are
        /// immutable, copying their references already gives a fully independent copy, and a null
        /// model throws.
        /// </summary>
        public FilterOptionSettings DeepClone(FilterOptionSettings model)
        {
            FilterOptionSettings newModel = new FilterOptionSettings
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

            return newModel;

        }
    }
}
