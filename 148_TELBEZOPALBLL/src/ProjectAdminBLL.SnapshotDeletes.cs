/*
 * Delete and schema-version operations that each await a repository call and, when that call
 * throws, log the exception message and return -1 instead of propagating it. Because each await
 * sits inside its try, faults of the returned task are caught here too, not only synchronous
 * throws. Successful results pass through unchanged, so callers see the repository's own value.
 */
using System;
using System.Xml.Serialization;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;

namespace TELBEZO.PAL.BLL
{
    public partial class ProjectAdminBLL : IProjectAdminBLL
    {

        #region delete logdocsession
        /// <summary>
        /// Scoped by company, item and the date range; all arguments are forwarded as given.
        /// </summary>
        public async Task<int> DeleteLogDocSession_ByDateAndCentralFileNameAsync(string connectionString, int companyID, string item, DateTime dateFrom, DateTime dateTo)
        {
            try
            {
                return await qrySnapshotOrLogDocSessionRepository.DeleteLogDocSession_ByDateAndCentralFileNameAsync(connectionString, companyID, item, dateFrom, dateTo);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// isSnapshot is forwarded unchanged; this layer does not branch on it.
        /// </summary>
        public async Task<int> DeleteByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            try
            {
                return await qrySnapshotOrLogDocSessionRepository.DeleteByDateAsync(connectionString, companyID, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Same pattern as DeleteByDateAsync, but scoped by project ID instead of company ID.
        /// </summary>
        public async Task<int> DeleteByDateAndProjectIDAsync(string connectionString, int projectID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            try
            {
                return await qrySnapshotOrLogDocSessionRepository.DeleteByDateAndProjectIDAsync(connectionString, projectID, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Targets a single record by the Guid passed as Id.
        /// </summary>
        public async Task<int> DeleteProjectFileSnapshot_ByItemIDAsync(string connectionString, Guid Id)
        {
            try
            {
                return await qrySnapshotOrLogDocSessionRepository.DeleteProjectFileSnapshot_ByItemIDAsync(connectionString, Id);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Gets the schema version.
        /// </summary>
        public async Task<int> GetSchemaVersionAsync(string connectionString)
        {
            // Unlike ConnectionBLL.TestConnection, which calls the repository directly and reports
            // errors as text, this path reports a failed read as -1.
            try
            {
                return await schemaDataRepository.GetSchemaVersionAsync(connectionString);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                return -1;
            }
        }
    }
}
