/*
 * Reads project-file rows for one company through stored procedures and writes new project IDs
 * back to them one row at a time. Four public read methods each pass a procedure name to a shared
 * private query helper, which binds the company ID and turns the result set into a list. The
 * update method runs the update procedure once per record and adds up the affected-row counts.
 * Each call opens and disposes its own context, so calls share no state. Failures are rethrown as
 * a new Exception with the original as its inner exception.
 */
namespace TELBEZO.PAL.DAL
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Data.SqlClient;
  using TELBEZO.PAL.DOM;
  using System.Threading.Tasks;
  using TELBEZO.Util.DebugTools;
  public class QryProjectFileRepository :  IQryProjectFileRepository
  {
    /// <summary>
    /// The helper already wraps its own failures, so an error reaching the caller here has two
    /// Exception layers around the original.
    /// </summary>
    public async Task<List<QryProjectFile>> ProjectFile_ReadWithNoProjectsAsync(String connectionString, int companyID)
    {
      try
      {
        List<QryProjectFile> returnVals = await this.QueryForQryProjectFileAsync(connectionString, companyID, "ProjectFile_ReadWithNoProjects");
        return returnVals;
      }
      catch (Exception ex)
      {
        throw new Exception(@"ProjectFile_ReadWithNoProjects: Error occurred while getting results.", ex);
      }
    }

    public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnassignedProjectIdsAsync(String connectionString, int companyID)
    {
      try
      {
        List<QryProjectFile> returnVals = await this.QueryForQryProjectFileAsync(connectionString, companyID, "ProjectFile_ReadWithUnassignedProjectIds");
        return returnVals;
      }
      catch(Exception ex)
      {
        throw new Exception(@"ProjectFile_ReadWithNoProjects: Error occurred while getting results.", ex);
      }
    }

    public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnmatchedProjectIdsAsync(String connectionString, int companyID)
    {
      try
      {
        List<QryProjectFile> returnVals = await this.QueryForQryProjectFileAsync(connectionString, companyID, "ProjectFile_ReadWithUnmatchedProjectIds");
        return returnVals;
      }
      catch (Exception ex)
      {
        throw new Exception(@"ProjectFile_ReadWithNoProjects: Error occurred while getting results.", ex);
      }
    }

    public async Task<List<QryProjectFile>> ProjectFile_ReadMappedProjectPathsAsync(String connectionString, int companyID)
    {
      try
      {
        List<QryProjectFile> returnVals = await this.QueryForQryProjectFileAsync(connectionString, companyID, "ProjectFile_ReadMappedProjectPaths");
        return returnVals;
      }
      catch (Exception ex)
      {
        throw new Exception(@"ProjectFile_ReadWithNoProjects: Error occurred while getting results.", ex);
      }
    }

    /// <summary>
    /// Returns the sum of rows each procedure call reports as affected: three records that each
    /// touch one row give 3. An empty list sends no command and returns 0.
    /// </summary>
    public async Task<int> ProjectFile_ReplaceProjectIdAsync(String connectionString, List<QryProjectFile> qryRecords, int companyID)
    {
      int itemsUpdated = 0;
      DateTime start = System.DateTime.UtcNow;
      try
      {
        using (MyDbContext ctx = new MyDbContext(connectionString))
        {
          // Only raw SQL runs through this context, so no entities are tracked and change
          // detection would do no work.
          ctx.Configuration.AutoDetectChangesEnabled = false;

          // Each record is sent as its own command with no outer transaction, so if one fails, the
          // updates before it have already been executed.
          foreach (QryProjectFile qryRecord in qryRecords)
          {
            SqlParameter param1 = new SqlParameter("@ProjectFileID", System.Data.SqlDbType.UniqueIdentifier);
            SqlParameter param2 = new SqlParameter("@ProjectID", System.Data.SqlDbType.Int);
            // The ID is converted to match the UniqueIdentifier parameter; a value that cannot
            // convert throws and stops the loop.
            Guid qryRecordID = new Guid(qryRecord.ID);
            param1.Value = qryRecordID;
            param2.Value = qryRecord.ProjProjectID;

            var numberOfRecordsAdded = await ctx.Database.ExecuteSqlCommandAsync(@"exec [dbo].[ProjectFile_UpdProjectID] @ProjectFileID, @ProjectID", new object[] { param1, param2 });
            itemsUpdated += numberOfRecordsAdded;
          }
        }
        return itemsUpdated;
      }
      catch (Exception ex)
      {
        // The procedure name passed in feeds the detailed message built by BuildExceptionMessage.
        throw new Exception(this.BuildExceptionMessage("An error occurred while updating the ProjectID.", "ProjectFile_UpdProjectID", "LoginDAL", ex), ex);
      }
    }

    /// <summary>
    /// Shared by all four read methods; spName selects the procedure and the company ID is its only
    /// bound parameter.
    /// </summary>
    private async Task<List<QryProjectFile>> QueryForQryProjectFileAsync(string connectionString, int companyID, string spName)
    {
      List<QryProjectFile> returnVal = new List<QryProjectFile>();
      try
      {
        using (MyDbContext ctx = new MyDbContext(connectionString))
        {
          ctx.Configuration.AutoDetectChangesEnabled = false;
          SqlParameter[] param = new SqlParameter[1];
          param[0] = new SqlParameter("@company_ID", System.Data.SqlDbType.Int);
          param[0].Value = companyID;

          // The procedure name is joined into the command text while the company ID goes in as a
          // parameter; Entity Framework maps result columns to QryProjectFile properties by name.
          List<QryProjectFile> qryVals = await ctx.Database.SqlQuery<QryProjectFile>(@"exec [dbo].[" + spName + "] @company_ID", param).ToListAsync();
          if (!System.DBNull.Value.Equals(qryVals))
          {
            returnVal = qryVals.ToList();
          }
        }
        return returnVal;
      }
      catch (Exception ex)
      {
        throw new Exception(this.BuildExceptionMessage("An error occurred while getting Time entry data.", "Stored Procedure Name Unknown", "LoginDAL", ex), ex);
      }
    }

    private string BuildExceptionMessage(string appMessage, string spName, string layerName, Exception ex)
    {
      // Format places the layer first, then the message, then the detail: "LoginDAL Layer - An
      // error occurred while getting Time entry data. - " followed by the detailed text.
      return String.Format(@"{1} Layer - {0} - {2}", appMessage, layerName, ExceptionFunctions.TELBEZOGetDetailedMessage(ex, true, spName));
    }    
  }
}
