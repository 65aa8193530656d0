/*
 * Declares reads and deletes over QrySnapshotOrLogDocSession rows, filtered by company or project
 * and by a date span. Most members also take an isSnapshot flag.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public interface IQrySnapshotOrLogDocSessionRepository
    {
        // Reader(s)
        Task<List<QrySnapshotOrLogDocSession>> ReadByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot);
        /// <summary>
        /// Scoped by project ID instead of company ID.
        /// </summary>
        Task<List<QrySnapshotOrLogDocSession>> ReadByDateAndProjectIDAsync(string connectionString, int projID, DateTime dateFrom, DateTime dateTo, bool isSnapshot);
        /// <summary>
        /// Filters by company and the isSnapshot flag only, with no date span.
        /// </summary>
        Task<List<QrySnapshotOrLogDocSession>> ReadAllAsync(string connectionString, int companyID, bool isSnapshot);

        // Delete(s)
        Task<int> DeleteByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot);
        /// <summary>
        /// Scoped by project ID instead of company ID, like its read counterpart.
        /// </summary>
        Task<int> DeleteByDateAndProjectIDAsync(string connectionString, int projID, DateTime dateFrom, DateTime dateTo, bool isSnapshot);
        /// <summary>
        /// Has no isSnapshot flag and adds a string item alongside the date span.
        /// </summary>
        Task<int> DeleteLogDocSession_ByDateAndCentralFileNameAsync(string connectionString, int companyID, string item, DateTime dateFrom, DateTime dateTo);
        /// <summary>
        /// Deletes by a single Guid, with neither a company nor a date filter.
        /// </summary>
        Task<int> DeleteProjectFileSnapshot_ByItemIDAsync(string connectionString, Guid Id);
    }
}
