/*
 * Writes and reads LogEvent rows through SQL Server stored procedures whose names come from
 * resource strings. AddRecordAsync maps each LogEvent field to a procedure parameter, runs the
 * insert and reads an output code to decide whether the upload counts as successful. Any failure
 * is rethrown as an Exception carrying the ELOGUPLOAD message around the original. The query
 * methods pass a company ID, a date range string and, for two of them, an event name to overloads
 * that take the procedure name as their last argument.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Data.Entity;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Repository for LogEvent records. It inherits from GenericDataRepository&lt;LogEvent&gt;,
    /// which supplies the procedure-taking query overloads called below.
    /// </summary>
    public class LogEventRepository : GenericDataRepository<LogEvent>, ILogEventRepository
    {
        /// <summary>
        /// Adds the record to the Database on Ntwrk, returns True if successful, false if not.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public async Task<bool> AddRecordAsync(string connectionString, LogEvent item)
        {
            // Starts false, so every path that does not reach the success test below returns
            // false.
            bool uploadSucceeded=false;
            int uploadResult;
            try
            {
                SqlConnection connection = new SqlConnection(connectionString);
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = Resources.CommonResources.spAddLogEvent;

                // Output parameter read back after execution; its value alone decides the returned
                // flag.
                command.Parameters.Add("@errDesc", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = item.DocSessionID;
                command.Parameters.Add("@EventId", SqlDbType.Int).Value = item.EventId;
                command.Parameters.Add("@EventType", SqlDbType.NVarChar).Value = item.EventType;
                command.Parameters.Add("@EventName", SqlDbType.NVarChar).Value = item.EventName;
                command.Parameters.Add("@ViewName", SqlDbType.NVarChar).Value = item.ViewName;
                command.Parameters.Add("@OpenViewCt", SqlDbType.Int).Value = item.OpenViewCt;
                command.Parameters.Add("@EventDateTime", SqlDbType.DateTime).Value = item.EventDateTime;
                command.Parameters.Add("@EventDuration", SqlDbType.Float).Value = item.EventDuration;
                // Nullable counts and names are boxed and replaced with DBNull.Value when null, so
                // they reach the procedure as SQL NULL. A null Value would make ADO.NET omit the
                // parameter instead.
                command.Parameters.Add("@ActionCt", SqlDbType.Int).Value = (object)item.ActionCt ?? DBNull.Value;
                command.Parameters.Add("@ActiveWorksetName", SqlDbType.NVarChar).Value = (object)item.ActiveWorksetName??DBNull.Value;
                command.Parameters.Add("@FamilyWorksetOpenCt", SqlDbType.Int).Value = (object)item.FamilyWorksetOpenCt ?? DBNull.Value;
                command.Parameters.Add("@FamilyWorksetEditCt", SqlDbType.Int).Value = (object)item.FamilyWorksetEditCt ?? DBNull.Value;
                command.Parameters.Add("@StandardWorksetOpenCt", SqlDbType.Int).Value = (object)item.StandardWorksetOpenCt ?? DBNull.Value;
                command.Parameters.Add("@StandardWorksetEditCt", SqlDbType.Int).Value = (object)item.StandardWorksetEditCt ?? DBNull.Value;
                command.Parameters.Add("@UserWorksetOpenCt", SqlDbType.Int).Value = (object)item.UserWorksetOpenCt ?? DBNull.Value;
                command.Parameters.Add("@UserWorksetEditCt", SqlDbType.Int).Value = (object)item.UserWorksetEditCt ?? DBNull.Value;
                command.Parameters.Add("@ViewWorksetOpenCt", SqlDbType.Int).Value = (object)item.ViewWorksetOpenCt ?? DBNull.Value;
                command.Parameters.Add("@ViewWorksetEditCt", SqlDbType.Int).Value = (object)item.ViewWorksetEditCt ?? DBNull.Value;
                command.Connection = connection;

                try
                {
                    connection.Open();

                    // The output parameter is populated only once this call completes, so the read
                    // below must follow it.
                    await command.ExecuteNonQueryAsync();

                    //Get returned value for Insert method to ascertain treatment for file
                    object returnObject = command.Parameters["@errDesc"].Value;
                    // A NULL output code skips the test, and the method returns false.
                    if (!DBNull.Value.Equals(returnObject))
                    {
                        uploadResult = (int)returnObject;
                        if (Common.DebugMode) Common.WriteToOutputFile(Resources.UploaderResources.SqlLoggingActiveErrCodeResult + uploadResult.ToString());
                        // Codes of 1 or less, and 2627, count as success. For example, 0 or 2627
                        // returns true, while 5 returns false.
                        if (uploadResult <= 1 || uploadResult == 2627) uploadSucceeded = true;
                    }
                }
                catch (SqlException ex)
                {
                    // SQL and other errors raised while opening or executing are wrapped here. The
                    // outer catch then wraps them again, so callers see ELOGUPLOAD around
                    // ELOGUPLOAD around the original. Errors while building the command are
                    // wrapped only once.
                    throw new Exception(Resources.RevitCAPEResources.ELOGUPLOAD, ex);
                }
                catch (Exception ex)
                {
                    throw new Exception(Resources.RevitCAPEResources.ELOGUPLOAD, ex);
                }
                finally
                {
                    // Runs on success and on failure, so the connection is released even when an
                    // exception is rethrown.
                    connection.Close();
                    connection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.RevitCAPEResources.ELOGUPLOAD, ex);
            }
            return uploadSucceeded;
        }
        /// <summary>
        /// Asynchronously returns log information for CompanyID that fall within the daterange argument.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="daterange"></param>
        /// <returns></returns>
        public async Task<IList<LogEvent>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogEvent> logEvents=new List<LogEvent>();
            // Delegates to the inherited date range query with the first date range procedure. The
            // list it returns becomes the result.
            logEvents = await GetByDateRangeSpAsync(connectionString, companyID, daterange, Resources.CommonResources.spGetLogEventsByDateRange1);
            return logEvents;
        }
        /// <summary>
        /// Filters by event name as well as company and date range by passing the event name
        /// procedure to the five-argument overload.
        /// </summary>
        public async Task<IList<LogEvent>> GetByDateRangeAndEventAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEvent> logEvents = new List<LogEvent>();
            logEvents = await GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname, Resources.CommonResources.spGetLogEventsByDateRangeAndEventName1);
            return logEvents;
        }
        /// <summary>
        /// Passes the same arguments and procedure name as GetByDateRangeAndEventAsync, so it
        /// returns what that method returns for the same input.
        /// </summary>
        public async Task<IList<LogEvent>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange, string eventname)
        {
            IList<LogEvent> logEvents = new List<LogEvent>();
            logEvents = await GetByDateRangeAndEventAsync(connectionString, companyID, daterange, eventname, Resources.CommonResources.spGetLogEventsByDateRangeAndEventName1);
            return logEvents;
        }
    }
}
