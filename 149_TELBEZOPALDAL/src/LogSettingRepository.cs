/*
 * Reads and writes per-company logging flag settings in SQL Server. Adding, and one of the two
 * update paths, call stored procedures over a SqlConnection and report success from the
 * procedure's @Success output. The other update path runs an UPDATE through a database context,
 * keyed on the companyId argument. GetAsync looks up a company's settings and, when none exist,
 * builds a default record and passes it to Add, so callers always get an object back. Failures are
 * rethrown wrapped in a plain Exception, with the original kept as the inner exception.
 */
using System;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using System.Data;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Globalization;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Repository for the LogSetting object (work with data for LogSetting)
    /// </summary>
    public class LogSettingRepository : GenericDataRepository<LogSetting>, ILogSettingRepository
    {
        /// <summary>
        /// Add record, return true/false based on success of operation
        /// </summary>
        /// <returns>True/False based on success of operation</returns>
        public async Task<bool> AddRecordAsync(string connectionString, LogSetting item)
        {
            //declare
            SqlConnection insertConnection;
            SqlCommand insertCommand;
            // Stays false unless the output check after execution succeeds.
            bool success = false;

            try
            {
                //connect
                insertConnection = new SqlConnection(connectionString);
                insertCommand = new SqlCommand();

                //sql
                insertCommand.CommandType = CommandType.StoredProcedure;
                insertCommand.CommandText = "spLogSetting_Add";

                //parameters
                //input
                insertCommand.Parameters.Add("@Success", SqlDbType.Int).Direction = ParameterDirection.Output;

                // The @Success output declared above is how the procedure reports its outcome. The
                // inputs here map one-to-one onto LogSetting properties, and each flag is sent as
                // a SQL bit.
                insertCommand.Parameters.Add("@CompanyID", SqlDbType.Int).Value = item.CompanyID;
                insertCommand.Parameters.Add("@LogWarningsForPre2018", SqlDbType.Bit).Value = item.LogWarningsForPre2018;
                insertCommand.Parameters.Add("@LogDetailedWarnings", SqlDbType.Bit).Value = item.LogDetailedWarnings;
                insertCommand.Parameters.Add("@LogSummarizedWarnings", SqlDbType.Bit).Value = item.LogSummarizedWarnings;
                insertCommand.Parameters.Add("@LogDetailedElementChanges", SqlDbType.Bit).Value = item.LogDetailedElementChanges;
                insertCommand.Parameters.Add("@LogAddIns", SqlDbType.Bit).Value = item.LogAddIns;
                insertCommand.Parameters.Add("@LogPrinting", SqlDbType.Bit).Value = item.LogPrinting;
                insertCommand.Parameters.Add("@LogViewChange", SqlDbType.Bit).Value = item.LogViewChange;
                insertCommand.Parameters.Add("@LogAuditFlag", SqlDbType.Bit).Value = item.LogAuditFlag;
                insertCommand.Parameters.Add("@LogNonWorkshared", SqlDbType.Bit).Value = item.LogNonWorkshared;
                insertCommand.Parameters.Add("@InferProject", SqlDbType.Bit).Value = item.InferProject;

                insertCommand.Connection = insertConnection;

                // The inner try sorts out failures during execution. Whatever it throws is caught
                // again by the outer catch, so a SqlException reaches the caller wrapped two
                // levels deep.
                try
                {
                    // Open is synchronous; only the command execution is awaited.
                    insertConnection.Open();
                    await insertCommand.ExecuteNonQueryAsync();

                    var rowsAffectedParam = insertCommand.Parameters["@Success"].Value;
                    // Success needs a non-null output equal to exactly 1. DBNull, 0 or any other
                    // number makes the method return false without throwing.
                    if (!DBNull.Value.Equals(rowsAffectedParam) && (int)rowsAffectedParam == 1)
                    {
                        success = true;
                    }
                }
                catch (SqlException sqle)
                {
                    throw new Exception("Error executing stored procedure.", sqle);
                }
                catch (Exception ex)
                {
                    // Non-SQL failures, such as one raised while reading the output value, get
                    // this message before the outer catch wraps them again.
                    throw new Exception("Error Adding a Log Setting.", ex);
                }
                finally
                {
                    // Runs on success and on every failure path, so the connection is released
                    // before any exception propagates.
                    insertConnection.Close();
                    insertConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Also catches failures thrown before the inner try, such as a malformed
                // connection string rejected by the SqlConnection constructor.
                throw new Exception("Error executing stored procedure.", ex);
            }

            return success;
        }

        /// <summary>
        /// Update record, return true/false based on success of operation
        /// </summary>
        /// <returns>True/False based on success of operation</returns>
        public async Task<bool> UpdateRecordAsync2(string connectionString, LogSetting item, int companyId)
        {
            //declare
            SqlConnection updateConnection;
            SqlCommand updateCommand;
            bool success = false;

            try
            {
                //connect
                updateConnection = new SqlConnection(connectionString);
                updateCommand = new SqlCommand();

                //sql
                updateCommand.CommandType = CommandType.StoredProcedure;
                // Follows the same steps as AddRecordAsync: declare the @Success output, add the
                // flag inputs, open, execute, then check for 1.
                updateCommand.CommandText = "spLogSetting_UpdateByCompanyId";

                //parameters
                //input
                updateCommand.Parameters.Add("@Success", SqlDbType.Int).Direction = ParameterDirection.Output;

                updateCommand.Parameters.Add("@CompanyID", SqlDbType.Int).Value = item.CompanyID;
                updateCommand.Parameters.Add("@LogWarningsForPre2018", SqlDbType.Bit).Value = item.LogWarningsForPre2018;
                updateCommand.Parameters.Add("@LogDetailedWarnings", SqlDbType.Bit).Value = item.LogDetailedWarnings;
                updateCommand.Parameters.Add("@LogSummarizedWarnings", SqlDbType.Bit).Value = item.LogSummarizedWarnings;
                updateCommand.Parameters.Add("@LogAddIns", SqlDbType.Bit).Value = item.LogAddIns;
                updateCommand.Parameters.Add("@LogPrinting", SqlDbType.Bit).Value = item.LogPrinting;
                updateCommand.Parameters.Add("@LogViewChange", SqlDbType.Bit).Value = item.LogViewChange;
                updateCommand.Parameters.Add("@LogAuditFlag", SqlDbType.Bit).Value = item.LogAuditFlag;
                updateCommand.Parameters.Add("@LogNonWorkshared", SqlDbType.Bit).Value = item.LogNonWorkshared;
                updateCommand.Parameters.Add("@InferProject", SqlDbType.Bit).Value = item.InferProject;

                updateCommand.Connection = updateConnection;

                try
                {
                    updateConnection.Open();
                    await updateCommand.ExecuteNonQueryAsync();

                    var rowsAffectedParam = updateCommand.Parameters["@Success"].Value;
                    // The same rule applies: only an output of exactly 1 counts as success.
                    if (!DBNull.Value.Equals(rowsAffectedParam) && (int)rowsAffectedParam == 1)
                    {
                        success = true;
                    }
                }
                catch (SqlException sqle)
                {
                    throw new Exception("Error executing stored procedure.", sqle);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error Updating a Log Setting.", ex);
                }
                finally
                {
                    // Cleanup runs whether or not execution threw.
                    updateConnection.Close();
                    updateConnection.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error executing stored procedure.", ex);
            }

            return success;
        }

        /// <summary>
        /// Update record, return true/false based on success of operation
        /// </summary>
        /// <returns>True/False based on success of operation</returns>
        public async Task<bool> UpdateRecordAsync(string connectionString, LogSetting log, int companyId)
        {
            //declare
            bool success = false;
            string sql = string.Empty;

            //convert
            string updatedDateString = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-ddTHH:mm:ss.fff}", log.UpdatedDate);

            // Unlike the stored-procedure update, this writes to the LogSetting table directly and
            // also sets UpdatedDate and UpdatedByUserID.
            try
            {
                // The context is disposed at the end of the using block, including when the
                // command throws.
                using (var context = new MyDbContext(connectionString))
                {
                    // Placeholders {0} to {12} are matched by position to the arguments passed
                    // after the SQL text. Reordering a SET column means reordering that argument
                    // list too. The row is chosen by the companyId argument, not by log.CompanyID.
                    sql += "UPDATE LogSetting " +
                            "SET " +
                                "LogWarningsForPre2018 = {0}, " +
                                "LogDetailedWarnings = {1}, " +
                                "LogDetailedElementChanges = {2}, " +
                                "LogAddIns = {3}, " +
                                "LogPrinting = {4}, " +
                                "LogViewChange = {5}, " +
                                "LogAuditFlag = {6}, " +
                                "UpdatedDate = {7}, " +
                                "UpdatedByUserID = {8}, " +
                                "LogSummarizedWarnings = {9}, " +
                                "LogNonWorkshared = {10}, " +
                                "InferProject = {11} " +
                            "WHERE CompanyID = {12}";

                    // Flags go through GetBit, so each arrives as 0 or 1. The date goes as the
                    // invariant-culture text built above (year, month, day, a literal T, 24-hour
                    // time with milliseconds). The user and company IDs go as strings.
                    await context.Database.ExecuteSqlCommandAsync(sql,
                                GetBit(log.LogWarningsForPre2018.ToString()),
                                GetBit(log.LogDetailedWarnings.ToString()),
                                GetBit(log.LogDetailedElementChanges.ToString()),
                                GetBit(log.LogAddIns.ToString()),
                                GetBit(log.LogPrinting.ToString()),
                                GetBit(log.LogViewChange.ToString()),
                                GetBit(log.LogAuditFlag.ToString()),
                                updatedDateString,
                                log.UpdatedByUserID.ToString(),
                                GetBit(log.LogSummarizedWarnings.ToString()),
                                GetBit(log.LogNonWorkshared.ToString()),
                                GetBit(log.InferProject.ToString()),
                                companyId.ToString()
                         );
                    // The rows-affected count is discarded. True means only that the statement ran
                    // without throwing, including when no row matched the company.
                    success = true;
                }
            }
            catch (Exception ex)
            {
                // The message comes from HandleException, which is given both message texts, the
                // method name and the exception. The original stays attached as the inner
                // exception.
                throw new Exception(HandleException("Error executing stored procedure.", "Error Updating a Log Setting.", "UpdateRecordAsync", ex), ex);
            }

            return success;
        }

        /// <summary>
        /// Get record by CompanyID
        /// </summary>
        public async Task<LogSetting> GetAsync(string connectionString, int companyID)
        {
            //declare
            LogSetting log = new LogSetting();

            // Any failure in the lookup or the add is wrapped in a new Exception that carries the
            // original as its inner exception.
            try
            {
                //get log settings for company, or create new one if it doesn't exist
                var existing = await GetSingleAsync(
                                            connectionString,
                                            c => c.CompanyID == companyID
                                            );
                // A found record replaces the blank instance created at the start. Otherwise that
                // blank instance becomes the new default record.
                if (existing != null)
                {
                    log = existing;
                }
                else
                {
                    // The default record gets a fresh key, the requested company, the current UTC
                    // time and user ID 0. All other properties keep LogSetting's default values.
                    log.ID = Guid.NewGuid();
                    log.CompanyID = companyID;
                    log.AddedDate = DateTime.UtcNow;
                    log.AddedByUserID = 0;

                    // The same instance passed to Add is what the method returns.
                    Add(connectionString, log);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error retreiving Log Setting by User ID.", ex);
            }

            return log;
        }

        /// <summary>
        /// Get bit (0/1) rather than bool (true/false) for passing to SQL
        /// </summary>
        private int GetBit(string val)
        {
            // Takes the string form of a value. Null, empty or whitespace input yields 0.
            if (string.IsNullOrWhiteSpace(val))
                return 0;

            // The comparison ignores case and surrounding spaces, so "True" or " TRUE " gives 1.
            if (val.Trim().ToLower() == "true")
                return 1;

            // Anything else, such as "False" or "1", falls through to 0.
            return 0;
        }
    }
}
