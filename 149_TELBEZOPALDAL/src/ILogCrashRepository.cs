using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Crash log records, added one at a time and read by company and date range.
    /// </summary>
    public interface ILogCrashRepository : IGenericDataRepository<LogCrash>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogCrash object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogCrash item);

        /// <summary>
        /// Returns last records ordered by EventTimeBase
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        Task<IList<LogCrash>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
