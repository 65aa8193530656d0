/*
 * Runs SQL Server stored procedures for one company through an Entity Framework context and
 * returns their rows as QryDocumentProject lists. Each public method passes a fixed procedure name
 * and the company ID to Base_qryAsync. That method opens a new context per call, executes the
 * procedure and maps the result columns onto QryDocumentProject properties. Failures are wrapped
 * twice: once with a formatted detail message, then again by the public caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using TELBEZO.PAL.DOM;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.PAL.DAL
{
    public class QryDocumentProjectRepository : IQryDocumentProjectRepository
    {
		private async Task<List<QryDocumentProject>> Base_qryAsync(string connectionString, int companyID, string spName)
		{
		    var result = new List<QryDocumentProject>();
		    try
		    {
		        using (MyDbContext db = new MyDbContext(connectionString))
		        {
		            db.Configuration.AutoDetectChangesEnabled = false;

		            SqlParameter[] parameters = new SqlParameter[]
		            {
		                new SqlParameter("@CompanyID", SqlDbType.Int) { Value = companyID }
		            };

		            // ToListAsync reads every row while the context is still open, so the list
		            // stays usable after the using block disposes the context.
		            var queryResult = await db.Database.SqlQuery<QryDocumentProject>(
		                "EXEC " + spName + " @CompanyID",
		                parameters
		            ).ToListAsync();

		            if (!DBNull.Value.Equals(queryResult))
		            {
		                result = queryResult.ToList();
		            }
		        }
		    }
		    catch (Exception ex)
		    {
		        // The original exception is kept as the inner exception, so its stack trace is
		        // preserved under the formatted message.
		        throw new Exception(GetErrorMsg_USPName_and_Exception("Base_qryAsync: ", "Base_qryAsync", "spName", ex), ex);
		    }

		    return result;
		}

		private string GetErrorMsg_USPName_and_Exception(string errorMsg, string methodName, string spName, Exception ex)
		{
		    // Produces three bracketed parts, each followed by ": ", with the detailed message
		    // reported under methodName rather than this helper's own name.
		    return String.Format("[{0}]: [{1}]: [{2}]: ", errorMsg, spName, ex.TELBEZOGetDetailedMessageWithStackTrace(overrideSourceClassAndMethodName: methodName));
		}

		/// <summary>
		/// Each public query follows this pattern, and an empty list is returned only when the
		/// procedure succeeds without rows. Any failure is rethrown wrapped in an exception whose
		/// message is a newline, with the detailed exception nested inside.
		/// </summary>
		public async Task<List<QryDocumentProject>> Get_NoProjectAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_NoProject");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}

		public async Task<List<QryDocumentProject>> Get_MappedProjectPathsFromLogDocSessionsAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_Mapped_ProjectPaths_From_LogSessions");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}

		public async Task<List<QryDocumentProject>> Get_UnmatchedProjectIdsAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_UnmatchedProjectIds");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}

		public async Task<List<QryDocumentProject>> Get_ConflictingProjectIdsAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_ConflictingProjectIds");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}

		public async Task<List<QryDocumentProject>> Get_DeletedProjectIdsAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_DeletedProjectIds");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}

		/// <summary>
		/// Like the methods above, its result depends entirely on what the procedure returns for
		/// the given company.
		/// </summary>
		public async Task<List<QryDocumentProject>> Get_EmptyProjectIdsAsync(string connectionString, int companyID)
		{
		    List<QryDocumentProject> result = new List<QryDocumentProject>();
		    try
		    {
		        result = await Base_qryAsync(connectionString, companyID, "USP_QryDocumentProject_EmptyProjectIds");
		    }
		    catch (Exception ex)
		    {
		        throw new Exception("\n", ex);
		    }
		    return result;
		}
	}
}
