/*
 * Reads and writes project path records, each tying a project ID to a central file path along with
 * the user and time that added it. Most lookups go through Entity Framework via MyDbContext and
 * join ProjectPaths to Projects to filter by company, while the two project-ID lookups call stored
 * procedures over a raw SqlConnection. Each method builds and disposes its own context or
 * connection from the connection string it is given, so calls share no state and need no set
 * order. Failures are mostly rethrown wrapped in a new Exception that keeps the cause as
 * InnerException, but the in-use check reports false instead.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using TELBEZO.Util.DebugTools;
using System.IO;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Repository for ProjectPath rows that relies on the generic base for AddAsync, RemoveAsync,
    /// GetSingle and GetListAsync, and adds company-scoped joins, stored procedure lookups and a
    /// raw SQL update.
    /// </summary>
    public class ProjectModelRepository : GenericDataRepository<ProjectPath>, IProjectModelRepository
    {
        #region Add
        /// <summary>
        /// Builds a new ProjectPath stamped with the current UTC time and inserts it through the
        /// base AddAsync. It returns that call's success flag.
        /// </summary>
        public async Task<bool> AddProjectPathAsync(string connectionString, int id, string path, int userId)
        {
            ProjectPath projPath = null;
            try
            {
                projPath = new ProjectPath();
                projPath.ProjectID = id;
                projPath.CentralFilePath = path;
                projPath.AddedByUserID = userId;
                projPath.AddedDate = DateTime.UtcNow;

                var saveOk =
                    await AddAsync(connectionString, projPath);

                // When the first AddAsync reports false, the same entity instance is sent once
                // more, and the second result becomes the final answer. An exception from either
                // attempt skips any retry and is wrapped with the class and method name.
                if (!saveOk)
                {
                    saveOk =
                        await AddAsync(connectionString, projPath);
                }

                return saveOk;
            }
            catch (Exception ex)
            {
                throw new Exception($"[{nameof(ProjectModelRepository)}.{nameof(AddProjectPathAsync)}]", ex);
            }

        }
        #endregion

        #region GetProject
        public async Task<int> GetProjectId_ByProjectPathAsync(string connectionString, int companyID, string projectpath)
        {
            object outputValue;
            int projid = 0;
            string projectPath = projectpath;

            // A path that starts with a double backslash (UNC form) is sent as is. Any other path
            // is cut to its directory, so C:\Work\model.rvt becomes C:\Work. This check runs
            // before the try, so a null path throws NullReferenceException without being wrapped.
            if (!projectpath.StartsWith(@"\\"))
            {
                projectPath = Path.GetDirectoryName(projectpath);

            }

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    SqlCommand Cmd = new SqlCommand();
                    {
                        Cmd.CommandType = CommandType.StoredProcedure;
                        Cmd.CommandText = "stpFindCollaborationProjectByDirectory";
                        // The result is read back from an output parameter named ReturnValue, not
                        // from the procedure's return code, so the procedure has to assign that
                        // parameter.
                        SqlParameter retval = Cmd.Parameters.Add("ReturnValue", SqlDbType.Int);
                        retval.Direction = ParameterDirection.Output;
                        Cmd.Parameters.Add("@LocalProjectPath", SqlDbType.NVarChar).Value = projectPath;
                        Cmd.Connection = conn;
                    }
                    try
                    {
                        conn.Open();
                        await Cmd.ExecuteNonQueryAsync();
                        outputValue = Cmd.Parameters["ReturnValue"].Value;
                        // When the output is DBNull, the method falls through and returns the
                        // initial 0, which callers must treat as "not found".
                        if (!DBNull.Value.Equals(outputValue))
                        {
                            projid = (int)outputValue;
                        }
                    }
                    catch (SqlException sqEx)
                    {
                        // These wraps carry an empty message. Together with the outer catch, a
                        // caller receives an Exception whose InnerException is another Exception
                        // wrapping the original SqlException or error.
                        throw new Exception("", sqEx);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("", ex);
                    }
                    finally
                    {
                        // The using block would also dispose the connection. Closing it here as
                        // well means the connection is released even when the inner catch
                        // rethrows.
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("", ex);
            }
            return projid;
        }

        public async Task<int> GetProjectID_ByProjectPathAsync(string connectionString, int companyID, string projectpath)
        {
            object outputValue;
            int projid = 0;
            string projectPath = projectpath;

            if (!projectpath.StartsWith(@"\\"))
            {
                projectPath = Path.GetDirectoryName(projectpath);

            }

            try
            {
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    SqlCommand Cmd = new SqlCommand();
                    {
                        Cmd.CommandType = CommandType.StoredProcedure;
                        Cmd.CommandText = "stpFindProjPathInProject";
                        SqlParameter retval = Cmd.Parameters.Add("ReturnValue", SqlDbType.Int);
                        retval.Direction = ParameterDirection.Output;
                        Cmd.Parameters.Add("@CompanyID", SqlDbType.Int).Value = companyID;
                        Cmd.Parameters.Add("@LocalProjectPath", SqlDbType.NVarChar).Value = projectPath;
                        Cmd.Connection = conn;
                    }
                    try
                    {
                        conn.Open();
                        await Cmd.ExecuteNonQueryAsync();
                        outputValue = Cmd.Parameters["ReturnValue"].Value;
                        if (!DBNull.Value.Equals(outputValue))
                        {
                            projid = (int)outputValue;
                        }
                    }
                    catch (SqlException sqEx)
                    {
                        throw new Exception("", sqEx);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("", ex);
                    }
                    finally
                    {
                        conn.Close();
                        conn.Dispose();
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("", ex);
            }
            return projid;
        }

        #endregion

        #region Get
        /// <summary>
        /// Returns every ProjectPath whose project belongs to the given company. It uses an inner
        /// join on ProjectPath.ProjectID = Project.ID, so a path whose ProjectID has no Project row
        /// is never returned.
        /// </summary>
        public async Task<IList<ProjectPath>> GetProjectPathsAsync(string connectionString, int companyID)
        {

            IList<ProjectPath> returnValue = new List<ProjectPath>();

            try
            {
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    // The query is read-only, so change detection is switched off to avoid the
                    // tracking scan.
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    var tmpList = 
                    await myDbContext.ProjectPaths
                    .Join(myDbContext.Projects,
                        PPath => PPath.ProjectID,
                        Proj => Proj.ID,
                        (PPath, Proj) => new
                        {
                            ProjectPath = PPath,
                            Projects = Proj
                        }
                    )
                       .Where(lm => lm.Projects.CompanyID == companyID)
                       .Select(lm => lm.ProjectPath)
                       .ToListAsync();

                    if (!DBNull.Value.Equals(tmpList))
                    {
                        returnValue = tmpList.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // HandleException from the base builds the message text, and the original
                // exception is still attached as the inner exception.
                throw new Exception(this.HandleException($"[{nameof(ProjectModelRepository)}.{nameof(GetProjectPathsAsync)}]", $"ProjectPath.ProjectID", "", ex), ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the paths of one project that match projPath regardless of letter case. A null
        /// projID returns an empty list without touching the database.
        /// </summary>
        public async Task<IList<ProjectPath>> Get_ByProjectIdAndProjectPathAsync(string connectionString, int? projID, string projPath)
        {
            IList<ProjectPath> returnValue = new List<ProjectPath>();
            var id = 0;
            if (projID == null)
            {
                return returnValue;
            }
            else
            {
                id = projID.Value;
                // Both sides are lowered inside the predicate, so "C:\Work" matches a stored
                // "c:\work". A null projPath throws NullReferenceException here, outside the try,
                // so that error is not wrapped.
                projPath = projPath.ToLower();
            }

            try
            {
                returnValue =
                    await GetListAsync(connectionString, m => m.ProjectID == id && m.CentralFilePath.ToLower() == projPath.ToLower());
            }
            catch (Exception ex)
            {
                throw new Exception($"[{nameof(ProjectModelRepository)}.{nameof(Get_ByProjectIdAndProjectPathAsync)}", ex);
            }
            return returnValue;
        }


        /// <summary>
        /// Returns all paths for one project, or an empty list without a query when projID is null.
        /// </summary>
        public async Task<IList<ProjectPath>> Get_ByProjectIdAsync(string connectionString, int? projID)
        {
            IList<ProjectPath> returnValue = new List<ProjectPath>();
            var id = 0;
            if (projID == null)
            {
                return returnValue;
            }
            else
            {
                id = projID.Value;
            }

            try
            {
                returnValue =
                    await GetListAsync(connectionString, m => m.ProjectID == id);
            }
            catch (Exception ex)
            {
                throw new Exception($"[{nameof(ProjectModelRepository)}.{nameof(Get_ByProjectIdAndProjectPathAsync)}", ex);
            }
            return returnValue;
        }

        #endregion

        #region Get_ByCompanyIdAsync
        /// <summary>
        /// Runs the same company join and filter as GetProjectPathsAsync and returns the same rows.
        /// </summary>
        public async Task<IList<ProjectPath>> Get_ByCompanyIdAsync(string connectionString, int companyID)
        {

            IList<ProjectPath> returnValue = new List<ProjectPath>();

            try
            {
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    var tmpList =
                        await myDbContext.ProjectPaths
                        .Join(myDbContext.Projects,
                            PPath => PPath.ProjectID,
                            Proj => Proj.ID,
                            (PPath, Proj) => new
                            {
                                ProjectPath = PPath,
                                Projects = Proj
                            }
                        )
                           .Where(lm => lm.Projects.CompanyID == companyID)
                           .Select(lm => lm.ProjectPath)
                           .ToListAsync();

                    if (!DBNull.Value.Equals(tmpList))
                    {
                        returnValue = tmpList.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(this.HandleException($"[{nameof(ProjectModelRepository)}.{nameof(GetProjectPathsAsync)}]", $"ProjectPath.ProjectID", "", ex), ex);
            }
            return returnValue;
        }
        #endregion

        #region Remove
        /// <summary>
        /// Looks up the row by primary key with the synchronous GetSingle. It returns true once a
        /// row is found and handed to RemoveAsync, and false when no row has that ID.
        /// </summary>
        public async Task<bool> RemoveByIdAsync(string connectionString, int id)
        {
            try
            {
                var entity =
                    GetSingle(connectionString, m => m.ID == id);

                if (entity != null)
                {
                    var status =
                    await RemoveAsync(connectionString, entity);
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception($"[{nameof(ProjectModelRepository)}.{nameof(RemoveByIdAsync)}", ex);
            }

        }
        #endregion

        #region Get_IsProjectPathInUseAsync

        /// <summary>
        /// Reports whether any path row of the company has exactly projPath. The comparison is not
        /// lowered here, so any case-insensitivity depends on the column's collation.
        /// </summary>
        public async Task<bool> Get_IsProjectPathInUseAsync(string connectionString, int companyID, string projPath)
        {

            try
            {
                using (var myDbContext = new MyDbContext(connectionString))
                {
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    var returnValue =
                        await myDbContext.ProjectPaths
                        .Join(myDbContext.Projects,
                            PPath => PPath.ProjectID,
                            Proj => Proj.ID,
                            (PPath, Proj) => new
                            {
                                ProjectPath = PPath,
                                Projects = Proj
                            }
                      )
                      .Where(lm => lm.Projects.CompanyID == companyID && lm.ProjectPath.CentralFilePath ==  projPath)                    
                      .Select(lm => lm.ProjectPath)
                      .ToListAsync();

                    if (!DBNull.Value.Equals(returnValue))
                    {
                        // Any match at all, even several rows for different projects, counts as in
                        // use.
                        if(returnValue.Count() > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {

                 // Unlike the other methods, errors are not rethrown: they are passed to
                 // HandleException and the method answers false, so a database failure looks the
                 // same as "not in use".
                 this.HandleException($"[{nameof(ProjectModelRepository)}.{nameof(Get_IsProjectPathInUseAsync)}]", $"ProjectPath.ProjectID", "", ex);
                return false;
            }
        }

        #endregion

        #region UpdateProjectPathAsync

        /// <summary>
        /// projPath goes in as a SQL parameter, and null becomes an empty string. projectId and
        /// userID are ints, so they are formatted straight into the text. The rows of the company
        /// that hold projPath are the ones updated.
        /// </summary>
        public async Task<bool> UpdateProjectPathAsync(string connectionString, int companyID, string projPath, int projectId, int userID)
        {
            try
            {


                using (var myDbContext = new MyDbContext(connectionString))
                {
                    myDbContext.Configuration.AutoDetectChangesEnabled = false;

                    // The WHERE clause limits the statement to the company's rows holding this
                    // path, the rows the in-use check found.
                    var query =
                        @"UPDATE [dbo].[PCProjectPath]" +
                        $" SET [ProjectID] = {projectId}"
                        + ", [AddedDate] = CURRENT_TIMESTAMP"
                        + $", [AddedByUserID] = {userID}"
                        + ", [CentralFilePath] = @projPath"
                        + " WHERE [CentralFilePath] = @projPath"
                        + " AND [ProjectID] IN (SELECT [ID] FROM [Project] WHERE [CompanyID] = @companyID)"
                        + "; ";

                    // Only @projPath and @companyID are bound as parameters. The command runs
                    // directly against the database without the context's change tracking, so
                    // entities loaded elsewhere do not see the new ProjectID.
                    var dbResult = await myDbContext.Database.ExecuteSqlCommandAsync(query, new SqlParameter("@projPath", projPath ?? string.Empty), new SqlParameter("@companyID", companyID));                  

                    // Reaching this line means the statement ran. SQL errors take the catch below
                    // instead and are rethrown wrapped.
                    return (!DBNull.Value.Equals(dbResult)) ? true : false;
                }
            }
            catch (Exception edx)
            {
                throw new Exception(this.HandleException($"[{nameof(ProjectModelRepository)}.{nameof(UpdateProjectPathAsync)}]", $"ProjectPath.ProjectID", "", edx),edx);
            }

        }
        #endregion
    }
}
