/*
 * Looks up a company's integer ID from its GUID in two ways. The synchronous method calls a scalar
 * SQL function through a MyDbContext. The asynchronous method runs a stored procedure that returns
 * the ID in an output parameter over a plain SqlConnection. Neither method shares state with the
 * other, and both rethrow failures as a new Exception with the original kept as the inner
 * exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Data.Entity;
using TELBEZO.PAL.DOM;
using System.Data;

namespace TELBEZO.PAL.DAL
{
    public class CompanyRepository : GenericDataRepository<Company>, ICompanyRepository
    {
        /// <summary>
        /// Obtains the ID of a company based on its GUID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public int GetID_ByGuid(string connectionString, Guid guid)
        {
            int ret = 0;
            string sqlConnString = connectionString;

            try
            {
                using (var ctx = new MyDbContext(sqlConnString))
                {
                    // Only a raw scalar is read and no entities are tracked, so change detection
                    // is switched off.
                    ctx.Configuration.AutoDetectChangesEnabled = false;
                    string sqlString = @"SELECT dbo.FN_Company_GetID_ByGuid (@companyGuid)";
                    // The GUID is sent as its string form in an NVarChar parameter, unlike the
                    // async method, which sends a UniqueIdentifier.
                    ret = ctx.Database.SqlQuery<int>(sqlString, new SqlParameter("@companyGuid", SqlDbType.NVarChar) { Value = guid.ToString() }).First();
                }
            }
            catch (Exception ex)
            {
                string dbStr = "PALService/DataLayer-COMPANY";
                string dbMsg = "Error encountered getting company name.";
                // The text built by HandleException from the source label, message, method name
                // and exception becomes the new exception's message.
                throw new Exception(HandleException(dbStr, dbMsg, "GetID_ByGuid", ex), ex);

            }

            return ret;

        }


        /// <summary>
        /// Obtains the ID of a company based on its GUID.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public async Task<int> GetID_ByGuidAsync(string connectionString, Guid guid)
        {
            int ret = 0;
            string errMsg = "Error encountered getting company ID.";

            try
            {
                SqlConnection conn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PAL_GetCompanyByGuid";
                // The procedure fills this output parameter, which is read back after execution.
                cmd.Parameters.Add("@companyID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@companyGuid", SqlDbType.UniqueIdentifier).Value = guid;

                cmd.Connection = conn;

                try
                {
                    conn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    var oReturn = cmd.Parameters["@companyID"].Value;
                    // A DBNull output means no ID was returned, so the method returns 0.
                    if (!System.DBNull.Value.Equals(oReturn))
                    {
                        ret = (int)oReturn;
                    }
                }
                catch (SqlException sqlEx)
                {
                    throw new Exception(errMsg, sqlEx);
                }
                catch (Exception innerEx)
                {
                    // The exception thrown here is caught again by the outer catch, so callers
                    // receive it wrapped twice under the same message.
                    throw new Exception(errMsg, innerEx);
                }
                finally
                {
                    // Runs on both success and failure, so the connection is released before any
                    // rethrow reaches the caller.
                    conn.Close();
                    conn.Dispose();
                }

                conn = null;
                cmd = null;
            }
            catch (Exception ex)
            {
                throw new Exception(errMsg, ex);
            }

            return ret;

        }


    }
}
