using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Reads a shorter form of document-session records, with the same company-scoped date filters
    /// as the full repository.
    /// </summary>
    public interface ILogDocSessionShortRepository : IGenericDataRepository<LogDocSessionShort>
    {
        /// <summary>
        /// Get user history paginated.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">for/example/yyyy-MM-dd_yyyy-MM-dd</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSessionShort>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Gets all in range between datetimes
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSessionShort>> GetByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to);

        /// <summary>
        /// Gets all in range between datetimes
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSessionShort>> GetByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName);

    }
}
