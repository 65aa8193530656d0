/*
 * Reads and writes session log records in SQL Server. Inserts, updates, closed-flag updates and
 * deletes call stored procedures directly through SqlCommand, while reads go through the inherited
 * generic query helpers. Each stored-procedure call builds its own connection and command, reads
 * the procedure's result from the @RetVal output parameter after execution, and closes the
 * connection in a finally block. No connection or state is kept between calls, so methods can be
 * called in any order. UpdateRecordAsync calls AddRecordAsync when the update reports 0, so an
 * update can turn into an insert.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Adds stored-procedure writes and key-based lookups for LogDocSession on top of the generic
    /// repository, whose Add, GetListAsync, GetSingle(Async), GetByDateRangeSpAsync and
    /// HandleException members are used below.
    /// </summary>
    public class LogDocSessionRepository : GenericDataRepository<LogDocSession>, ILogDocSessionRepository
    {
        public async Task<int> AddRecordAsync(string connectionString, LogDocSession item)
        {
            // Stays 0 unless the procedure sets @RetVal to a non-null value.
            int res = 0;

            try
            {
                // A fresh connection for this call only; it is opened in the inner try so that the
                // finally block there closes it.
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionAdd]";
                // The output parameter has no input value; ADO.NET fills its Value only after the
                // command has finished executing.
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;

                #region req params and values

                // item must not be null: the first property read would throw
                // NullReferenceException, which the outer catch wraps like a database error.
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = item.ID;
                cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar).Value = item.UserName;
                cmd.Parameters.Add("@Server", System.Data.SqlDbType.NVarChar).Value = item.Server;
                cmd.Parameters.Add("@CentralFileName", System.Data.SqlDbType.NVarChar).Value = item.CentralFileName;
                cmd.Parameters.Add("@CentralFilePath", System.Data.SqlDbType.NVarChar).Value = item.CentralFilePath;
                cmd.Parameters.Add("@ShortFileName", System.Data.SqlDbType.NVarChar).Value = item.ShortFileName;
                cmd.Parameters.Add("@LocalFileName", System.Data.SqlDbType.NVarChar).Value = item.LocalFileName;
                cmd.Parameters.Add("@LocalFileSize", System.Data.SqlDbType.Int).Value = item.LocalFileSize;
                cmd.Parameters.Add("@RevitVersion", System.Data.SqlDbType.NVarChar).Value = item.RevitVersion;
                cmd.Parameters.Add("@IsAudit", System.Data.SqlDbType.Bit).Value = item.IsAudit;
                cmd.Parameters.Add("@DocDateTime", System.Data.SqlDbType.DateTime).Value = item.DocDateTime;

                // SqlDbType.Float is SQL Server's 8-byte float and matches a .NET double.
                cmd.Parameters.Add("@LoadTime", System.Data.SqlDbType.Float).Value = item.LoadTime;
                cmd.Parameters.Add("@STCDuration", System.Data.SqlDbType.Float).Value = item.STCDuration;
                cmd.Parameters.Add("@STCDateTime", System.Data.SqlDbType.DateTime).Value = item.STCDateTime;

                cmd.Parameters.Add("@SessionHours", System.Data.SqlDbType.Float).Value = item.SessionHours;
                cmd.Parameters.Add("@PhaseCt", System.Data.SqlDbType.Int).Value = item.PhaseCt;
                cmd.Parameters.Add("@DesOptCt", System.Data.SqlDbType.Int).Value = item.DesOptCt;
                cmd.Parameters.Add("@WorksetCt", System.Data.SqlDbType.Int).Value = item.WorksetCt;
                cmd.Parameters.Add("@ViewCt", System.Data.SqlDbType.Int).Value = item.ViewCt;
                cmd.Parameters.Add("@GroupCt", System.Data.SqlDbType.Int).Value = item.GroupCt;
                cmd.Parameters.Add("@FamilyCt", System.Data.SqlDbType.Int).Value = item.FamilyCt;
                cmd.Parameters.Add("@InstanceCt", System.Data.SqlDbType.Int).Value = item.InstanceCt;
                cmd.Parameters.Add("@UnplacedFamilyCt", System.Data.SqlDbType.Int).Value = item.UnplacedFamilyCt;
                cmd.Parameters.Add("@InPlaceCt", System.Data.SqlDbType.Int).Value = item.InPlaceCt;
                cmd.Parameters.Add("@UnPlacedRoomCt", System.Data.SqlDbType.Int).Value = item.UnPlacedRoomCt;
                cmd.Parameters.Add("@UnenclosedRoomCt", System.Data.SqlDbType.Int).Value = item.UnenclosedRoomCt;
                cmd.Parameters.Add("@PlacedRoomCt", System.Data.SqlDbType.Int).Value = item.PlacedRoomCt;
                cmd.Parameters.Add("@UnPlacedSpaceCt", System.Data.SqlDbType.Int).Value = item.UnPlacedSpaceCt;
                cmd.Parameters.Add("@UnenclosedSpaceCt", System.Data.SqlDbType.Int).Value = item.UnenclosedSpaceCt;
                cmd.Parameters.Add("@PlacedSpaceCt", System.Data.SqlDbType.Int).Value = item.PlacedSpaceCt;
                cmd.Parameters.Add("@MaterialCt", System.Data.SqlDbType.Int).Value = item.MaterialCt;
                cmd.Parameters.Add("@ViewFilterCt", System.Data.SqlDbType.Int).Value = item.ViewFilterCt;
                cmd.Parameters.Add("@LevelCt", System.Data.SqlDbType.Int).Value = item.LevelCt;
                cmd.Parameters.Add("@ElemAddedCt", System.Data.SqlDbType.Int).Value = item.ElemAddedCt;
                cmd.Parameters.Add("@ElemDeletedCt", System.Data.SqlDbType.Int).Value = item.ElemDeletedCt;
                cmd.Parameters.Add("@ElemModifiedCt", System.Data.SqlDbType.Int).Value = item.ElemModifiedCt;
                cmd.Parameters.Add("@WarningCt", System.Data.SqlDbType.Int).Value = item.WarningCt;
                cmd.Parameters.Add("@HasClosed", System.Data.SqlDbType.Bit).Value = item.HasClosed;
                cmd.Parameters.Add("@CompanyID", System.Data.SqlDbType.Int).Value = item.CompanyID;

                // For these values, ?? (object)DBNull.Value sends SQL NULL when the property is
                // null. The cast to object is needed because ?? needs a common type for a string
                // or nullable number and DBNull.
                cmd.Parameters.Add("@MachineName", System.Data.SqlDbType.NVarChar).Value = item.MachineName ?? (object)DBNull.Value;
                cmd.Parameters.Add("@BasePoint", System.Data.SqlDbType.NVarChar).Value = item.BasePoint ?? (object)DBNull.Value;
                cmd.Parameters.Add("@SurveyPoint", System.Data.SqlDbType.NVarChar).Value = item.SurveyPoint ?? (object)DBNull.Value;
                // AngleToTrueNorth and ProjectID are nullable numbers here, so HasValue decides
                // between the number and SQL NULL.
                cmd.Parameters.Add("@AngleToTrueNorth", System.Data.SqlDbType.Float).Value = item.AngleToTrueNorth ?? (object)DBNull.Value;
                cmd.Parameters.Add("@ProjectID", System.Data.SqlDbType.Int).Value = item.ProjectID ?? (object)DBNull.Value;
                cmd.Parameters.Add("@WorksetOpenCt", System.Data.SqlDbType.Int).Value = item.WorksetOpenCt;
                cmd.Parameters.Add("@WorksetEditCt", System.Data.SqlDbType.Int).Value = item.WorksetEditCt;

                cmd.Parameters.Add("@SiteLatLong", System.Data.SqlDbType.NVarChar).Value = item.SiteLatLong ?? (object)DBNull.Value;
                cmd.Parameters.Add("@Status", System.Data.SqlDbType.Bit).Value = item.Status;
                #endregion

                cmd.Connection = cn;

                try
                {
                    // Open is synchronous, so the calling thread blocks until the connection is
                    // established, even though the query itself is awaited.
                    cn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    // Read only after ExecuteNonQueryAsync has completed, because output
                    // parameters are populated at the end of execution.
                    object retF = cmd.Parameters["@RetVal"].Value;

                    // The DBNull check must come before the cast: unboxing DBNull to int would
                    // throw InvalidCastException.
                    if (!DBNull.Value.Equals(retF))
                    {
                        // The unboxing cast only succeeds if the procedure writes an Int, which
                        // matches the parameter's declared type.
                        res = (int)retF;
                        if (Common.DebugMode)
                            Common.WriteToOutputFile("Return value: " + res);
                    }
                }
                catch (SqlException sex)
                {
                    // The original error is kept as InnerException. The outer catch wraps it
                    // again, so a SqlException reaches callers as Exception → Exception →
                    // SqlException.
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    // Runs on success and on failure, so the connection is released before the
                    // exception propagates.
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The operation could not be completed due to a database error", ex);
            }

            return res;
        }

        /// <summary>
        /// Copies projID onto the session and then stores it with the inherited Add. A null projID
        /// overwrites any ProjectID the session already had. The result is whatever base.Add
        /// reports.
        /// </summary>
        public bool AddDocument(string connectionString, LogDocSession session, int? projID)
        {
            try
            {
                // A null session returns false without touching the database.
                if (session != null)
                {
                    session.ProjectID = projID;
                    return base.Add(connectionString, session);
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any failure in base.Add is wrapped with this message, with the original as
                // InnerException.
                throw new Exception("Unable to add session document.", ex);
            }
        }

        /// <summary>
        /// Pushes the values that change during a session to spLogDocSessionUpdate for the row with
        /// item.ID. User, server, file and location fields are not sent. Returns true only when the
        /// final result code is 1, whether that code comes from the update or from the insert
        /// fallback.
        /// </summary>
        public async Task<bool> UpdateRecordAsync(string connectionString, LogDocSession item)
        {
            bool res = false;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionUpdate]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                // The only key sent; the procedure uses it to locate the row.
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = item.ID;

                #region other params and values

                cmd.Parameters.Add("@STCDuration", System.Data.SqlDbType.Float).Value = item.STCDuration;
                cmd.Parameters.Add("@STCDateTime", System.Data.SqlDbType.DateTime).Value = item.STCDateTime;

                cmd.Parameters.Add("@SessionHours", System.Data.SqlDbType.Float).Value = item.SessionHours;
                cmd.Parameters.Add("@PhaseCt", System.Data.SqlDbType.Int).Value = item.PhaseCt;
                cmd.Parameters.Add("@DesOptCt", System.Data.SqlDbType.Int).Value = item.DesOptCt;
                cmd.Parameters.Add("@ViewCt", System.Data.SqlDbType.Int).Value = item.ViewCt;
                cmd.Parameters.Add("@GroupCt", System.Data.SqlDbType.Int).Value = item.GroupCt;
                cmd.Parameters.Add("@FamilyCt", System.Data.SqlDbType.Int).Value = item.FamilyCt;
                cmd.Parameters.Add("@InstanceCt", System.Data.SqlDbType.Int).Value = item.InstanceCt;
                cmd.Parameters.Add("@UnplacedFamilyCt", System.Data.SqlDbType.Int).Value = item.UnplacedFamilyCt;
                cmd.Parameters.Add("@InPlaceCt", System.Data.SqlDbType.Int).Value = item.InPlaceCt;
                cmd.Parameters.Add("@UnPlacedRoomCt", System.Data.SqlDbType.Int).Value = item.UnPlacedRoomCt;
                cmd.Parameters.Add("@UnenclosedRoomCt", System.Data.SqlDbType.Int).Value = item.UnenclosedRoomCt;
                cmd.Parameters.Add("@PlacedRoomCt", System.Data.SqlDbType.Int).Value = item.PlacedRoomCt;
                cmd.Parameters.Add("@UnPlacedSpaceCt", System.Data.SqlDbType.Int).Value = item.UnPlacedSpaceCt;
                cmd.Parameters.Add("@UnenclosedSpaceCt", System.Data.SqlDbType.Int).Value = item.UnenclosedSpaceCt;
                cmd.Parameters.Add("@PlacedSpaceCt", System.Data.SqlDbType.Int).Value = item.PlacedSpaceCt;
                cmd.Parameters.Add("@MaterialCt", System.Data.SqlDbType.Int).Value = item.MaterialCt;
                cmd.Parameters.Add("@ViewFilterCt", System.Data.SqlDbType.Int).Value = item.ViewFilterCt;
                cmd.Parameters.Add("@LevelCt", System.Data.SqlDbType.Int).Value = item.LevelCt;
                cmd.Parameters.Add("@ElemAddedCt", System.Data.SqlDbType.Int).Value = item.ElemAddedCt;
                cmd.Parameters.Add("@ElemDeletedCt", System.Data.SqlDbType.Int).Value = item.ElemDeletedCt;
                cmd.Parameters.Add("@ElemModifiedCt", System.Data.SqlDbType.Int).Value = item.ElemModifiedCt;
                cmd.Parameters.Add("@WarningCt", System.Data.SqlDbType.Int).Value = item.WarningCt;
                cmd.Parameters.Add("@HasClosed", System.Data.SqlDbType.Bit).Value = item.HasClosed;

                cmd.Parameters.Add("@Status", System.Data.SqlDbType.Bit).Value = item.Status;
                #endregion

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    // As in AddRecordAsync, the query is awaited but Open above is synchronous.
                    await cmd.ExecuteNonQueryAsync();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        // Unboxed only after the DBNull check. A NULL result leaves res false and
                        // skips the insert fallback.
                        int retVal = (int)retF;
                        if (Common.DebugMode)
                            Common.WriteToOutputFile($"Return value: {retVal}");

                        // A result of 0 from the update triggers a full insert of the same item.
                        // AddRecordAsync opens its own second connection while this one is still
                        // open. Example: update returns 0 and insert returns 1, so the method
                        // returns true; if the insert returns 0, it returns false.
                        if (retVal == 0)
                            retVal = await AddRecordAsync(connectionString, item);

                        // Any other code, for example 2 or -1, from either step leaves res false.
                        // Errors thrown by AddRecordAsync pass through the catch blocks below and
                        // are wrapped again.
                        if (retVal == 1)
                        {
                            res = true;
                        }
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The operation could not be completed due to a database error", ex);
            }

            return res;
        }

        public async Task<int> UpdateHasClosed_ByUserAndMachineNameAsync(string connectionString, int companyID,
            string username, string machinename)
        {
            int res = 0;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionUpdate_HasClosed_ByUserAndMachineName]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@CompanyID", System.Data.SqlDbType.Int).Value = companyID;
                cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar).Value = username;
                // username and machinename are passed without a DBNull substitution, unlike the
                // optional fields in AddRecordAsync.
                cmd.Parameters.Add("@MachineName", System.Data.SqlDbType.NVarChar).Value = machinename;

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        res = (int)retF;
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The message comes from the inherited HandleException, which receives three
                // message strings and the exception. The caught exception, already wrapped once by
                // the inner catch, becomes InnerException.
                throw new Exception(HandleException("Failed to update hasClosed for user and machine name.", "SQL statement failed.", "Error updating records.", ex), ex);
            }

            return res;
        }

        /// <summary>
        /// Same shape as the user/machine variant but keyed by a single Guid. It also logs the
        /// return value when Common.DebugMode is set.
        /// </summary>
        public async Task<int> UpdateHasClosed_ByIDAsync(string connectionString, Guid id)
        {
            int res = 0;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionUpdate_HasClosed_ByID]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = id;

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        res = (int)retF;

                        if (Common.DebugMode)
                            Common.WriteToOutputFile("Return value: " + res);
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Reuses the message strings of the user/machine method, so failure messages do
                // not tell the two methods apart.
                throw new Exception(HandleException("Failed to update hasClosed for user and machine name.", "SQL statement failed.", "Error updating records.", ex), ex);
            }

            return res;
        }

        public async Task<int> UpdateHasClosed_ByGUIDAsync(string connectionString, Guid guid)
        {
            int res = 0;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionUpdate_HasClosed_ByGUID]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = guid;

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        res = (int)retF;
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException("Failed to update hasClosed for user and machine name.", "SQL statement failed.", "Error updating records.", ex), ex);
            }

            return res;
        }

        /// <summary>
        /// Synchronous delete of one row through spLogDocSessionDel_ByID. Returns true when the
        /// procedure reports a positive value.
        /// </summary>
        public bool RemoveByID(string connectionString, Guid id)
        {
            int res = 0;
            var retVal = false;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionDel_ByID]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = id;

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    // Blocking execution; RemoveByIDAsync below sends the same call
                    // asynchronously.
                    cmd.ExecuteNonQuery();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        res = (int)retF;
                    }

                    // A positive code means success. 0, a negative code, or NULL (res stays 0) all
                    // return false.
                    if (res > 0)
                    {
                        retVal = true;
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The operation could not be completed due to a database error", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Asynchronous twin of RemoveByID with the same procedure, result rule and exception
        /// wrapping.
        /// </summary>
        public async Task<bool> RemoveByIDAsync(string connectionString, Guid id)
        {
            int res = 0;
            var retVal = false;

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionDel_ByID]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = id;

                cmd.Connection = cn;

                try
                {
                    cn.Open();
                    await cmd.ExecuteNonQueryAsync();

                    object retF = cmd.Parameters["@RetVal"].Value;

                    if (!DBNull.Value.Equals(retF))
                    {
                        res = (int)retF;
                    }

                    if (res > 0)
                    {
                        retVal = true;
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The operation could not be completed due to a database error", ex);
            }

            return retVal;
        }

        public async Task<IList<Guid>> RemoveByIDsAsync(string connectionString, IList<Guid> ids)
        {
            int res = 0;
            var retVal = new List<Guid>();

            try
            {
                SqlConnection cn = new SqlConnection(connectionString);
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "[spLogDocSessionDel_ByID]";
                cmd.Parameters.Add("@RetVal", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
                // Declared without a value; the loop assigns it before each execution so the same
                // command can be run once per id.
                cmd.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier);

                cmd.Connection = cn;

                try
                {
                    cn.Open();

                    // One round trip per id, awaited one after another. If any call throws, the
                    // loop stops and the list of ids already deleted is discarded along with the
                    // exception.
                    foreach (Guid id in ids)
                    {
                        // Overwrites the previous id; the output parameter is refilled by each
                        // execution.
                        cmd.Parameters["@ID"].Value = id;
                        await cmd.ExecuteNonQueryAsync();

                        object retF = cmd.Parameters["@RetVal"].Value;

                        if (!DBNull.Value.Equals(retF))
                        {
                            res = (int)retF;
                        }

                        if (res > 0)
                        {
                            retVal.Add(id);
                        }
                    }
                }
                catch (SqlException sex)
                {
                    throw new Exception("The operation could not be completed due to a database error", sex);
                }
                catch (Exception ex)
                {
                    throw new Exception("The operation could not be completed due to a database error", ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("The operation could not be completed due to a database error", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns every session of one company by passing a CompanyID predicate to the inherited
        /// GetListAsync. How that predicate becomes a query is decided by the base class.
        /// </summary>
        public async Task<IList<LogDocSession>> GetAllAsync(string connectionString, int companyID)
        {
            IList<LogDocSession> res = new List<LogDocSession>();

            try
            {
                res = await base.GetListAsync(connectionString,
                    l => l.CompanyID == companyID);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to get LogDocSessions.", ex);
            }

            return res;
        }

        /// <summary>
        /// Returns a company's sessions for one central file whose DocDateTime falls on the
        /// calendar day of date. The file name is compared with ==.
        /// </summary>
        public async Task<IList<LogDocSession>> GetByDateAndFileNameAsync(string connectionString, int companyID, DateTime date, string centralFileName)
        {
            IList<LogDocSession> res = new List<LogDocSession>();

            // Drops the time of day, so any time on a day maps to that day's midnight.
            DateTime startDateTime = date.Date;
            // 24 h × 3,600 s × 1,000 ms = 86,400,000 ms; one less, 86,399,999, makes the end bound
            // 23:59:59.999 of the same day.
            DateTime endDateTime = startDateTime.AddMilliseconds(86399999);

            try
            {
                // Both bounds are inclusive, so a session at exactly midnight of the day is
                // included.
                res = await base.GetListAsync(connectionString,
                    l => l.CompanyID == companyID
                    && l.CentralFileName == centralFileName
                    && l.DocDateTime >= startDateTime && l.DocDateTime <= endDateTime);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to get LogDocSessions.", ex);
            }

            return res;
        }

        /// <summary>
        /// Uses from and to exactly as passed, with both bounds inclusive and no truncation to
        /// whole days. Example: if to is midnight, sessions later that same day are excluded.
        /// </summary>
        public async Task<IList<LogDocSession>> GetByDatesAsync(string connectionString, int companyID, DateTime from, DateTime to)
        {
            IList<LogDocSession> res = new List<LogDocSession>();

            try
            {
                res = await base.GetListAsync(connectionString, l => l.CompanyID == companyID && l.DocDateTime >= from && l.DocDateTime <= to);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to get LogDocSessions.", ex);
            }

            return res;
        }

        /// <summary>
        /// Passes the daterange string untouched, with the procedure name, to the inherited
        /// GetByDateRangeSpAsync. Its format and parsing are handled there. There is no try/catch
        /// here, so exceptions from the base reach the caller without an extra wrapper.
        /// </summary>
        public async Task<IList<LogDocSession>> GetByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            // This empty list is always replaced by the base result on the next line.
            IList<LogDocSession> res = new List<LogDocSession>();

            res = await base.GetByDateRangeSpAsync(connectionString, companyID, daterange, "spLogDocSessionSel_ByDateRange");

            return res;
        }

        /// <summary>
        /// Same as GetByDateRangeAsync but names spLogDocSessionSel_LastByDateRange, so which rows
        /// count as last is decided by that procedure.
        /// </summary>
        public async Task<IList<LogDocSession>> GetLastByDateRangeAsync(string connectionString, int companyID, string daterange)
        {
            IList<LogDocSession> res = new List<LogDocSession>();

            res = await base.GetByDateRangeSpAsync(connectionString, companyID, daterange, "spLogDocSessionSel_LastByDateRange");

            return res;
        }

        /// <summary>
        /// Looks up one session by its Guid key through the inherited GetSingleAsync. The initial
        /// new LogDocSession is overwritten, so for a missing row the caller receives whatever the
        /// base method returns, not this placeholder.
        /// </summary>
        public async Task<LogDocSession> Get_ByDocIDAsync(string connectionString, Guid docSessionID)
        {
            LogDocSession res = new LogDocSession();

            try
            {
                res = await base.GetSingleAsync(connectionString, d => d.ID == docSessionID);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to get LogDocSessions.", ex);
            }

            return res;
        }

        /// <summary>
        /// Blocking twin of Get_ByDocIDAsync with the same key predicate and the same exception
        /// wrapping.
        /// </summary>
        public LogDocSession Get_ByDocID(string connectionString, Guid docSessionID)
        {
            LogDocSession res = new LogDocSession();

            try
            {
                res = base.GetSingle(connectionString, d => d.ID == docSessionID);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to get LogDocSessions.", ex);
            }

            return res;
        }
    }
}
