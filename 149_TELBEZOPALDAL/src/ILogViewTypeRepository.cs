using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// View-type log records, written in batches and read by company and date range.
    /// </summary>
    public interface ILogViewTypeRepository : IGenericDataRepository<LogViewType>
    {
        /// <summary>
        /// Adds records in batch add.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="list">LogViewType list</param>
        /// <returns></returns>
        Task<bool> AddRecordsAsync(string connectionString, List<LogViewType> list);

        /// <summary>
        /// This method calls a stored procedure returning list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all LogViewType records</returns>
        Task<IList<LogViewType>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Returns last records ordered by ViewTimeBase
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        Task<IList<LogViewType>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

    }
}
