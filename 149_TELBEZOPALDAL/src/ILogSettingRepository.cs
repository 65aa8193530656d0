using TELBEZO.PAL.DOM;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Log settings for each company, read and updated by company ID.
    /// </summary>
    public interface ILogSettingRepository : IGenericDataRepository<LogSetting>
    {
        /// <summary>
        /// Adds one record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">LogSetting object</param>
        /// <returns></returns>
        Task<bool> AddRecordAsync(string connectionString, LogSetting item);

        /// <summary>
        /// Updates LogApplication.LogSetting record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="log">item to update</param>
        /// <returns>rows updated</returns>
        Task<bool> UpdateRecordAsync(string connectionString, LogSetting log, int companyId);

        /// <summary>
        /// Gets the details of the selected app.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="companyID">companyID</param>
        /// <returns>a model</returns>
        Task<LogSetting> GetAsync(string connectionString, int companyID);
    }
}
