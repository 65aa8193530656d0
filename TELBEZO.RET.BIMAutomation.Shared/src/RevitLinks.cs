using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Shared.RevitLinks
{
    public class RevitLinkDto : ElementInstanceDto
    {
        public bool IsNestedLink { get; set; }

        public bool LocallyLoaded { get; set; }

        public string PathType { get; set; }

        public string LinkedFileStatus { get; set; }

        public string Path { get; set; }

        public string AttachmentType { get; set; }
    }

    public class RevitLinkLoadFromRequest
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// How loading a link went (Revit's LinkLoadResultType, by name).
    /// </summary>
    public class RevitLinkLoadResult
    {
        public string Result { get; set; }
    }
}
