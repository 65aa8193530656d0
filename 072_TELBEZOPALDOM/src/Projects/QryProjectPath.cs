/*
 * Carries a project's id, number, name and central file path beside a separate row Id, and is left
 * out of Entity Framework's model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace TELBEZO.PAL.DOM.Projects
{
    [NotMapped]
    public class QryProjectPath
    {
        public Guid Id { get; set; }
        public Guid ProjectId { get; set; }
        public string CentralFilePath { get; set; }
        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
    }
}
