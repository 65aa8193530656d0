using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Warning log records, written in batches and read by company and date range.
    /// </summary>
    public interface ILogWarningRepository : IGenericDataRepository<LogWarning>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogWarning list</param>
        /// <returns></returns>
        Task<bool> AddRecordsAsync(string connectionString, List<LogWarning> list);

        /// <summary>
        /// Returns the warnings in the range, without the WarningTimeBase ordering of
        /// GetLastByDateRangeAsync.
        /// </summary>
        Task<IList<LogWarning>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Returns last records ordered by WarningTimeBase
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        Task<IList<LogWarning>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
