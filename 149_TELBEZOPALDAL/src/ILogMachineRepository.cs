using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Machine log records, added one at a time and read by company and date range.
    /// </summary>
    public interface ILogMachineRepository : IGenericDataRepository<LogMachine>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogMachine object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogMachine item);
        
        /// <summary>
        /// Gets a list of all DTR's by date range.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<LogMachine>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Gets a list of DTR's ordered by date.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<LogMachine>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

    }
}
