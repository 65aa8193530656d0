using System;

namespace TELBEZO.PAL.Shared.Projects
{
    /// <summary>
    /// A project with one central file path, as the company's project list file keeps it.
    /// </summary>
    public class QryProjectPathObj
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string CentralFilePath { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
    }
}
