using TELBEZO.PAL.DOM;
using System;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Subscriptions joined with their project and project path, looked up by int ID or by Guid.
    /// </summary>
    public interface IQrySubscriptionRepository
    {
        /// <summary>
        /// Subscription and join with Project and ProjectPath.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        Task<QrySubscription> GetByIDAsync(string connectionString, int ID);


        /// <summary>
        /// Subscription and join with Project and ProjectPath.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        Task<QrySubscription> GetByGUIDAsync(string connectionString, Guid ID);
    }
}
