using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Link log records, written in batches and read by company and date range.
    /// </summary>
    public interface ILogLinkRepository : IGenericDataRepository<LogLink>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogLink list</param>
        /// <returns></returns>
        Task<bool> AddRecordsAsync(string connectionString, List<LogLink> list);

        /// <summary>
        /// This method calls a stored procedure returning log session list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all log sesssions</returns>
        Task<IList<LogLink>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Returns last records ordered by LinkTimeBase
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        Task<IList<LogLink>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

    }
}
