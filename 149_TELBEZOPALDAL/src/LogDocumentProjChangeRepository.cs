using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Reflection;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    public class LogDocumentProjChangeRepository : GenericDataRepository<LogDocumentProjChange>, ILogDocumentProjChangeRepository
    {
        #region LogDocumentProjChangeRepository GET Methods

        /// <summary>
        /// Gets a single LogDocumentProjChange record by its ID
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <param name="id">Guid Record ID</param>
        /// <returns>Task LogDocumentProjChange</returns>
        public async Task<LogDocumentProjChange> Get_ByIdAsync(string connectionString, Guid id)
        {
            LogDocumentProjChange response = null;
            try
            {
                // If no record has this ID, the result is whatever GetSingleAsync returns for no
                // match.
                response = await GetSingleAsync(connectionString, x => x.ID.Equals(id));
            }
            catch (Exception ex)
            {
                // Every failure is wrapped in a plain Exception. The message comes from
                // HandleException and the original is kept as the inner exception, so callers must
                // read InnerException to see the SqlException.
                throw new Exception(HandleException(MethodInfo.GetCurrentMethod().Name, this.GetType().Name, ex), ex);
            }
            return response;
        }

        /// <summary>
        /// Gets a list of page changes by a certain date and a file and user name
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <param name="central">Central File</param>
        /// <param name="user">User Name</param>
        /// <param name="docDate">Document Date</param>
        /// <returns>Task List LogDocumentProjChange</returns>
        public async Task<IList<LogDocumentProjChange>> Get_ByCentralFileAndUserNameAndStartDateAsync(string connectionString, string central, string user, DateTime docDate)
        {
            IList<LogDocumentProjChange> response = new List<LogDocumentProjChange>();
            try
            {
                // The user name is lowered before comparing, so this only matches rows stored in
                // lowercase. UpdateListAsync stores the user name exactly as passed in.
                user = user.ToLower();
                response = await GetListAsync(connectionString, x =>
                                        x.CentralFileName == central &&
                                        x.UserName == user &&
                                        x.DateCreated >= docDate
                                        );
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException(MethodInfo.GetCurrentMethod().Name, this.GetType().Name, ex), ex);
            }
            return response;
        }

        /// <summary>
        /// Gets a list of page changes between two dates by a file
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <param name="companyID">ID of the Company</param>
        /// <param name="central">Central File</param>
        /// <param name="docDate1">Document Date</param>
        /// <param name="docDate2">Document Date</param>
        /// <returns>Task List LogDocumentProjChange</returns>
        public async Task<IList<LogDocumentProjChange>> Get_ByCentralFileAndDateRangeAsync(string connectionString, int companyID, string central, DateTime docDate1, DateTime docDate2)
        {
            IList<LogDocumentProjChange> response = new List<LogDocumentProjChange>();
            try
            {
                // Both ends of the range are inclusive. companyID is not part of the filter, so
                // rows from every company with this central file name are returned.
                response = await GetListAsync(connectionString, x =>
                                        x.CentralFileName == central &&
                                        x.DateCreated >= docDate1 &&
                                        x.DateCreated <= docDate2
                                        );
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException(MethodInfo.GetCurrentMethod().Name, this.GetType().Name, ex), ex);
            }
            return response;
        }
        #endregion

        #region LogDocumentProjChangeRepository UPDATE Methods

        /// <summary>
        /// Check In List Service
        /// - Updates the Document Project table to point to the new project.
        /// - Check Ins Only
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <param name="qryRecords">List of Document objects</param>
        /// <param name="user">User Name</param>
        /// <returns>Task Integer - Number of Records Updated</returns>
        public async Task<int> UpdateListAsync(string connectionString, List<QryDocumentProject> qryRecords, string user)
        {
            int returnInt = 0;
            try
            {
                // The context here only runs raw commands and tracks no entities, so turning off
                // change detection costs nothing.
                using (var ctx = new MyDbContext(connectionString))
                {
                    //Turn off automatic change detection to improve performance.
                    ctx.Configuration.AutoDetectChangesEnabled = false;

                    // One timestamp for the whole batch, so every log row from a single call has
                    // the same DateCreated and the batch can be found again by that value.
                    DateTime theDate = DateTime.UtcNow;
                    List<LogDocumentProjChange> returnList = new List<LogDocumentProjChange>();

                    foreach (QryDocumentProject qryRecord in qryRecords)
                    {
                        SqlParameter param1 = new SqlParameter("@NewProjID", SqlDbType.UniqueIdentifier);
                        SqlParameter param2 = new SqlParameter("@DocProjID", SqlDbType.Int);
                        param1.Value = qryRecord.GUID;
                        param2.Value = qryRecord.ProjProjectID;
                        if (Common.DebugMode)
                        {
                            // Only the SQL text and values are logged here. The command itself is
                            // sent with parameters, not this string.
                            Common.WriteToOutputFile("To be executed: " + "exec dbo.sp_m2pUpdateDocProjIDByGUID_CheckInPALUtilt " + param1.Value.ToString() + ", " + qryRecord.ProjProjectID);
                        }

                        // Parameters are sent by name, so the SqlParameter names must match the
                        // placeholders in this command text. The value is the number of rows the
                        // procedure reports as affected, which can be zero or negative when the
                        // procedure changes nothing or suppresses its row counts.
                        int result = await ctx.Database.ExecuteSqlCommandAsync("exec dbo.sp_m2pUpdateDocProjIDByGUID_CheckInPALUtilt @NewProjID, @DocProjID", param1, param2);

                        //Log the change for each updated document.
                        if (result > 0)
                        {
                            returnInt = returnInt + result;
                            LogDocumentProjChange newLogDocumentProjChangeRecord = new LogDocumentProjChange {
                                DocSessionID = qryRecord.GUID,
                                CentralFileName = qryRecord.CentralFileName,
                                UserName = user,
                                OldProjID = qryRecord.DocProjectID,
                                NewProjID = qryRecord.ProjProjectID,
                                DateCreated = theDate
                            };
                            returnList.Add(newLogDocumentProjChangeRecord);
                        }
                    }

                    // The log rows are written through AddAsync with its own connection, after
                    // every procedure call has run. If a later call throws, the documents already
                    // moved get no log rows.
                    if (returnList.Count > 0)
                        await AddAsync(connectionString, returnList.ToArray());
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before it is wrapped, so the debug log keeps the full
                // original stack trace.
                if (Common.DebugMode)
                {
                    Common.WriteToOutputFile("Exception in Repository to be handled: " + ex.ToString());
                }
                throw new Exception(HandleException(MethodInfo.GetCurrentMethod().Name, this.GetType().Name, ex), ex);
            }
            return returnInt;
        }

        /// <summary>
        /// Update All Records Service  
        /// Update the DocRepProj and Project mapping for Empty or Non-Empty Projects 
        /// </summary>
        /// <param name="connectionString">Database Connection String</param>
        /// <param name="companyID">Company ID</param>
        /// <returns>Task Integer - Number of Records Updated</returns>
        public async Task<int> UpdateAllAsync(string connectionString, int companyID, string user, bool IsEmptyProject)
        {
            int returnInt = 0;
            try
            {
                using (var ctx = new MyDbContext(connectionString))
                {
                    //Turn off automatic change detection to improve performance.
                    ctx.Configuration.AutoDetectChangesEnabled = false;

                    SqlParameter param1 = new SqlParameter("@UserName", SqlDbType.NVarChar);
                    SqlParameter param2 = new SqlParameter("@CompanyID", SqlDbType.Int);
                    param1.Value = user;
                    param2.Value = companyID;

                    if (IsEmptyProject) {
                        // The command lists @CompanyID first, so param2 is passed before param1 to
                        // match the order of the placeholders.
                        returnInt = await ctx.Database.ExecuteSqlCommandAsync("exec dbo.p_UpdateForEmptyProj @CompanyID, @UserName", param2, param1);
                    } else {
                        returnInt = await ctx.Database.ExecuteSqlCommandAsync("exec dbo.p_UpdateForNonEmptyProj @CompanyID, @UserName", param2, param1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(HandleException(MethodInfo.GetCurrentMethod().Name, this.GetType().Name, ex), ex);
            }
            return returnInt;
        }

        #endregion
    }
}
