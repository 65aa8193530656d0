/*
 * Project and project-file requests are handed straight to the class's repository fields, with the
 * connection string passed through unchanged on every call. Each method wraps its repository call
 * in try/catch, logs only the exception message through LogMessage and returns a fallback instead
 * of rethrowing. Those fallbacks are null for single objects, false for the existence check, -1
 * for delete and an empty list for list queries. The list overloads that take forBI also add two
 * placeholder projects when nothing is found. No method depends on another having been called
 * first.
 */
namespace TELBEZO.PAL.BLL
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using TELBEZO.PAL.DOM;
    using TELBEZO.PAL.DAL;
    using TELBEZO.PAL.Models;
    #endregion

    public partial class ProjectAdminBLL : IProjectAdminBLL
    {
        /// <summary>
        /// Sends the whole ProjectFile to the repository update; after a caught exception it
        /// returns null, so null here means the update failed.
        /// </summary>
        public async Task<ProjectFile> ProjectFile_Update2Async(string connectionString, ProjectFile projectFile)
        {
            ProjectFile updatedProjectFile = null;
            try
            {
                updatedProjectFile = await projectFileRepository.ProjectFile_Update2Async(connectionString, projectFile);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return updatedProjectFile;
        }

        /// <summary>
        /// Updates a project file from separate field values rather than an object; as with the
        /// object overload, a caught exception yields null.
        /// </summary>
        public async Task<ProjectFile> ProjectFile_UpdateAsync(string connectionString, string centralOrSingle, int id, int projectID, string shortFileName, bool isWorkshared)
        {
            ProjectFile projectFile = null;
            try
            {
                projectFile = await projectFileRepository.ProjectFile_UpdateAsync(connectionString, centralOrSingle, id, projectID, shortFileName, isWorkshared);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return projectFile;
        }

        /// <summary>
        /// Returns whatever integer the repository delete gives; a caught exception replaces the
        /// initial 0 with -1 so callers can tell a failure apart.
        /// </summary>
        public async Task<int> ProjectFile_DeleteAsync(string connectionString, int companyID, string filename)
        {
            int result = 0;
            try
            {
                result = await projectFileRepository.ProjectFile_DeleteAsync(connectionString, companyID, filename);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// The cast to IGenericDataRepository&lt;Project&gt; reaches GetAllAsync; because the cast
        /// sits inside the try, any failure leaves the empty list created above rather than null.
        /// </summary>
        public async Task<IList<Project>> GetListAsync(string connectionString)
        {
            IList<Project> projects = new List<Project>();
            try
            {
                projects = await ((IGenericDataRepository<Project>)projectRepository).GetAllAsync(connectionString);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return projects;
        }

        public async Task<IList<Project>> GetListAsync(string connectionString, int companyID, bool forBI)
        {
            IList<Project> projList = new List<Project>();
            try
            {
                projList = await projectRepository.GetListAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            // With forBI set, an empty result, including one left by a caught exception, is padded
            // with a placeholder project with ID 0 for the given company, dated with the current
            // UTC time.
            if (forBI && projList.Count == 0)
            {
                projList.Add(new Project { ID = 0, CompanyID = companyID, ProjectNumber = "0000.1", ProjectName = "No Project", ProjectIssueDate = DateTime.UtcNow });
                // The list started empty, so it holds exactly one entry here and the bare project
                // with ID 1 is always added, giving two rows in total.
                if (projList.Count == 1)
                    projList.Add(new Project { ID = 1 });
            }
            return projList;
        }

        public async Task<IList<Project>> GetListAsync(string connectionString, int companyID, string daterange, bool forBI)
        {
            IList<Project> projList = new List<Project>();
            try
            {
                // The daterange string and the stored procedure name go straight to the generic
                // repository; nothing here parses or checks daterange.
                projList = await ((IGenericDataRepository<Project>)projectRepository).GetByDateRangeSpAsync(connectionString, companyID, daterange, "proc_GetProjects_ByDateRange");
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            // The same placeholder rule as the companyID overload applies: an empty list with
            // forBI set ends with the ID 0 and ID 1 rows.
            if (forBI && projList.Count == 0)
            {
                projList.Add(new Project { ID = 0, CompanyID = companyID, ProjectNumber = "0000.1", ProjectName = "No Project", ProjectIssueDate = DateTime.UtcNow });
                if (projList.Count == 1)
                    projList.Add(new Project { ID = 1 });
            }
            return projList;
        }

        /// <summary>
        /// Makes the same repository call as the forBI overload but never adds placeholder rows; it
        /// returns an empty list on failure.
        /// </summary>
        public async Task<IList<Project>> GetListAsync_ByCompanyIDAsync(string connectionString, int companyID)
        {
            IList<Project> projList = new List<Project>();
            try
            {
                projList = await projectRepository.GetListAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return projList;
        }

        /// <summary>
        /// Returns null after a caught exception, so a null result can also mean a database error,
        /// not only a missing project number.
        /// </summary>
        public async Task<Project> Get_ByProjectNumberAsync(string connectionString, int companyID, string projNumber)
        {
            Project project = null;
            try
            {
                project = await projectRepository.Get_ByProjectNumberAsync(connectionString, companyID, projNumber);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return project;
        }

        /// <summary>
        /// Returns false both when the repository reports false and after a logged exception, so
        /// false does not prove the project number is unused.
        /// </summary>
        public async Task<bool> ExistsAsync(string connectionString, int companyID, string projNumber)
        {
            bool result = false;
            try
            {
                result = await projectRepository.ExistsAsync(connectionString, companyID, projNumber);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Scopes the lookup by companyID as well as ID; it returns null after a caught exception.
        /// </summary>
        public async Task<Project> Get_ByIDAsync(string connectionString, int companyID, int ID)
        {
            Project project = null;
            try
            {
                project = await projectRepository.Get_ByIDAsync(connectionString, companyID, ID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return project;
        }
    }
}
