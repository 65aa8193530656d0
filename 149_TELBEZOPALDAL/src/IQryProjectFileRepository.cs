/*
 * Declares four company-scoped reads of QryProjectFile rows and one write that takes such rows
 * back.
 */
using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public interface IQryProjectFileRepository
    {
        Task<List<QryProjectFile>> ProjectFile_ReadWithNoProjectsAsync(string connectionString, int companyID);
        Task<List<QryProjectFile>> ProjectFile_ReadWithUnassignedProjectIdsAsync(string connectionString, int companyID);
        Task<List<QryProjectFile>> ProjectFile_ReadWithUnmatchedProjectIdsAsync(string connectionString, int companyID);
        Task<List<QryProjectFile>> ProjectFile_ReadMappedProjectPathsAsync(string connectionString, int companyID);

        /// <summary>
        /// Accepts a List of the same QryProjectFile type the reads above return, plus the company
        /// ID, and yields an int.
        /// </summary>
        Task<int> ProjectFile_ReplaceProjectIdAsync(string connectionString, List<QryProjectFile> qryRecords, int companyID);
    }
}
