/*
 * Stores and reads log session records in SQL Server. Adding a session and setting its end time go
 * through stored procedures whose int output code becomes a bool. Each such call builds, opens and
 * disposes its own connection, and the class declares no fields. Date-range reads turn a range
 * string into start and end times and map the result rows onto LogSession through a MyDbContext.
 * UpdateSessionAsync writes the end time with a parameterized UPDATE. Failures are rethrown as a
 * general Exception, with the cause kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using System.Data;

using TELBEZO.Util.DebugTools;

using TELBEZO.PAL.DOM;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogSessionRepository : GenericDataRepository<LogSession>, ILogSessionRepository
    {
        #region Methods
        public async Task<bool> AddRecordAsync(string connectionString, LogSession item)
        {
            const string ErrorMessage = "Error adding LogSession record";

            bool RetVal = false;

            try
            {
                SqlConnection sqlConnection = new SqlConnection(connectionString);
                SqlCommand sqlCommand = new SqlCommand();

                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "LogSession_Create";

                // The output parameter is read from the command's collection after execution.
                // Without it, the procedure's result code could not be seen.
                SqlParameter prm = sqlCommand.Parameters.Add("@RET", SqlDbType.Int);
                prm.Direction = ParameterDirection.Output;

                sqlCommand.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = item.ID;
                sqlCommand.Parameters.Add("@CompanyID", SqlDbType.Int).Value = item.CompanyID;
                sqlCommand.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = item.UserName;
                // A SqlParameter whose Value is null is treated as not supplied, so missing
                // optional values are sent as DBNull instead.
                sqlCommand.Parameters.Add("@RevitVersion", SqlDbType.Int).Value = (object)item.RevitVersion ?? DBNull.Value;
                sqlCommand.Parameters.Add("@MachineName", SqlDbType.NVarChar).Value = (object)item.MachineName ?? DBNull.Value;
                sqlCommand.Parameters.Add("@StartDateTime", SqlDbType.DateTime).Value = item.StartDateTime;

                sqlCommand.Connection = sqlConnection;

                try
                {
                    sqlConnection.Open();

                    await sqlCommand.ExecuteNonQueryAsync();

                    object ReturnValue = sqlCommand.Parameters["@RET"].Value;

                    // If the procedure leaves @RET unset, the value is DBNull and RetVal stays
                    // false.
                    if (!DBNull.Value.Equals(ReturnValue))
                    {
                        int RetCode = (int)ReturnValue;

                        if (Common.DebugMode)
                        {
                            Common.WriteToOutputFile("Add LogSession return: " + RetCode.ToString());
                        }

                        // SQL Server raises 2627 for a duplicate key and 547 for a constraint
                        // conflict, and both count as success here. For example, a code of 2627
                        // returns true, while 0 returns false.
                        switch (RetCode)
                        {
                            case 1:
                            case 2627:
                            case 547:
                                RetVal = true;
                                break;
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // This wrapped exception is caught by the outer catch and wrapped again. A
                    // SqlException therefore ends up two InnerException levels below the exception
                    // the caller receives.
                    throw new Exception(ErrorMessage, ex);
                }
                catch (Exception ex)
                {
                    throw new Exception(ErrorMessage, ex);
                }
                finally
                {
                    // The finally block runs on both success and failure, so the connection is
                    // released even after an exception is rethrown.
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }

                sqlConnection = null;
                sqlCommand = null;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorMessage, ex);
            }

            return RetVal;
        }

        /// <summary>
        /// EndDateTime must have a value. If it is null, reading .Value throws before the
        /// connection opens, and the outer catch wraps that error.
        /// </summary>
        public async Task<bool> UpdateRecordAsync(string connectionString, LogSession item)
        {
            const string ErrorMessage = "Error updating LogSession record";

            bool RetVal = false;

            try
            {
                SqlConnection sqlConnection = new SqlConnection(connectionString);
                SqlCommand sqlCommand = new SqlCommand();

                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.CommandText = "LogSession_Update";

                SqlParameter prm = sqlCommand.Parameters.Add("@RET", SqlDbType.Int);
                prm.Direction = ParameterDirection.Output;

                sqlCommand.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = item.ID;
                sqlCommand.Parameters.Add("@EndDateTime", SqlDbType.DateTime).Value = item.EndDateTime.Value;

                sqlCommand.Connection = sqlConnection;

                try
                {
                    sqlConnection.Open();

                    await sqlCommand.ExecuteNonQueryAsync();

                    object ReturnValue = sqlCommand.Parameters["@RET"].Value;

                    if (!DBNull.Value.Equals(ReturnValue))
                    {
                        int RetCode = (int)ReturnValue;

                        if (Common.DebugMode)
                        {
                            Common.WriteToOutputFile("Update LogSession return: " + RetCode.ToString());
                        }

                        // Any code of 1 or lower counts as success. Codes 0 and 1 give true, and 2
                        // gives false.
                        if (RetCode <= 1)
                        {
                            RetVal = true;
                        }
                    }

                }
                catch (SqlException ex)
                {
                    throw new Exception(ErrorMessage, ex);
                }
                catch (Exception ex)
                {
                    throw new Exception(ErrorMessage, ex);
                }
                finally
                {
                    sqlConnection.Close();
                    sqlConnection.Dispose();
                }

                sqlConnection = null;
                sqlCommand = null;
            }
            catch (Exception ex)
            {
                throw new Exception(ErrorMessage, ex);
            }

            return RetVal;
        }

        /// <summary>
        /// Delegates to the inherited helper, passing the stored procedure name as its last
        /// argument.
        /// </summary>
        public async Task<IList<LogSession>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogSession> ReturnList = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "LogSessions_GetAllByDaterange");

            return ReturnList;
        }

        /// <summary>
        /// Returns an empty list, without querying, when the range string is not recognized.
        /// </summary>
        public async Task<IList<LogSession>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            List<LogSession> ReturnList = new List<LogSession>();

            string sp = "LogSessions_GetLastByDaterange";

            // GetDateRange assigns endTime through its out parameter, so this UtcNow value is
            // always replaced before use.
            DateTime endTime = DateTime.UtcNow;
            DateTime startTime = Common.GetDateRange(daterange, out endTime);

            // A start of DateTime.MinValue marks a range string that GetDateRange did not
            // recognize.
            if (startTime == DateTime.MinValue) //if unknown daterange
            {
                return ReturnList;
            }

            try
            {
                using (MyDbContext context = new MyDbContext(connectionString))
                {
                    context.Configuration.AutoDetectChangesEnabled = false;  // No need to monitor changes for SELECTs

                    SqlParameter[] sqlParameters =
                    {
                        new SqlParameter("@CompanyID", SqlDbType.Int){Value = companyID},
                        new SqlParameter("@StartDateTime", SqlDbType.DateTime){Value = startTime},
                        new SqlParameter("@EndDateTime", SqlDbType.DateTime){Value = endTime}
                    };

                    // The exec text passes the parameters by position, so their order must match
                    // the procedure's parameter order. Only the parameter names are bound from the
                    // array.
                    List<LogSession> list = await context.Database.SqlQuery<LogSession>("exec " + sp + " @CompanyID, @StartDateTime, @EndDateTime", sqlParameters).ToListAsync();

                    if (list != null)
                    {
                        ReturnList = list.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException builds the message from the method and source names. The
                // original exception is kept as the inner exception.
                throw new Exception(HandleException("LogSessionRepository.GetLastByDateRangeAsync", SharedConstants_DEV.SourceFile, SharedConstants_DEV.FormName, ex), ex);
            }

            return ReturnList;
        }

        /// <summary>
        /// Returns true whenever the statement runs without error, even if no row has the given ID.
        /// </summary>
        public async Task<bool> UpdateSessionAsync(string connectionString, Guid ID, DateTime date)
        {
            string query = string.Empty;

            // The end time is sent as ISO 8601 text, independent of culture and date format, and
            // SQL Server converts it on assignment to the column. Fractional seconds are dropped,
            // so 2024-03-05 14:07:09.750 is stored as 14:07:09.
            string dateString = date.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

            try
            {
                using (MyDbContext context = new MyDbContext(connectionString))
                {
                    query = "UPDATE [dbo].[LogSessions] SET [EndDateTime] = @EndDateTime WHERE [ID] = @ID";

                    // ExecuteSqlCommandAsync returns the number of affected rows, which is ignored
                    // here. An unmatched ID still leads to true.
                    await context.Database.ExecuteSqlCommandAsync(query,
                        new SqlParameter("@EndDateTime", SqlDbType.NVarChar) { Value = dateString },
                        new SqlParameter("@ID", SqlDbType.UniqueIdentifier) { Value = ID });
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("LogSessionRepository.UpdateSessionAsync", SharedConstants_DEV.SourceFile, SharedConstants_DEV.FormName, ex), ex);
            }
        }
        #endregion Methods
    }
}
