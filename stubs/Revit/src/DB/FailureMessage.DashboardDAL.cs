// Stand-in for Revit's Autodesk.Revit.DB.FailureMessage (members the dashboard DAL calls): the warning's default
// resolution, as written in the document file's "Warnings" (none when absent).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FailureMessage
    {
        [JsonProperty("DefaultResolutionCaption")]
        public string ResolutionCaption { get; set; }

        public bool HasResolutions() => !string.IsNullOrEmpty(ResolutionCaption);

        public string GetDefaultResolutionCaption() => ResolutionCaption ?? string.Empty;
    }
}
