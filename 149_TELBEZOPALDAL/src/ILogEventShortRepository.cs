using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Shorter event rows with the same company, date-range and event-name filters as the full
    /// event repository.
    /// </summary>
    public interface ILogEventShortRepository : IGenericDataRepository<TELBEZO.PAL.DOM.LogEventShort>
    {
        /// <summary>
        /// Gets a list of all LogEvents by date range.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<TELBEZO.PAL.DOM.LogEventShort>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Gets a list of all LogEvents by date range and event name.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <param name="eventname">the event name</param>
        /// <returns></returns>
        Task<IList<TELBEZO.PAL.DOM.LogEventShort>> GetByDateRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname);

        /// <summary>
        /// Gets a list of LogEvents ordered by date.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <param name="eventname">the event name</param>
        /// <returns></returns>
        Task<IList<TELBEZO.PAL.DOM.LogEventShort>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange, string eventname);
    }
}
