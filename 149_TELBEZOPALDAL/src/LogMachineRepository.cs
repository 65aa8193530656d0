/*
 * Saves and reads machine log records through SQL Server stored procedures, using a connection
 * string that the caller passes to each call. Saving binds every LogMachine property to a
 * parameter and turns the procedure's output code into a true or false result. Both read methods
 * hand a company ID, a date-range string and a procedure name to the inherited
 * GetByDateRangeSpAsync, so they differ only in which procedure runs.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogMachineRepository : GenericDataRepository<LogMachine>, ILogMachineRepository
    {
        public LogMachineRepository()
            : base()
        {
        }

        public async Task<bool> AddRecordAsync(string connectionString, LogMachine item)
        {
            bool result = false;

            try
            {
                using (SqlConnection dbConnection = new SqlConnection(connectionString))
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "up_LogMachineInfoSave"
                    };

                    // The procedure fills this output parameter with a status code, which is read
                    // back after execution to decide the result.
                    cmd.Parameters.Add("@LogMachineID", SqlDbType.Int).Direction = ParameterDirection.Output;
                    cmd.Parameters.Add("@DocSessionID", SqlDbType.UniqueIdentifier).Value = item.DocSessionID;
                    cmd.Parameters.Add("@ProcessorId", SqlDbType.NVarChar).Value = item.ProcessorId;
                    cmd.Parameters.Add("@MachineName", SqlDbType.NVarChar).Value = item.MachineName;
                    cmd.Parameters.Add("@MAC", SqlDbType.NVarChar).Value = item.MAC;
                    cmd.Parameters.Add("@OperatingSystem", SqlDbType.NVarChar).Value = item.OperatingSystem;
                    cmd.Parameters.Add("@HDD", SqlDbType.NVarChar).Value = item.HDD;
                    cmd.Parameters.Add("@Motherboard", SqlDbType.NVarChar).Value = item.Motherboard;
                    cmd.Parameters.Add("@Bios", SqlDbType.NVarChar).Value = item.Bios;
                    cmd.Parameters.Add("@RAM", SqlDbType.Int).Value = item.RAM;
                    cmd.Parameters.Add("@RAM_Slots", SqlDbType.Int).Value = item.RAM_Slots;
                    cmd.Parameters.Add("@CPU", SqlDbType.NVarChar).Value = item.CPU;
                    cmd.Parameters.Add("@Video", SqlDbType.NVarChar).Value = item.Video;
                    cmd.Parameters.Add("@IPAddress", SqlDbType.NVarChar).Value = item.IPAddress;
                    cmd.Parameters.Add("@LogDateTime", SqlDbType.DateTime).Value = item.LogDateTime;

                    cmd.Connection = dbConnection;

                    try
                    {
                        dbConnection.Open();

                        await cmd.ExecuteNonQueryAsync();

                        // Output values are only available once the command has run, so this read
                        // has to follow ExecuteNonQueryAsync.
                        object retVal = cmd.Parameters["@LogMachineID"].Value;

                        // If the procedure leaves the output as DBNull, the method returns false
                        // without throwing.
                        if (!DBNull.Value.Equals(retVal))
                        {
                            int saveResult = (int)retVal;

                            if (Common.DebugMode)
                            {
                                Common.WriteToOutputFile("Save LogMachine Result: " + saveResult.ToString());
                            }

                            // Codes of 1 or lower, and the single code 2627, count as success: 0
                            // or 1 gives true, 2627 gives true, and 5 gives false.
                            if (saveResult <= 1 || saveResult == 2627)
                            {
                                result = true;
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        throw new Exception("Error in LogMachineRepository", sqlEx);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error in LogMachineRepository", ex);
                    }
                    finally
                    {
                        // Closes the connection whether or not the command failed; the using block
                        // then disposes it.
                        dbConnection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the inner handlers land here and are wrapped again, so a
                // SqlException reaches the caller nested two levels below the outer exception.
                throw new Exception("Error in LogMachineRepository", ex);
            }

            return result;
        }

        public async Task<IList<LogMachine>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogMachine> items = new List<LogMachine>();

            // The empty list created above is replaced by whatever the base helper returns for the
            // date-range procedure.
            items = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "up_LogMachineInfoByDateRange");

            return items;
        }

        public async Task<IList<LogMachine>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogMachine> items = new List<LogMachine>();

            // Same path as GetByDateRangeAsync, but the base helper runs the procedure for the
            // latest records.
            items = await GetByDateRangeSpAsync(connectionString, companyID, daterange, "up_LogMachineInfoLast");

            return items;
        }
    }
}
