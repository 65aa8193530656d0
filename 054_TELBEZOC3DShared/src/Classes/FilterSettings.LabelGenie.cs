using Newtonsoft.Json;

namespace TELBEZO.C3D.Shared.Classes
{
    public partial class FilterSettings
    {
        /// <summary>
        /// The filter for Surface (LabelGenie's filter window clears it with the others).
        /// </summary>
        [JsonProperty]
        public FilterProperty Surface { get; set; } = new FilterProperty();
    }
}
