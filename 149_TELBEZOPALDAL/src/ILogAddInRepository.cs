using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Add-in log records, written in batches and read back by company and date range.
    /// </summary>
    public interface ILogAddInRepository : IGenericDataRepository<LogAddIn>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogAddIn list</param>
        /// <returns></returns>
        Task<bool> AddRecordsAsync(string connectionString, List<LogAddIn> list);

        /// <summary>
        /// Returns last records ordered by EventTimeBase
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        Task<IList<LogAddIn>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// This method calls a stored procedure returning log session list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all log sesssions</returns>
        Task<IList<LogAddIn>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
