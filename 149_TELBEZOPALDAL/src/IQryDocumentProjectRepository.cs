/*
 * Declares six company-scoped reads of QryDocumentProject rows. Each takes a connection string and
 * company ID and returns a List rather than the IList used by the generic repository.
 */
using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Does not extend IGenericDataRepository, so it offers only these reads.
    /// </summary>
    public interface IQryDocumentProjectRepository
    {
        Task<List<QryDocumentProject>> Get_NoProjectAsync(string connectionString, int companyID);
        Task<List<QryDocumentProject>> Get_MappedProjectPathsFromLogDocSessionsAsync(string connectionString, int companyID);
        Task<List<QryDocumentProject>> Get_UnmatchedProjectIdsAsync(string connectionString, int companyID);
        Task<List<QryDocumentProject>> Get_DeletedProjectIdsAsync(string connectionString, int companyID);
        Task<List<QryDocumentProject>> Get_EmptyProjectIdsAsync(string connectionString, int companyID);
        Task<List<QryDocumentProject>> Get_ConflictingProjectIdsAsync(string connectionString, int companyID);

    }
}
