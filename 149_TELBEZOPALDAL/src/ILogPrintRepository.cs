using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Print log records, added one at a time and read by company and date range.
    /// </summary>
    public interface ILogPrintRepository : IGenericDataRepository<LogPrint>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogPrint object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogPrint item);
        
        /// <summary>
        /// Gets a list of all LogPrints by date range.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">date range</param>
        /// <returns></returns>
        Task<IList<LogPrint>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);
    }
}
