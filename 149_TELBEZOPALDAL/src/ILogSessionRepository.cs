using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Usage sessions. A session is added, then later closed by setting its end time and duration.
    /// </summary>
    public interface ILogSessionRepository : IGenericDataRepository<LogSession>
    {
        
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogEvent object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogSession item);

        /// <summary>
        /// Updates EndTime and SessionDurationMs on LogSession table. Also, updates AgeWarningDate, which is a computed column.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">item to update</param>
        /// <returns></returns>
        Task<bool> UpdateRecordAsync(string connectionString, LogSession item);

        /// <summary>
        /// Gets a list of all DTR's ordered by date.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<LogSession>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// This method calls a stored procedure returning log session list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all log sesssions</returns>
        Task<IList<LogSession>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Updates LogSession table with endtime and duration.
        /// </summary>
        /// <param name="connectionString">conn str</param>
        /// <param name="ID"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        Task<bool> UpdateSessionAsync(string connectionString, Guid ID, DateTime date);
    }
}
