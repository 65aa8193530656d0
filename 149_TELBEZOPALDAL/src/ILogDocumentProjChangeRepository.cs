using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Records of project-number changes on document sessions, with lookups by file and date and
    /// bulk updates after project mappings change.
    /// </summary>
    public interface ILogDocumentProjChangeRepository : IGenericDataRepository<LogDocumentProjChange>
    {
        /// <summary>
        /// Get by id.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="singleFile"></param>
        /// <returns></returns>
        Task<LogDocumentProjChange> Get_ByIdAsync(string connectionString, Guid id);


        /// <summary>
        /// Get item by singlefile and date from.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="singleFile"></param>
        /// <returns></returns>
        Task<IList<LogDocumentProjChange>> Get_ByCentralFileAndDateRangeAsync(string connectionString, int companyID, string central, DateTime docDate1, DateTime docDate2);


        /// <summary>
        /// Get item by singlefile and date from. -- But Looking up the QryDocumentProject via QrySubscription.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="singleFile"></param>
        /// <returns></returns>
        Task<IList<LogDocumentProjChange>> Get_ByCentralFileAndUserNameAndStartDateAsync(string connectionString, string central, string user, DateTime docDate);

        /// <summary>
        /// Update the supplied records.
        /// </summary>
        /// <param name="qryRecords"></param>
        /// <returns></returns>
        Task<int> UpdateListAsync(string connectionString, List<QryDocumentProject> qryRecords, string user);
        
        /// <summary>
        /// Bulk update after ProjectFile table has been updated.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <returns>records updated or -1 for failure</returns>
        Task<int> UpdateAllAsync(string connectionString, int companyID, string user, bool IsEmptyProject);

    }

}
