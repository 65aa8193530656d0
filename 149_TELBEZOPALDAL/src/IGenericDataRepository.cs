using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Base contract for every entity repository. Each call takes its own connection string, so no
    /// connection or context is held between calls and one instance can serve several databases.
    /// </summary>
    public interface IGenericDataRepository<T> where T : class
    {
        #region Async

        /// <summary>
        /// Gets all objects from database
        /// </summary>
        Task<IList<T>> GetAllAsync(string connectionString, params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Gets objects from database by filter.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="where">Specified the filter expression</param>
        /// <param name="navigationProperties">Optional include navigation properties</param>
        /// <returns>A list of found objects. Returns empty list is no objects are found</returns>
        Task<IList<T>> GetListAsync(string connectionString, Expression<Func<T, bool>> where,
             params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Gets single object with filter.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="where">Specified the filter expression</param>
        /// <param name="navigationProperties">Optional include navigation properties</param>
        /// <returns>The first found object. Returns null is no objects are found</returns>
        Task<T> GetSingleAsync(string connectionString, Expression<Func<T, bool>> where,
             params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Add a single items in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="item">object</param>
        /// <returns></returns>
        Task<T> AddAndReturnItemAsync(string connectionString, T item);

        /// <summary>
        /// Add a single items in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="item">object</param>
        /// <returns></returns>
        Task<bool> AddSingleAsync(string connectionString, T item);

        /// <summary>
        /// Add item(s) in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">object(s)</param>
        /// <returns></returns>
        Task<bool> AddAsync(string connectionString, params T[] items);

        /// <summary>
        /// Update single item.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">The items to update</param>
        /// <returns></returns>
        Task<bool> UpdateAsync(string connectionString, params T[] items);

        /// <summary>
        /// Updates the entity in the database and returns the updated model. Should be same instance, but updated values.
        /// Also, useful for getting back scalar-valued function results, e.g. GetDateTime() without having to do another DB call.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">item to update</param>
        /// <returns>the updated instance</returns>
        Task<T> UpdateAndReturnItemAsync(string connectionString, T item);

        /// <summary>
        /// Remove item(s) in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">The items to remove</param>
        /// <returns></returns>
        Task<bool> RemoveAsync(string connectionString, params T[] items);

        /// <summary>
        /// This method calls a stored procedure returning log session list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all log sesssions</returns>
        Task<IList<T>> GetByDateRangeSpAsync(string connectionString, int companyID, string daterange, string spName);

        /// <summary>
        /// This method calls a stored procedure returning list. It will include navigation properties if parameter supplied.
        /// </summary>
        /// <returns>A list of all</returns>
        Task<IList<T>> GetByDateRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname,
            string spName);
        #endregion Async

        #region Non-Async

        /// <summary>
        /// Gets all objects from database
        /// </summary>
        IList<T> GetAll(string connectionString, params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Gets objects from database by filter.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="where">Specified the filter expression</param>
        /// <param name="navigationProperties">Optional include navigation properties</param>
        /// <returns>A list of found objects. Returns empty list is no objects are found</returns>
        IList<T> GetList(string connectionString, Expression<Func<T, bool>> where,
             params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Gets single object with filter.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="where">Specified the filter expression</param>
        /// <param name="navigationProperties">Optional include navigation properties</param>
        /// <returns>The first found object. Returns null is no objects are found</returns>
        T GetSingle(string connectionString, Expression<Func<T, bool>> where,
             params Expression<Func<T, object>>[] navigationProperties);

        /// <summary>
        /// Add a single items in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="item">object</param>
        /// <returns></returns>
        T AddAndReturnItem(string connectionString, T item);

        /// <summary>
        /// Add a single items in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="item">object</param>
        /// <returns></returns>
        bool AddSingle(string connectionString, T item);

        /// <summary>
        /// Add item(s) in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">object(s)</param>
        /// <returns></returns>
        bool Add(string connectionString, params T[] items);

        /// <summary>
        /// Update single item.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">The items to update</param>
        /// <returns></returns>
        bool Update(string connectionString, params T[] items);

        /// <summary>
        /// Updates the entity in the database and returns the updated model. Should be same instance, but updated values.
        /// Also, useful for getting back scalar-valued function results, e.g. GetDateTime() without having to do another DB call.
        /// </summary>
        /// <param name="connectionString">connection string</param>
        /// <param name="item">item to update</param>
        /// <returns>the updated instance</returns>
        T UpdateAndReturnItem(string connectionString, T item);

        /// <summary>
        /// Remove item(s) in database.
        /// </summary>
        /// <param name="connectionString">The db connection string</param>
        /// <param name="items">The items to remove</param>
        /// <returns></returns>
        bool Remove(string connectionString, params T[] items);
        #endregion Non-Async


    }
}
