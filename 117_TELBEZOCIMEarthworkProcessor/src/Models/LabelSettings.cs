using System.Collections.Generic;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// Opt-out serialization writes every public property, including the two flags below.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class LabelSettings
    {
        public List<DataColumn> DataColumns { get; set; } = new List<DataColumn>();
        public string TextStyle { get; set; } = Strings.TextStyleStandard;
        /// <summary>
        /// Capitalization, Justification and Orientation hold enum member names as strings, so
        /// saved JSON stays readable and is parsed back by name.
        /// </summary>
        public string Capitalization { get; set; } = Enums.Capitalization.None.ToString();
        public string Justification { get; set; } = Enums.Justification.TopLeft.ToString();
        public string Layer { get; set; } = Strings.LayerNavdLabels;
        public string Orientation { get; set; } = Enums.Orientation.View.ToString();
        
        /// <summary>
        /// Notes whether or not to append unit abbreviations to the end of data values.
        /// </summary>
        public bool IsUnitSuffix { get; set; } = true;

        /// <summary>
        /// Notes whether or not to prepend full field names onto the beginning of data values.
        /// </summary>
        public bool IsFieldNamePrefix { get; set; } = true;

        /// <summary>
        /// Copies the text formatting, the placement and the two flags; DataColumns is not assigned
        /// and keeps its initializer value.
        /// </summary>
        internal LabelSettings Clone()
        {
            return new LabelSettings
            {
                TextStyle = TextStyle,
                Capitalization = Capitalization,
                Justification = Justification,
                Layer = Layer,
                Orientation = Orientation,
                IsUnitSuffix = IsUnitSuffix,
                IsFieldNamePrefix = IsFieldNamePrefix,
            };
        }
    }
}
