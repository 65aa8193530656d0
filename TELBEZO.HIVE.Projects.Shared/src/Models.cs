using System;

namespace TELBEZO.HIVE.Projects.Shared
{
    /// <summary>
    /// A central file path that belongs to a project.
    /// </summary>
    public class ProjectPath
    {
        public Guid ProjectId { get; set; }
        public Guid OrganizationId { get; set; }
        public string Path { get; set; }
    }

    public class ProjectNameandNumber
    {
        public Guid ProjectId { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
    }

    /// <summary>
    /// What one user may do in a project.
    /// </summary>
    public class ProjectPermission
    {
        public Guid ProjectId { get; set; }
        public Guid UserId { get; set; }
        public string Permission { get; set; }
    }
}
