/*
 * Declares an asynchronous contract for looking up project access, permissions, paths, identifiers
 * and names, mostly scoped by organization; implementations decide how each lookup is served.
 */
using TELBEZO.HIVE.Projects.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using TELBEZO.Client.Shared;

namespace TELBEZO.Hive.Projects.Client
{
    public interface IProjectsClient
    {
        /// <summary>
        /// Identifies the project by its number string rather than by a Guid.
        /// </summary>
        Task<bool> HasAccess(string ProjectNumber);

        Task<IEnumerable<ProjectPermission>> ProjectPermissionsAsync(Guid ProjectId);

        Task<IEnumerable<ProjectPath>> GetProjectPathsAsync(Guid OrganizationId);
        /// <summary>
        /// Same result type as GetProjectPathsAsync, but also filtered by a project.
        /// </summary>
        Task<IEnumerable<ProjectPath>> GetProjectPathsByProjectAsync(Guid OrganizationId, Guid ProjectId);
        Task<Guid> GetProjectIDAsync(Guid OrganizationId, string CentralFilePath);

        Task<Guid> GetProjectIdNoCheckAsync(Guid OrganizationId, string CentralFilePath);

        Task<IEnumerable<ProjectNameandNumber>> GetProjectNamesAsync(Guid OrganizationId);

        Task<IEnumerable<ProjectNameandNumber>> GetProjectsAsync(Guid OrganizationId);
    }
}
