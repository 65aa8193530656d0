/*
 * Passes project and project-path operations through to the class's repository fields, each method
 * making one repository call with the caller's connection string. Each method but
 * GetProjectPathByIdAsync catches any exception, logs only its message through LogMessage and
 * returns a default. That default is false for writes and existence checks, and an empty list for
 * lookups. Callers therefore cannot tell a failed call from a negative or empty result.
 * GetProjectPathByIdAsync instead rethrows after logging.
 */
using AutoMapper;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class ProjectAdminBLL : IProjectAdminBLL
    {
        public async Task<bool> ExistsAsync(string connectionString, int companyID, string projNumber)
        {
            // Stays false if the repository throws, so a false result may mean "not found" or
            // "lookup failed".
            bool response = false;
            try
            {
                response = await projectRepository.ExistsAsync(connectionString, companyID, projNumber);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        /// <summary>
        /// Like ExistsAsync, false covers both a repository result of false and a caught exception;
        /// the cause is recorded only through LogMessage.
        /// </summary>
        public async Task<bool> RemoveByProjectNumberAsync(string connectionString, int companyID, string projectNumber)
        {
            bool response = false;
            try
            {
                response = await projectRepository.RemoveByProjectNumberAsync(connectionString, companyID, projectNumber);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        public async Task<bool> AddAsync(string connectionString, Project Project)
        {
            bool response = false;
            try
            {
                // The single project goes to the repository's AddSingleAsync rather than an
                // array-based add.
                response = await projectRepository.AddSingleAsync(connectionString, Project);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        public async Task<bool> UpdateAsync(string connectionString, Project project)
        {
            bool response = false;
            try
            {
                // The repository's UpdateAsync takes an array, so the one project is wrapped in a
                // one-element array.
                response = await projectRepository.UpdateAsync(connectionString, new Project[] { project });
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }

        public async Task<bool> DeleteAsync(string connectionString, List<Project> projects)
        {
            bool response = false;
            try
            {
                // If projects is null, ToArray throws inside the try, so the call logs the error
                // and returns false instead of propagating it.
                response = await projectRepository.RemoveAsync(connectionString, projects.ToArray());
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        public async Task<bool> DeleteByIdAsync(string connectionString, int id)
        {
            bool response = false;
            try
            {
                response = await projectRepository.RemoveByIdAsync(connectionString, id);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }

        public async Task<bool> UpdateNonNullAsync(string connectionString, Project project)
        {
            bool response = false;
            try
            {
                // This calls a separate repository method, UpdateNonNullAsync, with the bare
                // project, unlike UpdateAsync above, which passes an array.
                response = await projectRepository.UpdateNonNullAsync(connectionString, project);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }

        public async Task<IList<DistinctPath>> GetDistinctLocationsAsync(string connectionString, int companyID)
        {
            // Set up as an empty list so that a caught exception yields an empty list rather than
            // null; a failure looks the same as a company with no rows.
            IList<DistinctPath> response = new List<DistinctPath>();
            try
            {
                response = await distinctPathRepository.GetAllAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        public async Task<IList<ProjectPath>> GetProjectPathsAsync(string connectionString, int companyID)
        {
            IList<ProjectPath> response = new List<ProjectPath>();
            try
            {
                // An empty list returned here is indistinguishable from a failed query, since the
                // catch below leaves the preset empty list in place.
                response = await projectModelRepository.Get_ByCompanyIdAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        public async Task<IList<ProjectPath>> GetProjectPathsByProjectIdAsync(string connectionString, int? projectId)
        {
            IList<ProjectPath> response = new List<ProjectPath>();
            try
            {
                // The nullable projectId is passed through unchanged, so a null id reaches the
                // repository as is.
                response = await projectModelRepository.Get_ByProjectIdAsync(connectionString, projectId);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
        /// <summary>
        /// Despite the singular name, this returns a list of matches for the project id and path
        /// pair. A failed lookup is rethrown, so it is not taken for a pair that matches nothing.
        /// </summary>
        public async Task<IList<ProjectPath>> GetProjectPathByIdAsync(string connectionString, int? projectId, string projectPath)
        {
            IList<ProjectPath> response = new List<ProjectPath>();
            try
            {
                response = await projectModelRepository.Get_ByProjectIdAndProjectPathAsync(connectionString, projectId, projectPath);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                // "throw;" rather than "throw ex;" keeps the original stack trace for the caller
                // after the message is logged.
                throw;
            }
            return response;
        }
        public async Task<bool> AddProjectPathAsync(string connectionString, ProjectPath projectModel)
        {
            bool response = false;
            try
            {
                // Unlike the lookup above, a failed insert is swallowed here, and the caller only
                // sees false.
                response = await projectModelRepository.AddSingleAsync(connectionString, projectModel);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
            return response;
        }
    }
}
