/*
 * Reads and deletes Project rows through the generic base repository and writes project changes
 * with raw SQL commands, each run on a new MyDbContext per call. Lookups and removals pass a
 * predicate to the base GetListAsync or GetSingleAsync; removals fetch the row first and then hand
 * it to base.Remove. The two update methods build SqlParameter lists and execute command text
 * fetched from local by key, so parameter names and command text must stay consistent. Every
 * method catches any exception and rethrows a new Exception whose message comes from local, with
 * the original kept as the inner exception.
 */
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Linq.Expressions;

namespace TELBEZO.PAL.DAL
{
    /// <summary>
    /// Every method takes the connection string as an argument on each call instead of storing one.
    /// </summary>
    public class ProjectRepository : GenericDataRepository<Project>, IProjectRepository
    {
        #region Async Methods

        /// <summary>
        /// Returns all projects of one company; the predicate goes to the base method, which does
        /// the filtering.
        /// </summary>
        public async Task<IList<Project>> GetListAsync(string connectionString, int companyID)
        {
            try
            {
                IList<Project> ret;
                ret = await base.GetListAsync(connectionString, m => m.CompanyID == companyID);
                return ret;
            }
            catch (Exception ex)
            {
                // The original error survives as InnerException, but callers that catch a specific
                // exception type will only see System.Exception from this method.
                throw new Exception(local.Get(21154), ex);
            }
        }

        public async Task<Project> Get_ByProjectNumberAsync(string connectionString, int companyID, string projNumber)
        {
            try
            {
                Project ret;
                // Matches on company and project number together, so the same project number under
                // another company is not returned.
                ret = await base.GetSingleAsync(connectionString, m => m.CompanyID == companyID && m.ProjectNumber == projNumber);
                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception(local.Get(21224), ex);
            }
        }

        public async Task<Project> Get_ByIDAsync(string connectionString, int companyID, int ID)
        {
            try
            {
                Project ret;
                // A project with the right ID but a different CompanyID does not match.
                ret = await base.GetSingleAsync(connectionString, m => m.CompanyID == companyID && m.ID == ID);
                return ret;
            }
            catch (Exception ex)
            {
                // Uses the same message key as Get_ByProjectNumberAsync, so failures from both
                // lookups are reported with identical text.
                throw new Exception(local.Get(21224), ex);
            }
        }

        /// <summary>
        /// Runs the same query as Get_ByProjectNumberAsync and reduces it to a flag: with company 5
        /// and number "A-1", a null result gives false and any found row gives true.
        /// </summary>
        public async Task<bool> ExistsAsync(string connectionString, int companyID, string projNumber)
        {
            try
            {

                    Project ret;
                    ret = await base.GetSingleAsync(connectionString, m => m.CompanyID == companyID && m.ProjectNumber == projNumber);
                    if (ret == null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
            }
            catch (Exception ex)
            {
                throw new Exception(local.Get(21292), ex);
            }
        }

        public async Task<bool> RemoveByProjectNumberAsync(string connectionString, int companyID, string projNumber)
        {
            try
            {
                Project ret;
                // The row is fetched first because base.Remove takes the entity rather than a key;
                // if nothing matches, false is returned and Remove is never called.
                ret = await base.GetSingleAsync(connectionString, m => m.CompanyID == companyID && m.ProjectNumber == projNumber);
                if (ret != null)
                {
                    bool retBln;
                    // base.Remove is called synchronously with the same connection string, and its
                    // bool is returned unchanged.
                    retBln = base.Remove(connectionString, ret);
                    return retBln;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(local.Get(21368), ex);
            }
        }

        public async Task<bool> RemoveByIdAsync(string connectionString, int id)
        {
            try
            {
                Project ret;
                // Matches on ID only, with no company condition, unlike
                // RemoveByProjectNumberAsync.
                ret = await base.GetSingleAsync(connectionString, m => m.ID == id);
                if (ret != null)
                {
                    bool retBln;
                    retBln = base.Remove(connectionString, ret);
                    return retBln;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(local.Get(21368), ex);
            }
        }

        /// <summary>
        /// Writes all of a project's fields through one raw SQL command, sending blank text fields
        /// as empty strings; the result is true whenever the command runs without throwing,
        /// whatever row count it reports.
        /// </summary>
        public async Task<bool> UpdateNonNullAsync(string connectionString, Project project)
        {
            try
            {
                bool ret = false;
                int count = 0;
                // Captured once, so a defaulted issue date and the last-modified time carry the
                // same instant and the same text layout.
                string serDT = DateTime.UtcNow.ToString(local.Get(21432))  ;
                using (MyDbContext context = new MyDbContext(connectionString))
                {
                    // The context only executes raw SQL and tracks no entities, so automatic
                    // change detection is switched off for it.
                    context.Configuration.AutoDetectChangesEnabled = false;
                    // Each parameter name comes from local by key and must match a placeholder in
                    // the command text from local.Get(22016); the object array passed to the
                    // command lists the parameters in this order.
                    var projectIdParm = new SqlParameter(local.Get(21474), SqlDbType.Int) { Value = project.ID };
                    // ProjectNumber and Office are assigned as they are, without the
                    // blank-to-empty substitution that the later text fields get.
                    var prNumParm = new SqlParameter(local.Get(21502), SqlDbType.NVarChar) { Value = project.ProjectNumber };
                    var officeParm = new SqlParameter(local.Get(21484), SqlDbType.NVarChar) { Value = project.Office };
                    var prNameParm = new SqlParameter(local.Get(21534), SqlDbType.NVarChar);
                    // IsNullOrWhiteSpace treats null, "" and "   " alike, so all three become an
                    // empty string; the same pattern repeats for every optional text field below.
                    if (string.IsNullOrWhiteSpace(project.ProjectName))
                    {
                        prNameParm.Value = "";
                    }
                    else
                    {
                        prNameParm.Value = project.ProjectName;
                    }
                    var buildingParm = new SqlParameter(local.Get(21562), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.BuildingName))
                    {
                        buildingParm.Value = "";
                    }
                    else
                    {
                        buildingParm.Value = project.BuildingName;
                    }
                    var clientParm = new SqlParameter(local.Get(21592), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.ClientName))
                    {
                        clientParm.Value = "";
                    }
                    else
                    {
                        clientParm.Value = project.ClientName;
                    }
                    var address1Parm = new SqlParameter(local.Get(21618), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.StreetAddress))
                    {
                        address1Parm.Value = "";
                    }
                    else
                    {
                        address1Parm.Value = project.StreetAddress;
                    }
                    var address2Parm = new SqlParameter(local.Get(21650), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.StreetAddress2))
                    {
                        address2Parm.Value = "";
                    }
                    else
                    {
                        address2Parm.Value = project.StreetAddress2;
                    }
                    var address3Parm = new SqlParameter(local.Get(21684), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.StreetAddress3))
                    {
                        address3Parm.Value = "";
                    }
                    else
                    {
                        address3Parm.Value = project.StreetAddress3;
                    }
                    var phaseParm = new SqlParameter(local.Get(21718), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.ProjectPhase))
                    {
                        phaseParm.Value = "";
                    }
                    else
                    {
                        phaseParm.Value = project.ProjectPhase;
                    }
                    var projDateParm = new SqlParameter(local.Get(21750), SqlDbType.NVarChar);
                    // DateTime.MinValue is the default of an unset DateTime, so a project whose
                    // issue date was never set gets the current UTC time string instead.
                    if (project.ProjectIssueDate == DateTime.MinValue)
                    {
                        projDateParm.Value = serDT;
                    }
                    else
                    {
                        // Formatted with the same format string as serDT, so both branches
                        // produce the same date text layout.
                        projDateParm.Value = project.ProjectIssueDate.ToString(local.Get(21432));
                    }
                    var authorParm = new SqlParameter(local.Get(21788), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.Author))
                    {
                        authorParm.Value = "";
                    }
                    else
                    {
                        authorParm.Value = project.Author;
                    }
                    var cityParm = new SqlParameter(local.Get(21806), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.City))
                    {
                        cityParm.Value = "";
                    }
                    else
                    {
                        cityParm.Value = project.City;
                    }
                    var stateParm = new SqlParameter(local.Get(21820), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.StateOrProvince))
                    {
                        stateParm.Value = "";
                    }
                    else
                    {
                        stateParm.Value = project.StateOrProvince;
                    }
                    var postalParm = new SqlParameter(local.Get(21856), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.PostalCode))
                    {
                        postalParm.Value = "";
                    }
                    else
                    {
                        postalParm.Value = project.PostalCode;
                    }
                    var countryParm = new SqlParameter(local.Get(21882), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.CountryName))
                    {
                        countryParm.Value = "";
                    }
                    else
                    {
                        countryParm.Value = project.CountryName;
                    }
                    var orgNameParm = new SqlParameter(local.Get(21910), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.OrgName))
                    {
                        orgNameParm.Value = "";
                    }
                    else
                    {
                        orgNameParm.Value = project.OrgName;
                    }
                    var orgDescParm = new SqlParameter(local.Get(21930), SqlDbType.NVarChar);
                    if (string.IsNullOrWhiteSpace(project.OrgDescription))
                    {
                        orgDescParm.Value = "";
                    }
                    else
                    {
                        orgDescParm.Value = project.OrgDescription;
                    }
                    // Reuses serDT, the string captured at the start of the method, as the value
                    // of this DateTime-typed parameter.
                    var lastModifiedTimeParm = new SqlParameter(local.Get(21964), SqlDbType.DateTime) { Value = serDT };
                    // Always 0, so every update written here sets this value to zero, regardless
                    // of anything on the project object.
                    var droppedParam = new SqlParameter(local.Get(21992), SqlDbType.Int) { Value = 0 };
                    count = await context.Database.ExecuteSqlCommandAsync(local.Get(22016), new object[] { projectIdParm, officeParm, prNumParm, prNameParm, buildingParm, clientParm, address1Parm, address2Parm, address3Parm, phaseParm, projDateParm, authorParm, cityParm, stateParm, postalParm, countryParm, orgNameParm, orgDescParm, lastModifiedTimeParm, droppedParam });
                    // Set without looking at count, so a command that affects zero rows still
                    // returns true.
                    ret = true;
                }
                return ret;
            }
            catch (Exception ex)
            {
                // The message is whatever HandleException builds from three localized keys and the
                // exception; the original exception is still attached as InnerException.
                throw new Exception(HandleException(local.Get(22618), local.Get(20128), local.Get(20166), ex), ex);
            }
        }

        /// <summary>
        /// Runs a single raw command with company, project ID, user and path, and returns the
        /// number of rows the database reports as affected.
        /// </summary>
        public async Task<int> UpdateAllPreviousProjectIdsAsync(string connectionString, int companyID, int projID, string user, string path)
        {
            try
            {
                int count = 0;
                using (MyDbContext context = new MyDbContext(connectionString))
                {
                    var companyParm = new SqlParameter(local.Get(4700), SqlDbType.Int) { Value = companyID };
                    var projIdParm = new SqlParameter(local.Get(14132), SqlDbType.Int) { Value = projID };
                    var userParm = new SqlParameter(local.Get(5478), SqlDbType.NVarChar) { Value = user };
                    var pathParm = new SqlParameter(local.Get(22682), SqlDbType.NVarChar) { Value = path };
                    // ExecuteSqlCommandAsync yields the affected-row count, which becomes the
                    // return value; zero means the command ran but changed no rows.
                    count = await context.Database.ExecuteSqlCommandAsync(local.Get(22696), new object[] { companyParm, projIdParm, userParm, pathParm });
                }
                return count;
            }
            catch (Exception ex)
            {
                // Uses the same HandleException keys as UpdateNonNullAsync, so failures in both
                // update methods produce messages built the same way.
                throw new Exception(HandleException(local.Get(22618), local.Get(20128), local.Get(20166), ex), ex);
            }
        }     

        #endregion
    }
}
