/*
 * Writes and reads LogSummary rows in SQL Server through stored procedures. AddRecordAsync maps
 * each field of a LogSummary onto a parameter of an insert procedure, runs it on a connection it
 * opens and closes itself, and turns the procedure's status value into a true or false result.
 * GetByDateRangeAsync passes its arguments and a fixed procedure name to the inherited
 * GetByDateRangeSpAsync helper and returns its list unchanged. Each call takes its own connection
 * string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using System.Data.SqlClient;
using System.Data;
using TELBEZO.Util.DebugTools;
 
namespace TELBEZO.PAL.DAL
{
        public class LogSummaryRepository : GenericDataRepository<LogSummary>, ILogSummaryRepository
        {

        /// <summary>
        /// Returns true only when the procedure reports a status the code accepts. A null status or
        /// any other value leaves the result false. Failures are thrown as wrapped System.Exception
        /// instances, not returned as false.
        /// </summary>
        public async Task<bool> AddRecordAsync(string connectionString, LogSummary item)
        {
            bool Added = false;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "cps_LogSummaryInsert";

                // The status comes back through this output parameter. It is read by this exact
                // name after execution, so the name must not change.
                cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value
                    = item.DocSessionID;
                cmd.Parameters.Add("@EventId", SqlDbType.Int).Value
                    = item.EventId;
                cmd.Parameters.Add("@GroupCt", SqlDbType.Int).Value
                    = item.GroupCt;
                cmd.Parameters.Add("@InPlaceCt", SqlDbType.Int).Value
                    = item.InPlaceCt;
                cmd.Parameters.Add("@UnPlacedRoomCt", SqlDbType.Int).Value
                    = item.UnPlacedRoomCt;
                cmd.Parameters.Add("@UnenclosedRoomCt", SqlDbType.Int).Value
                    = item.UnenclosedRoomCt;
                cmd.Parameters.Add("@PlacedRoomCt", SqlDbType.Int).Value
                    = item.PlacedRoomCt;
                cmd.Parameters.Add("@UnPlacedSpaceCt", SqlDbType.Int).Value
                    = item.UnPlacedSpaceCt;
                cmd.Parameters.Add("@UnenclosedSpaceCt", SqlDbType.Int).Value
                    = item.UnenclosedSpaceCt;
                cmd.Parameters.Add("@PlacedSpaceCt", SqlDbType.Int).Value
                    = item.PlacedSpaceCt;
                cmd.Parameters.Add("@ViewCt", SqlDbType.Int).Value
                    = item.ViewCt;
                cmd.Parameters.Add("@PhaseCt", SqlDbType.Int).Value
                    = item.PhaseCt;
                cmd.Parameters.Add("@DesOptCt", SqlDbType.Int).Value
                    = item.DesOptCt;
                cmd.Parameters.Add("@WorksetCt", SqlDbType.Int).Value
                    = item.WorksetCt;
                cmd.Parameters.Add("@FamilyCt", SqlDbType.Int).Value
                    = item.FamilyCt;
                cmd.Parameters.Add("@InstanceCt", SqlDbType.Int).Value
                    = item.InstanceCt;
                cmd.Parameters.Add("@MaterialCt", SqlDbType.Int).Value
                    = item.MaterialCt;
                cmd.Parameters.Add("@ViewFilterCt", SqlDbType.Int).Value
                    = item.ViewFilterCt;
                cmd.Parameters.Add("@UnplacedFamilyCt", SqlDbType.Int).Value
                    = item.UnplacedFamilyCt;
                cmd.Parameters.Add("@LevelCt", SqlDbType.Int).Value
                    = item.LevelCt;
                cmd.Parameters.Add("@WarningCt", SqlDbType.Int).Value
                    = item.WarningCt;
                // Parameter names must match the procedure's own names, because the command binds
                // them by name rather than by position.
                cmd.Parameters.Add("@SummaryDateTime", SqlDbType.DateTime).Value
                    = item.SummaryDateTime;

                cmd.Connection = cn;

                try
                {
                    try
                    {
                        // The connection is opened inside this try block, so the finally block
                        // below closes and disposes it whether the insert succeeds or throws.
                        cn.Open();
                        await cmd.ExecuteNonQueryAsync();

                        object Rvalue = cmd.Parameters["@RETURN_VALUE"].Value;

                        // A status the procedure leaves unset arrives as DBNull. Skipping the cast
                        // in that case keeps Added false instead of throwing.
                        if (!DBNull.Value.Equals(Rvalue))
                        {

                            // The cast assumes the status is an int. Any other type throws here
                            // and is wrapped as a general error.
                            int i = (int)Rvalue;
                            if (Common.DebugMode)
                            {
                                Common.WriteToOutputFile("PAL-LogSummary Insert status: " + i.ToString());
                            }
                            // A status of 1 or below, such as 0 or -1, counts as added, and so
                            // does exactly 2627. A status of 5 returns false.
                            if (i <= 1 || i == 2627) { Added = true; }
                        }
                    }
                    catch (SqlException sx)
                    {
                        // The outer handler catches this exception and wraps it again, so callers
                        // see two layers around the original SQL error.
                        throw new System.Exception("An error occurred while Adding LogSummary Table", sx);
                    }
                    catch (System.Exception x)
                    {
                        throw new System.Exception("General Error", x);
                    }
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }

                cn = null;

                cmd = null;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("An error occurred while Adding LogSummary Table", ex);
            }
            return Added;
        }

        /// <summary>
        /// daterange is passed through as an unparsed string. Its format and the use of companyID
        /// are decided by the base helper and the GetLogSummaryByDateRange procedure.
        /// </summary>
        public async Task<IList<LogSummary>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogSummary> retrieved;
            retrieved = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "GetLogSummaryByDateRange");

            return retrieved;
        }
    }
}
