// Stand-in for Revit's Autodesk.Revit.DB.Dimension (members the dashboard DAL calls): its type, value, texts and
// segments, as written in the document file.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Dimension
    {
        [JsonIgnore]
        public DimensionType DimensionType => Document?.GetElement(TypeId) as DimensionType;

        /// <summary>The measured value in internal units (none for a dimension of several segments).</summary>
        public double? Value { get; set; }

        public string ValueOverride { get; set; } = string.Empty;
        public string Above { get; set; } = string.Empty;
        public string Below { get; set; } = string.Empty;
        public string Prefix { get; set; } = string.Empty;
        public string Suffix { get; set; } = string.Empty;

        /// <summary>The segments of a dimension of several spans, as written in the document file.</summary>
        [JsonProperty("Segments")]
        public List<DimensionSegment> SegmentList { get; set; } = new List<DimensionSegment>();

        [JsonIgnore]
        public DimensionSegmentArray Segments => new DimensionSegmentArray(SegmentList);
    }
}
