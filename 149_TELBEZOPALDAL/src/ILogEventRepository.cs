using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Event log records, added one at a time and read by company and date range, optionally
    /// filtered by event name.
    /// </summary>
    public interface ILogEventRepository : IGenericDataRepository<LogEvent>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogEvent object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogEvent item);
        
        /// <summary>
        /// Gets a list of all LogEvents by date range.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<LogEvent>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
        
        /// <summary>
        /// Gets a list of all LogEvents by date range and event name.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <param name="eventname">the event name</param>
        /// <returns></returns>
        Task<IList<LogEvent>> GetByDateRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname);
        
        /// <summary>
        /// Gets a list of LogEvents ordered by date.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <param name="eventname">the event name</param>
        /// <returns></returns>
        Task<IList<LogEvent>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange, string eventname);
    }
}
