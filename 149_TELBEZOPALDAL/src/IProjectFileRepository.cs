/*
 * Declares asynchronous reads, creates, updates, deletes and bulk corrections for ProjectFile
 * records. Every method takes the connection string first, and most also take a company ID to
 * scope the call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Stands alone rather than extending IGenericDataRepository, so an implementer supplies only
    /// these nine members.
    /// </summary>
    public interface IProjectFileRepository
    {
        Task<IList<ProjectFile>> ProjectFile_ReadByAllAsync(string connectionString, int companyID);
        Task<IList<ProjectFile>> ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(string connectionString, int companyID, string filename);
        Task<IList<ProjectFile>> ProjectFile_ReadByProjectIDAsync(string connectionString, int projectId);
        Task<int> ProjectFile_AutoFixIncorrectProjectIdsAsync(string connectionString, int companyID);
        Task<int> ProjectFile_AutoFixUnassignedProjectIdsAsync(string connectionString, int companyID);
        Task<ProjectFile> ProjectFile_CreateAsync(string connectionString, ProjectFile projectFile);
        Task<ProjectFile> ProjectFile_Update2Async(string connectionString, ProjectFile projectFile);
        /// <summary>
        /// Takes the fields to change as separate arguments, whereas ProjectFile_Update2Async takes
        /// a whole ProjectFile.
        /// </summary>
        Task<ProjectFile> ProjectFile_UpdateAsync(string connectionString, string centralOrSingle, int id, int projectId, string shortFileName, bool isWorkshared);
        Task<int> ProjectFile_DeleteAsync(string connectionString, int companyID, string filename);
    }
}
