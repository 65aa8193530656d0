using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Document-session log records. Sessions are looked up and closed by user and machine, by ID
    /// or by Guid, and removed by ID.
    /// </summary>
    public interface ILogDocSessionRepository : IGenericDataRepository<LogDocSession>
    {
        /// <summary>
        /// Inserts a Snapshot python session.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">the record to insert</param>
        /// <returns>id of new model or -1 for failure</returns>
        System.Threading.Tasks.Task<int> AddRecordAsync(string connectionString, LogDocSession item);

        /// <summary>
        /// Updates LogApplication.DMS_Snapshot record.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">item to update</param>
        /// <returns>rows updated</returns>
        System.Threading.Tasks.Task<bool> UpdateRecordAsync(string connectionString, LogDocSession item);

        /// <summary>
        /// Uses the username and machinename to search for an open session and if found, updates the hasClosed = 1.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="username">the user account name</param>
        /// <param name="machinename">the machine name</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<int> UpdateHasClosed_ByUserAndMachineNameAsync(string connectionString, int companyID, string username, string machinename);
        
        /// <summary>
        /// Uses the guid and updates the hasClosed = 1.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="id">the id</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<int> UpdateHasClosed_ByIDAsync(string connectionString, Guid id);
        
        /// <summary>
        /// Uses the guid and updates the hasClosed = 1.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="guid">the guid</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<int> UpdateHasClosed_ByGUIDAsync(string connectionString, Guid guid);
        
        /// <summary>
        /// Removes the selected row from LogApplicationSnapshot table.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="id">id</param>
        /// <returns>rows effected or -1 for failure</returns>
        System.Threading.Tasks.Task<bool> RemoveByIDAsync(string connectionString, Guid id);

        /// <summary>
        /// Removes the rows with the given ids.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="ids">ids</param>
        /// <returns>list of ids</returns>
        System.Threading.Tasks.Task<IList<Guid>> RemoveByIDsAsync(string connectionString, IList<Guid> ids);
        
        /// <summary>
        /// Gets all
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSession>> GetAllAsync(string connectionString, int companyID);

        /// <summary>
        /// Gets all in range between datetimes
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSession>> GetByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName);

        /// <summary>
        /// Gets all in range between datetimes
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSession>> GetByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to);

        /// <summary>
        /// Get user history paginated.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="daterange">for/example/yyyy-MM-dd_yyyy-MM-dd</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSession>> GetByDateRangeAsync(string connectionString, int companyID, string daterange);

        /// <summary>
        /// Returns last records ordered by Date and Time
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<IList<LogDocSession>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange);


        /// <summary>
        /// Get a Guid using 
        /// </summary>
        /// <param name="connectionString">conn str</param>
        /// <param name="file">the file name</param>
        /// <returns>Guid or Guid.Empty if not successful</returns>
        System.Threading.Tasks.Task<LogDocSession> Get_ByDocIDAsync(string connectionString, Guid docSessionID);

        /// <summary>
        /// Get a Guid using 
        /// </summary>
        /// <param name="connectionString">conn str</param>
        /// <param name="file">the file name</param>
        /// <returns>Guid or Guid.Empty if not successful</returns>
        LogDocSession Get_ByDocID(string connectionString, Guid docSessionID);

        /// <summary>
        /// Removes the selected row by GUID.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="guid">guid</param>
        /// <returns>true for success</returns>
        bool RemoveByID(string connectionString, Guid id);
    }
}
