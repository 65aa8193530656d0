// Stand-in for Revit's Autodesk.Revit.DB.FillPatternElement (members ProjectProcessor calls): its pattern's target,
// as written in the document file (drafting when absent).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FillPatternElement
    {
        [JsonProperty("Target")]
        public FillPatternTarget PatternTarget { get; set; } = FillPatternTarget.Drafting;

        public FillPattern GetFillPattern() => new FillPattern { Target = PatternTarget, Name = Name };
    }
}
