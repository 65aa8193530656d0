/*
 * Writes batches of LogLink records to SQL Server through a stored procedure and reads them back
 * by date range. AddRecordsAsync reuses one command on one open connection. On each pass it sets
 * the per-row parameters, runs the procedure and reads an output status code to decide success.
 * The two query methods only choose a stored procedure name and pass it, with the caller's
 * arguments, to GetByDateRangeSpAsync from the generic base.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TELBEZO.PAL.DOM;


namespace TELBEZO.PAL.DAL
{
    public class LogLinkRepository : GenericDataRepository<LogLink>, ILogLinkRepository
    {
        public LogLinkRepository()
        {
            
        }

        /// <summary>
        /// Returns true when at least one insert reports code 1 before any 547 or 2627 arrives. For
        /// example, rows returning 1, 0, 1 give result 2 and true, while 1 then 2627 sets result to
        /// -1 and returns false even though one row went in.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> AddRecordsAsync(string connectionString, List<LogLink> list)
        {
            int result = 0;
            bool retVal = false;

            // An empty list counts as success without opening a connection, and this check keeps
            // list[0] below from throwing.
            if (list.Count == 0)
            {
                return true;
            }

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(connectionString))
                {
                    SqlCommand cmdInsert = new SqlCommand();
                    cmdInsert.CommandType = CommandType.StoredProcedure;
                    cmdInsert.CommandText = "PAL.usp_LogLinksInsertByDocSessionID";

                    // After each execution this output is read as a status code, not as a row
                    // identity; a DBNull value leaves the count unchanged.
                    SqlParameter pidOUT = cmdInsert.Parameters.Add("@LogLinkID", SqlDbType.Int);
                    pidOUT.Direction = ParameterDirection.Output;
                    // Session, time and user come from the first record only and stay fixed for
                    // every row in the batch.
                    cmdInsert.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                    cmdInsert.Parameters.Add("@LinksDateTime", SqlDbType.DateTime).Value = list[0].LinksDateTime;
                    cmdInsert.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = list[0].UserName;

                    // These per-row parameters are declared once without values and filled inside
                    // the loop before each execution.
                    cmdInsert.Parameters.Add("@LinkPath", SqlDbType.NVarChar);
                    cmdInsert.Parameters.Add("@LinkShortFileName", SqlDbType.NVarChar);
                    cmdInsert.Parameters.Add("@LinkType", SqlDbType.NVarChar);
                    cmdInsert.Parameters.Add("@LinkStatus", SqlDbType.NVarChar);


                    cmdInsert.Connection = sqlConn;

                    try
                    {
                        sqlConn.Open();

                        foreach (LogLink logLink in list)
                        {
                            cmdInsert.Parameters["@LinkPath"].Value = logLink.LinkPath;
                            cmdInsert.Parameters["@LinkShortFileName"].Value = logLink.LinkShortFileName;
                            cmdInsert.Parameters["@LinkType"].Value = logLink.LinkType;
                            cmdInsert.Parameters["@LinkStatus"].Value = logLink.LinkStatus;

                            // Each row runs as its own call with no transaction, so rows inserted
                            // before an exception or the break remain stored.
                            await cmdInsert.ExecuteNonQueryAsync();

                            object pidValueRet = cmdInsert.Parameters["@LogLinkID"].Value;
                            if (!object.Equals(DBNull.Value, pidValueRet))
                            {
                                Int32 pidVal = (Int32)pidValueRet;
                                if (pidVal == 547 || pidVal == 2627)
                                {
                                    // this is a rogue setting of the error, returning a '2627', meant to force an
                                    // immediate failure of the retVal
                                    result = -1;
                                    break;
                                }
                                // Any other non-null code, such as 0, neither counts as a success
                                // nor stops the loop.
                                if (pidVal == 1)
                                {
                                    // count the number of successful insert operation
                                    result += pidVal;
                                }
                            }
                        }

                        if (Common.DebugMode)
                        {
                            Common.WriteToOutputFile("Expected affected rows: " + list.Count.ToString() + " got row count: " + result.ToString());
                        }


                        if (result > 0)
                        {
                            retVal = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from opening or executing are wrapped here and then wrapped again
                        // by the outer handler, so callers see two levels of inner exceptions.
                        throw new Exception("LogLinkRepository.AddRecordsAsync() insert", ex);
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("LogLinkRepository.AddRecordsAsync()", ex);
            }

            return retVal;
        }


#region Query

        public async System.Threading.Tasks.Task<IList<LogLink>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogLink> list = new List<LogLink>();

            // Only the procedure name differs from GetLastByDateRangeAsync; the connection string,
            // company and date range pass through unchanged.
            var task = GetByDateRangeSpAsync(connectionString, companyID, daterange, "PAL.usp_LogLinksSelectByDateRange");


            list = await task;

            return list;
        }

        public async System.Threading.Tasks.Task<IList<LogLink>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogLink> list = new List<LogLink>();

            // Same call as GetByDateRangeAsync but with the procedure that selects the last links
            // in the range.
            var task = GetByDateRangeSpAsync(connectionString, companyID, daterange, "PAL.usp_LogLinksSelectLastByDateRange");

            list = await task;

            return list;
        }

#endregion
    }
}
