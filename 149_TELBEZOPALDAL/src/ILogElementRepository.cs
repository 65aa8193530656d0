using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Element log records, written in batches and read by date range or by owning document
    /// session.
    /// </summary>
    public interface ILogElementRepository : IGenericDataRepository<LogElement>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogElement list</param>
        /// <returns></returns>
        Task<bool> AddRecordsAsync(string connectionString, List<LogElement> list);
        
        /// <summary>
        /// Gets a list of LogElements by date range
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        Task<IList<LogElement>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Gets a list of LogElements by a log session ID
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<IList<LogElement>> GetByDocSessionIDAsync(string connectionString, int companyID, Guid id);

    }
}
