using TELBEZO.PAL.DOM;
using System.Collections.Generic;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Summary log records, added one at a time and read by company and date range.
    /// </summary>
    public interface ILogSummaryRepository : IGenericDataRepository<LogSummary>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogSummary object</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<bool> AddRecordAsync(string connectionString, LogSummary item);
        
        /// <summary>
        /// Returns last records ordered by DateLocal
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogSummary>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
