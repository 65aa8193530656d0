/*
 * Extends the generic repository over ProjectPath records with lookups, adds, updates and removals
 * keyed by company, project ID or path string. Each member takes the connection string as its
 * first argument.
 */
using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public interface IProjectModelRepository : IGenericDataRepository<ProjectPath>
    {
        /// <summary>
        /// A second member below differs from this one only in the capital D of ID and has the same
        /// parameters, so an implementer must provide both.
        /// </summary>
        Task<int> GetProjectId_ByProjectPathAsync(string connectionString, int companyID, string projectpath);
        Task<bool> AddProjectPathAsync(string connectionString, int id, string path, int userId);
        Task<bool> UpdateProjectPathAsync(string connectionString, int companyID, string projPath, int projectId, int userID);
        /// <summary>
        /// Takes a nullable project ID, as does Get_ByProjectIdAsync, so callers may pass null
        /// here.
        /// </summary>
        Task<IList<ProjectPath>> Get_ByProjectIdAndProjectPathAsync(string connectionString, int? projID, string projPath);
        Task<IList<ProjectPath>> Get_ByProjectIdAsync(string connectionString, int? projID);
        /// <summary>
        /// Takes only the row ID, with no company ID to scope the removal.
        /// </summary>
        Task<bool> RemoveByIdAsync(string connectionString, int id);
        Task<bool> Get_IsProjectPathInUseAsync(string connectionString, int companyID, string projPath);
        Task<IList<ProjectPath>> GetProjectPathsAsync(string connectionString, int CompanyID);
        Task<IList<ProjectPath>> Get_ByCompanyIdAsync(string connectionString, int companyID);
        /// <summary>
        /// Assumes a previous subscription ID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projectpath"></param>
        /// <returns></returns>
        Task<int> GetProjectID_ByProjectPathAsync(string connectionString, int companyID, string projectpath);
    }
}
