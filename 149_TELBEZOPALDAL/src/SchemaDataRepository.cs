/*
 * Reads the database schema version by running SchemaGet and returning its int output parameter.
 * Failures are rethrown as a new Exception whose message, built by the private HandleException,
 * holds the class, method, procedure and ExceptionFunctions' detailed text, with the original as
 * the inner exception.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using TELBEZO.PAL.DOM;
using TELBEZO.Util.DebugTools;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
	public class SchemaDataRepository : ISchemaDataRepository
	{


		public virtual async Task<int> GetSchemaVersionAsync(string connectionString)
		{
			int retCode = 0;

			try
			{
				using (MyDbContext DBContext = new MyDbContext(connectionString))
				{
					DBContext.Configuration.AutoDetectChangesEnabled = false;

					SqlParameter spVersion = new SqlParameter("@version", System.Data.SqlDbType.Int);
					spVersion.Direction = System.Data.ParameterDirection.Output;
					await DBContext.Database.ExecuteSqlCommandAsync("exec SchemaGet @version OUTPUT ", new object[] {spVersion});
					// The output value is read only after the command finishes, and the cast
					// throws if @version comes back as DBNull, which then reaches the catch block.
					retCode = (int)spVersion.Value;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(HandleException("DataRepository", "GetSchemaVersionAsync", "SchemaGet", ex), ex);
			}
			return retCode;

		}


		private string HandleException(string className, string methodName, string parameters, Exception exception)
		{
			return string.Format("Class:{0}, Method:{1}, Parameters:{2}, Exception:{3}",className, methodName, parameters, ExceptionFunctions.TELBEZOGetDetailedMessage(exception, true,methodName));
			
		}

	}

}
