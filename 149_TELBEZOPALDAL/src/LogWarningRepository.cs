/*
 * Writes LogWarning rows through a stored procedure and reads them back by date range.
 * AddRecordsAsync opens one connection and runs the same prepared command once per record,
 * changing only the per-record parameters between calls, then reads an output count after each
 * call. Its boolean result comes from those output counts and not from the number of rows sent.
 * Both read methods pass the company, the range string and a stored procedure name to the
 * inherited GetByDateRangeSpAsync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using System.Data.Entity;

namespace TELBEZO.PAL.DAL
{
  public class LogWarningRepository : GenericDataRepository<LogWarning>, ILogWarningRepository
    {
        public async Task<bool> AddRecordsAsync(string connectionString, List<LogWarning> list)
        {
            if (list.Count == 0)
                return true;  // always return true since nothing to insert

            int resultCount = 0;
            bool inSyncOperation = false;
            SqlConnection myConnection = null;

            try
            {
                myConnection = new SqlConnection(connectionString);

                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "AddLogWarningRecord";
                myCommand.Parameters.Add("@RecordCount", SqlDbType.Int).Direction = ParameterDirection.Output;
                // DocSessionID and WarningDateTime are set once from the first record, so every
                // record in the batch is stored with the first record's session and time.
                myCommand.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = list[0].DocSessionID;
                myCommand.Parameters.Add("@WarningDateTime", SqlDbType.DateTime).Value = list[0].WarningDateTime;
                myCommand.Parameters.Add("@Severity", SqlDbType.NVarChar);
                myCommand.Parameters.Add("@WarningId", SqlDbType.UniqueIdentifier);
                myCommand.Parameters.Add("@Description", SqlDbType.NVarChar);
                myCommand.Parameters.Add("@ElementId", SqlDbType.Int);
                myCommand.Parameters.Add("@ElementName", SqlDbType.NVarChar);
                myCommand.Parameters.Add("@LevelName", SqlDbType.NVarChar);
                myCommand.Parameters.Add("@Workset", SqlDbType.NVarChar);
                myCommand.Connection = myConnection;
                try
                {
                    int errcount = 0;
                    myConnection.Open();
                    var enumerator = list.GetEnumerator();
                    // Example: output counts 1, 0, 1 give errcount 2 and a result of true. Counts
                    // 1 then 547 set errcount to -1, skip the remaining records, and give false.
                    while (enumerator.MoveNext())
                    {
                        LogWarning record = enumerator.Current;
                        myCommand.Parameters["@Severity"].Value = record.Severity;
                        myCommand.Parameters["@WarningId"].Value = record.WarningId;
                        myCommand.Parameters["@Description"].Value = record.Description;
                        myCommand.Parameters["@ElementId"].Value = record.ElementId;
                        myCommand.Parameters["@ElementName"].Value = record.ElementName;
                        myCommand.Parameters["@LevelName"].Value = record.LevelName;
                        myCommand.Parameters["@Workset"].Value = record.Workset;
                        await myCommand.ExecuteNonQueryAsync();
                        // The procedure fills @RecordCount on each call. A DBNull there leaves
                        // both resultCount and errcount unchanged for that record.
                        object returnValue = myCommand.Parameters["@RecordCount"].Value;

                        if (!DBNull.Value.Equals(returnValue))
                        {
                            resultCount = (int)returnValue;

                            // Either of these two values sets errcount to -1 and stops the loop.
                            // Records already executed are not undone.
                            if ((resultCount == 547) || (resultCount == 2627))
                            {
                                errcount = -1;  // pseudo abort 
                                break;
                            }

                            if (resultCount == 1)
                            {
                                errcount += resultCount;
                            }

                        }

                    }

                    if (Common.DebugMode)
                    {
                        Common.WriteToOutputFile("AddLogWarningRecord Processed (" + list.Count.ToString() + ") Error Count: " + errcount.ToString());
                    }

                    // True only when at least one call returned 1 and no call returned 547 or
                    // 2627. Runs where every count was 0 or DBNull also give false.
                    if (errcount > 0)
                    {
                        inSyncOperation = true;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("TELBEZO PAL - Error adding LogWarning record (exc1)", ex);
                }
                finally
                {
                    myConnection.Close();
                    myConnection.Dispose();
                }

                myConnection = null;
                myCommand = null;

            }
            catch (Exception ex)
            {
                throw new Exception("TELBEZO PAL - Error adding LogWarning record (unknown)", ex);
            }


            return inSyncOperation;
                  
        }

        /// <summary>
        /// Uses the "[GetLogWarningRecordByDateRange]" procedure. The format of daterange is left
        /// to that procedure.
        /// </summary>
        public async Task<IList<LogWarning>> GetByDateRangeAsync(string connectionString, Int32 companyID, String daterange)
        {
            List<LogWarning> itemList = new List<LogWarning>();
            IList<LogWarning> retVal = await GetByDateRangeSpAsync(connectionString, companyID,daterange, "[GetLogWarningRecordByDateRange]");

            return retVal;
        }

        /// <summary>
        /// Identical to GetByDateRangeAsync except that it calls
        /// "[GetLastLogWarningRecordByDateRange]".
        /// </summary>
        public async Task<IList<LogWarning>> GetLastByDateRangeAsync(string connectionString, Int32 companyID, String daterange)
        {
            List<LogWarning> itemList = new List<LogWarning>();
            IList<LogWarning> retVal = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "[GetLastLogWarningRecordByDateRange]");

            return retVal;
        }
    }
}
