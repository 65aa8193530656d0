using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Projects scoped by company, addressed by project number or ID.
    /// </summary>
    public interface IProjectRepository : IGenericDataRepository<Project>
    {
        /// <summary>
        /// Reads records from Project Repo db table
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        Task<IList<Project>> GetListAsync(string connectionString, int companyID);

        /// <summary>
        /// Get single project by company and projNumber.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projNumber"></param>
        /// <returns></returns>
        Task<Project> Get_ByProjectNumberAsync(string connectionString, int companyID, string projNumber);

        /// <summary>
        /// Get single project by company and ID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        Task<Project> Get_ByIDAsync(string connectionString, int companyID, int ID);

        /// <summary>
        /// Check if ProjectNumber already exists.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projNumber"></param>
        /// <returns></returns>
        Task<bool> ExistsAsync(string connectionString, int companyID, string projNumber);

        /// <summary>
        /// Removes a project by project number.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projNumber"></param>
        /// <returns></returns>
        Task<bool> RemoveByProjectNumberAsync(string connectionString, int companyID, string projNumber);

        /// <summary>
        /// For after a change in the Project Numbers list. Updates PreviousProjectIDs to include previous ProjectID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projID">Project ID.</param>
        /// <param name="user">the user updating the data.</param>
        /// <returns></returns>
        Task<int> UpdateAllPreviousProjectIdsAsync(string connectionString, int companyID, int projID, string user, string path);

        /// <summary>
        /// Removes a project by ID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="id">The ID of the project to delete.</param>
        /// <returns></returns>
        Task<bool> RemoveByIdAsync(string connectionString, int id);

        /// <summary>
        /// Updates a project by passing in a model. - If a property is NULL it will just not get updated. Before this method was implemented, a call to 
        /// MergeProjectPropertiesIntoDbProject() had to be made not DB.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="project"></param>
        /// <returns></returns>
        Task<bool> UpdateNonNullAsync(string connectionString, Project project);
    }
}
