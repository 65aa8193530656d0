/*
 * Inserts one crash log record through a stored procedure and reads crash logs back for a company
 * and date range. The insert maps the LogCrash properties onto stored-procedure parameters and
 * runs the command asynchronously. It then reads the output @ID to decide the boolean result. Any
 * failure is rethrown wrapped with the same add-record message. The date-range read hands off to
 * the inherited GetByDateRangeSpAsync.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using TELBEZO.PAL.DOM;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogCrashRepository : GenericDataRepository<LogCrash>, ILogCrashRepository
    {
        public async Task<bool> AddRecordAsync(string connectionString, LogCrash item)
        {
            int result = 0;
            bool returnValue = false;

            try
            {
                SqlConnection cnn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = StringConstants.USP_INSERT_LOGNEW_WEBPART;

                String LogTime = item.LogDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                String exceptionTime = item.ExceptionDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");

                // Declared as Output so the procedure can hand back a value; it is read by name
                // after execution to decide the return value.
                cmd.Parameters.Add("@ID", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@DocID", SqlDbType.UniqueIdentifier).Value = item.ID;
                cmd.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = item.DocSessionID;
                cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = item.UserName;
                cmd.Parameters.Add("@centralFileName", SqlDbType.NVarChar).Value = item.CentralFileName;
                cmd.Parameters.Add("@localFileName", SqlDbType.NVarChar).Value = item.LocalFileName ?? item.CentralFileName; // if null then copy central file name
                cmd.Parameters.Add("@RevitVersion", SqlDbType.NVarChar).Value = item.RevitVersion;
                cmd.Parameters.Add("@localFileSize", SqlDbType.Int).Value = item.LocalFileSize;
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar).Value = item.Description;
                cmd.Parameters.Add("@ExceptionDatetime", SqlDbType.DateTime).Value = item.ExceptionDateTime;
                cmd.Parameters.Add("@LogDateTime", SqlDbType.DateTime).Value = item.LogDateTime;

                cmd.Connection = cnn;
                // The finally block closes and disposes the connection whether the insert succeeds
                // or throws.
                try
                {
                    try
                    {
                        cnn.Open();
                        await cmd.ExecuteNonQueryAsync();
                        // Read only after ExecuteNonQueryAsync has completed, because output
                        // parameter values are filled in when the command finishes.
                        object estResult = cmd.Parameters["@ID"].Value;
                        if (!object.Equals(estResult, DBNull.Value))
                        {
                            result = (int)estResult;

                            if (Common.DebugMode)
                            {
                                Common.WriteToOutputFile("LogID " + result);
                            }

                            if (result <= 1 || result == 2627)
                            {
                                returnValue = true;
                            }
                        }
                    }
                    catch (SqlException sqlex)
                    {
                        // This wrapped exception is caught by the outer catch and wrapped again,
                        // so the caller finds the SqlException two InnerException levels down.
                        throw new Exception(StringConstants.ERROR_ON_ADD_RECORD, sqlex);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(StringConstants.ERROR_ON_ADD_RECORD, ex);
                    }
                }
                finally
                {
                    cnn.Close();
                    cnn.Dispose();
                }
                cnn = null;
                cmd = null;
            }
            catch (Exception ex)
            {
                throw new Exception(StringConstants.ERROR_ON_ADD_RECORD, ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Passes "LogCrash" as the final argument to the inherited helper; the empty list created
        /// first is replaced by whatever that call returns.
        /// </summary>
        public async Task<IList<LogCrash>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogCrash> returnCollection = new List<LogCrash>();
            returnCollection = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "LogCrash");
            return returnCollection;
        }
    }
}
