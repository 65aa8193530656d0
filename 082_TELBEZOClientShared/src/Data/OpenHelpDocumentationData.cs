using System;

namespace TELBEZO.Client.Shared.Data
{
    /// <summary>
    /// What HelpDocumentationUtils needs to find a tool's help documentation (written from its callers, 104).
    /// </summary>
    public class OpenHelpDocumentationData
    {
        public string ProductDataFolder { get; set; }

        public Guid CurrentToolId { get; set; }
    }
}
