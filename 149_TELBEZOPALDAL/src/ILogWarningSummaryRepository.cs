using System.Collections.Generic;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Warning summaries, written in batches and read by company and date range.
    /// </summary>
    public interface ILogWarningSummaryRepository : IGenericDataRepository<LogWarningSummary>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogWarningSummary list</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<bool> AddRecordsAsync(string connectionString, List<LogWarningSummary> list);
        
        /// <summary>
        /// Gets a list of LogWarningSummary records by date range
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogWarningSummary>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
        
        /// <summary>
        /// Returns last records ordered by DateLocal
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogWarningSummary>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
