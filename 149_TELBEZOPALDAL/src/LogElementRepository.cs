/*
 * Writes a batch of log elements through one stored procedure, called once per element over a
 * single open connection, and reads log elements back by session or date range through the base
 * repository. In the batch write, the output @RetVal of each call decides the outcome: a 1 counts
 * as a successful insert, and a 547 or 2627 ends the batch as a failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;


namespace TELBEZO.PAL.DAL
{
    public class LogElementRepository : GenericDataRepository<LogElement>, ILogElementRepository
    {
        /// <summary>
        /// Returns true at once for an empty list without opening a connection. Otherwise it
        /// returns true only when at least one call returned 1 and no call returned 547 or 2627.
        /// </summary>
        public async Task<bool> AddRecordsAsync(string connectionString, List<LogElement> list)
        {
            int results = 0;
            bool successful = false;

            if (list.Count == 0)
                return true;

            try
            {
                using (SqlConnection cn = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "spLogElementInsertOptional"
                    };

                    cmd.Parameters.Add("@RetVal", SqlDbType.Int).Direction = ParameterDirection.Output;
                    // Session id and log time come from the first item only, so every row in the
                    // batch is written with that item's session and time.
                    cmd.Parameters.Add("@docsessionid", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                    cmd.Parameters.Add("@logdatetime", SqlDbType.DateTime).Value = list[0].LogDateTime;
                    // These two parameters get no value here; the loop sets them for each item and
                    // reuses the same command.
                    cmd.Parameters.Add("@elementid", SqlDbType.Int);
                    cmd.Parameters.Add("@actiontype", SqlDbType.NVarChar);

                    cmd.Connection = cn;

                    try
                    {
                        cn.Open();

                        foreach(LogElement item in list)
                        {
                            cmd.Parameters["@elementid"].Value = item.ElementId;
                            cmd.Parameters["@actiontype"].Value = item.ActionType;

                            // Calls run one at a time, each awaited before the next item's values
                            // are set.
                            await cmd.ExecuteNonQueryAsync().ConfigureAwait(false);

                            object returnValue = cmd.Parameters["@RetVal"].Value;
                            // A DBNull return value is neither counted nor treated as an error.
                            if (!System.DBNull.Value.Equals(returnValue))
                            {
                                int retVal = (int)returnValue;
                                // Stop on a foreign key violation (547) or a unique key violation (2627)
                                if (retVal == 547 || retVal == 2627)
                                {
                                    // Example: return values 1, 1, then 547 give results -1, so
                                    // the method returns false even though two rows were already
                                    // inserted.
                                    results = -1;
                                    break;
                                }
                                // Any other return value is ignored and does not stop the loop.
                                if (retVal == 1)   // Good Stored Procedure call
                                    results += retVal;
                            }
                        }

                        if (Common.DebugMode)
                            Common.WriteToOutputFile(string.Concat("AddRecordsAsync() : records = ", list.Count.ToString(), " inserted = ", results.ToString()));

                        if (results > 0)
                            successful = true;
                    }
                    catch (Exception dex)
                    {
                        // The outer catch wraps this again, so callers see the AddRecordsAsync
                        // exception around this one around the original error.
                        throw new Exception("LogElementInsertOptionalAsync() :  ", dex);
                    }
                    finally
                    {
                        cn.Close();
                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("AddRecordsAsync() :  ", exc);
            }

            return successful;
        }



        public async Task<IList<LogElement>> GetByDocSessionIDAsync(string connectionString, int companyID, Guid id)
        {
            try
            {
                IList<LogElement> logelms = new List<LogElement>();
                // The predicate filters on both the company of the related LogDocument and the
                // session id; the empty list created above is replaced by this result.
                logelms =
                           await
                               GetListAsync(connectionString, le => le.LogDocument.CompanyID == companyID && le.DocSessionID == id);

                return logelms;
            }
            catch (Exception exc)
            {
                throw new Exception("GetByDocSessionIDAsync() :  ", exc); 
            }
        }

        public async Task<IList<LogElement>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogElement> logelements = new List<LogElement>();

            logelements = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "spSelectLogElementByDateRange");  
            // The ASPNET_StaffUser does not have Execute permission from sp_executesql 
            //  so SQL cannot be built inline - must use this patter "spSelectLogElementByDateRange"

            return logelements;
        }
    }
}
