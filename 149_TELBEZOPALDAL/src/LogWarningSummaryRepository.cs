/*
 * Writes log warning summary rows through a stored procedure and reads them back by date range.
 * AddRecordsAsync reuses one command over a single open connection, runs the insert once per entry
 * and tallies the per-row status that comes back in the @res output parameter. The two read
 * methods differ only in the stored procedure name they pass to the inherited
 * GetByDateRangeSpAsync.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Data;

namespace TELBEZO.PAL.DAL
{
    public class LogWarningSummaryRepository : GenericDataRepository<LogWarningSummary>, ILogWarningSummaryRepository
    {
        
        /// <summary>
        /// Returns true for an empty list, or when at least one insert reports status 1 and none
        /// reports 547 or 2627; any exception is wrapped and rethrown.
        /// </summary>
        public async Task<bool> AddRecordsAsync(string connectionString, List<LogWarningSummary> list)
        {
            int insertResult = 0;
            bool returnResult = false;

            if (list.Count > 0)
            {
                try
                {
                    SqlConnection connection = new SqlConnection(connectionString);
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "req.LogWarningSummary_Insert";
                    cmd.Parameters.Add("@res", SqlDbType.Int).Direction = ParameterDirection.Output;
                    // Session id and log time are taken from the first entry only, so every row in
                    // the batch is inserted with those two values, whatever the later entries
                    // hold.
                    cmd.Parameters.Add("@DocSessionId", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                    cmd.Parameters.Add("@LogDateTime", SqlDbType.DateTime).Value = list[0].LogDateTime;
                    // Description and element ids are left unset here and filled per entry inside
                    // the loop.
                    cmd.Parameters.Add("@Description", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@ElementIds", SqlDbType.NVarChar);
                    cmd.Connection = connection;

                    try
                    {
                        int spResult = 0;
                        connection.Open();
                        foreach (LogWarningSummary logEntry in list)
                        {
                            cmd.Parameters["@Description"].Value = logEntry.Description;
                            cmd.Parameters["@ElementIds"].Value = logEntry.ElementIds;
                            await cmd.ExecuteNonQueryAsync();

                            // A null output value is skipped and leaves the count unchanged.
                            var result = cmd.Parameters["@res"].Value;
                            if (!DBNull.Value.Equals(result))
                            {
                                spResult = (int) result;
                                // Either status stops the batch and forces a false result; rows
                                // inserted before it are not rolled back here. Example: statuses
                                // 1, 1, 2627 set insertResult to -1 and return false.
                                if (spResult == 547 || spResult == 2627)
                                {
                                    insertResult = -1;
                                    break;
                                }
                                // Any other status is ignored, so a list whose rows all return 0
                                // yields false.
                                if (spResult == 1)
                                {
                                    insertResult += spResult;
                                }
                            }  
                        }
                        //only set the return variable to true is we have completed without any exceptions
                        if (insertResult > 0)
                        {
                            returnResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The outer catch wraps this exception again, so callers receive two
                        // nested layers of inner exceptions.
                        throw new Exception("Exception occured in PALDALException while executing Insert statement", ex);
                    }
                    finally
                    {
                        connection.Close();
                        connection.Dispose();
                    }
                    connection = null;
                    cmd = null;

                    return returnResult;

                }
                catch (Exception ex)
                {
                    throw new Exception("Exception occured in PALDALException", ex);
                }
            }
            else
            {
                returnResult = true;
                return returnResult;
            }

        }

        public async Task<IList<LogWarningSummary>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarningSummary> list = new List<LogWarningSummary>();
            // The list created above is replaced by the helper's result.
            list = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "req.usp_LogWarningSummary_BySessionDate");
            return list;

        }

        public async Task<IList<LogWarningSummary>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogWarningSummary> list = new List<LogWarningSummary>();
            // Same as GetByDateRangeAsync except for the stored procedure it names.
            list = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "req.usp_LogWarningSummary_BySessionDateLast");
            return list;

        }



    }
}
