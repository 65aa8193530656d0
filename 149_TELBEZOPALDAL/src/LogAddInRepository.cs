using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using System.Data.Entity;

using TELBEZO.PAL.DOM;
using System.Data.SqlClient;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Repository for add-in log records, written one stored procedure call per record.
    /// </summary>
    public class LogAddInRepository : GenericDataRepository<LogAddIn>, ILogAddInRepository
    {
        /// <summary>
        /// Adds a series of audit records into the database. The actual
        /// insertion is done via an SP, per record, with each record
        /// passed into this request as an item in the list parameter.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public async Task<bool> AddRecordsAsync(string connectionString, List<LogAddIn> list)
        {
            // Default is false
            bool ret = false;

            // If there's no list, no records get add
            if (list.Count == 0)
            { 
                // An empty list counts as success with nothing inserted.
                ret = true;
                return ret;
            }

            // Track the number added
            int Added = 0;

            try
            {
                SqlConnection conn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PAL_AddLogAddIn";

                cmd.Parameters.Add("@count", SqlDbType.Int).Direction = ParameterDirection.Output;
                // Session ID and log time are taken from the first item only and reused for every
                // record, so all items in one call must share them.
                cmd.Parameters.Add("@sessionID", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                cmd.Parameters.Add("@addInName", SqlDbType.NVarChar);
                cmd.Parameters.Add("@logDateTime", SqlDbType.DateTime).Value = list[0].LogDateTime;

                cmd.Connection = conn;

                try
                {
                    int iReturn = 0;
                    conn.Open();

                    foreach (LogAddIn info in list)
                    {
                        // Only the name changes per record; the same command and open connection
                        // are reused across the loop.
                        cmd.Parameters["@addInName"].Value = info.Name;

                        await cmd.ExecuteNonQueryAsync();

                        var oReturn = cmd.Parameters["@count"].Value;
                        if (!System.DBNull.Value.Equals(oReturn))
                        {
                            iReturn = (int)oReturn;

                            // The procedure reports 547 or 2627 through @count; either one stops
                            // the loop and forces Added to -1, so the method returns false even if
                            // earlier records were inserted.
                            if (iReturn == 547 || iReturn == 2627) // Constraint or duplicate key
                            {
                                // No more records will be inserted and the loop is halted. The
                                // client will have to call back to insert whatever remains if
                                // the return value is false, a sign the operation was aborted.
                                Added = -1;

                                break;
                            }

                            // Only a count of 1 is treated as one inserted row; any other value
                            // leaves the total unchanged.
                            if (iReturn == 1)
                            {
                                Added++;
                            }
                        }

                    }

                    if (Common.DebugMode)
                    {
                        Common.WriteToOutputFile(@"Log Add-Ins Added = " + list.Count.ToString() + @", Total Inserted = " + Added.ToString());
                    }

                    // All good, passess back true
                    if (Added > 0)
                    {
                        // True needs at least one insert: with 3 records each returning 1, Added
                        // is 3; if every call returns 0, the result is false.
                        ret = true;
                    }

                }
                catch (Exception innerEx)
                {
                    // Covers open and execute errors; the outer catch wraps it again, so callers
                    // see two nested wrappers.
                    throw new Exception("Error encountered adding add-in log records.", innerEx);
                }
                finally
                {
                    // Runs on both paths so the connection is always released.
                    conn.Close();
                    conn.Dispose();
                }

                conn = null;
                cmd = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Error encountered preparing add-in log records.", ex);
            }

            return ret;
        }

        /// <summary>
        /// Obtains all records within a company and within the specified range. The date range is 
        /// a long file version and DB filtering is done on a date-only basis, which means that some 
        /// records fall outside the range and must be removed via code in the client.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogAddIn>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogAddIn> query = new List<LogAddIn>();

            // Shares the range logic with GetLastByDateRangeAsync; only the procedure name
            // differs.
            query = await GetByDateRangeSpAsync(connectionString, companyID, daterange, @"PAL_GetLogAddInsByDateRange");

            return query;
        }

        /// <summary>
        /// Obtains the most recent records within a company and within the specified range. The date range is 
        /// a long file version and DB filtering is done on a date-only basis, which means that some 
        /// records fall outside the range and must be removed via code in the client.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogAddIn>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogAddIn> query = new List<LogAddIn>();

            // Same filtering as GetByDateRangeAsync, but reads through the most-recent procedure;
            // the client must still trim records outside the exact range.
            query = await GetByDateRangeSpAsync(connectionString, companyID, daterange, @"PAL_GetMostRecentLogAddInsByDateRange");

            return query;
        }

    }
}
