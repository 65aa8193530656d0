/*
 * Writes and reads print log records through SQL Server stored procedures. AddRecordAsync maps
 * every LogPrint field to a parameter, runs the procedure and turns its output return code into a
 * success flag. GetByDateRangeAsync passes a procedure name to the inherited GetByDateRangeSpAsync
 * helper.
 */
using TELBEZO.PAL.DOM;
using TELBEZO.Util.DebugTools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogPrintRepository : GenericDataRepository<LogPrint>, ILogPrintRepository
    {
        #region Method
        /// <summary>
        /// Resolves to true only when the procedure sets an accepted return code; any failure is
        /// thrown rather than returned as false.
        /// </summary>
        public async Task<bool> AddRecordAsync(string connectionString, LogPrint item)
        {
            var result = false;

            try
            {
                using (var con = new SqlConnection(connectionString))
                {
                    var cmd = new SqlCommand
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "spAddPrintLogRecord"
                    };

                    // This output parameter is read back after execution, so it must be registered
                    // before the call runs.
                    cmd.Parameters.Add("@returnvalue", SqlDbType.Int).Direction =ParameterDirection.Output;
                    cmd.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = item.DocSessionID;
                    cmd.Parameters.Add("@JobID", SqlDbType.Int).Value = item.JobID; 
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = item.UserName; 
                    cmd.Parameters.Add("@Printed", SqlDbType.NVarChar).Value = item.Printed; 
                    cmd.Parameters.Add("@Failed", SqlDbType.NVarChar).Value = item.Failed; 
                    cmd.Parameters.Add("@PrintCt", SqlDbType.Int).Value = item.PrintCt;
                    cmd.Parameters.Add("@FailCt", SqlDbType.Int).Value = item.FailCt;
                    cmd.Parameters.Add("@JobStart", SqlDbType.DateTime).Value = item.JobStart;
                    cmd.Parameters.Add("@JobEnd", SqlDbType.DateTime).Value = item.JobEnd;
                    
                    cmd.Connection = con;

                    try
                    {
                        con.Open();
                        await cmd.ExecuteNonQueryAsync();
                        var returnValue = cmd.Parameters["@returnvalue"].Value;
                        // A NULL return code leaves result false, so the insert counts as failed.
                        if (!DBNull.Value.Equals(returnValue))
                        {
                            var reValue = (int)returnValue;
                            // Codes at or below 1 count as success, so 0, 1 and negative values
                            // all pass, and 2627 passes too; for example 2 or 5 gives false.
                            if (reValue <= 1 || reValue == 2627)
                            {
                                result = true;
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        // Every inner failure is rethrown with the same message, and the outer
                        // catch wraps it again, so the original error sits two InnerException
                        // levels down.
                        throw new Exception("cannot save changes", ex);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("cannot save changes", ex);
                    }
                    finally
                    {
                        // Runs even when the query throws, so the connection is closed before the
                        // exception leaves this block.
                        con.Close();
                    }

                    cmd = null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("cannot save changes", ex);
            }

            return result;
        }

        public async Task<IList<LogPrint>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogPrint> result = new List<LogPrint>();

            // The daterange string goes to the helper as given; this method does not parse or
            // check it.
            result = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "spGetPrintLogRecordsByDateRange");
            
            return result;
        }
        #endregion
    }
}
