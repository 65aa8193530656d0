/*
 * Reads one QrySubscription row through a raw SQL EXEC on a short-lived MyDbContext, looked up
 * either by an int or by a Guid. Each method opens its own context from the given connection
 * string and binds the key as a typed @ID parameter. It then takes the first returned row. Any
 * failure is rethrown as a new Exception whose message comes from HandleException, with the
 * original kept as the inner exception.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Data.SqlClient;
using TELBEZO.PAL.DOM;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
	public class QrySubscriptionRepository : GenericDataRepository<QrySubscription>, IQrySubscriptionRepository
	{
		#region IQrySubscriptionRepository Members

		public async Task<QrySubscription> GetByIDAsync(string connectionString, int ID)
		{
			QrySubscription instance = new QrySubscription();
			string parameters = "";

			try
			{
				using (MyDbContext DBContext = new MyDbContext(connectionString))
				{
					// The query only reads, so automatic change detection is turned off for this
					// context.
					DBContext.Configuration.AutoDetectChangesEnabled = false;

					SqlParameter[] spparams = {
											  new SqlParameter("@ID", System.Data.SqlDbType.Int)
											  };
					spparams[0].Value = ID;

					// FirstAsync throws when no row comes back, so an empty result ends in the
					// catch block rather than returning the preallocated instance.
					instance = await DBContext.Database.SqlQuery<QrySubscription>("EXEC " + parameters, spparams).FirstAsync();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(HandleException("QrySubscriptionRepository", "GetByIDAsync", "EXEC " + parameters, ex), ex);
			}
			return instance;

		}

		public async Task<QrySubscription> GetByGUIDAsync(string connectionString, Guid ID)
		{
			QrySubscription instance = new QrySubscription();
			string parameters = "";

			try
			{
				using (MyDbContext DBContext = new MyDbContext(connectionString))
				{
					DBContext.Configuration.AutoDetectChangesEnabled = false;

					SqlParameter[] spparams = {
											  new SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier)
											  };
					spparams[0].Value = ID;
					
					instance = await DBContext.Database.SqlQuery<QrySubscription>("EXEC "+ parameters, spparams).FirstAsync();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(HandleException("QrySubscriptionRepository", "GetByGUIDAsync", "EXEC " + parameters, ex), ex);
			}
			return instance;

		}

		#endregion
	}
}
