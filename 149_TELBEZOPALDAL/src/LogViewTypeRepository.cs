/*
 * Saves a batch of LogViewType rows through the sp_LogViewType_insert stored procedure, and reads
 * them back by company and date range through the inherited GetByDateRangeSpAsync helper. Each
 * insert runs as one call per row on a single open connection, and the result depends on the
 * return code of each call.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogViewTypeRepository : GenericDataRepository<LogViewType>, ILogViewTypeRepository
    {
        public async Task<bool> AddRecordsAsync(string connectionString, List<LogViewType> list)
        {
            int rc = 0;

            bool flag = false;

            // An empty list returns true without opening a connection; this guard also keeps the
            // list[0] reads below from failing.
            if (list.Count == 0)
                return true;

            try
            {
                using (var dbConn = new SqlConnection(connectionString))
                {
                    var cmd = new SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "sp_LogViewType_insert";

                    // @ReturnValue is read back after each call. Session ID and view time are set
                    // once from the first item and reused for every row.
                    cmd.Parameters.Add("@ReturnValue", SqlDbType.Int).Direction = ParameterDirection.Output;
                    cmd.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                    cmd.Parameters.Add("@ViewTypeName", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@ViewCt", SqlDbType.Int);
                    cmd.Parameters.Add("@ViewDateTime", SqlDbType.DateTime).Value = list[0].ViewDateTime;
         
                    cmd.Connection = dbConn;

                    try
                    {
                        int id = 0;

                        dbConn.Open();

                        // One command object serves the whole batch; only the name and count are
                        // changed per row.
                        foreach (var item in list)
                        {
                            cmd.Parameters["@ViewTypeName"].Value = item.ViewTypeName;
                            cmd.Parameters["@ViewCt"].Value = item.ViewCt;

                            await cmd.ExecuteNonQueryAsync();

                            var retVal = cmd.Parameters["@ReturnValue"].Value;
                            // A DBNull return, or any code other than 1, 547 or 2627, neither
                            // counts nor stops the loop.
                            if (!DBNull.Value.Equals(retVal))
                            {
                                id = (int)retVal;
                                // Example: rows returning 1, 1, 547 set rc to -1 and stop, so the
                                // method returns false even though two calls reported success.
                                if (id == 547 || id == 2627)
                                {  // fail on constraint violation or duplicate key
                                    rc = -1;
                                    break;
                                }
                                if (id == 1)    // success
                                    rc += id;
                            }
                        }

                        if (Common.DebugMode)
                            Common.WriteToOutputFile($"LogViewTypeRepository: in:{list.Count}, out:{rc}");

                        // Example: rows returning 1, 0, 1 give rc 2, so the method returns true. A
                        // batch where no row returns 1 gives false.
                        if (rc > 0)
                            flag = true;
                    }
                    catch (Exception ex)
                    {
                        // The outer catch wraps this exception again, so callers see two layers of
                        // wrapping around the original error.
                        throw new Exception("LogViewTypeRepository.AddRecordsAsync: inner Error!", ex);
                    }
                    finally
                    {
                        dbConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("LogViewTypeRepository.AddRecordsAsync: outer Error!", ex);
            }

            return flag;

        }

        /// <summary>
        /// Delegates to GetByDateRangeSpAsync and passes its own method name as the last argument.
        /// </summary>
        public async Task<IList<LogViewType>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogViewType> list = new List<LogViewType>();
            list = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "GetByDateRangeAsync");
            return list;
        }

        /// <summary>
        /// Calls the same helper as GetByDateRangeAsync; only the name string passed as the last
        /// argument differs.
        /// </summary>
        public async Task<IList<LogViewType>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogViewType> list = new List<LogViewType>();
            // Passes its own name, so GetByDateRangeSpAsync runs the latest-entries query.
            list = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "GetLastByDateRangeAsync");
            return list;
        }

    }
}
